/* Stand-in for the Windows user32.dll calls FindWindowEx, GetWindowRect and
   ActivateKeyboardLayout, which Mono cannot serve. Built with gcc -shared into
   bin/libuser32stub.so and mapped with <dllmap>. There is no Windows taskbar here, so
   FindWindowEx finds no window (0); GetWindowRect and ActivateKeyboardLayout report failure. */
#include <stddef.h>

void *FindWindowEx(void *parent, void *childAfter, const void *className, const void *windowName)
{
	return NULL;
}

int GetWindowRect(void *hWnd, int *rect)
{
	return 0;
}

unsigned int ActivateKeyboardLayout(unsigned int hkl, unsigned int flags)
{
	return 0;
}
