/*
 * Shows a list of past games and a detail view of the selected one. openhistoryIn hides both
 * panels, subscribes to the history response, shows the wait page and sends the query.
 * HandleQueryHistoryEvent stores the returned JSON records in mHistoryList, fills one row per
 * record and shows the first record's detail. Clicking a row parses the row's name as an index,
 * moves the highlight and redraws the detail. ShowHistoryDetail fills in the room label, blinds,
 * jackpot and public cards. It then maps chair ids onto seat widgets, rotating them so the
 * viewer's own chair sits in the first open slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TexaspokerProto;
using ClientProto;

public class UIHistoryPage : MonoBehaviour {

    [SerializeField]
    private Button mBackButton;

    [SerializeField]
    private Image[] mPublicPokerArray;

    [SerializeField]
    private Text mRoomInfoIDText;

    [SerializeField]
    private Text mRoomInfoValueText;

    [SerializeField]
    private Text mGameUniqueId;

    [SerializeField]
    private UIGame4Player[] mGame4PlayerAray;

    // ListData
    [SerializeField]
    private UIHistoryPageItem[] mHistoryPageItemArray;

    [SerializeField]
    private GameObject mLeftRoot;

    [SerializeField]
    private GameObject mRightRoot;

    /// <summary>
    /// Raw GameHistory JSON strings, in reverse of the server's order; index i here and row i of
    /// mHistoryPageItemArray describe the same game.
    /// </summary>
    List<string> mHistoryList = new List<string>();

    [SerializeField]
    private Text mJackpotValue;

    [SerializeField]
    private Text[] mTableNum;

    void OnDestroy()
    {
        // Detaches only when a notifier already exists. The response listener is added in
        // openhistoryIn, not in OnEnable, so it is removed here at teardown rather than in
        // OnDisable.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener((int)TexasGameEvent.TexasEvent_QueryHistoryRsp, HandleQueryHistoryEvent);
        }
        mBackButton = null;
        mPublicPokerArray = null;
        mRoomInfoIDText = null;
        mRoomInfoValueText = null;
        mGame4PlayerAray = null;
        mHistoryPageItemArray = null;
        mLeftRoot = null;
        mRightRoot = null;
        mJackpotValue = null;
    }

    /// <summary>
    /// Gives the slot that chair 0 is drawn in, so that the viewer's chair lands in slot 0. With 6
    /// seats and selfChair 2 it returns 4, and chair 2 then maps to slot (4+2) mod 6 = 0. Chair 0
    /// needs no shift and returns 0.
    /// </summary>
    int GetMaxPlayer(int _round , int _max)
    {
        if(0 == _round)
        {
            return 0;
        }
        return _max - _round;
    }

    /// <summary>
    /// Looks up the stored JSON by row index and redraws the detail view; the index must be within
    /// mHistoryList, and an empty list leaves the view unchanged.
    /// </summary>
    void HandleSeltIndex(int _index)
    {
        if(mHistoryList != null && mHistoryList.Count > 0)
        {
            string _uniqueID = mHistoryList[_index];
            GameHistory _history = JsonUtility.FromJson<GameHistory>(_uniqueID);
            if(_history != null)
            {
                ShowHistoryDetail(_history);
            }
        }
    }

	/// <summary>
	/// OnDisable unsubscribes these same handlers, so showing and hiding the page repeatedly does
	/// not stack them.
	/// </summary>
	void OnEnable()
	{
        mBackButton.onClick.AddListener(HandleButtonClickClose);
        for (int i = 0; i < mHistoryPageItemArray.Length; i++)
        {
            EventTriggerListener.Get(mHistoryPageItemArray[i].gameObject).onClick += HandleHistoryItemClick;
        }
    }

    void HandleButtonClickClose()
    {
        Debug.Log("关闭历史");
        SoundManager.Instance.Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.History_PATH);
    }

    void OnDisable ()
    {
        mBackButton.onClick.RemoveListener(HandleButtonClickClose);
        for (int i = 0; i < mHistoryPageItemArray.Length; i++)
        {
            EventTriggerListener.Get(mHistoryPageItemArray[i].gameObject).onClick -= HandleHistoryItemClick;
        }
    }

    /// <summary>
    /// Redraws the detail view from one record. Public card images and seat number labels are
    /// hidden first, so leftovers from a previously selected game do not remain.
    /// </summary>
    void ShowHistoryDetail(GameHistory _history)
    {
        mGameUniqueId.text = LocManager.Instance.GetText(global::GeneralTextId.KEY_GAME4_HISTORY_ROOMID_PRE) + _history.uniqueId;

        int _roomId = _history.roomId;
        int _roomType = _history.roomType;
        int _maxPlayer = _history.mxPlayer;
        int _TempRoomID = _roomId;
        string _middleStr = string.Empty;
        // Pads the room id to three digits: 7 becomes 007, 42 becomes 042, and 123 or larger is
        // used as is.
        if (_TempRoomID < 10)
        {
            _middleStr = "00" + _TempRoomID;
        }
        else if (_TempRoomID >= 10 && _TempRoomID < 100)
        {
            _middleStr = "0" + _TempRoomID;
        }
        else
        {
            _middleStr = _TempRoomID.ToString();
        }
        mRoomInfoIDText.text = LocManager.Instance.GetText(global::GeneralTextId.KEY_GAME4_TABLE) + GetRoomTypeString((RoomType)_roomType) + " " + _middleStr;
        // Blinds are shown compacted, e.g. 500 and 2000 give 500/2k.
        mRoomInfoValueText.text = FormatCoin(_history.smallBlindCount) + "/" + FormatCoin(_history.bigBlindCount);

        // The jackpot line is shown only for a positive amount.
        if(_history.JackPot > 0)
        {
            mJackpotValue.gameObject.SetActive(true);
            mJackpotValue.text = "Bought Jackpot : " + _history.JackPot;
        }
        else
        {
            mJackpotValue.gameObject.SetActive(false);
        }
        for (int i = 0; i < mPublicPokerArray.Length; i++)
        {
            mPublicPokerArray[i].gameObject.SetActive(false);
        }
        // Shows one image per dealt public card, in order; mPublicPokerArray must have at least as
        // many images as the card list.
        int[] _publicCards = _history.publicCardList;
        for (int i = 0; i < _publicCards.Length; i++)
        {
            mPublicPokerArray[i].gameObject.SetActive(true);
            mPublicPokerArray[i].sprite = UIGame6Root.GetCardSprite(_publicCards[i]);
        }

        List<UIGame4Player> _gameItemArray = new List<UIGame4Player>();

        int lIndex = GetMaxPlayer(_history.selfChair , _maxPlayer);
        Debug.LogError("IFrs:" + lIndex + ":" + _history.selfChair + ":" + _history.mxPlayer);

        ShowSeatVisibeByMaxPlayer(_maxPlayer);
        _gameItemArray.Clear();
        // Builds a chair-indexed list: entry c is the seat widget that chair c is drawn in.
        // Starting at lIndex and wrapping around puts the viewer's chair in the first open slot.
        for (int j = lIndex; j < _maxPlayer; j++)
        {
            _gameItemArray.Add(GetPlayerUIByPlayerId(j, _maxPlayer));
        }
        for (int j = 0; j < lIndex; j++)
        {
            _gameItemArray.Add(GetPlayerUIByPlayerId(j, _maxPlayer));
        }

        for (int i = 0; i < mTableNum.Length; i++)
        {
            mTableNum[i].gameObject.SetActive(false);
        }

        // Labels each used seat widget with its chair number plus one, found through the widget's
        // position in mGame4PlayerAray. For example, chair 2 drawn in slot 0 puts 3 on
        // mTableNum[0]. mTableNum is indexed in parallel with mGame4PlayerAray.
        for (int i = 0; i < _gameItemArray.Count; i++)
        {
            int _position_id = -1;

            for (int j = 0; j < mGame4PlayerAray.Length; j++)
            {
                if (_gameItemArray[i] == mGame4PlayerAray[j])
                {
                    _position_id = j;
                    break;
                }
            }

            if (_position_id >= 0)
            {
                mTableNum[_position_id].gameObject.SetActive(true);
                mTableNum[_position_id].text = (i + 1).ToString();
            }
        }

        hisMemberInfo[] _gameMemberArray = _history.memList;
        if (_gameMemberArray != null)
        {
            for (int i = 0; i < _gameMemberArray.Length; ++i)
            {
                Debug.LogError("memList:" + i + ":" + _gameMemberArray[i].iChairId + ":" + _gameItemArray.Count);
                Debug.LogError("memList:" + _gameItemArray[_gameMemberArray[i].iChairId] + ":" + _gameMemberArray.Length);
                // Seats each recorded member in the widget for its chair and marks the dealer
                // button when the chair equals _history.Button; iChairId must be below the list
                // count.
                _gameItemArray[_gameMemberArray[i].iChairId].SetSitDown(_gameMemberArray[i], (_gameMemberArray[i].iChairId == _history.Button));
            }
        }
    }

    /// <summary>
    /// 根据房间类型获得相对应的字符串
    /// </summary>
    string GetRoomTypeString(RoomType _roomType)
    {
        // Room types not listed in the switch give an empty string.
        string _tempStr = string.Empty;
        switch (_roomType)
        {
            case RoomType.enRoomType_Smallest:
                _tempStr = LocManager.Instance.GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                _tempStr = LocManager.Instance.GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                _tempStr = LocManager.Instance.GetText(GeneralTextId.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                _tempStr = LocManager.Instance.GetText(GeneralTextId.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                _tempStr = LocManager.Instance.GetText(GeneralTextId.KEY_ROOMLIST_TAP_VIP);
                break;
        }
        return _tempStr;
    }

    /// <summary>
    /// Scales to k, m or b with one rounded decimal: 999 stays 999, 1500 gives 1.5k, 2000 gives 2k
    /// and 2345678 gives 2.3m. Any value below 1000, including a negative one, prints unchanged.
    /// </summary>
    string FormatCoin(int _coin)
    {
        string _coinStr = string.Empty;
        if (_coin < 1000)
        {
            _coinStr = _coin.ToString();
        }
        else if (_coin >= 1000 && _coin < 1000000)
        {
            _coinStr = Math.Round(_coin / 1000f, 1).ToString() + "k";
        }
        else if (_coin >= 1000000 && _coin < 1000000000)
        {
            _coinStr = Math.Round(_coin / 1000000f, 1).ToString() + "m";
        }
        else if (_coin >= 1000000000)
        {
            _coinStr = Math.Round(_coin / 1000000000f, 1).ToString() + "b";
        }
        return _coinStr;
    }

    /// <summary>
    /// Loads the page. It hides both panels until data arrives and re-subscribes to the history
    /// response, removing first so that repeated calls keep a single listener. It then shows the
    /// wait page and sends the query.
    /// </summary>
    public void openhistoryIn()
    {
        Debug.Log("openhistoryIn:" + Time.realtimeSinceStartup);
        mLeftRoot.SetActive(false);
        mRightRoot.SetActive(false);
        GlobalEventNotify.GetInstance().RemoveListener((int)TexasGameEvent.TexasEvent_QueryHistoryRsp, HandleQueryHistoryEvent);
        GlobalEventNotify.GetInstance().AddListener((int)TexasGameEvent.TexasEvent_QueryHistoryRsp, HandleQueryHistoryEvent);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        CS_CMD_QUERY_GAMEHISTORY _param = new CS_CMD_QUERY_GAMEHISTORY();
        _param.cmd = 49;
        _param.gameid = "4";

        var _strJson = JsonUtility.ToJson(_param);
        NetManager.Send(_strJson, false);
    }

    void Start () {
        Debug.Log("historyInStart:" + Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Replaces the cached list and fills one row per record, hiding unused rows. Records beyond
    /// the row count are kept but get no row. Detail for row 0 is drawn without setting its
    /// highlight. An empty response leaves both panels as they were, which after openhistoryIn is
    /// hidden.
    /// </summary>
    void HandleQueryHistoryEvent(int eventType, object UIEvent)
    {
        Debug.Log("HandleQueryHistoryEvent:" + Time.realtimeSinceStartup);
        SC_RET_QUERY_GAMEHISTORY _result = (SC_RET_QUERY_GAMEHISTORY)UIEvent;
        mHistoryList.Clear();
        if (_result.historyList != null)
        {
            // Walks backwards so the server's last entry becomes index 0 and is the one shown
            // first.
            for (int i = _result.historyList.Count - 1; i >= 0; i--)
            {
                mHistoryList.Add(_result.historyList[i]);
            }
        }

        if (mHistoryList.Count > 0)
        {
            for (int i = 0; i < mHistoryPageItemArray.Length; i++)
            {
                if (i < mHistoryList.Count)
                {
                    mHistoryPageItemArray[i].gameObject.SetActive(true);
                    mHistoryPageItemArray[i].SetData(mHistoryList[i]);
                }
                else
                {
                    mHistoryPageItemArray[i].gameObject.SetActive(false);
                }
            }
            HandleSeltIndex(0);
            mLeftRoot.SetActive(true);
            mRightRoot.SetActive(true);
        }

    }

    /// <summary>
    /// 根据房间大小 显示对手
    /// </summary>
    void ShowSeatVisibeByMaxPlayer(int _maxPlayer)
    {
        // mSetOpenSet is indexed by seat count, then slot; zero hides a slot and any other value
        // shows it.
        for (int i = 0; i < mGame4PlayerAray.Length; i++)
        {
            if (UIGame4Root.mSetOpenSet[_maxPlayer, i] == 0)
            {
                mGame4PlayerAray[i].gameObject.SetActive(false);
            }
            else
            {
                mGame4PlayerAray[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns the widget of the n-th slot whose mSetOpenSet entry is 1, counting from slot 0. For
    /// example, with slots 0, 2 and 3 open, chair 1 gives slot 2. A chair past the open count logs
    /// an error and returns null.
    /// </summary>
    public UIGame4Player GetPlayerUIByPlayerId(int _iChairId, int _maxPlayer)
    {
        int _tempIndex = 0;

        for (int i = 0; i < mGame4PlayerAray.Length; i++)
        {
            if (UIGame4Root.mSetOpenSet[_maxPlayer, i] == 1)
            {
                if (_iChairId == _tempIndex)
                {
                    return mGame4PlayerAray[i];
                }
                else
                {
                    _tempIndex++;
                }
            }
        }
        Debug.LogError("收到比实际大的iChairId:" + _iChairId +" MaxPlayer:" + _maxPlayer);
        return null;
    }

    /// <summary>
    /// Each row's GameObject name must be its integer index in mHistoryPageItemArray, because the
    /// parsed name picks both the row to highlight and the record to show. All rows are unselected
    /// first, so only one stays highlighted.
    /// </summary>
    void HandleHistoryItemClick(GameObject _gotData , PointerEventData _eventData)
    {
        int _index = int.Parse(_gotData.name);
        for(int i = 0; i < mHistoryPageItemArray.Length; i++)
        {
            mHistoryPageItemArray[i].UnSelect();
        }
        mHistoryPageItemArray[_index].Select();
        HandleSeltIndex(_index);
    }
};
