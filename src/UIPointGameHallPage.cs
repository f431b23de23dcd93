/*
 * Drives a landscape room-lobby page that asks LobbyManager for a game's room list, shows the
 * rooms in a scrolling table, and lets the player filter them by room number and sort them by ID,
 * blind or player count. Room-list replies arrive through GlobalEventNotify and are expanded from
 * comma-and-range strings into RoomInfoItem records in mRoomList. SortRoomList then copies the
 * filtered records into mRoomListCache, orders them and resizes the table. UpdateHallPageDataShow
 * runs every frame and binds a fixed pool of row views to only the visible slice of that cache.
 * Update also re-queries player counts and the jackpot every ten seconds, and those replies patch
 * mRoomList in place.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//图纸大厅界面
public class UIPointGameHallPage : MonoBehaviour
{
	//排序-正常排序方式
	public const int TYPE_SORT_NORMAL = 0;
	//排序-ID从小到大
	public const int TYPE_SORT_ID_UP = 1;
	//排序-ID从大倒小
	public const int TYPE_SORT_ID_DOWN = 2;
	//排序-砝码从小到大
	public const int TYPE_SORT_JETTON_UP = 3;
	//排序-砝码从大到小
	public const int TYPE_SORT_JETTON_DOWN = 4;
	//排序-玩家数从少到多
	public const int TYPE_SORT_PLAYER_UP = 5;
	//排序-玩家数从多到少
	public const int TYPE_SORT_PLAYER_DOWN = 6;

	[SerializeField]
	private Button mHomeButton;
	[SerializeField]
	private Button mQuickStartButton;
	[SerializeField]
	private Button mCashierButton;
	[SerializeField]
	private Button mRoomIDSortButton;
	[SerializeField]
	private Button mRoomChipsSortButton;
	[SerializeField]
	private Button mRoomHumanCountSortButton;
	[SerializeField]
	private Image mRoomIDSortArrow;
	[SerializeField]
	private Image mRoomChipsSortArrow;
	[SerializeField]
	private Image mRoomHumanSortArrow;
	[SerializeField]
	private Button[] mRoomTapArray;
	[SerializeField]
	private GameObject mTableItemObj;
	[SerializeField]
	private GameObject mTableRootObj;
	[SerializeField]
	private ScrollRect mTableScroll;
	[SerializeField]
	private Scrollbar mTableScrollBar;
	[SerializeField]
	private Text mJackpotNameText;
	[SerializeField]
	private Text mJackpotVlaueText;
	[SerializeField]
	private InputField mSearchInputField;

	private GameObject mEscapeMessageBox;

	//当前排序方式
	private int mNowSortType = TYPE_SORT_NORMAL;
	//当前房间列表
	private List<RoomInfoItem> mRoomList = null;
	//当前需要显示的房间列表
	private List<RoomInfoItem> mRoomListCache = new List<RoomInfoItem>();
	//查询房间的孤儿ID
	private int mNowSearchRoomNumber = -1;
	//强控的房间类型
	private int mNowRoomType = 2;
	//排序按钮正常状态颜色
	private Color mOrderButtonNormalColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	//排序按钮不可选状态颜色
	private Color mOrderButtonGrayColor = new Color(200.0f / 255.0f, 200.0f / 255.0f, 200.0f / 255.0f, 128.0f / 255.0f);
	/// <summary>
	/// Fixed pool of row views that are reused as the list scrolls. Element 0's RectTransform
	/// height is used as the row height everywhere, so the array must hold at least one item.
	/// </summary>
	[SerializeField]
	public UIPointGameHallPageItem[] mItemCache = null;
	/// <summary>
	/// Time.time after which Update may send the next player-count and jackpot query. It is pushed
	/// ten seconds ahead on open and after each query.
	/// </summary>
	private float mNextQueryJeackPotTime = 0.0f;
	/// <summary>
	/// Game whose rooms are shown. Start sets it, OpenHallPage can replace it, and each room-list
	/// reply overwrites it with the reply's gameid.
	/// </summary>
	string mGameID;


	//房间信息-小
	public class RoomInfoItem
	{
		//房间ID
		public string roomId = string.Empty;
		/// <summary>
		/// Set from the reply's maxMemberRoomId group index by SetRoomMaxSumNumer, through
		/// maxNumber below; this field itself is not written here.
		/// </summary>
		public int roomMark = 0;
		//房间TOP显示档位
		public int maxNumber = 0;
		//玩家数量
		public int playerNumber = 0;
		//最小买入
		public long minCoin = 0;
		//最大买入
		public long maxCoin = 0;
		//盲注-小
		public int blindLittle = 0;
		//盲注-大
		public int blindBig = 0;
		//显示pre图标
		public bool mShowPre = false;
	}

	/// <summary>
	/// Wires the header buttons and the room-type tabs each time the page becomes active. OnDisable
	/// mirrors every registration so that listeners do not pile up across enable cycles.
	/// </summary>
	void OnEnable()
	{
		mHomeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(BackButtonEvent));
		mQuickStartButton.onClick.AddListener(new UnityEngine.Events.UnityAction(QuickSeatButtonEvent));
		mCashierButton.onClick.AddListener(new UnityEngine.Events.UnityAction(CashierButtonEvent));
		mRoomIDSortButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnIDSortButtonClick));
		mRoomChipsSortButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnChipsSortButtonClick));
		mRoomHumanCountSortButton.onClick.AddListener(new UnityEngine.Events.UnityAction(OnHumanCountSortButtonClick));
		for (int i = 0; i < mRoomTapArray.Length; i++)
		{
			// The tab click handler receives the tab's GameObject, and HandleRoomTapChange reads
			// the tab index from that object's name.
			EventTriggerListener.Get(mRoomTapArray[i].gameObject).onClick += HandleRoomTapChange;
		}
	}
	void OnDisable()
	{
		mHomeButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(BackButtonEvent));
		mQuickStartButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(QuickSeatButtonEvent));
		mCashierButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(CashierButtonEvent));
		mRoomIDSortButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(OnIDSortButtonClick));
		mRoomChipsSortButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(OnChipsSortButtonClick));
		mRoomHumanCountSortButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(OnHumanCountSortButtonClick));
		for (int i = 0; i < mRoomTapArray.Length; i++)
		{
			EventTriggerListener.Get(mRoomTapArray[i].gameObject).onClick -= HandleRoomTapChange;
		}
	}
	/// <summary>
	/// Switches room type when a tab is clicked. The tab GameObject's name must parse as an integer
	/// tab index, otherwise int.Parse throws. The server room type is index + 2, so tab 1 requests
	/// type 3.
	/// </summary>
	void HandleRoomTapChange(GameObject go, PointerEventData eventData)
	{
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);

		int roomType = int.Parse(go.name);
		ChangeRoomTapShow(roomType);
		
		// The sort is reset and the old list is dropped before the new query. Until the reply
		// arrives, sort and search clicks find mRoomList null and do nothing.
		mNowSortType = TYPE_SORT_NORMAL;
		mRoomList = null;
		mNowRoomType = roomType + 2;
		LobbyManager.GetInstance().QueryRoomList(mGameID, roomType + 2);
	}
	void HandleChipsChange(string chips)
	{
		UpdateSearchRoomList();
	}
	//处理搜索框
	void HandleSearchInputField(string str)
	{
		UpdateSearchRoomList();
	}
	//根据搜索框内容刷新房间列表
	void UpdateSearchRoomList()
	{
		if (mRoomList != null)
		{
			string searchText = mSearchInputField.text;
			int searchNumber = -1;
			if (searchText == null || searchText == string.Empty)
			{
				searchNumber = -1;
			}
			else if (int.TryParse(searchText, out searchNumber) == false)
			{
				searchNumber = -1;
			}
			if (searchNumber < 0)
			{
				searchNumber = -1;
			}
			mNowSearchRoomNumber = searchNumber;
			SortRoomList(mNowSortType);
		}
	}
	/// <summary>
	/// Forces landscape before the first frame. Start later allows auto-rotation, but only between
	/// the two landscape orientations.
	/// </summary>
	void Awake()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortraitUpsideDown = false;
	}
    /// <summary>
    /// Unregisters the global room-list and player-count handlers before it goes back, so that
    /// replies arriving after leaving no longer reach this page.
    /// </summary>
    private void BackButtonEvent()
    {
        Debug.Log("返回主界面");
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);

        //注销事件
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_LIST_NOTIFY, QueryRoomListNotify);
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_PLAYER_COUNT_NOTIFY, QueryRoomPlayerCountNotify);
        }
        if (UILobbyForVerticalReal.Ins != null)
        {
            UILobbyForVerticalReal.Ins.BackToLobby();
        }
    }
    /// <summary>
    /// Opens the quick-seat page for the current game. The page's script is null-checked because
    /// ShowPage can return an object without it.
    /// </summary>
    private void QuickSeatButtonEvent()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        Debug.Log("快速开始");

        GameObject obj = UIManager.ShowPage(UIManager.QuickSeatPage_PATH, false);
        if (obj != null)
        {
            UIQuickSeatPage page = obj.GetComponent<UIQuickSeatPage>();
            if (page != null)
            {
                page.OpenQuickSeatPage(mGameID);
            }
        }
    }
    private void CashierButtonEvent()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        Debug.Log("现金兑换");
        // The branch depends on the app identifier and the platform. A non-live identifier or the
        // Windows player uses the standard bank page, and then LoginManager.IsBankRequireRule
        // picks between its vertical and regular variants. The live identifier on other platforms
        // uses the second bank page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            //正常线上版本
            GameObject obj = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (obj != null)
            {
                if (LoginManager.IsBankRequireRule == true)
                {
                    UIBankPageForVertical page = obj.GetComponent<UIBankPageForVertical>();
                    if (page != null)
                        page.OpenBankPage(false, true, string.Empty, false);
                }
                else
                {
                    UIBankPage page = obj.GetComponent<UIBankPage>();
                    if (page != null)
                        page.OpenBankPage(false, true, string.Empty);
                }
            }
        }
        else
        {
            //正式线上版本-终结版
            GameObject obj = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (obj != null)
            {
                UIBankGartaroPage page = obj.GetComponent<UIBankGartaroPage>();
                if (page != null)
                    page.OpenBankPage(false, true, string.Empty);
            }
        }
    }
    /// <summary>
    /// Runs the page's one-time setup. It registers the global handlers, sets the cashier button's
    /// visibility, hides all sort arrows, hooks the search box and fires the first room-list query.
    /// </summary>
    private void Start()
	{
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortraitUpsideDown = false;

		//注册事件
		GlobalEventNotify.GetInstance().RemoveListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_LIST_NOTIFY, QueryRoomListNotify);
		// Each listener is removed before it is added, so it is registered only once even if the
		// page is created again while the notifier keeps the old registration.
		GlobalEventNotify.GetInstance().AddListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_LIST_NOTIFY, QueryRoomListNotify);
		GlobalEventNotify.GetInstance().RemoveListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_PLAYER_COUNT_NOTIFY, QueryRoomPlayerCountNotify);
		GlobalEventNotify.GetInstance().AddListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_PLAYER_COUNT_NOTIFY, QueryRoomPlayerCountNotify);

		// The cashier button shows when LoginManager allows the cashier. An agent user gets it in
		// every case, because the check below can only turn it on.
		if (LoginManager.GetInstance().IsShowCashier())
		{
			mCashierButton.gameObject.SetActive(true);
		}
		else
		{
			mCashierButton.gameObject.SetActive(false);
		}
		if (LoginManager.GetInstance().IsAgentUser())
		{
			mCashierButton.gameObject.SetActive(true);
		}
		Debug.LogError("start");

		mRoomIDSortArrow.gameObject.SetActive(false);
		mRoomChipsSortArrow.gameObject.SetActive(false);
		mRoomHumanSortArrow.gameObject.SetActive(false);
		mSearchInputField.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<string>(HandleSearchInputField));
		mNextQueryJeackPotTime = Time.time + 10.0f;
		mGameID = "5";
		// A tab of -10 highlights the first tab, because ChangeRoomTapShow clamps negative values
		// to 0. It requests room type -8 (-10 + 2). Since mNowRoomType stays negative, Update does
		// not poll player counts until a tab is picked.
		ChangeRoomType("5", -10);
	}
	//打开大厅界面
	public void OpenHallPage(string gameID)
	{
		mRoomIDSortArrow.gameObject.SetActive(false);
		mRoomChipsSortArrow.gameObject.SetActive(false);
		mRoomHumanSortArrow.gameObject.SetActive(false);
		// This hooks HandleChipsChange, which re-runs the search filter just like
		// HandleSearchInputField does, so each call adds one more handler on the same box.
		mSearchInputField.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<string>(HandleChipsChange));
		mNextQueryJeackPotTime = Time.time + 10.0f;
		mGameID = gameID;
		ChangeRoomType(gameID, -10);
		if (LobbyManager.GetInstance().GetCurGameID() == null)
		{
			LobbyManager.GetInstance().SetCurGameID(gameID);
		}
	}
	//切换房间类型并请求房间列表
	void ChangeRoomType(string gameID, int roomTap)
	{
		if (roomTap > mRoomTapArray.Length)
			return;
		ChangeRoomTapShow(roomTap);
		mNowRoomType = roomTap + 2;
		LobbyManager.GetInstance().QueryRoomList(gameID, roomTap + 2);
	}
	//提示框确定按钮
	void EscapeOutButtonButtonEnter(enMessageBoxCallBackEvent result)
	{
		UIManager.HidePage(UIManager.MessageBoxPagePath);
	}
	/// <summary>
	/// 接收到房间列表
	/// </summary>
	void QueryRoomListNotify(int nEventID, object data)
	{
		RoomListEvent ge = (RoomListEvent)data;
		ClientProto.SC_CMD_QUERY_ROOMLIST body = ge.roomData;


		if (body.body.willShowMessage != null && body.body.willShowMessage.Length > 0)
		{
			int langKey = 0;
			string showMessage = string.Empty;
			// A numeric message is taken as a localization key and shown translated. Any other
			// text is shown as it is.
			if (int.TryParse(body.body.willShowMessage, out langKey) == true)
			{
				showMessage = LocManager.GetInstance().GetText((GeneralTextId)langKey);
			}
			else
			{
				showMessage = body.body.willShowMessage;
			}
			if (showMessage != null && showMessage != string.Empty)
			{
				GameObject obj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
				if (obj != null)
				{
					UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
					if (page != null)
					{
						page.SetMsgBox(enMessageBoxType.enMessageBoxType_OK
							, LocManager.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE)
							, showMessage
							, new enMessageBoxCallBack(EscapeOutButtonButtonEnter));
					}
				}
			}
		}

		// mGameID is set from the same reply field that UpdateRoomListComponentData compares
		// against. On this path its game check therefore always passes and the list is rebuilt.
		mGameID = ge.roomData.body.gameid;
		UpdateRoomListComponentData(body);

		if (mRoomList != null)
		{
			//变更房间类型
			ChangeRoomTapShow(body.body.roomType - 2);

			//更新房间列表
			SortRoomList(TYPE_SORT_PLAYER_DOWN);

			//获取JP池信息
			bool haveJp = body.body.haveJackpot;
			long j_value = body.body.jackpotCoin;
			string j_name = body.body.jackpotName;
			if (haveJp)
			{
				mJackpotNameText.text = j_name;
				mJackpotVlaueText.text = NumberFormatter.Format(j_value);
			}
			else
			{
				// Without a jackpot in the reply, fixed literal text is shown in place of the
				// server values.
				mJackpotNameText.text = "Jack Captain";
				mJackpotVlaueText.text = "888,888,888";
			}

			//向左滑动列表
			mTableScroll.horizontalNormalizedPosition = 0.0f;
			//变更玩家金币信息
			LoginManager.GetInstance().SetAllCoin(body.body.allCoin);
			//刷新大厅金额数据
			GlobalEventNotify.GetInstance().FireEvent((int)GameEventFile.EGameEventTypeCore.UPDATE_MONEY, null);
		}
		else
		{
			Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
		}
	}
	/// <summary>
	/// 玩家信息数据
	/// </summary>
	void QueryRoomPlayerCountNotify(int nEventID, object data)
	{
		RoomPlayerCountEvent ge = (RoomPlayerCountEvent)data;
		ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT body = ge.playerCount;
		long j_value = body.body.jackpotCoin;
		// The jackpot value is capped at 999999999 before formatting. A value of 1234567890 is
		// shown as 999999999.
		if (j_value > 999999999)
			j_value = 999999999;

		string jvStr = NumberFormatter.Format(j_value);
		string jrStr = body.body.jackpotName;
		mJackpotNameText.text = jrStr;
		mJackpotVlaueText.text = jvStr;

		//odd玩家数
		UpdateRoomListData(body.body.roomList);
		UpdateRoomListPlayerCount();
	}
	//排序按钮点击,同时通知另一个界面
	void OnIDSortButtonClick()
	{
		HandleIDSortEvent();
		try
		{
			int siblingIndex = transform.GetSiblingIndex();
			transform.parent.GetChild(1 - siblingIndex).SendMessage("HandleIDSortEvent");
		}
		catch (System.Exception e)
		{
			Debug.Log(LogHelper.Format(11, "send message to another script is error " + e.Message));
		}
	}
	/// <summary>
	/// Applies the blind sort here and sends it to the sibling page. The sibling is found the same
	/// way as for the ID sort.
	/// </summary>
	void OnChipsSortButtonClick()
	{
		HandleChipsSortEvent();
		try
		{
			int siblingIndex = transform.GetSiblingIndex();
			transform.parent.GetChild(1 - siblingIndex).SendMessage("HandleChipsSortEvent");
		}
		catch (System.Exception e)
		{
			Debug.Log(LogHelper.Format(11, "send message to another script is error " + e.Message));
		}
	}
	/// <summary>
	/// Applies the player-count sort here and sends it to the sibling page. The sibling is found
	/// the same way as for the ID sort.
	/// </summary>
	void OnHumanCountSortButtonClick()
	{
		HandleHumanCountSortEvent();
		try
		{
			int siblingIndex = transform.GetSiblingIndex();
			transform.parent.GetChild(1 - siblingIndex).SendMessage("HandleHumanCountSortEvent");
		}
		catch (System.Exception e)
		{
			Debug.Log(LogHelper.Format(11, "send message to another script is error " + e.Message));
		}
	}
	//排序按钮相应
	void HandleIDSortEvent()
	{
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        int newSortType = HandleSameSortTypeEvent(TYPE_SORT_ID_UP);
		if (mRoomList != null)
		{
			SortRoomList(newSortType);
		}
		Debug.Log("ID排序");
	}
	void HandleChipsSortEvent()
	{
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        int newSortType = HandleSameSortTypeEvent(TYPE_SORT_JETTON_UP);
		if (mRoomList != null)
		{
			SortRoomList(newSortType);
		}
		Debug.Log("砝码排序");
	}
	void HandleHumanCountSortEvent()
	{
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        int newSortType = HandleSameSortTypeEvent(TYPE_SORT_PLAYER_UP);
		if (mRoomList != null)
		{
			SortRoomList(newSortType);
		}
		Debug.Log("人数排序");
	}

	/// <summary>
	/// Turns a button's ascending type into the sort to apply. Clicking the active ascending sort
	/// flips it to descending, and any other state gives ascending. For ID, the default NORMAL
	/// order also counts as ascending, so the first ID click gives ID_DOWN. For chips, clicking
	/// while in JETTON_UP gives JETTON_DOWN, and clicking again gives JETTON_UP.
	/// </summary>
	int HandleSameSortTypeEvent(int sortType)
	{
		switch (sortType)
		{
			case TYPE_SORT_ID_UP:
				{
					if (mNowSortType == sortType || mNowSortType == TYPE_SORT_NORMAL)
					{
						return TYPE_SORT_ID_DOWN;
					}
				}
				break;
			case TYPE_SORT_JETTON_UP:
				{
					if (mNowSortType == sortType)
					{
						return TYPE_SORT_JETTON_DOWN;
					}
				}
				break;
			case TYPE_SORT_PLAYER_UP:
				{
					if (mNowSortType == sortType)
					{
						return TYPE_SORT_PLAYER_DOWN;
					}
				}
				break;
		}
		return sortType;
	}

	/// <summary>
	/// 排序房间列表
	/// </summary>
	void SortRoomList(int sortType)
	{
		mNowSortType = sortType;
		ChangeOrderButtonShow();

		mRoomListCache.Clear();
		if (mRoomList != null)
		{
			for (int i = 0; i < mRoomList.Count; i++)
			{
				bool isCanAdd = false;
				if (mNowSearchRoomNumber == -1)
				{
					isCanAdd = true;
				}
				else
				{
					// The search is a suffix match. Searching 12 keeps rooms "12", "112" and "212"
					// but not "120".
					if (mRoomList[i].roomId.EndsWith(mNowSearchRoomNumber.ToString()))
					{
						isCanAdd = true;
					}
				}
				if (isCanAdd == true)
				{
					mRoomListCache.Add(mRoomList[i]);
				}
			}
			// NORMAL and ID_UP keep the order in which the server listed the rooms. No sort is
			// applied for them.
			if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
			{

			}
			else if (mNowSortType == TYPE_SORT_ID_DOWN)
			{
				// Room IDs are parsed as integers, so every roomId must be numeric, or sorting
				// throws.
				mRoomListCache.Sort(delegate (RoomInfoItem a, RoomInfoItem b)
				{
					return int.Parse(b.roomId) - int.Parse(a.roomId);
				});
			}
			else if (mNowSortType == TYPE_SORT_JETTON_UP)
			{
				// Blind sorts and player sorts break ties by room ID ascending in both directions.
				// Only the primary key is reversed for the descending sorts.
				mRoomListCache.Sort(delegate (RoomInfoItem a, RoomInfoItem b)
				{
					if (a.blindLittle == b.blindLittle)
					{
						return int.Parse(a.roomId) - int.Parse(b.roomId);
					}
					return a.blindLittle - b.blindLittle;
				});
			}
			else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
			{
				mRoomListCache.Sort(delegate (RoomInfoItem a, RoomInfoItem b)
				{
					if (a.blindLittle == b.blindLittle)
					{
						return int.Parse(a.roomId) - int.Parse(b.roomId);
					}
					return b.blindLittle - a.blindLittle;
				});
			}
			else if (mNowSortType == TYPE_SORT_PLAYER_UP)
			{
				mRoomListCache.Sort(delegate (RoomInfoItem a, RoomInfoItem b)
				{
					if (a.playerNumber == b.playerNumber)
					{
						return int.Parse(a.roomId) - int.Parse(b.roomId);
					}
					return a.playerNumber - b.playerNumber;
				});
			}
			else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
			{
				mRoomListCache.Sort(delegate (RoomInfoItem a, RoomInfoItem b)
				{
					if (a.playerNumber == b.playerNumber)
					{
						return int.Parse(a.roomId) - int.Parse(b.roomId);
					}
					return b.playerNumber - a.playerNumber;
				});
			}

			//更新大小
			Vector2 curSize = mTableRootObj.GetComponent<RectTransform>().sizeDelta;
			// The content height is the number of rows times the row height. For example, 30 rooms
			// with a 100-unit row make a 3000-unit-tall table.
			curSize.y = mRoomListCache.Count * mItemCache[0].GetComponent<RectTransform>().sizeDelta.y;
			mTableRootObj.GetComponent<RectTransform>().sizeDelta = curSize;

			// The table scrolls back to the top, and every pooled row is hidden so that
			// UpdateHallPageDataShow rebinds the rows from scratch.
			mTableRootObj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
			for (int i = 0; i < mItemCache.Length; i++)
			{
				mItemCache[i].gameObject.SetActive(false);
			}
			UpdateHallPageDataShow();
		}
		else
		{
			Debug.Log("roomList is null");
		}
	}

	/// <summary>
	/// Binds pooled rows to the visible slice of mRoomListCache. Update calls it every frame. The
	/// window starts two rows above the scroll position and spans 14 rows. With a scroll offset of
	/// 450 and rows 100 high, that is indexes 2 to 15. Rows whose room falls outside the window are
	/// hidden. Each room in the window that has no active row takes the first inactive pooled row.
	/// When the pool is exhausted, that room stays undrawn until a row frees up.
	/// </summary>
	public void UpdateHallPageDataShow()
	{
		int beginIndex = 0;
		//获得UI物体的位置可以计算 哪些节点已经离开可视范围,0为初始状态 index=0------position<=0 sizedelta=0  一次递增
		float itemHeight = mItemCache[0].gameObject.GetComponent<RectTransform>().sizeDelta.y;
		// Both operands are cast to int before dividing, so this is integer division. A 450 offset
		// over a 100.5 height gives 450 / 100 = 4, minus 2 = 2.
		beginIndex = (int)mTableRootObj.GetComponent<RectTransform>().anchoredPosition.y / (int)itemHeight - 2;

		//得到可能出现可视范围的开始索引
		int endIndex = beginIndex + 14;

		//循环测试每个UI物体是否需要被隐藏
		for (int i = 0; i < mItemCache.Length; i++)
		{
			if (mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) < beginIndex || mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) >= endIndex)
			{
				mItemCache[i].gameObject.SetActive(false);
			}
		}
		UIPointGameHallPageItem item = null;
		RoomInfoItem vItem = null;
		for (int i = (beginIndex < 0 ? 0 : beginIndex); i < mRoomListCache.Count && i < endIndex; ++i)
		{
			vItem = mRoomListCache[i];
			bool isFindSomeOne = false;
			for (int j = 0; j < mItemCache.Length; j++)
			{
				if (mItemCache[j].gameObject.activeSelf == true)
				{
					if (mItemCache[j].mFixRoomInfo.Equals(vItem))
					{
						isFindSomeOne = true;
					}
				}
			}
			if (!isFindSomeOne)
			{
				item = null;
				//寻找可循环利用的物体
				for (int j = 0; j < mItemCache.Length; j++)
				{
					if (mItemCache[j].gameObject.activeSelf == false)
					{
						item = mItemCache[j];
						break;
					}
				}
				if (item != null)
				{
					item.gameObject.name = vItem.roomId;
					item.gameObject.SetActive(true);
					Vector2 ap = Vector2.zero;
					// Rows hang downward from the content's top, so index 3 with 100-unit rows
					// sits at y = -300.
					ap.y = -(i * itemHeight);
					item.GetComponent<UnityEngine.RectTransform>().anchoredPosition = ap;
					// The row object is renamed to its room ID before Init hands the room data to
					// the pooled item.
					item.Init(mGameID, vItem);//更新物体数据(新位置)
				}
			}
		}
	}

	//改变排序按钮状态
	void ChangeOrderButtonShow()
	{
		ColorBlock _ColorBlock = new ColorBlock();
		_ColorBlock = mRoomIDSortButton.colors;
		_ColorBlock.normalColor = mOrderButtonNormalColor;
		ColorBlock _ColorBlock2 = new ColorBlock();
		_ColorBlock2 = mRoomIDSortButton.colors;
		_ColorBlock2.normalColor = mOrderButtonGrayColor;
		if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
		{
			mRoomIDSortButton.colors = _ColorBlock;
			mRoomChipsSortButton.colors = _ColorBlock2;
			mRoomHumanCountSortButton.colors = _ColorBlock2;

			mRoomIDSortArrow.gameObject.SetActive(true);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}
		else if (mNowSortType == TYPE_SORT_ID_DOWN)
		{
			mRoomIDSortButton.colors = _ColorBlock;
			mRoomChipsSortButton.colors = _ColorBlock2;
			mRoomHumanCountSortButton.colors = _ColorBlock2;

			mRoomIDSortArrow.gameObject.SetActive(true);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(180.0f, 0.0f, 0.0f);
		}
		else if (mNowSortType == TYPE_SORT_JETTON_UP)
		{
			mRoomIDSortButton.colors = _ColorBlock2;
			mRoomChipsSortButton.colors = _ColorBlock;
			mRoomHumanCountSortButton.colors = _ColorBlock2;

			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(true);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}
		else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
		{
			mRoomIDSortButton.colors = _ColorBlock2;
			mRoomChipsSortButton.colors = _ColorBlock;
			mRoomHumanCountSortButton.colors = _ColorBlock2;

			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(true);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(180.0f, 0.0f, 0.0f);
		}
		else if (mNowSortType == TYPE_SORT_PLAYER_UP)
		{
			mRoomIDSortButton.colors = _ColorBlock2;
			mRoomChipsSortButton.colors = _ColorBlock2;
			mRoomHumanCountSortButton.colors = _ColorBlock;

			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(true);
			mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}
		else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
		{
			mRoomIDSortButton.colors = _ColorBlock2;
			mRoomChipsSortButton.colors = _ColorBlock2;
			mRoomHumanCountSortButton.colors = _ColorBlock;

			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(true);
			mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(180.0f, 0.0f, 0.0f);
		}
	}
	//改变房间类型按钮状态
	void ChangeRoomTapShow(int type)
	{
		GameObject _Object;
		for (int i = 0; i < mRoomTapArray.Length; i++)
		{
			_Object = mRoomTapArray[i].transform.Find("Image").gameObject;
			if (_Object != null)
			{
				_Object.SetActive(false);
			}
			Transform _TransText = mRoomTapArray[i].transform.Find("Text");
			if (_TransText != null)
			{
				Text _txtText = _TransText.GetComponent<Text>();
				if (_txtText != null)
				{
					_txtText.color = Color.black;
				}
			}
		}
		//变更选中状态
		_Object = mRoomTapArray[type < 0 ? 0 : type].transform.Find("Image").gameObject;
		if (_Object != null)
		{
			_Object.SetActive(true);
		}
		GameObject _textObject = mRoomTapArray[type < 0 ? 0 : type].transform.Find("Text").gameObject;
		if (_textObject != null)
		{
			Text _txtText = _textObject.GetComponent<Text>();
			if (_txtText != null)
			{
				_txtText.color = Color.white;
			}
		}
	}
	//更新房间List数据
	void UpdateRoomListComponentData(ClientProto.SC_CMD_QUERY_ROOMLIST body)
	{
		if (mGameID == body.body.gameid)
		{
			ClientProto.RoomList roomList = body.body.roomList;

			//挂外面
			string[] arrayValue = roomList.roomId.Split(',');
			mRoomList = new List<RoomInfoItem>();
			for (int i = 0; i < arrayValue.Length; i++)
			{
				if (arrayValue[i] == null || arrayValue[i] == string.Empty)
					continue;
				if (arrayValue[i].IndexOf("-") >= 0)
				{
					string[] arrayValuePost = arrayValue[i].Split('-');
					for (int j = int.Parse(arrayValuePost[0]); j <= int.Parse(arrayValuePost[1]); j++)
					{
						RoomInfoItem item = new RoomInfoItem();
						item.roomId = j.ToString();
						mRoomList.Add(item);
					}
				}
				else
				{
					RoomInfoItem item = new RoomInfoItem();
					item.roomId = arrayValue[i];
					mRoomList.Add(item);
				}
			}

			//要显示pre图标的房间
			arrayValue = roomList.fastRoom.Split(',');
			for (int i = 0; i < arrayValue.Length; i++)
			{
				if (arrayValue[i] == null || arrayValue[i] == string.Empty)
					continue;
				if (arrayValue[i].IndexOf("-") >= 0)
				{
					string[] arrayValuePost = arrayValue[i].Split('-');
					for (int j = int.Parse(arrayValuePost[0]); j <= int.Parse(arrayValuePost[1]); j++)
					{
						SetIsNeedShowPreByMark(j.ToString());
					}
				}
				else
				{
					SetIsNeedShowPreByMark(arrayValue[i]);
				}
			}



			// Each maxMemberRoomId entry is one group, and its array index becomes the room's
			// maxNumber. Rooms in entry 2 get maxNumber 2.
			for (int i = 0; i < body.body.roomList.maxMemberRoomId.Length; i++)
			{
				string[] v_value = body.body.roomList.maxMemberRoomId[i].Split(',');
				for (int a = 0; a < v_value.Length; a++)
				{
					if (v_value[a] == null || v_value[a] == string.Empty)
						continue;
					if (v_value[a].IndexOf("-") >= 0)
					{
						string[] v_item = v_value[a].Split('-');
						for (int y = int.Parse(v_item[0]); y <= int.Parse(v_item[1]); y++)
						{
							SetRoomMaxSumNumer(y.ToString(), i);
						}
					}
					else
					{
						SetRoomMaxSumNumer(v_value[a], i);
					}
				}
			}

			//挂房间玩家数量
			UpdateRoomListData(body.body.playerCount);

			//盲注，买入
			for (int c = 0; c < body.body.roomList.minMax.Length; c++)
			{
				string[] v_valC = body.body.roomList.minMax[c].room.Split(',');
				for (int s = 0; s < v_valC.Length; s++)
				{
					if (v_valC[s] == null || v_valC[s] == string.Empty)
						continue;
					if (v_valC[s].IndexOf("-") >= 0)
					{
						string[] arrayValuePost = v_valC[s].Split('-');
						for (int j = int.Parse(arrayValuePost[0]); j <= int.Parse(arrayValuePost[1]); j++)
						{
							SetRoomMinMaxCoin(j.ToString(), body.body.roomList.minMax[c].min, body.body.roomList.minMax[c].max);
						}
					}
					else
					{
						SetRoomMinMaxCoin(v_valC[s], body.body.roomList.minMax[c].min, body.body.roomList.minMax[c].max);
					}
				}
			}

			//盲注数据
			for (int b = 0; b < body.body.roomList.blind.Length; b++)
			{
				string[] v_valB = body.body.roomList.blind[b].room.Split(',');
				for (int s = 0; s < v_valB.Length; s++)
				{
					if (v_valB[s] == null || v_valB[s] == string.Empty)
						continue;
					if (v_valB[s].IndexOf("-") >= 0)
					{
						string[] arrayValuePost = v_valB[s].Split('-');
						for (int j = int.Parse(arrayValuePost[0]); j <= int.Parse(arrayValuePost[1]); j++)
						{
							SetRoomSmallBigBling(j.ToString(), body.body.roomList.blind[b].small, body.body.roomList.blind[b].big);
						}
					}
					else
					{
						SetRoomSmallBigBling(v_valB[s], body.body.roomList.blind[b].small, body.body.roomList.blind[b].big);
					}
				}
			}
		}
	}
	//更新房间List人数数据
	void UpdateRoomListPlayerCount()
	{
		for (int i = 0; i < mTableRootObj.transform.childCount; i++)
		{
			UIPointGameHallPageItem item = mTableRootObj.transform.GetChild(i).GetComponent<UIPointGameHallPageItem>();
			if (item.gameObject.activeSelf == true)
			{
				item.RefreshMemberCount();
			}
		}
	}
	//更新-玩家数量
	void UpdateRoomListData(ClientProto.RoomPlayerCount count)
	{
		if (count == null || count.count == null)
			return;

		string[] streamPlayerCountArray = count.count.Split(',');
		int countStratPosition = int.Parse(count.startRoomId);
		for (int i = int.Parse(count.startRoomId); i < int.Parse(count.startRoomId) + streamPlayerCountArray.Length; i++)
		{
			if (streamPlayerCountArray[i - countStratPosition] == null || streamPlayerCountArray[i - countStratPosition] == string.Empty)
				SetRoomPlayerCount(i.ToString(), 0);
			else
				SetRoomPlayerCount(i.ToString(), int.Parse(streamPlayerCountArray[i - countStratPosition]));
		}
	}
	//设置玩家数量
	void SetRoomPlayerCount(string roomID, int count)
	{
		if (mRoomList != null)
		{
			for (int i = 0; i < mRoomList.Count; i++)
			{
				if (mRoomList[i].roomId == roomID)
				{
					mRoomList[i].playerNumber = count;
					return;
				}
			}
		}
	}
	//盲注
	void SetRoomSmallBigBling(string roomID, int small, int big)
	{
		for (int i = 0; i < mRoomList.Count; i++)
		{
			if (mRoomList[i].roomId == roomID)
			{
				mRoomList[i].blindLittle = small;
				mRoomList[i].blindBig = big;
				return;
			}
		}
	}
	//买入
	void SetRoomMinMaxCoin(string roomID, long min, long max)
	{
		for (int i = 0; i < mRoomList.Count; i++)
		{
			if (mRoomList[i].roomId == roomID)
			{
				mRoomList[i].minCoin = min;
				mRoomList[i].maxCoin = max;
				return;
			}
		}
	}
	//设置只有判断房间状态是否为每日重置图标
	void SetIsNeedShowPreByMark(string roomID)
	{
		for (int i = 0; i < mRoomList.Count; i++)
		{
			if (mRoomList[i].roomId == roomID)
			{
				mRoomList[i].mShowPre = true;
				break;
			}
		}
	}
	//设置房间TOP显示数量
	void SetRoomMaxSumNumer(string roomID, int mark)
	{
		for (int i = 0; i < mRoomList.Count; i++)
		{
			if (mRoomList[i].roomId == roomID)
			{
				mRoomList[i].maxNumber = mark;
				return;
			}
		}
	}



	/// <summary>
	/// Drops both global handlers, releases the serialized references and then re-enables every
	/// screen orientation, including portrait, for the pages that come after it.
	/// </summary>
	void OnDestroy()
	{
		if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
		{
			GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_LIST_NOTIFY, QueryRoomListNotify);
			GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)GameEventFile.EGameEventTypeCore.QUERY_ROOM_PLAYER_COUNT_NOTIFY, QueryRoomPlayerCountNotify);
		}

		mHomeButton = null;
		mQuickStartButton = null;
		mCashierButton = null;
		mRoomIDSortButton = null;
		mRoomChipsSortButton = null;
		mRoomHumanCountSortButton = null;
		mRoomTapArray = null;
		mTableItemObj = null;
		mTableRootObj = null;
		mJackpotNameText = null;
		mJackpotVlaueText = null;
		mSearchInputField = null;

		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToPortrait = true;
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortraitUpsideDown = true;
	}

	/// <summary>
	/// The poll runs only when the object's name does not end in "v" and a non-negative room type
	/// is selected. Row binding runs every frame no matter what, so that scrolling always shows the
	/// rows.
	/// </summary>
	void Update()
	{
		//此处必须是必须为大厅界面
		//竖屏不轮训JP池数据

		if (!this.gameObject.name.EndsWith("v"))
		{
			if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0)
			{
				mNextQueryJeackPotTime = Time.time + 10.0f;
				LobbyManager.GetInstance().QueryRoomPlayerCount(mGameID, (ClientProto.RoomType)mNowRoomType);
			}
		}
		UpdateHallPageDataShow();
	}
}
