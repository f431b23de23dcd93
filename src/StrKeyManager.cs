/// <summary>
/// PlayerPrefs keys of the table skin settings (SpecialForUI).
/// </summary>
public static class StrKeyManager
{
	/// <summary>
	/// The chip skin chosen for the poker tables; PkEngineSelectDefValue (or never saved) selects
	/// the alternative chips.
	/// </summary>
	public const string PkEngineSelectTag = "PkEngineSelect";

	public const int PkEngineSelectDefValue = 0;
}
