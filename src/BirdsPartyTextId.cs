/// <summary>
/// Row ids (mID) of the text table Resources/Tables/Language_birdsparty, read by LocManager.GetText. A new id
/// takes the next free number.
/// </summary>
public enum BirdsPartyTextId
{
}
