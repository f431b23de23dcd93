using System.Collections.Generic;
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
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_ENTER, new NetManager.EventHandlerNetPkgMsg(OnRoomEnterRES));
		AddNumberGameHandlers();
		// The slot's and Five Joker's room lists, the games' words and their history queries
		NostrumRoomListEvent.Init();
		KFrame.Init();
		CSProxySender.Init();
		AddPointHallHandlers();
		AddSuperDragonHandlers();
		// The lottery's messages
		LotteryMessage.Init();
		NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_GAMEHISTORY, new NetManager.EventHandlerNetPkgMsg(OnQueryGameHistoryRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_BROADCAST, new NetManager.EventHandlerNetPkgMsg(OnBroadcastRES));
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
			cmd = (int)ServerCmd.CMD_ROOM_ENTER,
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

	// The lobby pages' requests (bank, jackpot, quick seat, mail, profile, log out) and their
	// replies.

	private ClientProto.SC_CMD_QUICKSEAT_INFO_body mQuickSeatConfig;

	private string mQuickSeatGameId = string.Empty;

	/// <summary>
	/// Asks the bank for one of its views: 1 the balance a withdrawal may take, 2 the records. The
	/// reply comes as GlobalEventDef.kQuery_Back.
	/// </summary>
	public void reqQueryBank(int type, bool isLobby, string tbcode)
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_BANK, new NetManager.EventHandlerNetPkgMsg(OnQueryBankRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_BANK_WITHDRAW, new NetManager.EventHandlerNetPkgMsg(OnBankWithdrawRES));
		CS_CMD_QUERY_BANK request = new CS_CMD_QUERY_BANK
		{
			cmd = (int)ServerCmd.CMD_QUERY_BANK,
			body = new CS_CMD_QUERY_BANK_body { type = type, isLobby = isLobby, tbcode = tbcode }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// Withdraws amount; the answer comes as GlobalEventDef.kInsert_Back.
	/// </summary>
	public void reqBankWithdraw(long amount)
	{
		CS_CMD_INSERTBANK_WITHDRAW request = new CS_CMD_INSERTBANK_WITHDRAW
		{
			cmd = (int)ServerCmd.CMD_BANK_WITHDRAW,
			body = new CS_CMD_INSERTBANK_WITHDRAW_body { amount = amount }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// The bank page closed: its replies are no longer handled.
	/// </summary>
	public void ClearBankCallBack()
	{
		NetManager.RemoveCmdHandler(ServerCmd.CMD_QUERY_BANK, new NetManager.EventHandlerNetPkgMsg(OnQueryBankRES));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_BANK_WITHDRAW, new NetManager.EventHandlerNetPkgMsg(OnBankWithdrawRES));
	}

	private void OnQueryBankRES(NetPkgMsg aHandle)
	{
		SC_CMD_QUERY_BANK res = aHandle.Parse<SC_CMD_QUERY_BANK>();
		GlobalEventArgs args = new GlobalEventArgs();
		if (!res.body.result)
		{
			args.m_stQueryBankCode = res;
		}
		else if (res.body.type == 1)
		{
			args.m_stQueryWithdrawStatus = aHandle.Parse<SC_CMD_QUERY_BANK_WITHDRAW>();
		}
		else
		{
			args.m_stQueryBankStatusCode = aHandle.Parse<SC_CMD_QUERY_BANK_STATUS>();
		}
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GlobalEventDef.kQuery_Back, args);
	}

	private void OnBankWithdrawRES(NetPkgMsg aHandle)
	{
		GlobalEventArgs args = new GlobalEventArgs();
		args.m_stInsertProto = aHandle.Parse<SC_CMD_INSERTBANK_WITHDRAW>();
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GlobalEventDef.kInsert_Back, args);
	}

	/// <summary>
	/// Asks for the jackpot winners of a game ("4" Texas, "5" Domino); the reply comes as event 15.
	/// </summary>
	public void CS_COMMON_PROMOTE_REQ(string gameId)
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_JACKPOT_WINLIST, new NetManager.EventHandlerNetPkgMsg(OnJackpotWinListRES));
		CS_CMD_QUERY_JACKPOT_WINLIST request = new CS_CMD_QUERY_JACKPOT_WINLIST
		{
			cmd = (int)ServerCmd.CMD_QUERY_JACKPOT_WINLIST,
			body = new CS_CMD_QUERY_JACKPOT_WINLIST_body { gameid = gameId }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	private void OnJackpotWinListRES(NetPkgMsg aHandle)
	{
		QueryJackpotWinListMsg msg = new QueryJackpotWinListMsg();
		msg.winList = aHandle.Parse<SC_CMD_QUERY_JACKPOT_WINLIST>();
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(QueryJackpotWinListMsg.EventId, msg);
	}

	/// <summary>
	/// The tables the quick-seat picker offers, of the game last asked for; null until the server
	/// answers.
	/// </summary>
	public SC_CMD_QUICKSEAT_INFO_body GetQuickSeatConfig()
	{
		return mQuickSeatConfig;
	}

	public string getQuickSeatGameId()
	{
		return mQuickSeatGameId;
	}

	/// <summary>
	/// Forgets the tables of another game before those of gameId are asked for.
	/// </summary>
	public void getDataFromGameServer(string gameId)
	{
		mQuickSeatConfig = null;
		mQuickSeatGameId = gameId;
	}

	/// <summary>
	/// Asks which tables of gameId are open; the reply comes as GlobalEventType.SC_QUICKSEAT_INFO.
	/// </summary>
	public void GetQuickSeatGameTableLimit(string gameId)
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_QUICKSEAT_INFO, new NetManager.EventHandlerNetPkgMsg(OnQuickSeatInfoRES));
		CS_CMD_QUICKSEAT_INFO request = new CS_CMD_QUICKSEAT_INFO
		{
			cmd = (int)ServerCmd.CMD_QUICKSEAT_INFO,
			body = new CS_CMD_QUICKSEAT_INFO_body { gameid = gameId }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	private void OnQuickSeatInfoRES(NetPkgMsg aHandle)
	{
		SC_CMD_QUICKSEAT_INFO res = aHandle.Parse<SC_CMD_QUICKSEAT_INFO>();
		if (res.body.gameid != mQuickSeatGameId)
		{
			return;
		}
		mQuickSeatConfig = res.body;
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GlobalEventType.SC_QUICKSEAT_INFO, null);
	}

	/// <summary>
	/// Asks for a seat at a table of the chosen kind (speed 1: fast); the server answers with the
	/// room, which is then entered.
	/// </summary>
	public void TryQuickSeat(string gameId, int roomType, int maxPlayer, int speed)
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_QUICKSEAT, new NetManager.EventHandlerNetPkgMsg(OnQuickSeatRES));
		CS_CMD_QUICKSEAT request = new CS_CMD_QUICKSEAT
		{
			cmd = (int)ServerCmd.CMD_QUICKSEAT,
			body = new CS_CMD_QUICKSEAT_body { gameid = gameId, roomType = roomType, maxPlayer = maxPlayer, isFast = speed == 1 }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	private void OnQuickSeatRES(NetPkgMsg aHandle)
	{
		SC_CMD_QUICKSEAT res = aHandle.Parse<SC_CMD_QUICKSEAT>();
		if (!res.body.result)
		{
			GameManager.ProcessUserBox(res.body.errmsg, GameManager.ProcessEvent.enType_Tip, string.Empty);
			return;
		}
		JoinFixRoom(res.body.gameid, res.body.roomid, -1L);
	}

	/// <summary>
	/// Sends a mail to the game's service desk; the mail pages handle the reply.
	/// </summary>
	public void ReqSendMail(string title, string content)
	{
		CS_CMD_SEND_MAIL request = new CS_CMD_SEND_MAIL
		{
			cmd = (int)ServerCmd.CMD_SEND_MAIL,
			body = new CS_CMD_SEND_MAIL_body { title = title, information = content }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// Tells the server the player leaves; the client goes back to the login page itself.
	/// </summary>
	public void ReqLogout()
	{
		CS_CMD_LOGOUT request = new CS_CMD_LOGOUT { cmd = (int)ServerCmd.CMD_LOGOUT };
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// Sends the avatar the player picked, with the name the player has.
	/// </summary>
	public void UpdateIcon(string icon)
	{
		AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		SetPlayerIcon(icon);
		SetPlayerName(info != null ? info.name : string.Empty);
	}

	public void UpdatePasword(string oldPassword, string newPassword)
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_UPDATE_PASSWORD, new NetManager.EventHandlerNetPkgMsg(OnUpdatePasswordRES));
		CS_CMD_UPDATE_PASSWORD request = new CS_CMD_UPDATE_PASSWORD
		{
			cmd = (int)ServerCmd.CMD_UPDATE_PASSWORD,
			body = new CS_CMD_UPDATE_PASSWORD_body { oldPassword = oldPassword, newPassword = newPassword }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	private void OnUpdatePasswordRES(NetPkgMsg aHandle)
	{
		SC_CMD_UPDATE_PASSWORD res = aHandle.Parse<SC_CMD_UPDATE_PASSWORD>();
		if (!res.body.result)
		{
			GameManager.ProcessUserBox(res.body.errmsg, GameManager.ProcessEvent.enType_Tip, string.Empty);
		}
	}

	/// <summary>
	/// Asks for the account's records (cmd 67 the lobby's, 88 the number games'): with no date the
	/// days, else that day's rounds on the given page. The days come as event 22, the rounds as 23.
	/// </summary>
	public void QueryBankByPage(int cmd, string queryDate, int page)
	{
		NetManager.AddCmdHandler((ServerCmd)cmd, new NetManager.EventHandlerNetPkgMsg(OnQueryTransRES));
		CS_CMD_QUERY_TRANS request = new CS_CMD_QUERY_TRANS
		{
			cmd = cmd,
			body = new CS_CMD_QUERY_TRANS_body { queryDate = queryDate, page = page }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// Asks for the slot games' players (cmd 70); they come as GameEventTypes.GAME_SERVER_SIGN_IN_INFO.
	/// </summary>
	public void ReqGameStatus()
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_SLOT_STATUS, new NetManager.EventHandlerNetPkgMsg(OnQuerySlotStatusRES));
		NetManager.Send(JsonUtility.ToJson(new CS_CMD_QUERY_SLOT_STATUS { cmd = (int)ServerCmd.CMD_QUERY_SLOT_STATUS }), false);
	}

	private void OnQuerySlotStatusRES(NetPkgMsg aHandle)
	{
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(GameEventTypes.GAME_SERVER_SIGN_IN_INFO, aHandle.Parse<SC_CMD_QUERY_SLOT_STATUS>().body);
	}

	private void OnQueryTransRES(NetPkgMsg aHandle)
	{
		QueryTransEventData data = new QueryTransEventData();
		if (string.IsNullOrEmpty(aHandle.Parse<SC_CMD_QUERY_TRANS_ALL>().body.queryDate))
		{
			data.transAll = aHandle.Parse<SC_CMD_QUERY_TRANS_ALL>();
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(22, data);
		}
		else
		{
			data.transWinLose = aHandle.Parse<SC_CMD_QUERY_TRANS_WINLOSE>();
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent(23, data);
		}
	}

	/// <summary>
	/// The Texas hands the history page asked for (cmd 49): its wait page closes, the hands go to
	/// the page as TexasGameEvent.TexasEvent_QueryHistoryRsp.
	/// </summary>
	private void OnQueryGameHistoryRES(NetPkgMsg aHandle)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		SC_CMD_QUERY_GAMEHISTORY res = aHandle.Parse<SC_CMD_QUERY_GAMEHISTORY>();
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)TexasGameEvent.TexasEvent_QueryHistoryRsp, res.body);
	}

	/// <summary>
	/// Why the last game sent the player back to the lobby, empty when it was the player's choice.
	/// </summary>
	public string backReason = string.Empty;

	/// <summary>
	/// The bets a number game keeps to continue with; a table starts it empty.
	/// </summary>
	public List<string> ContinueDatas = new List<string>();

	/// <summary>
	/// The number games' messages received and not yet handed to the table (GlobalEventNotify,
	/// enGlobalEvents.GAME_MESSAGE_NOTIFY); a table starting clears what came before it.
	/// </summary>
	public List<object> mGameMessageList = new List<object>();

	private static readonly string[] NumberGameIds = { "7", "12", "13" };

	private const int SUB_QUERY_ROOMLIST = 11;

	private const int SICBO_QUERY_ROOMLIST_EVENT = 32;

	/// <summary>
	/// The room the player asked for took them in: its game's scene comes up, or, already at that
	/// table (a revert), the table reads the room again.
	/// </summary>
	private void OnRoomEnterRES(NetPkgMsg aHandle)
	{
		SC_CMD_ROOM_ENTER res = aHandle.Parse<SC_CMD_ROOM_ENTER>();
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (!res.body.result)
		{
			GameManager.ProcessUserBox(res.body.errmsg, GameManager.ProcessEvent.enType_Tip, string.Empty);
			return;
		}
		bool atTable = StateManager.GetCurStateName() == "CStateGame" && GetAtGameType() == res.body.gameid;
		mRoomEnterBody = res.body;
		if (atTable)
		{
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.ROOM_REVERT, null);
			return;
		}
		UIManager.HidePage(UIManager.GetRoomPagePath(res.body.gameid));
		StateManager.ChangeState("CStateGame", false);
	}

	private void AddNumberGameHandlers()
	{
		foreach (string gameId in NumberGameIds)
		{
			for (int sub = (int)Game7.subSub.enSubBet; sub <= (int)Game7.subSub.enSubBetError; sub++)
			{
				if (sub != SUB_QUERY_ROOMLIST)
				{
					NetManager.AddSubCmdHandler(gameId, sub, new NetManager.EventHandlerNetPkgMsg(OnNumberGameMessage));
				}
			}
		}
		NetManager.AddSubCmdHandler("13", SUB_QUERY_ROOMLIST, new NetManager.EventHandlerNetPkgMsg(OnSICBOQueryRoomListRES));
	}

	/// <summary>
	/// A roulette message is read for the roulette root, an oglok or sicbo one for theirs.
	/// </summary>
	private void OnNumberGameMessage(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		if (msg.gameid == "7")
		{
			mGameMessageList.Add(new Game7.CSSubsGameMessageResBase(msg.subcmd, msg.body.privatedata));
		}
		else
		{
			mGameMessageList.Add(new Game13.GameMessage(msg.subcmd, msg.body.privatedata));
		}
	}

	private void Update()
	{
		while (mGameMessageList.Count > 0)
		{
			object msg = mGameMessageList[0];
			mGameMessageList.RemoveAt(0);
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, msg);
		}
	}

	/// <summary>
	/// Asks for the rooms of a number game; the wait page shows until they come.
	/// </summary>
	public void SICBOQueryRoomListReq(string gameId, int roomType)
	{
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		SICBOProto.CS_SUBS_QUERY_ROOMLIST request = new SICBOProto.CS_SUBS_QUERY_ROOMLIST { roomType = roomType };
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, SUB_QUERY_ROOMLIST, JsonUtility.ToJson(request));
	}

	private void OnSICBOQueryRoomListRES(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		SICBOMsg data = new SICBOMsg { QueryRoomListRep = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_ROOMLIST>(msg.body.privatedata) };
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(SICBO_QUERY_ROOMLIST_EVENT, data);
	}

	// The player's chair, the tables of the game a room page shows

	/// <summary>
	/// Event fired with the room list of the current game when it arrives.
	/// </summary>
	public const int EVENT_ROOM_LIST = 1;

	/// <summary>
	/// The sub-command a room page asks its game's tables with, and the reply carries.
	/// </summary>
	public const int SUBCMD_ROOM_LIST = 20;

	private string mCurGameID = string.Empty;

	private FixRoomInfo[] mCurRoomList;

	/// <summary>
	/// The player's chair in the room entered, or -1 when not seated.
	/// </summary>
	public int GetSelfChair()
	{
		AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (mRoomEnterBody == null || mRoomEnterBody.memberlist == null || info == null)
		{
			return -1;
		}
		for (int i = 0; i < mRoomEnterBody.memberlist.Length; i++)
		{
			if (mRoomEnterBody.memberlist[i].id == info.id)
			{
				return mRoomEnterBody.memberlist[i].chair;
			}
		}
		return -1;
	}

	public string GetCurGameID()
	{
		return mCurGameID;
	}

	/// <summary>
	/// Another game's tables are dropped until its own list arrives.
	/// </summary>
	public void SetCurGameID(string gameId)
	{
		if (mCurGameID != gameId)
		{
			mCurRoomList = null;
		}
		mCurGameID = gameId;
	}

	/// <summary>
	/// The tables of the current game, null until they arrive.
	/// </summary>
	public FixRoomInfo[] GetCurRoomList()
	{
		return mCurRoomList;
	}

	/// <summary>
	/// Asks the game for its tables; the reply is kept and fired as EVENT_ROOM_LIST.
	/// </summary>
	public void SendRoomListReq(string gameId)
	{
		SetCurGameID(gameId);
		NetManager.AddSubCmdHandler(gameId, SUBCMD_ROOM_LIST, new NetManager.EventHandlerNetPkgMsg(OnRoomListRES));
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, SUBCMD_ROOM_LIST, "{}");
	}

	private void OnRoomListRES(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		if (msg.gameid != mCurGameID)
		{
			return;
		}
		mCurRoomList = JsonUtility.FromJson<SC_SUBS_BANDAR_ROOMLIST>(msg.body.privatedata).roomList;
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_ROOM_LIST, mCurRoomList);
	}

	// The Big2 room lists and the table chat

	/// <summary>
	/// The lobby page under the room pages, null when none is up.
	/// </summary>
	public UILobby getLobbyPanelScript()
	{
		if (UILobbyForVerticalReal.Ins != null)
		{
			return UILobbyForVerticalReal.Ins;
		}
		return UILobby.Ins;
	}

	/// <summary>
	/// Asks the game's server for its rooms of a room type; the list comes back to the room page as
	/// LoginEvent.eFree14List.
	/// </summary>
	public void SendLobbyPanelProtoMessage(string gameId, int roomType = (int)RoomType.enRoomType_Smallest)
	{
		NetManager.AddSubCmdHandler(gameId, 1, new NetManager.EventHandlerNetPkgMsg(OnBig2RoomListRES));
		NetManager.AddSubCmdHandler(gameId, 2, new NetManager.EventHandlerNetPkgMsg(OnRoomDetailRES));
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, 1, JsonUtility.ToJson(new Big2Proto.CS_SUBS_QUERY_ROOMLIST { roomType = roomType }));
	}

	/// <summary>
	/// Asks again for the players of the rooms of a room type (LoginEvent.eFree14RoomDetail).
	/// </summary>
	public void RefreshLobbyPanelProtoMessage(string gameId, RoomType roomType)
	{
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, 2, JsonUtility.ToJson(new Big2Proto.CS_SUBS_QUERY_ROOMLIST { roomType = (int)roomType }));
	}

	private void OnBig2RoomListRES(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		PushRoomListData data = new PushRoomListData();
		data.mSC_SUBS_QUERY_ROOMLIST = JsonUtility.FromJson<Big2Proto.SC_SUBS_QUERY_ROOMLIST>(msg.body.privatedata);
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)LoginEvent.eFree14List, data);
	}

	private void OnRoomDetailRES(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		PushRoomDetailData data = new PushRoomDetailData();
		data.mSC_SUBS_QUERY_ROOM_DETAIL = JsonUtility.FromJson<Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL>(msg.body.privatedata);
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)LoginEvent.eFree14RoomDetail, data);
	}

	/// <summary>
	/// Says an emoticon (by name) or a phrase to the player's table.
	/// </summary>
	public void LobbySendChat(bool isEmoji, string content)
	{
		NetManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_CHAT { cmd = (int)ServerCmd.CMD_ROOM_CHAT, isEmoji = isEmoji, content = content }), false);
	}

	// The room lists, the seat and the room's chat.

	private System.Collections.Generic.Queue<string> mBroadcastQueue = new System.Collections.Generic.Queue<string>();

	/// <summary>
	/// The player left the room: he is in no game.
	/// </summary>
	public void LeaveRoom()
	{
		mRoomEnterBody = null;
	}

	/// <summary>
	/// Asks the game for its rooms of a stake; the game's room page hears the reply.
	/// </summary>
	public void QueryRoomList(string gameId, int roomType)
	{
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, SUBCMD_ROOM_LIST, JsonUtility.ToJson(new CS_CMD_QUERY_ROOMLIST { roomType = roomType }));
	}

	/// <summary>
	/// Asks for a seat at any table of the game's stake.
	/// </summary>
	public void StartQuickMatch(string gameId, int roomType, int maxPlayer, int speed)
	{
		CS_CMD_ROOM_ENTER request = new CS_CMD_ROOM_ENTER
		{
			cmd = (int)ServerCmd.CMD_ROOM_ENTER,
			body = new CS_CMD_ROOM_ENTER_body
			{
				gameid = mTargetGameId >= 0 ? mTargetGameId.ToString() : gameId,
				roomid = string.Empty,
				roomtype = roomType,
				takeInJetton = -1
			}
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// The chair of the player in the room entered, -1 while he only watches.
	/// </summary>
	public int GetCharId()
	{
		AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (mRoomEnterBody == null || mRoomEnterBody.memberlist == null || info == null)
		{
			return -1;
		}
		for (int i = 0; i < mRoomEnterBody.memberlist.Length; i++)
		{
			if (mRoomEnterBody.memberlist[i].id == info.id)
			{
				return mRoomEnterBody.memberlist[i].chair;
			}
		}
		return -1;
	}

	/// <summary>
	/// Leaves the seat (a chair of -1: the player's own).
	/// </summary>
	public void SendParameterLeaveRoom(int chair)
	{
		NetManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_STANDUP { cmd = (int)ServerCmd.CMD_ROOM_STANDUP }), false);
	}

	/// <summary>
	/// The emotions of the game's chat (table ChatEmoj).
	/// </summary>
	public System.Collections.Generic.List<FenbeNex.ChatEmojItem> GetChatEmojLib(string gameId)
	{
		GameRes.GetInstance().LoadStaticSettingData<FenbeNex.ChatEmoj, FenbeNex.ChatEmojItem>("ChatEmoj");
		return GameRes.GetInstance().GetStaticSettingDatas<FenbeNex.ChatEmojItem>().FindAll(x => x.mGameID.ToString() == gameId);
	}

	/// <summary>
	/// The short messages of the game's chat (table ChatCommon).
	/// </summary>
	public System.Collections.Generic.List<FenbeNex.ChatCommonItem> GetChatLib(string gameId)
	{
		GameRes.GetInstance().LoadStaticSettingData<FenbeNex.ChatCommon, FenbeNex.ChatCommonItem>("ChatCommon");
		return GameRes.GetInstance().GetStaticSettingDatas<FenbeNex.ChatCommonItem>().FindAll(x => x.mGameID.ToString() == gameId);
	}

	/// <summary>
	/// Why the player left the game last, shown in the lobby.
	/// </summary>
	public void SetBackReasonCod(string reason)
	{
		backReason = reason;
	}

	public string GetBackReasonCod()
	{
		return backReason;
	}

	/// <summary>
	/// The broadcast lines waiting for the lobby's marquee.
	/// </summary>
	public System.Collections.Generic.Queue<string> GetBroadcastQueue()
	{
		return mBroadcastQueue;
	}

	private long mBroadcastJackpot;

	/// <summary>
	/// The Five Joker online jackpot the last broadcast carried, 0 when none waits.
	/// </summary>
	public long GetBroadcastJackpot()
	{
		return mBroadcastJackpot;
	}

	public void SetBroadcastJackpot(long jackpot)
	{
		mBroadcastJackpot = jackpot;
	}

	/// <summary>
	/// A line of the marquee (cmd 65) waits in the queue for the marquee of the lobby or the game.
	/// </summary>
	private void OnBroadcastRES(NetPkgMsg aHandle)
	{
		SC_CMD_BROADCAST msg = aHandle.Parse<SC_CMD_BROADCAST>();
		mBroadcastQueue.Enqueue(msg.body.content);
		if (msg.body.jackpot > 0)
		{
			SetBroadcastJackpot(msg.body.jackpot);
		}
	}

	private int mTargetGameId = -1;

	/// <summary>
	/// The game a quick match looks for (-1: the one asked with it).
	/// </summary>
	public void SetTargetGameId(int gameId)
	{
		mTargetGameId = gameId;
	}

	// The domino table's bets and the seat offset of its layout.

	private int mSeatOffset = -1;

	/// <summary>
	/// The player's action at the table of the room entered: its bet type (1 fold, 2 check, 4 call,
	/// 5 bet, 8 raise) and the chips it adds.
	/// </summary>
	public void AddJetton(int betType, long betCount)
	{
		DominoProto.CS_SUBS_SEND_BET request = new DominoProto.CS_SUBS_SEND_BET { betType = betType, betCount = betCount };
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GetAtGameType(), 2, JsonUtility.ToJson(request));
	}

	/// <summary>
	/// How many places the seats of the table's layout turn, so that the player sits at the bottom;
	/// negative until the table has worked it out.
	/// </summary>
	public int GetSeatOffset()
	{
		return mSeatOffset;
	}

	public void SetSeatOffset(int offset)
	{
		mSeatOffset = offset;
	}

	/// <summary>
	/// Adds chips from the player's coins to his seat at the table of the room entered (the take-coin
	/// page's add-chips mode); the table hears the reply as its add-chips message.
	/// </summary>
	public void RoomContinue(string gameId, long takeMoney)
	{
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, 7, JsonUtility.ToJson(new DominoProto.SC_SUBS_ADD_CHIPS { addToJetton = takeMoney }));
	}

	private List<string> mComGameAssets = new List<string>();

	/// <summary>
	/// The shared assets the game that runs loaded; a game starting drops those of the last one.
	/// </summary>
	public List<string> GetComGameAssets()
	{
		return mComGameAssets;
	}

	// The point hall's rooms (the domino game when LoginManager.IsSkin11) and their seated counts

	/// <summary>
	/// The domino game's sub-commands the point hall asks with: its rooms of a stake (as QueryRoomList asks) and
	/// the players seated in them.
	/// </summary>
	public const string POINT_GAME_ID = "5";
	public const int SUBCMD_ROOM_PLAYER_COUNT = 21;

	private int mSelectSeat = -1;

	/// <summary>
	/// The chair the player chose at the point table; -1 when he chose none (a new table, leaving).
	/// </summary>
	public void SetSelectSeat(int chair)
	{
		mSelectSeat = chair;
	}

	public int GetSelectSeat()
	{
		return mSelectSeat;
	}

	private List<int> mCancelSitList = new List<int>();

	/// <summary>
	/// The chairs the player gave up at the point table before they were confirmed; a new table starts empty.
	/// </summary>
	public List<int> GetCancelSitList()
	{
		return mCancelSitList;
	}

	private void AddPointHallHandlers()
	{
		NetManager.AddSubCmdHandler(POINT_GAME_ID, SUBCMD_ROOM_LIST, new NetManager.EventHandlerNetPkgMsg(OnPointRoomListRES));
		NetManager.AddSubCmdHandler(POINT_GAME_ID, SUBCMD_ROOM_PLAYER_COUNT, new NetManager.EventHandlerNetPkgMsg(OnPointRoomPlayerCountRES));
	}

	/// <summary>
	/// Asks for the players seated in each room of the stake; the hall hears the reply.
	/// </summary>
	public void QueryRoomPlayerCount(string gameId, RoomType roomType)
	{
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, SUBCMD_ROOM_PLAYER_COUNT, JsonUtility.ToJson(new CS_CMD_QUERY_ROOM_PLAYER_COUNT { cmd = (int)ServerCmd.CMD_GAME_MESSAGE, gameid = gameId, roomType = (int)roomType }));
	}

	private void OnPointRoomListRES(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		SC_CMD_QUERY_ROOMLIST list = new SC_CMD_QUERY_ROOMLIST { cmd = msg.cmd, body = JsonUtility.FromJson<SC_CMD_QUERY_ROOMLIST_body>(msg.body.privatedata) };
		SetRoomList(list);
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_LIST_NOTIFY, new RoomListEvent { roomData = list });
	}

	private void OnPointRoomPlayerCountRES(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		SC_CMD_QUERY_ROOM_PLAYER_COUNT count = new SC_CMD_QUERY_ROOM_PLAYER_COUNT { cmd = msg.cmd, body = JsonUtility.FromJson<SC_CMD_QUERY_ROOM_PLAYER_COUNT_body>(msg.body.privatedata) };
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_PLAYER_COUNT_NOTIFY, new RoomPlayerCountEvent { playerCount = count });
	}

	private static readonly string[] SuperDragonGameIds = { "19", "20", "21" };

	/// <summary>
	/// GlobalEventNotify event of a slot room page's table list.
	/// </summary>
	private const int SLOT_ROOM_LIST_EVENT = 40;

	/// <summary>
	/// The slot games' messages are read for their tables as the number games' are
	/// (mGameMessageList); their table lists go to the room page.
	/// </summary>
	private void AddSuperDragonHandlers()
	{
		foreach (string gameId in SuperDragonGameIds)
		{
			foreach (GAMESERVER_SUBCMD sub in System.Enum.GetValues(typeof(GAMESERVER_SUBCMD)))
			{
				NetManager.AddSubCmdHandler(gameId, (int)sub, sub == GAMESERVER_SUBCMD.SUBS_QUERY_ROOMLIST ? OnSuperDragonRoomList : OnSuperDragonMessage);
			}
		}
	}

	private void OnSuperDragonMessage(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		if (msg.gameid == "19")
		{
			mGameMessageList.Add(Solrilor.SuperDragonGameMessage.Parse(msg.subcmd, msg.body.privatedata));
		}
		else if (msg.gameid == "20")
		{
			mGameMessageList.Add(Game20.SubMessageData.Parse(msg.subcmd, msg.body.privatedata));
		}
		else
		{
			mGameMessageList.Add(Game21.FrameResponse.Parse(msg.subcmd, msg.body.privatedata));
		}
	}

	private void OnSuperDragonRoomList(NetPkgMsg aHandle)
	{
		SC_CMD_GAME_MESSAGE msg = aHandle.Parse<SC_CMD_GAME_MESSAGE>();
		object data;
		if (msg.gameid == "21")
		{
			data = new Game21.BirdsPartyRoomListEvent { data = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST>(msg.body.privatedata) };
		}
		else
		{
			data = new Game20.SuperDragonDeluxeRoomListEvent { data = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST>(msg.body.privatedata) };
		}
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(SLOT_ROOM_LIST_EVENT, data);
	}

	private List<string> mMessageCache = new List<string>();

	/// <summary>
	/// Game messages kept for a game's table; the five dragons' root drops those of the last one.
	/// </summary>
	public List<string> GetMessageCache()
	{
		return mMessageCache;
	}

	/// <summary>
	/// Asks the lottery for its countries (sub-command 11); its page hears them as a game message.
	/// </summary>
	public void SubGame_Lobby_Subs_QueryCountryList(string gameId, int queryType)
	{
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, LotteryMessage.SUB_COUNTRY_LIST, JsonUtility.ToJson(new LotteryProto.CS_SUBS_QUERY_COUNTRYLIST { queryType = queryType }));
	}

	/// <summary>
	/// Asks to enter a game's room by its id and play type (the lottery: a country and its 4D mode).
	/// </summary>
	public void SubGame_Lobby_Subs_JoinRoom(string gameId, string roomId, int roomType)
	{
		CS_CMD_ROOM_ENTER request = new CS_CMD_ROOM_ENTER
		{
			cmd = (int)ServerCmd.CMD_ROOM_ENTER,
			body = new CS_CMD_ROOM_ENTER_body { gameid = gameId, roomid = roomId, roomtype = roomType, takeInJetton = -1 }
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}
}
