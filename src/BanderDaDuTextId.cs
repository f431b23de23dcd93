/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_BanderDaDu, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum BanderDaDuTextId
{
	KEY_GAME8BDDADU_BTHTIPS_LOBBY = 1,
	KEY_GAME8BDDADU_BTHTIPS_STANDUP = 2,
	KEY_GAME8BDDADU_NETPROBLEM = 3,
}
