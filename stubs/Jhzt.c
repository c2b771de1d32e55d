/* Stand-in for the native geometry engine that JhztWrpper calls, a renderer that is not here.
 * Jhzt_load opens its own X11 connection and creates a child window of the given parent
 * (Mono's window handles are X11 window ids). The window's background shows what the engine was
 * given: the file name, the mode, the page (one page per non-empty line of the file) and the
 * projection; the window's name holds the same text. Drawing into the background needs no event
 * loop. X errors, such as a parent destroyed first, are ignored. */
#include <X11/Xlib.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct View {
    Window window;
    char file[1024];
    int mode, page, pages, perspective;
    struct View *next;
} View;

static Display *display;
static View *views;
static int (*old_handler)(Display *, XErrorEvent *);

static int ignore_error(Display *d, XErrorEvent *e) { return 0; }

static void begin(void) { old_handler = XSetErrorHandler(ignore_error); }

static void end(void)
{
    XSync(display, False);
    XSetErrorHandler(old_handler);
}

static View *find(intptr_t hwnd)
{
    View *v;
    for (v = views; v && v->window != (Window)hwnd; v = v->next)
        ;
    return v;
}

static void draw(View *v)
{
    XWindowAttributes attr;
    char text[4][1100];
    int i, screen = DefaultScreen(display);
    Pixmap pixmap;
    GC gc;

    if (!XGetWindowAttributes(display, v->window, &attr))
        return;
    snprintf(text[0], sizeof text[0], "file: %s", v->file);
    snprintf(text[1], sizeof text[1], "mode: %s", v->mode == 0 ? "edit" : "preview");
    snprintf(text[2], sizeof text[2], "page: %d/%d", v->page, v->pages);
    snprintf(text[3], sizeof text[3], "view: %s", v->perspective ? "perspective" : "orthographic");

    pixmap = XCreatePixmap(display, v->window, attr.width, attr.height, attr.depth);
    gc = XCreateGC(display, pixmap, 0, NULL);
    XSetForeground(display, gc, WhitePixel(display, screen));
    XFillRectangle(display, pixmap, gc, 0, 0, attr.width, attr.height);
    XSetForeground(display, gc, BlackPixel(display, screen));
    for (i = 0; i < 4; i++)
        XDrawString(display, pixmap, gc, 20, 30 + 20 * i, text[i], strlen(text[i]));
    XSetWindowBackgroundPixmap(display, v->window, pixmap);
    XClearWindow(display, v->window);
    XFreeGC(display, gc);
    XFreePixmap(display, pixmap);

    char name[4500];
    snprintf(name, sizeof name, "%s; %s; %s; %s", text[0], text[1], text[2], text[3]);
    XStoreName(display, v->window, name);
}

intptr_t Jhzt_load(intptr_t parent, const char *fileName, const char *text,
                   int x, int y, int width, int height, int mode)
{
    char line[4096];
    FILE *f;
    View *v;

    if (!fileName || !(f = fopen(fileName, "r")))
        return 0;
    if (!display && !(display = XOpenDisplay(NULL))) {
        fclose(f);
        return 0;
    }
    v = calloc(1, sizeof *v);
    while (fgets(line, sizeof line, f))
        if (line[strspn(line, " \t\r\n")])
            v->pages++;
    fclose(f);
    snprintf(v->file, sizeof v->file, "%s", fileName);
    v->mode = mode;
    v->page = v->pages ? 1 : 0;
    v->perspective = 1;

    begin();
    v->window = XCreateSimpleWindow(display, (Window)parent, x, y,
                                    width > 0 ? width : 1, height > 0 ? height : 1, 0, 0, 0);
    XMapWindow(display, v->window);
    draw(v);
    end();
    v->next = views;
    views = v;
    return (intptr_t)v->window;
}

void Jhzt_destroy(intptr_t hwnd)
{
    View **p, *v;
    for (p = &views; *p && (*p)->window != (Window)hwnd; p = &(*p)->next)
        ;
    if (!(v = *p))
        return;
    *p = v->next;
    begin();
    XDestroyWindow(display, v->window);
    end();
    free(v);
}

static void change(View *v, int page, int perspective)
{
    if (page >= 1 && page <= v->pages)
        v->page = page;
    v->perspective = perspective;
    begin();
    draw(v);
    end();
}

void Jhzt_previousPage(intptr_t hwnd) { View *v = find(hwnd); if (v) change(v, v->page - 1, v->perspective); }
void Jhzt_nextPage(intptr_t hwnd) { View *v = find(hwnd); if (v) change(v, v->page + 1, v->perspective); }
void Jhzt_perspective(intptr_t hwnd) { View *v = find(hwnd); if (v) change(v, v->page, 1); }
void Jhzt_orthographicViews(intptr_t hwnd) { View *v = find(hwnd); if (v) change(v, v->page, 0); }

int Jhzt_hasPreviousPage(intptr_t hwnd) { View *v = find(hwnd); return v && v->page > 1; }
int Jhzt_hasNextPage(intptr_t hwnd) { View *v = find(hwnd); return v && v->page < v->pages; }
