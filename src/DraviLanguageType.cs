/// <summary>
/// The language as UIDropDown.GetDraviLanguageType reports it.
/// </summary>
public enum DraviLanguageType
{
	enLanguage_EN,
	enLanguage_TH,
	enLanguage_IN,
}
