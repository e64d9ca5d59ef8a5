/*
 * Stand-in for the user32.dll calls of the main program (006 K700Utilities) under Mono on Linux,
 * loaded as libuser32.so beside the program:
 *   RegisterWindowMessage(name) - the same name gives the same message number (0xC000-0xFFFF) in every
 *                                 process, as Windows' registered messages do;
 *   SendMessage(hWnd, msg, w, l) - posts the message to the window, or with HWND_BROADCAST (-1 or
 *                                 0xFFFF) to every top-level window of the X display and its child
 *                                 windows, as Mono's Windows Forms (X11) posts messages between windows:
 *                                 a ClientMessage of type "_SWF_PostMessageAtom".
 * libX11 is loaded at run time, so building needs no X headers.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

typedef unsigned long XID;
typedef struct {
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    XID window;
    XID message_type;
    int format;
    union { char b[20]; short s[10]; long l[5]; } data;
} ClientMessageEvent;
typedef union { int type; ClientMessageEvent xclient; long pad[24]; } XEventUnion;

#define ClientMessage 33

unsigned int RegisterWindowMessage(const char *name)
{
    /* FNV-1a over the name, folded into the range of registered messages. */
    uint32_t h = 2166136261u;
    for (const unsigned char *p = (const unsigned char *)name; p && *p; p++) {
        h ^= *p;
        h *= 16777619u;
    }
    return 0xC000u + (h % 0x4000u);
}

static void *x11;
static void *(*pXOpenDisplay)(const char *);
static int (*pXCloseDisplay)(void *);
static XID (*pXDefaultRootWindow)(void *);
static XID (*pXInternAtom)(void *, const char *, int);
static int (*pXQueryTree)(void *, XID, XID *, XID *, XID **, unsigned int *);
static int (*pXSendEvent)(void *, XID, int, long, XEventUnion *);
static int (*pXFlush)(void *);
static int (*pXFree)(void *);

static int load_x11(void)
{
    if (x11)
        return 1;
    x11 = dlopen("libX11.so.6", RTLD_NOW);
    if (!x11)
        return 0;
    pXOpenDisplay = dlsym(x11, "XOpenDisplay");
    pXCloseDisplay = dlsym(x11, "XCloseDisplay");
    pXDefaultRootWindow = dlsym(x11, "XDefaultRootWindow");
    pXInternAtom = dlsym(x11, "XInternAtom");
    pXQueryTree = dlsym(x11, "XQueryTree");
    pXSendEvent = dlsym(x11, "XSendEvent");
    pXFlush = dlsym(x11, "XFlush");
    pXFree = dlsym(x11, "XFree");
    return pXOpenDisplay && pXCloseDisplay && pXDefaultRootWindow && pXInternAtom && pXQueryTree &&
           pXSendEvent && pXFlush && pXFree;
}

static void post(void *dpy, XID atom, XID window, unsigned int msg, int wParam, int lParam)
{
    XEventUnion ev;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.display = dpy;
    ev.xclient.window = window;
    ev.xclient.message_type = atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)window;
    ev.xclient.data.l[1] = (long)msg;
    ev.xclient.data.l[2] = wParam;
    ev.xclient.data.l[3] = lParam;
    pXSendEvent(dpy, window, 0, 0, &ev);
}

void SendMessage(int hWnd, unsigned int msg, int wParam, int lParam)
{
    if (!load_x11())
        return;
    void *dpy = pXOpenDisplay(NULL);
    if (!dpy)
        return;
    XID atom = pXInternAtom(dpy, "_SWF_PostMessageAtom", 0);
    if (hWnd == -1 || hWnd == 0xFFFF) {
        XID root, parent, *tops = NULL, *kids = NULL;
        unsigned int ntops = 0, nkids = 0;
        if (pXQueryTree(dpy, pXDefaultRootWindow(dpy), &root, &parent, &tops, &ntops)) {
            for (unsigned int i = 0; i < ntops; i++) {
                post(dpy, atom, tops[i], msg, wParam, lParam);
                if (pXQueryTree(dpy, tops[i], &root, &parent, &kids, &nkids)) {
                    for (unsigned int j = 0; j < nkids; j++)
                        post(dpy, atom, kids[j], msg, wParam, lParam);
                    if (kids)
                        pXFree(kids);
                }
            }
            if (tops)
                pXFree(tops);
        }
    } else {
        post(dpy, atom, (XID)(unsigned int)hWnd, msg, wParam, lParam);
    }
    pXFlush(dpy);
    pXCloseDisplay(dpy);
}
