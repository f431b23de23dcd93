/// <summary>
/// The account's records as the record page hears them (GlobalEventNotify 22, 23): the days, or
/// one day's rounds.
/// </summary>
public class QueryTransEventData
{
	public ClientProto.SC_CMD_QUERY_TRANS_ALL transAll;

	public ClientProto.SC_CMD_QUERY_TRANS_WINLOSE transWinLose;
}
