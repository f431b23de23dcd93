/// <summary>
/// The games' shared log text and settings keys.
/// </summary>
internal static class GameSceneId
{
	/// <summary>
	/// PlayerPrefs key of the sound effects switch (1 on).
	/// </summary>
	internal const string SfxSwitchKey = "GAME_SFX_SWITCH";

	/// <summary>
	/// PlayerPrefs key of the music switch (1 on).
	/// </summary>
	internal const string MusicSwitchKey = "GAME_MUSIC_SWITCH";

	/// <summary>
	/// GameDefine.ColorText under its short name.
	/// </summary>
	internal static string ColorText(int level, string text)
	{
		return GameDefine.ColorText(level, text);
	}
}
