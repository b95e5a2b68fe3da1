LIBS = stubs/libadvapi32.so stubs/libntdll.so
RUN = LD_LIBRARY_PATH=stubs mono
LINK = 'registry/SOFTWARE\WOW6432Node\BrilaLix'

all: CreateSymlink.exe $(LIBS)

CreateSymlink.exe: $(wildcard 001_BrilaLixCreateSymlink/src/*.cs)
	mcs -r:System.Windows.Forms -out:$@ $^

stubs/lib%.so: stubs/windows.c
	gcc -shared -fPIC -o $@ $<

test: all
	rm -rf registry
	$(RUN) CreateSymlink.exe
	$(RUN) CreateSymlink.exe x
	test "$$(readlink $(LINK))" = 'SOFTWARE\BrilaLix'
	$(RUN) CreateSymlink.exe -d
	$(RUN) CreateSymlink.exe -d
	! test -L $(LINK)

.PHONY: all test
