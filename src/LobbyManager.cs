using ClientProto;
using UnityEngine;

/// <summary>
/// The player's lobby side: the room to go back to, the room entered, and the name and avatar the
/// player picks.
/// </summary>
public class LobbyManager : RenteZo<LobbyManager>
{
	private SC_CMD_QUERY_ROOMLIST mRoomList;

	private SC_CMD_ROOM_ENTER_body mRoomEnterBody;

	private string mPlayerIcon;

	public void Init()
	{
		mRoomList = null;
		mRoomEnterBody = null;
		mPlayerIcon = null;
		NetManager.AddCmdHandler(ServerCmd.CMD_SET_PLAYER_INFO, new NetManager.EventHandlerNetPkgMsg(OnSetPlayerInfoRES));
	}

	/// <summary>
	/// The room list of the game the player was in; while it is set, the game list after login
	/// leads back into that game.
	/// </summary>
	public void SetRoomList(SC_CMD_QUERY_ROOMLIST roomList)
	{
		mRoomList = roomList;
	}

	public SC_CMD_QUERY_ROOMLIST GetRoomList()
	{
		return mRoomList;
	}

	public SC_CMD_ROOM_ENTER_body GetRoomEnterBody()
	{
		return mRoomEnterBody;
	}

	/// <summary>
	/// The game of the room the player is in, or string.Empty outside a room.
	/// </summary>
	public string GetAtGameType()
	{
		if (mRoomEnterBody == null || mRoomEnterBody.gameid == null)
		{
			return string.Empty;
		}
		return mRoomEnterBody.gameid;
	}

	/// <summary>
	/// Asks to enter the fixed room the server still holds for the player; a negative jetton takes
	/// no new chips to the table.
	/// </summary>
	public void JoinFixRoom(string gameId, string roomId, long takeInJetton)
	{
		CS_CMD_ROOM_ENTER request = new CS_CMD_ROOM_ENTER
		{
			cmd = 28,
			body = new CS_CMD_ROOM_ENTER_body
			{
				gameid = gameId,
				roomid = roomId,
				takeInJetton = takeInJetton
			}
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// Keeps the avatar the player picked; it goes to the server with the name.
	/// </summary>
	public void SetPlayerIcon(string icon)
	{
		mPlayerIcon = icon;
	}

	public void SetPlayerName(string name)
	{
		AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		CS_CMD_SET_PLAYER_INFO request = new CS_CMD_SET_PLAYER_INFO
		{
			cmd = (int)ServerCmd.CMD_SET_PLAYER_INFO,
			body = new CS_CMD_SET_PLAYER_INFO_body
			{
				name = name,
				icon = mPlayerIcon ?? (info != null ? info.icon : "0")
			}
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// The server took the name and avatar: the account shows them, and the pages that wait for
	/// the new head hear it.
	/// </summary>
	private void OnSetPlayerInfoRES(NetPkgMsg aHandle)
	{
		SC_CMD_SET_PLAYER_INFO res = aHandle.Parse<SC_CMD_SET_PLAYER_INFO>();
		if (!res.body.result)
		{
			GameManager.ProcessUserBox(res.body.errmsg, GameManager.ProcessEvent.enType_Tip, string.Empty);
			return;
		}
		RenteZo<LoginManager>.GetInstance().mAccountBaseInfo = res.body.data;
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(ObSystemEventType.ChangeMasterHead, null);
	}
}
