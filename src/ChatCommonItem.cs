/// <summary>
/// One short phrase of the chat pages: its row in the common text table (GeneralTextId).
/// </summary>
public class ChatCommonItem
{
	public int mLocID;
}
