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
	// P11
	enFunc_CashCove,
	// P10
	enFunc_FiveDragonNew,
	// P12
	enFunc_SuperDragon,
	enFunc_SDDeluxe,
	enFunc_BirdParty,
	// P14
	enFunc_Lottery,
	// P02: the slot lobby, and the slot games it reopens after a download
	enFunc_SlotMachine,
	enFunc_FiveDragon,
	enFunc_NostrumGems
}
