/* Stand-in for Windows' user32.dll (the window manager, not rebuilt): built as libuser32.so beside the exe
   that imports user32.dll. Each call is printed on stderr; GetForegroundWindow answers the handle last
   brought forward. */
#include <stdint.h>
#include <stdio.h>

static intptr_t foreground;

int SetForegroundWindow(intptr_t hWnd)
{
    fprintf(stderr, "user32: SetForegroundWindow(%ld)\n", (long)hWnd);
    foreground = hWnd;
    return 1;
}

intptr_t GetForegroundWindow(void)
{
    fprintf(stderr, "user32: GetForegroundWindow() = %ld\n", (long)foreground);
    return foreground;
}

int ShowWindow(intptr_t hWnd, int nCmdShow)
{
    fprintf(stderr, "user32: ShowWindow(%ld, %d)\n", (long)hWnd, nCmdShow);
    return 1;
}

int SetWindowPos(intptr_t hWnd, intptr_t after, int x, int y, int cx, int cy, unsigned flags)
{
    fprintf(stderr, "user32: SetWindowPos(%ld, %ld, %d, %d, %d, %d, 0x%x)\n", (long)hWnd, (long)after, x, y, cx, cy, flags);
    return 1;
}
