/// <summary>
/// Rows of the sound table Resources/Tables/NostrumGemsSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum NostrumGemsSoundId
{
	NostrumGems_GAME_AUTOSTART = 0,
	NostrumGems_GAME_BTN = 1,
	NostrumGems_GAME_START = 2,
}
