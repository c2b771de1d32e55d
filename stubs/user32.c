/* Stand-in for the user32 functions that DorlaTo.Common's WinApi calls: user32 is Windows' own
 * and is not here. Built as libuser32.so beside the programs, where Mono looks for it first.
 * GetWindowRect is real, through Xlib (Mono's window handles are X11 window ids); the others
 * answer success, and PostMessage writes what it was sent to stderr. */
#include <X11/Xlib.h>
#include <stdint.h>
#include <stdio.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

static Display *display;

static int ignore_error(Display *d, XErrorEvent *e) { return 0; }

int ReleaseCapture(void) { return 1; }

intptr_t SendMessage(intptr_t hwnd, int msg, int wparam, int lparam) { return 1; }

int DestroyIcon(intptr_t hicon) { return 1; }

int PostMessage(intptr_t hwnd, unsigned msg, intptr_t wparam, intptr_t lparam)
{
    fprintf(stderr, "PostMessage: hwnd 0x%lx msg %u wparam 0x%lx lparam 0x%lx\n",
            (long)hwnd, msg, (long)wparam, (long)lparam);
    return 1;
}

int GetWindowRect(intptr_t hwnd, RECT *rect)
{
    XWindowAttributes attr;
    Window child;
    int x = 0, y = 0, ok;
    int (*old)(Display *, XErrorEvent *);

    rect->left = rect->top = rect->right = rect->bottom = 0;
    if (!display && !(display = XOpenDisplay(NULL)))
        return 0;
    old = XSetErrorHandler(ignore_error);
    ok = XGetWindowAttributes(display, (Window)hwnd, &attr)
         && XTranslateCoordinates(display, (Window)hwnd, attr.root, 0, 0, &x, &y, &child);
    XSync(display, False);
    XSetErrorHandler(old);
    if (!ok)
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + attr.width;
    rect->bottom = y + attr.height;
    return 1;
}
