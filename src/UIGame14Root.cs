using System.Collections.Generic;
using Big2Proto;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Big2 table, root of the scene "14": the four chairs, the player's own hand and buttons
/// (CardManager), the moves and the last round of the table, and the server's messages of game "14".
/// A card is the server's code (rank 1-13 plus 16 times the suit slot), which is also its sprite id.
/// </summary>
public class UIGame14Root : MonoBehaviour
{
	public const string GAME_ID = "14";

	public const int SUBS_SEND_BET = 3;
	public const int SUBS_GAME_STATUS = 4;
	public const int SUBS_GAME_RESULT = 5;
	public const int SUBS_BACK_ROOM = 7;
	public const int SUBS_STAND_UP = 8;

	private const int CHAIR_COUNT = 4;

	private const int MAX_MOVES = 100;

	private const string CARD_SPRITE_PATH = "Game14/Cards/";

	private const string EMOJI_SPRITE_PATH = "Game14/Emoji/";

	/// <summary>
	/// The suit of a card by its slot (code / 16), weakest first.
	/// </summary>
	public static readonly string[] CARD_TYPE_SHOW = { "♦", "♥", "♣", "♠" };

	private static readonly string[] RANK_SHOW = { "", "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };

	private static UIGame14Root sInstance;

	/// <summary>
	/// The player's own seat: hand, buttons, countdown.
	/// </summary>
	public CardManager cardManager;

	/// <summary>
	/// [0] a win, [1] a loss.
	/// </summary>
	public Sprite[] Arrows = new Sprite[2];

	/// <summary>
	/// The badge of chair c at c + 1.
	/// </summary>
	public Sprite[] SitNum = new Sprite[CHAIR_COUNT + 1];

	[SerializeField]
	private Text[] mSeatNames = new Text[CHAIR_COUNT];

	[SerializeField]
	private Text[] mSeatCoins = new Text[CHAIR_COUNT];

	[SerializeField]
	private Text[] mSeatCardCounts = new Text[CHAIR_COUNT];

	[SerializeField]
	private Text[] mSeatPlayed = new Text[CHAIR_COUNT];

	[SerializeField]
	private Image[] mSeatHeads = new Image[CHAIR_COUNT];

	[SerializeField]
	private GameObject[] mSeatPass = new GameObject[CHAIR_COUNT];

	/// <summary>
	/// Sit down on an empty chair (while standing).
	/// </summary>
	[SerializeField]
	private Button[] mSeatButtons = new Button[CHAIR_COUNT];

	/// <summary>
	/// A seated player's head: the profile page.
	/// </summary>
	[SerializeField]
	private Button[] mSeatHeadButtons = new Button[CHAIR_COUNT];

	[SerializeField]
	private UIGame14Talk[] mSeatTalks = new UIGame14Talk[CHAIR_COUNT];

	[SerializeField]
	private Text mRoomText;

	[SerializeField]
	private Button mOptionsButton;

	[SerializeField]
	private Button mChatButton;

	[SerializeField]
	private Button mHistoryButton;

	[SerializeField]
	private GameObject mNewMsgMark;

	/// <summary>
	/// Raised when the buy-in asks for a chair; the server's answer sets it to where the player sits.
	/// </summary>
	[HideInInspector]
	public bool mIsSitDown;

	private string mRoomId = string.Empty;

	private long mSmallStake;

	private int mMyChair = -1;

	private int mLogicSeq;

	private bool mPlaying;

	private bool mShowNewMsg;

	private bool mWaitBetReply;

	private bool mWaitingLastCards;

	private bool mPendingResult;

	private Queue<string> mMoveList = new Queue<string>();

	private SC_SUBS_GAME_RESULT mLastResult;

	private Dictionary<int, Sprite> mCardSprites = new Dictionary<int, Sprite>();

	public static UIGame14Root GetInstance()
	{
		return sInstance;
	}

	private void Awake()
	{
		sInstance = this;
		// The hand's data sits beside the hand; showing an empty hand lays out its 13 slots.
		cardManager.GetComponent<CardDataManager>().ShowNormalCard(new List<int>());
		for (int i = 1; i <= 13; i++)
		{
			cardManager.transform.Find("cardNormal/" + i).GetComponent<CardMove>();
			cardManager.transform.Find("cardNormalS/" + i).GetComponent<CardMove>();
		}
		for (int i = 0; i < COMBINATION_NAMES.Length; i++)
		{
			cardManager.transform.Find("objButton").GetChild(i).name = COMBINATION_NAMES[i];
			cardManager.transform.Find("objButtonS").GetChild(i).name = COMBINATION_NAMES[i];
		}
		NetManager.AddSubCmdHandler(GAME_ID, SUBS_SEND_BET, OnSendBetRES);
		NetManager.AddSubCmdHandler(GAME_ID, SUBS_GAME_STATUS, OnGameStatusRES);
		NetManager.AddSubCmdHandler(GAME_ID, SUBS_GAME_RESULT, OnGameResultRES);
		NetManager.AddSubCmdHandler(GAME_ID, SUBS_BACK_ROOM, OnBackRoomRES);
		NetManager.AddSubCmdHandler(GAME_ID, SUBS_STAND_UP, OnStandUpRES);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSeatsRES);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnSeatsRES);
		NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChatRES);
		// The room list and the seat page stay behind in the lobby.
		UIManager.HidePage(UIManager.BIG2_SEAT_PATH);
		UIManager.HidePage(UIManager.BIG2_PAGE_PATH);
	}

	private void Start()
	{
		SC_CMD_ROOM_ENTER_body room = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		mRoomId = room.roomid;
		mSmallStake = JsonUtility.FromJson<FixRoomBig2Info>(room.roomInfo.fixRoomPrivate).smallStake;
		mRoomText.text = mRoomId;
		for (int i = 0; i < CHAIR_COUNT; i++)
		{
			int chair = i;
			mSeatButtons[i].onClick.AddListener(() => OnSeatClick(chair));
			mSeatHeadButtons[i].onClick.AddListener(() => OnSeatHeadClick(chair));
		}
		mOptionsButton.onClick.AddListener(OnOptionsClick);
		mChatButton.onClick.AddListener(OnChatClick);
		mHistoryButton.onClick.AddListener(OnHistoryClick);
		mNewMsgMark.SetActive(false);
		cardManager.ResetRound();
		RefreshSeats();
	}

	private void OnDestroy()
	{
		if (sInstance == this)
		{
			sInstance = null;
		}
		NetManager.RemoveSubCmdHandler(GAME_ID, SUBS_SEND_BET, OnSendBetRES);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUBS_GAME_STATUS, OnGameStatusRES);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUBS_GAME_RESULT, OnGameResultRES);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUBS_BACK_ROOM, OnBackRoomRES);
		NetManager.RemoveSubCmdHandler(GAME_ID, SUBS_STAND_UP, OnStandUpRES);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSeatsRES);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnSeatsRES);
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_CHAT, OnChatRES);
	}

	/// <summary>
	/// The combination buttons by kind (index k shows kind k + 4), named as CardManager reads them (a
	/// blank table's buttons have no names).
	/// </summary>
	private static readonly string[] COMBINATION_NAMES = { "Straight", "Flush", "FullHouse", "4kind", "SFlush" };

	/// <summary>
	/// The step of the game the client has seen, for the heartbeat.
	/// </summary>
	public int GetLogicSeq()
	{
		return mLogicSeq;
	}

	public Sprite GetCardSprite(int id)
	{
		Sprite sprite;
		if (!mCardSprites.TryGetValue(id, out sprite))
		{
			sprite = Resources.Load<Sprite>(CARD_SPRITE_PATH + id);
			mCardSprites[id] = sprite;
		}
		return sprite;
	}

	/// <summary>
	/// "3♦" for the code 3.
	/// </summary>
	public static string GetCardName(int id)
	{
		return RANK_SHOW[id % 16] + CARD_TYPE_SHOW[id / 16];
	}

	public bool IsHaveChair(int chair)
	{
		return FindMember(chair) != null;
	}

	/// <summary>
	/// A short tip over the table.
	/// </summary>
	public void CreateChineseSpeeling(string text)
	{
		GameObject tips = UIManager.ShowPage(UIManager.TipsPagePath, false);
		if (tips != null)
		{
			tips.GetComponent<UITipsPage>().OpenTipsPage(text, 2f);
		}
	}

	/// <summary>
	/// The chat page tells whether its chat tab is up: new moves then light the mark on the chat button.
	/// </summary>
	public void ChangeShowNewMsg(bool show)
	{
		mShowNewMsg = show;
		if (!show)
		{
			mNewMsgMark.SetActive(false);
		}
	}

	/// <summary>
	/// The player played: the server's answer is awaited.
	/// </summary>
	public void SetWaitBetReply(bool wait)
	{
		mWaitBetReply = wait;
	}

	/// <summary>
	/// The player's played cards have landed; a round they ended shows its result now.
	/// </summary>
	public void OnLastCardsShown()
	{
		mWaitingLastCards = false;
		if (mPendingResult)
		{
			ShowResult();
		}
	}

	/// <summary>
	/// Counts text up or down from fromCoin to coin over duration seconds (at once when not rolling).
	/// </summary>
	public void RollCoinText(long coin, Text text, bool shortForm, bool rolling, TweenCallback onComplete, long fromCoin, bool signed, float duration)
	{
		if (!rolling)
		{
			text.text = CoinText(coin, shortForm, signed);
			if (onComplete != null)
			{
				onComplete();
			}
			return;
		}
		long shown = fromCoin;
		Tweener tweener = DOTween.To(() => shown, x => { shown = x; text.text = CoinText(x, shortForm, signed); }, coin, duration);
		if (onComplete != null)
		{
			tweener.OnComplete(onComplete);
		}
	}

	private static string CoinText(long coin, bool shortForm, bool signed)
	{
		string text = shortForm ? Utils.FormatK(coin) : WelrovoUtils.CountByDot(coin);
		return signed && coin > 0 ? "+" + text : text;
	}

	private RoomMember FindMember(int chair)
	{
		SC_CMD_ROOM_ENTER_body room = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (room == null || room.memberlist == null)
		{
			return null;
		}
		foreach (RoomMember member in room.memberlist)
		{
			if (member.chair == chair)
			{
				return member;
			}
		}
		return null;
	}

	private string MyId()
	{
		return RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
	}

	private static int IconId(string icon)
	{
		int id;
		int.TryParse(icon, out id);
		return id;
	}

	/// <summary>
	/// Names, chips and heads of the seated players; sit buttons on the empty chairs while standing.
	/// </summary>
	private void RefreshSeats()
	{
		mMyChair = -1;
		for (int chair = 0; chair < CHAIR_COUNT; chair++)
		{
			RoomMember member = FindMember(chair);
			if (member != null && member.id == MyId())
			{
				mMyChair = chair;
			}
		}
		mIsSitDown = mMyChair >= 0;
		for (int chair = 0; chair < CHAIR_COUNT; chair++)
		{
			RoomMember member = FindMember(chair);
			mSeatNames[chair].text = member != null ? member.name : string.Empty;
			mSeatCoins[chair].text = member != null ? WelrovoUtils.CountByDot(member.jetton) : string.Empty;
			mSeatHeads[chair].sprite = member != null ? UIManager.GetHeadIconSprite(IconId(member.icon)) : null;
			mSeatHeadButtons[chair].gameObject.SetActive(member != null);
			mSeatButtons[chair].gameObject.SetActive(member == null && !mIsSitDown);
			if (member == null)
			{
				mSeatCardCounts[chair].text = string.Empty;
				mSeatPlayed[chair].text = string.Empty;
				mSeatPass[chair].SetActive(false);
			}
		}
	}

	private void OnSeatClick(int chair)
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		if (mIsSitDown || IsHaveChair(chair))
		{
			return;
		}
		GameObject page = UIManager.ShowPage(UIManager.GAME14_BUY_PAGE_PATH, false);
		if (page != null)
		{
			page.GetComponent<UIGame14BuyIn>().Init(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin, mSmallStake, mRoomId, chair);
		}
	}

	private void OnSeatHeadClick(int chair)
	{
		RoomMember member = FindMember(chair);
		if (member == null)
		{
			return;
		}
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.GAME14_PROFILE_PAGE_PATH, false);
		if (page != null)
		{
			long coin = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
			page.GetComponent<Game14ProfilePage>().ShowProfile(member, (int)(coin - member.jetton));
		}
	}

	private void OnOptionsClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.GAME14_SETTING_PAGE_PATH, false);
		if (page != null)
		{
			page.GetComponent<UIGame14Options>().Show();
		}
	}

	private void OnChatClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.GAME14_CHAT_PAGE_PATH, false);
		if (page != null)
		{
			page.GetComponent<UIGame14ChatPage>().Reset(mMoveList, !mNewMsgMark.activeSelf);
		}
		mNewMsgMark.SetActive(false);
	}

	private void OnHistoryClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject page = UIManager.ShowPage(UIManager.GAME14_HISTORY_PAGE_PATH, false);
		if (page != null && mLastResult != null)
		{
			FillRound(page, mLastResult);
		}
	}

	/// <summary>
	/// A row (HistoryMy) per player of the round: chair, cards left, win or loss, chips.
	/// </summary>
	private static void FillRound(GameObject page, SC_SUBS_GAME_RESULT result)
	{
		for (int i = 0; i < result.resultList.Length; i++)
		{
			ChairResult r = result.resultList[i];
			HistoryMy row = page.transform.Find("HistoryMy" + i).GetComponent<HistoryMy>();
			row.SetInfo(r.charId + 1, r.holeCards, r.winJetton, r.totalJetton, r.name, IconId(r.icon));
		}
	}

	private void AddMove(string move)
	{
		mMoveList.Enqueue(move);
		while (mMoveList.Count > MAX_MOVES)
		{
			mMoveList.Dequeue();
		}
		if (mShowNewMsg)
		{
			mNewMsgMark.SetActive(true);
		}
	}

	private static T ParseGame<T>(NetPkgMsg msg)
	{
		return JsonUtility.FromJson<T>(msg.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
	}

	/// <summary>
	/// The server refused the player's play or pass: the reason shows and the hand may be played again.
	/// </summary>
	private void OnSendBetRES(NetPkgMsg msg)
	{
		SC_SUBS_SEND_BET res = ParseGame<SC_SUBS_SEND_BET>(msg);
		if (!res.result)
		{
			mWaitBetReply = false;
			CreateChineseSpeeling(res.errmsg);
			cardManager.RefreshPlayButton();
		}
	}

	private void OnSeatsRES(NetPkgMsg msg)
	{
		SC_CMD_ROOM_SITDOWN res = msg.Parse<SC_CMD_ROOM_SITDOWN>();
		if (!res.body.result)
		{
			mIsSitDown = mMyChair >= 0;
			CreateChineseSpeeling(res.body.errmsg);
			return;
		}
		bool wasSeated = mMyChair >= 0;
		RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().memberlist = res.body.memberlist;
		RefreshSeats();
		if (wasSeated && mMyChair < 0)
		{
			mPlaying = false;
			cardManager.ResetRound();
		}
		else if (!wasSeated && mMyChair >= 0 && !mPlaying)
		{
			cardManager.ShowWait(true);
		}
	}

	private void OnGameStatusRES(NetPkgMsg msg)
	{
		SC_SUBS_GAME_STATUS status = ParseGame<SC_SUBS_GAME_STATUS>(msg);
		mLogicSeq = status.logicSeq;
		mWaitBetReply = false;
		ChairStatus mine = null;
		foreach (ChairStatus chair in status.chairStatusList)
		{
			if (chair.playerid == MyId() && chair.isPlaying)
			{
				mine = chair;
			}
		}
		if (status.isPlaying && !mPlaying)
		{
			// A deal: a fresh hand, or the hand of a round joined while it runs.
			mPlaying = true;
			mPendingResult = false;
			cardManager.ResetRound();
			AddMove("*/" + RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_MOVE_START));
			if (mine != null)
			{
				cardManager.SetMyCardNum(mine.cardCount);
				cardManager.ShowHoleCards(mine);
				cardManager.ShowButtons();
				cardManager.ShowInGame(true);
			}
		}
		if (mine != null)
		{
			cardManager.ShowMyInfo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo(), status);
		}
		if (status.actChair >= 0)
		{
			ShowAction(status, mine);
		}
		ShowChairs(status);
		if (status.isPlaying && mine != null && status.nowChair == mine.charId)
		{
			cardManager.StartMyTurn(status.canPass, status.lastCards, status.lastType, status.mustCard);
			cardManager.ShowHeadCountdown(status.useTime, status.waitTime);
		}
	}

	/// <summary>
	/// The move of the chair that just acted, into the moves; the player's own goes to the hand.
	/// </summary>
	private void ShowAction(SC_SUBS_GAME_STATUS status, ChairStatus mine)
	{
		ChairStatus actor = null;
		foreach (ChairStatus chair in status.chairStatusList)
		{
			if (chair.charId == status.actChair)
			{
				actor = chair;
			}
		}
		if (actor == null)
		{
			return;
		}
		bool played = actor.playerAction == enTPBetState.enTPBetState_PLAY;
		string text = RenteZo<LocManager>.GetInstance().GetText(played ? Big2TextId.KEY_GAME14_MOVE_PLAY : Big2TextId.KEY_GAME14_MOVE_PASS);
		AddMove(IconId(actor.icon) + "/" + text.Replace("{NAME}", actor.name));
		if (played)
		{
			string cards = string.Empty;
			foreach (int card in actor.playCardList)
			{
				cards += card + "?";
			}
			AddMove(cards);
		}
		if (actor == mine)
		{
			if (played)
			{
				mWaitingLastCards = true;
				cardManager.ShowPlayedCards(true, actor.playCardList, actor.cardCount);
			}
			else
			{
				cardManager.ShowPass(true);
			}
		}
	}

	private void ShowChairs(SC_SUBS_GAME_STATUS status)
	{
		foreach (ChairStatus chair in status.chairStatusList)
		{
			if (chair.charId < 0 || chair.charId >= CHAIR_COUNT)
			{
				continue;
			}
			string played = string.Empty;
			if (chair.playerAction == enTPBetState.enTPBetState_PLAY)
			{
				foreach (int card in chair.playCardList)
				{
					played += (played.Length > 0 ? " " : string.Empty) + GetCardName(card);
				}
			}
			mSeatPlayed[chair.charId].text = played;
			mSeatPass[chair.charId].SetActive(chair.playerAction == enTPBetState.enTPBetState_PASS);
			mSeatCardCounts[chair.charId].text = chair.isPlaying ? chair.cardCount.ToString() : string.Empty;
			mSeatCoins[chair.charId].text = WelrovoUtils.CountByDot(chair.totalJetton);
		}
	}

	/// <summary>
	/// A round ended: every player's win or loss goes to the moves and to the result page.
	/// </summary>
	private void OnGameResultRES(NetPkgMsg msg)
	{
		SC_SUBS_GAME_RESULT result = ParseGame<SC_SUBS_GAME_RESULT>(msg);
		mLastResult = result;
		mPlaying = false;
		mLogicSeq = result.logicSeq;
		SC_CMD_ROOM_ENTER_body room = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		foreach (ChairResult r in result.resultList)
		{
			string text = RenteZo<LocManager>.GetInstance().GetText(Big2TextId.KEY_GAME14_MOVE_WIN);
			AddMove(IconId(r.icon) + "/" + text.Replace("{NAME}", r.name).Replace("{WIN}", WelrovoUtils.CountByDot(r.winJetton)));
			foreach (RoomMember member in room.memberlist)
			{
				if (member.id == r.playerid)
				{
					member.jetton = r.totalJetton;
				}
			}
			if (r.playerid == MyId())
			{
				cardManager.ShowWinJetton((int)r.winJetton, (int)r.totalJetton);
			}
		}
		mPendingResult = true;
		if (!mWaitingLastCards)
		{
			ShowResult();
		}
	}

	private void ShowResult()
	{
		mPendingResult = false;
		GameObject page = UIManager.ShowPage(UIManager.GAME14_RESULT_PAGE_PATH, false);
		if (page != null)
		{
			FillRound(page, mLastResult);
			Invoke("HideResult", 3f);
		}
	}

	private void HideResult()
	{
		UIManager.HidePage(UIManager.GAME14_RESULT_PAGE_PATH);
	}

	/// <summary>
	/// The options page puts the network page up (once or twice) until the server answers.
	/// </summary>
	private static void HideNetTips()
	{
		string name = System.IO.Path.GetFileName(UIManager.NetTipsPage_PATH);
		while (UIManager.IsExistPage(name))
		{
			UIManager.HidePage(UIManager.NetTipsPage_PATH);
		}
	}

	/// <summary>
	/// The server took the player off the table (options: back to the rooms): the lobby with the Big2
	/// rooms of the room type left.
	/// </summary>
	private void OnBackRoomRES(NetPkgMsg msg)
	{
		HideNetTips();
		SC_SUBS_SEND_BET res = ParseGame<SC_SUBS_SEND_BET>(msg);
		if (!res.result)
		{
			CreateChineseSpeeling(res.errmsg);
			return;
		}
		StateManager.ChangeState("CStateHome", true);
		GameObject page = UIManager.ShowPage(UIManager.BIG2_PAGE_PATH, false);
		if (page != null)
		{
			int roomType = RenteZo<GameManager>.GetInstance().BackRoomType - (int)RoomType.enRoomType_Smallest;
			page.GetComponent<UIBig2RoomPage>().OpenRoomPage(GAME_ID, roomType < 0 ? 0 : roomType);
		}
	}

	private void OnStandUpRES(NetPkgMsg msg)
	{
		HideNetTips();
		SC_SUBS_SEND_BET res = ParseGame<SC_SUBS_SEND_BET>(msg);
		if (!res.result)
		{
			CreateChineseSpeeling(res.errmsg);
		}
	}

	/// <summary>
	/// A line said at the table: a bubble at the chair of its player (the player's own at the hand).
	/// </summary>
	private void OnChatRES(NetPkgMsg msg)
	{
		SC_CMD_ROOM_CHAT res = msg.Parse<SC_CMD_ROOM_CHAT>();
		Sprite[] frames = null;
		if (res.body.isEmoji)
		{
			frames = new Sprite[] { Resources.Load<Sprite>(EMOJI_SPRITE_PATH + res.body.content + "_01"), Resources.Load<Sprite>(EMOJI_SPRITE_PATH + res.body.content + "_02") };
		}
		if (res.body.playerid == MyId())
		{
			cardManager.ShowTalk(res.body.isEmoji, res.body.content, frames);
			return;
		}
		for (int chair = 0; chair < CHAIR_COUNT; chair++)
		{
			RoomMember member = FindMember(chair);
			if (member != null && member.id == res.body.playerid)
			{
				mSeatTalks[chair].OnShowTalk(res.body.isEmoji, res.body.content, frames);
			}
		}
	}
}
