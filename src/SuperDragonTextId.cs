/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_superdragon, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum SuperDragonTextId
{
	KEY_SOLRILOR_DOWNLOAD_PROMPT_CONTENT = 1,
}
