/// <summary>
/// One emoticon of the chat pages: the name of its sprite (its animation frames are named
/// name_01, name_02, ...).
/// </summary>
public class ChatEmojItem
{
	public string mEmojName;
}
