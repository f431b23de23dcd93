/// <summary>
/// The function of the lobby that runs now.
/// </summary>
public enum FuncType
{
	enFunc_Default,
	enFunc_NumbergamePage,
	enFunc_BanderDaDu,
	enFunc_BanderQ,
	enFunc_BanderADuQ,
	enFunc_BanderSK,
	enFunc_RoomPage,
	enFunc_SevenPage,
	enFunc_DominoPage,
	enFunc_CashCove,
	enFunc_FiveDragonNew,
	enFunc_SuperDragon,
	enFunc_SDDeluxe,
	enFunc_BirdParty,
	enFunc_Lottery,
	// The slot lobby, and the slot games it reopens after a download
	enFunc_SlotMachine,
	enFunc_FiveDragon,
	enFunc_NostrumGems
}
