/// <summary>
/// What a player did with his chips at a poker table, as the server's bet messages number it
/// (betType); at a Big2 table, whether he waits, plays cards or passes.
/// </summary>
public enum enTPBetState
{
	enTPBetState_NONE = 0,
	enTPBetState_FOLD = 1,
	enTPBetState_CHECK = 2,
	enTPBetState_ALLIN = 3,
	enTPBetState_CALL = 4,
	enTPBetState_BET = 5,
	enTPBetState_SMALLBLIND = 6,
	enTPBetState_BIGBLIND = 7,
	enTPBetState_RAISE = 8,
	enTPBetState_BIGBLIND_NEWPLAYER = 9,
	enTPBetState_WAIT = 10,
	enTPBetState_PLAY = 11,
	enTPBetState_PASS = 12
}
