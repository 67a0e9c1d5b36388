/*
 * Stand-in for the start center's end of user32.dll (Windows): Mono loads this libuser32.so for the
 * program's [DllImport("user32.dll")] PostMessage. The start center itself is an outside program;
 * this only reports the message it would receive on standard error.
 */
#include <stdint.h>
#include <stdio.h>

int PostMessage(int32_t hWnd, uint32_t Msg, int64_t wParam, int64_t lParam)
{
    fprintf(stderr, "PostMessage(hWnd=%d, Msg=0x%X, wParam=%lld, lParam=%lld)\n",
            hWnd, Msg, (long long)wParam, (long long)lParam);
    return 1;
}
