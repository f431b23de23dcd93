/// <summary>
/// The players of the Big2 rooms, as LoginEvent.eFree14RoomDetail hands them to the room page.
/// </summary>
public class PushRoomDetailData
{
	public Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL mSC_SUBS_QUERY_ROOM_DETAIL;
}
