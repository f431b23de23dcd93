/// <summary>
/// How a table seat is shown: to a player sitting at the table, or to a player watching it.
/// </summary>
public enum EnPlayerMode
{
	enPlayerMode_Game,
	enPlayerMode_Watch
}
