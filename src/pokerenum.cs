/// <summary>
/// The badges of a player's chips on a poker table; each value is the index of its image in
/// UIGame4PlayerChip's type images.
/// </summary>
public enum pokerenum
{
	MIN_BLIND,
	BIG_BLIND,
	CALL,
	CHECK,
	RIASE,
	FOLD
}
