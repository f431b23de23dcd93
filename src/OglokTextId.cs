/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_oglok, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum OglokTextId
{
	KEY_GAME12_TITLE = 1,
}
