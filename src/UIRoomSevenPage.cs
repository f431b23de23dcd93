/*
 * Shows a scrollable, sortable, searchable list of poker rooms, using a small pool of reusable row
 * items. Reset registers handlers on GlobalEventNotify and asks LobbyManager for a room list. The
 * reply arrives through event 24 at FillHistoryFromData, which rebuilds mRoomAllLst, copies it
 * into the view list mRoomCatchLst, reapplies the stored sort and sizes the scroll content. Each
 * frame, Update turns the content's scroll offset into a window of list indices and binds pooled
 * UIRoomSevenPageItem rows to the rooms in that window; after a sort it does one full rebind. The
 * room-type, sort, search, refresh, cashier and home buttons are wired in Start and unwired in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
//房间列表
public class UIRoomSevenPage : MonoBehaviour
{
    //显示列表最大个数 来限制，不要超过这个数量 设计15
    [SerializeField]
    int ITEM_COUNT_MAX = 13;
    //滚动区域在自由状态下的y
    [SerializeField]
    float SCROLL_CONTENT_START_LOCAL_Y = 213.5f;
    //预读条数
    [SerializeField]
    int READ_AHEAD_COUNT = 2;

    /// <summary>
    /// Local x given to every activated row, so all rows share one column.
    /// </summary>
    [SerializeField]
    int ITEM_POSITION_LOCAL_X = 540;
    /// <summary>
    /// Local y of row 0. Row i sits at this value minus i times the template row height, so a
    /// height of 100 puts row 3 at -325.
    /// </summary>
    [SerializeField]
    int ITEM_POSITION_LOCAL_Y = -25;

#pragma warning disable
    [SerializeField]
    UIRoomSevenPageItem[] mItemCatch;
    [SerializeField]
    GameObject mTableItemObj;//立即显示行
    [SerializeField]
    GameObject mTableRootObj;//表格底 控制滚动
    [SerializeField]
    Button[] mRoomTypeButton;
    [SerializeField]
    Button[] mSortButton;
    [SerializeField]
    Button mCashierButton;
    [SerializeField]
    Button mRefreshButton;
    [SerializeField]
    Button mHomeButton;
    [SerializeField]
    InputField mSearchInput;
#pragma warning restore
    /// <summary>
    /// View list that rows are bound from. It starts as a copy of mRoomAllLst, is then sorted in
    /// place, and is replaced by search results.
    /// </summary>
    List<GameRoom> mRoomCatchLst;
    /// <summary>
    /// Full list from the last server reply. Search always filters this list, not the view list.
    /// </summary>
    List<GameRoom> mRoomAllLst;

    List<string> historyStrLst;
    /// <summary>
    /// Set by a sort. Update consumes it to run one ForceUpdateRoomItem in place of the incremental
    /// refresh.
    /// </summary>
    bool isSortRefreash = false;
    //房间类型列表 对应 button mRoomTypeButton
    int HideTypeButton = 2;
    /// <summary>
    /// Index of the selected room-type button, i.e. server room type minus 2. The refresh button
    /// re-queries with it.
    /// </summary>
    int CurRoomIndex;
    /// <summary>
    /// CurSortIndex and CurSortType hold the last chosen column and its direction (1 means
    /// descending). RefreshSortButtonSelect reapplies them whenever new data arrives.
    /// </summary>
    int CurSortIndex;
    int CurSortType;
    /// <summary>
    /// Sent with room queries and passed to every row. Reset overwrites it from its string
    /// argument.
    /// </summary>
    int mGameId = 6;

    #region private
    private void Awake()
    {
        // The cashier button is shown when either IsShowCashier() or IsShowChips() is true, and hidden only when both
        // are false.
        if (RenteZo<LoginManager>.GetInstance().IsShowCashier())
        {
            mCashierButton.gameObject.SetActive(true);
        }
        else
        {
            mCashierButton.gameObject.SetActive(false);
        }
        if (RenteZo<LoginManager>.GetInstance().IsShowChips())
        {
            mCashierButton.gameObject.SetActive(true);
        }
    }

    private void Start()
    {
        if (mItemCatch != null)
        {
            for (int i = 0; i < mItemCatch.Length; i++)
            {
                // Each pooled row is initialised once here, before Update binds any data to it.
                mItemCatch[i].Init();
            }
        }
        // Listeners added here are removed in ClearObserverButton during OnDestroy.
        ObserverButton();
        RefreshLanguageLabel();
        // 历史中奖信息数组
        historyStrLst = new List<string>()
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

            RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_HISTORY_FUL),
        };

        //竖屏暂时隐藏
        if (!LoginManager.IsVerticalMode)
        {
            // Outside vertical mode every room-type button starts hidden. FillHistoryFromData
            // later re-enables them from the server's room-type list.
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                mRoomTypeButton[i].gameObject.SetActive(false);
            }
        }
    }

    private void Update()
    {
        // After a sort, the active rows still sit at their old positions. The incremental pass
        // skips rooms that are already shown (matched by indexId), so only a full rebind moves
        // them to their new indices.
        if (!isSortRefreash)
        {
            UpdateRoomItem();
        }
        else
        {
            isSortRefreash = false;
            ForceUpdateRoomItem();
        }
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
        // Listeners and data are cleared before the fields are nulled, because both steps
        // dereference the button and pool fields.
        ClearObserverButton();
        CleanData();
        mItemCatch = null;
        mTableRootObj = null;
        mTableItemObj = null;
        mRoomTypeButton = null;
        mSortButton = null;
        mRefreshButton = null;
        mCashierButton = null;
        mRoomCatchLst = null;
        mHomeButton = null;
        mSearchInput = null;
        mRoomAllLst = null;
        historyStrLst = null;

        RemoveEventHandler();
    }

    private void BasicMergeSort()
    {
        BasicMergeSort(mRoomCatchLst, 0, mRoomCatchLst.Count - 1);
    }

    void BasicMergeSort(List<GameRoom> target, int start, int end)
    {
        if (start < end)
        {
            GameRoom middleValue = target[(start + end) / 2];
            int startCur = start - 1;
            int endCur = end + 1;

            while (true)
            {
                while (GetCompareValue(target[++startCur]) < GetCompareValue(middleValue)) ;
                while (GetCompareValue(target[--endCur]) > GetCompareValue(middleValue)) ;
                if (startCur >= endCur)
                {
                    break;
                }
                GameRoom temp = target[startCur];
                target[startCur] = target[endCur];
                target[endCur] = temp;
            }
            BasicMergeSort(target, start, startCur - 1);
            BasicMergeSort(target, endCur + 1, end);
        }
    }

    int GetCompareValue(GameRoom gameRoom)
    {
        return -1;
    }

    private void FillHistoryFromData(int index, object data)
    {
        // The event payload must be a Poker7RoomListEvent, or the cast throws.
        Poker7RoomListEvent tmp = (Poker7RoomListEvent)data;
        Poker7Proto.SC_SUBS_QUERY_ROOMLIST tmpReceiveData = tmp.data;
        if (tmpReceiveData.willShowMessage != null && tmpReceiveData.willShowMessage.Length > 0)
        {
            int tmpLocKey = 0;
            string tmpWillShowMessage = string.Empty;
            // A purely numeric message is used as a GeneralTextId key and localized; any other
            // text is shown exactly as sent. For example, "12" shows GetText((GeneralTextId)12).
            if (int.TryParse(tmpReceiveData.willShowMessage, out tmpLocKey))
            {
                tmpWillShowMessage = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)tmpLocKey);
            }
            else tmpWillShowMessage = tmpReceiveData.willShowMessage;
            // If the localized lookup comes back null or empty, no box is shown.
            if (tmpWillShowMessage != null && tmpWillShowMessage != string.Empty)
            {
                GameObject tmpObj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                if (tmpObj != null)
                {
                    UIMessageBoxPage cashierBoxPage = tmpObj.GetComponent<UIMessageBoxPage>();
                    if (cashierBoxPage != null)
                    {
                        cashierBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), tmpWillShowMessage, CloseMessageBox);
                    }
                }
            }
        }
        // The lists are rebuilt first so that the stored sort in RefreshSortButtonSelect runs on
        // the new rows.
        FillHistoryFromData(tmpReceiveData);
        RefreshSortButtonSelect();
        // Highlights the button whose name equals roomType - 2; for example, room type 4 selects
        // the button named "2".
        SelectRoomButtonType((tmpReceiveData.roomType - 2).ToString());
        // Fires event 18 with no payload once the list has been rebuilt and sorted.
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(18, null);
    }

    private void CloseMessageBox(enMessageBoxCallBackEvent result)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    private void ObserverButton()
    {
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            // Copies the loop variable so each lambda captures its own index rather than the final
            // one.
            int index = i;
            mRoomTypeButton[index].onClick.AddListener(() => OnButton(mRoomTypeButton[index], index));
        }

        mCashierButton.onClick.AddListener(OnCashierButton);

        for (int i = 0; i < mSortButton.Length; i++)
        {
            int index = i;
            mSortButton[index].onClick.AddListener(() => OnSortButton(mSortButton[index]));
        }
        // Filters again on every change to the search text.
        mSearchInput.onValueChanged.AddListener(FindAllSearchGameData);
        mRefreshButton.onClick.AddListener(RoomReset);
        mHomeButton.onClick.AddListener(ReturnLobby);
    }

    private void ClearObserverButton()
    {
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            int z = i;
            mRoomTypeButton[z].onClick.RemoveAllListeners();
        }

        mCashierButton.onClick.RemoveAllListeners();

        for (int i = 0; i < mSortButton.Length; i++)
        {
            int z = i;
            mSortButton[z].onClick.RemoveAllListeners();
        }
        mSearchInput.onValueChanged.RemoveAllListeners();
        mRefreshButton.onClick.RemoveAllListeners();
        mHomeButton.onClick.RemoveAllListeners();

    }

    void RefreshLanguageLabel()
    {
        for (int i = 0; i < mSortButton.Length; i++)
        {
            // Each label is the first child's Text. Button i shows SevenPokerTextId (1 + i), and
            // its width is set to the text's preferred width plus 30.
            Text label = mSortButton[i].transform.GetChild(0).GetComponent<Text>();
            label.text = RenteZo<LocManager>.GetInstance().GetText((SevenPokerTextId)(1 + i));
            label.GetComponent<RectTransform>().sizeDelta = new Vector2(label.preferredWidth + 30f, label.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    void FillHistoryFromData(Poker7Proto.SC_SUBS_QUERY_ROOMLIST data)
    {
        // A reply with no rooms keeps the current lists. It only creates empty ones when none
        // exist yet, so that later code reading them does not meet null.
        if (data.roomList == null)
        {
            Debug.LogError("null room");
            if (mRoomCatchLst == null)
            {
                mRoomAllLst = new List<GameRoom>();
                mRoomCatchLst = new List<GameRoom>();
            }
            return;
        }

        // Server room types start at 2, so room type 2 maps to button 0. A room type below 2 or
        // beyond the buttons makes the next line throw.
        CurRoomIndex = data.roomType - 2;
        //设置竖屏大厅按钮选中效果
        SelectRoomButtonType(mRoomTypeButton[CurRoomIndex].name);

        //普通大厅房间类型显示初始化
        //roomTypeList 不一定完全等于HideTypeButton + i 在这个地方特殊处理一下
        if (data.roomTypeList != null && data.roomTypeList.Length != 0)
        {
            // Walks the buttons and the server list together, which relies on roomTypeList being
            // ascending. With 5 buttons and [3,4,6]: button 0 (type 2) is hidden, buttons 1 and 2
            // are shown, button 3 (type 5) is hidden and button 4 (type 6) is shown.
            int tmpServerIndex = 0;
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                if (tmpServerIndex < data.roomTypeList.Length && i + 2 == data.roomTypeList[tmpServerIndex])
                {
                    mRoomTypeButton[i].gameObject.SetActive(true);
                    tmpServerIndex++;
                }
                else
                {
                    mRoomTypeButton[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {

            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                if (i < HideTypeButton)
                {
                    mRoomTypeButton[i].gameObject.SetActive(false);
                }
                else
                {
                    mRoomTypeButton[i].gameObject.SetActive(true);
                }
            }
        }

        // New lists replace the old ones. A pooled row whose room IndexOf no longer finds is
        // hidden on the next UpdateRoomItem.
        mRoomAllLst = new List<GameRoom>();
        mRoomCatchLst = new List<GameRoom>();

        for (int i = 0; i < data.roomList.Length; i++)
        {
            mRoomAllLst.Add(new GameRoom
            {
                indexId = data.roomList[i].roomId,
                indexName = data.roomList[i].nowName,
                royal = data.roomList[i].royal,
                k5 = data.roomList[i].k5,
                str = data.roomList[i].str,
                k4 = data.roomList[i].k4,
                today = data.roomList[i].hisToday,
                yesterday = data.roomList[i].hisYesterday,
            });
        }
        // The view list starts as a copy of the rooms in server order.
        mRoomAllLst.ForEach(InsertToRoomCatchLst);

        if (mTableRootObj != null || mTableItemObj != null)
        {
            // Content height is the room count times the row height, for example 40 rooms × 100 =
            // 4000. This sets the scroll range used by UpdateRoomItem and GetPosio.
            mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        }
        UpdateRoomItem();

        //临时处理
        mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMax = Vector2.one;
    }

    private void InsertToRoomCatchLst(GameRoom catchGameRoom)
    {
        mRoomCatchLst.Add(catchGameRoom);
    }

    void SelectRoomButton(string gameId, int roomIndex)
    {
        // Returns only for indices above Length; lower values, negative ones included, go on to
        // highlighting and the query.
        if (roomIndex > mRoomTypeButton.Length)
        {
            return;
        }
        BottonGradeRefresh(roomIndex);
        // Converts the button index back to a server room type by adding 2.
        RenteZo<LobbyManager>.GetInstance().QueryRoomList(gameId, roomIndex + 2);
    }

    void SelectRoomButtonType(string selectButtonName)
    {
        int tmpIndex = -1;
        // Button names must parse as integers; a non-numeric name changes nothing. The selected
        // button hides its own Image and shows its child named "Image"; every other button does
        // the reverse.
        if (int.TryParse(selectButtonName, out tmpIndex) && tmpIndex != -1)
        {
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                if (i == tmpIndex)
                {
                    mRoomTypeButton[i].gameObject.GetComponent<Image>().enabled = false;
                    mRoomTypeButton[i].gameObject.transform.Find("Image").GetComponent<Image>().enabled = true;
                }
                else
                {
                    mRoomTypeButton[i].gameObject.GetComponent<Image>().enabled = true;
                    mRoomTypeButton[i].gameObject.transform.Find("Image").GetComponent<Image>().enabled = false;
                }
            }
        }
    }

    private void OnButton(Button curButton, int roomType)
    {
        // roomType here is a button index. The button is highlighted at once, and the list is
        // replaced when the reply comes back through event 24.
        CurRoomIndex = roomType;
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        SelectRoomButtonType(curButton.name);

        RenteZo<LobbyManager>.GetInstance().QueryRoomList(mGameId.ToString(), roomType + 2);
    }

    private void OnCashierButton()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // Builds other than the live app id, and all Windows players, open the bank page. The live
        // app opens the gartaro page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject bankObj = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (bankObj != null)
            {
                // IsBankRequireRule selects the vertical bank component, which takes one extra
                // false argument.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical verticalBankPage = bankObj.GetComponent<UIBankPageForVertical>();
                    if (verticalBankPage != null)
                    {
                        verticalBankPage.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage bankPage = bankObj.GetComponent<UIBankPage>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        }
        else
        {
            GameObject gartaroObj = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (gartaroObj != null)
            {
                UIBankGartaroPage gartaroPage = gartaroObj.GetComponent<UIBankGartaroPage>();
                if (gartaroPage != null)
                {
                    gartaroPage.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }

    private void ReturnLobby()
    {
        Debug.Log("返回主界面");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        //清除消息回调
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            // Only the event 24 handler is removed here; the event 26 handler stays until
            // RemoveEventHandler runs. Both lobby singletons are told to go back if they exist.
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(24, FillHistoryFromData);
        }

        //横版大厅打开
        if (UILobby.Ins != null)
        {
            UILobby.Ins.BackToLobby();
        }
        //竖版大厅打开
        if (UILobbyForVerticalReal.Ins != null)
        {
            UILobbyForVerticalReal.Ins.BackToLobby();
        }
    }

    private void RoomReset()
    {
        // Repeats the room query for the currently selected room type.
        SelectRoomButton(mGameId.ToString(), CurRoomIndex);
    }

    void SendQuery()
    {
        // Builds a request with cmd 93, serializes it with JsonUtility and sends it.
        ClientProto.CS_SUBS_LOBBY_WORD_7POKER cs = new ClientProto.CS_SUBS_LOBBY_WORD_7POKER { cmd = 93 };
        string msg = JsonUtility.ToJson(cs);
        NetManager.Send(msg, false);
    }

    #endregion

    #region public
    //给控件赋值

    public struct GameRoom
    {
        /// <summary>
        /// One room row. indexId and indexName feed the first two sort columns, royal, k5, str and
        /// k4 feed the four numeric columns, and the today and yesterday arrays are passed to the
        /// row as they are.
        /// </summary>
        public int indexId;
        public string indexName;
        public long royal;
        public long k5;
        public long str;
        public long k4;
        public int[] today;
        public int[] yesterday;
    }

    /// <summary>
    /// 改排序规则 不再有竖版、横版
    /// </summary>
    /// <param name="type"></param>
    void OnSortButtonChange(string type, bool isDown)
    {
        // isDown swaps the operands. When true, right is compared with left, which gives
        // descending order; when false, the order is ascending. For example, royal values 5 and 9
        // sort to 5, 9 ascending and 9, 5 descending. Ties on the numeric columns fall back to
        // indexId in the same direction. The name column has no tie-break, and List.Sort is not
        // stable.
        mRoomCatchLst.Sort((left, right) =>
        {
            GameRoom baseRoom = isDown ? left : right;
            GameRoom curRoom = isDown ? right : left;
            if (type == mSortButton[0].name)
            {
                return curRoom.indexId.CompareTo(baseRoom.indexId);
            }
            if (type == mSortButton[1].name)
            {
                return curRoom.indexName.CompareTo(baseRoom.indexName);
            }
            if (type == mSortButton[2].name)
            {
                if (curRoom.royal == baseRoom.royal)
                {
                    return curRoom.indexId.CompareTo(baseRoom.indexId);
                }
                return curRoom.royal.CompareTo(baseRoom.royal);
            }
            if (type == mSortButton[3].name)
            {
                if (curRoom.k5 == baseRoom.k5)
                {
                    return curRoom.indexId.CompareTo(baseRoom.indexId);
                }
                return curRoom.k5.CompareTo(baseRoom.k5);
            }
            if (type == mSortButton[4].name)
            {
                if (curRoom.str == baseRoom.str)
                {
                    return curRoom.indexId.CompareTo(baseRoom.indexId);
                }
                return curRoom.str.CompareTo(baseRoom.str);
            }
            if (type == mSortButton[5].name)
            {
                if (curRoom.k4 == baseRoom.k4)
                {
                    return curRoom.indexId.CompareTo(baseRoom.indexId);
                }
                return curRoom.k4.CompareTo(baseRoom.k4);
            }
            // A name that matches no column is logged, and every pair is treated as equal.
            Debug.LogError("error sort");
            return 0;
        });
    }

    void OnSortButton(Button sortButton)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // Plays the click sound, then hands the button's name to ShowSortButtonState, which flips
        // the arrow and sorts.
        ShowSortButtonState(sortButton.name);
    }

    public void RemoveEventHandler()
    {
        // Logs every call at error level, including whether the notifier exists. The listeners for
        // events 24 and 26 are removed only when it does exist.
        Debug.LogError("Destory:" + (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null) + ":" + gameObject.name);
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(24, FillHistoryFromData);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(26, ShowBoxError);
        }
    }

    #endregion


    #region Func

    /// <summary>
    /// check sort
    /// </summary>
    void ShowSortButtonState(string selectName)
    {
        for (int i = 0; i < mSortButton.Length; i++)
        {
            // Every sort button must have a child at "Text/IconSort", or Find returns null and
            // this line throws.
            Image selectImage = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
            if (mSortButton[i].name == selectName)
            {
                // Toggles the arrow's rotation z component between 0 and 1. A column whose arrow
                // is at 0 therefore switches to descending on the first click.
                selectImage.rectTransform.localRotation = new Quaternion(0, 0, selectImage.rectTransform.localRotation.z == 1 ? 0 : 1, 0);

                selectImage.color = Color.yellow;
                // A z component of 1 after the toggle means descending.
                OnSortButtonChange(selectName, selectImage.rectTransform.localRotation.z == 1);
                // Asks Update to do a full rebind, so rows move to their sorted positions.
                isSortRefreash = true;

                CurSortIndex = i;
                // Stores the column and direction so RefreshSortButtonSelect can restore them
                // after the next server reply.
                CurSortType = selectImage.rectTransform.localRotation.z == 1 ? 1 : 0;
            }
            else
            {
                selectImage.color = Color.white;
            }
        }
    }

    void CleanData()
    {
        // Clears the lists in place and deactivates the pool, so every row item is free for the
        // next bind.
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

    /// <summary>
    /// 取得表格刷新后的坐标平行位置
    /// 返回一个0～1的值
    /// 若无数据 返回-1
    /// </summary>
    /// <returns></returns>
    public float GetPosio()
    {
        // Returns the scroll offset divided by the content height; for example, 650 over 1300
        // gives 0.5. It returns -1 when the lists, pool or objects are missing, and 0 for zero
        // height so it never divides by zero. The result is not clamped.
        if (mItemCatch == null || mRoomCatchLst == null)
        {
            return -1f;
        }
        //找的是表格摆放部件 不是盘克表格摆放部件
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return -1f;
        }
        if (mTableRootObj.GetComponent<RectTransform>().sizeDelta.y == 0)
        {
            return 0;
        }
        float retPosio = mTableRootObj.transform.localPosition.y / mTableRootObj.GetComponent<RectTransform>().sizeDelta.y;
        return retPosio;
    }

    /// <summary>
    /// 提供给顶层大厅 重设当前表格显示位置
    /// </summary>
    public void FixTableViewPosio(float posio)
    {
        if(mItemCatch == null || mRoomCatchLst == null)
        {
            return;
        }
        //找的是表格摆放部件 不是盘克表格摆放部件
        if(mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }
        // Values outside 0 to 1 are ignored, which includes the -1 that GetPosio returns when it
        // has no data.
        if (posio < 0 || posio > 1)
        {
            return;
        }
        // Converts the fraction back into an offset, e.g. 0.5 × 1300 = 650. The x position is
        // reset to 0.
        float fixPosio = mTableRootObj.GetComponent<RectTransform>().sizeDelta.y * posio;
        mTableRootObj.transform.localPosition = new Vector2(0, fixPosio);


    }

    /// <summary>
    /// 重新刷新表格数据
    /// </summary>
    private void UpdateRoomItem()
    {
        if (mItemCatch == null || mRoomCatchLst == null)
        {
            return;
        }
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }
        // For example, an offset of 500 with a row height of 100 gives 5 - 2 = 3, and with
        // ITEM_COUNT_MAX 13 the end index is 16. The cast truncates toward zero, so an offset of
        // 50 gives -1.5, which becomes -1; the binding loop then starts at 0.
        int startIndex = (int)((mTableRootObj.transform.localPosition.y) / (mTableItemObj.GetComponent<RectTransform>().sizeDelta.y) - READ_AHEAD_COUNT);
        int endIndex = startIndex + ITEM_COUNT_MAX;

        // 1.非列表区域的坐标 的显示控件食材不显示
        for (int i = 0; i < mItemCatch.Length; i++)
        {
            // IndexOf uses the struct's default value equality and returns -1 for rooms not in the
            // current view, such as rooms filtered out by search. Hiding those rows frees their
            // items.
            int index = mRoomCatchLst.IndexOf(mItemCatch[i].GetRoom());
            if (index < startIndex || index >= endIndex || index == -1)
            {
                if (mItemCatch[i].gameObject.activeSelf)
                {
                    mItemCatch[i].gameObject.SetActive(false);
                }
            }
        }
        // 2 待显示的数据 缓存区中有 更新缓存区数据
        // 3 已经显示数据在 范围 之内 不用做任何处理
        for (int i = (startIndex >= 0 ? startIndex : 0); i < endIndex && i < mRoomCatchLst.Count; i++)
        {
            GameRoom curData = mRoomCatchLst[i];

            // Active rows are matched by indexId, so a room that is already shown keeps its item
            // and position.
            bool isHas = false;
            for (int j = 0; j < mItemCatch.Length; j++)
            {
                if (mItemCatch[j].gameObject.activeSelf)
                {
                    if (mItemCatch[j].GetRoom().indexId == curData.indexId)
                    {
                        isHas = true;
                        break;
                    }
                }
            }
            if (!isHas)
            {
                // Takes the first inactive pool item. If none is free, the room stays unbound
                // until a later frame frees one.
                UIRoomSevenPageItem useItem = null;
                for (int k = 0; k < mItemCatch.Length; k++)
                {
                    if (!mItemCatch[k].gameObject.activeSelf)
                    {
                        useItem = mItemCatch[k];
                        break;
                    }
                }
                if (useItem != null)
                {
                    // Names the item after the room id, places it at row i, and stripes the rows
                    // with even indices.
                    useItem.gameObject.name = curData.indexId.ToString();
                    useItem.gameObject.SetActive(true);
                    useItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * i, 0f);
                    useItem.SetRoom(mGameId, curData);
                    useItem.SetStripe(i % 2 == 0);

                }
            }
        }
    }

    /// <summary>
    /// 重新加载 缓冲表格数据
    /// </summary>
    void ForceUpdateRoomItem()
    {
        //找的是表格摆放部件 不是盘克表格摆放部件
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }

        // Uses the same index window as UpdateRoomItem. Every item is deactivated and then rebound
        // in list order, so after a sort each room lands at its new row.
        int startIndex = (int)((mTableRootObj.transform.localPosition.y) / (mTableItemObj.GetComponent<RectTransform>().sizeDelta.y) - READ_AHEAD_COUNT);
        int endIndex = startIndex + ITEM_COUNT_MAX;

        for (int i = 0; i < mItemCatch.Length; i++)
        {
            mItemCatch[i].gameObject.SetActive(false);
        }
        // 2 待显示的数据 缓存区中有 更新缓存区数据
        // 3 已经显示数据在 范围 之内 不用做任何处理
        for (int i = (startIndex >= 0 ? startIndex : 0); i < endIndex && i < mRoomCatchLst.Count; i++)
        {
            GameRoom curData = mRoomCatchLst[i];
            UIRoomSevenPageItem useItem = null;
            for (int k = 0; k < mItemCatch.Length; k++)
            {
                if (!mItemCatch[k].gameObject.activeSelf)
                {
                    useItem = mItemCatch[k];
                    break;
                }
            }
            if (useItem != null)
            {
                useItem.gameObject.name = curData.indexId.ToString();
                useItem.gameObject.SetActive(true);
                useItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * i, 0f);
                useItem.SetRoom(mGameId, curData);
                useItem.SetStripe(i % 2 == 0);

            }
        }

    }

    //重置界面（不断线重连）
    public void Reset(string gameId, bool isRestGrid = true)
    {
        // With isRestGrid false, neither query is sent; the call only refreshes labels, sets the
        // game id and re-registers the handlers.
        if (isRestGrid)
        {
            SendQuery();
        }

        RefreshLanguageLabel();


        // int.Parse throws on a non-numeric gameId, and SendQuery has already sent by this point.
        mGameId = int.Parse(gameId);

        // Removing each handler before adding it means a repeated Reset leaves only one handler
        // per event.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(24, FillHistoryFromData);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(24, FillHistoryFromData);
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(26, ShowBoxError);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(26, ShowBoxError);

        if (isRestGrid)
        {
            // -10 is not above the button count, so the guard lets it through. BottonGradeRefresh
            // clamps it to 0, and the query goes out with -10 + 2 as the room type.
            SelectRoomButton(gameId, -10);
        }
        // The lobby entry tip is shown unless IsShowChips() is true and either IsSkin6 or _IsSkin22() is true.
        if(!RenteZo<LoginManager>.GetInstance().IsShowChips() || (!LoginManager.IsSkin6 && !LoginManager._IsSkin22()))
        {
            //屏蔽退出提示
            GameObject tmpObj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (tmpObj != null)
            {
                UITipsPage Tips = tmpObj.GetComponent<UITipsPage>();
                if (Tips != null)
                {
                    Tips.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_ENTER_LOBBY), 2f);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// 重新刷新 buttonList层级
    /// 因为 最后节点是清空 不存在第一次不刷新
    /// </summary>
    /// <param name="selectIndex"></param>
    private void BottonGradeRefresh(int selectIndex)
    {
        // The upper clamp bound is Length, so an index equal to Length matches no button.
        // GetComponentsInChildren returns the button's own Image first, so index 0 is the button
        // itself and index 1 is the first child Image.
        selectIndex = Mathf.Clamp(selectIndex, 0, mRoomTypeButton.Length);
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            if (i == selectIndex)
            {
                mRoomTypeButton[i].GetComponentsInChildren<Image>()[1].enabled = true;

            }
            else
            {
                mRoomTypeButton[i].GetComponentsInChildren<Image>()[0].enabled = true;
                mRoomTypeButton[i].GetComponentsInChildren<Image>()[1].enabled = true;
            }
        }
    }

    /// <summary>
    /// 刷新按钮选中态
    /// </summary>
    void RefreshSortButtonSelect()
    {
        // Marks a full rebind and resets every arrow to white and unrotated. It then restores the
        // stored column: yellow, rotated if it is descending, and sorted again.
        isSortRefreash = true;
        for (int i = 0; i < mSortButton.Length; i++)
        {
            if (mSortButton[i] != null)
            {
                Image selectImage = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
                selectImage.rectTransform.localRotation = new Quaternion(0, 0, 0, 0);
                selectImage.color = Color.white;
                if (CurSortIndex == i)
                {
                    selectImage.color = Color.yellow;
                    if (CurSortType == 1)
                    {
                        selectImage.rectTransform.localRotation = new Quaternion(0, 0, 1, 0);
                    }
                    OnSortButtonChange(mSortButton[i].name, CurSortType == 1);
                }
            }
        }
    }

    private void ShowBoxError(int index, object data)
    {
        // The payload must be a string; a null or empty message is ignored.
        string errMsg = (string)data;
        if (string.IsNullOrEmpty(errMsg))
        {
            return;
        }
        // The vertical-mode instance named "SevenPokerRoomPage_V" shows no error box.
        if (LoginManager.IsVerticalMode && gameObject.name.Equals("SevenPokerRoomPage_V"))
        {
            UnityEngine.Debug.Log("********************竖版 不弹出****************");
            return;
        }
        GameObject errObj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        if (errObj)
        {
            UIMessageBoxPage messageBoxPage = errObj.GetComponent<UIMessageBoxPage>();
            if (messageBoxPage != null)
            {
                messageBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK,
                    RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_LOBBY_BOX_TITLE), errMsg, delegate (enMessageBoxCallBackEvent result)
                    {
                        // The box is hidden only when the result is OK.
                        if (result == enMessageBoxCallBackEvent.OK)
                        {
                            UIManager.HidePage(UIManager.MessageBoxPagePath);
                        }
                    });
            }
        }
    }

    void FindAllSearchGameData(string searchStr)
    {
        // Matches room ids by suffix: "12" matches 12, 112 and 3412. An empty string matches every
        // room. Results keep server order, and the stored sort is not reapplied here.
        var searchList = mRoomAllLst.Where(x => x.indexId.ToString().EndsWith(searchStr));
        mRoomCatchLst = searchList.ToList();
        // Resizes the content to fit the results and deactivates the pool, so rows are rebound
        // from the new indices.
        mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        for (int i = 0; i < mItemCatch.Length; i++)
        {
            mItemCatch[i].gameObject.SetActive(false);
        }
        UpdateRoomItem();
    }

}
