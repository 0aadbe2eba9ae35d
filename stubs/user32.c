/* Stand-in for user32.dll off Windows (Mono loads it as libuser32.so): no
   window manager takes these calls, so both report success for a non-null handle. */
int ShowWindow(void *window, int command)
{
    return window != 0;
}

int SetForegroundWindow(void *window)
{
    return window != 0;
}
