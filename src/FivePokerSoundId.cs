/// <summary>
/// Rows of the sound table Resources/Tables/5pokerSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum FivePokerSoundId
{
	FivePoker_BG = 0,
	FivePoker_CHIPS_FLY = 1,
	FivePoker_CLICK = 2,
	FivePoker_GAME_BettingAward = 3,
	FivePoker_GAME_IN = 4,
	FivePoker_GAME_OUT = 5,
	FivePoker_GAME_coinend = 6,
	FivePoker_PeterAward = 7,
}
