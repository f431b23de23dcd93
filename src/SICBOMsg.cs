/// <summary>
/// A sicbo room list as the room page hears it (GlobalEventNotify event 32).
/// </summary>
public class SICBOMsg
{
	public SICBOProto.SC_SUBS_QUERY_ROOMLIST QueryRoomListRep;
}
