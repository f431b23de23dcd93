/// <summary>
/// The room list of a Big2 room type, as LoginEvent.eFree14List hands it to the room page.
/// </summary>
public class PushRoomListData
{
	public Big2Proto.SC_SUBS_QUERY_ROOMLIST mSC_SUBS_QUERY_ROOMLIST;
}
