/// <summary>
/// PlayerPrefs keys of the app's settings tables.
/// </summary>
public static class TableManager
{
	/// <summary>
	/// The chosen language code ("EN", "TH" or "IN", a Localization row's mLanguage).
	/// </summary>
	public const string APP_LANGS = "APP_LANGS";
}
