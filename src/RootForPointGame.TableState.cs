using System.Collections.Generic;
using DG.Tweening;
using PointGame;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The missing half of the point table's root: its prefab's fields, the table state, and the helpers and handlers
/// that RootForPointGame.cs and the point views call, written from their callers.
/// </summary>
public partial class RootForPointGame
{
	public delegate void Callback();

	private const string MOVEHIS_KEY_NAME = "{NAME}";
	private const string MOVEHIS_KEY_MONEY = "{MONEY}";
	private const string MOVEHIS_KEY_GAMENUM = "{GAMENUM}";
	private const string MOVEHIS_KEY_CARD = "{CARD}";
	private const string MOVEHIS_KEY_CARDTYPE = "{CARDTYPE}";
	private const string MOVEHIS_KEY_FEE = "{FEE}";

	private static RootForPointGame _instance;

	// the prefab's objects
	[SerializeField] private GameObject[] mGame5AllinChipsRoot;
	[SerializeField] private Sprite[] mChipsImage;
	[SerializeField] private long[] mChipsValue = { 1, 10, 100, 1000, 10000, 100000, 1000000 };
	[SerializeField] private GameObject mBetMoneyGo;
	[SerializeField] private UIPointResultControl mGameResultControl;
	[SerializeField] private UIPointUserBar mUserBar;
	[SerializeField] private Animator mBackAnimator;
	[SerializeField] private Animator mChatAnimator;
	[SerializeField] private Button mBackButton;
	[SerializeField] private Button mChatButton;
	[SerializeField] private GameObject mChatNTF;
	[SerializeField] private GameObject mTablePKGo;
	[SerializeField] private GameObject mTablePkTxt;
	[SerializeField] private Transform[] mPkGoTf;
	[SerializeField] private Transform[] mPkTxtTf;
	[SerializeField] private Text mTableJackPotText;
	[SerializeField] private Text mSelfBetText;
	[SerializeField] private Text mTipsText;
	[SerializeField] private Point3DController m_3DController;
	[SerializeField] private Transform mPlayerRoot;
	[SerializeField] private Transform[] mSeatPos;
	[SerializeField] private Transform[] mSevenSeatPos;
	[SerializeField] private Sprite[] mPokerSprites;
	[SerializeField] private Texture[] mPokerTextures;
	[SerializeField] private Texture[] mCardTextures;
	[SerializeField] private Sprite[] mEmojSprites;

	// the table's state
	private readonly List<UIPointPlayer> mGamePlayerList = new List<UIPointPlayer>();
	private readonly List<int> mPublicPokerList = new List<int>();
	private readonly Dictionary<string, Tween> mRunTweenerDic = new Dictionary<string, Tween>();
	private readonly List<Tween> mJumpTweenerLst = new List<Tween>();
	// the move history the chat page shows: element 0 is its redraw flag (UIPointChatPage.GameMoveState)
	private readonly List<string> moveHistory = new List<string> { UIPointChatPage.GameMoveState.Done.ToString() };
	private float mJumpTime = 0.5f;
	private Coroutine chipsCoroutine;
	private Coroutine pkCoroutine;
	private Coroutine mChipTextChangeCor;
	private Tween mPkGoTweener;
	private Tween mPkTxtTweener;
	private Tween mTablePotChange;
	private long mAllGameChip;
	private long mCurJumpValue;
	private string mLastBetRootName;
	private GameObject mEscapeMessageBox;
	private bool mIsGameStart;
	private bool mChatPageIsChat = true;
	private int mLogicSeq = -1;
	private float mNextQueryJeackPotTime;
	private string mRoomID;
	public string mGameID = LobbyManager.POINT_GAME_ID;
	private int mSmallBlind;
	private int mDealer = -1;
	// by the room's seat count: the seats that are open (1) at each place
	private int[,] mSetOpenSet = new int[8, 7];
	private DominoProto.SC_SUBS_SEND_CARD mSendHandCard;
	public int mCurSitNum;
	private int mPreSelect;

	// the domino game's sub-commands (DominoProto), which the point table shares
	private const int SUB_GAME_START = 1;
	private const int SUB_SEND_BET = 2;
	private const int SUB_NOTICE_BET = 3;
	private const int SUB_SEND_CARD = 4;
	private const int SUB_COMP_CARDS = 5;
	private const int SUB_SHOW_LAST_CARD = 16;
	private const int BET_FOLD = 1;
	private const int BET_ALLIN = 3;

	private void Start()
	{
		mBackButton.onClick.AddListener(OnBackButtonClick);
		mChatButton.onClick.AddListener(OnChatButtonClick);
		NetManager.AddSubCmdHandler(mGameID, SUB_GAME_START, OnGameStartMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_SEND_BET, OnSendBetMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_NOTICE_BET, OnNoticeBetMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_SEND_CARD, OnSendCardMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_COMP_CARDS, OnCompCardsMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_SHOW_LAST_CARD, OnShowLastCardMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDownMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUpMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobbyMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChatMsg);
		InitGame();
	}

	private void OnDestroy()
	{
		NetManager.RemoveSubCmdHandler(mGameID, SUB_GAME_START, OnGameStartMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_SEND_BET, OnSendBetMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_NOTICE_BET, OnNoticeBetMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_SEND_CARD, OnSendCardMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_COMP_CARDS, OnCompCardsMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_SHOW_LAST_CARD, OnShowLastCardMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDownMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUpMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobbyMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChatMsg);
		StopGameAnimations();
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_GameStart, HandleGameStartEvent);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_ClientStatusChanged, HandleClientStatusChangedEvent);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_RoomMemberStatusChanged, HandleRoomMemberStatusChangedEvent);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_UserAction, HandleClientActionDirect);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_ApplyLeave, HandleApplyLeaveEvent);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_UpdateSitdown, HandleUpdateSitdownEvent);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_JackPot_Push, HandleJackPotPush);
		GlobalEventNotify.GetInstance().RemoveListener((int)GlobalEventType.enGlobalEvent_GameReconnect, HandleJackPotPush);
		UIManager.HidePage(UGUIHelper.S_CONFIRMPAGE_POINTGAME);
		UIManager.HidePage(UGUIHelper.S_BACKPAGE_POINTGAME);
		UIManager.HidePage(UGUIHelper.S_CHATPAGE_POINTGAME);
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public int GetLogicSeq()
	{
		return mLogicSeq;
	}

	/// <summary>
	/// Accepts a sequence equal to the table's or up to two ahead (and takes it); any other asks the server for the
	/// table again, as the domino table does.
	/// </summary>
	private bool IsErrorMsg(int logicSeq)
	{
		if (mLogicSeq >= 0 && logicSeq != mLogicSeq && logicSeq != mLogicSeq + 1 && logicSeq != mLogicSeq + 2)
		{
			mLogicSeq = -1;
			NetManager.SendRevertGame();
			return true;
		}
		mLogicSeq = logicSeq;
		return false;
	}

	#region seats
	/// <summary>the seats of the room's members, by chair; one view a chair of the room</summary>
	private void InitTableUser()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body enter = LobbyManager.GetInstance().GetRoomEnterBody();
		if (enter == null)
		{
			return;
		}
		mRoomID = enter.roomid;
		DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(enter.roomInfo.fixRoomPrivate);
		mSmallBlind = texasInfo.blind;
		mLogicSeq = texasInfo.logicSeq;
		ResetMemeberChair(enter);
	}

	private void ResetMemeberChair(ClientProto.SC_CMD_ROOM_ENTER_body enter)
	{
		int count = enter.roomInfo.maxmember;
		if (mGamePlayerList.Count != count)
		{
			mGamePlayerList.Clear();
			for (int i = 0; i < count; i++)
			{
				mGamePlayerList.Add(mPlayerRoot.Find("PlayerInfo_" + i + " (" + i + ")").GetComponent<UIPointPlayer>());
			}
		}
		// seated, the user sees the players' game views; watching, the free seats offer a sit-down
		Game5.enPlayerMode mode = LobbyManager.GetInstance().GetCharId() >= 0 ? Game5.enPlayerMode.enPlayerMode_Game : Game5.enPlayerMode.enPlayerMode_Watch;
		for (int i = 0; i < count; i++)
		{
			ClientProto.RoomMember member = System.Array.Find(enter.memberlist, m => m.chair == i);
			mGamePlayerList[i].SetMode(mode, true);
			mGamePlayerList[i].SetPlayer(member, i, mRoomID);
			if (member != null)
			{
				m_3DController.SwitchStronger(member);
			}
		}
	}

	public Transform getSeatPos(int pos)
	{
		return mSeatPos[pos];
	}

	public Transform getSevenSeatPos(int pos)
	{
		return mSevenSeatPos[pos];
	}

	public int getRoomCount()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body enter = LobbyManager.GetInstance().GetRoomEnterBody();
		return enter == null ? mGamePlayerList.Count : enter.roomInfo.maxmember;
	}

	public long getBaseChip()
	{
		return mSmallBlind;
	}

	public string GetSelfSitdownRoomType()
	{
		return mRoomID;
	}

	/// <summary>the chair holds the dealer of the hand</summary>
	public bool one(int chair)
	{
		return chair == mDealer;
	}

	private void ShowApplyLeaveNotice(string playerName)
	{
		AddHisItem("<color=#ffffff>  " + playerName + "</color>");
	}

	/// <summary>the sit-down is done: no seat stays chosen</summary>
	private void ApplyLeave()
	{
		LobbyManager.GetInstance().SetSelectSeat(-1);
	}

	private void OnSitdownFailConfirm(enMessageBoxCallBackEvent result)
	{
		UIManager.HidePage(UIManager.MessageBoxPagePath);
	}

	public void setPreSelect(int select)
	{
		mPreSelect = select;
	}

	public int getPreSelect()
	{
		return mPreSelect;
	}
	#endregion

	#region chips and texts
	private Text GetSelfBetText(bool all)
	{
		return mSelfBetText;
	}

	public Text GetChipsRoot(bool all)
	{
		return GetSelfBetText(all);
	}

	/// <summary>the biggest chip not above the money</summary>
	public int GetBetIndex(long money)
	{
		int index = 0;
		for (int i = 0; i < mChipsValue.Length && i < mChipsImage.Length; i++)
		{
			if (money >= mChipsValue[i])
			{
				index = i;
			}
		}
		return index;
	}

	public Sprite GetChipSpriteByIndex(int index)
	{
		return mChipsImage[index];
	}

	/// <summary>
	/// Counts a text from its shown value to the money in the time (the whole value when add is false, else
	/// the money added to it), then calls back. A count still running on the text ends first, so that the
	/// money adds to its total.
	/// </summary>
	public void JumpChipValue(long money, Text text, bool isTable, bool add, Callback callback, float time = 0.5f)
	{
		DOTween.Kill(text, true);
		long from;
		long.TryParse(text.text.Replace(".", string.Empty).Replace(",", string.Empty), out from);
		long to = add && !isTable ? from + money : money;
		Tween tw = DOTween.To(() => from, delegate (long v) { text.text = NumberFormatter.Format(v); }, to, time).SetId(text);
		tw.OnComplete(delegate
		{
			text.text = NumberFormatter.Format(to);
			if (callback != null)
			{
				callback();
			}
		});
		if (isTable)
		{
			mTablePotChange = tw;
		}
		mJumpTweenerLst.Add(tw);
	}

	private void JumpJackPotValue(long coin)
	{
		JumpChipValue(coin, mTableJackPotText, true, false, null, mJumpTime);
	}

	private void OnBetTextJumpEnd()
	{
	}

	public Sprite omk(int index)
	{
		return mPokerSprites[index];
	}

	public Texture omm(int index)
	{
		return mPokerTextures[index];
	}

	public Texture GetCardTexture(int card)
	{
		return mCardTextures[(card / 10 % 10 * 7 + card % 10) % mCardTextures.Length];
	}

	public Texture GetHeadIconTexture(string icon)
	{
		int index;
		int.TryParse(icon, out index);
		return UIManager.GetHeadIconSprite(index).texture;
	}

	public void ShowTips(string text)
	{
		UIManager.ShowPage(UIManager.TipsPagePath, false).GetComponent<UITipsPage>().OpenTipsPage(text);
	}

	public void UpdateHasChatNTF(bool isChat)
	{
		mChatPageIsChat = isChat;
		mChatNTF.SetActive(false);
	}

	private void AddHisItem(string text)
	{
		moveHistory.Add(text);
		moveHistory[0] = UIPointChatPage.GameMoveState.UnDone.ToString();
	}
	#endregion

	#region the hand
	private void StartGameEffect(bool show)
	{
		mIsGameStart = show;
	}

	/// <summary>a pot's result: the winners' seats show it for the time</summary>
	private void ShowResult(DominoProto.PotCmpRes potResult, float time, bool isFold)
	{
		for (int i = 0; i < mGamePlayerList.Count; i++)
		{
			mGamePlayerList[i].ShowPotCompare(potResult);
		}
	}

	/// <summary>the table's chips go to the winner: the pot counts down and the move history tells it</summary>
	private void GiveTableChip(string playerName, int textType, long money, long fee, int cardType, int[] cards)
	{
		mAllGameChip = 0;
		JumpChipValue(0, mTableJackPotText, true, false, null, mJumpTime);
		// textType is a key of the point game's own text table (74 a shown hand, 75 a fold), which the domino texts
		// the table reads do not hold: the winner's line is the domino table's win text
		AddResultHistory(playerName, (int)DominoTextId.KEY_GAME5_MOVEHISTORY_WIN, money, fee, cardType, cards);
	}

	private void SetResultFinalJetton(DominoProto.CmpPlayer[] players)
	{
		for (int i = 0; i < players.Length; i++)
		{
			int chair = players[i].CharId;
			if (chair >= 0 && chair < mGamePlayerList.Count)
			{
				mGamePlayerList[chair].RefreshChip(players[i].totalJetton);
			}
		}
	}

	private void OnEnd()
	{
		ResetTable();
	}
	#endregion

	#region events
	// The table's events (GlobalEventType 51-58), fired with these payloads: the sit-down of a client (52), a player's
	// action on the table (54: GameEventInfo), the jackpot push or a reconnect (57, 58).
	private void HandleGameStartEvent(int eventId, object data)
	{
		DominoProto.SC_SUBS_GAME_START start = (DominoProto.SC_SUBS_GAME_START)data;
		ResetTable();
		mLogicSeq = start.logicSeq;
		mDealer = start.dealer;
		mAllGameChip = (long)start.blind * start.players.Length;
		StartGameEffect(true);
		AddGameStartHistory(start.gameNum);
		for (int i = 0; i < start.players.Length; i++)
		{
			int chair = start.players[i].iCharId;
			if (chair >= 0 && chair < mGamePlayerList.Count)
			{
				mGamePlayerList[chair].SetIsPlaying(true);
				mGamePlayerList[chair].RefreshChip(start.players[i].totalJetton);
			}
		}
	}

	private void HandleClientStatusChangedEvent(int eventId, object data)
	{
		HandleSitdownEvent(eventId, data);
	}

	private void HandleClientActionDirect(int eventId, object data)
	{
		HandleGameEvent(eventId, data);
	}

	/// <summary>a member stood up or left: his seat is free again</summary>
	private void HandleApplyLeaveEvent(int eventId, object data)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body member = (ClientProto.SC_CMD_ROOM_MEMBER_body)data;
		if (member.chair >= 0 && member.chair < mGamePlayerList.Count)
		{
			mGamePlayerList[member.chair].ClearPoker();
			mGamePlayerList[member.chair].ShowSitdown();
		}
	}

	/// <summary>the jackpot push (JackPotPushEventInfo), or a reconnect: the room is set again</summary>
	private void HandleJackPotPush(int eventId, object data)
	{
		if (data is JackPotPushEventInfo)
		{
			HandleJackPotPushEvent(eventId, data);
		}
		else
		{
			HandleRoomResetEvent(eventId, data);
		}
	}

	private void HandleRefreshEvent(DominoProto.SC_SUBS_GAME_START refreshInfo)
	{
		HandleGameStartEvent((int)GameEventType.enEvent_RefreshTable, refreshInfo);
	}

	private void HandlePlayerDealPokerEvnet(DominoProto.SC_SUBS_SEND_CARD dealPokerInfo)
	{
		mSendHandCard = dealPokerInfo;
		int characterId = LobbyManager.GetInstance().GetCharId();
		for (int i = 0; i < dealPokerInfo.chairs.Length; i++)
		{
			int chair = dealPokerInfo.chairs[i];
			m_3DController.PlayerCardDown(chair, chair == characterId ? dealPokerInfo.handCards : new int[dealPokerInfo.handCards.Length]);
		}
	}

	/// <summary>the turn goes to a player: his clock runs; on the user's own turn the action page opens</summary>
	private void HandlePlayerIdleEvent(DominoProto.SC_SUBS_NOTICE_BET idleInfo)
	{
		for (int i = 0; i < mGamePlayerList.Count; i++)
		{
			mGamePlayerList[i].StopWait();
		}
		if (idleInfo.iCharId == LobbyManager.GetInstance().GetCharId())
		{
			AddHisItem(GetBetNoticeText(idleInfo));
			UIPointConfirmPage page = UIManager.ShowPage(UGUIHelper.S_CONFIRMPAGE_POINTGAME, false).GetComponent<UIPointConfirmPage>();
			page.Show(idleInfo.callValue > 0 ? "RaiseButton" : "BetButton", idleInfo);
		}
	}

	private void HandlePlayerBetEvent(DominoProto.SC_SUBS_SEND_BET betInfo)
	{
		int chair = betInfo.iCharId;
		if (chair >= 0 && chair < mGamePlayerList.Count)
		{
			UIPointPlayer player = mGamePlayerList[chair];
			player.RefreshChip(betInfo.totalJetton);
			AddBetHistory(player.GetPlayerName(), betInfo.betType, betInfo.betCount);
		}
		// the chips fly to the table's bet and the pot counts up
		if (betInfo.betCount > 0)
		{
			AddBetChips(betInfo.betCount, GetSelfBetText(false));
		}
	}

	private void HandlePlayerAllinEvent(DominoProto.SC_SUBS_SEND_BET allinInfo, bool showChips)
	{
		HandlePlayerBetEvent(allinInfo);
	}

	private void HandlePlayerFoldEvent(DominoProto.SC_SUBS_SEND_BET foldInfo)
	{
		int chair = foldInfo.iCharId;
		if (chair >= 0 && chair < mGamePlayerList.Count)
		{
			mGamePlayerList[chair].FoldPlayer();
			AddBetHistory(mGamePlayerList[chair].GetPlayerName(), foldInfo.betType, 0);
		}
	}

	private void HandlePlayerTimeOutEvent(DominoProto.SC_SUBS_NOTICE_BET timeoutInfo)
	{
		int chair = timeoutInfo.iCharId;
		if (chair >= 0 && chair < mGamePlayerList.Count)
		{
			mGamePlayerList[chair].StopWait();
		}
	}
	#endregion

	#region messages
	// The room's messages become the table's events: the server's sit-down (52, SitdownEventInfo), stand-up (55),
	// game start (51) and a player's action, turn, deal or last card (54, GameEventInfo).
	private static T GameData<T>(NetPkgMsg msg)
	{
		return JsonUtility.FromJson<T>(msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>().body.privatedata);
	}

	private static void Fire(GlobalEventType type, object data)
	{
		GlobalEventNotify.GetInstance().FireEvent((int)type, data);
	}

	private static void FireGameEvent(GameEventInfo info)
	{
		Fire(GlobalEventType.enGlobalEvent_UserAction, info);
	}

	private void OnGameStartMsg(NetPkgMsg msg)
	{
		Fire(GlobalEventType.enGlobalEvent_GameStart, GameData<DominoProto.SC_SUBS_GAME_START>(msg));
	}

	private void OnSendBetMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_SEND_BET bet = GameData<DominoProto.SC_SUBS_SEND_BET>(msg);
		GameEventInfo info = new GameEventInfo();
		if (bet.betType == BET_FOLD)
		{
			info.eventType = (int)GameEventType.enEvent_PlayerFold;
			info.foldInfo = bet;
		}
		else if (bet.betType == BET_ALLIN)
		{
			info.eventType = (int)GameEventType.enEvent_PlayerAllin;
			info.allinInfo = bet;
		}
		else
		{
			info.eventType = (int)GameEventType.enEvent_PlayerBet;
			info.betInfo = bet;
		}
		FireGameEvent(info);
	}

	private void OnNoticeBetMsg(NetPkgMsg msg)
	{
		FireGameEvent(new GameEventInfo { eventType = (int)GameEventType.enEvent_PlayerIdle, idleInfo = GameData<DominoProto.SC_SUBS_NOTICE_BET>(msg) });
	}

	private void OnSendCardMsg(NetPkgMsg msg)
	{
		FireGameEvent(new GameEventInfo { eventType = (int)GameEventType.enEvent_PlayerDealPoker, dealPokerInfo = GameData<DominoProto.SC_SUBS_SEND_CARD>(msg) });
	}

	private void OnShowLastCardMsg(NetPkgMsg msg)
	{
		FireGameEvent(new GameEventInfo { eventType = (int)GameEventType.enEvent_PlayerShowLastCard, showLastCardInfo = GameData<DominoProto.SC_SUBS_SHOW_LAST_CARD>(msg) });
	}

	/// <summary>the hand's result: the result control shows the cards, the pots and the jackpot in turn</summary>
	private void OnCompCardsMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_COMP_CARDS_RES res = GameData<DominoProto.SC_SUBS_COMP_CARDS_RES>(msg);
		mLogicSeq = res.logicSeq;
		UIManager.HidePage(UGUIHelper.S_CONFIRMPAGE_POINTGAME);
		mGameResultControl.Result(res, this);
	}

	private void OnSitDownMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_SITDOWN_body res = msg.Parse<ClientProto.SC_CMD_ROOM_SITDOWN>().body;
		UIManager.HidePage(UIManager.NetTipsPage_PATH);
		if (!res.result)
		{
			ShowTips(res.errmsg);
			return;
		}
		if (res.member.id == LoginManager.GetInstance().GetAccountBaseInfo().id)
		{
			LoginManager.GetInstance().SetCoin(msg.Parse<ClientProto.SC_CMD_ROOM_MEMBER>().body.jetton);
		}
		Fire(GlobalEventType.enGlobalEvent_ClientStatusChanged, new SitdownEventInfo { seat = res.chair, sitdownInfo = res });
	}

	private void OnStandUpMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body res = msg.Parse<ClientProto.SC_CMD_ROOM_MEMBER>().body;
		if (res.result)
		{
			Fire(GlobalEventType.enGlobalEvent_ApplyLeave, res);
		}
	}

	/// <summary>a chat line or emoticon of a seated player: his seat says it</summary>
	private void OnChatMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_CHAT_body chat = msg.Parse<ClientProto.SC_CMD_ROOM_CHAT>().body;
		if (chat.chair >= 0 && chat.chair < mGamePlayerList.Count)
		{
			mGamePlayerList[chat.chair].ShowPlayerTalk(chat.isEmoji, chat.content, mEmojSprites);
		}
	}

	/// <summary>the server let the player leave: back to the lobby, with the balance it holds</summary>
	private void OnBackLobbyMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body res = msg.Parse<ClientProto.SC_CMD_ROOM_MEMBER>().body;
		UIManager.HidePage(UIManager.NetTipsPage_PATH);
		if (res.result)
		{
			LoginManager.GetInstance().SetCoin(res.jetton);
			StateManager.ChangeState("CStateHome", false);
		}
	}
	#endregion
}

/// <summary>the kinds of a table event (GameEventInfo.eventType)</summary>
public enum GameEventType
{
	enEvent_RefreshTable,
	enEvent_PlayerDealPoker,
	enEvent_PlayerIdle,
	enEvent_PlayerReady,
	enEvent_PlayerBet,
	enEvent_PlayerAllin,
	enEvent_PlayerFold,
	enEvent_PlayerBetChanged,
	enEvent_TablePotChanged,
	enEvent_PlayerLeave,
	enEvent_PlayerTimeout,
	enEvent_PlayerShowLastCard,
}

/// <summary>a table event: its kind and the message that carries it</summary>
public class GameEventInfo
{
	public int eventType;
	public DominoProto.SC_SUBS_GAME_START refreshInfo;
	public DominoProto.SC_SUBS_SEND_CARD dealPokerInfo;
	public DominoProto.SC_SUBS_NOTICE_BET idleInfo;
	public DominoProto.SC_SUBS_NOTICE_BET readyInfo;
	public DominoProto.SC_SUBS_SEND_BET betInfo;
	public DominoProto.SC_SUBS_SEND_BET allinInfo;
	public DominoProto.SC_SUBS_SEND_BET foldInfo;
	public DominoProto.SC_SUBS_NOTICE_BET timeoutInfo;
	public DominoProto.SC_SUBS_SHOW_LAST_CARD showLastCardInfo;
}

/// <summary>a sit-down: the chair and the server's answer</summary>
public class SitdownEventInfo
{
	public int seat;
	public ClientProto.SC_CMD_ROOM_SITDOWN_body sitdownInfo;
}

public class JackPotPushEventInfo
{
	public ClientProto.SC_CMD_JACKPOT_PUSH push;
}
