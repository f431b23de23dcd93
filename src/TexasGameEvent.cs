/// <summary>
/// GlobalEventNotify events of the Texas hold'em pages.
/// </summary>
public enum TexasGameEvent
{
	/// <summary>
	/// The hand history arrived (LobbyManager, cmd 49); the event carries ClientProto.SC_RET_QUERY_GAMEHISTORY.
	/// </summary>
	TexasEvent_QueryHistoryRsp = 49
}
