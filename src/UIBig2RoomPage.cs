/*
 * Drives a room-list lobby page that has two copies of every control: one laid out for landscape
 * and one, with names ending in S, for portrait. Update shows one copy per frame, based on screen
 * aspect. Room data arrives through GlobalEventNotify callbacks that OpenRoomPage registers.
 * SetRoomList copies it into mRoomList. ShowRoomListWithSortType filters that list by the searched
 * room number into mRoomListCache, sorts it and resizes both scroll contents. UpdateRoomItem and
 * UpdateRoomItemS then run every frame, placing a small pool of item objects over only the part of
 * mRoomListCache near the scroll position. Sort buttons, category tabs and the search fields all
 * feed back into that same rebuild path.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIBig2RoomPage : MonoBehaviour
{
    #region 事件绑定与释放
    /// <summary>
    /// Called from OnEnable and undone by UnBindEvent in OnDisable, so handlers live only while the
    /// page is active. Both layouts share the same handlers, so a press in either copy does the
    /// same thing.
    /// </summary>
    void BindEvent()
    {
        mHomeButton.onClick.AddListener(HandleHomeButtonEvent);
        mQuickStartButton.onClick.AddListener(HandleQuickStartButtonEvent);
        mCashierButton.onClick.AddListener(HandleCashierButtonEvent);

        mRoomIDSortButton.onClick.AddListener(HandleIDSortEvent);
        mRoomChipsSortButton.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortEvent);

        mHomeButtonS.onClick.AddListener(HandleHomeButtonEvent);
        mQuickStartButtonS.onClick.AddListener(HandleQuickStartButtonEvent);
        mCashierButtonS.onClick.AddListener(HandleCashierButtonEvent);

        mRoomIDSortButtonS.onClick.AddListener(HandleIDSortEvent);
        mRoomChipsSortButtonS.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButtonS.onClick.AddListener(HandleHumanCountSortEvent);

        // Only mRoomTapArray's length is checked, but mRoomTapArrayS is indexed with the same i,
        // so the portrait tab array must be at least as long as the landscape one.
        for (int i = 0; i < mRoomTapArray.Length; ++i)
        {
            EventTriggerListener.Get(mRoomTapArray[i].gameObject).onClick += HandleGameRoomTapEvent;
            EventTriggerListener.Get(mRoomTapArrayS[i].gameObject).onClick += HandleGameRoomTapEvent;
        }
    }

    /// <summary>
    /// Must mirror BindEvent exactly: any listener added there and not removed here would fire
    /// twice after the page is disabled and re-enabled.
    /// </summary>
    void UnBindEvent()
    {
        mHomeButton.onClick.RemoveListener(HandleHomeButtonEvent);
        mQuickStartButton.onClick.RemoveListener(HandleQuickStartButtonEvent);
        mCashierButton.onClick.RemoveListener(HandleCashierButtonEvent);

        mRoomIDSortButton.onClick.RemoveListener(HandleIDSortEvent);
        mRoomChipsSortButton.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortEvent);

        mHomeButtonS.onClick.RemoveListener(HandleHomeButtonEvent);
        mQuickStartButtonS.onClick.RemoveListener(HandleQuickStartButtonEvent);
        mCashierButtonS.onClick.RemoveListener(HandleCashierButtonEvent);

        mRoomIDSortButtonS.onClick.RemoveListener(HandleIDSortEvent);
        mRoomChipsSortButtonS.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButtonS.onClick.RemoveListener(HandleHumanCountSortEvent);

        for (int i = 0; i < mRoomTapArray.Length; ++i)
        {
            EventTriggerListener.Get(mRoomTapArray[i].gameObject).onClick -= HandleGameRoomTapEvent;
            EventTriggerListener.Get(mRoomTapArrayS[i].gameObject).onClick -= HandleGameRoomTapEvent;
        }
    }
    #endregion
    #region Events
    /// <summary>
    /// 返回主界面
    /// </summary>
    void HandleHomeButtonEvent()
    {
        Debug.Log("返回主界面");
        // 播放音效
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);

        // Uses the non-creating accessor so leaving the page does not create a notifier that does
        // not exist. The room-list handler is removed under the literal id 1 rather than the
        // eFree14List id used when it was added.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(1, _ReceiveRoomListCallback);
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)LoginEvent.eFree14RoomDetail, _ReceiveDetailCallback);
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)LoginEvent.eMoneyChange, _PushMoneyChangeCallback);
        }

        // Listeners are dropped before navigating away, so no late room-list, detail or money
        // callback reaches this page after the lobby takes over.
        UILobbyForVerticalReal.Ins.BackToLobby();
    }

    /// <summary>
    /// 快速开始
    /// </summary>
    void HandleQuickStartButtonEvent()
    {
        // 播放音效
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);

        Debug.Log("快速开始");
        // The seat page is opened for the current mGameID. If the page or its component cannot be
        // found, the click only plays the sound and logs.
        UnityEngine.GameObject obj = UIManager.ShowPage(UIManager.BIG2_SEAT_PATH, false);
        if (obj != null)
        {
            UIGame14SeatPage script = obj.GetComponent<UIGame14SeatPage>();
            if (script != null)
            {
                script.OpenQuickSeatPage(mGameID);
            }
        }
    }

    /// <summary>
    /// 现金兑换
    /// </summary>
    void HandleCashierButtonEvent()
    {
        // 播放音效
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);

        Debug.Log("现金兑换");

        // 不是国内版包打开钱包页面
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID ||
            Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject obj = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (obj != null)
            {
                UIBankPage script = obj.GetComponent<UIBankPage>();
                if (script != null)
                {
                    script.OpenBankPage(false, true, string.Empty);
                }
            }
        }
        else // 国内版钱包页面
        {
            GameObject obj = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (obj != null)
            {
                UIBankGartaroPage script = obj.GetComponent<UIBankGartaroPage>();
                if (script != null)
                {
                    script.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }
    /// <summary>
    /// 砝码排序
    /// </summary>
    void HandleChipsSortEvent()
    {
        // 播放音效
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);

        // GetSortSequence turns a press into a toggle. For example, pressing chips while already
        // sorted by ascending chips (3) gives 4; pressing it from any other sort gives 3.
        int type = GetSortSequence(3);
        // Always true as the field is initialised and never reassigned here, so the list is
        // rebuilt on every press, even when it is still empty.
        if (mRoomList != null)
        {
            ShowRoomListWithSortType(type);
        }

        Debug.Log("砝码排序");
    }
    /// <summary>
    /// ID排序
    /// </summary>
    void HandleIDSortEvent()
    {
        // 播放音效
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);

        int type = GetSortSequence(1);
        if (mRoomList != null)
        {
            ShowRoomListWithSortType(type);
        }

        Debug.Log("ID排序");
    }

    /// <summary>
    /// 人数排序
    /// </summary>
    void HandleHumanCountSortEvent()
    {
        // 播放音效
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);

        // A first press sorts by ascending player count (5); a second press on the same button
        // switches to descending (6).
        int type = GetSortSequence(5);
        if (mRoomList != null)
        {
            ShowRoomListWithSortType(type);
        }

        Debug.Log("人数排序");
    }
    #endregion

    #region 变量
    /// <summary>
    /// Fields without the S suffix belong to the landscape layout under horizontalRoot, whose table
    /// scrolls horizontally.
    /// </summary>
    [SerializeField]
    Button mHomeButton;                             //返回主界面的按钮
    [SerializeField]
    Button mQuickStartButton;                       //快速开始的按钮
    [SerializeField]
    Button mCashierButton;                          //现金兑换按钮

    [SerializeField]
    Button mRoomIDSortButton;                       //ID排序按钮
    [SerializeField]
    Button mRoomChipsSortButton;                    //砝码排序按钮
    [SerializeField]
    Button mRoomHumanCountSortButton;               //人数排序按钮
    [SerializeField]
    Image mRoomIDSortArrow;                         //ID排序标识
    [SerializeField]
    Image mRoomChipsSortArrow;					    //砝码排序标识
    [SerializeField]
    Image mRoomHumanSortArrow;					    //人数排序标识

    /// <summary>
    /// Each tab's GameObject name must parse as an integer tab index, because
    /// HandleGameRoomTapEvent calls int.Parse on it.
    /// </summary>
    [SerializeField]
    Button[] mRoomTapArray;                         //房间分类按钮

    [SerializeField]
    GameObject mTableItemObj;                       //桌子的组件
    [SerializeField]
    GameObject mTableRootObj;                       //桌子的根节点

    [SerializeField]
    ScrollRect mTableScroll;                        //桌子的滚动条
    [SerializeField]
    InputField mSearchInputField;                   //房间号搜索

    /// <summary>
    /// The item pool for the landscape table. UpdateRoomItem activates and repositions these items
    /// instead of instantiating one per room, so at most this many rooms are visible at once.
    /// </summary>
    [SerializeField]
    public UIBig2RoomPageItem[] mItemCache;         //桌子预制体缓存

    /// <summary>
    /// The S copies mirror the fields above and are driven in the portrait branch of Update, where
    /// the table scrolls vertically.
    /// </summary>
    [SerializeField]
    Button mHomeButtonS;                             //返回主界面的按钮
    [SerializeField]
    Button mQuickStartButtonS;                       //快速开始的按钮
    [SerializeField]
    Button mCashierButtonS;                          //现金兑换按钮

    [SerializeField]
    Button mRoomIDSortButtonS;                       //ID排序按钮
    [SerializeField]
    Button mRoomChipsSortButtonS;                    //砝码排序按钮
    [SerializeField]
    Button mRoomHumanCountSortButtonS;               //人数排序按钮
    [SerializeField]
    Image mRoomIDSortArrowS;                         //ID排序标识
    [SerializeField]
    Image mRoomChipsSortArrowS;					    //砝码排序标识
    [SerializeField]
    Image mRoomHumanSortArrowS;					    //人数排序标识

    [SerializeField]
    Button[] mRoomTapArrayS;                         //房间分类按钮

    [SerializeField]
    GameObject mTableItemObjS;                       //桌子的组件
    [SerializeField]
    GameObject mTableRootObjS;                       //桌子的根节点

    [SerializeField]
    ScrollRect mTableScrollS;                        //桌子的滚动条
    [SerializeField]
    InputField mSearchInputFieldS;                   //房间号搜索

    /// <summary>
    /// Portrait pool. RefreshDetail and ShowRoomListWithSortType index it with mItemCache's
    /// indices, so it must be at least as long as mItemCache.
    /// </summary>
    [SerializeField]
    public UIBig2RoomPageItem[] mItemCacheS;         //桌子预制体缓存

    /// <summary>
    /// Update sets one of these two roots to a zero Y scale to hide it, instead of deactivating it,
    /// so both layouts keep running their per-frame item updates.
    /// </summary>
    [SerializeField]
    GameObject horizontalRoot;
    [SerializeField]
    GameObject verticalRoot;

    GameObject mEscapeMessageBox;                   //退出消息框
    /// <summary>
    /// Holds one of the TYPE_SORT_* values. It is read by GetSortSequence, SortRoomList and both
    /// SetRoomButtonImage methods.
    /// </summary>
    int mNowSortType;                               //当前排序类型
    /// <summary>
    /// 当前搜索的房间号
    /// </summary>
    private int mNowSearchRoomNumber = -1;

    /// <summary>
    /// Odd values are ascending and even values are descending. Each pair shares one button, and
    /// GetSortSequence flips within a pair.
    /// </summary>
    public const int TYPE_SORT_NORMAL = 0;        //正常排序
    public const int TYPE_SORT_ID_UP = 1;       //ID 升序
    public const int TYPE_SORT_ID_DOWN = 2;     //ID 降序
    public const int TYPE_SORT_JETTON_UP = 3;    //筹码 升序
    public const int TYPE_SORT_JETTON_DOWN = 4;  //筹码 降序
    public const int TYPE_SORT_PLAYER_UP = 5;   //玩家数量 升序  
    public const int TYPE_SORT_PLAYER_DOWN = 6;  //玩家数量 降序

    /// <summary>
    /// Records which layout's scroll position was last copied to the other. True means the portrait
    /// position is current, and the next landscape frame must copy it to the landscape scroll.
    /// </summary>
    bool heng;

    /// <summary>
    /// A Time.time deadline. Update refreshes the lobby panel when it passes, then pushes it 10
    /// seconds ahead.
    /// </summary>
    float mNextQueryJeackPotTime;

    /// <summary>
    /// IndexOf and Equals on this struct use default value-type equality, which compares every
    /// field. The two arrays are compared by reference, so a room rebuilt from a new message never
    /// equals an item's stored copy.
    /// </summary>
    public struct RoomInfo_t
    {
        public int gameType;            //游戏类型
        public int roomId;              //房间号
        public int blind;               //盲注
        public int playerCount;         //玩家数量
        public bool fast;               //快速场
        public int[] playerIcon;        //玩家头像列表
        public string[] playerName;     //玩家名字列表
    };
    List<RoomInfo_t> mRoomList = new List<RoomInfo_t>();
    /// <summary>
    /// Holds the filtered and sorted view that the item pools display. An item's position in the
    /// table is its index here.
    /// </summary>
    List<RoomInfo_t> mRoomListCache = new List<RoomInfo_t>();       //根据筛选条件筛选后的数据
    string mGameID;
    int roomType;
    /// <summary>
    /// 当前房间类型
    /// </summary>
    int mNowRoomType = 2;

    //排序按钮标色
    private Color mOrderButtonNormalColor = new Color(1, 1, 1, 1);
    /// <summary>
    /// This is a mid grey at about half opacity, used as the normalColor of the sort buttons that
    /// are not active.
    /// </summary>
    private Color mOrderButtonGrayColor = new Color(200 / 255.0f, 200 / 255.0f, 200 / 255.0f, 128 / 255.0f);
    //排序按钮文字位置
    private Vector3 buttonTextPos = new Vector3(0, 7, 0);

    /// <summary>
    /// Holds the last search text read from either input field, so the two fields can be kept in
    /// sync.
    /// </summary>
    string text1 = string.Empty;

    #endregion
    #region 函数

    void Awake()
    {
    }

    /// <summary>
    /// Reads mGameID and roomType, which are null and 0 unless OpenRoomPage ran first. The page
    /// therefore expects OpenRoomPage to be called before its first frame.
    /// </summary>
    void Start()
    {
        // 初始化现金兑换按钮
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

        // Marks the portrait scroll position as current, so the first landscape frame copies it
        // across.
        heng = true;

        Debug.LogError("向服务器发送房间列表协议 这是在Start中");
        SendRoomListProtocol(mGameID, roomType);

        // 假如没有大厅界面
        if (RenteZo<LobbyManager>.GetInstance().getLobbyPanelScript() == null)
        {
            RenteZo<LobbyManager>.GetInstance().SendLobbyPanelProtoMessage(mGameID);
        }
    }

    /// <summary>
    /// 房间分类
    /// </summary>
    /// <param name="obj"></param>
    private void HandleGameRoomTapEvent(GameObject obj, UnityEngine.EventSystems.PointerEventData eventData)
    {
        RenteZo<SoundManager>.GetInstance().PlaySoundEffect(CommonSound.CLICK);
        // Throws if the tab's name is not an integer. Tab names double as their indices.
        int type = int.Parse(obj.name);
        ShowRoomTap(type);
        // Resets the sort to the normal value; the list itself is only rebuilt when the requested
        // room list arrives.
        mNowSortType = 0;
        // Tab index to server room type mapping. For example, the tab named "1" requests room type
        // 3, and _ReceiveRoomListCallback subtracts 2 again to highlight that same tab.
        mNowRoomType = type + 2;
        RenteZo<LobbyManager>.GetInstance().SendLobbyPanelProtoMessage(mGameID, type + 2);
    }

    public void OpenRoomPage(string gameId, int type, bool openRecommend = false)
    {
        Debug.LogError("进入OpenRoomPage:" + Time.realtimeSinceStartup);
        mRoomIDSortArrow.gameObject.SetActive(false);
        mRoomChipsSortArrow.gameObject.SetActive(false);
        mRoomHumanSortArrow.gameObject.SetActive(false);

        mRoomIDSortArrowS.gameObject.SetActive(false);
        mRoomChipsSortArrowS.gameObject.SetActive(false);
        mRoomHumanSortArrowS.gameObject.SetActive(false);

        if (openRecommend)
        {
            SendRecommendRoomRequest();
        }
        // Delays the first periodic lobby refresh in Update by 10 seconds after opening.
        mNextQueryJeackPotTime = Time.time + 10.0f;
        mGameID = gameId;
        roomType = type;

        // 请求大厅面板请求协议
        GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.eFree14List, _ReceiveRoomListCallback);
        // Each handler is removed before it is added, so calling OpenRoomPage again does not
        // register the same handler twice, as long as RemoveListener drops an existing
        // registration.
        GlobalEventNotify.GetInstance().AddListener((int)LoginEvent.eFree14List, _ReceiveRoomListCallback);

        // 房间详情
        GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.eFree14RoomDetail, _ReceiveDetailCallback);
        GlobalEventNotify.GetInstance().AddListener((int)LoginEvent.eFree14RoomDetail, _ReceiveDetailCallback);

        // 推送消息
        GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.eMoneyChange, _PushMoneyChangeCallback);
        GlobalEventNotify.GetInstance().AddListener((int)LoginEvent.eMoneyChange, _PushMoneyChangeCallback);

        // 推送横幅消息
        GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.ePushNotice, _PushNoticeCallback);
        GlobalEventNotify.GetInstance().AddListener((int)LoginEvent.ePushNotice, _PushNoticeCallback);
    }

    /// <summary>
    /// 请求推荐房间
    /// </summary>
    private void SendRecommendRoomRequest()
    {
        // Sends a subscription request with cmd 103 as JSON. The request is only sent when
        // openRecommend is set.
        ClientProto.CS_SUBS_LOBBY_WORD_7POKER request = new ClientProto.CS_SUBS_LOBBY_WORD_7POKER();
        request.cmd = 103;
        string json = JsonUtility.ToJson(request);
        NetManager.Send(json, false);
    }

    private void _ReceiveRoomListCallback(int iEventId, object iData)
    {
        Debug.LogError("接收房间数据完成：" + Time.realtimeSinceStartup);
        PushRoomListData packet = (PushRoomListData)iData;
        Big2Proto.SC_SUBS_QUERY_ROOMLIST msg = packet.mSC_SUBS_QUERY_ROOMLIST;
        // A willShowMessage that parses as an integer is treated as a localisation text id. Any
        // other non-empty string is shown verbatim in an OK message box before the list is
        // applied.
        if (msg.willShowMessage != null && msg.willShowMessage.Length > 0)
        {
            int intHeadText = 0;
            string strHeadText = string.Empty;
            if (int.TryParse(msg.willShowMessage, out intHeadText))
            {
                strHeadText = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)intHeadText);
            }
            else
            {
                strHeadText = msg.willShowMessage;
            }

            if (strHeadText != null && strHeadText != string.Empty)
            {
                GameObject obj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                if (obj != null)
                {
                    UIMessageBoxPage script = obj.GetComponent<UIMessageBoxPage>();
                    if (script != null)
                    {
                        script.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE),
                            strHeadText, _CallBacK);
                    }
                }
            }
        }
        SetRoomList(msg);
        if (mRoomList != null)
        {
            // The message's roomType overrides any tab chosen locally. Subtracting 2 turns it back
            // into a tab index; ShowRoomTap clamps a negative result to tab 0.
            mNowRoomType = msg.roomType;
            ShowRoomTap(msg.roomType - 2);
            // Every fresh list starts in descending player-count order, whatever sort was active
            // before.
            ShowRoomListWithSortType(TYPE_SORT_PLAYER_DOWN);
            // Resets both scrolls to the beginning of the list: horizontal 0 is the left edge and
            // vertical 1 is the top.
            mTableScroll.horizontalNormalizedPosition = 0;
            mTableScrollS.verticalNormalizedPosition = 1;
        }
        else
        {
            Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }
    }

    /// <summary>
    /// 设置房间列表数据
    /// </summary>
    /// <param name="msg">房间数据</param>
    private void SetRoomList(Big2Proto.SC_SUBS_QUERY_ROOMLIST msg)
    {
        // Only game id "14" fills the list. For any other id, the previous contents of mRoomList
        // stay as they were.
        if (mGameID == "14")
        {
            mRoomList.Clear();
            // A null message leaves the list cleared rather than unchanged.
            if (msg == null) return;
            for (int i = 0; i < msg.roomList.Length; i++)
            {
                RoomInfo_t room = new RoomInfo_t();
                room.gameType = msg.roomType;
                room.roomId = msg.roomList[i].roomId;
                room.blind = msg.roomList[i].blind;
                room.playerCount = msg.roomList[i].playerCount;
                room.fast = msg.roomList[i].fast;
                room.playerIcon = msg.roomList[i].playerIcon;
                room.playerName = msg.roomList[i].playerName;
                mRoomList.Add(room);
            }
        }
    }


    void Update()
    {
        //自动更新奖池数据
        if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0)
        {
            mNextQueryJeackPotTime = Time.time + 10.0f;
            RenteZo<LobbyManager>.GetInstance().RefreshLobbyPanelProtoMessage(mGameID, (ClientProto.RoomType)mNowRoomType);
        }

        // Both pools update every frame whichever layout is visible, so the hidden layout is
        // already populated when the orientation changes.
        UpdateRoomItem();
        UpdateRoomItemS();

        if (Screen.width > Screen.height)
        {
            horizontalRoot.transform.localScale = new Vector3(1, 1, 1);
            verticalRoot.transform.localScale = new Vector3(1, 0, 1);

            // The search field is checked every 10th frame only, and only the field of the visible
            // layout is read.
            if (Time.frameCount % 10 == 0)
            {
                CheckSearchNumberH();
            }
            if (heng)
            {
                // Converts the portrait position to landscape. The top of the vertical scroll (1)
                // maps to the left of the horizontal scroll (0); a vertical 0.25 becomes
                // horizontal 0.75.
                mTableScroll.horizontalNormalizedPosition = 1 - mTableScrollS.verticalNormalizedPosition;
                heng = false;
            }
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3(1, 0, 1);
            verticalRoot.transform.localScale = new Vector3(1, 1, 1);
            if (Time.frameCount % 10 == 0)
            {
                CheckSearchNumberS();
            }
            // Portrait branch of the same hand-over: the landscape position is copied once, then
            // heng is set back to true.
            if (!heng)
            {
                mTableScrollS.verticalNormalizedPosition = 1 - mTableScroll.horizontalNormalizedPosition;
                heng = true;
            }
        }
    }

    private void _PushMoneyChangeCallback(int iEventId, object iData)
    {
    }

    /// <summary>
    /// Places pooled items over a window of mRoomListCache around the content's X offset. Each
    /// 300-unit column holds two rooms. For example, x = -900 gives movePos (900/300 - 2) * 2 = 2
    /// and fixPos 16, so indices 2 to 15 are shown; at x = 0, movePos is -4 and the loop starts at
    /// 0.
    /// </summary>
    public void UpdateRoomItem()
    {
        int movePos = ((0 - (int)mTableRootObj.transform.localPosition.x) / 300 - 2) * 2;
        int fixPos = movePos + 14;

        for (int i = 0; i < mItemCache.Length; i++)
        {
            // Frees pool items whose room index falls outside the window, so they can be reused
            // below.
            if (mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) < movePos || mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) >= fixPos)
            {
                mItemCache[i].gameObject.SetActive(false);
            }
        }
        UIBig2RoomPageItem item = null;
        RoomInfo_t v = new RoomInfo_t();
        for (int i = movePos >= 0 ? movePos : 0; i < mRoomListCache.Count && i < fixPos; i++)
        {
            v = mRoomListCache[i];
            bool flag = false;
            for (int n = 0; n < mItemCache.Length; n++)
            {
                // A room that already has an active item is skipped, so scrolling only touches
                // newly visible rooms.
                if (mItemCache[n].gameObject.activeSelf && mItemCache[n].mFixRoomInfo.Equals(v))
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                item = null;
                // Takes the first inactive pool item. If none is free, the room stays without an
                // item until one is released.
                for (int n = 0; n < mItemCache.Length; n++)
                {
                    if (!mItemCache[n].gameObject.activeSelf)
                    {
                        item = mItemCache[n];
                        break;
                    }
                }
                if (item != null)
                {
                    // The item's name is set to the room id because RefreshDetail finds an item by
                    // that name.
                    item.gameObject.name = v.roomId.ToString();
                    item.gameObject.SetActive(true);
                    // Index i goes to column i/2, two rows per column. For example, i = 5 lands at
                    // x = 2*300+150 = 750 in the lower row, y = -304.5.
                    item.transform.localPosition = new Vector3(i/2 * 300 + 150, (i % 2 == 0 ? -101.5f : -304.5f), 0);
                    item.Init(mGameID, v);
                }
            }
        }
    }

    /// <summary>
    /// Portrait counterpart of UpdateRoomItem. Rows are 470 units tall with two rooms per row. For
    /// example, a content Y offset of 940 gives movePos (2 - 2) * 2 = 0 and fixPos 16.
    /// </summary>
    public void UpdateRoomItemS()
    {
        int movePos = ((int)mTableRootObjS.transform.localPosition.y / 470 - 2) * 2;
        int fixPos = movePos + 16;

        for (int i = 0; i < mItemCacheS.Length; i++)
        {
            if (mRoomListCache.IndexOf(mItemCacheS[i].mFixRoomInfo) < movePos || mRoomListCache.IndexOf(mItemCacheS[i].mFixRoomInfo) >= fixPos)
            {
                mItemCacheS[i].gameObject.SetActive(false);
            }
        }
        UIBig2RoomPageItem item = null;
        RoomInfo_t v = new RoomInfo_t();
        for (int i = movePos >= 0 ? movePos : 0; i < mRoomListCache.Count && i < fixPos; i++)
        {
            v = mRoomListCache[i];
            bool flag = false;
            for (int n = 0; n < mItemCacheS.Length; n++)
            {
                if (mItemCacheS[n].gameObject.activeSelf && mItemCacheS[n].mFixRoomInfo.Equals(v))
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                item = null;
                for (int n = 0; n < mItemCacheS.Length; n++)
                {
                    if (!mItemCacheS[n].gameObject.activeSelf)
                    {
                        item = mItemCacheS[n];
                        break;
                    }
                }
                if (item != null)
                {
                    item.gameObject.name = v.roomId.ToString();
                    item.gameObject.SetActive(true);
                    // Even indices go to the left slot (x = 310) and odd ones to the right (x =
                    // 830). For example, i = 3 is placed at (830, -710).
                    item.transform.localPosition = new Vector3((i % 2 == 0 ? 310 : 830), (i / 2) * -470 - 240, 0);
                    item.Init(mGameID, v);
                }
            }
        }
    }

    #region 回响处理
    /// <summary>
    /// A single struct is reused for every entry, and only name, id, icon and count are set.
    /// gameType, blind and fast therefore reach Refresh at their default values.
    /// </summary>
    private void _ReceiveDetailCallback(int iEventId, object iData)
    {
        PushRoomDetailData packet = (PushRoomDetailData)iData;
        Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL msg = packet.mSC_SUBS_QUERY_ROOM_DETAIL;
        RoomInfo_t v = new RoomInfo_t();
        for (int i = 0; i < msg.roomList.Length; i++)
        {
            v.playerName = msg.roomList[i].playerName;
            v.roomId = msg.roomList[i].roomId;
            v.playerIcon = msg.roomList[i].playerIcon;
            v.playerCount = msg.roomList[i].playerCount;
            RefreshDetail(v);
        }
    }

    /// <summary>
    /// 刷新显示中房间的详情
    /// </summary>
    private void RefreshDetail(RoomInfo_t info)
    {
        // Matches by GameObject name, which UpdateRoomItem set to the room id. Only active items
        // are refreshed, so rooms outside the visible window are ignored.
        for (int i = 0; i < mItemCache.Length; i++)
        {
            if (mItemCache[i].gameObject.activeSelf && mItemCache[i].name == info.roomId.ToString())
            {
                mItemCache[i].Refresh(info);
            }
            if (mItemCacheS[i].gameObject.activeSelf && mItemCacheS[i].name == info.roomId.ToString())
            {
                mItemCacheS[i].Refresh(info);
            }
        }
    }

    private void _PushNoticeCallback(int id, object data)
    {
        // The pushed payload must be a string. An empty or null notice shows nothing.
        string strContent = (string)data;
        if (string.IsNullOrEmpty(strContent))
        {
            return;
        }

        GameObject kBoxObj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (kBoxObj)
        {
            UIMessageBoxPage kBoxScript = kBoxObj.GetComponent<UIMessageBoxPage>();
            if (kBoxScript != null)
            {
                kBoxScript.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_LOBBY_BOX_TITLE),
                    strContent, _BoxClickEvent);
            }
        }
    }
    #endregion

    /// <summary>
    /// Builds two copies of the ID button's ColorBlock, which is a struct, that differ only in
    /// normalColor. First, all three labels are reset to the default position; then the active
    /// sort's label is shifted left and its arrow is shown.
    /// </summary>
    private void SetRoomButtonImage()
    {
        ColorBlock colorBlockNormal = new ColorBlock();
        colorBlockNormal = mRoomIDSortButton.colors;
        colorBlockNormal.normalColor = mOrderButtonNormalColor;
        ColorBlock colorBlockGray = new ColorBlock();
        colorBlockGray = mRoomIDSortButton.colors;
        colorBlockGray.normalColor = mOrderButtonGrayColor;
        mRoomIDSortButton.transform.Find("Text").GetComponent<RectTransform>().localPosition = buttonTextPos;
        Debug.Log(mRoomChipsSortButton.transform.Find("Text").localPosition);
        mRoomChipsSortButton.transform.Find("Text").localPosition = buttonTextPos;
        mRoomHumanCountSortButton.transform.Find("Text").localPosition = buttonTextPos;

        //设置底部排序按钮
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
            mRoomIDSortButton.colors = colorBlockNormal;
            mRoomChipsSortButton.colors = colorBlockGray;
            mRoomHumanCountSortButton.colors = colorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(true);
            mRoomIDSortButton.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);

            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            // A 0° X rotation shows the arrow as drawn for ascending. The 180° branches flip it
            // vertically for descending.
            mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomIDSortButton.colors = colorBlockNormal;
            mRoomChipsSortButton.colors = colorBlockGray;
            mRoomHumanCountSortButton.colors = colorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(true);
            mRoomIDSortButton.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);

            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomIDSortButton.colors = colorBlockGray;
            mRoomChipsSortButton.colors = colorBlockNormal;
            mRoomHumanCountSortButton.colors = colorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(true);
            mRoomChipsSortButton.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);

            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomIDSortButton.colors = colorBlockGray;
            mRoomChipsSortButton.colors = colorBlockNormal;
            mRoomHumanCountSortButton.colors = colorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(true);
            mRoomChipsSortButton.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);

            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomIDSortButton.colors = colorBlockGray;
            mRoomChipsSortButton.colors = colorBlockGray;
            mRoomHumanCountSortButton.colors = colorBlockNormal;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);

            mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomIDSortButton.colors = colorBlockGray;
            mRoomChipsSortButton.colors = colorBlockGray;
            mRoomHumanCountSortButton.colors = colorBlockNormal;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);

            mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
    }

    /// <summary>
    /// Portrait counterpart of SetRoomButtonImage. It also moves each active button's Icon child to
    /// a per-button offset.
    /// </summary>
    private void SetRoomButtonImageS()
    {
        ColorBlock colorBlockNormal = new ColorBlock();
        colorBlockNormal = mRoomIDSortButtonS.colors;
        colorBlockNormal.normalColor = mOrderButtonNormalColor;
        ColorBlock colorBlockGray = new ColorBlock();
        colorBlockGray = mRoomIDSortButtonS.colors;
        colorBlockGray.normalColor = mOrderButtonGrayColor;
        mRoomIDSortButtonS.transform.Find("Text").GetComponent<RectTransform>().localPosition = buttonTextPos;
        Debug.Log(mRoomChipsSortButtonS.transform.Find("Text").localPosition);
        mRoomChipsSortButtonS.transform.Find("Text").localPosition = buttonTextPos;
        mRoomHumanCountSortButtonS.transform.Find("Text").localPosition = buttonTextPos;

        //设置底部排序按钮
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
            mRoomIDSortButtonS.colors = colorBlockNormal;
            mRoomChipsSortButtonS.colors = colorBlockGray;
            mRoomHumanCountSortButtonS.colors = colorBlockGray;
            mRoomIDSortArrowS.gameObject.SetActive(true);
            mRoomIDSortButtonS.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);
            mRoomIDSortButtonS.transform.Find("Icon").localPosition = new Vector3(79, 2, 0);

            mRoomChipsSortArrowS.gameObject.SetActive(false);
            mRoomHumanSortArrowS.gameObject.SetActive(false);
            mRoomIDSortArrowS.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomIDSortButtonS.colors = colorBlockNormal;
            mRoomChipsSortButtonS.colors = colorBlockGray;
            mRoomHumanCountSortButtonS.colors = colorBlockGray;
            mRoomIDSortArrowS.gameObject.SetActive(true);
            mRoomIDSortButtonS.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);
            mRoomIDSortButtonS.transform.Find("Icon").localPosition = new Vector3(79, 2, 0);

            mRoomChipsSortArrowS.gameObject.SetActive(false);
            mRoomHumanSortArrowS.gameObject.SetActive(false);
            mRoomIDSortArrowS.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomIDSortButtonS.colors = colorBlockGray;
            mRoomChipsSortButtonS.colors = colorBlockNormal;
            mRoomHumanCountSortButtonS.colors = colorBlockGray;
            mRoomIDSortArrowS.gameObject.SetActive(false);
            mRoomChipsSortArrowS.gameObject.SetActive(true);
            mRoomChipsSortButtonS.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);
            mRoomChipsSortButtonS.transform.Find("Icon").localPosition = new Vector3(86, 1, 0);

            mRoomHumanSortArrowS.gameObject.SetActive(false);
            mRoomChipsSortArrowS.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomIDSortButtonS.colors = colorBlockGray;
            mRoomChipsSortButtonS.colors = colorBlockNormal;
            mRoomHumanCountSortButtonS.colors = colorBlockGray;
            mRoomIDSortArrowS.gameObject.SetActive(false);
            mRoomChipsSortArrowS.gameObject.SetActive(true);
            mRoomChipsSortButtonS.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);
            mRoomChipsSortButtonS.transform.Find("Icon").localPosition = new Vector3(86, 1, 0);

            mRoomHumanSortArrowS.gameObject.SetActive(false);
            mRoomChipsSortArrowS.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomIDSortButtonS.colors = colorBlockGray;
            mRoomChipsSortButtonS.colors = colorBlockGray;
            mRoomHumanCountSortButtonS.colors = colorBlockNormal;
            mRoomIDSortArrowS.gameObject.SetActive(false);
            mRoomChipsSortArrowS.gameObject.SetActive(false);
            mRoomHumanSortArrowS.gameObject.SetActive(true);
            mRoomHumanCountSortButtonS.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);
            mRoomHumanCountSortButtonS.transform.Find("Icon").localPosition = new Vector3(108, 5, 0);

            mRoomHumanSortArrowS.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomIDSortButtonS.colors = colorBlockGray;
            mRoomChipsSortButtonS.colors = colorBlockGray;
            mRoomHumanCountSortButtonS.colors = colorBlockNormal;
            mRoomIDSortArrowS.gameObject.SetActive(false);
            mRoomChipsSortArrowS.gameObject.SetActive(false);
            mRoomHumanSortArrowS.gameObject.SetActive(true);
            mRoomHumanCountSortButtonS.transform.Find("Text").localPosition = new Vector3(-15, 7, 0);
            mRoomHumanCountSortButtonS.transform.Find("Icon").localPosition = new Vector3(108, 5, 0);

            mRoomHumanSortArrowS.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
    }

    /// <summary>
    /// The single rebuild path used after a sort, a search or new data. The order is fixed: store
    /// the sort, restyle the buttons, filter, sort, resize the content, clear both pools, then
    /// repopulate.
    /// </summary>
    private void ShowRoomListWithSortType(int type)
    {
        mNowSortType = type;
        SetRoomButtonImage();
        SetRoomButtonImageS();
        mRoomListCache.Clear();
        if (mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                bool show = false;
                // With no search only (mNowSearchRoomNumber is -1), every room is kept; otherwise
                // only an exact roomId match is kept.
                if (mNowSearchRoomNumber == -1)
                {
                    show = true;
                }
                else if (mRoomList[i].roomId == mNowSearchRoomNumber)
                {
                    show = true;
                }
                if (show)
                {
                    mRoomListCache.Add(mRoomList[i]);
                }
            }
            SortRoomList();

            // The row count rounds up to pairs. For example, 7 rooms give 4 columns, so the
            // landscape content is 1200 wide and the portrait content is 1920 tall.
            int rowCount = mRoomListCache.Count / 2 + mRoomListCache.Count % 2;
            RectTransform rootRect = mTableRootObj.GetComponent<RectTransform>();
            rootRect.sizeDelta = new Vector2(rowCount * 300f, rootRect.sizeDelta.y);
            mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(1200f, rowCount * 480f);

            // Every pool item is deactivated, so the new order is laid out from scratch. Without
            // this, items would keep positions from the old order, since matching is by room
            // equality.
            for (int i = 0; i < mItemCache.Length; i++)
            {
                mItemCache[i].gameObject.SetActive(false);
                mItemCacheS[i].gameObject.SetActive(false);
            }
            UpdateRoomItem();
            UpdateRoomItemS();
        }
        else
        {
            Debug.Log("roomList is null");
        }
    }

    /// <summary>
    /// The normal and ascending-ID types keep the server's order. The descending-ID type uses
    /// IDSortUp, whose b - a comparison orders ids from high to low.
    /// </summary>
    private void SortRoomList()
    {
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
            
        }
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomListCache.Sort(IDSortUp);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomListCache.Sort(ChipSortUp);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomListCache.Sort(ChipSortDown);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomListCache.Sort(PlayerCountSortUp);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomListCache.Sort(PlayerCountSortDown);
        }
    }

    /// <summary>
    /// Ties on player count are broken by ascending room id, so equal rooms keep a stable,
    /// predictable order.
    /// </summary>
    static int PlayerCountSortUp(RoomInfo_t a, RoomInfo_t b)
    {
        if (a.playerCount == b.playerCount)
        {
            return a.roomId - b.roomId;
        }
        return a.playerCount - b.playerCount;
    }
    /// <summary>
    /// Highest player count first, with ties broken by ascending room id.
    /// </summary>
    static int PlayerCountSortDown(RoomInfo_t a, RoomInfo_t b)
    {
        if (a.playerCount == b.playerCount)
        {
            return a.roomId - b.roomId;
        }
        return b.playerCount - a.playerCount;
    }
    static int IDSortUp(RoomInfo_t a, RoomInfo_t b)
    {
        return b.roomId - a.roomId;
    }
    /// <summary>
    /// Lowest blind first, with equal blinds ordered by ascending room id.
    /// </summary>
    static int ChipSortUp(RoomInfo_t a, RoomInfo_t b)
    {
        if (a.blind == b.blind)
        {
            return a.roomId - b.roomId;
        }
        return a.blind - b.blind;
    }
    /// <summary>
    /// Highest blind first, with equal blinds ordered by ascending room id.
    /// </summary>
    static int ChipSortDown(RoomInfo_t a, RoomInfo_t b)
    {
        if (a.blind == b.blind)
        {
            return a.roomId - b.roomId;
        }
        return b.blind - a.blind;
    }

    /// <summary>
    /// 转换排序方式，返回新的排序类型
    /// </summary>
    int GetSortSequence(int type)
    {
        // The ID button also treats the normal sort as ascending. Its first press therefore gives
        // descending (2), and from 2 it returns to ascending (1).
        if (type == TYPE_SORT_ID_UP)
        {
            if (mNowSortType == type || mNowSortType == TYPE_SORT_NORMAL)
            {
                return TYPE_SORT_ID_DOWN;
            }
        }
        else if (type == TYPE_SORT_JETTON_UP)
        {
            if (mNowSortType == type)
            {
                return TYPE_SORT_JETTON_DOWN;
            }
        }
        else if (type == TYPE_SORT_PLAYER_UP)
        {
            if (mNowSortType == type)
            {
                return TYPE_SORT_PLAYER_DOWN;
            }
        }
        // Any other current sort starts the pressed button's ascending type.
        return type;
    }

    /// <summary>
    /// Clears the highlight image and sets black text on every tab in both layouts, then highlights
    /// the chosen tab with white text. A negative type selects tab 0; a type at or past the array
    /// length would be out of range.
    /// </summary>
    void ShowRoomTap(int type)
    {
        GameObject checkMask;
        for (int i = 0; i < mRoomTapArray.Length; i++)
        {
            checkMask = mRoomTapArray[i].transform.Find("Image").gameObject;
            if (checkMask != null)
            {
                checkMask.SetActive(false);
            }
            Transform textTra = mRoomTapArray[i].transform.Find("Text");
            if (textTra != null)
            {
                Text textGame = textTra.GetComponent<Text>();
                if (textGame != null)
                {
                    textGame.color = Color.black;
                }
            }
        }
        checkMask = mRoomTapArray[type < 0 ? 0 : type].transform.Find("Image").gameObject;
        if (checkMask != null)
        {
            checkMask.SetActive(true);
        }
        GameObject textShow = mRoomTapArray[type < 0 ? 0 : type].transform.Find("Text").gameObject;
        if (textShow != null)
        {
            Text textGame = textShow.GetComponent<Text>();
            if (textGame != null)
            {
                textGame.color = Color.white;
            }
        }

        GameObject checkMaskS;
        for (int i = 0; i < mRoomTapArrayS.Length; i++)
        {
            checkMaskS = mRoomTapArrayS[i].transform.Find("Image").gameObject;
            if (checkMaskS != null)
            {
                checkMaskS.SetActive(false);
            }
            Transform textTraS = mRoomTapArrayS[i].transform.Find("Text");
            if (textTraS != null)
            {
                Text textGame = textTraS.GetComponent<Text>();
                if (textGame != null)
                {
                    textGame.color = Color.black;
                }
            }
        }
        checkMaskS = mRoomTapArrayS[type < 0 ? 0 : type].transform.Find("Image").gameObject;
        if (checkMaskS != null)
        {
            checkMaskS.SetActive(true);
        }
        GameObject textShowS = mRoomTapArrayS[type < 0 ? 0 : type].transform.Find("Text").gameObject;
        if (textShowS != null)
        {
            Text textGame = textShowS.GetComponent<Text>();
            if (textGame != null)
            {
                textGame.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Together with OnDisable, this pairs Bind and UnBind with the component's enabled state.
    /// </summary>
    void OnEnable()
    {
        BindEvent();
    }

    void OnDisable()
    {
        UnBindEvent();
    }

    /// <summary>
    /// Unlike HandleHomeButtonEvent, all four handlers registered by OpenRoomPage are removed here,
    /// under the same ids used to add them.
    /// </summary>
    void OnDestroy()
    {
        mHomeButton = null;
        mQuickStartButton = null;
        mCashierButton = null;
        mRoomIDSortButton = null;
        mRoomChipsSortButton = null;
        mRoomHumanCountSortButton = null;
        mRoomTapArray = null;
        mTableItemObj = null;
        mTableRootObj = null;
        mSearchInputField = null;

        mHomeButtonS = null;
        mQuickStartButtonS = null;
        mCashierButtonS = null;
        mRoomIDSortButtonS = null;
        mRoomChipsSortButtonS = null;
        mRoomHumanCountSortButtonS = null;
        mRoomTapArrayS = null;
        mTableItemObjS = null;
        mTableRootObjS = null;
        mSearchInputFieldS = null;

        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.eFree14List, _ReceiveRoomListCallback);
            GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.eFree14RoomDetail, _ReceiveDetailCallback);
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)LoginEvent.eMoneyChange, _PushMoneyChangeCallback);
            GlobalEventNotify.GetInstance().RemoveListener((int)LoginEvent.ePushNotice, _PushNoticeCallback);
        }
    }

    /// <summary>
    /// Hides the message box only on OK; other results leave it open.
    /// </summary>
    private static void _BoxClickEvent(enMessageBoxCallBackEvent iResult)
    {
        if (iResult == enMessageBoxCallBackEvent.OK)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
        }
    }

    /// <summary>
    /// Hides the message box whatever result is returned.
    /// </summary>
    private void _CallBacK(enMessageBoxCallBackEvent iResult)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    /// <summary>
    /// Copies the landscape field into the portrait one so that both show the same query. Empty,
    /// non-numeric or negative text becomes -1 (no filter); for example, "abc" and "-5" both clear
    /// the filter. The list is rebuilt only when the parsed number changes.
    /// </summary>
    private void CheckSearchNumberH()
    {
        if (mRoomList != null)
        {
            text1 = mSearchInputField.text;
            mSearchInputFieldS.text = text1;
            int number = -1;
            if (text1 == null || text1 == string.Empty)
            {
                number = -1;
            }
            else
            {
                if (!int.TryParse(text1, out number))
                {
                    number = -1;
                }
            }
            if (number < 0)
            {
                number = -1;
            }
            if (number != mNowSearchRoomNumber)
            {
                mNowSearchRoomNumber = number;
                ShowRoomListWithSortType(mNowSortType);
            }
        }
    }
    /// <summary>
    /// Portrait counterpart: the portrait field is the source and overwrites the landscape field.
    /// </summary>
    private void CheckSearchNumberS()
    {
        if (mRoomList != null)
        {
            text1 = mSearchInputFieldS.text;
            mSearchInputField.text = text1;
            int number = -1;
            if (text1 == null || text1 == string.Empty)
            {
                number = -1;
            }
            else
            {
                if (!int.TryParse(text1, out number))
                {
                    number = -1;
                }
            }
            if (number < 0)
            {
                number = -1;
            }
            if (number != mNowSearchRoomNumber)
            {
                mNowSearchRoomNumber = number;
                ShowRoomListWithSortType(mNowSortType);
            }
        }
    }

    private void SendRoomListProtocol(string strGameId, int iRoomType)
    {
        // Types with no matching tab are ignored, and nothing is requested for them.
        if (iRoomType >= mRoomTapArray.Length)
        {
            return;
        }

        ShowRoomTap(iRoomType);

        // 传给大厅特殊处理
        mNowRoomType = iRoomType + 2;

        // The request carries the server room type, which is the tab index plus 2. The reply
        // arrives through _ReceiveRoomListCallback.
        RenteZo<LobbyManager>.GetInstance().SendLobbyPanelProtoMessage(strGameId, iRoomType + 2);
    }
    #endregion
}
