/// <summary>
/// Rows of the table Resources/Tables/DragonSymbols: the value is the row's position.
/// </summary>
public enum DragonSymbolId
{
	KEY_Phoenix = 0,
	KEY_Fish = 1,
	KEY_Kirin = 2,
	KEY_RedEnvelope = 3,
	KEY_Scatter = 4,
	KEY_Turtle = 5,
	KEY_Wild = 6,
}
