/// <summary>
/// PlayerPrefs keys of the player's own settings.
/// </summary>
public static class PlayerPrefData
{
	/// <summary>
	/// The currency the player's coins are counted in; a rule page hides the parts that do not
	/// apply to an "IN" currency.
	/// </summary>
	public const string currency = "currency";
}
