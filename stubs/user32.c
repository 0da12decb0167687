/*
 * Stand-in for Windows' user32.dll and gdi32.dll: the members that ClickAssist's WinAPI declares.
 * Built as libuser32.so; ClickAssist.exe.config maps gdi32.dll to it as well.
 * PostMessage reaches the Mono form's WndProc as an X ClientMessage of type _SWF_PostMessageAtom;
 * mouse_event clicks, drags and scrolls at the pointer through XTest and prints each call to stderr.
 * Window styles and positions are kept plainly or ignored; GetDeviceCaps answers 96 DPI.
 * On Windows the ring and the threshold box (WS_EX_LAYERED | WS_EX_TRANSPARENT) let clicks through
 * to the windows below; Mono's X11 windows don't carry that style, so a window that is kept
 * shown on top without activation (SetWindowPos HWND_TOPMOST with SWP_SHOWWINDOW, as those two
 * are each tick) is given an empty input shape here.
 */
#include <stdio.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>
#include <X11/extensions/shape.h>

int SetProcessDPIAware(void) { return 1; }
void *GetWindowDC(void *hwnd) { return (void *)1; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }
int GetDeviceCaps(void *hdc, int index) { return 96; }

static Display *topDisplay;
static Window passed[16];

/* HWND_TOPMOST raises the window; see the top of this file for SWP_SHOWWINDOW */
int SetWindowPos(void *hwnd, intptr_t after, int x, int y, int cx, int cy, unsigned flags)
{
    if (after != -1 || (!topDisplay && !(topDisplay = XOpenDisplay(NULL))))
        return after != -1;
    Window w = (Window)hwnd, root, parent, *children;
    unsigned n, i;
    while (XQueryTree(topDisplay, w, &root, &parent, &children, &n) && parent != root) {
        if (children)
            XFree(children);
        w = parent;
    }
    if (children)
        XFree(children);
    for (i = 0; i < 16 && passed[i] && passed[i] != w; i++)
        ;
    if ((flags & 0x40) && i < 16 && !passed[i]) {
        passed[i] = w;
        XShapeCombineRectangles(topDisplay, w, ShapeInput, 0, 0, NULL, 0, ShapeSet, Unsorted);
    }
    XRaiseWindow(topDisplay, w);
    XFlush(topDisplay);
    return 1;
}

static struct { void *hwnd; int index, value; } longs[64];

int GetWindowLong(void *hwnd, int index)
{
    for (int i = 0; i < 64; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index)
            return longs[i].value;
    return 0;
}

int SetWindowLong(void *hwnd, int index, int value)
{
    int i, old = GetWindowLong(hwnd, index);
    for (i = 0; i < 63 && longs[i].hwnd && !(longs[i].hwnd == hwnd && longs[i].index == index); i++)
        ;
    longs[i].hwnd = hwnd;
    longs[i].index = index;
    longs[i].value = value;
    return old;
}

int PostMessage(void *hwnd, unsigned msg, intptr_t wparam, intptr_t lparam)
{
    Display *dpy = XOpenDisplay(NULL);
    if (!dpy)
        return 0;
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    Status ok = XSendEvent(dpy, (Window)hwnd, False, 0, &ev);
    XCloseDisplay(dpy);
    return ok != 0;
}

void mouse_event(unsigned flags, int dx, int dy, int data, uintptr_t extra)
{
    fprintf(stderr, "mouse_event flags=0x%x dx=%d dy=%d data=%d\n", flags, dx, dy, data);
    Display *dpy = XOpenDisplay(NULL);
    if (!dpy)
        return;
    if (flags & 0x2)  XTestFakeButtonEvent(dpy, 1, True, 0);   /* LEFTDOWN */
    if (flags & 0x4)  XTestFakeButtonEvent(dpy, 1, False, 0);  /* LEFTUP */
    if (flags & 0x8)  XTestFakeButtonEvent(dpy, 3, True, 0);   /* RIGHTDOWN */
    if (flags & 0x10) XTestFakeButtonEvent(dpy, 3, False, 0);  /* RIGHTUP */
    if (flags & 0x800) {        /* WHEEL: one notch of 120 is one press of button 4 (up) or 5 */
        unsigned button = data > 0 ? 4 : 5;
        for (int n = data > 0 ? data : -data; n > 0; n -= 120) {
            XTestFakeButtonEvent(dpy, button, True, 0);
            XTestFakeButtonEvent(dpy, button, False, 0);
        }
    }
    XCloseDisplay(dpy);
}
