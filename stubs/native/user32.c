/* Stand-in for the two calls of Windows' user32.dll that TInputVC makes: the foreground window is
 * the handle SetForegroundWindow was last given. */
static void *Foreground = 0;

void *GetForegroundWindow(void)
{
    return Foreground;
}

int SetForegroundWindow(void *Hwnd)
{
    Foreground = Hwnd;
    return Hwnd != 0;
}
