/// <summary>
/// Keys of the sound settings kept in PlayerPrefs, and the games that own a sound and text
/// provider (LocManagerBase.GetGameName).
/// </summary>
public static class GameDefine
{
	/// <summary>
	/// 0 (or never saved) means music on; any other value mutes it (SoundManager.Play_BGM).
	/// </summary>
	public const string BGM_SETTING_KEY = "BGM_SETTING_KEY";

	/// <summary>
	/// 0 (or never saved) means sound effects on; any other value plays none (SoundManager.Play_SE).
	/// </summary>
	public const string SE_SETTING_KEY = "SE_SETTING_KEY";

	/// <summary>
	/// 1 after UObjectUtility.SetBGMOff(true); 0 or never saved counts as sound on.
	/// </summary>
	public const string BGM_PLAY_OR_NOT = "BGM_PLAY_OR_NOT";

	/// <summary>
	/// A game by its type number (UIManager's scratch page table keys the pages by it).
	/// </summary>
	public enum GameEnum
	{
		无 = 0,
		CashCove = 18,
		FiveDragonNew = 1017,
		SuperDragon,
		End,
		SuperDragonDeluxe = 20,
		BirdsParty = 21,
	}

	/// <summary>
	/// A log line marked with its level: 1 before a change, 2 after it, 4 a failure.
	/// </summary>
	public static string ColorText(int level, string text)
	{
		return "[" + level + "] " + text;
	}
}
