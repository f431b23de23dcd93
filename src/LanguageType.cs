/// <summary>
/// The languages the text tables hold (enValue, thValue, inValue). The Localization table's mID
/// is one of these values.
/// </summary>
public enum LanguageType
{
	KEY_EN = 0,
	KEY_TH = 1,
	KEY_IN = 2,
}
