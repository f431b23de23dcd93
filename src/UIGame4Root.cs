using System.Collections.Generic;
using ClientProto;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Texas Hold'em table (the root of scene "4"): the seats of the room, the public cards and
/// the pot, the player's own actions when it is his turn, the pre-selected action of the user
/// bar, the result, the table jackpot, chat and the side menu. It reads the room from the
/// room-enter reply and follows the game messages of game "4".
/// </summary>
public class UIGame4Root : MonoBehaviour
{
	public const string GAME_ID = "4";

	public const int SUB_GAME_START = 1;
	public const int SUB_SEND_BET = 2;
	public const int SUB_NOTICE_BET = 3;
	public const int SUB_PUBLIC_CARDS = 4;
	public const int SUB_COMP_CARDS = 5;

	private const int TURN_SECONDS = 15;

	[SerializeField]
	private UIGame4Player[] mPlayerArray;
	[SerializeField]
	private Image[] mPublicCardArray;
	[SerializeField]
	private Text mPotText;
	[SerializeField]
	private Text mRoomText;
	[SerializeField]
	private Button mMenuButton;
	[SerializeField]
	private Button mChatButton;
	[SerializeField]
	private Button mJackpotButton;
	[SerializeField]
	private Button mCheckCardButton;
	[SerializeField]
	private UIGame4BuyJackpot mBuyJackpot;
	[SerializeField]
	private UIGame4UserBar mUserBar;
	[SerializeField]
	private UIGameResultControl mResultControl;
	[SerializeField]
	private Button mFoldButton;
	[SerializeField]
	private Button mCheckButton;
	[SerializeField]
	private Button mCallButton;
	[SerializeField]
	private Button mRaiseButton;
	[SerializeField]
	private Button mAllInButton;
	[SerializeField]
	private Sprite[] mEmojSprites;

	private static UIGame4Root _instance;

	private FixRoomTexasInfo mRoomInfo;
	private int mMyChair = -1;
	private int mTurnChair = -1;
	private int mLogicSeq;
	private int mSelectUser;
	private bool mChatPageIsChat = true;
	private int[] mHandCards = new int[0];
	private SC_SUBS_NOTICE_BET mNotice;
	private readonly List<string> mMoveHistory = new List<string>();

	public static UIGame4Root Instance
	{
		get { return _instance; }
	}

	public static UIGame4Root GetInstance()
	{
		return _instance;
	}

	/// <summary>
	/// The round's step the server last told (NetManager's heartbeat carries it).
	/// </summary>
	public int GetLogicSeq()
	{
		return mLogicSeq;
	}

	private void Awake()
	{
		_instance = this;
	}

	private void Start()
	{
		NetManager.AddSubCmdHandler(GAME_ID, SUB_GAME_START, OnGameStart);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_SEND_BET, OnSendBet);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_NOTICE_BET, OnNoticeBet);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_PUBLIC_CARDS, OnPublicCards);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_COMP_CARDS, OnCompCards);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDown);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUp);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobby);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChat);
		RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.ROOM_REVERT, OnRoomDataEvent);
		mMenuButton.onClick.AddListener(OnMenuClick);
		mChatButton.onClick.AddListener(OnChatClick);
		mJackpotButton.onClick.AddListener(OnJackpotClick);
		mCheckCardButton.onClick.AddListener(OnCheckCardClick);
		mFoldButton.onClick.AddListener(() => SendBet(enTPBetState.enTPBetState_FOLD, 0));
		mCheckButton.onClick.AddListener(() => SendBet(enTPBetState.enTPBetState_CHECK, 0));
		mCallButton.onClick.AddListener(() => SendBet(enTPBetState.enTPBetState_CALL, mNotice.callValue));
		mRaiseButton.onClick.AddListener(() => SendBet(enTPBetState.enTPBetState_RAISE, mNotice.callValue + mNotice.minRaise));
		mAllInButton.onClick.AddListener(() => SendBet(enTPBetState.enTPBetState_ALLIN, mNotice.iAllInVal));
		mResultControl.OnShowPlayerCard = ShowPlayerCards;
		mResultControl.OnShowPot = ShowPot;
		mResultControl.OnEnd = EndResult;
		mResultControl.OnShowJackPotWin = ShowJackpotWin;
		mResultControl.OnSetFinalJetton = SetFinalJetton;
		RefreshRoom();
	}

	private void OnDestroy()
	{
		NetManager.RemoveSubCmdHandler(GAME_ID, SUB_GAME_START, OnGameStart);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUB_SEND_BET, OnSendBet);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUB_NOTICE_BET, OnNoticeBet);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUB_PUBLIC_CARDS, OnPublicCards);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUB_COMP_CARDS, OnCompCards);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDown);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUp);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobby);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChat);
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.ROOM_REVERT, OnRoomDataEvent);
		}
		if (_instance == this)
		{
			_instance = null;
		}
	}

	#region the room

	private void OnRoomDataEvent(int eventId, object data)
	{
		RefreshRoom();
	}

	/// <summary>
	/// Seats the room's members as the room-enter reply lists them; a player who sits plays,
	/// any other watches and may sit on a free seat.
	/// </summary>
	private void RefreshRoom()
	{
		SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (body == null || body.roomInfo == null)
		{
			return;
		}
		mRoomInfo = JsonUtility.FromJson<FixRoomTexasInfo>(body.roomInfo.fixRoomPrivate);
		mMyChair = GetCharId();
		EnPlayerMode mode = mMyChair >= 0 ? EnPlayerMode.enPlayerMode_Game : EnPlayerMode.enPlayerMode_Watch;
		for (int i = 0; i < mPlayerArray.Length; i++)
		{
			mPlayerArray[i].InitGame(mode, i < body.roomInfo.maxmember);
			mPlayerArray[i].SetPlayer(GetMember(i), i, body.roomid);
		}
		mRoomText.text = LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_TABLE) + " " + body.roomid + "  " + NumberFormatter.Format(mRoomInfo.smallBlind) + "/" + NumberFormatter.Format(mRoomInfo.bigBlind);
		mBuyJackpot.Init();
		mBuyJackpot.SetBuyJackpotMoney(mRoomInfo.buyJackpot[0], mRoomInfo.buyJackpot[1], mRoomInfo.buyJackpot[2]);
		mBuyJackpot.SetSelectedJackpot(mRoomInfo.jackpotVal);
		mCheckCardButton.gameObject.SetActive(false);
		ShowActions(false);
		mUserBar.CloseUserBar();
		ShowPublicCards(new int[0]);
		mPotText.text = string.Empty;
	}

	private RoomMember GetMember(int chair)
	{
		RoomMember[] members = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().memberlist;
		for (int i = 0; i < members.Length; i++)
		{
			if (members[i].chair == chair)
			{
				return members[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The chair of the local player, -1 while he watches.
	/// </summary>
	private int GetCharId()
	{
		return RenteZo<LobbyManager>.GetInstance().GetCharId();
	}

	private string GetPlayerName(int chair)
	{
		RoomMember member = GetMember(chair);
		return member != null ? member.name : string.Empty;
	}

	/// <summary>
	/// Someone sat down: the member joins the room's list, and the local player plays from now on.
	/// </summary>
	private void OnSitDown(NetPkgMsg data)
	{
		SC_CMD_ROOM_MEMBER_body res = data.Parse<SC_CMD_ROOM_MEMBER>().body;
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (!res.result)
		{
			OnHaveTipsPage(GameManager.FormatMessage(res.errmsg));
			return;
		}
		SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		List<RoomMember> members = new List<RoomMember>(body.memberlist);
		members.RemoveAll(m => m.chair == res.chair || m.id == res.member.id);
		members.Add(res.member);
		body.memberlist = members.ToArray();
		RefreshRoom();
	}

	private void OnStandUp(NetPkgMsg data)
	{
		SC_CMD_ROOM_MEMBER_body res = data.Parse<SC_CMD_ROOM_MEMBER>().body;
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (!res.result)
		{
			OnHaveTipsPage(GameManager.FormatMessage(res.errmsg));
			return;
		}
		SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		List<RoomMember> members = new List<RoomMember>(body.memberlist);
		members.RemoveAll(m => m.chair == res.chair);
		body.memberlist = members.ToArray();
		long turnJetton = mPlayerArray[res.chair].GetTurnAllChip();
		mPlayerArray[res.chair]._playerStandby(turnJetton);
		if (res.chair == mMyChair)
		{
			RefreshRoom();
		}
	}

	private void OnBackLobby(NetPkgMsg data)
	{
		SC_CMD_ROOM_MEMBER_body res = data.Parse<SC_CMD_ROOM_MEMBER>().body;
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (!res.result)
		{
			OnHaveTipsPage(GameManager.FormatMessage(res.errmsg));
			return;
		}
		RenteZo<LoginManager>.GetInstance().SetAllCoin(res.jetton);
		StateManager.ChangeState("CStateHome", false);
	}

	/// <summary>
	/// True when the seat is taken.
	/// </summary>
	public bool ExPlayer(int chairId)
	{
		return GetMember(chairId) != null;
	}

	public long GetBaseBet()
	{
		return mRoomInfo != null ? mRoomInfo.bigBlind : 0;
	}

	/// <summary>
	/// True when the chair is the one to act.
	/// </summary>
	public bool isMoveNextPlayer(int chair)
	{
		return chair >= 0 && chair == mTurnChair;
	}

	#endregion

	#region the hand

	private void OnGameStart(NetPkgMsg data)
	{
		SC_SUBS_GAME_START msg = JsonUtility.FromJson<SC_SUBS_GAME_START>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
		mLogicSeq = msg.logicSeq;
		mResultControl.SkipView();
		UIManager.HidePage(UIManager.Result4_PATH);
		ShowPublicCards(new int[0]);
		mPotText.text = "0";
		mTurnChair = -1;
		mMoveHistory.Add(LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_TABLE) + " " + msg.gameUniqueId);
		for (int i = 0; i < mPlayerArray.Length; i++)
		{
			mPlayerArray[i].ResetCard();
			mPlayerArray[i].ClearTurnChip();
			mPlayerArray[i].SetPlaying(false);
			mPlayerArray[i].ShowBetTween(false, null);
		}
		for (int i = 0; i < msg.players.Length; i++)
		{
			UIGame4Player player = mPlayerArray[msg.players[i].iCharId];
			player.SetPlaying(true);
			player.SetIsPlaying(true);
			player.SetChips(msg.players[i].jetton);
		}
		mPlayerArray[msg.dealerChair].ShowBetTween(true, null, true);
		mHandCards = msg.handCards;
		if (mMyChair >= 0 && mHandCards.Length > 0)
		{
			mPlayerArray[mMyChair]._setHandCard(mHandCards, true);
			mPlayerArray[mMyChair].OpenHandCard();
			mCheckCardButton.gameObject.SetActive(true);
			OnCheckCardClick();
		}
	}

	private void OnSendBet(NetPkgMsg data)
	{
		SC_SUBS_SEND_BET msg = JsonUtility.FromJson<SC_SUBS_SEND_BET>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
		mLogicSeq = msg.logicSeq;
		UIGame4Player player = mPlayerArray[msg.iCharId];
		enTPBetState state = (enTPBetState)msg.betType;
		player.ClearTurnChip();
		player.AddTurnChip(state, msg.turnJetton);
		player.SetChips(msg.totalJetton);
		if (state == enTPBetState.enTPBetState_FOLD)
		{
			player.SetIsPlaying(false);
			player.HideCard();
		}
		mPotText.text = NumberFormatter.Format(msg.potJetton);
		mMoveHistory.Add(GetPlayerName(msg.iCharId) + " " + state.ToString().Substring(13) + " " + msg.betCount);
		if (msg.iCharId == mMyChair)
		{
			ShowActions(false);
			RenteZo<LoginManager>.GetInstance().SetAllCoin(msg.allPacketJetton);
		}
	}

	/// <summary>
	/// Whose turn it is. On his own turn the player acts, by the action he chose in advance on
	/// the user bar or by the buttons; on another's turn the user bar offers the choices.
	/// </summary>
	private void OnNoticeBet(NetPkgMsg data)
	{
		mNotice = JsonUtility.FromJson<SC_SUBS_NOTICE_BET>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
		mLogicSeq = mNotice.logicSeq;
		mTurnChair = mNotice.iCharId;
		mPlayerArray[mTurnChair].ShowChipCircle(mTurnChair, mNotice.remaindSec * 1000, TURN_SECONDS * 1000);
		if (mTurnChair != mMyChair)
		{
			ShowActions(false);
			if (mMyChair >= 0 && mPlayerArray[mMyChair].IsPlaying())
			{
				mUserBar.ShowUserBar(mNotice.iAllInVal <= mNotice.callValue ? 2 : (mNotice.bShowCheck ? 0 : 1));
			}
			return;
		}
		mUserBar.CloseUserBar();
		if (ActBySelection())
		{
			return;
		}
		mFoldButton.gameObject.SetActive(true);
		mCheckButton.gameObject.SetActive(mNotice.bShowCheck);
		mCallButton.gameObject.SetActive(!mNotice.bShowCheck && mNotice.callValue < mNotice.iAllInVal);
		mCallButton.GetComponentInChildren<Text>().text = NumberFormatter.Format(mNotice.callValue);
		mRaiseButton.gameObject.SetActive(mNotice.minRaise > 0 && mNotice.callValue + mNotice.minRaise < mNotice.iAllInVal);
		mRaiseButton.GetComponentInChildren<Text>().text = NumberFormatter.Format(mNotice.callValue + mNotice.minRaise);
		mAllInButton.gameObject.SetActive(mNotice.iAllInVal > 0);
		mAllInButton.GetComponentInChildren<Text>().text = NumberFormatter.Format(mNotice.iAllInVal);
	}

	/// <summary>
	/// Acts on the user bar's choice (1 fold, 2 check or fold, 3 check, 4 call any, 5 call, 6 all
	/// in) when it fits the turn; a choice used or not fitting is cleared.
	/// </summary>
	private bool ActBySelection()
	{
		int select = mSelectUser;
		SetSelectUser(0);
		switch (select)
		{
			case 1:
				SendBet(enTPBetState.enTPBetState_FOLD, 0);
				return true;
			case 2:
				SendBet(mNotice.bShowCheck ? enTPBetState.enTPBetState_CHECK : enTPBetState.enTPBetState_FOLD, 0);
				return true;
			case 3:
				if (mNotice.bShowCheck)
				{
					SendBet(enTPBetState.enTPBetState_CHECK, 0);
					return true;
				}
				return false;
			case 4:
			case 5:
				if (mNotice.bShowCheck)
				{
					SendBet(enTPBetState.enTPBetState_CHECK, 0);
				}
				else if (mNotice.callValue < mNotice.iAllInVal)
				{
					SendBet(enTPBetState.enTPBetState_CALL, mNotice.callValue);
				}
				else
				{
					SendBet(enTPBetState.enTPBetState_ALLIN, mNotice.iAllInVal);
				}
				return true;
			case 6:
				SendBet(enTPBetState.enTPBetState_ALLIN, mNotice.iAllInVal);
				return true;
		}
		return false;
	}

	/// <summary>
	/// The action buttons of the player's own turn come and go together.
	/// </summary>
	private void ShowActions(bool show)
	{
		mFoldButton.gameObject.SetActive(show);
		mCheckButton.gameObject.SetActive(show);
		mCallButton.gameObject.SetActive(show);
		mRaiseButton.gameObject.SetActive(show);
		mAllInButton.gameObject.SetActive(show);
	}

	private void SendBet(enTPBetState betType, long betCount)
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		ShowActions(false);
		string json = JsonUtility.ToJson(new CS_SUBS_SEND_BET { betType = (int)betType, betCount = betCount });
		UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_SEND_BET, json);
	}

	/// <summary>
	/// A betting round ended: the round's chips go to the pot and the public cards show.
	/// </summary>
	private void OnPublicCards(NetPkgMsg data)
	{
		SC_SUBS_PUBLIC_CARDS msg = JsonUtility.FromJson<SC_SUBS_PUBLIC_CARDS>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
		mLogicSeq = msg.logicSeq;
		for (int i = 0; i < mPlayerArray.Length; i++)
		{
			mPlayerArray[i].CollectTurnChip();
			mPlayerArray[i].ClearTurnChip();
		}
		ShowPublicCards(msg.cards);
		mPotText.text = NumberFormatter.Format(msg.potJetton);
	}

	private void ShowPublicCards(int[] cards)
	{
		for (int i = 0; i < mPublicCardArray.Length; i++)
		{
			bool show = i < cards.Length;
			mPublicCardArray[i].gameObject.SetActive(show);
			if (show)
			{
				mPublicCardArray[i].sprite = UIGame6Root.GetCardSprite(cards[i]);
			}
		}
	}

	private void OnCompCards(NetPkgMsg data)
	{
		SC_SUBS_COMP_CARDS_RES msg = JsonUtility.FromJson<SC_SUBS_COMP_CARDS_RES>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
		mLogicSeq = msg.logicSeq;
		ShowActions(false);
		mUserBar.CloseUserBar();
		mCheckCardButton.gameObject.SetActive(false);
		mTurnChair = -1;
		ShowPublicCards(msg.publicCards);
		for (int i = 0; i < mPlayerArray.Length; i++)
		{
			mPlayerArray[i].CollectTurnChip();
		}
		mResultControl.InitResultView(msg, this);
	}

	#endregion

	#region the result

	/// <summary>
	/// The hole cards of the players still in the hand turn over.
	/// </summary>
	private void ShowPlayerCards(SC_SUBS_COMP_CARDS_RES res)
	{
		for (int i = 0; i < res.AllPlayerCmpRes.Length; i++)
		{
			CmpPlayer cmp = res.AllPlayerCmpRes[i];
			if (cmp.holeCards != null && cmp.holeCards.Length > 0)
			{
				mPlayerArray[cmp.CharId]._setHandCard(cmp.holeCards);
				mPlayerArray[cmp.CharId].OpenHandCard();
			}
		}
	}

	/// <summary>
	/// One pot's winners: their best cards light up and the result page shows the winning hand.
	/// </summary>
	private void ShowPot(PotCmpRes pot, bool isLast)
	{
		for (int i = 0; i < pot.CmpPlayerList.Length; i++)
		{
			CmpPlayer cmp = pot.CmpPlayerList[i];
			mPlayerArray[cmp.CharId].ShowPutid(cmp, pot.ShowKeyCard);
			mPlayerArray[cmp.CharId].ShowResultCard(pot);
			mMoveHistory.Add(GetPlayerName(cmp.CharId) + " +" + cmp.winJetton);
		}
		UIManager.HidePage(UIManager.Result4_PATH);
		GameObject page = UIManager.ShowPage(UIManager.Result4_PATH, false);
		if (page != null && pot.CmpPlayerList.Length > 0)
		{
			page.GetComponent<UIGame4ResultPage>().ShowInfoAnim(pot, 3f);
		}
	}

	private void EndResult()
	{
		UIManager.HidePage(UIManager.Result4_PATH);
		for (int i = 0; i < mPlayerArray.Length; i++)
		{
			mPlayerArray[i].HideResultCard();
		}
	}

	private void ShowJackpotWin(JackpotRes res, long jackpotWin)
	{
		GameObject page = UIManager.ShowPage(UIManager.WinJackpotPage_PATH, false);
		if (page != null)
		{
			page.GetComponent<UIGame4WinJackpotPage>().Show((int)res.jackpotWin, 4f, jackpotWin, mPlayerArray[res.CharId]);
		}
	}

	private void SetFinalJetton(CmpPlayer[] players, bool isNeedReward)
	{
		for (int i = 0; i < players.Length; i++)
		{
			if (isNeedReward || players[i].CharId != mMyChair)
			{
				mPlayerArray[players[i].CharId].SetChips(players[i].totalJetton);
			}
		}
	}

	#endregion

	#region pages

	private void OnMenuClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.GetGAME4BackPagePath, false);
		if (page != null)
		{
			page.GetComponent<UIGame4BackPage>().Show();
		}
	}

	/// <summary>
	/// The chat page holds a layout for each screen, each with the chat and the hand's moves.
	/// </summary>
	private void OnChatClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.GetGAME4ChatPagePath, false);
		if (page == null)
		{
			return;
		}
		Transform[] layouts = { page.transform.Find("ChatPageH"), page.transform.Find("ChatPageV") };
		for (int i = 0; i < layouts.Length; i++)
		{
			// the two layouts are the page's first children: each tells the other of a tab change
			layouts[i].SetSiblingIndex(i);
		}
		for (int i = 0; i < layouts.Length; i++)
		{
			layouts[i].GetComponent<UIGame4ChatPage>().ShowUIMyself(mMoveHistory, mChatPageIsChat);
		}
	}

	private void OnJackpotClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.Jackpot4_PATH, false);
		if (page != null)
		{
			page.GetComponent<UIGame4JackpotPage>().OnShow(mRoomInfo);
		}
	}

	/// <summary>
	/// The player peeks at his hole cards.
	/// </summary>
	private void OnCheckCardClick()
	{
		if (mHandCards.Length < 2)
		{
			return;
		}
		UIManager.HidePage(UIManager.CheckCardPagePath);
		GameObject page = UIManager.ShowPage(UIManager.CheckCardPagePath, false);
		if (page != null)
		{
			page.GetComponent<UICheckCardPage>().ShowCards(mHandCards, 3000);
		}
	}

	private void OnChat(NetPkgMsg data)
	{
		SC_CMD_ROOM_CHAT_body chat = data.Parse<SC_CMD_ROOM_CHAT>().body;
		if (chat.chair >= 0 && chat.chair < mPlayerArray.Length)
		{
			mPlayerArray[chat.chair].ShowTalk(chat.isEmoji, chat.content, mEmojSprites);
		}
	}

	/// <summary>
	/// Remembers whether the chat page shows the chat (true) or the hand's moves.
	/// </summary>
	public void SetGameMove2(bool isChat)
	{
		mChatPageIsChat = isChat;
	}

	public void SetSelectUser(int select)
	{
		mSelectUser = select;
	}

	public int GetUserSelectIndex()
	{
		return mSelectUser;
	}

	/// <summary>
	/// A notice at the top of the table that offers another table.
	/// </summary>
	public void UIPopTip(string text)
	{
		GameObject page = UIManager.ShowPage(UIManager.TopTips4_PATH, false);
		if (page != null)
		{
			page.GetComponent<UIGame4TopTipsPage>().showTipsPage(text);
		}
	}

	public void OnHaveTipsPage(string text)
	{
		GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
		if (page != null)
		{
			page.GetComponent<UITipsPage>().OpenTipsPage(text, 2f);
		}
	}

	/// <summary>
	/// Too few coins to sit: the notice that says so.
	/// </summary>
	public void ShowAddMoneyView(string text)
	{
		OnHaveTipsPage(text);
	}

	#endregion

	/// <summary>
	/// mSetOpenSet[n, i] is 1 where seat widget i is used at a table of n players: the first n, as
	/// Init opens them (the hand history page lays its seats out by it).
	/// </summary>
	public static readonly int[,] mSetOpenSet = OpenSeats(9);

	private static int[,] OpenSeats(int seats)
	{
		int[,] set = new int[seats + 1, seats];
		for (int n = 0; n <= seats; n++)
		{
			for (int i = 0; i < n; i++)
			{
				set[n, i] = 1;
			}
		}
		return set;
	}
}
