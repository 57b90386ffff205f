/* Stand-in for Windows' kernel32.dll: WaitForSingleObjectEx, as the Remote API code waits on
 * the event of CeRapiInitEx. The stand-ins hand out only events that are already signalled,
 * so any handle is signalled at once (WAIT_OBJECT_0) and a null handle fails (WAIT_FAILED). */
#include <stdint.h>

uint32_t WaitForSingleObjectEx(void *handle, uint32_t milliseconds, int alertable)
{
	return handle ? 0u : 0xFFFFFFFFu;
}
