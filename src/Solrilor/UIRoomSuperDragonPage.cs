using Game20;

namespace Solrilor
{
	/// <summary>
	/// The Super Dragon (game "19") room page: the Super Dragon Deluxe room page asking for this
	/// game's tables and word, and entering its tables.
	/// </summary>
	internal sealed class UIRoomSuperDragonPage : UIRoomSDDeluxePage
	{
		protected override void RequestRoomList()
		{
			RenteZo<LobbyManager>.GetInstance().QueryRoomList(UIRoomSlotMachine.GameSuperDragonId, _iRoomTypeIndex);
		}

		protected override void RequestLobbyWordGame()
		{
			ClientProto.CS_CMD_LOBBY_WORD_GAME request = new ClientProto.CS_CMD_LOBBY_WORD_GAME
			{
				cmd = 109,
				body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body { gameId = UIRoomSlotMachine.GameSuperDragonId }
			};
			NetManager.Send(UnityEngine.JsonUtility.ToJson(request), false);
		}

		protected override void RefreshRoomScene(int index)
		{
			RenteZo<LobbyManager>.GetInstance().JoinFixRoom(UIRoomSlotMachine.GameSuperDragonId, index.ToString(), -1);
		}
	}
}
