/* Stands in for the Windows API functions the code calls through DllImport: wininet
   InternetGetConnectedState, winmm PlaySound, kernel32 Beep, GetDiskFreeSpaceEx,
   GetPrivateProfileString, WritePrivateProfileString and GetWindowsDirectory, and shell32
   ShellExecuteEx. Mono's <dllmap> entries in each calling assembly's .config map those DLL
   names to this library. Strings arrive as UTF-8 (Mono's Ansi/Auto marshaling on Linux). */
#define _GNU_SOURCE
#include <ctype.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/statvfs.h>

/* wininet: connected when a network interface other than loopback is up and running. */
int InternetGetConnectedState(int *flags, int reserved)
{
	struct ifaddrs *ifs, *i;
	int up = 0;

	if (getifaddrs(&ifs) == 0) {
		for (i = ifs; i; i = i->ifa_next)
			if ((i->ifa_flags & (IFF_UP | IFF_RUNNING)) == (IFF_UP | IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
				up = 1;
		freeifaddrs(ifs);
	}
	*flags = up ? 0x02 : 0; /* INTERNET_CONNECTION_LAN */
	return up;
}

/* winmm, kernel32, shell32: no sound and no "Open With" chooser here; they report success. */
int PlaySound(const char *sound, void *module, unsigned flags) { return 1; }
int Beep(int freq, int duration) { return 1; }
int ShellExecuteEx(void *info) { return 1; }

/* kernel32: space on the volume holding dir. A path that does not exist here (a drive such
   as "c:", or the first two characters of a Linux path) is walked up to a folder that does. */
int GetDiskFreeSpaceEx(const char *dir, unsigned long long *avail, unsigned long long *total, unsigned long long *free)
{
	struct statvfs st;
	char path[4096], *s;

	snprintf(path, sizeof path, "%s", dir ? dir : ".");
	while (statvfs(path, &st) != 0) {
		if (!strcmp(path, "/") || !strcmp(path, "."))
			return 0;
		if (!(s = strrchr(path, '/')))
			strcpy(path, ".");
		else
			s[s == path] = 0;
	}
	*avail = (unsigned long long)st.f_bavail * st.f_frsize;
	*total = (unsigned long long)st.f_blocks * st.f_frsize;
	*free = (unsigned long long)st.f_bfree * st.f_frsize;
	return 1;
}

/* kernel32: the "Windows directory" is the folder the WINDIR environment setting names, or
   else the user's home. Returns the length, or the size needed when buf is too small. */
unsigned GetWindowsDirectory(char *buf, unsigned size)
{
	const char *d = getenv("WINDIR");
	size_t n;

	if (!d || !*d)
		d = getenv("HOME");
	if (!d)
		d = "/";
	n = strlen(d);
	if (n >= size)
		return n + 1;
	memcpy(buf, d, n + 1);
	return n;
}

static char *trim(char *s)
{
	char *e;

	while (isspace((unsigned char)*s))
		s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1]))
		*--e = 0;
	return s;
}

/* An INI line: 1 for "[section]" (name set), 2 for "key=value" (name and val set), else 0.
   The line is changed in place. */
static int parse(char *line, char **name, char **val)
{
	char *s = trim(line), *e;

	if (*s == '[' && (e = strchr(s, ']'))) {
		*e = 0;
		*name = trim(s + 1);
		return 1;
	}
	if (*s != ';' && (e = strchr(s, '='))) {
		*e = 0;
		*name = trim(s);
		*val = trim(e + 1);
		return 2;
	}
	return 0;
}

/* kernel32: with section and key, the value (or def) cut to size - 1 characters. With a null
   key, the section's key names; with a null section, the section names: each name ends in a
   null and the list in one more; a list that does not fit is cut and size - 2 returned.
   Names match without regard to case. */
int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *buf, int size, const char *file)
{
	FILE *f = fopen(file, "r"), *out;
	char *line = NULL, *name, *val, *list = NULL, *found = NULL;
	const char *v;
	size_t cap = 0, len = 0;
	int in = 0, t;

	if (size <= 0)
		return 0;
	out = open_memstream(&list, &len);
	while (f && getline(&line, &cap, f) > 0) {
		t = parse(line, &name, &val);
		if (t == 1 && !sec)
			fwrite(name, 1, strlen(name) + 1, out);
		if (t == 1)
			in = sec && !strcasecmp(name, sec);
		else if (t == 2 && in && !key)
			fwrite(name, 1, strlen(name) + 1, out);
		else if (t == 2 && in && !found && !strcasecmp(name, key))
			found = strdup(val);
	}
	if (f)
		fclose(f);
	fclose(out);
	if (sec && key) {
		v = found ? found : def ? def : "";
		t = strlen(v) < (size_t)size ? (int)strlen(v) : size - 1;
		memcpy(buf, v, t);
		buf[t] = 0;
	} else if (len < (size_t)size) {
		t = len;
		memcpy(buf, list, t);
		buf[t] = 0;
	} else {
		t = size < 2 ? 0 : size - 2;
		memcpy(buf, list, t);
		buf[t] = 0;
		buf[size - 1] = 0;
	}
	free(line);
	free(list);
	free(found);
	return t;
}

/* kernel32: sets key=val in the section (adding the section or key where missing); a null
   val deletes the key and a null key deletes the whole section. The file is rewritten. */
int WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
	FILE *f, *out;
	char *line = NULL, *copy, *name, *v, *text = NULL;
	size_t cap = 0, len = 0;
	int in = 0, seen = 0, done = 0, t;

	if (!sec)
		return 1;
	out = open_memstream(&text, &len);
	if ((f = fopen(file, "r"))) {
		while (getline(&line, &cap, f) > 0) {
			copy = strdup(line);
			t = parse(copy, &name, &v);
			if (t == 1) {
				if (in && key && val && !done) {
					fprintf(out, "%s=%s\n", key, val);
					done = 1;
				}
				in = !strcasecmp(name, sec);
				seen |= in;
			}
			if (in && !key)
				; /* a deleted section's lines are left out */
			else if (in && t == 2 && !strcasecmp(name, key)) {
				if (val && !done)
					fprintf(out, "%s=%s\n", key, val);
				done = 1;
			} else {
				fputs(line, out);
				if (line[strlen(line) - 1] != '\n')
					fputc('\n', out);
			}
			free(copy);
		}
		fclose(f);
	}
	if (key && val && !done) {
		if (!seen)
			fprintf(out, "[%s]\n", sec);
		fprintf(out, "%s=%s\n", key, val);
	}
	fclose(out);
	t = (f = fopen(file, "w")) != NULL;
	if (t) {
		fwrite(text, 1, len, f);
		fclose(f);
	}
	free(line);
	free(text);
	return t;
}
