/*
 * Shows the jackpot winner list for one of two games, with four tabs for the jackpot types and a
 * set of row slots for winners. Open, or a tap on a game button, sets the current game, shows the
 * wait circle and sends a request through LobbyManager with "4" or "5". The reply comes back as
 * event 15 to HandleQueryJackpotWinList, which stores the list, hides the wait circle, reloads the
 * tab labels for the current game and shows tab 0. SelectBar then fills the rows from the stored
 * data, newest winner first.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DG;

public class UIJackpotPage : MonoBehaviour
{
    /// <summary>
    /// Set by Open and the game buttons; DEFAULT only holds until one of them runs, and
    /// InitWinTypeText gives it the same labels as TEXAS.
    /// </summary>
    enum ENGameCur
    {
        DEFAULT = 0,
        TEXAS = 1,
        DOMINO = 2
    }
    
    [SerializeField] Button mBackButton;
    [SerializeField] GameObject mWaitCircle;
    [SerializeField] Transform[] mTapBar = new Transform[4];
    [SerializeField] Transform[] mContent;
    /// <summary>
    /// 德扑按钮
    /// </summary>
    [SerializeField] Button mTexasItemButton;
    /// <summary>
    /// 骨牌按钮
    /// </summary>
    [SerializeField] Button mDuominoButton;
    /// <summary>
    /// 当前游戏
    /// </summary>
    ENGameCur mENCurGame = ENGameCur.DEFAULT;
    /// <summary>
    /// 奖池类型对应的本地化字符串
    /// </summary>
    string[] mWinTypeStrs;
    /// <summary>
    /// Bar被选中时的文字颜色
    /// </summary>
    Color mBarTextChooseColor = new Color(1,1,1,1);
    /// <summary>
    /// Bar没被选中时的文字颜色
    /// </summary>
    Color mBarTextNotChooseColor = new Color(95 / 255f, 142 / 255f, 222 / 255f, 1);
    /// <summary>
    /// 展示的数据
    /// </summary>
    ClientProto.SC_CMD_QUERY_JACKPOT_WINLIST mShowData = null;

    /// <summary>
    /// Drops the event 15 listener added in Awake, so the handler is not called on a destroyed
    /// page.
    /// </summary>
    private void OnDestroy()
    {
        mBackButton = null;
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(15, HandleQueryJackpotWinList);
    }

    private void Awake()
    {
        // Both game buttons get the same title text in their "Value" child.
        mTexasItemButton.gameObject.transform.Find("Value").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_TITLE);
        mDuominoButton.gameObject.transform.Find("Value").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_TITLE);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(15, HandleQueryJackpotWinList);
        mTapBar[0].GetComponent<Button>().onClick.AddListener(OnMTapBarRoyalFlush);
        mTapBar[1].GetComponent<Button>().onClick.AddListener(OnMTapBarStraightFlush);
        mTapBar[2].GetComponent<Button>().onClick.AddListener(OnMTapBar4Kind);
        mTapBar[3].GetComponent<Button>().onClick.AddListener(OnMTapBarFullHouse);
        mTexasItemButton.onClick.AddListener(OnTexasItemButtonClick);
        mDuominoButton.onClick.AddListener(OnDominoItemButtonClick);
        // mENCurGame is still DEFAULT here, so the tabs start with the Texas labels and the Texas
        // mark.
        InitWinTypeText();
        ChangeWinTypeText();
        ChangeGameModeMark(mTexasItemButton.gameObject);
    }

    /// <summary>
    /// Fills four labels for the current game; slot i is the name of tab i and of jackpot type i +
    /// 1 in SelectBar.
    /// </summary>
    private void InitWinTypeText()
    {
        mWinTypeStrs = new string[4];
        switch (mENCurGame)
        {
            case ENGameCur.TEXAS:
                mWinTypeStrs[0] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_ROYAL_FLUSH);
                mWinTypeStrs[1] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_STRAIGHT_FLUSH);
                mWinTypeStrs[2] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_4KIND);
                mWinTypeStrs[3] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_FULL_HOUSE);
                break;
            case ENGameCur.DOMINO:
                mWinTypeStrs[0] = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD);
                mWinTypeStrs[1] = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                mWinTypeStrs[2] = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                mWinTypeStrs[3] = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                break;
            default:
                mWinTypeStrs[0] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_ROYAL_FLUSH);
                mWinTypeStrs[1] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_STRAIGHT_FLUSH);
                mWinTypeStrs[2] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_4KIND);
                mWinTypeStrs[3] = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_CARDTYPE_FULL_HOUSE);
                break;
        }
    }

    /// <summary>
    /// Writes label i into the "Text" child of tab i, so tab order must match the label order.
    /// </summary>
    void ChangeWinTypeText()
    {
        for (int i = 0; i < mTapBar.Length; ++i)
        {
            mTapBar[i].Find("Text").GetComponent<Text>().text = mWinTypeStrs[i];
        }
    }
    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(OnBackButtonClick);
    }
    /// <summary>
    /// The back button listener is added here and removed in OnDisable, so each show and hide keeps
    /// exactly one subscription.
    /// </summary>
    void OnEnable()
    {
        mBackButton.onClick.AddListener(OnBackButtonClick);
    }

    private void Start()
    {
    }

    void OnBackButtonClick()
    {
        Debug.Log("关闭 Jackpot");
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        UIManager.HidePage(UIManager.Jackpot_PATH);
    }

    /// <summary>
    /// Shows the "Mark" child on the chosen game button and hides it on the other; any object other
    /// than the Texas button counts as Domino.
    /// </summary>
    void ChangeGameModeMark(GameObject item)
    {
        if (item == mTexasItemButton.gameObject)
        {
            mTexasItemButton.transform.Find("Mark").gameObject.SetActive(true);
            mDuominoButton.transform.Find("Mark").gameObject.SetActive(false);
        }
        else
        {
            mTexasItemButton.transform.Find("Mark").gameObject.SetActive(false);
            mDuominoButton.transform.Find("Mark").gameObject.SetActive(true);
        }
    }

    void OnTexasItemButtonClick()
    {
        OnBtnClick(mTexasItemButton.gameObject);
    }

    void OnDominoItemButtonClick()
    {
        OnBtnClick(mDuominoButton.gameObject);
    }

    /// <summary>
    /// The game is set before the request, so the labels rebuilt in the reply handler match the
    /// game that was asked for. The wait circle stays up until that reply arrives.
    /// </summary>
    void OnBtnClick(GameObject btn)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        ChangeGameModeMark(btn);
        mWaitCircle.gameObject.SetActive(true);
        if (btn == mTexasItemButton.gameObject)
        {
            mENCurGame = ENGameCur.TEXAS;
			RenteZo<LobbyManager>.GetInstance().CS_COMMON_PROMOTE_REQ("4");
        }
        else
        {
            mENCurGame = ENGameCur.DOMINO;
			RenteZo<LobbyManager>.GetInstance().CS_COMMON_PROMOTE_REQ("5");
        }
    }

    /// <summary>
    /// Replaces the stored list, rebuilds labels for mENCurGame and always resets to the first tab.
    /// </summary>
    public void HandleQueryJackpotWinList(int msgId, object msgData)
    {
        Debug.LogError("HandleQueryJackpotWinList");
        mShowData = ((QueryJackpotWinListMsg)msgData).winList;
        mWaitCircle.gameObject.SetActive(false);
        InitWinTypeText();
        ChangeWinTypeText();
        SelectBar(0);
    }

    /// <summary>
    /// Highlights tab selectIdx and fills the rows from mShowData. With no data and no
    /// forcedRefresh it returns before touching anything, so tab taps while waiting do nothing.
    /// initUI forces it to reset the highlight with no data, which skips the rows.
    /// </summary>
    void SelectBar(int selectIdx, bool forcedRefresh = false)
    {
        Debug.LogError("SelectBar：" + selectIdx + ":" + mShowData);
        if ((!forcedRefresh) && (mShowData == null))
        {
            return;
        }
        Transform bar;
        for (int i = 0; i < mTapBar.Length; ++i)
        {
            bar = mTapBar[i];
            if (i == selectIdx)
            {
                bar.Find("Image").gameObject.SetActive(true);
                bar.Find("Text").GetComponent<Text>().color = mBarTextChooseColor;
            }
            else
            {
                bar.Find("Image").gameObject.SetActive(false);
                bar.Find("Text").GetComponent<Text>().color = mBarTextNotChooseColor;
            }
        }
        if (mShowData != null)
        {
            int winGetCount = 0;
            JackPotGroup matchGroup = null;
            // Tab i matches jackPotType i + 1. If several groups share a type, the last one in the
            // list is used. With no match, winGetCount stays 0 and every row is hidden.
            if (mShowData.body != null && mShowData.body.jackpotGroupList != null)
            {
                for (int i = 0; i < mShowData.body.jackpotGroupList.Length; ++i)
                {
                    if (mShowData.body.jackpotGroupList[i].jackPotType == (selectIdx + 1))
                    {
                        matchGroup = mShowData.body.jackpotGroupList[i];
                        winGetCount = mShowData.body.jackpotGroupList[i].itemList == null ? 0 : mShowData.body.jackpotGroupList[i].itemList.Length;
                    }
                }
            }
            int itemSaveIdx = 0;
            string winTypeStr = mWinTypeStrs[selectIdx];
            if (matchGroup != null)
            {
                // itemList is read as a ring whose newest entry sits just before nextSaveIndex.
                // For example, with 5 items and nextSaveIndex 2 the start is 1. With nextSaveIndex
                // 0 the start wraps from -1 to 4.
                itemSaveIdx = matchGroup.nextSaveIndex - 1;
                if (itemSaveIdx < 0)
                {
                    itemSaveIdx = winGetCount - 1;
                }
            }
            JackPotItem jpItem;
            for (int i = 0; i < mContent.Length; ++i)
            {
                // Rows walk backwards through the ring. With 5 items and a start of 1 the rows
                // show items 1, 0, 4, 3, 2. Row slots beyond the item count are hidden, and items
                // beyond the slot count are not shown.
                if (winGetCount > i)
                {
                    jpItem = matchGroup.itemList[itemSaveIdx];
                    mContent[i].Find("date").GetComponent<Text>().text = jpItem.date;
                    mContent[i].Find("name").GetComponent<Text>().text = jpItem.name;
                    mContent[i].Find("prize").GetComponent<Text>().text = winTypeStr;
                    mContent[i].Find("win").GetComponent<Text>().text = jpItem.win.ToString();
                    mContent[i].Find("roomId").GetComponent<Text>().text = jpItem.roomId.ToString();
                    mContent[i].gameObject.SetActive(true);
                    --itemSaveIdx;
                    if (itemSaveIdx < 0)
                    {
                        itemSaveIdx = winGetCount - 1;
                    }
                }
                else
                {
                    mContent[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for showing the page. It clears old data, shows the wait circle, selects Texas
    /// and sends the request whose reply fills the list.
    /// </summary>
    public void Open()
    {
        initUI();
        mENCurGame = ENGameCur.TEXAS;
        ChangeGameModeMark(mTexasItemButton.gameObject);
		RenteZo<LobbyManager>.GetInstance().CS_COMMON_PROMOTE_REQ("4");
    }
    #region 页签选择事件
    void OnMTapBarRoyalFlush()
    {
        SelectBar(0);
    }
    void OnMTapBarStraightFlush()
    {
        SelectBar(1);
    }
    void OnMTapBar4Kind()
    {
        SelectBar(2);
    }
    void OnMTapBarFullHouse()
    {
        SelectBar(3);
    }
    #endregion

    /// <summary>
    /// Clears the stored list before the forced SelectBar, so only the tab highlight is reset. Rows
    /// are then hidden by hand and the wait circle is shown until a reply arrives.
    /// </summary>
    void initUI()
    {
        Debug.LogError("initUI");
        mShowData = null;
        SelectBar(0, true);
        for (int i = 0; i < mContent.Length; ++i)
        {
            mContent[i].gameObject.SetActive(false);
        }
        this.mWaitCircle.gameObject.SetActive(true);
    }
}
