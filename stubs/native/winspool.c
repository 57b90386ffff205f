/* Stand-in for Windows' winspool.drv: OpenPrinterW, ClosePrinter and DocumentPropertiesW, as the
 * print dialog (BasePrintForm, BasePrintData) calls them for the printer settings. Here the
 * printers are CUPS queues that Mono's System.Drawing.Printing drives itself, and there is no
 * printer driver with a settings dialog: a printer named is opened with a token handle, and
 * DocumentPropertiesW reports the size of a DEVMODEW (fMode 0) or hands the settings given back
 * unchanged, as if the driver's dialog were closed with OK. */
#include <stdint.h>
#include <string.h>

#define DEVMODEW_SIZE 220      /* sizeof(DEVMODEW) without driver data */
#define DM_OUT_BUFFER 2
#define DM_IN_BUFFER 8
#define IDOK 1

static int token;

int OpenPrinterW(const uint16_t *name, void **handle, void *defaults)
{
	if (handle == 0)
		return 0;
	*handle = (name != 0 && name[0] != 0) ? (void *)&token : 0;
	return *handle != 0;
}

int ClosePrinter(void *handle)
{
	return handle != 0;
}

/* Size of a DEVMODEW: dmSize at byte 68 plus dmDriverExtra at byte 70. */
static int devmode_size(const unsigned char *devmode)
{
	uint16_t size, extra;
	memcpy(&size, devmode + 68, 2);
	memcpy(&extra, devmode + 70, 2);
	return size + extra;
}

int DocumentPropertiesW(void *hwnd, void *printer, const uint16_t *name, unsigned char *out, const unsigned char *in, uint32_t mode)
{
	int size;
	if (printer == 0)
		return -1;
	if (mode == 0)
		return DEVMODEW_SIZE;
	if (mode & DM_OUT_BUFFER) {
		if (out == 0)
			return -1;
		if ((mode & DM_IN_BUFFER) && in != 0) {
			size = devmode_size(in);
			memmove(out, in, size > DEVMODEW_SIZE ? DEVMODEW_SIZE : size);
		} else {
			uint16_t s = DEVMODEW_SIZE;
			int i;
			memset(out, 0, DEVMODEW_SIZE);
			for (i = 0; i < 31 && name != 0 && name[i] != 0; i++)
				memcpy(out + 2 * i, &name[i], 2);
			memcpy(out + 68, &s, 2);
		}
	}
	return IDOK;
}
