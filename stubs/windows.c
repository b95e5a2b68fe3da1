/* Stand-in for the Windows DLLs (advapi32, ntdll, user32) so the programs run under Mono; HKEY_LOCAL_MACHINE is the folder ./registry. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>

static char *key_path(const char *sub)
{
	char *p = malloc(strlen(sub) + 10);
	mkdir("registry", 0777);
	sprintf(p, "registry/%s", sub);
	return p;
}

int RegOpenKeyEx(void *h, const char *sub, int o, int s, char **r)
{
	struct stat st;
	*r = key_path(sub);
	if (!lstat(*r, &st))
		return 0;
	free(*r);
	return 2;
}

int RegCreateKeyEx(void *h, const char *sub, int x, const char *c, int o, int s, void *sec, char **r, int *d)
{
	if (!RegOpenKeyEx(h, sub, o, s, r)) {
		free(*r);
		return 183;
	}
	*r = key_path(sub);
	*d = 1;
	return 0;
}

int RegSetValueEx(char *k, const char *n, int x, int t, const char *data, int len)
{
	char s[256];
	int i;
	for (i = 0; i < len / 2 && i < 255; i++)
		s[i] = data[i * 2];
	s[i] = 0;
	return symlink(s + 18, k) ? 5 : 0;
}

int NtDeleteKey(char *k)
{
	return unlink(k) ? 5 : 0;
}

int RegCloseKey(char *k)
{
	free(k);
	return 0;
}

typedef long (*HOOKPROC)(int, long, void *);
static HOOKPROC hook;

void *SetWindowsHookEx(int id, HOOKPROC p, void *mod, int tid)
{
	hook = p;
	return &hook;
}

long CallNextHookEx(void *h, int c, long w, void *l)
{
	return 0;
}

static void send(unsigned vk, unsigned flags)
{
	unsigned k[6] = { vk, 0, flags };
	if (!hook(0, flags & 0x80 ? 0x101 : 0x100, k))
		printf("%s %u\n", flags & 0x80 ? "up" : "down", vk);
	fflush(stdout);
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned flags, void *x)
{
	send(vk, 0x10 | (flags & 2 ? 0x80 : 0));
}

int GetMessage(void *msg, void *w, unsigned a, unsigned b)
{
	char how[8];
	unsigned vk;
	if (scanf("%7s %u", how, &vk) != 2)
		return 0;
	send(vk, how[0] == 'u' ? 0x80 : 0);
	return 1;
}
