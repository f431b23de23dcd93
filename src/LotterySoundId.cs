/// <summary>
/// Rows of the sound table Resources/Tables/LotterySound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum LotterySoundId
{
	Lottery_CLICK = 0,
	Lottery_LOST_BG = 1,
}
