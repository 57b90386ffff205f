/* Stand-in for the field controller's awclib.dll (device serial and model number).
 * Not a device: it reports a fixed stand-in serial, which is no key to anything,
 * and model number 0 (no known model). */
#include <stdint.h>

static const char serial[] = "STANDIN000";

int GetSerialNumber(uint16_t *unitSerialNumber, unsigned int size)
{
	unsigned int i;
	if (unitSerialNumber == 0 || size == 0) return 0;
	for (i = 0; i + 1 < size && serial[i] != 0; i++) unitSerialNumber[i] = (uint16_t)serial[i];
	unitSerialNumber[i] = 0;
	return 1;
}

int GetModelNumber(void)
{
	return 0;
}
