/// <summary>
/// The language as UIDropDown.GetDraviLanguageType reports it.
/// </summary>
public enum ix
{
	enLanguage_EN,
	enLanguage_TH,
	enLanguage_IN,
}
