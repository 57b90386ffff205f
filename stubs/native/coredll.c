/* Stand-in for Windows CE coredll.dll: GetCapture, SendMessage, the module-name and file-version functions that
 * Win32API declares. Paths come as UTF-16 with backslashes and are read from this machine's
 * file system. The version block is the whole file, led by its length; "\" finds the
 * VS_FIXEDFILEINFO by its signature, as the version resource of a PE file holds it. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define VS_FFI_SIGNATURE 0xFEEF04BDu

static void to_path(const uint16_t *w, char *out, size_t n)
{
	size_t o = 0;
	for (; w && *w && o + 4 < n; w++) {
		uint16_t c = *w == '\\' ? '/' : *w;
		if (c < 0x80) out[o++] = (char)c;
		else if (c < 0x800) { out[o++] = (char)(0xC0 | (c >> 6)); out[o++] = (char)(0x80 | (c & 0x3F)); }
		else { out[o++] = (char)(0xE0 | (c >> 12)); out[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[o++] = (char)(0x80 | (c & 0x3F)); }
	}
	out[o] = 0;
}

static long file_size(const char *path)
{
	long n;
	FILE *f = fopen(path, "rb");
	if (!f) return -1;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	fclose(f);
	return n;
}

int GetModuleFileNameW(void *module, uint16_t *name, int size)
{
	char buf[4096];
	ssize_t n = readlink("/proc/self/exe", buf, sizeof(buf) - 1);
	int i;
	if (n < 0 || size <= 0) return 0;
	for (i = 0; i < n && i + 1 < size; i++) name[i] = (uint16_t)(unsigned char)buf[i];
	name[i] = 0;
	return i;
}

int GetFileVersionInfoSizeW(const uint16_t *file, void **handle)
{
	char path[4096];
	long n;
	to_path(file, path, sizeof(path));
	if (handle) *handle = 0;
	n = file_size(path);
	return n < 0 ? 0 : (int)(n + sizeof(int64_t));
}

int GetFileVersionInfoW(const uint16_t *file, void *handle, int len, void *data)
{
	char path[4096];
	int64_t n;
	FILE *f;
	to_path(file, path, sizeof(path));
	if (len < (int)sizeof(int64_t) || !(f = fopen(path, "rb"))) return 0;
	n = (int64_t)fread((char *)data + sizeof(int64_t), 1, len - sizeof(int64_t), f);
	fclose(f);
	memcpy(data, &n, sizeof(n));
	return 1;
}

int VerQueryValueW(const void *block, const uint16_t *sub, void **buffer, unsigned int *len)
{
	int64_t n, i;
	const unsigned char *p = (const unsigned char *)block + sizeof(int64_t);
	*buffer = 0;
	*len = 0;
	if (!block || !sub || sub[0] != '\\' || sub[1] != 0) return 0;
	memcpy(&n, block, sizeof(n));
	for (i = 0; i + 52 <= n; i += 4) {
		uint32_t v;
		memcpy(&v, p + i, 4);
		if (v == VS_FFI_SIGNATURE) { *buffer = (void *)(p + i); *len = 52; return 1; }
	}
	return 0;
}

/* No window of this stand-in holds the mouse capture. */
void *GetCapture(void)
{
	return 0;
}

/* No window of this stand-in handles a message sent to it: it is dropped and 0 returned. */
int SendMessageW(void *hwnd, unsigned int msg, int wparam, int lparam)
{
	return 0;
}
