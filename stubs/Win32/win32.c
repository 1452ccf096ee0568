/* Stand-in for the Windows DLL calls the setup programs make (shell32 SHGetSpecialFolderPath, advapi32 service
 * control manager), for Mono's <dllmap> (see 006/017 App.config).
 * Shell folders: $SHELL_FOLDERS (else $RUN_DIR/shell, else /tmp/shell) holds one folder per CSIDL, named as on
 * Windows ("Common Desktop", ...); CSIDL_WINDOWS is $windir when set, CSIDL_SYSTEM its system32.
 * Services: CreateService writes <dir>/<name>.service (first line the exe path, second the display name) in the
 * service stand-in's folder ($SERVICES_DIR, else $RUN_DIR/services), the file System.ServiceProcess' stand-in
 * reads; OpenService finds it, DeleteService removes it.
 * Printers: winspool GetDefaultPrinter reads the WMI stand-in's Win32_Printer instances ($WMI_DIR, else
 * $RUN_DIR/wmi: Win32_Printer/<name>.txt with DeviceID=<name> and Default=TRUE|FALSE lines). Build: gcc -shared -fPIC -o libwin32.so win32.c */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/stat.h>
#include <dirent.h>

static void mkdirs(const char *p)
{
	char b[4096];
	snprintf(b, sizeof b, "%s", p);
	for (char *s = b + 1; *s; s++)
		if (*s == '/') { *s = 0; mkdir(b, 0755); *s = '/'; }
	mkdir(b, 0755);
}

static const char *base(const char *env, const char *sub, char *b, size_t n)
{
	const char *e = getenv(env);
	if (e && *e) return e;
	const char *r = getenv("RUN_DIR");
	snprintf(b, n, "%s/%s", r && *r ? r : "/tmp", sub);
	return b;
}

int SHGetSpecialFolderPath(void *hwnd, char *path, int csidl, int create)
{
	char b[4096];
	const char *name;
	const char *root = base("SHELL_FOLDERS", "shell", b, sizeof b);
	const char *windir = getenv("windir");
	switch (csidl)
	{
	case 0x05: name = "My Documents"; break;
	case 0x17: name = "Common Programs"; break;
	case 0x18: name = "Common Startup"; break;
	case 0x19: name = "Common Desktop"; break;
	case 0x24: if (windir && *windir) { strcpy(path, windir); goto done; } name = "Windows"; break;
	case 0x25: if (windir && *windir) { sprintf(path, "%s/system32", windir); goto done; } name = "Windows/system32"; break;
	default: path[0] = 0; return 0;
	}
	sprintf(path, "%s/%s", root, name);
done:
	/* the folders are always there on Windows, so the stand-in makes them on first use */
	mkdirs(path);
	return 1;
}

static void service_file(const char *name, char *f, size_t n)
{
	char b[4096];
	snprintf(f, n, "%s/%s.service", base("SERVICES_DIR", "services", b, sizeof b), name);
}

void *OpenSCManager(const char *machine, const char *db, int access) { return (void *)1; }

void *CreateService(void *scm, const char *name, const char *display, int access, int type, int start, int error,
	const char *path, const char *group, int tag, const char *deps, const char *user, const char *password)
{
	char f[4096], b[4096];
	service_file(name, f, sizeof f);
	struct stat st;
	if (stat(f, &st) == 0) return 0; /* ERROR_SERVICE_EXISTS */
	mkdirs(base("SERVICES_DIR", "services", b, sizeof b));
	FILE *o = fopen(f, "w");
	if (!o) return 0;
	fprintf(o, "%s\n%s\n", path, display ? display : name);
	fclose(o);
	return strdup(name);
}

void *OpenService(void *scm, const char *name, int access)
{
	char f[4096];
	struct stat st;
	service_file(name, f, sizeof f);
	return stat(f, &st) == 0 ? strdup(name) : 0;
}

int DeleteService(void *svc)
{
	char f[4096];
	service_file((const char *)svc, f, sizeof f);
	return unlink(f) == 0;
}

void CloseServiceHandle(void *h) { }

int GetDefaultPrinter(char *buf, int *size)
{
	char b[4096], d[4096], f[4096], line[1024], id[1024];
	snprintf(d, sizeof d, "%s/Win32_Printer", base("WMI_DIR", "wmi", b, sizeof b));
	DIR *dir = opendir(d);
	struct dirent *e;
	if (!dir) return 0;
	while ((e = readdir(dir)))
	{
		if (!strstr(e->d_name, ".txt")) continue;
		snprintf(f, sizeof f, "%s/%s", d, e->d_name);
		FILE *in = fopen(f, "r");
		int def = 0;
		id[0] = 0;
		while (in && fgets(line, sizeof line, in))
		{
			line[strcspn(line, "\r\n")] = 0;
			if (!strcmp(line, "Default=TRUE")) def = 1;
			if (!strncmp(line, "DeviceID=", 9)) snprintf(id, sizeof id, "%s", line + 9);
		}
		if (in) fclose(in);
		if (def && id[0] && (int)strlen(id) < *size)
		{
			strcpy(buf, id);
			*size = strlen(id) + 1;
			closedir(dir);
			return 1;
		}
	}
	closedir(dir);
	return 0;
}
