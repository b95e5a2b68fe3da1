LIBS = stubs/libadvapi32.so stubs/libntdll.so stubs/libuser32.so
RUN = LD_LIBRARY_PATH=stubs mono
LINK = 'registry/SOFTWARE\WOW6432Node\BrilaLix'

all: CreateSymlink.exe Player.exe $(LIBS)

CreateSymlink.exe: $(wildcard BrilaLix/CreateSymlink/*.cs BrilaLix/Common/*.cs)
	mcs -r:System.Windows.Forms -out:$@ $^

Player.exe: $(filter-out %/EngineStats.cs,$(wildcard BrilaLix/Player/*.cs))
	mcs -r:System.Windows.Forms -main:BrilaLix.Player.Program -out:$@ $^

stubs/lib%.so: stubs/windows.c
	gcc -shared -fPIC -o $@ $<

test: all
	rm -rf registry
	$(RUN) CreateSymlink.exe
	! $(RUN) CreateSymlink.exe x
	test "$$(readlink $(LINK))" = 'SOFTWARE\BrilaLix'
	$(RUN) CreateSymlink.exe -d
	! $(RUN) CreateSymlink.exe -d
	! test -L $(LINK)
	test "$$(printf 'down 65\ndown 68\nup 68\ndown 68\nup 65\nup 68\n' | $(RUN) Player.exe | tr '\n' ' ')" = 'down 65 up 65 down 68 down 65 up 68 up 65 down 68 up 65 up 68 '

.PHONY: all test
