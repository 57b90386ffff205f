/* Stand-in for ActiveSync's rapi.dll (Remote API to a Windows CE field controller).
 * No device: the folder named by the environment variable RAPI_DEVICE_ROOT stands for the
 * device's file system ("\My Documents\LANDRiV\a.moj" is RAPI_DEVICE_ROOT/My Documents/LANDRiV/a.moj),
 * and the device counts as connected while that folder exists. The device registry is kept in
 * the file RAPI_DEVICE_ROOT/.registry, one line a value or key: "KEY<TAB>NAME<TAB>TYPE<TAB>DATA"
 * (KEY like HKCU\Software\..., TYPE 0 for a key line, 1 REG_SZ with the text, 4 REG_DWORD in
 * decimal, others in hex). Starting a process only checks that the program file is there.
 * Strings come as UTF-16 with backslashes; handles are small numbers. */
#define _GNU_SOURCE
#pragma GCC diagnostic ignored "-Wformat-truncation" /* long paths are cut, as on the device */
#include <dirent.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <sys/time.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef struct { uint32_t lo, hi; } FT;
typedef struct {
	uint32_t attr; FT created, accessed, written; uint32_t sizeHigh, sizeLow, oid; WCHAR name[260];
} FINDDATA;
typedef struct { uint32_t storeSize, freeSize; } STOREINFO;
typedef struct { int32_t cb; void *event; int32_t hr; } RAPIINIT;
typedef struct { void *process, *thread; int32_t pid, tid; } PROCINFO;

#define MAXH 64
#define FT_EPOCH 116444736000000000ULL
#define ERR_NOT_FOUND 2u
#define ERR_INVALID_HANDLE 6u
#define ERR_MORE_DATA 234u
#define ERR_NO_MORE 259u

/* one table for file, find and registry-key handles */
static struct { int used, fd; char path[4096]; char **names; int count, next; char key[1024]; } h[MAXH];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static const char *root(void)
{
	const char *r = getenv("RAPI_DEVICE_ROOT");
	struct stat st;
	return (r && *r && stat(r, &st) == 0 && S_ISDIR(st.st_mode)) ? r : 0;
}

static void utf8(const WCHAR *w, char *out, size_t n, int slash)
{
	size_t o = 0;
	for (; w && *w && o + 4 < n; w++) {
		WCHAR c = (slash && *w == '\\') ? '/' : *w;
		if (c < 0x80) out[o++] = (char)c;
		else if (c < 0x800) { out[o++] = (char)(0xC0 | (c >> 6)); out[o++] = (char)(0x80 | (c & 0x3F)); }
		else { out[o++] = (char)(0xE0 | (c >> 12)); out[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[o++] = (char)(0x80 | (c & 0x3F)); }
	}
	out[o] = 0;
}

static int utf16(const char *s, WCHAR *out, int n)
{
	int o = 0;
	const unsigned char *p = (const unsigned char *)s;
	while (*p && o + 1 < n) {
		if (*p < 0x80) out[o++] = *p++;
		else if ((*p & 0xE0) == 0xC0 && p[1]) { out[o++] = (WCHAR)(((p[0] & 0x1F) << 6) | (p[1] & 0x3F)); p += 2; }
		else if (p[1] && p[2]) { out[o++] = (WCHAR)(((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F)); p += 3; }
		else break;
	}
	out[o] = 0;
	return o;
}

/* device path -> path on this machine; 0 when no device is connected */
static int devpath(const WCHAR *w, char *out, size_t n)
{
	char p[4096];
	const char *r = root();
	size_t len;
	if (!r || !w) return 0;
	utf8(w, p, sizeof(p), 1);
	snprintf(out, n, "%s%s%s", r, p[0] == '/' ? "" : "/", p);
	len = strlen(out);
	while (len > strlen(r) && out[len - 1] == '/') out[--len] = 0;
	return 1;
}

static int newhandle(void)
{
	int i;
	for (i = 0; i < MAXH; i++)
		if (!h[i].used) { memset(&h[i], 0, sizeof(h[i])); h[i].used = 1; h[i].fd = -1; return i; }
	return -1;
}

static int slot(int handle)
{
	int i = handle - 1;
	return (i >= 0 && i < MAXH && h[i].used) ? i : -1;
}

static FT toft(struct timespec t)
{
	uint64_t v = (uint64_t)t.tv_sec * 10000000ULL + (uint64_t)t.tv_nsec / 100 + FT_EPOCH;
	FT f = { (uint32_t)v, (uint32_t)(v >> 32) };
	return f;
}

static struct timespec fromft(const FT *f)
{
	uint64_t v = ((uint64_t)f->hi << 32) | f->lo;
	struct timespec t;
	v = v > FT_EPOCH ? v - FT_EPOCH : 0;
	t.tv_sec = (time_t)(v / 10000000ULL);
	t.tv_nsec = (long)(v % 10000000ULL) * 100;
	return t;
}

static void finddata(const char *path, const char *name, FINDDATA *fd)
{
	struct stat st;
	memset(fd, 0, sizeof(*fd));
	if (stat(path, &st) != 0) return;
	fd->attr = S_ISDIR(st.st_mode) ? 0x10 : 0x20;
	if (!(st.st_mode & S_IWUSR)) fd->attr |= 0x01;
	fd->created = toft(st.st_mtim);
	fd->accessed = toft(st.st_atim);
	fd->written = toft(st.st_mtim);
	if (!S_ISDIR(st.st_mode)) { fd->sizeLow = (uint32_t)st.st_size; fd->sizeHigh = (uint32_t)((uint64_t)st.st_size >> 32); }
	utf16(name, fd->name, 260);
}

/* ---- connection ---- */

int CeRapiInitEx(RAPIINIT *init)
{
	if (!init) return (int)0x80070057;
	init->event = (void *)1; /* an event that is already signalled */
	init->hr = root() ? 0 : (int)0x80004005;
	return 0;
}

int CeRapiUninit(void) { return 0; }

/* ---- files ---- */

int CeCreateFile(const WCHAR *name, uint32_t access, int share, int sec, int disposition, int flags, int tmpl)
{
	char p[4096];
	struct stat st;
	int mode = 0, fd, i;
	if (!devpath(name, p, sizeof(p))) return -1;
	if ((access & 0x80000000u) && (access & 0x40000000u)) mode = O_RDWR;
	else if (access & 0x40000000u) mode = O_WRONLY;
	switch (disposition) {
	case 1: mode |= O_CREAT | O_EXCL; break;  /* CREATE_NEW */
	case 2: mode |= O_CREAT | O_TRUNC; break; /* CREATE_ALWAYS */
	case 4: mode |= O_CREAT; break;           /* OPEN_ALWAYS */
	case 5: mode |= O_TRUNC; break;           /* TRUNCATE_EXISTING */
	default: break;                           /* OPEN_EXISTING */
	}
	if (stat(p, &st) == 0 && S_ISDIR(st.st_mode)) fd = -2; /* a folder: its times only */
	else if ((fd = open(p, mode, 0644)) < 0) return -1;
	pthread_mutex_lock(&lock);
	i = newhandle();
	if (i >= 0) { h[i].fd = fd; snprintf(h[i].path, sizeof(h[i].path), "%s", p); }
	pthread_mutex_unlock(&lock);
	if (i < 0 && fd >= 0) close(fd);
	return i < 0 ? -1 : i + 1;
}

int CeReadFile(int handle, void *buf, int n, int *read_, int ov)
{
	int i = slot(handle);
	ssize_t r;
	if (read_) *read_ = 0;
	if (i < 0 || h[i].fd < 0 || (r = read(h[i].fd, buf, (size_t)n)) < 0) return 0;
	if (read_) *read_ = (int)r;
	return 1;
}

int CeWriteFile(int handle, const void *buf, int n, int *written, int ov)
{
	int i = slot(handle);
	ssize_t r;
	if (written) *written = 0;
	if (i < 0 || h[i].fd < 0 || (r = write(h[i].fd, buf, (size_t)n)) < 0) return 0;
	if (written) *written = (int)r;
	return 1;
}

int CeCloseHandle(int handle)
{
	int i, k;
	pthread_mutex_lock(&lock);
	i = slot(handle);
	if (i >= 0) {
		if (h[i].fd >= 0) close(h[i].fd);
		for (k = 0; k < h[i].count; k++) free(h[i].names[k]);
		free(h[i].names);
		h[i].used = 0;
	}
	pthread_mutex_unlock(&lock);
	return i >= 0;
}

uint32_t CeGetFileSize(int handle, uint32_t *high)
{
	int i = slot(handle);
	struct stat st;
	if (i < 0 || stat(h[i].path, &st) != 0) return 0xFFFFFFFFu;
	if (high) *high = (uint32_t)((uint64_t)st.st_size >> 32);
	return (uint32_t)st.st_size;
}

int CeGetFileTime(int handle, FT *created, FT *accessed, FT *written)
{
	int i = slot(handle);
	struct stat st;
	if (i < 0 || stat(h[i].path, &st) != 0) return 0;
	if (created) *created = toft(st.st_mtim);
	if (accessed) *accessed = toft(st.st_atim);
	if (written) *written = toft(st.st_mtim);
	return 1;
}

int CeSetFileTime(int handle, const FT *created, const FT *accessed, const FT *written)
{
	int i = slot(handle);
	struct timespec t[2];
	if (i < 0) return 0;
	t[0].tv_nsec = t[1].tv_nsec = UTIME_OMIT;
	if (accessed) t[0] = fromft(accessed);
	if (written) t[1] = fromft(written);
	return utimensat(AT_FDCWD, h[i].path, t, 0) == 0;
}

static int copyfile(const char *from, const char *to, int failIfExists)
{
	char buf[65536];
	struct stat st;
	struct timespec t[2];
	ssize_t n;
	int in, out, ok = 1;
	if (stat(from, &st) != 0 || S_ISDIR(st.st_mode)) return 0;
	if ((in = open(from, O_RDONLY)) < 0) return 0;
	if ((out = open(to, O_WRONLY | O_CREAT | O_TRUNC | (failIfExists ? O_EXCL : 0), 0644)) < 0) { close(in); return 0; }
	while ((n = read(in, buf, sizeof(buf))) > 0)
		if (write(out, buf, (size_t)n) != n) { ok = 0; break; }
	if (n < 0) ok = 0;
	close(in);
	close(out);
	t[0] = st.st_atim;
	t[1] = st.st_mtim;
	utimensat(AT_FDCWD, to, t, 0);
	return ok;
}

int CeCopyFile(const WCHAR *from, const WCHAR *to, int failIfExists)
{
	char a[4096], b[4096];
	return devpath(from, a, sizeof(a)) && devpath(to, b, sizeof(b)) && copyfile(a, b, failIfExists);
}

int CeMoveFile(const WCHAR *from, const WCHAR *to)
{
	char a[4096], b[4096];
	if (!devpath(from, a, sizeof(a)) || !devpath(to, b, sizeof(b)) || access(b, F_OK) == 0) return 0;
	return rename(a, b) == 0;
}

int CeDeleteFile(const WCHAR *name)
{
	char p[4096];
	return devpath(name, p, sizeof(p)) && unlink(p) == 0;
}

int CeSetFileAttributes(const WCHAR *name, uint32_t attr)
{
	char p[4096];
	struct stat st;
	if (!devpath(name, p, sizeof(p)) || stat(p, &st) != 0) return 0;
	return chmod(p, (attr & 0x01) ? (st.st_mode & ~0222u) : (st.st_mode | S_IWUSR)) == 0;
}

int CeCreateDirectory(const WCHAR *name, void *sec)
{
	char p[4096];
	return devpath(name, p, sizeof(p)) && mkdir(p, 0755) == 0;
}

int CeRemoveDirectory(const WCHAR *name)
{
	char p[4096];
	return devpath(name, p, sizeof(p)) && rmdir(p) == 0;
}

/* "*.*" is every name, "x." a name without extension; case is ignored as on the device */
static int matches(const char *pattern, const char *name)
{
	char pat[1024];
	size_t n = strlen(pattern);
	if (strcmp(pattern, "*.*") == 0 || strcmp(pattern, "*") == 0) return 1;
	snprintf(pat, sizeof(pat), "%s", pattern);
	if (n > 1 && pat[n - 1] == '.') {
		pat[n - 1] = 0;
		if (strchr(name, '.')) return 0;
	}
	return fnmatch(pat, name, FNM_CASEFOLD) == 0;
}

int CeFindNextFile(int handle, FINDDATA *fd)
{
	char p[4096];
	int i = slot(handle);
	if (i < 0 || h[i].next >= h[i].count) return 0;
	snprintf(p, sizeof(p), "%s/%s", h[i].path, h[i].names[h[i].next]);
	finddata(p, h[i].names[h[i].next++], fd);
	return 1;
}

int CeFindFirstFile(const WCHAR *name, FINDDATA *fd)
{
	char p[4096], *base;
	DIR *d;
	struct dirent *e;
	int i;
	if (!devpath(name, p, sizeof(p))) return -1;
	base = strrchr(p, '/');
	if (!base || base <= p) return -1;
	if (!strpbrk(base + 1, "*?")) { /* one entry by its name */
		if (access(p, F_OK) != 0) return -1;
		finddata(p, base + 1, fd);
		pthread_mutex_lock(&lock);
		i = newhandle();
		pthread_mutex_unlock(&lock);
		return i < 0 ? -1 : i + 1;
	}
	*base = 0;
	if (!(d = opendir(p))) return -1;
	pthread_mutex_lock(&lock);
	i = newhandle();
	pthread_mutex_unlock(&lock);
	if (i < 0) { closedir(d); return -1; }
	snprintf(h[i].path, sizeof(h[i].path), "%s", p);
	while ((e = readdir(d)) != 0) {
		if (strcmp(e->d_name, ".") == 0 || strcmp(e->d_name, "..") == 0 || strcmp(e->d_name, ".registry") == 0) continue;
		if (!matches(base + 1, e->d_name)) continue;
		h[i].names = realloc(h[i].names, sizeof(char *) * (size_t)(h[i].count + 1));
		h[i].names[h[i].count++] = strdup(e->d_name);
	}
	closedir(d);
	if (!CeFindNextFile(i + 1, fd)) { CeCloseHandle(i + 1); return -1; }
	return i + 1;
}

int CeGetDiskFreeSpaceEx(const WCHAR *dir, uint64_t *avail, uint64_t *total, uint64_t *freeb)
{
	struct statvfs v;
	const char *r = root();
	if (!r || statvfs(r, &v) != 0) return 0;
	if (avail) *avail = (uint64_t)v.f_bavail * v.f_frsize;
	if (total) *total = (uint64_t)v.f_blocks * v.f_frsize;
	if (freeb) *freeb = (uint64_t)v.f_bfree * v.f_frsize;
	return 1;
}

int CeGetStoreInformation(STOREINFO *si)
{
	uint64_t avail, total;
	if (!si || !CeGetDiskFreeSpaceEx(0, &avail, &total, 0)) return 0;
	si->storeSize = total > 0xFFFFFFFFu ? 0xFFFFFFFFu : (uint32_t)total;
	si->freeSize = avail > 0xFFFFFFFFu ? 0xFFFFFFFFu : (uint32_t)avail;
	return 1;
}

/* ---- registry ---- */

typedef struct { char key[1024], name[256]; uint32_t type; unsigned char *data; int size; } REGVAL;
static REGVAL *reg;
static int nreg;

static void regfree(void)
{
	int k;
	for (k = 0; k < nreg; k++) free(reg[k].data);
	free(reg);
	reg = 0;
	nreg = 0;
}

static REGVAL *regadd(const char *key, const char *name, uint32_t type)
{
	REGVAL *v;
	reg = realloc(reg, sizeof(REGVAL) * (size_t)(nreg + 1));
	v = &reg[nreg++];
	memset(v, 0, sizeof(*v));
	snprintf(v->key, sizeof(v->key), "%s", key);
	snprintf(v->name, sizeof(v->name), "%s", name);
	v->type = type;
	return v;
}

static void regfile(char *out, size_t n, const char *r) { snprintf(out, n, "%s/.registry", r); }

static int regload(void)
{
	char f[4096], line[8192], *t1, *t2, *t3, *nl;
	const char *r = root();
	FILE *fp;
	regfree();
	if (!r) return 0;
	regfile(f, sizeof(f), r);
	if (!(fp = fopen(f, "r"))) return 1;
	while (fgets(line, sizeof(line), fp)) {
		REGVAL *v;
		if ((nl = strchr(line, '\n'))) *nl = 0;
		if (!(t1 = strchr(line, '\t')) || !(t2 = strchr(t1 + 1, '\t')) || !(t3 = strchr(t2 + 1, '\t'))) continue;
		*t1 = *t2 = *t3 = 0;
		v = regadd(line, t1 + 1, (uint32_t)strtoul(t2 + 1, 0, 10));
		if (v->type == 1) { /* text -> UTF-16 with its terminator */
			WCHAR w[4096];
			int len = utf16(t3 + 1, w, 4096);
			v->size = (len + 1) * 2;
			v->data = malloc((size_t)v->size);
			memcpy(v->data, w, (size_t)v->size);
		} else if (v->type == 4) {
			uint32_t d = (uint32_t)strtoul(t3 + 1, 0, 10);
			v->size = 4;
			v->data = malloc(4);
			memcpy(v->data, &d, 4);
		} else if (v->type != 0) {
			int k, len = (int)strlen(t3 + 1) / 2;
			v->data = malloc((size_t)len + 1);
			for (k = 0; k < len; k++) { unsigned int b; sscanf(t3 + 1 + 2 * k, "%2x", &b); v->data[k] = (unsigned char)b; }
			v->size = len;
		}
	}
	fclose(fp);
	return 1;
}

static int regsave(void)
{
	char f[4096], text[8192];
	const char *r = root();
	FILE *fp;
	int k, b;
	if (!r) return 0;
	regfile(f, sizeof(f), r);
	if (!(fp = fopen(f, "w"))) return 0;
	for (k = 0; k < nreg; k++) {
		REGVAL *v = &reg[k];
		fprintf(fp, "%s\t%s\t%u\t", v->key, v->name, v->type);
		if (v->type == 1) {
			WCHAR w[4096];
			int len = v->size / 2 < 4095 ? v->size / 2 : 4095;
			memcpy(w, v->data, (size_t)len * 2);
			w[len] = 0;
			utf8(w, text, sizeof(text), 0);
			for (b = 0; text[b]; b++) if (text[b] == '\t' || text[b] == '\n') text[b] = ' ';
			fputs(text, fp);
		} else if (v->type == 4 && v->size >= 4) {
			uint32_t d;
			memcpy(&d, v->data, 4);
			fprintf(fp, "%u", d);
		} else if (v->type != 0) {
			for (b = 0; b < v->size; b++) fprintf(fp, "%02x", v->data[b]);
		}
		fputc('\n', fp);
	}
	fclose(fp);
	return 1;
}

/* full key name of a handle and a sub key; 0 for an unknown handle */
static int keyname(uint32_t hkey, const WCHAR *sub, char *out, size_t n)
{
	char s[1024];
	const char *base;
	int i;
	switch (hkey) {
	case 0x80000000u: base = "HKCR"; break;
	case 0x80000001u: base = "HKCU"; break;
	case 0x80000002u: base = "HKLM"; break;
	case 0x80000003u: base = "HKU"; break;
	default:
		if ((i = slot((int)hkey)) < 0 || !h[i].key[0]) return 0;
		base = h[i].key;
	}
	utf8(sub, s, sizeof(s), 0);
	snprintf(out, n, "%s%s%s", base, s[0] ? "\\" : "", s);
	return 1;
}

/* is key, or a key below it, recorded */
static int regexists(const char *key)
{
	size_t n = strlen(key);
	int k;
	for (k = 0; k < nreg; k++)
		if (strncasecmp(reg[k].key, key, n) == 0 && (reg[k].key[n] == 0 || reg[k].key[n] == '\\')) return 1;
	return strchr(key, '\\') == 0;
}

static REGVAL *regfind(const char *key, const char *name)
{
	int k;
	for (k = 0; k < nreg; k++)
		if (reg[k].type != 0 && strcasecmp(reg[k].key, key) == 0 && strcasecmp(reg[k].name, name) == 0) return &reg[k];
	return 0;
}

static uint32_t keyhandle(const char *key, uint32_t *out)
{
	int i = newhandle();
	if (i < 0) return 14; /* ERROR_OUTOFMEMORY */
	snprintf(h[i].key, sizeof(h[i].key), "%s", key);
	*out = (uint32_t)(i + 1);
	return 0;
}

uint32_t CeRegOpenKeyEx(uint32_t hkey, const WCHAR *sub, int opt, int sam, uint32_t *out)
{
	char key[1024];
	uint32_t ret = ERR_NOT_FOUND;
	*out = 0;
	pthread_mutex_lock(&lock);
	if (regload() && keyname(hkey, sub, key, sizeof(key)) && regexists(key)) ret = keyhandle(key, out);
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t CeRegCreateKeyEx(uint32_t hkey, const WCHAR *sub, int res, const WCHAR *cls, int opt, int sam, int sec,
	uint32_t *out, uint32_t *disposition)
{
	char key[1024];
	uint32_t ret = ERR_NOT_FOUND;
	*out = 0;
	pthread_mutex_lock(&lock);
	if (regload() && keyname(hkey, sub, key, sizeof(key))) {
		int had = regexists(key);
		if (!had) { regadd(key, "", 0); regsave(); }
		if (disposition) *disposition = had ? 2 : 1;
		ret = keyhandle(key, out);
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t CeRegCloseKey(uint32_t hkey)
{
	if (hkey >= 0x80000000u) return 0;
	return CeCloseHandle((int)hkey) ? 0 : ERR_INVALID_HANDLE;
}

uint32_t CeRegDeleteKey(uint32_t hkey, const WCHAR *sub)
{
	char key[1024];
	uint32_t ret = ERR_NOT_FOUND;
	size_t n;
	int k, o = 0;
	pthread_mutex_lock(&lock);
	if (regload() && keyname(hkey, sub, key, sizeof(key)) && regexists(key)) {
		n = strlen(key);
		for (k = 0; k < nreg; k++) {
			if (strncasecmp(reg[k].key, key, n) == 0 && (reg[k].key[n] == 0 || reg[k].key[n] == '\\')) { free(reg[k].data); continue; }
			reg[o++] = reg[k];
		}
		nreg = o;
		ret = regsave() ? 0 : ERR_NOT_FOUND;
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t CeRegDeleteValue(uint32_t hkey, const WCHAR *name)
{
	char key[1024], nm[256];
	REGVAL *v;
	uint32_t ret = ERR_NOT_FOUND;
	pthread_mutex_lock(&lock);
	utf8(name, nm, sizeof(nm), 0);
	if (regload() && keyname(hkey, 0, key, sizeof(key)) && (v = regfind(key, nm))) {
		free(v->data);
		*v = reg[--nreg];
		ret = regsave() ? 0 : ERR_NOT_FOUND;
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

static uint32_t copyout(const REGVAL *v, uint32_t *type, unsigned char *data, int *size)
{
	int room = size ? *size : 0;
	if (type) *type = v->type;
	if (size) *size = v->size;
	if (!data) return 0;
	if (room < v->size) return ERR_MORE_DATA;
	memcpy(data, v->data, (size_t)v->size);
	return 0;
}

uint32_t CeRegQueryValueEx(uint32_t hkey, const WCHAR *name, int res, uint32_t *type, unsigned char *data, int *size)
{
	char key[1024], nm[256];
	REGVAL *v;
	uint32_t ret = ERR_NOT_FOUND;
	pthread_mutex_lock(&lock);
	utf8(name, nm, sizeof(nm), 0);
	if (regload() && keyname(hkey, 0, key, sizeof(key)) && (v = regfind(key, nm))) ret = copyout(v, type, data, size);
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t CeRegSetValueEx(uint32_t hkey, const WCHAR *name, int res, uint32_t type, const unsigned char *data, int size)
{
	char key[1024], nm[256];
	REGVAL *v;
	uint32_t ret = ERR_NOT_FOUND;
	int k;
	pthread_mutex_lock(&lock);
	utf8(name, nm, sizeof(nm), 0);
	if (regload() && keyname(hkey, 0, key, sizeof(key))) {
		if (type == 1 && data) /* a string ends at its terminator */
			for (k = 0; k + 1 < size; k += 2)
				if (data[k] == 0 && data[k + 1] == 0) { size = k + 2; break; }
		if (!(v = regfind(key, nm))) v = regadd(key, nm, type);
		free(v->data);
		v->type = type;
		v->size = data && size > 0 ? size : 0;
		v->data = malloc((size_t)v->size + 1);
		if (v->size) memcpy(v->data, data, (size_t)v->size);
		ret = regsave() ? 0 : ERR_NOT_FOUND;
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t CeRegEnumKeyEx(uint32_t hkey, uint32_t index, WCHAR *name, uint32_t *count, int res, void *cls,
	void *clscount, void *time)
{
	char key[1024], seen[64][256];
	size_t n;
	uint32_t found = 0, ret = ERR_NO_MORE;
	int k, s, nseen = 0;
	pthread_mutex_lock(&lock);
	if (regload() && keyname(hkey, 0, key, sizeof(key))) {
		n = strlen(key);
		for (k = 0; k < nreg && ret == ERR_NO_MORE; k++) {
			char child[256], *end;
			if (strncasecmp(reg[k].key, key, n) != 0 || reg[k].key[n] != '\\') continue;
			snprintf(child, sizeof(child), "%s", reg[k].key + n + 1);
			if ((end = strchr(child, '\\'))) *end = 0;
			for (s = 0; s < nseen && strcasecmp(seen[s], child) != 0; s++) {}
			if (s < nseen || nseen == 64) continue;
			snprintf(seen[nseen++], 256, "%s", child);
			if (found++ == index) {
				int len = utf16(child, name, (int)*count);
				*count = (uint32_t)len;
				ret = 0;
			}
		}
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t CeRegEnumValue(uint32_t hkey, uint32_t index, WCHAR *name, int *count, int res, uint32_t *type,
	unsigned char *data, int *size)
{
	char key[1024];
	uint32_t found = 0, ret = ERR_NO_MORE;
	int k;
	pthread_mutex_lock(&lock);
	if (regload() && keyname(hkey, 0, key, sizeof(key)))
		for (k = 0; k < nreg; k++) {
			if (reg[k].type == 0 || strcasecmp(reg[k].key, key) != 0 || found++ != index) continue;
			*count = utf16(reg[k].name, name, *count);
			ret = copyout(&reg[k], type, data, size);
			break;
		}
	pthread_mutex_unlock(&lock);
	return ret;
}

/* ---- processes ---- */

int CeCreateProcess(const WCHAR *app, const WCHAR *cmd, void *pa, void *ta, int inherit, int flags, void *env,
	void *dir, void *si, PROCINFO *pi)
{
	char p[4096];
	static int32_t next = 100;
	if (!devpath(app, p, sizeof(p)) || access(p, F_OK) != 0) return 0;
	if (pi) { pi->process = pi->thread = 0; pi->pid = next++; pi->tid = next++; }
	return 1;
}
