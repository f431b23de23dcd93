using RoomType = ClientProto.RoomType;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Game5;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The domino table (the root of scene "5"): its seats in chair order, the dealer, the action page
/// and pre-selection bar of the local player, the result, the move history and the table's pages. It
/// reads the room from the room-enter reply and follows the room's messages and the game messages of
/// game "5".
/// </summary>
public partial class UIGame5Root
{
	public const int SUB_GAME_START = 1;
	public const int SUB_SEND_BET = 2;
	public const int SUB_NOTICE_BET = 3;
	public const int SUB_SEND_CARD = 4;
	public const int SUB_COMP_CARDS = 5;
	public const int SUB_ADD_CHIPS = 7;
	public const int SUB_SHOW_LAST_CARD = 16;

	/// <summary>
	/// The words of the move-history texts that the player's name, the chips and the round stand for.
	/// </summary>
	private const string MOVEHIS_KEY_NAME = "{NAME}";
	private const string MOVEHIS_KEY_MONEY = "{MONEY}";
	private const string MOVEHIS_KEY_GAMENUM = "{GAMENUM}";
	private const string MOVEHIS_KEY_CARD = "{CARD}";
	private const string MOVEHIS_KEY_CARDTYPE = "{CARDTYPE}";
	private const string MOVEHIS_KEY_FEE = "{FEE}";

	/// <summary>
	/// Seat places of the 7-seat layout; a table of fewer chairs shows the places mSetOpenSet opens.
	/// </summary>
	private const int SEAT_COUNT = 7;

	public delegate void AnimaitonEnd();

	[SerializeField]
	private Transform mPlayerRoot;
	[SerializeField]
	private UIGame5UserBar mUserBar;
	[SerializeField]
	private UIGame5ConfirmPage mTurnBar;
	[SerializeField]
	private UIGame5ResultControl mResultControl;
	[SerializeField]
	private UIGame5ResultPage mResultPage;
	[SerializeField]
	private Button mMenuButton;
	[SerializeField]
	private Button mBackButton;
	[SerializeField]
	private Button mChatButton;
	[SerializeField]
	private Button mHistoryButton;
	[SerializeField]
	private Button mJackpotButton;
	[SerializeField]
	private Button mAddChipsButton;
	[SerializeField]
	private Animator mChatAnimator;
	[SerializeField]
	private Animator mHisdtoryAnimator;
	[SerializeField]
	private Text mPotText;
	[SerializeField]
	private Text mRoomText;
	[SerializeField]
	private GameObject mGame4CutdownRoot;
	[SerializeField]
	private List<Text> mCenterText;
	[SerializeField]
	private List<Text> mOtherText;
	[SerializeField]
	private Transform[] mSitDownPoints;
	[SerializeField]
	private Transform[] mSitDownSevenPoints;
	[SerializeField]
	private Sprite[] mHolderCardSprites;
	[SerializeField]
	private Sprite[] mChipsSprites;
	[SerializeField]
	private Sprite[] mEmojSprites;
	[SerializeField]
	private Texture[] cardForntTexture;
	[SerializeField]
	private SkeletonGraphic mGrilAni;
	[SerializeField]
	private float mJumpSpeed = 0.3f;
	[SerializeField]
	private float mJumpDelay = 0.05f;

	private static UIGame5Root _instance;

	public string mGameID = "5";
	/// <summary>
	/// The seat place last clicked to sit down, read from the seat's name.
	/// </summary>
	public int mCurSitNum;

	/// <summary>
	/// The pre-selected action of the user bar (its slot index), 0 for none.
	/// </summary>
	public int CurrentHighlightType { get; set; }

	private UIGame5Player[] mGame4PlayerArray = new UIGame5Player[SEAT_COUNT];
	/// <summary>
	/// The seats by chair.
	/// </summary>
	private List<UIGame5Player> mGamePlayerList = new List<UIGame5Player>();
	private List<int> mCenterCardIndexLst = new List<int>();
	private List<string> moveHistory = new List<string> { UIGame5ChatPage.TapType.Done.ToString() };
	private List<Tweener> mJumpTweenerLst = new List<Tweener>();
	private DominoProto.FixRoomTexasInfo mFixRoomTexasInfoCache;
	private int mMaxPlayer = 5;
	private int mMaxTableNum = 5;
	private int mLogicSeq = -1;
	private int mDealer = -1;
	private long mPot;
	private bool mChatPageIsChat = true;
	private int mOpenHistoryPageTimes;
	private float mCheckCardEndTime;
	private Coroutine xipaiCoroutine;
	private Coroutine chipsCoroutine;

	private string mGrilTableAniName = "table";
	private string mGrilDealAniName = "fapai";
	private string mGrilIdleAniName = "idle";
	private int grilAniDoTimes;
	private int grilAniDoMost;
	private bool mNowIsFaPaiAni;
	private bool mNowIsRandomDoAni;
	private bool mNowIsTableAni;
	private bool mIsGrilRandomDo;
	private float mCurRandomDoStartTime;

	/// <summary>
	/// A change of the room's members, a stand-up: the chair that changed and the server's reply.
	/// </summary>
	private class StandUpEvent
	{
		public int chair;
		public ClientProto.SC_CMD_ROOM_MEMBER_body body;
	}

	/// <summary>
	/// The table has one root; another (a reference a seat view holds outside the table, on a page)
	/// stays off.
	/// </summary>
	private void Awake()
	{
		if (_instance != null)
		{
			enabled = false;
			return;
		}
		_instance = this;
		for (int i = 0; i < SEAT_COUNT; i++)
		{
			mGame4PlayerArray[i] = mPlayerRoot.Find("PlayerInfo_" + i + " (" + i + ")").GetComponent<UIGame5Player>();
		}
	}

	private void Start()
	{
		NetManager.AddSubCmdHandler(mGameID, SUB_GAME_START, OnGameStartMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_SEND_BET, OnSendBetMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_NOTICE_BET, OnNoticeBetMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_SEND_CARD, OnSendCardMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_COMP_CARDS, OnCompCardsMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_ADD_CHIPS, OnAddChipsMsg);
		NetManager.AddSubCmdHandler(mGameID, SUB_SHOW_LAST_CARD, OnShowLastCardMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDownMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUpMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobbyMsg);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChatMsg);
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(6, OnRoomDataEvent);
		mMenuButton.onClick.AddListener(OnMenuButtonClick);
		mBackButton.onClick.AddListener(OnBackButtonClick);
		mChatButton.onClick.AddListener(OnChatButtonClick);
		mHistoryButton.onClick.AddListener(OnHistoryButtonClick);
		mJackpotButton.onClick.AddListener(OnJackpotButtonClick);
		mResultControl.OnShowPlayerCard = OnCompareCards;
		mResultControl.OnShowPot = ShowPot;
		mResultControl.OnEnd = EndResult;
		mResultControl.OnShowJackPotWin = ShowJackpotWin;
		mResultControl.OnSetFinalJetton = SetFinalJetton;
		mGrilAni.AnimationState.Complete += OnGirlAnimationComplete;
		PlayGirlIdle();
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_GAME_IN));
		RefreshRoom();
	}

	private void OnDestroy()
	{
		if (_instance != this)
		{
			return;
		}
		NetManager.RemoveSubCmdHandler(mGameID, SUB_GAME_START, OnGameStartMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_SEND_BET, OnSendBetMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_NOTICE_BET, OnNoticeBetMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_SEND_CARD, OnSendCardMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_COMP_CARDS, OnCompCardsMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_ADD_CHIPS, OnAddChipsMsg);
		NetManager.RemoveSubCmdHandler(mGameID, SUB_SHOW_LAST_CARD, OnShowLastCardMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDownMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUpMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobbyMsg);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChatMsg);
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(6, OnRoomDataEvent);
		}
		_instance = null;
	}

	#region 房间
	private void OnRoomDataEvent(int eventId, object data)
	{
		RefreshRoom();
	}

	/// <summary>
	/// Lays the room out from the room-enter reply: the chairs on the open seat places, turned so the
	/// player sits at place 0, each chair with its member or its sit-down prompt.
	/// </summary>
	private void RefreshRoom()
	{
		ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (body == null)
		{
			return;
		}
		mGameID = body.gameid;
		mFixRoomTexasInfoCache = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(body.roomInfo.fixRoomPrivate);
		mLogicSeq = mFixRoomTexasInfoCache.logicSeq;
		mMaxPlayer = Mathf.Clamp(body.roomInfo.maxmember, 1, SEAT_COUNT);
		mMaxTableNum = mMaxPlayer <= 5 ? 5 : 7;
		mRoomText.text = GetRoomTypeName((RoomType)body.roomInfo.roomtype) + " " + body.roomid;
		int myChair = RenteZo<LobbyManager>.GetInstance().GetCharId();
		RenteZo<LobbyManager>.GetInstance().SetSeatOffset(myChair >= 0 ? (mMaxPlayer - myChair) % mMaxPlayer : -1);
		InitSeatOffset();
		List<int> openSeats = new List<int>();
		for (int i = 0; i < SEAT_COUNT; i++)
		{
			if (mSetOpenSet[mMaxPlayer, i] > 0)
			{
				openSeats.Add(i);
			}
		}
		mGamePlayerList.Clear();
		enPlayerMode mode = myChair >= 0 ? enPlayerMode.enPlayerMode_Game : enPlayerMode.enPlayerMode_Watch;
		for (int chair = 0; chair < mMaxPlayer; chair++)
		{
			UIGame5Player player = mGame4PlayerArray[openSeats[(chair + RenteZo<LobbyManager>.GetInstance().GetSeatOffset()) % mMaxPlayer]];
			mGamePlayerList.Add(player);
			player.SetPlayerMode(mode, true);
			if (chair == myChair)
			{
				player.SetIsSelfHand();
			}
			player.SetPlayerInfo(FindMember(body, chair), chair, body.roomid);
			player.SetPlayerPosition(-1, mMaxTableNum);
			player.HideResult();
			}
		RefreshSeatVisibility();
		RefreshSeatButtons();
		mAddChipsButton.gameObject.SetActive(false);
		mResultPage.gameObject.SetActive(false);
		if (mTurnBar != null)
		{
			mTurnBar.Hide();
		}
		mUserBar.HideBarAtOnce();
	}

	private static ClientProto.RoomMember FindMember(ClientProto.SC_CMD_ROOM_ENTER_body body, int chair)
	{
		for (int i = 0; body.memberlist != null && i < body.memberlist.Length; i++)
		{
			if (body.memberlist[i].chair == chair)
			{
				return body.memberlist[i];
			}
		}
		return null;
	}

	/// <summary>
	/// A player sat down: he joins the member list; the player himself gets the table turned to his
	/// chair.
	/// </summary>
	private void OnSitDownMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body res = RoomReply(msg);
		if (res == null)
		{
			return;
		}
		ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		List<ClientProto.RoomMember> members = new List<ClientProto.RoomMember>(body.memberlist);
		members.RemoveAll(m => m.chair == res.chair || m.id == res.member.id);
		members.Add(res.member);
		body.memberlist = members.ToArray();
		if (res.member.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
		{
			RenteZo<LoginManager>.GetInstance().SetCoin(res.jetton);
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_PLAYER_SIT));
			RefreshRoom();
			return;
		}
		mGamePlayerList[res.chair].SetPlayerInfo(res.member, res.chair, body.roomid);
		RefreshSeatButtons();
	}

	private void OnStandUpMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body res = RoomReply(msg);
		if (res == null)
		{
			return;
		}
		bool isMe = res.chair == RenteZo<LobbyManager>.GetInstance().GetCharId();
		OnStandUpEvent(0, new StandUpEvent { chair = res.chair, body = res });
		if (isMe)
		{
			RenteZo<LoginManager>.GetInstance().SetCoin(res.jetton);
			RefreshRoom();
		}
	}

	/// <summary>
	/// The server let the player leave the room: back to the lobby, where the balance it holds shows.
	/// </summary>
	private void OnBackLobbyMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body res = RoomReply(msg);
		if (res != null)
		{
			RenteZo<LoginManager>.GetInstance().SetCoin(res.jetton);
			StateManager.ChangeState("CStateHome", false);
		}
	}

	/// <summary>
	/// The server's reply to a sit-down, stand-up or leave: its body, or null (and a tip) when it
	/// refused. The wait pages of the request close.
	/// </summary>
	private ClientProto.SC_CMD_ROOM_MEMBER_body RoomReply(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_MEMBER_body res = msg.Parse<ClientProto.SC_CMD_ROOM_MEMBER>().body;
		UIManager.HidePage(UIManager.NetTipsPage_PATH);
		OnWaitVisitNetChairId(false);
		if (!res.result)
		{
			OnHaveTipsPage(res.errmsg);
			return null;
		}
		return res;
	}

	private void OnChatMsg(NetPkgMsg msg)
	{
		ClientProto.SC_CMD_ROOM_CHAT_body chat = msg.Parse<ClientProto.SC_CMD_ROOM_CHAT>().body;
		if (chat.chair >= 0 && chat.chair < mGamePlayerList.Count)
		{
			mGamePlayerList[chat.chair].ShowPlayerCountdown(chat.isEmoji, chat.content, mEmojSprites);
		}
	}
	#endregion

	#region 牌局消息
	private static T GameData<T>(NetPkgMsg msg)
	{
		return JsonUtility.FromJson<T>(msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>().body.privatedata);
	}

	/// <summary>
	/// A round begins: the seats in it are dealt in with their chips and blinds, the others wait.
	/// </summary>
	private void OnGameStartMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_GAME_START start = GameData<DominoProto.SC_SUBS_GAME_START>(msg);
		mLogicSeq = start.logicSeq;
		mDealer = start.dealer;
		HideWaitNextPage();
		ShowShuffleCountdown(false);
		mResultControl.Stop();
		mPot = (long)start.blind * start.players.Length;
		mPotText.text = NumberFormatter.Format(mPot);
		for (int i = 0; i < mGamePlayerList.Count; i++)
		{
			mGamePlayerList[i].ResetPlayer();
			mGamePlayerList[i].HideResult();
			mGamePlayerList[i].ClearTurnChip();
			mGamePlayerList[i].ResetBetState();
			mGamePlayerList[i].SetIsPlaying(false);
		}
		AddGameStartHistory(start.gameNum);
		for (int i = 0; i < start.players.Length; i++)
		{
			UIGame5Player player = mGamePlayerList[start.players[i].iCharId];
			player.SetIsPlaying(true);
			player.SetUnionPokerPanel(false);
			player.SetPlayerJetton(start.players[i].totalJetton, false);
			player.AddTurnChip(enBetActionType.enBetActionType_Blind, start.blind, true);
			AddBetHistory(player.GetPlayerName(), 7, start.blind);
		}
		mNowIsFaPaiAni = true;
		mNowIsRandomDoAni = false;
		mNowIsTableAni = false;
		grilAniDoMost = 3;
		grilAniDoTimes = 0;
		mGrilAni.AnimationState.SetAnimation(0, mGrilDealAniName, true);
	}

	/// <summary>
	/// Tiles are dealt: the player's own face up, the others' face down; each seat's tile flies in
	/// before the seat shows it. A new deal starts a new betting round.
	/// </summary>
	private void OnSendCardMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_SEND_CARD deal = GameData<DominoProto.SC_SUBS_SEND_CARD>(msg);
		mLogicSeq = deal.logicSeq;
		int myChair = RenteZo<LobbyManager>.GetInstance().GetCharId();
		for (int i = 0; i < deal.chairs.Length; i++)
		{
			UIGame5Player player = mGamePlayerList[deal.chairs[i]];
			player.ClearTurnChip();
			player.ResidueEditHandPoker(deal.chairs[i] == myChair ? deal.handCards : new int[deal.handCards.Length], true, 0f, deal.handCards.Length == 4);
		}
		StartCoroutine(DealToSeats(deal.chairs));
	}

	private IEnumerator DealToSeats(int[] chairs)
	{
		for (int i = 0; i < chairs.Length; i++)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SEND_CARD));
			yield return new WaitForSeconds(0.2f);
			mGamePlayerList[chairs[i]].PlayFinishedPalyerAnimation();
		}
	}

	private void OnSendBetMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_SEND_BET bet = GameData<DominoProto.SC_SUBS_SEND_BET>(msg);
		if (CheckNeedRevertGame(bet.logicSeq))
		{
			return;
		}
		OnSendBet(bet);
		mPot += bet.betCount;
		mPotText.text = NumberFormatter.Format(mPot);
	}

	private void OnNoticeBetMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_NOTICE_BET notice = GameData<DominoProto.SC_SUBS_NOTICE_BET>(msg);
		if (CheckNeedRevertGame(notice.logicSeq))
		{
			return;
		}
		OnNoticeBet(notice);
	}

	private void OnAddChipsMsg(NetPkgMsg msg)
	{
		OnAddChips(GameData<DominoProto.SC_SUBS_ADD_CHIPS>(msg));
	}

	private void OnShowLastCardMsg(NetPkgMsg msg)
	{
		OnShowLastCard(GameData<DominoProto.SC_SUBS_SHOW_LAST_CARD>(msg));
	}

	/// <summary>
	/// The round's result: the result control shows the pots one by one, then the final chips.
	/// </summary>
	private void OnCompCardsMsg(NetPkgMsg msg)
	{
		DominoProto.SC_SUBS_COMP_CARDS_RES res = GameData<DominoProto.SC_SUBS_COMP_CARDS_RES>(msg);
		mLogicSeq = res.logicSeq;
		if (mTurnBar != null)
		{
			mTurnBar.Hide();
		}
		mUserBar.HideBarAtOnce();
		for (int i = 0; i < mGamePlayerList.Count; i++)
		{
			mGamePlayerList[i].StopCutDown();
		}
		for (int i = 0; i < res.AllPlayerCmpRes.Length; i++)
		{
			DominoProto.CmpPlayer cmp = res.AllPlayerCmpRes[i];
			AddResultHistory(mGamePlayerList[cmp.CharId].GetPlayerName(), (int)(cmp.winJetton > 0 ? DominoTextId.KEY_GAME5_MOVEHISTORY_WIN : DominoTextId.KEY_GAME5_MOVEHISTORY_LOSE), cmp.winJetton, 0, 0, cmp.holeCards);
		}
		mResultControl.Init(res, this);
	}

	/// <summary>
	/// A pot is settled: its winners show their hand, and a special hand shows the result page.
	/// </summary>
	private void ShowPot(DominoProto.PotCmpRes pot, bool lastShow)
	{
		for (int i = 0; i < pot.CmpPlayerList.Length; i++)
		{
			mGamePlayerList[pot.CmpPlayerList[i].CharId].DoPokerCmp(pot);
		}
		if (pot.CmpPlayerList.Length > 0 && pot.CmpPlayerList[0].cardType > 1)
		{
			mResultPage.gameObject.SetActive(true);
			mResultPage.Init(pot, 3f);
		}
	}

	private void EndResult()
	{
		mResultPage.gameObject.SetActive(false);
		mPot = 0;
		mPotText.text = NumberFormatter.Format(mPot);
		ShowShuffleCountdown(true);
	}

	private void ShowJackpotWin(DominoProto.JackpotRes jackpotWin)
	{
		GameObject page = UIManager.ShowPage(UIManager.WIN_JACKPOT_PAGE_PATH_G5, false);
		if (page != null)
		{
			page.GetComponent<UIGame5WinJackpotPage>().SetShowNumberSetting((int)jackpotWin.winJetton, 5f);
		}
	}

	private void SetFinalJetton(DominoProto.CmpPlayer[] players)
	{
		int myChair = RenteZo<LobbyManager>.GetInstance().GetCharId();
		for (int i = 0; i < players.Length; i++)
		{
			mGamePlayerList[players[i].CharId].SetPlayerJetton(players[i].totalJetton, true);
			if (players[i].CharId == myChair)
			{
				mAddChipsButton.gameObject.SetActive(mFixRoomTexasInfoCache.maxGold > players[i].totalJetton);
			}
		}
	}
	#endregion

	#region 按钮
	private void OnMenuButtonClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
		GameObject page = UIManager.ShowPage(UIManager.GetGAME5BackPagePath, false);
		if (page != null)
		{
			page.GetComponent<UIGame5BackPage>().ShowBackPage();
		}
	}

	private void OnBackButtonClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
		GameObject page = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
		if (page != null)
		{
			page.GetComponent<UIMessageBoxPage>().SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BACKPAGE_BACK_MAKESURE), OnBackLobbyLoaded);
		}
	}
	#endregion

	#region 座位与界面
	public int GetLogicSeq()
	{
		return mLogicSeq;
	}

	public bool IsDealer(int chair)
	{
		return chair == mDealer;
	}

	public long GetBaseBet()
	{
		return mFixRoomTexasInfoCache != null ? mFixRoomTexasInfoCache.blind : 0;
	}

	public int GetCurrentBlind()
	{
		return mFixRoomTexasInfoCache != null ? mFixRoomTexasInfoCache.blind : 0;
	}

	public int GetSitDownCount()
	{
		return mMaxTableNum;
	}

	public Transform GetSitDownPoint(int index)
	{
		return mSitDownPoints[index];
	}

	public Transform GetSitDownSevenPoint(int index)
	{
		return mSitDownSevenPoints[index];
	}

	/// <summary>
	/// The sprites of a tile: 0 its back, 1 its face, 2 and on the halves (a half of n is sprite n + 1).
	/// </summary>
	public Sprite GetHolderCardSprite(int index)
	{
		return mHolderCardSprites[index];
	}

	public Text GetPorTextAndCreatChipsText(bool create)
	{
		return mPotText;
	}

	/// <summary>
	/// The chip sprite for an amount: one more for each tenfold from 100.
	/// </summary>
	public int FindCorrectChipsAppear(long chips)
	{
		int index = 0;
		for (long step = 100; chips >= step && index < mChipsSprites.Length - 1; step *= 10)
		{
			index++;
		}
		return index;
	}

	public Sprite FindSpriteInAtlas(int index)
	{
		return mChipsSprites[index];
	}

	/// <summary>
	/// Counts text up to value over timer seconds, then calls end.
	/// </summary>
	public void DoChipsAnimation(long value, Text text, bool isAdd, bool isFormat, AnimaitonEnd end, float timer)
	{
		long current = 0;
		DOTween.To(() => current, x => { current = x; text.text = isFormat ? NumberFormatter.Format(x) : x.ToString(); }, value, timer).OnComplete(() =>
		{
			text.text = isFormat ? NumberFormatter.Format(value) : value.ToString();
			if (end != null)
			{
				end();
			}
		});
	}

	/// <summary>
	/// A tip over the table.
	/// </summary>
	public void OnHaveTipsPage(string text)
	{
		GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
		if (page != null)
		{
			page.GetComponent<UITipsPage>().OpenTipsPage(text, 2f);
		}
	}

	/// <summary>
	/// The wait page shows while a sit-down waits for the server's reply.
	/// </summary>
	public void OnWaitVisitNetChairId(bool wait)
	{
		if (wait)
		{
			UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		}
		else
		{
			UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		}
	}

	/// <summary>
	/// A clock has three seconds left: the player whose turn it is feels it.
	/// </summary>
	public void PlayServerNoticeClockOut()
	{
		if (mTurnBar != null && mTurnBar.gameObject.activeSelf)
		{
			Handheld.Vibrate();
		}
	}

	/// <summary>
	/// A line of the move history that the chat page shows.
	/// </summary>
	private void AddMoveHistory(string text)
	{
		moveHistory.Add(text);
		moveHistory[0] = UIGame5ChatPage.TapType.UnDone.ToString();
	}

	/// <summary>
	/// The game runs: the page of a player waiting for the next round closes.
	/// </summary>
	private void HideWaitNextPage()
	{
		UIManager.HidePage(UIManager.Top_Tips_PATH_G5);
	}

	/// <summary>
	/// The player left his seat: his action page and pre-selection bar go.
	/// </summary>
	private void HideBetBars()
	{
		if (mTurnBar != null)
		{
			mTurnBar.Hide();
		}
		mUserBar.HideBarAtOnce();
	}

	private void AddStandUpHistory(string playerName)
	{
		AddMoveHistory(playerName + " " + RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_STAND_UP));
	}

	/// <summary>
	/// Another player bet: the player's pre-selection bar offers what is left to him (0 nothing to
	/// call, 1 a call, 2 only all-in).
	/// </summary>
	private void RefreshUserBar()
	{
		UIGame5Player me = mGamePlayerList[RenteZo<LobbyManager>.GetInstance().GetCharId()];
		long maxTurn = 0;
		for (int i = 0; i < mGamePlayerList.Count; i++)
		{
			maxTurn = System.Math.Max(maxTurn, mGamePlayerList[i].GetPlayerTurnTotalChip());
		}
		long toCall = maxTurn - me.GetPlayerTurnTotalChip();
		mUserBar.ShowActionButtons(toCall <= 0 ? UIGame5UserBar.TYPE_OPEN_BET : (toCall >= me.GetPlayerJetton() ? UIGame5UserBar.TYPE_OPEN_ALLIN : UIGame5UserBar.TYPE_OPEN_CALL));
	}

	/// <summary>
	/// The dealer goes back to her idle loop.
	/// </summary>
	private void PlayGirlIdle()
	{
		mNowIsFaPaiAni = false;
		mNowIsRandomDoAni = false;
		mNowIsTableAni = false;
		mGrilAni.AnimationState.TimeScale = 1f;
		mGrilAni.AnimationState.SetAnimation(0, mGrilIdleAniName, true);
	}

	/// <summary>
	/// The countdown to the next round, five seconds.
	/// </summary>
	private IEnumerator ShuffleCountdown()
	{
		mGame4CutdownRoot.SetActive(true);
		Text text = mGame4CutdownRoot.transform.Find("Text").GetComponent<Text>();
		for (int i = 5; i > 0; i--)
		{
			text.text = i.ToString();
			yield return new WaitForSeconds(1f);
		}
		mGame4CutdownRoot.SetActive(false);
		xipaiCoroutine = null;
	}

	private void JumpText(Text text, float y, float delay)
	{
		mJumpTweenerLst.Add(text.rectTransform.DOAnchorPosY(y, Mathf.Abs(mJumpSpeed)).SetDelay(delay).SetEase(Ease.OutQuad));
	}

	/// <summary>
	/// How many chip images an amount shows: one per digit.
	/// </summary>
	private int GetChipsImageCount(long chips)
	{
		return Mathf.Clamp(chips.ToString().Length, 1, 10);
	}

	private IEnumerator ShowChipsText(int count, bool show, GameObject chipsRoot, long chips, float interval, bool extraFlag)
	{
		chipsRoot.SetActive(show);
		chipsRoot.transform.Find("Text").GetComponent<Text>().text = NumberFormatter.Format(chips);
		yield return new WaitForSeconds(interval * count);
		chipsCoroutine = null;
	}
	#endregion
}
