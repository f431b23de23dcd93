/*
 * Runs a room-list lobby page that drives two parallel layouts: one set of fields and an
 * S-suffixed twin set, each with its own row pool, sort buttons, room-type buttons, search field
 * and chip display. OnEnable calls OnSafeMessageGameModel, which sends a request, subscribes to
 * global events 41 and 26 and queries the room list. Each room-list event then passes through
 * lobbySubscribeResponse, which updates chips, rebuilds the room-type buttons and room data in
 * refreash_view, and reapplies the saved sort. mRoomAllLst holds every room, and mRoomCatchLst
 * holds the filtered and sorted rows on display. Update recycles a fixed pool of row items so only
 * rows near the scroll position are active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIRoom25Page : MonoBehaviour
{
	/// <summary>
	/// Data for one row. Rooms built by refreash_view fill only roomId, roomMaster and bCanJoin, so
	/// their bet and ante fields stay 0. Sorting on those columns then falls back to the roomId
	/// tie-break.
	/// </summary>
	public struct RoomItem
	{
		public int roomId;

		public string roomMaster;

		public long betMin;

		public long betMax;

		public long anteMin;

		public long anteMax;

		public bool bCanJoin;
	}

	/// <summary>
	/// Pooled row views for the main layout. Loops index mItemCatchS with the same index up to
	/// mItemCatch.Length, so the S pool must have at least as many entries.
	/// </summary>
	[SerializeField]
	private UIRoom25PageItem[] mItemCatch;

	[SerializeField]
	private GameObject mTableItemObj;

	[SerializeField]
	private GameObject mTableRootObj;

	[SerializeField]
	private GameObject mRoomTypeButtonItem;

	[SerializeField]
	private Transform typeBtnParent;

	/// <summary>
	/// Column headers for sorting. sortByButton matches a clicked name against the names of entries
	/// 0 to 5, so at least six are expected. The S buttons must carry the same names for their
	/// clicks to sort.
	/// </summary>
	[SerializeField]
	private Button[] mSortButton;

	[SerializeField]
	private Button mCashierButton;

	[SerializeField]
	private Button mRefreshButton;

	[SerializeField]
	private Button mHomeButton;

	[SerializeField]
	private Button mHistory;

	[SerializeField]
	private InputField mSearchInput;

	[Space(30f)]
	[SerializeField]
	private UIRoom25PageItem[] mItemCatchS;

	[SerializeField]
	private GameObject mTableItemObjS;

	[SerializeField]
	private GameObject mTableRootObjS;

	[SerializeField]
	private GameObject mRoomTypeButtonItemS;

	[SerializeField]
	private Transform typeBtnParentS;

	[SerializeField]
	private Button[] mSortButtonS;

	[SerializeField]
	private Button mCashierButtonS;

	[SerializeField]
	private Button mRefreshButtonS;

	[SerializeField]
	private Button mHomeButtonS;

	[SerializeField]
	private Button mHistoryS;

	[SerializeField]
	private InputField mSearchInputS;

	/// <summary>
	/// Filtered and sorted rooms that the rows show. It is rebuilt from mRoomAllLst on each room
	/// list and each search, so it never shares a list instance with mRoomAllLst.
	/// </summary>
	private List<RoomItem> mRoomCatchLst;

	private List<RoomItem> mRoomAllLst;

	private List<string> historyStrLst;

	private List<Button> mRoomTypeButton;

	private List<Button> mRoomTypeButtonS;

	/// <summary>
	/// Size of the row window. Rows are drawn for list indices from the first index through that
	/// index plus ITEM_COUNT_MAX minus one, as long as free pool items remain.
	/// </summary>
	[SerializeField]
	private int ITEM_COUNT_MAX = 13;

	[SerializeField]
	private float SCROLL_CONTENT_START_LOCAL_Y = 213.5f;

	/// <summary>
	/// Number of rows drawn above the first row the scroll offset reaches, so rows are ready before
	/// they scroll into view.
	/// </summary>
	[SerializeField]
	private int READ_AHEAD_COUNT = 2;

	[SerializeField]
	private int ITEM_POSITION_LOCAL_X = 540;

	[SerializeField]
	private int ITEM_POSITION_LOCAL_Y = -25;

	[SerializeField]
	private int ITEM_POSITION_LOCAL_XS = 572;

	[SerializeField]
	private int ITEM_POSITION_LOCAL_YS = -87;

	/// <summary>
	/// Set after any sort. Update consumes it once to redraw every row, because the incremental
	/// refresh leaves a room that is already shown at its old position even after the room changes
	/// index.
	/// </summary>
	private bool isSortRefreash;

	private int HideTypeButton = 2;

	/// <summary>
	/// Defaults to 25 until OnSafeMessageGameModel parses the id it is given. The id is passed to
	/// every row's SetData and to every room-list query.
	/// </summary>
	private int mGameId = 25;

	/// <summary>
	/// Room type last chosen by the user or reported by the server. The refresh button queries
	/// again with it.
	/// </summary>
	private int CurRoomIndex;

	/// <summary>
	/// Column index and direction that refreash_sortIng reapplies after each new room list. A
	/// CurSortType of 1 means descending, matching a rotated sort icon. Both default to 0, which
	/// gives the first column in ascending order.
	/// </summary>
	private int CurSortIndex;

	private int CurSortType;

	/// <summary>
	/// Text clones made by getShowTextObject in Start. They stay null if cloning failed, which
	/// refreashChips allows for.
	/// </summary>
	private Text m_ChipsTextH;

	private Text m_ChipsTextV;

	private void qsortRoomCatch()
	{
		qsortByButtonRoomCatch(mRoomCatchLst, 0, mRoomCatchLst.Count - 1);
	}

	private void Awake()
	{
		// The cashier is hidden unless IsShowCashier() is true, and IsShowChips() can switch it back on afterwards, so
		// either flag is enough to show it.
		if (RenteZo<LoginManager>.GetInstance().IsShowCashier())
		{
			mCashierButton.gameObject.SetActive(true);
			mCashierButtonS.gameObject.SetActive(true);
		}
		else
		{
			mCashierButton.gameObject.SetActive(false);
			mCashierButtonS.gameObject.SetActive(false);
		}
		if (RenteZo<LoginManager>.GetInstance().IsShowChips())
		{
			mCashierButton.gameObject.SetActive(true);
			mCashierButtonS.gameObject.SetActive(true);
		}
		// Created here because remove_listeners and refreash_view iterate these lists, which can
		// happen before any room list has arrived.
		mRoomTypeButton = new List<Button>();
		mRoomTypeButtonS = new List<Button>();
	}

	/// <summary>
	/// Clears the handlers that refresh_type_click_event adds. refreash_view calls this first so
	/// each new room list does not stack duplicate handlers on the cashier, sort, search and
	/// refresh controls. The room-type lists are grown in pairs, so one index serves both.
	/// </summary>
	private void remove_listeners()
	{
		for (int i = 0; i < mRoomTypeButton.Count; i++)
		{
			int index = i;
			mRoomTypeButton[index].onClick.RemoveAllListeners();
			mRoomTypeButtonS[index].onClick.RemoveAllListeners();
		}
		mCashierButton.onClick.RemoveAllListeners();
		mCashierButtonS.onClick.RemoveAllListeners();
		for (int j = 0; j < mSortButton.Length; j++)
		{
			int index2 = j;
			mSortButton[index2].onClick.RemoveAllListeners();
			mSortButtonS[index2].onClick.RemoveAllListeners();
		}
		mSearchInput.onValueChanged.RemoveAllListeners();
		mRefreshButton.onClick.RemoveAllListeners();
		mSearchInputS.onValueChanged.RemoveAllListeners();
		mRefreshButtonS.onClick.RemoveAllListeners();
	}

	/// <summary>
	/// Keeps rooms whose decimal id ends with the typed text. For example, "12" matches 112 and 312
	/// but not 121, and empty text matches every room. The new list follows mRoomAllLst's order, so
	/// an active column sort is not reapplied here. Content height becomes row height times match
	/// count, and all rows are hidden so the next refresh draws the window from scratch.
	/// </summary>
	private void onSearch(string txt)
	{
		IEnumerable<RoomItem> source = mRoomAllLst.Where((RoomItem room) => room.roomId.ToString().EndsWith(txt));
		mRoomCatchLst = source.ToList();
		mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, (float)((double)mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * (double)mRoomCatchLst.Count));
		mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, (float)((double)mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (double)mRoomCatchLst.Count));
		for (int i = 0; i < mItemCatch.Length; i++)
		{
			mItemCatch[i].gameObject.SetActive(false);
			mItemCatchS[i].gameObject.SetActive(false);
		}
		refreash_node();
		refreash_nodeS();
	}

	/// <summary>
	/// Clones the Text found at xpath under the same parent, copies its local position, rotation
	/// and scale, and makes the original fully transparent, so only the returned clone shows text.
	/// If the path is not found, Find returns null and the next line throws. Any exception destroys
	/// a half-made clone, logs the message and returns null.
	/// </summary>
	private Text getShowTextObject(string xpath)
	{
		GameObject gameObject = null;
		try
		{
			Transform transform = base.transform.Find(xpath);
			gameObject = UnityEngine.Object.Instantiate(transform.gameObject, transform.parent);
			gameObject.transform.localPosition = transform.localPosition;
			gameObject.transform.localRotation = transform.localRotation;
			gameObject.transform.localScale = transform.localScale;
			transform.GetComponent<Text>().color = new Color(1f, 1f, 1f, 0f);
			return gameObject.GetComponent<Text>();
		}
		catch (Exception ex)
		{
			if (gameObject != null)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			Debug.LogError("create txt error: " + ex.Message);
			return null;
		}
	}

	/// <summary>
	/// Empties both room lists and hides every pooled row. OnDestroy calls it before nulling the
	/// fields.
	/// </summary>
	private void clear_roomdata_catch()
	{
		if (mRoomAllLst != null)
		{
			mRoomAllLst.Clear();
		}
		if (mRoomCatchLst != null)
		{
			mRoomCatchLst.Clear();
		}
		if (mItemCatch != null)
		{
			for (int i = 0; i < mItemCatch.Length; i++)
			{
				mItemCatch[i].gameObject.SetActive(false);
				mItemCatchS[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs every frame. Normally it refreshes rows incrementally to follow scrolling. Once after a
	/// sort it hides all rows and lays them out again in the new order.
	/// </summary>
	private void Update()
	{
		if (!isSortRefreash)
		{
			refreash_node();
			refreash_nodeS();
			return;
		}
		isSortRefreash = false;
		refreash_all_node();
		refreash_all_nodeS();
	}

	private void OnClickRefreashRoom()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
		// Queries the room list again for the current game and the last selected room type.
		sendEnterLobbyMessage(mGameId.ToString(), CurRoomIndex);
	}

	private void SendMessageGameModel()
	{
		ClientProto.CS_CMD_LOBBY_WORD_GAME cS_CMD_LOBBY_WORD_GAME = new ClientProto.CS_CMD_LOBBY_WORD_GAME();
		cS_CMD_LOBBY_WORD_GAME.cmd = 109;
		ClientProto.CS_CMD_LOBBY_WORD_GAME cS_CMD_LOBBY_WORD_GAME2 = cS_CMD_LOBBY_WORD_GAME;
		cS_CMD_LOBBY_WORD_GAME2.body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body();
		// The game id comes from UIRoomSlotMachine.GameNostrumGemsID, not from mGameId.
		cS_CMD_LOBBY_WORD_GAME2.body.gameId = UIRoomSlotMachine.GameNostrumGemsID;
		string json = JsonUtility.ToJson(cS_CMD_LOBBY_WORD_GAME2);
		NetManager.Send(json, false);
	}

	private void refreashChips(long money)
	{
		// Formats once and writes the same string to whichever chip texts exist.
		string text = WelrovoUtils.CountByDot(money);
		if (m_ChipsTextH != null)
		{
			m_ChipsTextH.text = text;
		}
		if (m_ChipsTextV != null)
		{
			m_ChipsTextV.text = text;
		}
	}

	/// <summary>
	/// Sorts mRoomCatchLst in place by the column whose mSortButton name equals type. When isdown
	/// is true the operands swap, so the order is descending: ids 3, 1, 2 become 3, 2, 1. The bet
	/// and ante columns break ties by roomId in the same direction. A name matching no column
	/// compares every pair as equal. List.Sort is not stable, so equal items may change order.
	/// </summary>
	private void sortByButton(string type, bool isdown)
	{
		mRoomCatchLst.Sort(delegate(RoomItem x, RoomItem y)
		{
			RoomItem roomItem = (isdown ? x : y);
			RoomItem roomItem2 = (isdown ? y : x);
			if (type == mSortButton[0].name)
			{
				return roomItem2.roomId.CompareTo(roomItem.roomId);
			}
			if (type == mSortButton[1].name)
			{
				return roomItem2.roomMaster.CompareTo(roomItem.roomMaster);
			}
			if (type == mSortButton[2].name)
			{
				if (roomItem2.betMin == roomItem.betMin)
				{
					return roomItem2.roomId.CompareTo(roomItem.roomId);
				}
				return roomItem2.betMin.CompareTo(roomItem.betMin);
			}
			if (type == mSortButton[3].name)
			{
				if (roomItem2.betMax == roomItem.betMax)
				{
					return roomItem2.roomId.CompareTo(roomItem.roomId);
				}
				return roomItem2.betMax.CompareTo(roomItem.betMax);
			}
			if (type == mSortButton[4].name)
			{
				if (roomItem2.anteMin == roomItem.anteMin)
				{
					return roomItem2.roomId.CompareTo(roomItem.roomId);
				}
				return roomItem2.anteMin.CompareTo(roomItem.anteMin);
			}
			if (type == mSortButton[5].name)
			{
				if (roomItem2.anteMax == roomItem.anteMax)
				{
					return roomItem2.roomId.CompareTo(roomItem.roomId);
				}
				return roomItem2.anteMax.CompareTo(roomItem.anteMax);
			}
			return 0;
		});
	}

	private void refreash_all_nodeS()
	{
		if (!(mTableRootObjS == null) && !(mTableItemObjS == null))
		{
			// Computes the first window index from the scroll offset. The quotient is taken as a
			// float, READ_AHEAD_COUNT is subtracted, and the result is truncated toward zero. With
			// content at y 130 and rows 50 high, 2.6 minus 2 gives 0. With ITEM_COUNT_MAX 13,
			// indices 0 to 12 are drawn. A negative start is clamped to 0 by the loop.
			int num = (int)((float)((double)mTableRootObjS.transform.localPosition.y / (double)mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y) - READ_AHEAD_COUNT);
			int num2 = num + ITEM_COUNT_MAX;
			for (int i = 0; i < mItemCatchS.Length; i++)
			{
				mItemCatchS[i].gameObject.SetActive(false);
			}
			// Full redraw for the S layout. Every row was just hidden, so each index in the window
			// takes the first inactive pool item. If the window is larger than the pool, the extra
			// indices get no row.
			for (int j = ((num >= 0) ? num : 0); j < num2 && j < mRoomCatchLst.Count; j++)
			{
				RoomItem itemdata = mRoomCatchLst[j];
				UIRoom25PageItem uIRoom25PageItem = null;
				for (int k = 0; k < mItemCatchS.Length; k++)
				{
					if (!mItemCatchS[k].gameObject.activeSelf)
					{
						uIRoom25PageItem = mItemCatchS[k];
						break;
					}
				}
				if (!(uIRoom25PageItem == null))
				{
					uIRoom25PageItem.gameObject.name = itemdata.roomId.ToString();
					uIRoom25PageItem.gameObject.SetActive(true);
					// Stacks rows one row height per index below the first row's Y. With a height
					// of 50, index 3 sits at -87 - 150 = -237.
					uIRoom25PageItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, (float)(ITEM_POSITION_LOCAL_YS - mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (double)j));
					uIRoom25PageItem.SetData(mGameId, itemdata);
					uIRoom25PageItem.SetHighlighted(j % 2 == 0);
				}
			}
			return;
		}
	}

	/// <summary>
	/// Hides the message box only when OK is returned. Other results leave it open.
	/// </summary>
	private static void OnMessageBoxResult_wordGame(enMessageBoxCallBackEvent result)
	{
		if (result == enMessageBoxCallBackEvent.OK)
		{
			UIManager.HidePage(UIManager.MessageBoxPagePath);
		}
	}

	private void Start()
	{
		// Each pooled row is initialised once before any refresh can activate it.
		if (mItemCatch != null)
		{
			for (int i = 0; i < mItemCatch.Length; i++)
			{
				mItemCatch[i].Init();
				mItemCatchS[i].Init();
			}
		}
		historyStrLst = new List<string>
		{
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_MROYAL),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_MROYALF),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_ROYAL),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_ROYALF),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_5K),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_5Kf),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_mSTR),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_mSTRF),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_STR),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_STRf),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_m4K),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_m4Kf),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_4K),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_4Kf),
			RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_FUL)
		};
		// Both chip displays are clones of the text at these paths, created once here.
		m_ChipsTextH = getShowTextObject("Canvas_h/RootH/PlayerInfo/ImageCoin/FaMa/Value");
		m_ChipsTextV = getShowTextObject("Canvas_v/RootS/Image/PlayerInfo/ImageCoin/FaMa/Value");
		// The account coin is divided by 100 using integer division before formatting, so 12345
		// shows as 123.
		refreashChips(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100L);
	}

	private void sendEnterLobbyMessage(string gameId, int roomType)
	{
		RenteZo<LobbyManager>.GetInstance().QueryRoomList(gameId, roomType);
	}

	private void OnClickSortButton(Button v)
	{
		// Only plays the click sound and passes the header name on. The sort and redraw happen in
		// refreash_rotation.
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
		refreash_rotation(v.name);
	}

	/// <summary>
	/// Widens the first child Text of every sort header in both layouts to its preferred width plus
	/// 30 and keeps its height. A label needing 80 becomes 110 wide.
	/// </summary>
	private void adjust_label()
	{
		for (int i = 0; i < mSortButton.Length; i++)
		{
			Text component = mSortButton[i].transform.GetChild(0).GetComponent<Text>();
			component.GetComponent<RectTransform>().sizeDelta = new Vector2(component.preferredWidth + 30f, component.GetComponent<RectTransform>().sizeDelta.y);
			Text component2 = mSortButtonS[i].transform.GetChild(0).GetComponent<Text>();
			component2.GetComponent<RectTransform>().sizeDelta = new Vector2(component2.preferredWidth + 30f, component2.GetComponent<RectTransform>().sizeDelta.y);
		}
	}

	/// <summary>
	/// Opens the record page and shows its bank record panel in Lobby mode. If the page or its
	/// component is missing, nothing happens.
	/// </summary>
	private void OnClickHistory()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		GameObject gameObject = UIManager.ShowPage(UIManager.RecordPagePath, false);
		if (!(gameObject == null))
		{
			UIBankRecordPage component = gameObject.GetComponent<UIBankRecordPage>();
			if (component != null)
			{
				component.ShowBankRecordPanel(UIBankRecordPageWlClick.ClickType.Lobby);
			}
		}
	}

	/// <summary>
	/// Stores the room type before querying so that later refreshes reuse it. Selection marks are
	/// updated at once and do not wait for the reply.
	/// </summary>
	private void OnClickRoomType(Button v, int roomType)
	{
		CurRoomIndex = roomType;
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
		amendSelect(v.name);
		RenteZo<LobbyManager>.GetInstance().QueryRoomList(mGameId.ToString(), roomType);
	}

	/// <summary>
	/// msg must be an SC_CMD_LOBBY_WORD_GAME_body or the cast throws. A non-empty word is shown in
	/// an OK box, unless vertical mode is on and this object is named "SevenPokerRoomPage_V".
	/// </summary>
	private void OnLobbyWordGame(int msgType, object msg)
	{
		string word = ((ClientProto.SC_CMD_LOBBY_WORD_GAME_body)msg).word;
		if (!string.IsNullOrEmpty(word) && (!LoginManager.IsVerticalMode || !base.gameObject.name.Equals("SevenPokerRoomPage_V")))
		{
			GameObject gameObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
			if ((bool)gameObject)
			{
				UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
				if (component != null)
				{
					component.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_LOBBY_BOX_TITLE), word, OnMessageBoxResult_wordGame);
				}
			}
		}
	}

	private int distinguish_value(RoomItem cur)
	{
		return -1;
	}

	/// <summary>
	/// Incremental refresh of the S layout. The first pass hides rows whose room is no longer in
	/// the list or falls outside the window. The second pass skips indices whose roomId an active
	/// row already shows and gives each remaining index the first inactive pool item. Rows kept
	/// from before are not moved.
	/// </summary>
	private void refreash_nodeS()
	{
		if (mItemCatchS == null || mRoomCatchLst == null || mTableRootObjS == null || mTableItemObjS == null)
		{
			return;
		}
		int num = (int)((float)((double)mTableRootObjS.transform.localPosition.y / (double)mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y) - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		for (int i = 0; i < mItemCatchS.Length; i++)
		{
			// IndexOf finds the row's room by equality with its RoomData, so a room whose fields
			// changed in a new list counts as missing (-1) and is hidden.
			int num3 = mRoomCatchLst.IndexOf(mItemCatchS[i].RoomData);
			if ((num3 < num || num3 >= num2 || num3 == -1) && mItemCatchS[i].gameObject.activeSelf)
			{
				mItemCatchS[i].gameObject.SetActive(false);
			}
		}
		for (int j = ((num >= 0) ? num : 0); j < num2 && j < mRoomCatchLst.Count; j++)
		{
			RoomItem roomItem = mRoomCatchLst[j];
			bool flag = false;
			for (int k = 0; k < mItemCatchS.Length; k++)
			{
				if (mItemCatchS[k].gameObject.activeSelf && mItemCatchS[k].RoomData.roomId == roomItem.roomId)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				continue;
			}
			UIRoom25PageItem uIRoom25PageItem = null;
			for (int l = 0; l < mItemCatchS.Length; l++)
			{
				if (!mItemCatchS[l].gameObject.activeSelf)
				{
					uIRoom25PageItem = mItemCatchS[l];
					break;
				}
			}
			if (!(uIRoom25PageItem == null))
			{
				uIRoom25PageItem.gameObject.name = roomItem.roomId.ToString();
				uIRoom25PageItem.gameObject.SetActive(true);
				uIRoom25PageItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, (float)(ITEM_POSITION_LOCAL_YS - mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (double)j));
				uIRoom25PageItem.SetData(mGameId, roomItem);
				uIRoom25PageItem.SetHighlighted(j % 2 == 0);
			}
		}
	}

	private void addRoomBasedCatch(RoomItem item)
	{
		// Used with ForEach to copy mRoomAllLst into mRoomCatchLst item by item, so sorting the
		// shown list leaves the full list in server order.
		mRoomCatchLst.Add(item);
	}

	private void OnClickCashierCallback()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
		// Builds other than the normal live identifier, and the Windows player, open the regular
		// bank page. Everything else opens the Gartaro bank page.
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject gameObject = UIManager.ShowPage(UIManager.BankPagePath, false);
			if (!(gameObject != null))
			{
				return;
			}
			// The same page path hosts two bank components. IsBankRequireRule selects which one
			// receives the open call.
			if (LoginManager.IsBankRequireRule)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(false, true, string.Empty, false);
				}
			}
			else
			{
				UIBankPage component2 = gameObject.GetComponent<UIBankPage>();
				if (component2 != null)
				{
					component2.OpenBankPage(false, true, string.Empty);
				}
			}
			return;
		}
		GameObject gameObject2 = UIManager.ShowPage(UIManager.BankPage2Path, false);
		if (!(gameObject2 == null))
		{
			UIBankGartaroPage component3 = gameObject2.GetComponent<UIBankGartaroPage>();
			if (component3 != null)
			{
				component3.OpenBankPage(false, true, string.Empty);
			}
		}
	}

	/// <summary>
	/// Marks a selection by hiding the child "Image" of the room-type button whose name equals the
	/// parsed value and showing it on all the others, in both layouts. With btn "5", only the
	/// buttons named 5 lose their Image. Text that does not parse, or -1, changes nothing. Button
	/// names come from integers in refreash_view, so int.Parse on them succeeds.
	/// </summary>
	private void amendSelect(string btn)
	{
		int result = -1;
		if (int.TryParse(btn, out result) && result != -1)
		{
			for (int i = 0; i < mRoomTypeButton.Count; i++)
			{
				bool flag = int.Parse(mRoomTypeButton[i].name) == result;
				mRoomTypeButton[i].gameObject.transform.Find("Image").gameObject.SetActive(!flag);
				mRoomTypeButtonS[i].gameObject.transform.Find("Image").gameObject.SetActive(!flag);
			}
		}
	}

	/// <summary>
	/// Full redraw of the main layout. It uses the same window computation as refreash_node but
	/// first hides every row, so rows already shown are placed again at their new indices.
	/// </summary>
	private void refreash_all_node()
	{
		if (mTableRootObj == null || mTableItemObj == null)
		{
			return;
		}
		int num = (int)((float)((double)mTableRootObj.transform.localPosition.y / (double)mTableItemObj.GetComponent<RectTransform>().sizeDelta.y) - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		for (int i = 0; i < mItemCatch.Length; i++)
		{
			mItemCatch[i].gameObject.SetActive(false);
		}
		for (int j = ((num >= 0) ? num : 0); j < num2 && j < mRoomCatchLst.Count; j++)
		{
			RoomItem itemdata = mRoomCatchLst[j];
			UIRoom25PageItem uIRoom25PageItem = null;
			for (int k = 0; k < mItemCatch.Length; k++)
			{
				if (!mItemCatch[k].gameObject.activeSelf)
				{
					uIRoom25PageItem = mItemCatch[k];
					break;
				}
			}
			if (!(uIRoom25PageItem == null))
			{
				uIRoom25PageItem.gameObject.name = itemdata.roomId.ToString();
				uIRoom25PageItem.gameObject.SetActive(true);
				uIRoom25PageItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * j);
				uIRoom25PageItem.SetData(mGameId, itemdata);
				uIRoom25PageItem.SetHighlighted(j % 2 == 0);
			}
		}
	}

	/// <summary>
	/// Flips the clicked header's icon between a z component of 1, which is half a turn, and 0,
	/// then sorts in that direction. The first click on an unrotated column sorts descending. Other
	/// headers turn white. Each layout's loop toggles its own icon and sorts again, and the S loop
	/// runs last, so its direction and index become the stored CurSortType and CurSortIndex.
	/// </summary>
	private void refreash_rotation(string type)
	{
		for (int i = 0; i < mSortButton.Length; i++)
		{
			Image component = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
			if (mSortButton[i].name == type)
			{
				component.rectTransform.localRotation = new Quaternion(0f, 0f, (component.rectTransform.localRotation.z != 1f) ? 1 : 0, 0f);
				component.color = Color.green;
				sortByButton(type, component.rectTransform.localRotation.z == 1f);
				isSortRefreash = true;
				CurSortIndex = i;
				CurSortType = ((component.rectTransform.localRotation.z == 1f) ? 1 : 0);
			}
			else
			{
				component.color = Color.white;
			}
		}
		for (int j = 0; j < mSortButtonS.Length; j++)
		{
			Image component2 = mSortButtonS[j].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
			if (mSortButtonS[j].name == type)
			{
				component2.rectTransform.localRotation = new Quaternion(0f, 0f, (component2.rectTransform.localRotation.z != 1f) ? 1 : 0, 0f);
				component2.color = Color.green;
				sortByButton(type, component2.rectTransform.localRotation.z == 1f);
				isSortRefreash = true;
				CurSortIndex = j;
				CurSortType = ((component2.rectTransform.localRotation.z == 1f) ? 1 : 0);
			}
			else
			{
				component2.color = Color.white;
			}
		}
	}

	/// <summary>
	/// Unsubscribes only when GetInstanceWithoutCreate returns an instance, so teardown does not
	/// require the notifier to exist.
	/// </summary>
	public void remove_lobby_callback()
	{
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(41, lobbySubscribeResponse);
			RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(26, OnLobbyWordGame);
		}
	}

	private void refreash_view(NostrumProto.SC_SUBS_QUERY_ROOMLIST roomListData)
	{
		// A list without rooms only makes sure both lists exist, so later refreshes and searches
		// have something to iterate. Buttons and rows are left as they were.
		if (roomListData.roomList == null)
		{
			if (mRoomCatchLst == null)
			{
				mRoomAllLst = new List<RoomItem>();
				mRoomCatchLst = new List<RoomItem>();
			}
			return;
		}
		// Destroys the previous room-type buttons in both layouts before making one pair for each
		// roomTypeList entry.
		for (int i = 0; i < mRoomTypeButton.Count; i++)
		{
			UnityEngine.Object.Destroy(mRoomTypeButton[i].gameObject);
			UnityEngine.Object.Destroy(mRoomTypeButtonS[i].gameObject);
		}
		mRoomTypeButton.Clear();
		mRoomTypeButtonS.Clear();
		for (int j = 0; j < roomListData.roomTypeList.Length; j++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(mRoomTypeButtonItem, typeBtnParent.transform);
			GameObject gameObject2 = UnityEngine.Object.Instantiate(mRoomTypeButtonItemS, typeBtnParentS.transform);
			gameObject.SetActive(true);
			gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			gameObject.transform.Find("Text").GetComponent<Text>().text = "x" + roomListData.roomTypeList[j];
			// The button name holds the bare room type. amendSelect and the click handler parse it
			// back, while the label shows it with an "x" prefix.
			gameObject.name = roomListData.roomTypeList[j].ToString();
			gameObject2.SetActive(true);
			gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
			gameObject2.transform.Find("Text").GetComponent<Text>().text = "x" + roomListData.roomTypeList[j];
			gameObject2.name = roomListData.roomTypeList[j].ToString();
			if (gameObject.GetComponent<Button>() != null)
			{
				mRoomTypeButton.Add(gameObject.GetComponent<Button>());
				mRoomTypeButtonS.Add(gameObject2.GetComponent<Button>());
				continue;
			}
			// If the template has no Button, the method stops here. Listeners, room data and
			// layout are not refreshed for this response.
			return;
		}
		remove_listeners();
		refresh_type_click_event();
		adjust_label();
		// Selects the room type the server reports, which may differ from the one requested.
		CurRoomIndex = roomListData.roomType;
		amendSelect(CurRoomIndex.ToString());
		mRoomAllLst = new List<RoomItem>();
		mRoomCatchLst = new List<RoomItem>();
		for (int k = 0; k < roomListData.roomList.Length; k++)
		{
			mRoomAllLst.Add(new RoomItem
			{
				roomId = roomListData.roomList[k].roomId,
				roomMaster = roomListData.roomList[k].playerName,
				bCanJoin = roomListData.roomList[k].bIsCanPlay
			});
		}
		mRoomAllLst.ForEach(addRoomBasedCatch);
		// Content height is row height times room count. For example, 40 rooms with rows 50 high
		// gives 2000.
		if (mTableRootObj != null || mTableItemObj != null)
		{
			mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, (float)((double)mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * (double)mRoomCatchLst.Count));
			mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, (float)((double)mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (double)mRoomCatchLst.Count));
		}
		// Only the main layout is refreshed here. The S rows follow on the next Update, which does
		// a full redraw for both layouts once refreash_sortIng has set isSortRefreash.
		refreash_node();
		// Stretches the parent of the row template over its whole parent rect in both layouts.
		mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMin = Vector2.zero;
		mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMax = Vector2.one;
		mTableItemObjS.transform.parent.GetComponent<RectTransform>().anchorMin = Vector2.zero;
		mTableItemObjS.transform.parent.GetComponent<RectTransform>().anchorMax = Vector2.one;
	}

	/// <summary>
	/// Resets every header to white and unrotated, then marks the stored column green, rotates it
	/// when CurSortType is 1 and sorts by it again. This keeps the chosen order across new room
	/// lists. Setting isSortRefreash makes the next Update redraw all rows.
	/// </summary>
	private void refreash_sortIng()
	{
		isSortRefreash = true;
		for (int i = 0; i < mSortButton.Length; i++)
		{
			if (!(mSortButton[i] == null))
			{
				Image component = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
				component.rectTransform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
				component.color = Color.white;
				if (CurSortIndex == i)
				{
					component.color = Color.green;
					if (CurSortType == 1)
					{
						component.rectTransform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
					}
					sortByButton(mSortButton[i].name, CurSortType == 1);
				}
			}
		}
		for (int j = 0; j < mSortButtonS.Length; j++)
		{
			if (!(mSortButtonS[j] == null))
			{
				Image component2 = mSortButtonS[j].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
				component2.rectTransform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
				component2.color = Color.white;
				if (CurSortIndex == j)
				{
					component2.color = Color.green;
					if (CurSortType == 1)
					{
						component2.rectTransform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
					}
					sortByButton(mSortButtonS[j].name, CurSortType == 1);
				}
			}
		}
	}

	private void qsortByButtonRoomCatch(List<RoomItem> list, int left, int right)
	{
		if (left >= right)
		{
			return;
		}
		RoomItem key = list[(left + right) / 2];
		int num = left - 1;
		int num2 = right + 1;
		while (true)
		{
			if (distinguish_value(list[++num]) < distinguish_value(key))
			{
				continue;
			}
			while (distinguish_value(list[--num2]) > distinguish_value(key))
			{
			}
			if (num >= num2)
			{
				break;
			}
			RoomItem value = list[num];
			list[num] = list[num2];
			list[num2] = value;
		}
		qsortByButtonRoomCatch(list, left, num - 1);
		qsortByButtonRoomCatch(list, num2 + 1, right);
	}

	/// <summary>
	/// Listeners are removed before the fields they use are nulled, because remove_listeners reads
	/// those fields. The lobby event callbacks are dropped last.
	/// </summary>
	private void OnDestroy()
	{
		remove_listeners();
		clear_roomdata_catch();
		mItemCatch = null;
		mTableRootObj = null;
		mTableItemObj = null;
		mSortButton = null;
		mRefreshButton = null;
		mCashierButton = null;
		mHomeButton = null;
		mSearchInput = null;
		mRoomAllLst = null;
		historyStrLst = null;
		mRoomTypeButton = null;
		mRoomTypeButtonS = null;
		mRoomCatchLst = null;
		mItemCatchS = null;
		mTableRootObjS = null;
		mTableItemObjS = null;
		mSortButtonS = null;
		mRefreshButtonS = null;
		mCashierButtonS = null;
		mHomeButtonS = null;
		mSearchInputS = null;
		remove_lobby_callback();
	}

	private void refreash_node()
	{
		if (mItemCatch == null || mRoomCatchLst == null)
		{
			return;
		}
		if (mTableRootObj == null || mTableItemObj == null)
		{
			return;
		}
		// Same window as the S layout. With content at y 500 and rows 50 high, 10 minus 2 gives
		// first index 8, and indices 8 to 20 are drawn.
		int num = (int)((float)((double)mTableRootObj.transform.localPosition.y / (double)mTableItemObj.GetComponent<RectTransform>().sizeDelta.y) - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		for (int i = 0; i < mItemCatch.Length; i++)
		{
			int num3 = mRoomCatchLst.IndexOf(mItemCatch[i].RoomData);
			if ((num3 < num || num3 >= num2 || num3 == -1) && mItemCatch[i].gameObject.activeSelf)
			{
				mItemCatch[i].gameObject.SetActive(false);
			}
		}
		for (int j = ((num >= 0) ? num : 0); j < num2 && j < mRoomCatchLst.Count; j++)
		{
			RoomItem roomItem = mRoomCatchLst[j];
			bool flag = false;
			for (int k = 0; k < mItemCatch.Length; k++)
			{
				if (mItemCatch[k].gameObject.activeSelf && mItemCatch[k].RoomData.roomId == roomItem.roomId)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				continue;
			}
			UIRoom25PageItem uIRoom25PageItem = null;
			for (int l = 0; l < mItemCatch.Length; l++)
			{
				if (!mItemCatch[l].gameObject.activeSelf)
				{
					uIRoom25PageItem = mItemCatch[l];
					break;
				}
			}
			if (!(uIRoom25PageItem == null))
			{
				uIRoom25PageItem.gameObject.name = roomItem.roomId.ToString();
				uIRoom25PageItem.gameObject.SetActive(true);
				// Row j is placed one row height per index below the first row's Y, so the rows
				// stack down the scroll content. SetHighlighted gets true on even rows.
				uIRoom25PageItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * j);
				uIRoom25PageItem.SetData(mGameId, roomItem);
				uIRoom25PageItem.SetHighlighted(j % 2 == 0);
			}
		}
	}

	/// <summary>
	/// Closes the message box whatever the result is.
	/// </summary>
	private void OnMessageBoxResult_notice(enMessageBoxCallBackEvent result)
	{
		UIManager.HidePage(UIManager.MessageBoxPagePath);
	}

	private void refresh_type_click_event()
	{
		for (int i = 0; i < mRoomTypeButton.Count; i++)
		{
			// Each iteration copies the loop index, so every handler keeps its own button. The
			// room type is read from the button's name when it is clicked.
			int index = i;
			mRoomTypeButton[index].onClick.AddListener(delegate
			{
				OnClickRoomType(mRoomTypeButton[index], int.Parse(mRoomTypeButton[index].name));
			});
			mRoomTypeButtonS[index].onClick.AddListener(delegate
			{
				OnClickRoomType(mRoomTypeButtonS[index], int.Parse(mRoomTypeButtonS[index].name));
			});
		}
		mCashierButton.onClick.AddListener(OnClickCashierCallback);
		mCashierButtonS.onClick.AddListener(OnClickCashierCallback);
		for (int j = 0; j < mSortButton.Length; j++)
		{
			int index2 = j;
			mSortButton[index2].onClick.AddListener(delegate
			{
				OnClickSortButton(mSortButton[index2]);
			});
			mSortButtonS[index2].onClick.AddListener(delegate
			{
				OnClickSortButton(mSortButtonS[index2]);
			});
		}
		// Both search fields feed the same filter and the same list, which redraws both layouts.
		mSearchInput.onValueChanged.AddListener(onSearch);
		mRefreshButton.onClick.AddListener(OnClickRefreashRoom);
		mSearchInputS.onValueChanged.AddListener(onSearch);
		mRefreshButtonS.onClick.AddListener(OnClickRefreashRoom);
	}

	/// <summary>
	/// The same subscription runs on every enable. Removing each handler before adding it keeps
	/// exactly one registration. int.Parse throws on a non-numeric id before any listener is
	/// registered. With isSend false, no request or room-list query goes out, but handlers are
	/// still registered and the tips page still opens.
	/// </summary>
	public void OnSafeMessageGameModel(string gameId, bool isSend = true)
	{
		if (isSend)
		{
			SendMessageGameModel();
		}
		adjust_label();
		mGameId = int.Parse(gameId);
		RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(41, lobbySubscribeResponse);
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(41, lobbySubscribeResponse);
		RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(26, OnLobbyWordGame);
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(26, OnLobbyWordGame);
		if (isSend)
		{
			// The first query uses room type -10. The reply's roomType then decides which button
			// is selected.
			sendEnterLobbyMessage(gameId, -10);
		}
		GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
		if (!(gameObject != null))
		{
			return;
		}
		UITipsPage component = gameObject.GetComponent<UITipsPage>();
		if (component != null)
		{
			component.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_ENTER_LOBBY), 2f);
		}
	}

	/// <summary>
	/// data must be a NostrumRoomListEvent. A willShowMessage made only of digits is used as a
	/// GeneralTextId key for localized text, and other text such as "abc" is shown as it is. An
	/// empty result shows no box. Chips come from showJetton without the division by 100 used in
	/// Start. The view is then rebuilt, the sort is reapplied, and event 18 is fired with no data.
	/// </summary>
	private void lobbySubscribeResponse(int msgType, object data)
	{
		NostrumRoomListEvent roomListEvent = (NostrumRoomListEvent)data;
		NostrumProto.SC_SUBS_QUERY_ROOMLIST pQ = roomListEvent.data;
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (pQ.willShowMessage != null && pQ.willShowMessage.Length > 0)
		{
			int result = 0;
			string text;
			if (int.TryParse(pQ.willShowMessage, out result))
			{
				text = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)result);
			}
			else
			{
				text = pQ.willShowMessage;
			}
			if (text != null && text != string.Empty)
			{
				GameObject gameObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
				if (gameObject != null)
				{
					UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
					if (component != null)
					{
						component.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), text, OnMessageBoxResult_notice);
					}
				}
			}
		}
		refreashChips(pQ.showJetton);
		refreash_view(pQ);
		refreash_sortIng();
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(18, null);
	}

	private void OnEnable()
	{
		OnSafeMessageGameModel(mGameId.ToString());
		// OnDisable removes these same method delegates, so each enable and disable cycle leaves
		// exactly one handler on each button.
		mHistory.onClick.AddListener(OnClickHistory);
		mHomeButton.onClick.AddListener(OnClickReturnHome);
		mHomeButtonS.onClick.AddListener(OnClickReturnHome);
	}

	private void OnDisable()
	{
		mHistory.onClick.RemoveListener(OnClickHistory);
		mHomeButton.onClick.RemoveListener(OnClickReturnHome);
		mHomeButtonS.onClick.RemoveListener(OnClickReturnHome);
	}

	private void OnClickReturnHome()
	{
		// Plays the sound and re-logs in only when a UIRoomSlotMachine instance exists. Otherwise
		// the click does nothing.
		if ((bool)UIRoomSlotMachine.GetInstance())
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
			UIRoomSlotMachine.GetInstance().ReLogin();
		}
	}
}
