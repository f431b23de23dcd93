/// <summary>
/// Rows of the table Resources/Tables/CashCoveSymbols: the value is the row's position.
/// </summary>
public enum CashCoveSymbolId
{
	KEY_BLUEFISH = 0,
	KEY_GOLDENFISH = 1,
	KEY_GREENFISH = 2,
	KEY_PURPLEFISH = 3,
	KEY_SCATTER = 4,
	KEY_WIND = 5,
}
