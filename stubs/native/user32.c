/* Stand-in for user32.dll under Mono: its combo has no native list window, so GetComboBoxInfo finds none. */
int GetComboBoxInfo(void *combo, void *info)
{
	return 0;
}
