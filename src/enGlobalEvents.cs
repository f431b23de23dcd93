/// <summary>
/// The numbers of the events GlobalEventNotify carries for the number games.
/// </summary>
public enum enGlobalEvents
{
	GAME_MESSAGE_NOTIFY = 9,
	ROOM_REVERT = 14
}
