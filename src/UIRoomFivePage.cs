/*
 * Shows a game's room lobby in a vertical and a horizontal layout, each with ratio buttons, room
 * buttons, sort buttons, a search box and a pooled room table that scrolls virtually.
 * RequestRoomDataSubs subscribes to the room-list event and queries the lobby. Each room-list
 * response rebuilds both layouts' buttons from the payload and copies its rooms into the shared
 * lists mRoomAllLst (full set) and mRoomCatchLst (the filtered, sorted view). It then reapplies
 * the stored sort and highlights the buttons for the returned room code. Update maps the content
 * scroll position onto a window of rows and reuses a fixed set of item objects to draw them,
 * re-placing everything only on the frame after a sort. Room codes combine ratio and room number
 * as ratio * 1000 + room, so ratio 2 with room 3 is 2003.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIRoomFivePage : MonoBehaviour
{
    /// <summary>
    /// One room copied from a room-list entry. Incremental refresh finds a pooled item's row with
    /// List.IndexOf. For a struct with no Equals of its own, that compares all four fields, with
    /// history compared by array reference, so a model only matches a row built from the same
    /// response data.
    /// </summary>
    public struct RoomInfoModel
    {
        /// <summary>
        /// Room id. It names the item object, the search box matches it as a decimal suffix, and it
        /// is the key for whether a row is already on screen.
        /// </summary>
        public int rid;
        public string pname;
        /// <summary>
        /// The room's local jackpot score from the response; the third sort button orders by it.
        /// </summary>
        public long chip;
        public JokerPokerProto.HistorySnapshotNew[] history;
    }

    #region 组件对象--竖屏
    /// <summary>
    /// Fixed pool of vertical item objects. No more rows can be visible than it holds, because a
    /// row that finds no free item is left undrawn.
    /// </summary>
    [SerializeField] private UIRoomFivePageItem[] mItemCatch;                   //携带的房间渲染对象
    /// <summary>
    /// Template row. Its RectTransform height sets the row spacing and its width sets the content
    /// width.
    /// </summary>
    [SerializeField] private GameObject mTableItemObj;                          //房间渲染对象
    /// <summary>
    /// Scrolled content. Its local y decides which rows are in view, and its height is set to row
    /// height times the number of filtered rooms.
    /// </summary>
    [SerializeField] private GameObject mTableRootObj;                          //房间父节点
    /// <summary>
    /// Templates cloned once per ratio value and once per room of the current ratio when a response
    /// arrives.
    /// </summary>
    [SerializeField] private GameObject multipPerfb, typePerfb;                 //倍率预设（倍率，类型）
    [SerializeField] private Transform multipParent, typeParent;                //倍率预设父节点（倍率，类型）
    [SerializeField] private Button[] mSortButton;                              //排序按钮
    [SerializeField] private Button mCashierButton;                             //收银台按钮
    [SerializeField] private Button mRefreshButton;                             //刷新按钮
    [SerializeField] private Button mHomeButton;                                //返回大厅按钮
    [SerializeField] private InputField mSearchInput;                           //编号查询按钮
    [SerializeField] private TextAnimation mOnlineBounds;                       //在线奖金文本动画
    [SerializeField] private GameObject horizontalRoot, verticalRoot;           //横屏或竖屏根节点
    #endregion

    #region 组件对象--横屏
    /// <summary>
    /// Horizontal pool; the same window and pooling rules apply as for mItemCatch.
    /// </summary>
    [SerializeField] private UIRoomFivePageItem[] mItemCatchS;                  //携带的房间渲染对象
    [SerializeField] private GameObject mTableItemObjS;                         //房间渲染对象
    [SerializeField] private GameObject mTableRootObjS;                         //房间父节点
    [SerializeField] private GameObject multipPerfbS, typePerfbS;               //倍率预设（倍率，类型）
    [SerializeField] private Transform multipParentS, typeParentS;              //倍率预设父节点（倍率，类型）
    [SerializeField] private Button[] mSortButtonS;                             //排序按钮
    [SerializeField] private Button mCashierButtonS;                            //收银台按钮
    [SerializeField] private Button mRefreshButtonS;                            //刷新按钮
    [SerializeField] private Button mHomeButtonS;                               //返回大厅按钮
    [SerializeField] private InputField mSearchInputS;                          //编号查询按钮
    [SerializeField] private TextAnimation mOnlineBoundsS;                      //在线奖金文本动画
    #endregion

    #region 组件对象--横竖屏适配后的新组件
    /// <summary>
    /// Built at runtime from each room-list response rather than assigned in the inspector.
    /// InitListener returns early while mRoomTypeButton is still null.
    /// </summary>
    private Button[] mRoomTypeButton, mRoomRatioButton;                         //房间类型按钮组，倍率按钮组
    #endregion

    #region 变量数据
    private bool isHeng = false;

    //房间排序
    private List<RoomInfoModel> mRoomCatchLst;                              //房间缓存快照（在排序操作中使用）
    /// <summary>
    /// Both RefreashHistoryInfoBtn and RefreashMultipInfoBtn replace these with new lists on every
    /// response. The search handlers rebuild mRoomCatchLst from mRoomAllLst, and sorting reorders
    /// mRoomCatchLst in place.
    /// </summary>
    private List<RoomInfoModel> mRoomAllLst;                                //房间全量快照
    /// <summary>
    /// Fifteen localized history labels, filled in OnEnable.
    /// </summary>
    private List<string> historyStrLst;                                     //历史记录快照

    /// <summary>
    /// Parsed in RequestRoomDataSubs and sent back with every room-list query.
    /// </summary>
    private int mGameId;                                                    //游戏ID

    /// <summary>
    /// Rows placed in one window: a window starting at row 3 covers rows 3 to 15.
    /// </summary>
    readonly int ITEM_COUNT_MAX = 13;                                       //每一页的房间矩阵大小
    readonly float SCROLL_CONTENT_START_LOCAL_Y = 213.5f;                   //滑动列表的起始坐标
    /// <summary>
    /// Rows kept above the visible top, so items are already placed before they scroll into view.
    /// </summary>
    readonly int READ_AHEAD_COUNT = 2;                                      //上拉预加载行数

    readonly int ITEM_POSITION_LOCAL_X = 540;                               //渲染对象默认位置X值
    /// <summary>
    /// Every item sits at x 540. Rows step down one row height per index from a base y: the
    /// vertical table uses -25 and the horizontal table uses -70.
    /// </summary>
    readonly int ITEM_POSITION_LOCAL_YH = -25;                               //渲染对象默认位置Y值
    readonly int ITEM_POSITION_LOCAL_Y = -70;                               //渲染对象默认位置Y值

    const int EVENT_JACKPOT_REFRESH = 9;                                    //jokerpot刷新事件
    const int EVENT_HIDE_LOADING_BOX = 18;                                  //隐藏加载框事件
    const int SUBJECT_SUBS_JACKPOT = 19;                                    //jokerpot协议号
    const int EVENT_LOBBY_WORD_GAME = 26;                                   //盒子信息事件
    const int EVENT_ROOM_LIST = 42;                                         //房间列表事件
    const int CMD_LOBBY_WORD_GAME = 109;                                    //盒子信息命令

    /// <summary>
    /// Set by a sort. The next Update clears it and fully re-places both pools instead of running
    /// the incremental refresh. The incremental path only adds rooms that have no item, so it would
    /// leave items already on screen at their pre-sort positions.
    /// </summary>
    bool isSortRefreash = false;

    /// <summary>
    /// Current room number and ratio, combined as CurRoomNumIndex * 1000 + CurRoomIDIndex into the
    /// room code sent with queries. OnEnable resets both to 1, which is code 1001.
    /// </summary>
    int CurRoomIDIndex = 1;
    int CurRoomNumIndex = 1;
    /// <summary>
    /// Index of the active sort button and its direction (1 descending, 0 ascending), restored
    /// after each response by RefreashSortButtonState. The defaults 0 and 0 sort by the first
    /// button, ascending.
    /// </summary>
    int CurSortIndex;
    int CurSortType;

    /// <summary>
    /// Divisor that splits a room code: 2003 / 1000 gives ratio 2 and 2003 % 1000 gives room 3.
    /// </summary>
    int rmType = 1000;

    /// <summary>
    /// 记录房间数组信息
    /// </summary>
    JokerPokerProto.SC_SUBS_QUERY_ROOMLIST roomArray= new JokerPokerProto.SC_SUBS_QUERY_ROOMLIST();

    /// <summary>
    /// Last jackpot value shown. The next jackpot message animates from it to the new value.
    /// </summary>
    private long lastJokerpot;

    #endregion

    #region UI方法
    /// <summary>
    /// 房间类型按钮组响应函数
    /// </summary>
    void refreshBtnBgType(int iSelect)
    {
        // Returns until both layouts' room buttons exist, because only a room-list response builds
        // them.
        if (mRoomTypeButton == null || mRoomTypeButtonS == null || mRoomTypeButton.Length == 0 || mRoomTypeButtonS.Length == 0)
        {
            return;
        }
        int index = iSelect;
        // An index of -1 means no selection and leaves the styles unchanged.
        if (index != -1)
        {
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                // The selected button hides its own background Image, shows its child "Image" and
                // uses white text. The others show their background and use a cyan text color.
                bool isCur = i == index;
                mRoomTypeButton[i].gameObject.GetComponent<Image>().enabled = !isCur;
                mRoomTypeButton[i].gameObject.transform.Find("Image").gameObject.SetActive(isCur);
                if (isCur)
                {
                    mRoomTypeButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
                }
                else
                {
                    mRoomTypeButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0, 0.8f, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// 倍率按钮组响应函数
    /// </summary>
    void refreshBtnBgMultip(int iSelect)
    {
        int index = iSelect;
        if (index != -1)
        {
            for (int i = 0; i < mRoomRatioButton.Length; i++)
            {
                // Ratio buttons use a 1-based index, so index 1 selects mRoomRatioButton[0].
                bool isCur = i == index - 1;
                mRoomRatioButton[i].gameObject.GetComponent<Image>().enabled = !isCur;
                mRoomRatioButton[i].gameObject.transform.Find("Image").gameObject.SetActive(isCur);
                if (isCur)
                {
                    mRoomRatioButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
                }
                else
                {
                    mRoomRatioButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0, 0.8f, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// 倍率按钮组响应函数（横屏）
    /// </summary>
    void refreshBtnBgMultipS(int iSelect)
    {
        int index = iSelect;
        if (index != -1)
        {
            for (int i = 0; i < mRoomRatioButtonS.Length; i++)
            {
                // Same 1-based rule, applied to the horizontal ratio buttons.
                bool isCur = i == index - 1;
                mRoomRatioButtonS[i].gameObject.GetComponent<Image>().enabled = !isCur;
                mRoomRatioButtonS[i].gameObject.transform.Find("Image").gameObject.SetActive(isCur);
                if (isCur)
                {
                    mRoomRatioButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
                }
                else
                {
                    mRoomRatioButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0, 0.8f, 1, 1);
                }
            }
        }
    }

    void OnClickSortButtonSub(Button btn)
    {
        // Plays the click sound, then passes the button's name to RefreashAllSortButton, which
        // matches it against the vertical sort buttons.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
        RefreashAllSortButton(btn.name);
    }
    #endregion

    #region 锁定横屏的显示
    /// <summary>
    /// Full re-placement of the horizontal pool, used on the frame after a sort. Every item is
    /// deactivated, then each row in the window takes the first inactive item, so rows land in
    /// their new sorted positions.
    /// </summary>
    void RefreashSub()
    {
        if (mTableRootObjS == null || mTableItemObjS == null)
        {
            return;
        }
        // Window start in rows: content y divided by row height, minus READ_AHEAD_COUNT, truncated
        // toward zero. With y 550 and height 100, 5.5 - 2 = 3.5 gives 3, so rows 3 to 15 are
        // placed. With y 50 the start is -1, and the loop below clamps it to 0.
        int startItemIndex = (int)((mTableRootObjS.transform.localPosition.y) / mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
        int endItemIndex = startItemIndex + ITEM_COUNT_MAX;
        //更新显示列表的活性状态
        for (int i = 0; i < mItemCatchS.Length; i++)
        {
            // Deactivating every item first makes all of them available to the free-item search
            // below.
            mItemCatchS[i].gameObject.SetActive(false);
        }
        //将该显示的内容进行显示
        for (int i = (startItemIndex >= 0 ? startItemIndex : 0); i < endItemIndex && i < mRoomCatchLst.Count; i++)
        {
            // 1. 找到显示的坐标
            RoomInfoModel roominfo = mRoomCatchLst[i];
            // 2. 从显示集合的对象中选择出可用的对象
            UIRoomFivePageItem item = null;
            for (int j = 0; j < mItemCatchS.Length; j++)
            {
                if (!mItemCatchS[j].gameObject.activeSelf)
                {
                    item = mItemCatchS[j];
                    break;
                }
            }
            // 将对象进行参数化统一（坐标位置，文本信息）
            if (item != null)
            {
                item.gameObject.name = roominfo.rid.ToString();
                item.gameObject.SetActive(true);
                // Rows stack downward: row i sits at -70 minus i row heights, so row 4 with height
                // 100 is at y -470.
                item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * i);
                item.RefreashSelfItem(mGameId, roominfo);
                // Background alternates between even and odd rows.
                item.SetBgType(i % 2 == 0);
            }
        }
    }

    /// <summary>
    /// Incremental horizontal refresh, run every frame. Items whose room has left the window or the
    /// list are freed, and only rooms with no active item get one, so items already on screen are
    /// not rebuilt.
    /// </summary>
    void RefreashMasterItemInfo()
    {
        if (mItemCatchS == null || mRoomCatchLst == null)
        {
            return;
        }
        if (mTableRootObjS == null || mTableItemObjS == null)
        {
            return;
        }
        int startItemIndex = (int)((mTableRootObjS.transform.localPosition.y) / mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
        int endItemIndex = startItemIndex + ITEM_COUNT_MAX;
        //对之前可复用的变量进行检测
        for (int i = 0; i < mItemCatchS.Length; i++)
        {
            // IndexOf uses struct equality. A model from an older list, or a room filtered out by
            // search, gives -1 and frees the item.
            RoomInfoModel m = mItemCatchS[i].GetModel();
            int index = mRoomCatchLst.IndexOf(m);
            if (index < startItemIndex || index >= endItemIndex || index == -1)
            {
                if (mItemCatchS[i].gameObject.activeSelf)
                {
                    mItemCatchS[i].gameObject.SetActive(false);
                }
            }
        }
        //将该显示的内容进行显示
        for (int i = (startItemIndex >= 0 ? startItemIndex : 0); i < endItemIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomInfoModel roominfo = mRoomCatchLst[i];
            bool isContains = false;
            for (int j = 0; j < mItemCatchS.Length; j++)
            {
                if (mItemCatchS[j].gameObject.activeSelf)
                {
                    // A room counts as shown when any active item carries its rid.
                    if (mItemCatchS[j].GetModel().rid == roominfo.rid)
                    {
                        isContains = true;
                        break;
                    }
                }
            }
            if (!isContains)
            {
                UIRoomFivePageItem item = null;
                for (int j = 0; j < mItemCatchS.Length; j++)
                {
                    if (!mItemCatchS[j].gameObject.activeSelf)
                    {
                        item = mItemCatchS[j];
                        break;
                    }
                }
                // When the pool is exhausted the row stays undrawn until an item is freed.
                if (item != null)
                {
                    item.gameObject.name = roominfo.rid.ToString();
                    item.gameObject.SetActive(true);
                    item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * i);
                    item.RefreashSelfItem(mGameId, roominfo);
                    item.SetBgType(i % 2 == 0);
                }
            }
        }
    }
    #endregion

    #region 竖屏的显示
    /// <summary>
    /// Vertical counterpart of RefreashSub, with rows based at y -25.
    /// </summary>
    void RefreashCatchRoomInfoSort()
    {
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }
        int startItemIndex = (int)((mTableRootObj.transform.localPosition.y) / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
        int endItemIndex = startItemIndex + ITEM_COUNT_MAX;
        //更新显示列表的活性状态
        for (int i = 0; i < mItemCatch.Length; i++)
        {
            mItemCatch[i].gameObject.SetActive(false);
        }
        //将该显示的内容进行显示
        for (int i = (startItemIndex >= 0 ? startItemIndex : 0); i < endItemIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomInfoModel roominfo = mRoomCatchLst[i];
            UIRoomFivePageItem item = null;
            for (int j = 0; j < mItemCatch.Length; j++)
            {
                if (!mItemCatch[j].gameObject.activeSelf)
                {
                    item = mItemCatch[j];
                    break;
                }
            }
            if (item != null)
            {
                item.gameObject.name = roominfo.rid.ToString();
                item.gameObject.SetActive(true);
                item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_YH - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * i);
                item.RefreashSelfItem(mGameId, roominfo);
                item.SetBgType(i % 2 == 0);
            }
        }
    }

    /// <summary>
    /// Vertical counterpart of RefreashMasterItemInfo, with the same window and pooling rules.
    /// </summary>
    void RefreashCatchRoomInfo()
    {
        if (mItemCatch == null || mRoomCatchLst == null)
        {
            return;
        }
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }
        int startItemIndex = (int)((mTableRootObj.transform.localPosition.y) / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
        int endItemIndex = startItemIndex + ITEM_COUNT_MAX;
        //对之前可复用的变量进行检测
        for (int i = 0; i < mItemCatch.Length; i++)
        {
            // An item is freed when its model sits outside rows start to end - 1 or is no longer
            // in mRoomCatchLst.
            int index = mRoomCatchLst.IndexOf(mItemCatch[i].GetModel());
            if (index < startItemIndex || index >= endItemIndex || index == -1)
            {
                if (mItemCatch[i].gameObject.activeSelf)
                {
                    mItemCatch[i].gameObject.SetActive(false);
                }
            }
        }
        //将该显示的内容进行显示
        for (int i = (startItemIndex >= 0 ? startItemIndex : 0); i < endItemIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomInfoModel roominfo = mRoomCatchLst[i];
            bool isContains = false;
            for (int j = 0; j < mItemCatch.Length; j++)
            {
                if (mItemCatch[j].gameObject.activeSelf)
                {
                    if (mItemCatch[j].GetModel().rid == roominfo.rid)
                    {
                        isContains = true;
                        break;
                    }
                }
            }
            if (!isContains)
            {
                UIRoomFivePageItem item = null;
                for (int j = 0; j < mItemCatch.Length; j++)
                {
                    if (!mItemCatch[j].gameObject.activeSelf)
                    {
                        item = mItemCatch[j];
                        break;
                    }
                }
                if (item != null)
                {
                    item.gameObject.name = roominfo.rid.ToString();
                    item.gameObject.SetActive(true);
                    // Row i sits at -25 minus i row heights, so row 2 with height 80 is at y -185.
                    item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_YH - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * i);
                    item.RefreashSelfItem(mGameId, roominfo);
                    item.SetBgType(i % 2 == 0);
                }
            }
        }
    }
    #endregion

    #region 横竖屏适配竖屏方法
    /// <summary>
    /// Subscribed to UIWhirlScp.onWhirlChange in OnEnable. Switching to horizontal ends the
    /// mOnlineBounds scroll, switching to vertical ends mOnlineBoundsS, and any other state does
    /// nothing.
    /// </summary>
    private void TweenTimeUpdate(UIWhirlScp.DisplayDirection state)
    {
        if (state == UIWhirlScp.DisplayDirection.Horizontal)
        {
            TweenTimeUpdateHorizontal();
        }
        else if (state == UIWhirlScp.DisplayDirection.Vertical)
        {
            TweenTimeUpdateVertical();
        }
    }

    void TweenTimeUpdateHorizontal()
    {
        mOnlineBounds.EndScroll(0);
    }

    void TweenTimeUpdateVertical()
    {
        mOnlineBoundsS.EndScroll(0);
    }

    void OnCashButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        UnityEngine.Debug.Log("现金兑换");
        // The full bank page opens unless the app identifier equals
        // LoginManager.NORMAL_APP_LIVE_ID. The Windows player always gets it. Everything else gets
        // the BankPageGartaro page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject uiBankPage = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (uiBankPage != null)
            {
                // LoginManager.IsBankRequireRule chooses which component on the bank page is
                // opened. If that component is missing, nothing opens and nothing is reported.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical UIBankVertical = uiBankPage.GetComponent<UIBankPageForVertical>();
                    if (UIBankVertical != null)
                    {
                        UIBankVertical.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage UIBank = uiBankPage.GetComponent<UIBankPage>();
                    if (UIBank != null)
                    {
                        UIBank.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        }
        else
        {
            GameObject uiBankPage = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (uiBankPage != null)
            {
                UIBankGartaroPage UIBank = uiBankPage.GetComponent<UIBankGartaroPage>();
                if (UIBank != null)
                {
                    UIBank.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }
    #endregion

    #region 外部调用方法
    //请求进入房间流程
    public void RequestRoomDataSubs(string gameId)
    {
        // Labels the sort buttons before the room query goes out.
        TipsUpdata();
        // int.Parse throws on a non-numeric id, and that happens before any listener is
        // registered.
        mGameId = int.Parse(gameId);
        // Removing before adding keeps repeated calls from registering the room-list handler
        // twice.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_ROOM_LIST, RequsetRoomListData);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(EVENT_ROOM_LIST, RequsetRoomListData);
        UnityEngine.Debug.Log("向服务器发送进入房间消息：" + Time.realtimeSinceStartup);
        // The first query uses room code 1001, ratio 1 room 1, which matches the indices OnEnable
        // resets.
        GoToGame(gameId, 1001);
        GameObject uiTipsPage = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (uiTipsPage != null)
        {
            UITipsPage UITips = uiTipsPage.GetComponent<UITipsPage>();
            if (UITips != null)
            {
                UITips.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_ENTER_LOBBY), 2f);
            }
        }
        // Same remove-then-add pattern for the lobby box reply.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_LOBBY_WORD_GAME, OnSC_CMD_LOBBY_WORD_GAME);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(EVENT_LOBBY_WORD_GAME, OnSC_CMD_LOBBY_WORD_GAME);
        // Requests the lobby box text. The reply arrives through EVENT_LOBBY_WORD_GAME at
        // OnSC_CMD_LOBBY_WORD_GAME.
        SendWord();
    }

    #endregion

    #region MonoBehaviour方法
    void Awake()
    {
    }

    #endregion

    #region 追加的内容
    void OnMessageRefreshJokerpot(int subjecttype, object obj)
    {
        // EVENT_JACKPOT_REFRESH carries a subject type, and only SUBJECT_SUBS_JACKPOT is acted on.
        if (subjecttype == SUBJECT_SUBS_JACKPOT)
        {
            UnityEngine.Debug.Log("接收到刷新jokerpot的协议");
            KFrame.KFrameMsg kf = (KFrame.KFrameMsg)obj;
            // Animates the vertical jackpot text from the last shown value to the new one, with 40
            // passed as the third argument. The new value is then stored as the next starting
            // point. Both values are cast from long to int.
            mOnlineBounds.GetFiveJackpotOnline((int)lastJokerpot, (int)kf.m_data.onlineJackpotScore, 40);
            lastJokerpot = kf.m_data.onlineJackpotScore;

        }
    }

    private void SendJokerpotScore()
    {
        UnityEngine.Debug.Log("发送查询jokerpot的消息");
        // Builds a game-start request with bet 0, serializes it with JsonUtility and sends it to
        // game "30" under subject SUBJECT_SUBS_JACKPOT.
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = 0;
        string str = JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", SUBJECT_SUBS_JACKPOT, str);
    }
    #endregion

    #region 排序逻辑
    void refreshBtnBgTypeS(int iSelect)
    {
        // Horizontal counterpart of refreshBtnBgType, with the same guard and a 0-based index.
        if (mRoomTypeButton == null || mRoomTypeButtonS == null || mRoomTypeButton.Length == 0 || mRoomTypeButtonS.Length == 0)
        {
            return;
        }
        int index = iSelect;
        if (index != -1)
        {
            for (int i = 0; i < mRoomTypeButtonS.Length; i++)
            {
                bool isCur = i == index;
                mRoomTypeButtonS[i].gameObject.GetComponent<Image>().enabled = !isCur;
                mRoomTypeButtonS[i].gameObject.transform.Find("Image").gameObject.SetActive(isCur);
                if (isCur)
                {
                    mRoomTypeButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
                }
                else
                {
                    mRoomTypeButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0, 0.8f, 1, 1);
                }
            }
        }
    }

    /// <summary>
    /// 响应Update函数逻辑
    /// </summary>
    void Update()
    {
        //判断当前是排序状态从而确定状态
        if (!isSortRefreash)
        {
            // Each frame both pools are reconciled incrementally: vertical first, then horizontal.
            RefreashCatchRoomInfo();
            RefreashMasterItemInfo();
        }
        else
        {
            // The flag is cleared first, so the full re-placement runs on this frame only.
            isSortRefreash = false;
            RefreashCatchRoomInfoSort();
            RefreashSub();
        }
    }

    /// <summary>
    /// 按排序按钮对房间缓存排序
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isDescend"></param>
    private void RefreashCurSort(string type, bool isDescend)
    {
        // Sorts mRoomCatchLst in place. Swapping a and b flips the direction: with isDescend true
        // the comparison returns b against a, so the larger rid, name or chip comes first; with
        // false the smaller comes first. The matching button name picks the key: first button rid,
        // second pname, third chip. A type that matches no button logs an error and treats every
        // pair as equal. List.Sort is not stable, so rooms with equal keys may swap places.
        mRoomCatchLst.Sort(
                delegate (RoomInfoModel a, RoomInfoModel b)
                {
                    RoomInfoModel modelA = isDescend ? a : b;
                    RoomInfoModel modelB = isDescend ? b : a;
                    if (type == mSortButton[0].name)
                    {
                        return modelB.rid.CompareTo(modelA.rid);
                    }
                    else if (type == mSortButton[1].name)
                    {
                        // string.CompareTo compares with the current culture's rules.
                        return modelB.pname.CompareTo(modelA.pname);
                    }
                    else if (type == mSortButton[2].name)
                    {
                        if (modelB.chip == modelA.chip)
                        {
                            return modelB.chip.CompareTo(modelA.chip);
                        }
                        else
                        {
                            return modelB.chip.CompareTo(modelA.chip);
                        }
                    }
                    UnityEngine.Debug.LogError("error sort");
                    return 0;
                }
                );
    }

    /// <summary>
    /// 按排序按钮对房间缓存排序（横屏）
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isDescend"></param>
    private void RefreashCurSortS(string type, bool isDescend)
    {
        // Same ordering, keyed by the names of the horizontal sort buttons.
        mRoomCatchLst.Sort(
                delegate (RoomInfoModel a, RoomInfoModel b)
                {
                    RoomInfoModel modelA = isDescend ? a : b;
                    RoomInfoModel modelB = isDescend ? b : a;
                    if (type == mSortButtonS[0].name)
                    {
                        return modelB.rid.CompareTo(modelA.rid);
                    }
                    else if (type == mSortButtonS[1].name)
                    {
                        return modelB.pname.CompareTo(modelA.pname);
                    }
                    else if (type == mSortButtonS[2].name)
                    {
                        if (modelB.chip == modelA.chip)
                        {
                            return modelB.chip.CompareTo(modelA.chip);
                        }
                        else
                        {
                            return modelB.chip.CompareTo(modelA.chip);
                        }
                    }
                    UnityEngine.Debug.LogError("error sort");
                    return 0;
                }
                );
    }

    /// <summary>
    /// 响应inputField对象的输入函数 筛选符合条件的房间数组
    /// </summary>
    /// <param name="str"></param>
    private void OnSearchInputListChanged(string str)
    {
        // Keeps rooms whose decimal rid ends with the typed text: "23" keeps 123 and 1023 but not
        // 231. The result follows mRoomAllLst, which is response order, so the last sort is not
        // reflected until the next one.
        var modelIds = mRoomAllLst.Where(delegate (RoomInfoModel a)
        {
            return a.rid.ToString().EndsWith(str);
        });
        mRoomCatchLst = modelIds.ToList();

        // Content height becomes row height times the number of matches: 4 matches at height 100
        // give 400.
        mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        // Deactivating every item makes the incremental refresh re-place all rows for the new
        // list.
        for (int j = 0; j < mItemCatch.Length; j++)
        {
            mItemCatch[j].gameObject.SetActive(false);
        }

        //更新显示列表
        RefreashCatchRoomInfo();
    }

    /// <summary>
    /// Horizontal counterpart. It writes the same shared mRoomCatchLst, so the vertical table
    /// follows the same filter.
    /// </summary>
    private void OnSearchInputListChangedS(string str)
    {
        var modelIds = mRoomAllLst.Where(delegate (RoomInfoModel a)
        {
            return a.rid.ToString().EndsWith(str);
        });
        mRoomCatchLst = modelIds.ToList();

        mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        for (int j = 0; j < mItemCatchS.Length; j++)
        {
            mItemCatchS[j].gameObject.SetActive(false);
        }

        //更新显示列表
        RefreashMasterItemInfo();
    }

    /// <summary>
    /// Matches the clicked name against the vertical sort buttons only. The matching button's icon
    /// flips between z 0 and z 1 and turns yellow, and the list is sorted, with z 1 meaning
    /// descending. From the reset state z 0, one click sorts descending and the next sorts
    /// ascending. The other buttons turn white but keep their rotation.
    /// </summary>
    void RefreashAllSortButton(string str)
    {
        for (int i = 0; i < mSortButton.Length; i++)
        {
            Image img = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
            if (mSortButton[i].name == str)
            {
                img.rectTransform.localRotation = new Quaternion(0, 0, img.rectTransform.localRotation.z == 1?0:1, 0);
                img.color = Color.yellow;
                //将事件添加到队列中
                RefreashCurSort(str, img.rectTransform.localRotation.z == 1);
                // The list is already sorted at this point; the item placement happens on the next
                // Update.
                isSortRefreash = true;
                CurSortIndex = i;
                // Stored so the next response's list is sorted the same way.
                CurSortType = img.rectTransform.localRotation.z == 1 ? 1 : 0;
            }
            else
            {
                img.color = Color.white;
            }
        }
    }

    /// <summary>
    /// 按当前排序状态刷新排序按钮并排序
    /// </summary>
    void RefreashSortButtonState()
    {
        // Runs after a response has replaced mRoomCatchLst. It resets every icon to z 0 and white,
        // restores the stored button's yellow highlight and direction, re-sorts the list, and
        // flags a full re-placement.
        isSortRefreash = true;
        for (int i = 0; i < mSortButton.Length; i++)
        {
            if (mSortButton[i] != null)
            {
                Image img = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
                img.rectTransform.localRotation = new Quaternion(0, 0, 0, 0);
                img.color = Color.white;
                if (CurSortIndex == i)
                {
                    img.color = Color.yellow;
                    if (CurSortType == 1)
                    {
                        img.rectTransform.localRotation = new Quaternion(0, 0, 1, 0);
                    }
                    RefreashCurSort(mSortButton[i].name, CurSortType == 1);
                }
            }
        }
    }

    /// <summary>
    /// 按当前排序状态刷新排序按钮并排序（横屏）
    /// </summary>
    void RefreashSortButtonStateS()
    {
        // Horizontal counterpart. It sorts the same shared list again, keyed by the horizontal
        // button names.
        isSortRefreash = true;
        for (int i = 0; i < mSortButtonS.Length; i++)
        {
            if (mSortButtonS[i] != null)
            {
                Image img = mSortButtonS[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
                img.rectTransform.localRotation = new Quaternion(0, 0, 0, 0);
                img.color = Color.white;
                if (CurSortIndex == i)
                {
                    img.color = Color.yellow;
                    if (CurSortType == 1)
                    {
                        img.rectTransform.localRotation = new Quaternion(0, 0, 1, 0);
                    }
                    RefreashCurSortS(mSortButtonS[i].name, CurSortType == 1);
                }
            }
        }
    }

    #endregion

    #region 初始化
    //竖屏添加监听
    private void InitListener()
    {
        // Returns while the room buttons have not been built yet. Ratio buttons pass a 1-based
        // index with state false to RefreashPerfb, and room buttons pass a 0-based index with
        // state true.
        if (mRoomTypeButton == null)
        {
            return;
        }
        for (int i = 0; i < mRoomRatioButton.Length; i++)
        {
            // Copying i into a local gives each lambda its own index instead of the loop's final
            // value.
            int index = i;
            mRoomRatioButton[index].onClick.AddListener(() =>
            {
                RefreashPerfb(mRoomRatioButton[index], index + 1, false);
            });
        }
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            int index = i;
            mRoomTypeButton[index].onClick.AddListener(() =>
            {
                RefreashPerfb(mRoomTypeButton[index], index, true);
            });
        }
        mCashierButton.onClick.AddListener(OnCashButtonClick);
        for (int i = 0; i < mSortButton.Length; i++)
        {
            int index = i;
            mSortButton[index].onClick.AddListener(() =>
            {
                OnClickSortButtonSub(mSortButton[index]);
            });
        }

        mSearchInput.onValueChanged.AddListener(OnSearchInputListChanged);
        // The vertical home button is wired in OnEnable rather than here.
        mRefreshButton.onClick.AddListener(OnClickRefreashButton);

    }
    //横屏添加监听
    private void InitListenerS()
    {
        // Horizontal counterpart. It also wires the horizontal home button, which OnDestroyActionS
        // clears.
        for (int i = 0; i < mRoomRatioButtonS.Length; i++)
        {
            int index = i;
            mRoomRatioButtonS[index].onClick.AddListener(() =>
            {
                RefreashPerfb(mRoomRatioButtonS[index], index + 1, false);
            });
        }
        for (int i = 0; i < mRoomTypeButtonS.Length; i++)
        {
            int index = i;
            mRoomTypeButtonS[index].onClick.AddListener(() =>
            {
                RefreashPerfb(mRoomTypeButtonS[index], index, true);
            });
        }
        mCashierButtonS.onClick.AddListener(OnCashButtonClick);
        for (int i = 0; i < mSortButtonS.Length; i++)
        {
            int index = i;
            mSortButtonS[index].onClick.AddListener(() =>
            {
                OnClickSortButtonSub(mSortButtonS[index]);
            });
        }

        mSearchInputS.onValueChanged.AddListener(OnSearchInputListChangedS);
        mRefreshButtonS.onClick.AddListener(OnClickRefreashButtonS);
        mHomeButtonS.onClick.AddListener(BackToLobby);
    }
    //横屏移除监听
    private void OnDestroyActionS()
    {

        // Returns while the horizontal room buttons have not been built yet.
        if (mRoomTypeButtonS == null)
        {
            return;
        }

        mSearchInputS.onValueChanged.RemoveAllListeners();
        mRefreshButtonS.onClick.RemoveAllListeners();
        mHomeButtonS.onClick.RemoveAllListeners();
        mCashierButtonS.onClick.RemoveAllListeners();
        for (int i = 0; i < mSortButtonS.Length; i++)
        {
            int index = i;
            mSortButtonS[index].onClick.RemoveAllListeners();
        }
        // Room and ratio buttons are cleared only when both arrays are non-empty.
        if (mRoomTypeButtonS.Length == 0 || mRoomRatioButtonS.Length == 0)
        {
            return;
        }
        for (int i = 0; i < mRoomTypeButtonS.Length; i++)
        {
            int index = i;
            mRoomTypeButtonS[index].onClick.RemoveAllListeners();
        }
        for (int i = 0; i < mRoomRatioButtonS.Length; i++)
        {
            int index = i;
            mRoomRatioButtonS[index].onClick.RemoveAllListeners();
        }
    }

    //竖屏移除监听
    private void OnDestroyAction()
    {
        // Returns while the vertical room buttons have not been built yet.
        if (mRoomTypeButton == null)
        {
            return;
        }

        mSearchInput.onValueChanged.RemoveAllListeners();
        mRefreshButton.onClick.RemoveAllListeners();
        mCashierButton.onClick.RemoveAllListeners();
        for (int i = 0; i < mSortButton.Length; i++)
        {
            int index = i;
            mSortButton[index].onClick.RemoveAllListeners();
        }
        // With no room buttons, the ratio buttons keep their listeners.
        if (mRoomTypeButton.Length == 0)
        {
            return;
        }
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            int index = i;
            mRoomTypeButton[index].onClick.RemoveAllListeners();
        }
        for (int i = 0; i < mRoomRatioButton.Length; i++)
        {
            int index = i;
            mRoomRatioButton[index].onClick.RemoveAllListeners();
        }
    }

    //排序按钮文本
    void TipsUpdata()
    {
        for (int i = 0; i < mSortButton.Length; i++)
        {
            Text text = mSortButton[i].transform.GetChild(0).GetComponent<Text>();
            // Sort button i gets localized text id 1 + i, so buttons 0, 1 and 2 use ids 1, 2 and
            // 3.
            text.text = RenteZo<LocManager>.GetInstance().GetText((SevenPokerTextId)(1 + i));
            // The label width becomes its preferred width plus 30, so a preferred width of 120
            // gives 150; the height is kept.
            text.GetComponent<RectTransform>().sizeDelta = new Vector2(text.preferredWidth + 30f, text.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
    #endregion

    void InitVariable()
    {
        // Empties the shared lists in place and hides the vertical pool; the lists themselves stay
        // allocated.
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
            }
        }
    }

    void InitVariableS()
    {
        // Clears the same shared lists as InitVariable, then hides the horizontal pool.
        if (mRoomAllLst != null)
        {
            mRoomAllLst.Clear();
        }
        if (mRoomCatchLst != null)
        {
            mRoomCatchLst.Clear();
        }
        if (mItemCatchS != null)
        {
            for (int i = 0; i < mItemCatchS.Length; i++)
            {
                mItemCatchS[i].gameObject.SetActive(false);
            }
        }
    }

    #region 生命周期响应

    private void Start()
    {
        //判断是否能显示现金兑换
        if (RenteZo<LoginManager>.GetInstance().IsShowCashier())
        {
            // Cashier visibility is decided once, at start, and only for the vertical cashier
            // button.
            mCashierButton.gameObject.SetActive(true);
        }
        else
        {
            mCashierButton.gameObject.SetActive(false);
        }
    }
    private void OnEnable()
    {
        // Every enable resets the selection to ratio 1, room 1.
        CurRoomIDIndex = 1;
        CurRoomNumIndex = 1;
        //监听返回大厅
        mHomeButton.onClick.AddListener(BackToLobby);
        TipsUpdata();
        //历史纪录
        LocManager loc = RenteZo<LocManager>.GetInstance();
        // Fifteen history labels, rebuilt from the current localization on each enable.
        historyStrLst = new List<string>()
        {
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_MROYAL),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_MROYALF),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_ROYAL),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_ROYALF),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_5K),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_5Kf),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_mSTR),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_mSTRF),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_STR),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_STRf),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_m4K),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_m4Kf),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_4K),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_4Kf),
            loc.GetText(SevenPokerTextId.KEY_GAME6_HISTORY_FUL)
        };
        // Remove-then-add keeps a single jackpot subscription across repeated enables.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_JACKPOT_REFRESH, OnMessageRefreshJokerpot);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(EVENT_JACKPOT_REFRESH, OnMessageRefreshJokerpot);

        //这是横竖屏转换的监听关键处
        if (this.GetComponent<UIWhirlScp>() != null)
        {
            // Paired with the unsubscribe in OnDisable.
            this.GetComponent<UIWhirlScp>().onWhirlChange += TweenTimeUpdate;
        }
    }

    private void OnDestroy()
    {
        // Listener removal runs before the references are nulled, because both removal methods
        // read the button fields.
        OnDestroyAction();
        InitVariable();
        OnDestroyActionS();
        InitVariableS();

        mItemCatch = null;
        mTableRootObj = null;
        mTableItemObj = null;
        mRoomTypeButton = null;
        mSortButton = null;
        mRefreshButton = null;
        mCashierButton = null;
        mHomeButton = null;
        mSearchInput = null;
        mRoomAllLst = null;
        historyStrLst = null;
        mRoomCatchLst = null;
        mItemCatchS = null;
        mTableRootObjS = null;
        mTableItemObjS = null;
        mRoomTypeButtonS = null;
        mSortButtonS = null;
        mRefreshButtonS = null;
        mCashierButtonS = null;
        mHomeButtonS = null;
        mSearchInputS = null;

        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_JACKPOT_REFRESH, OnMessageRefreshJokerpot);
        // GetInstanceWithoutCreate is checked before removing the room-list handler, so teardown
        // does not create the notifier just to unsubscribe.
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_ROOM_LIST, RequsetRoomListData);
        }
    }

    private void OnDisable()
    {
        // Disabling clears the room lists and hides both pools, so the table is empty after
        // re-enabling until a new response arrives.
        InitVariable();
        InitVariableS();
        mHomeButton.onClick.RemoveListener(BackToLobby);

        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_LOBBY_WORD_GAME, OnSC_CMD_LOBBY_WORD_GAME);
        //这是横竖屏转换的监听关键处
        if (this.GetComponent<UIWhirlScp>() != null)
        {
            this.GetComponent<UIWhirlScp>().onWhirlChange -= TweenTimeUpdate;
        }
    }
    #endregion

    /// <summary>
    /// 倍率房间类型按钮组响应函数
    /// </summary>
    void RefreashPerfb(Button btn, int index, bool state)
    {

        // State false is a ratio click with a 1-based index; state true is a room click with a
        // 0-based index. In both branches, index is then reused to hold the room code that is
        // queried.
        if (!state)
        {
            // The ratio is read from roomArray.jackpotRoomType[index - 1], so the ratio buttons
            // are assumed to follow that array's order.
            CurRoomNumIndex = roomArray.jackpotRoomType[index - 1].roomType;
            refreshBtnBgMultip(index);
            refreshBtnBgMultipS(index);
            //清除生成列表
            for (int i = 0; i < typeParent.childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount stays fixed and the
                // loop reaches every child. Only the vertical room buttons are rebuilt here.
                Destroy(typeParent.GetChild(i).gameObject);
            }
            for (int i = 0; i < roomArray.jackpotRoomType.Length; i++)
            {
                //根据倍率所属来生成对应的房间按钮组
                if (roomArray.jackpotRoomType[i].roomType == CurRoomNumIndex)
                {
                    // The first room of the new ratio becomes the selection.
                    CurRoomIDIndex = roomArray.jackpotRoomType[i].jackpotList[0];
                    mRoomTypeButton = new Button[roomArray.jackpotRoomType[i].jackpotList.Length];
                    for (int j = 0; j < roomArray.jackpotRoomType[i].jackpotList.Length; j++)
                    {
                        GameObject go = Instantiate<GameObject>(typePerfb, typeParent);
                        go.SetActive(true);
                        go.transform.Find("Text").GetComponent<Text>().text = "R" + roomArray.jackpotRoomType[i].jackpotList[j];
                        mRoomTypeButton[j] = go.GetComponent<Button>();
                    }
                    // Spreads 1120 units over the rooms, capped at 140: 5 rooms give 224, capped
                    // to 140, and 10 rooms give 112.
                    int atevery = (1200 - 80) / roomArray.jackpotRoomType[i].jackpotList.Length;
                    if (atevery >= 140)
                    {
                        atevery = 140;
                    }
                    typeParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(atevery, 65f);
                    break;
                }
            }
            // Room code: ratio 2 with room 3 gives 2003.
            index = CurRoomNumIndex * 1000 + CurRoomIDIndex;

            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

            UnityEngine.Debug.Log("当前房间号为：" + CurRoomIDIndex + "房间倍率为：" + CurRoomNumIndex);
            UnityEngine.Debug.Log("当前点击的房间id为:" + index);
        }
        else
        {
            // Maps the 0-based room index into the current ratio's room list. If no ratio matches,
            // the selection stays as it was.
            for (int i = 0; i < roomArray.jackpotRoomType.Length; i++)
            {
                //根据倍率所属来确定房间号
                if (CurRoomNumIndex == roomArray.jackpotRoomType[i].roomType)
                {
                    CurRoomIDIndex = roomArray.jackpotRoomType[i].jackpotList[index];
                }
            }
            refreshBtnBgType(index);
            refreshBtnBgTypeS(index);
            index = CurRoomNumIndex * 1000 + CurRoomIDIndex;

            RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

            UnityEngine.Debug.Log("当前房间号为：" + CurRoomIDIndex + "房间倍率为：" + CurRoomNumIndex);
            UnityEngine.Debug.Log("当前点击的房间id为:" + index);
        }

        // When the response comes back through EVENT_ROOM_LIST, RequsetRoomListData rebuilds both
        // layouts and InitListener wires the room buttons created above.
        RenteZo<LobbyManager>.GetInstance().QueryRoomList(mGameId.ToString(), index);
    }

    void OnClickRefreashButton()
    {
        // Re-queries the current room code without changing the selection.
        GoToGame(mGameId.ToString(), CurRoomNumIndex * 1000 + CurRoomIDIndex);
    }

    void OnClickRefreashButtonS()
    {
        // rmType is 1000, so this sends the same code as the vertical refresh.
        GoToGameS(mGameId.ToString(), CurRoomNumIndex * rmType + CurRoomIDIndex);
    }

    void GoToGame(string gameId, int roomType)
    {
        RenteZo<LobbyManager>.GetInstance().QueryRoomList(gameId, roomType);
    }

    void GoToGameS(string gameId, int roomType)
    {
        RenteZo<LobbyManager>.GetInstance().QueryRoomList(gameId, roomType);
    }

    #region 竖屏事件监听
    private void BackToLobby()
    {
        UnityEngine.Debug.Log("返回主界面");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // Unsubscribing first stops a response that arrives after leaving from rebuilding this
        // page. The check avoids creating the notifier.
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(EVENT_ROOM_LIST, RequsetRoomListData);
        }
        UILobbyForVerticalReal.Ins.BackToLobby();
    }

    void RequsetRoomListData(int key, object value)
    {
        // The payload is cast to the room-list message; both the message text and the rooms come
        // from msg.m_data.
        KFrame.KFrameRoomListMsg msg = (KFrame.KFrameRoomListMsg)value;
        JokerPokerProto.SC_SUBS_QUERY_ROOMLIST data = msg.m_data;
        if (data.willShowMessage != null && data.willShowMessage.Length > 0)
        {
            int messageId = 0;
            string messageStr = string.Empty;
            // A numeric message is a GeneralTextId and is looked up in localization; any other
            // text is shown as sent.
            if (int.TryParse(data.willShowMessage, out messageId))
            {
                messageStr = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)messageId);
            }
            else
            {
                messageStr = data.willShowMessage;
            }
            if (messageStr != null && messageStr != string.Empty)
            {
                GameObject uiMessagrBoxPage = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                if (uiMessagrBoxPage != null)
                {
                    UIMessageBoxPage uiMessageBox = uiMessagrBoxPage.GetComponent<UIMessageBoxPage>();
                    if (uiMessageBox != null)
                    {
                        // OK closes the box through HomeManager. The room list below is processed
                        // whether or not a box is shown.
                        uiMessageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), messageStr, HomeManager);
                    }
                }
            }
        }
        // A first room list without rooms has nothing to build, sort or highlight.
        if (data.roomList == null && roomArray == null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_HIDE_LOADING_BOX, null);
            return;
        }
        //1. 刷新竖屏倍率与房间按钮列表
        RefreashHistoryInfoBtn(data);
        //2. 刷新横屏倍率与房间按钮列表
        RefreashMultipInfoBtn(data);
        // Order matters. The vertical build stores roomArray and CurRoomNumIndex, which the
        // horizontal build and the loop below read. The sort restore then runs on the list the
        // horizontal build left.
        RefreashSortButtonState();
        RefreashSortButtonStateS();
        // Highlights the ratio and room of the returned code. For roomType 2003, the loop finds
        // the entry with ratio 2 and highlights ratio button i + 1 (1-based), then the room button
        // j whose list value is 3.
        for (int i = 0; i < roomArray.jackpotRoomType.Length; i++)
        {
            if (roomArray.jackpotRoomType[i].roomType == data.roomType / rmType)
            {
                refreshBtnBgMultip(i + 1);
                refreshBtnBgMultipS(i + 1);
                for (int j = 0; j < roomArray.jackpotRoomType[i].jackpotList.Length; j++)
                {
                    if (roomArray.jackpotRoomType[i].jackpotList[j] == data.roomType % rmType)
                    {
                        refreshBtnBgType(j);
                        refreshBtnBgTypeS(j);
                        break;
                    }
                }
                break;
            }
        }
        // Also fired on the early return above, so both ways out of this method hide the loading
        // box.
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_HIDE_LOADING_BOX, null);
    }

    /// <summary>
    /// 生成竖屏的倍率、房间按钮及房间列表
    /// </summary>
    void RefreashHistoryInfoBtn(JokerPokerProto.SC_SUBS_QUERY_ROOMLIST data)
    {
        // A response without a room list leaves the vertical layout and roomArray untouched.
        if (data.roomList == null)
        {
            UnityEngine.Debug.LogError("null room");
            return;
        }
        // Stored for RefreashPerfb and for the highlight loop in RequsetRoomListData.
        roomArray = data;
        for (int i = 0; i < multipParent.childCount; i++)
        {
            Destroy(multipParent.GetChild(i).gameObject);
        }
        for (int i = 0; i < typeParent.childCount; i++)
        {
            Destroy(typeParent.GetChild(i).gameObject);
        }
        // Ratio taken from the room code: 3005 gives 3.
        CurRoomNumIndex = data.roomType / 1000;
        mRoomRatioButton = new Button[data.roomTypeList.Length];
        for (int i = 0; i < data.roomTypeList.Length; i++)
        {
            GameObject go = Instantiate<GameObject>(multipPerfb, multipParent);
            // Naming each ratio button "<ratio>X" lets the empty-ratio branch below find it with
            // Array.Find.
            go.name = data.roomTypeList[i] + "X";
            go.SetActive(true);
            go.transform.Find("Text").GetComponent<Text>().text = data.roomTypeList[i] + "X";
            mRoomRatioButton[i] = go.GetComponent<Button>();
        }
        // Room buttons are built only for the current ratio. If that ratio has no rooms, its ratio
        // button is destroyed and the loop keeps looking; otherwise the cells are sized and the
        // loop stops.
        for (int i = 0; i < data.jackpotRoomType.Length; i++)
        {
            if (data.jackpotRoomType[i].roomType == CurRoomNumIndex)
            {
                mRoomTypeButton = new Button[data.jackpotRoomType[i].jackpotList.Length];
                for (int j = 0; j < data.jackpotRoomType[i].jackpotList.Length; j++)
                {
                    GameObject go = Instantiate<GameObject>(typePerfb, typeParent);
                    go.SetActive(true);
                    go.transform.Find("Text").GetComponent<Text>().text = "R" + data.jackpotRoomType[i].jackpotList[j];
                    mRoomTypeButton[j] = go.GetComponent<Button>();
                }
                if (data.jackpotRoomType[i].jackpotList.Length == 0)
                {
                    UnityEngine.Debug.LogError("The " + data.jackpotRoomType[i].roomType + " room is 0");
                    DestroyObject(Array.Find(mRoomRatioButton, b => b.name == data.jackpotRoomType[i].roomType + "X").gameObject);
                }
                else
                {
                    // Spreads 1120 units over the rooms, capped at 140: 4 rooms give 280, capped
                    // to 140, and 12 rooms give 93.
                    int atevery = 1120 / roomArray.jackpotRoomType[i].jackpotList.Length;
                    if (atevery >= 140)
                    {
                        atevery = 140;
                    }
                    typeParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(atevery, 65f);
                    break;
                }
            }
        }
        // Clearing listeners before adding them again keeps the sort, search, refresh and cashier
        // buttons, which persist across responses, from gaining one more handler with each
        // response.
        OnDestroyAction();
        InitListener();
        // On a fresh list the jackpot text animates up from 0. lastJokerpot then becomes the start
        // of the next jackpot message's animation.
        mOnlineBounds.GetFiveJackpotOnline(0, (int)data.OnlineJackPotScore, 40);
        lastJokerpot = data.OnlineJackPotScore;
        // Fresh lists. The copy into mRoomCatchLst starts the view unfiltered, in response order.
        mRoomAllLst = new List<RoomInfoModel>();
        mRoomCatchLst = new List<RoomInfoModel>();
        for (int i = 0; i < data.roomList.Length; i++)
        {
            mRoomAllLst.Add(new RoomInfoModel
            {
                rid = data.roomList[i].roomId,
                pname = data.roomList[i].playerName,
                chip = data.roomList[i].localJackPotScore,
                history = data.roomList[i].history
            });
        }
        mRoomAllLst.ForEach(RoomInfoModelToView);
        if (mTableRootObj != null && mTableItemObj != null)
        {
            // Content height is row height times rooms, so 30 rooms of height 100 give 3000 and
            // the scroll range covers the whole list.
            mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        }
        UnityEngine.Debug.Log("设置每一个房间列表的信息：" + Time.realtimeSinceStartup);
        // Places the vertical pool against the new list before the sort state is reapplied.
        RefreashCatchRoomInfo();
        UnityEngine.Debug.Log("设置完成列表的信息：" + Time.realtimeSinceStartup);
    }

    /// <summary>
    /// 生成横屏的倍率、房间按钮及房间列表
    /// </summary>
    void RefreashMultipInfoBtn(JokerPokerProto.SC_SUBS_QUERY_ROOMLIST data)
    {
        // Horizontal counterpart. It relies on the CurRoomNumIndex that RefreashHistoryInfoBtn set
        // just before it, and it replaces the shared room lists with a new pair built from the
        // same rooms.
        if (data.roomList == null)
        {
            UnityEngine.Debug.LogError("null room");
            return;
        }
        for (int i = 0; i < multipParentS.childCount; i++)
        {
            Destroy(multipParentS.GetChild(i).gameObject);
        }
        for (int i = 0; i < typeParentS.childCount; i++)
        {
            Destroy(typeParentS.GetChild(i).gameObject);
        }
        mRoomRatioButtonS = new Button[data.roomTypeList.Length];
        for (int i = 0; i < data.roomTypeList.Length; i++)
        {
            GameObject go = Instantiate<GameObject>(multipPerfbS, multipParentS);
            go.name = data.roomTypeList[i] + "X";
            go.SetActive(true);
            go.transform.Find("Text").GetComponent<Text>().text = data.roomTypeList[i] + "X";
            mRoomRatioButtonS[i] = go.GetComponent<Button>();
        }
        for (int i = 0; i < data.jackpotRoomType.Length; i++)
        {
            if (data.jackpotRoomType[i].roomType == CurRoomNumIndex)
            {
                mRoomTypeButtonS = new Button[data.jackpotRoomType[i].jackpotList.Length];
                for (int j = 0; j < data.jackpotRoomType[i].jackpotList.Length; j++)
                {
                    GameObject go = Instantiate<GameObject>(typePerfbS, typeParentS);
                    go.SetActive(true);
                    go.transform.Find("Text").GetComponent<Text>().text = "R" + data.jackpotRoomType[i].jackpotList[j];
                    mRoomTypeButtonS[j] = go.GetComponent<Button>();
                }
                if (data.jackpotRoomType[i].jackpotList.Length == 0)
                {
                    UnityEngine.Debug.LogError("The " + data.jackpotRoomType[i].roomType + " room is 0");
                    DestroyObject(Array.Find(mRoomRatioButtonS, b => b.name == data.jackpotRoomType[i].roomType + "X").gameObject);
                }
                else
                {
                    // Room buttons are laid out in two rows: the width is 1120 over half the count
                    // rounded up, capped at 220. 7 rooms give ceil(3.5) = 4 columns and 280,
                    // capped to 220; 12 rooms give 6 columns and 186.
                    int atevery = (int)(1120f / Mathf.Ceil(data.jackpotRoomType[i].jackpotList.Length / 2f));
                    if (atevery >= 220)
                    {
                        atevery = 220;
                    }
                    typeParentS.GetComponent<GridLayoutGroup>().cellSize = new Vector2(atevery, 102f);
                    break;
                }
            }
        }
        OnDestroyActionS();
        InitListenerS();
        // Only the horizontal animation starts here; lastJokerpot keeps the value the vertical
        // build stored.
        mOnlineBoundsS.GetFiveJackpotOnline(0, (int)data.OnlineJackPotScore, 40);
        mRoomAllLst = new List<RoomInfoModel>();
        mRoomCatchLst = new List<RoomInfoModel>();
        for (int i = 0; i < data.roomList.Length; i++)
        {
            mRoomAllLst.Add(new RoomInfoModel
            {
                rid = data.roomList[i].roomId,
                pname = data.roomList[i].playerName,
                chip = data.roomList[i].localJackPotScore,
                history = data.roomList[i].history
            });
        }
        mRoomAllLst.ForEach(RoomInfoModelToViewS);
        if (mTableRootObjS != null && mTableItemObjS != null)
        {
            mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        }
        // Incremental placement of the horizontal pool. Items whose models are no longer found in
        // the new list are freed first.
        RefreashMasterItemInfo();
    }

    private void HomeManager(enMessageBoxCallBackEvent result)
    {
        // Closes the message box whatever the result.
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    private static void PromptPackage(enMessageBoxCallBackEvent result)
    {
        // Closes the box only when OK is pressed.
        if (result == enMessageBoxCallBackEvent.OK)
        {
            UIManager.HidePage(UIManager.MessageBoxPagePath);
        }
    }

    /// <summary>
    /// Horizontal room and ratio buttons, rebuilt on each response like their vertical
    /// counterparts.
    /// </summary>
    private Button[] mRoomTypeButtonS, mRoomRatioButtonS;                            //房间类型按钮组，倍率按钮组
    /// <summary>
    /// Static, so one cached callback is shared by every instance. It is created from PromptPackage
    /// on first use.
    /// </summary>
    private static enMessageBoxCallBack prompCallBackFunctionSubs;
    /// <summary>
    /// 响应发过来的盒子 
    /// </summary>
    void OnSC_CMD_LOBBY_WORD_GAME(int key, object value)
    {
        UnityEngine.Debug.Log("接收盒子信息");
        //提示接口协议类
        ClientProto.SC_CMD_LOBBY_WORD_GAME_body mlist = (ClientProto.SC_CMD_LOBBY_WORD_GAME_body)value;
        string message = mlist.word;
        // Missing or empty text shows no box.
        if (string.IsNullOrEmpty(message))
        {// 数据异常
            return;
        }
        GameObject uiMessagrBoxPage = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (uiMessagrBoxPage)
        {
            UIMessageBoxPage uiMessageBox = uiMessagrBoxPage.GetComponent<UIMessageBoxPage>();
            if (uiMessageBox != null)
            {
                // The ?? assignment creates the callback once and reuses it on later messages.
                uiMessageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_LOBBY_BOX_TITLE), message, prompCallBackFunctionSubs ?? (prompCallBackFunctionSubs = PromptPackage));
            }
        }

    }

    private void SendWord()
    {
        UnityEngine.Debug.Log("发送盒子信息");
        ClientProto.CS_CMD_LOBBY_WORD_GAME badge = new ClientProto.CS_CMD_LOBBY_WORD_GAME();
        // Lobby box request: command 109 with game id "30", serialized with JsonUtility and sent
        // through NetManager.
        badge.cmd = CMD_LOBBY_WORD_GAME;
        badge.body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body();
        badge.body.gameId = "30";
        string str = JsonUtility.ToJson(badge);
        NetManager.Send(str, false);
    }

    void RoomInfoModelToView(RoomInfoModel roominfo)
    {
        // ForEach target that copies each room into the display list. RoomInfoModelToViewS does
        // the same for the horizontal build.
        mRoomCatchLst.Add(roominfo);
    }

    void RoomInfoModelToViewS(RoomInfoModel roominfo)
    {
        mRoomCatchLst.Add(roominfo);
    }
    #endregion
}
