/// <summary>
/// The layout a UIGameWhirlManager puts its targets in: slot 0 of each target is the landscape
/// (main) view, slot 1 the portrait one.
/// </summary>
public enum ESceneState
{
	ST_Main_View = 0,
	ST_Sm_Game = 1
}
