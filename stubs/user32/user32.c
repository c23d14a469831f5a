/* Stands in for user32.dll's RegisterHotKey and UnregisterHotKey (Windows only; Mono has no user32).
   Both report success; no hot key is registered, so WM_HOTKEY never arrives. */
int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
    return 1;
}

int UnregisterHotKey(void *hWnd, int id)
{
    return 1;
}
