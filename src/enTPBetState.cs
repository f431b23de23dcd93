/// <summary>
/// What a player did with his chips at a poker table, as the server's bet messages number it
/// (betType).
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
	enTPBetState_BIGBLIND_NEWPLAYER = 9
}
