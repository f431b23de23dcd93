using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene of the entered room's game, named by its game id; leaving the game loads the
/// lobby's scene, which drops the game's objects.
/// </summary>
public class CStateGame : ml
{
	public const string HOME_SCENE = "Home";

	public override void OnStateEnter()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (roomEnterBody != null)
		{
			SceneManager.LoadScene(roomEnterBody.gameid);
		}
	}

	public override void yd()
	{
		// The player is out of the room he entered.
		RenteZo<LobbyManager>.GetInstance().LeaveRoom();
		SceneManager.LoadScene(HOME_SCENE);
	}
}
