/// <summary>
/// Clip names (Resources/AudioClip) of the sounds every page shares, played with
/// SoundManager.Play_SE or Play_BGM.
/// </summary>
public static class CommonSound
{
	public const string CLICK = "ui_click";
	public const string CLOSE = "ui_close";
	public const string SCROLL = "ui_scroll";
	public const string ENTER_LOBBY = "ui_enter_lobby";
	public const string BGM_LOGIN = "bgm_login";
	public const string BGM_LOBBY = "bgm_lobby";
	// The room-show sound the Big2 chat page stops
	public const string FORT_ROOM_SHOW = "ui_room_show";
}
