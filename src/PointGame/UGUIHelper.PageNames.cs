namespace PointGame
{
	/// <summary>
	/// The point table's pages, shown and hidden through UIManager as the room page above is; each page
	/// is named after its path's last part.
	/// </summary>
	public partial class UGUIHelper
	{
		public static string S_BACKPAGE_POINTGAME = "PointGameBackPage";
		public static string S_CHATPAGE_POINTGAME = "PointGameChatPage";
		public static string S_CONFIRMPAGE_POINTGAME = "PointGameConfirmPage";
		public static string S_RULESPAGE_POINTGAME = "PointGameRulesPage";
		public static string S_PROFILEPAGE_POINTGAME = "PointGameProfilePage";
		public static string S_TOPTIPSPAGE_POINTGAME = "PointGameTopTipsPage";
		public static string S_CHECKCARDPAGE_POINTGAME = "PointGameCheckCardPage";
		public static string S_JACKPOTPAGE_POINTGAME = "PointGameJackpotPage";
		public static string S_WINJACKPOTPAGE_POINTGAME = "PointGameWinJackpotPage";
	}
}
