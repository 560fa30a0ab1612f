public enum eGUI_ITEMS_MANAGER_STATE
{
	Created,
	EntryAnimation,
	Settled,
	ExitAnimation
}
