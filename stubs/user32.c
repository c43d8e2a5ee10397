/* Stand-in for Windows' user32 and kernel32 calls that AntiOut makes, served over X11. */
#include <X11/Xlib.h>
#include <X11/extensions/XRes.h>
#include <pthread.h>
#include <stdint.h>
#include <unistd.h>

typedef intptr_t (*Proc)(int, intptr_t, intptr_t);
typedef struct { int x, y; } POINT;
typedef struct { POINT pt; unsigned data, flags, time; intptr_t extra; } MSLL;
typedef struct { Proc p; intptr_t m; MSLL s; intptr_t r; } Call;
static Display *d;
static Window root;
static Proc proc;
static volatile int run;

static void *call(void *a) { Call *c = a; c->r = c->p(0, c->m, (intptr_t)&c->s); return 0; }

/* Every press and release goes to the hook first; a non-zero answer swallows it. */
static void *loop(void *a)
{
    XGrabButton(d, AnyButton, AnyModifier, root, 0, ButtonPressMask | ButtonReleaseMask,
                GrabModeSync, GrabModeAsync, None, None);
    for (XEvent e; run;) {
        if (!XPending(d)) { usleep(5000); continue; }
        XNextEvent(d, &e);
        if (e.type != ButtonPress && e.type != ButtonRelease) continue;
        int b = e.xbutton.button;
        Call c = { proc, (b == 1 ? 0x201 : 0x204) + (e.type == ButtonRelease), { { e.xbutton.x_root, e.xbutton.y_root } } };
        pthread_t t;
        if (b == 1 || b == 3) pthread_create(&t, 0, call, &c), pthread_join(t, 0);
        XAllowEvents(d, c.r ? AsyncPointer : ReplayPointer, CurrentTime);
    }
    XUngrabButton(d, AnyButton, AnyModifier, root);
    XFlush(d);
    return 0;
}

intptr_t SetWindowsHookEx(int id, Proc p, intptr_t m, unsigned t)
{
    pthread_t l;
    if (!d) d = XOpenDisplay(0), root = DefaultRootWindow(d);
    proc = p;
    run = 1;
    return !pthread_create(&l, 0, loop, 0);
}

int UnhookWindowsHookEx(intptr_t h) { return run = 0, 1; }
intptr_t CallNextHookEx(intptr_t h, int c, intptr_t w, intptr_t l) { return 0; }
intptr_t GetModuleHandle(void *n) { return 1; }
intptr_t GetAncestor(intptr_t h, unsigned f) { return h; }

intptr_t WindowFromPoint(POINT p)
{
    Window w = 0;
    XTranslateCoordinates(d, root, root, p.x, p.y, &p.x, &p.y, &w);
    return w ? w : root;
}

int ScreenToClient(intptr_t h, POINT *p)
{
    Window w;
    return XTranslateCoordinates(d, root, h, p->x, p->y, &p->x, &p->y, &w);
}

unsigned GetWindowThreadProcessId(intptr_t h, unsigned *pid)
{
    XResClientIdSpec spec = { h, XRES_CLIENT_ID_PID_MASK };
    XResClientIdValue *ids = 0;
    long n = 0;
    XResQueryClientIds(d, 1, &spec, &n, &ids);
    *pid = n ? XResGetClientPid(ids) : 0;
    XResClientIdsDestroy(n, ids);
    return *pid;
}

/* WM_NAME is Latin-1: a byte is a UTF-16 unit. */
int GetWindowTextW(intptr_t h, uint16_t *s, int max)
{
    char *name = 0;
    int i = 0;
    XFetchName(d, h, &name);
    for (; name && name[i] && i < max - 1; i++) s[i] = (unsigned char)name[i];
    XFree(name);
    return s[i] = 0, i;
}

int GetClientRect(intptr_t h, int *r)
{
    XWindowAttributes a;
    XGetWindowAttributes(d, h, &a);
    r[0] = r[1] = 0, r[2] = a.width, r[3] = a.height;
    return 1;
}
