/// <summary>
/// The function of the lobby that runs now.
/// </summary>
public enum FuncType
{
	enFunc_Default,
	enFunc_NumbergamePage,
	enFunc_RoomPage,
	enFunc_SevenPage,
	// P10
	enFunc_FiveDragonNew
}
