/*
 * Shows a room picker for one game. Start hides both panels, wires the table buttons and sends a
 * room-list query through LobbyManager. The reply arrives on OnQueryRoomListRepMsg through
 * GlobalEventNotify. That handler keeps the rooms of one type in dataLst, totals their players and
 * blind range, and shows a summary panel. Pressing the summary button opens a list panel filled
 * from dataLst, and each table button joins the room at its position in that list. Button and
 * event handlers are added in Start, removed in OnDisable and added again in OnEnable once Start
 * has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public sealed class UIRoomSICBOPage : MonoBehaviour
{
    /// <summary>
    /// Event id under which the room-list reply is delivered; the same constant is used to add and
    /// to remove the handler, so those calls must stay in step.
    /// </summary>
    private const int SICBO_QUERY_ROOMLIST_EVENT = 32;

    // room table button
    [SerializeField]
    private GameObject mButtonRoot;

	/// <summary>
	/// Each field ending in V mirrors the field declared just before it, and every method here that
	/// changes one also changes its twin in the same way.
	/// </summary>
	[SerializeField]
    private GameObject mButtonRootV;

	// Oklg table button
    [SerializeField]
    private GameObject mOklgTableRoot;

	[SerializeField]
    private GameObject mOklgTableRootV;

	// room table background button
    [SerializeField]
    private Button mBkgBtn;

	[SerializeField]
    private Button mBkgBtnV;

    // Oklg table button
    [SerializeField]
    private Button mTableBtn;

	[SerializeField]
    private Button mTableBtnV;

	[SerializeField]
    private Button mTable1Btn;

	[SerializeField]
    private Button mTable1BtnV;

	[SerializeField]
    private Button mTable2Btn;

	[SerializeField]
    private Button mTable2BtnV;

	[SerializeField]
    private Button mTable3Btn;

	[SerializeField]
    private Button mTable3BtnV;

	[SerializeField]
    private Button mTable4Btn;

	[SerializeField]
    private Button mTable4BtnV;

    // room table UI(title and player number)
    [SerializeField]
    private Text mTitleText;

	[SerializeField]
    private Text mTitleTextV;

	[SerializeField]
    private Text mPlayerNumText;

	[SerializeField]
    private Text mPlayerNumTextV;

    /// <summary>
    /// Per-room range labels, indexed by a room's position in dataLst; only the first
    /// mTableIDRText.Length rooms get a label.
    /// </summary>
    [SerializeField]
    private Text[] mTableIDRText;

	[SerializeField]
    private Text[] mTableIDRTextV;

	// Oklg table UI
    [SerializeField]
    private Text mTableIDRValueText;

	[SerializeField]
    private Text mTableIDRValueTextV;

	[SerializeField]
    private Text mTablePlayerText;

	[SerializeField]
    private Text mTablePlayerTextV;

    /// <summary>
    /// Assigned in Start and passed both to the room-list query and to JoinFixRoom, so the query
    /// and the join use the same id.
    /// </summary>
    private string GameID = string.Empty;

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so this flag keeps OnEnable from
    /// adding a second copy of the handlers that Start adds.
    /// </summary>
    private bool mStarted;

    /// <summary>
    /// room table data
    /// </summary>
    private List<DataItem> dataLst;

    /// <summary>
    /// Oklg table data
    /// </summary>
    private int CurTable24AllPlayerCount;
    /// <summary>
    /// -1 means no room seen yet. The first kept room sets the value and later rooms narrow it by
    /// min or max. These two are not reset when a reply arrives, so the range covers every kept
    /// room seen since the page was created.
    /// </summary>
    private long CurTable24MinBlind = -1;
    private long CurTable24MaxBlind = -1;

    /// <summary>
    /// refresh table UI data
    /// </summary>
    /// <param name="showIdStr"></param>
    /// <param name="playernum"></param>
    /// <param name="ballIDs"></param>
    private void RefreshTableData(string showIdStr, int playernum, int[] ballIDs)
    {
        // An empty range string leaves the previous label text in place.
        if (!string.IsNullOrEmpty(showIdStr))
        {
            mTableIDRValueText.text = showIdStr;
			mTableIDRValueTextV.text = showIdStr;
        }
        // A negative count leaves the player labels unchanged; otherwise concatenation turns the
        // int into text, e.g. 37 becomes "37".
        if (playernum >= 0)
        {
            mTablePlayerText.text = playernum + string.Empty;
			mTablePlayerTextV.text = playernum + string.Empty;
        }
    }

    #region MonoBehaviour

    private void OnDisable()
    {
        mTable1Btn.onClick.RemoveAllListeners();
		mTable1BtnV.onClick.RemoveAllListeners();
        mTable2Btn.onClick.RemoveAllListeners();
		mTable2BtnV.onClick.RemoveAllListeners();
        mTable3Btn.onClick.RemoveAllListeners();
		mTable3BtnV.onClick.RemoveAllListeners();
        mTable4Btn.onClick.RemoveAllListeners();
		mTable4BtnV.onClick.RemoveAllListeners();
        mTableBtn.onClick.RemoveAllListeners();
		mTableBtnV.onClick.RemoveAllListeners();

        // Listener removal is skipped when no notifier instance exists, so GetInstance is only
        // reached when there is one.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener(SICBO_QUERY_ROOMLIST_EVENT, this.OnQueryRoomListRepMsg);
        }
    }

    private void OnEnable()
    {
        // Start runs only once, so the handlers removed in OnDisable are added again here.
        if (!mStarted)
        {
            return;
        }
        mTable1Btn.onClick.AddListener(OnTable1BtnPress);
		mTable1BtnV.onClick.AddListener(OnTable1BtnPressV);
        mTable2Btn.onClick.AddListener(OnTable2BtnPress);
		mTable2BtnV.onClick.AddListener(OnTable2BtnPressV);
        mTable3Btn.onClick.AddListener(OnTable3BtnPress);
		mTable3BtnV.onClick.AddListener(OnTable3BtnPressV);
        mTable4Btn.onClick.AddListener(OnTable4BtnPress);
		mTable4BtnV.onClick.AddListener(OnTable4BtnPressV);
        mTableBtn.onClick.AddListener(OnBtnTablePress);
		mTableBtnV.onClick.AddListener(OnBtnTablePress);
        // Same remove-then-add order as Start, done here each time the page is re-enabled after
        // OnDisable removed the handler.
        GlobalEventNotify.GetInstance().RemoveListener(SICBO_QUERY_ROOMLIST_EVENT, this.OnQueryRoomListRepMsg);
        GlobalEventNotify.GetInstance().AddListener(SICBO_QUERY_ROOMLIST_EVENT, this.OnQueryRoomListRepMsg);
    }

    private void Start()
    {
        mStarted = true;
		// Both panels start hidden. The summary panel appears only when a reply arrives, and the
		// list panel only when the summary button is pressed.
		mOklgTableRoot.SetActive(false);
		mOklgTableRootV.SetActive(false);
        mButtonRoot.SetActive(false);
		mButtonRootV.SetActive(false);

        GameID = "13";
        mTable1Btn.onClick.AddListener(OnTable1BtnPress);
		mTable1BtnV.onClick.AddListener(OnTable1BtnPressV);
        mTable2Btn.onClick.AddListener(OnTable2BtnPress);
		mTable2BtnV.onClick.AddListener(OnTable2BtnPressV);
        mTable3Btn.onClick.AddListener(OnTable3BtnPress);
		mTable3BtnV.onClick.AddListener(OnTable3BtnPressV);
        mTable4Btn.onClick.AddListener(OnTable4BtnPress);
		mTable4BtnV.onClick.AddListener(OnTable4BtnPressV);
        mTableBtn.onClick.AddListener(OnBtnTablePress);
		mTableBtnV.onClick.AddListener(OnBtnTablePress);
        GlobalEventNotify.GetInstance().RemoveListener(SICBO_QUERY_ROOMLIST_EVENT, this.OnQueryRoomListRepMsg);
        GlobalEventNotify.GetInstance().AddListener(SICBO_QUERY_ROOMLIST_EVENT, this.OnQueryRoomListRepMsg);
        // The reply comes back asynchronously through OnQueryRoomListRepMsg; nothing in Start
        // waits for it.
        LobbyManager.GetInstance().SICBOQueryRoomListReq(GameID, -10);
    }

    private void OnTable1BtnPress()
    {
        // The argument is a position in dataLst, not a room id; the V handlers pass the same
        // positions.
        OnEnterRoomClick(0);
    }

    private void OnTable1BtnPressV()
    {
        OnEnterRoomClick(0);
    }

    private void OnTable2BtnPress()
    {
        OnEnterRoomClick(1);
    }

    private void OnTable2BtnPressV()
    {
        OnEnterRoomClick(1);
    }

    private void OnTable3BtnPress()
    {
        OnEnterRoomClick(2);
    }

    private void OnTable3BtnPressV()
    {
        OnEnterRoomClick(2);
    }

    private void OnTable4BtnPress()
    {
        OnEnterRoomClick(3);
    }

    private void OnTable4BtnPressV()
    {
        OnEnterRoomClick(3);
    }

    /// <summary>
    /// btn click click to show room btn
    /// </summary>
    private void OnBtnTablePress()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        // Reopens the list from the cached dataLst without sending a new query; before any
        // non-empty reply, dataLst is null and UpdateMsgUI does nothing.
        UpdateMsgUI(dataLst);
    }

    /// <summary>
    /// background off
    /// </summary>
    private void OnBkgBtnPress()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        mButtonRoot.SetActive(false);
		mButtonRootV.SetActive(false);
        // UpdateMsgUI adds the background handlers each time it opens the list, so they are
        // cleared here when it closes.
        mBkgBtn.onClick.RemoveAllListeners();
		mBkgBtnV.onClick.RemoveAllListeners();
    }

    private void OnBkgBtnPressV()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        mButtonRoot.SetActive(false);
		mButtonRootV.SetActive(false);
        mBkgBtn.onClick.RemoveAllListeners();
		mBkgBtnV.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 响应协议
    /// </summary>
    /// <param name="code"></param>
    /// <param name="Msg"></param>
    private void OnQueryRoomListRepMsg(int code, object Msg)
    {
        // The payload is cast directly, so a message of any other type would throw here.
        SICBOProto.SC_SUBS_QUERY_ROOMLIST ret = ((SICBOMsg)Msg).QueryRoomListRep;
        if(ret.willShowMessage != null && ret.willShowMessage.Length > 0)
        {
            int errorCode = 0;
            string messageWord = string.Empty;
            // A numeric message is used as a text id, e.g. "105" becomes the localized text for id
            // 105; any other string is shown as it is.
            if(int.TryParse(ret.willShowMessage, out errorCode))
            {
                messageWord = LocManager.GetInstance().GetText((global::GeneralTextId)errorCode);
            }
            else
            {
                messageWord = ret.willShowMessage;
            }
            if(messageWord != null && messageWord != string.Empty)
            {
                GameObject messageBoxPanel = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                if (null != messageBoxPanel)
                {		
                    UIMessageBoxPage uIMessageBoxPage = messageBoxPanel.GetComponent<UIMessageBoxPage>();
                    if (null != uIMessageBoxPage)
                    {
                        // The OK callback hides the message box page again.
                        uIMessageBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, (LocManager.GetInstance().GetText(global::GeneralTextId.KEY_NOTICE_TITLE)), (messageWord), result => UIManager.HidePage(UIManager.MessageBoxPagePath));
                    }
                }
            }
        }
        // The wait tip is hidden whether or not the reply carried a message or rooms.
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        // An empty or missing list returns before dataLst is replaced, so the previous list and
        // summary stay as they were.
        if (ret.roomList == null || ret.roomList.Length == 0)
        {
            return;
        }

        // The list and player total are rebuilt on every non-empty reply, and only rooms whose
        // roomType is 4 are kept.
        dataLst = new List<DataItem>();
        CurTable24AllPlayerCount = 0;
        foreach (SICBOProto.oneRoom data in ret.roomList)
        {
            if (data.roomType == 4)
            {
                DataItem dataitem = new DataItem();
                // Each room's label joins GetKg of its lower and upper blind with "-".
                dataitem.showIdRange = Game7.UIGame7Config.GetKg(data.blindMin) + "-" + Game7.UIGame7Config.GetKg(data.blindMax);
                dataitem.playerNum = data.playerCount;
                dataitem.roomId = data.roomId;
                dataitem.ballId = data.balls;
                dataLst.Add(dataitem);
                CurTable24AllPlayerCount += data.playerCount;
                if (CurTable24MinBlind == -1)
                {
                    CurTable24MinBlind = data.blindMin;
                }
                else
                {
                    CurTable24MinBlind = (CurTable24MinBlind < data.blindMin) ? CurTable24MinBlind : data.blindMin;
                }
                if (CurTable24MaxBlind == -1)
                {
                    CurTable24MaxBlind = data.blindMax;
                }
                else
                {
                    CurTable24MaxBlind = (CurTable24MaxBlind > data.blindMax) ? CurTable24MaxBlind : data.blindMax;
                }
            }
        }

        // When no room of the kept type came back, the summary labels keep their old text, but the
        // panel is still shown below.
        if (dataLst.Count > 0)
        {
            string showStrRange = Game7.UIGame7Config.GetKg(CurTable24MinBlind) + "-" + Game7.UIGame7Config.GetKg(CurTable24MaxBlind);
            int allPlayerCount = CurTable24AllPlayerCount;
            int[] lastBallIDs = dataLst[0].ballId;
            RefreshTableData(showStrRange, allPlayerCount, lastBallIDs);
        }

        mOklgTableRoot.SetActive(true);
		mOklgTableRootV.SetActive(true);
    }

    /// <summary>
    /// Fills the list panel from dataLst and shows it. It is only called from the summary button.
    /// </summary>
    private void UpdateMsgUI(List<DataItem> list)
    {
        if (null == list)
        {
            return;
        }

        mButtonRoot.SetActive(true);
		mButtonRootV.SetActive(true);

        // Added on every open; OnBkgBtnPress and OnBkgBtnPressV remove them when the background is
        // pressed.
        mBkgBtn.onClick.AddListener(OnBkgBtnPress);
		mBkgBtnV.onClick.AddListener(OnBkgBtnPressV);

        mTitleText.text = LocManager.GetInstance().GetText(SicboTextId.KEY_GAME13_TITLE);
		mTitleTextV.text = mTitleText.text;
        // Shows the total player count from the last non-empty reply, not a per-room count.
        mPlayerNumText.text = CurTable24AllPlayerCount + string.Empty;
		mPlayerNumTextV.text = mPlayerNumText.text;

        for (int i = 0; i < dataLst.Count; i++)
        {
            // Rooms past the number of label slots get no label; e.g. six rooms with four labels
            // fill labels 0 to 3 only.
            if (i < mTableIDRText.Length)
            {
                mTableIDRText[i].text = dataLst[i].showIdRange;
				mTableIDRTextV[i].text = dataLst[i].showIdRange;
                Game7.UIGame7Config.AutoFixTextSize(mTableIDRText[i], 31);
				Game7.UIGame7Config.AutoFixTextSize(mTableIDRTextV[i], 31);
            }
        }

        // Widens the count label to the text's preferred width, then copies that size to the V
        // label so both match.
        mPlayerNumText.rectTransform.sizeDelta = new Vector2(mPlayerNumText.preferredWidth, mPlayerNumText.rectTransform.sizeDelta.y);
		mPlayerNumTextV.rectTransform.sizeDelta = mPlayerNumText.rectTransform.sizeDelta;
    }

    private void OnEnterRoomClick(int roomindex)
    {
        // Positions past the end of dataLst are ignored; with two rooms, the third and fourth
        // table buttons do nothing.
        if (roomindex < dataLst.Count)
        {
            print("enter room : " + this.name);
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
            // Joins by the stored roomId, converted to a string, for the room at the pressed
            // position.
            LobbyManager.GetInstance().JoinFixRoom(GameID, dataLst[roomindex].roomId.ToString(), -1L);
        }
    }

    #endregion MonoBehaviour
    /// <summary>
    /// One entry per kept room, filled in OnQueryRoomListRepMsg and read by UpdateMsgUI and
    /// OnEnterRoomClick.
    /// </summary>
    internal struct DataItem
    {
        public int roomId;
        public int playerNum;
        public string showIdRange;
        public int[] ballId;
    }
}
