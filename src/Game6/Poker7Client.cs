using System.Collections.Generic;
using Poker7Proto;
using UnityEngine;

/// <summary>
/// A seven-card poker game message as the table hears it (GlobalEventNotify event 9): its
/// sub-command (subCmd) and the message read from its privatedata, in the field of its kind.
/// </summary>
public class Poker7GameMessage
{
	public int subCmd;
	public SC_SUBS_CALL_IN callIn;
	public SC_SUBS_SET_FULL setFull;
	public SC_SUBS_SEND_BET sendBet;
	public SC_SUBS_SEND_HAND_CARD sendHandCard;
	public SC_SUBS_COMP_CARDS_RES compCards;
	public SC_SUBS_GAME_START gameStart;
	public SC_SUBS_GAME_STATUS gameStatus;
	public SC_SUBS_COMP_CARDS_RES gameResult;
	public SC_SUBS_ROOM_BACKLOBBY backLobby;
	public SC_SUBS_REFRESH_BALANCE refreshBalance;
}

/// <summary>
/// The seven-card poker room list as the room page hears it (GlobalEventNotify event 24).
/// </summary>
public class Poker7RoomListEvent
{
	public SC_SUBS_QUERY_ROOMLIST data;
}

namespace Game6
{
	/// <summary>
	/// Numbers of the GlobalEventNotify events of seven-card poker's pages.
	/// </summary>
	public static class Notify7PokerMsgType
	{
		public const int QueryHistoryRsp = 61;
	}

	/// <summary>
	/// The commands of seven-card poker outside its game messages.
	/// </summary>
	public enum Poker7Cmd
	{
		CS_CMD_QUERY_GAMEHISTORY_POKER7 = 94
	}

	/// <summary>
	/// A table's history as the history page hears it: one JSON GameHistory per round.
	/// </summary>
	public class EvQueryHistroy
	{
		public List<string> hisBytes;
	}

	/// <summary>
	/// Seven-card poker's link to the server: it hands the game's messages (game "6") to the pages
	/// as GlobalEventNotify events, 9 for the table, 24 for the room list, 26 for the lobby's
	/// word and Notify7PokerMsgType.QueryHistoryRsp for a table's history.
	/// </summary>
	public class Poker7Client : RenteZo<Poker7Client>
	{
		public const string GAME_ID = "6";

		public const int SUB_ROOMLIST = 20;

		private static readonly int[] TableSubCmds = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 13, 15 };

		private void Awake()
		{
			for (int i = 0; i < TableSubCmds.Length; i++)
			{
				NetManager.AddSubCmdHandler(GAME_ID, TableSubCmds[i], OnTableMessage);
			}
			NetManager.AddSubCmdHandler(GAME_ID, SUB_ROOMLIST, OnRoomList);
			NetManager.AddCmdHandler((ServerCmd)Poker7Cmd.CS_CMD_QUERY_GAMEHISTORY_POKER7, OnHistory);
			NetManager.AddCmdHandler((ServerCmd)93, OnLobbyWord);
		}

		public void SendData(string msg)
		{
			NetManager.Send(msg, false);
		}

		private static string PrivateData(NetPkgMsg data)
		{
			return data.Parse<ClientProto.SC_CMD_GAME_MESSAGE>().body.privatedata;
		}

		private void OnTableMessage(NetPkgMsg data)
		{
			ClientProto.SC_CMD_GAME_MESSAGE msg = data.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			string json = msg.body.privatedata;
			Poker7GameMessage evt = new Poker7GameMessage { subCmd = msg.subcmd };
			switch (msg.subcmd)
			{
				case 1:
				case 2:
					evt.callIn = JsonUtility.FromJson<SC_SUBS_CALL_IN>(json);
					break;
				case 3:
					evt.setFull = JsonUtility.FromJson<SC_SUBS_SET_FULL>(json);
					break;
				case 4:
				case 5:
					evt.sendBet = JsonUtility.FromJson<SC_SUBS_SEND_BET>(json);
					break;
				case 6:
					evt.sendHandCard = JsonUtility.FromJson<SC_SUBS_SEND_HAND_CARD>(json);
					break;
				case 7:
					evt.compCards = JsonUtility.FromJson<SC_SUBS_COMP_CARDS_RES>(json);
					break;
				case 8:
					evt.gameResult = JsonUtility.FromJson<SC_SUBS_COMP_CARDS_RES>(json);
					break;
				case 9:
					evt.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(json);
					break;
				case 10:
					evt.gameStatus = JsonUtility.FromJson<SC_SUBS_GAME_STATUS>(json);
					break;
				case 13:
					evt.backLobby = JsonUtility.FromJson<SC_SUBS_ROOM_BACKLOBBY>(json);
					break;
				case 15:
					evt.refreshBalance = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(json);
					break;
			}
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(9, evt);
		}

		private void OnRoomList(NetPkgMsg data)
		{
			Poker7RoomListEvent roomList = new Poker7RoomListEvent { data = JsonUtility.FromJson<SC_SUBS_QUERY_ROOMLIST>(PrivateData(data)) };
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(24, roomList);
		}

		private void OnLobbyWord(NetPkgMsg data)
		{
			ClientProto.SC_SUBS_LOBBY_WORD_7POKER word = data.Parse<ClientProto.SC_SUBS_LOBBY_WORD_7POKER>();
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(26, word.body.word);
		}

		private void OnHistory(NetPkgMsg data)
		{
			SC_CMD_QUERY_GAMEHISTORY_POKER7 res = data.Parse<SC_CMD_QUERY_GAMEHISTORY_POKER7>();
			EvQueryHistroy evt = new EvQueryHistroy { hisBytes = new List<string>(res.body.hisList) };
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(Notify7PokerMsgType.QueryHistoryRsp, evt);
		}
	}
}
