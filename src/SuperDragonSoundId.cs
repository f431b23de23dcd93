/// <summary>
/// Rows of the sound table Resources/Tables/SuperDragonSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum SuperDragonSoundId
{
	SUPERDRAGON_BETCHANGE = 0,
	SUPERDRAGON_BGINGAME = 1,
	SUPERDRAGON_CLICK = 2,
	SUPERDRAGON_WINBIG = 3,
	SUPERDRAGON_WINCHANGE = 4,
	SUPERDRAGON_COINFLY = 5,
	SUPERDRAGON_REELSTART = 6,
	SUPERDRAGON_REELSTOP = 7,
	SUPERDRAGON_WIN = 8,
}
