using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene of the entered room's game, named by its game id; leaving the game loads the
/// lobby's scene, which drops the game's objects, and closes the pages that the game opened (the
/// UI root outlives the scene).
/// </summary>
public class CStateGame : CStateBase
{
	public const string HOME_SCENE = "Home";

	private int mPageCount;

	public override void OnStateEnter()
	{
		mPageCount = UIManager.PageCount;
		ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (roomEnterBody != null)
		{
			SceneManager.LoadScene(roomEnterBody.gameid);
		}
	}

	public override void OnStateExit()
	{
		// The player is out of the room he entered.
		RenteZo<LobbyManager>.GetInstance().LeaveRoom();
		UIManager.HidePagesFrom(mPageCount);
		SceneManager.LoadScene(HOME_SCENE);
	}
}
