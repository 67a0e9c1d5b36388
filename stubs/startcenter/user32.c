/*
 * Stand-in for the start center's end of user32.dll (Windows): Mono loads this libuser32.so for the
 * program's [DllImport("user32.dll")] PostMessage. The start center itself is an outside program;
 * this only reports the message it would receive on standard error.
 */
#include <stdint.h>
#include <stdio.h>

int PostMessage(intptr_t hWnd, uint32_t Msg, intptr_t wParam, intptr_t lParam)
{
    fprintf(stderr, "PostMessage(hWnd=%lld, Msg=0x%X, wParam=%lld, lParam=%lld)\n",
            (long long)hWnd, Msg, (long long)wParam, (long long)lParam);
    return 1;
}
