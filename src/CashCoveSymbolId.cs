/// <summary>
/// Rows of the table Resources/Tables/CashCoveSymbols: the value is the row's position. The rows
/// after these are the plain symbols, which no code names.
/// </summary>
public enum CashCoveSymbolId
{
	KEY_GOLDENFISH = 0,
	KEY_GREENFISH = 1,
	KEY_BLUEFISH = 2,
	KEY_PURPLEFISH = 3,
	KEY_SCATTER = 4,
	KEY_WIND = 5,
}
