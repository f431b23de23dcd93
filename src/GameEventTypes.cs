/// <summary>
/// GlobalEventNotify events of the slot lobby.
/// </summary>
internal static class GameEventTypes
{
	/// <summary>
	/// The slot games' states arrived (LobbyManager.ReqGameStatus); the event carries a ClientProto.OnlineSignInInfoRsp.
	/// </summary>
	internal const int GAME_SERVER_SIGN_IN_INFO = 44;
}
