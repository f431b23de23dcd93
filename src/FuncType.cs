/// <summary>
/// The function of the lobby that runs now.
/// </summary>
public enum FuncType
{
	enFunc_Default,
	enFunc_RoomPage,
	enFunc_SevenPage,
	enFunc_NumbergamePage,
	// P10
	enFunc_FiveDragonNew
}
