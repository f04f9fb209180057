/*
 * Stand-in for Windows' user32.dll, which has no counterpart here: HardwareStore_MouseDown calls
 * these two to drag its borderless window, so under Mono the call succeeds and the window does
 * not move.
 */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    return 0;
}
