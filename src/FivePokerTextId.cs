/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_5Poker, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum FivePokerTextId
{
	KEY_GAME5POKER_BACKTITLE = 1,
	KEY_GAME5POKER_HAPPYROYALTitle = 2,
}
