/*
 * Shows one room in a lobby room list and joins that room when its button is clicked. One of the
 * two Init methods must run first. It stores the game id and room id that OnClick later passes to
 * LobbyManager.JoinFixRoom, and it fills the index, seat-count, blind and min/max texts from a
 * RoomPageItemData. The same data object is kept in mFixRoomInfo so the seat-count text can be
 * refreshed later without initialising again. The click listener is attached in OnEnable and
 * removed in OnDisable.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIRoomPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mRoomPageItemButton;
    [SerializeField]
    private Text mIndexText;
    [SerializeField]
    private Text mTableMemberCountText;
    [SerializeField]
    private Text mBlindText;
    [SerializeField]
    private Text mMinMaxText;
    [SerializeField]
    private GameObject mFastImg;
    /// <summary>
    /// Set by the last Init call. The two seat-count refresh methods read it and do nothing while
    /// it is null.
    /// </summary>
    public UIRoomPage.RoomPageItemData mFixRoomInfo;

    private string mGameID = string.Empty;
    private string mRoomID = string.Empty;
    private ROOM_TYPE mRoomtype = ROOM_TYPE.enRoomType_Smallest;

    void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mTableMemberCountText = null;
        mBlindText = null;
        mMinMaxText = null;
    }

    void OnClick()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        // Uses the ids stored by the last Init call; before any Init both are empty strings. The
        // third argument is always passed as -1.
        LobbyManager.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }

    public void InitLobbyRoomPageItem(string game_id, UIRoomPage.RoomPageItemData item_data)
    {
        mFixRoomInfo = item_data;
        mGameID = game_id;
        mRoomID = item_data.roomId;
        mRoomtype = (ROOM_TYPE)item_data.roomType;
        // int.Parse throws if roomId is not plain integer text, so roomId must be numeric.
        int tmp_index = int.Parse(mRoomID);
        string index_format = string.Empty;
        // Pads the number to three digits: 7 gives "007", 42 gives "042", and 123 or more is shown
        // unchanged.
        if (tmp_index < 10)
        {
            index_format = "00" + tmp_index.ToString();
        }
        else if (tmp_index >= 10 && tmp_index < 100)
        {
            index_format = "0" + tmp_index.ToString();
        }
        else
        {
            index_format = tmp_index.ToString();
        }
        mIndexText.text = index_format;
        // Shows maxUserCount over maxUserNum, so values 3 and 9 give "3/9".
        mTableMemberCountText.text = item_data.maxUserCount + "/" + item_data.maxUserNum;
        mBlindText.text = "Blind:" + NumberFormatter.Format(item_data.baseCoin) + "/" + NumberFormatter.Format(item_data.addTime);
        long min_coin = item_data.minCoin;
        long max_coin = item_data.maxCoin;
        mMinMaxText.text = "Min/Max:" + NumberFormatter.Format(min_coin) + "/" + NumberFormatter.Format(max_coin);

        // The fast marker is switched explicitly in both directions, so an item initialised again
        // does not keep the state from earlier data.
        if (item_data.isQuickCashGame)
        {
            mFastImg.gameObject.SetActive(true);
        }
        else
        {
            mFastImg.gameObject.SetActive(false);
        }

    }

    public void InitSNGRoomData(string game_id, UIRoomPage.RoomPageItemData item_data)
    {
        // Runs the same steps as InitLobbyRoomPageItem on the given data.
        mFixRoomInfo = item_data;
        mGameID = game_id;
        mRoomID = item_data.roomId;
        mRoomtype = (ROOM_TYPE)item_data.roomType;
        int tmp_index = int.Parse(mRoomID);
        string index_format = string.Empty;
        if (tmp_index < 10)
        {
            index_format = "00" + tmp_index.ToString();
        }
        else if (tmp_index >= 10 && tmp_index < 100)
        {
            index_format = "0" + tmp_index.ToString();
        }
        else
        {
            index_format = tmp_index.ToString();
        }
        mIndexText.text = index_format;

        mTableMemberCountText.text = item_data.maxUserCount + "/" + item_data.maxUserNum;
        mBlindText.text = "Blind:" + NumberFormatter.Format(item_data.baseCoin) + "/" + NumberFormatter.Format(item_data.addTime);
        long min_coin = item_data.minCoin;
        long max_coin = item_data.maxCoin;
        mMinMaxText.text = "Min/Max:" + NumberFormatter.Format(min_coin) + "/" + NumberFormatter.Format(max_coin);

        if (item_data.isQuickCashGame)
        {
            mFastImg.gameObject.SetActive(true);
        }
        else
        {
            mFastImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rewrites only the seat-count text from mFixRoomInfo, and UpdateTableMemberCountData does the
    /// same. New counts appear only if the fields of that same data object were changed.
    /// </summary>
    public void UpdateChairCount()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.maxUserCount + "/" + mFixRoomInfo.maxUserNum;
        }
    }



    void OnEnable()
    {
        // Paired with the RemoveListener in OnDisable, so disabling and re-enabling the item does
        // not stack extra OnClick handlers.
        mRoomPageItemButton.onClick.AddListener(OnClick);
    }

    // Use this for initialization
    void Start()
    {

    }


    public void UpdateTableMemberCountData()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.maxUserCount + "/" + mFixRoomInfo.maxUserNum;
        }
    }

    void OnDisable()
    {
        mRoomPageItemButton.onClick.RemoveListener(OnClick);
    }
}
