/* Stand-in for user32.dll under Mono: the form's SetWindowText P/Invoke. It only returns success;
   the caption shown is the header's title label. */
int SetWindowText(void *hWnd, const char *lpString)
{
	return 1;
}
