/*
 * Engine stand-in (stubs/engine): the few Windows calls the built code makes, "user32"/"user32.dll"
 * (017 TorraTra.Dtree: SendMessage, GetWindowDC, ReleaseDC, MessageBeep) and "kernel32.dll" (012's
 * SetDllDirectory). Built as libuser32.so and libkernel32.so from this one file.
 * GetWindowDC hands back what Graphics.FromHdc takes under Mono: a libgdiplus graphics for the
 * window's X drawable, on a display of its own; ReleaseDC deletes it.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stddef.h>

static void *lookup(const char *library, const char *name)
{
	void *handle = dlopen(library, RTLD_LAZY);
	return handle ? dlsym(handle, name) : NULL;
}

/* the libraries are found next to the assembly whatever the directory: nothing to change */
int32_t SetDllDirectory(const char *lpPathName) { return 1; }

/* no message is handled: every message answers 0 */
int32_t SendMessage(void *hwnd, int32_t wMsg, void *wParam, void *lParam) { return 0; }
int32_t SendMessageA(void *hwnd, int32_t wMsg, void *wParam, void *lParam) { return 0; }

/* no sound device: the beep succeeds silently */
int32_t MessageBeep(uint32_t n) { return 1; }

void *GetWindowDC(void *hWnd)
{
	static void *display;
	static void *(*open_display)(const char *);
	static int (*from_drawable)(void *, void *, void **);
	void *graphics = NULL;

	if (!open_display)
		open_display = lookup("libX11.so.6", "XOpenDisplay");
	if (!from_drawable)
		from_drawable = lookup("libgdiplus.so.0", "GdipCreateFromXDrawable_linux");
	if (!display && open_display)
		display = open_display(NULL);
	if (display && from_drawable && from_drawable(hWnd, display, &graphics) != 0)
		graphics = NULL;
	return graphics;
}

int32_t ReleaseDC(void *hWnd, void *hDC)
{
	static int (*delete_graphics)(void *);

	if (!delete_graphics)
		delete_graphics = lookup("libgdiplus.so.0", "GdipDeleteGraphics");
	if (!hDC || !delete_graphics)
		return 0;
	delete_graphics(hDC);
	return 1;
}
