/// <summary>
/// Rows of the sound table Resources/Tables/OGLOKSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum OglokSoundId
{
	OGLOK_CHIPS = 0,
	OGLOK_CLICK = 1,
	OGLOK_TICK = 2,
}
