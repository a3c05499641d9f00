/*
 * Stand-in for the Windows API under Mono: user32 PostMessage, built into libuser32.so, which
 * Mono loads for user32.dll. Under Mono a window handle is an X window, and Mono's X11 driver
 * takes a ClientMessage of type _SWF_PostMessageAtom as a message posted to that window, so the
 * message is sent as one, from a display connection of its own, from any thread.
 */
#include <pthread.h>
#include <stdint.h>
#include <X11/Xlib.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static Atom post_message_atom;

int PostMessage(intptr_t hwnd, uint32_t msg, int32_t wParam, int32_t lParam)
{
    XEvent ev = { 0 };
    Status ok;

    pthread_mutex_lock(&lock);
    if (display == NULL) {
        display = XOpenDisplay(NULL);
        if (display == NULL) {
            pthread_mutex_unlock(&lock);
            return 0;
        }
        post_message_atom = XInternAtom(display, "_SWF_PostMessageAtom", False);
    }
    ev.xclient.type = ClientMessage;
    ev.xclient.display = display;
    ev.xclient.window = (Window)hwnd;
    ev.xclient.message_type = post_message_atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)hwnd;
    ev.xclient.data.l[1] = (long)msg;
    ev.xclient.data.l[2] = (long)wParam;
    ev.xclient.data.l[3] = (long)lParam;
    ok = XSendEvent(display, (Window)hwnd, False, NoEventMask, &ev);
    XFlush(display);
    pthread_mutex_unlock(&lock);
    return ok != 0;
}
