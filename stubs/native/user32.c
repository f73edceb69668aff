/* Stand-in for Windows' user32 over X11: top-level windows are found by their title (WM_NAME),
 * messages reach a Mono Windows Forms window as an X11 ClientMessage of the atom
 * _SWF_PostMessageAtom, which Mono hands to the program's message loop as that message. */
#include "store.h"
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <stdlib.h>
#include <string.h>

static Window find(Display *display, Window window, const char *name, const char *class_name)
{
	Window root, parent, *children = NULL, found = 0;
	unsigned int count = 0;
	if (name) {
		char *title = NULL;
		if (XFetchName(display, window, &title) && title) {
			int same = strcmp(title, name) == 0;
			XFree(title);
			if (same)
				return window;
		}
	} else if (class_name) {
		XClassHint hint;
		if (XGetClassHint(display, window, &hint)) {
			int same = hint.res_class && strcmp(hint.res_class, class_name) == 0;
			XFree(hint.res_name);
			XFree(hint.res_class);
			if (same)
				return window;
		}
	}
	if (!XQueryTree(display, window, &root, &parent, &children, &count))
		return 0;
	for (unsigned int i = 0; i < count && !found; i++)
		found = find(display, children[i], name, class_name);
	if (children)
		XFree(children);
	return found;
}

void *FindWindow(const uint16_t *className, const uint16_t *windowName)
{
	char name[1024], class_name[256];
	Display *display = XOpenDisplay(NULL);
	Window found;
	if (!display)
		return NULL;
	to_utf8(windowName, name, sizeof name);
	to_utf8(className, class_name, sizeof class_name);
	found = find(display, DefaultRootWindow(display), windowName ? name : NULL, className ? class_name : NULL);
	XCloseDisplay(display);
	return (void *)found;
}

int32_t PostMessage(void *hwnd, int32_t msg, intptr_t wParam, intptr_t lParam)
{
	Display *display;
	XEvent event;
	/* a message to no window goes to the calling thread's queue: nobody here reads it */
	if (!hwnd)
		return 1;
	display = XOpenDisplay(NULL);
	if (!display)
		return 0;
	memset(&event, 0, sizeof event);
	event.xclient.type = ClientMessage;
	event.xclient.window = (Window)hwnd;
	event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
	event.xclient.format = 32;
	event.xclient.data.l[0] = (long)hwnd;
	event.xclient.data.l[1] = msg;
	event.xclient.data.l[2] = wParam;
	event.xclient.data.l[3] = lParam;
	Status sent = XSendEvent(display, (Window)hwnd, False, NoEventMask, &event);
	XFlush(display);
	XCloseDisplay(display);
	return sent != 0;
}

/* another program's window cannot answer in time: the message is delivered as posted */
intptr_t SendMessage(void *hwnd, int32_t msg, intptr_t wParam, intptr_t lParam)
{
	PostMessage(hwnd, msg, wParam, lParam);
	return 0;
}

int32_t AllowSetForegroundWindow(int32_t processId)
{
	return 1;
}

int32_t SetForegroundWindow(void *hwnd)
{
	Display *display;
	if (!hwnd || !(display = XOpenDisplay(NULL)))
		return 0;
	XRaiseWindow(display, (Window)hwnd);
	XSetInputFocus(display, (Window)hwnd, RevertToParent, CurrentTime);
	XFlush(display);
	XCloseDisplay(display);
	return 1;
}

int32_t ShowWindow(void *hwnd, int32_t command)
{
	Display *display;
	if (!hwnd || !(display = XOpenDisplay(NULL)))
		return 0;
	if (command == 0)
		XUnmapWindow(display, (Window)hwnd);
	else
		XMapRaised(display, (Window)hwnd);
	XFlush(display);
	XCloseDisplay(display);
	return 1;
}

/* a window's system menu is its top-level window */
void *GetSystemMenu(void *hwnd, int32_t revert)
{
	Display *display;
	Window window = (Window)hwnd, root, parent, *children;
	unsigned int count;
	if (!hwnd || !(display = XOpenDisplay(NULL)))
		return NULL;
	while (XQueryTree(display, window, &root, &parent, &children, &count) && parent != root) {
		if (children)
			XFree(children);
		window = parent;
	}
	XCloseDisplay(display);
	return (void *)window;
}

/* SC_CLOSE with MF_GRAYED or MF_DISABLED takes the close function off the window (Motif hints) */
int32_t EnableMenuItem(void *menu, uint32_t item, uint32_t flags)
{
	enum { SC_CLOSE = 0xF060, MWM_HINTS_FUNCTIONS = 1, MWM_FUNC_ALL = 1, MWM_FUNC_CLOSE = 32 };
	Display *display;
	Atom hints_atom, type;
	int format;
	unsigned long count, after, hints[5] = { 0 };
	unsigned char *data = NULL;
	if (item != SC_CLOSE || !menu || !(display = XOpenDisplay(NULL)))
		return -1;
	hints_atom = XInternAtom(display, "_MOTIF_WM_HINTS", False);
	if (XGetWindowProperty(display, (Window)menu, hints_atom, 0, 5, False, AnyPropertyType, &type, &format,
			&count, &after, &data) == Success && data) {
		memcpy(hints, data, (count < 5 ? count : 5) * sizeof(long));
		XFree(data);
	}
	hints[0] |= MWM_HINTS_FUNCTIONS;
	hints[1] = (flags & 3) ? (MWM_FUNC_ALL | MWM_FUNC_CLOSE) : MWM_FUNC_ALL;
	XChangeProperty(display, (Window)menu, hints_atom, hints_atom, 32, PropModeReplace, (unsigned char *)hints, 5);
	XFlush(display);
	XCloseDisplay(display);
	return 0;
}
