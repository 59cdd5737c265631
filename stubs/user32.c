/*
 * Stand-in for the parts of Windows' user32.dll that Volume_Controler calls, built as
 * libuser32.so for Mono on Linux (found on LD_LIBRARY_PATH).
 *
 * RegisterHotKey / UnregisterHotKey: the key combination is grabbed on the X root window through
 * a display connection of its own, read by its own thread; a press is posted to the registering
 * window as WM_HOTKEY (id in wParam) with Mono's _SWF_PostMessageAtom client message.
 * SendMessage with WM_APPCOMMAND stands in for the system mixer: a volume level 0 to 100 and a
 * mute flag, kept in the file that VOLUME_STANDIN_FILE names; each change is printed on stderr.
 * GetWindowLong / SetWindowLong only keep the values a window is given.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define WM_HOTKEY 0x312
#define WM_APPCOMMAND 0x319
#define APPCOMMAND_VOLUME_MUTE 8
#define APPCOMMAND_VOLUME_DOWN 9
#define APPCOMMAND_VOLUME_UP 10
#define MAX_ENTRIES 256

struct hotkey { void *hwnd; unsigned id; unsigned mods; unsigned vk; KeyCode code; unsigned xmods; int used; };
struct winlong { void *hwnd; int index; int value; };

static struct hotkey hotkeys[MAX_ENTRIES];
static struct winlong winlongs[MAX_ENTRIES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static Display *dpy;
static Atom post_atom;
static int grab_failed;
static int (*previous_handler)(Display *, XErrorEvent *);
static const unsigned lock_variants[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

/* Errors on this connection (a combination another client holds) are noted, others passed on. */
static int on_error(Display *d, XErrorEvent *e)
{
    if (d == dpy) {
        grab_failed = 1;
        return 0;
    }
    return previous_handler ? previous_handler(d, e) : 0;
}

static KeySym keysym_of(unsigned vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    switch (vk) {
    case 0x21: return XK_Prior;
    case 0x22: return XK_Next;
    case 0x23: return XK_End;
    case 0x24: return XK_Home;
    case 0x25: return XK_Left;
    case 0x26: return XK_Up;
    case 0x27: return XK_Right;
    case 0x28: return XK_Down;
    case 0x2D: return XK_Insert;
    case 0x2E: return XK_Delete;
    case 0x6A: return XK_KP_Multiply;
    case 0x6B: return XK_KP_Add;
    case 0x6C: return XK_KP_Separator;
    case 0x6D: return XK_KP_Subtract;
    case 0x6E: return XK_KP_Decimal;
    case 0x6F: return XK_KP_Divide;
    }
    return NoSymbol;
}

static unsigned xmods_of(unsigned mods)
{
    return (mods & 1 ? Mod1Mask : 0) | (mods & 2 ? ControlMask : 0) |
           (mods & 4 ? ShiftMask : 0) | (mods & 8 ? Mod4Mask : 0);
}

static void post_hotkey(struct hotkey *h)
{
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)h->hwnd;
    ev.xclient.message_type = post_atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)h->hwnd;
    ev.xclient.data.l[1] = WM_HOTKEY;
    ev.xclient.data.l[2] = h->id;
    ev.xclient.data.l[3] = (long)((h->vk << 16) | h->mods);
    XSendEvent(dpy, (Window)h->hwnd, False, NoEventMask, &ev);
    XFlush(dpy);
}

static void *event_thread(void *unused)
{
    struct pollfd fd = { ConnectionNumber(dpy), POLLIN, 0 };
    for (;;) {
        poll(&fd, 1, 200);
        pthread_mutex_lock(&lock);
        while (XPending(dpy)) {
            XEvent ev;
            XNextEvent(dpy, &ev);
            if (ev.type != KeyPress)
                continue;
            unsigned state = ev.xkey.state & ~(LockMask | Mod2Mask);
            for (int i = 0; i < MAX_ENTRIES; i++)
                if (hotkeys[i].used && hotkeys[i].code == ev.xkey.keycode && hotkeys[i].xmods == state)
                    post_hotkey(&hotkeys[i]);
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

static void init(void)
{
    XInitThreads();
    dpy = XOpenDisplay(NULL);
    if (!dpy)
        return;
    post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    previous_handler = XSetErrorHandler(on_error);
    pthread_t thread;
    pthread_create(&thread, NULL, event_thread, NULL);
}

static void grab(struct hotkey *h, int on)
{
    for (int v = 0; v < 4; v++) {
        if (on)
            XGrabKey(dpy, h->code, h->xmods | lock_variants[v], DefaultRootWindow(dpy), False,
                     GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(dpy, h->code, h->xmods | lock_variants[v], DefaultRootWindow(dpy));
    }
}

unsigned RegisterHotKey(void *hwnd, unsigned id, unsigned mods, unsigned vk)
{
    pthread_once(&once, init);
    KeySym sym = keysym_of(vk);
    if (!dpy || sym == NoSymbol)
        return 0;
    KeyCode code = XKeysymToKeycode(dpy, sym);
    if (!code)
        return 0;
    pthread_mutex_lock(&lock);
    int ok = 0;
    for (int i = 0; i < MAX_ENTRIES && !ok; i++) {
        if (hotkeys[i].used)
            continue;
        struct hotkey h = { hwnd, id, mods, vk, code, xmods_of(mods), 1 };
        grab_failed = 0;
        grab(&h, 1);
        XSync(dpy, False);
        if (grab_failed) {
            grab(&h, 0);
            XSync(dpy, False);
            break;
        }
        hotkeys[i] = h;
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

unsigned UnregisterHotKey(void *hwnd, unsigned id)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_ENTRIES; i++) {
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            grab(&hotkeys[i], 0);
            XFlush(dpy);
            hotkeys[i].used = 0;
            ok = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

intptr_t SendMessage(void *hwnd, unsigned msg, unsigned wparam, unsigned lparam)
{
    if (msg != WM_APPCOMMAND)
        return 0;
    int volume = 50, mute = 0;
    const char *path = getenv("VOLUME_STANDIN_FILE");
    FILE *f = path ? fopen(path, "r") : NULL;
    if (f) {
        if (fscanf(f, "volume %d mute %d", &volume, &mute) != 2)
            volume = 50, mute = 0;
        fclose(f);
    }
    switch ((lparam >> 16) & 0x0FFF) {
    case APPCOMMAND_VOLUME_UP: volume = volume + 2 > 100 ? 100 : volume + 2; break;
    case APPCOMMAND_VOLUME_DOWN: volume = volume - 2 < 0 ? 0 : volume - 2; break;
    case APPCOMMAND_VOLUME_MUTE: mute = !mute; break;
    default: return 0;
    }
    if (path && (f = fopen(path, "w"))) {
        fprintf(f, "volume %d\nmute %d\n", volume, mute);
        fclose(f);
    }
    fprintf(stderr, "volume stand-in: volume %d, mute %d\n", volume, mute);
    return 0;
}

int GetWindowLong(void *hwnd, int index)
{
    int value = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_ENTRIES; i++)
        if (winlongs[i].hwnd == hwnd && winlongs[i].index == index)
            value = winlongs[i].value;
    pthread_mutex_unlock(&lock);
    return value;
}

int SetWindowLong(void *hwnd, int index, int value)
{
    int old = 0, i;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_ENTRIES; i++)
        if (winlongs[i].hwnd == hwnd && winlongs[i].index == index)
            break;
    if (i == MAX_ENTRIES)
        for (i = 0; i < MAX_ENTRIES && winlongs[i].hwnd; i++)
            ;
    if (i < MAX_ENTRIES) {
        old = winlongs[i].value;
        winlongs[i] = (struct winlong){ hwnd, index, value };
    }
    pthread_mutex_unlock(&lock);
    return old;
}
