/*
 * Shows one room row of the point-game hall list from a RoomInfoItem and joins that room when the
 * row's button is clicked. Init must run first, because it stores the room info and the game and
 * room IDs that RefreshMemberCount and the click handler read later. The click listener is added
 * in OnEnable and removed in OnDisable, so it is registered at most once while the row is enabled.
 * A click plays a sound and then asks LobbyManager to join the stored room.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPointGameHallPageItem : MonoBehaviour
{
    //房间按钮
    [SerializeField]
    private Button mRoomPageItemButton;
    //序列号
    [SerializeField]
    private Text mIndexText;
    //房间人数
    [SerializeField]
    private Text mTableMemberCountText;
    //盲注
    [SerializeField]
    private Text mBlindText;
    //最小/最大
    [SerializeField]
    private Text mMinMaxText;
    //进入FastView image
    [SerializeField]
    private GameObject mFastImg;

    //房间信息
    public UIPointGameHallPage.RoomInfoItem mFixRoomInfo;
    /// <summary>
    /// Both IDs stay empty strings until Init runs; a click before that sends empty IDs to
    /// JoinFixRoom.
    /// </summary>
    private string mGameID = string.Empty;
    private string mRoomID = string.Empty;
    private ClientProto.RoomType mRoomtype = ClientProto.RoomType.enRoomType_Smallest;


    public  void Init(string gameID, UIPointGameHallPage.RoomInfoItem roomInfo)
    {
        mFixRoomInfo = roomInfo;
        mGameID = gameID;

        mRoomID = roomInfo.roomId;
        mRoomtype = (ClientProto.RoomType)roomInfo.roomMark;

        // int.Parse throws FormatException if roomId is not an integer, and OverflowException if
        // it falls outside the Int32 range.
        int roomIDIndex = int.Parse(mRoomID);
        string roomIDString = string.Empty;
        // Pads the number to three digits: 7 becomes "007", 42 becomes "042", and 123 or anything
        // larger is shown unchanged.
        if (roomIDIndex < 10)
        {
            roomIDString = "00" + roomIDIndex.ToString();
        }
        else if (roomIDIndex >= 10 && roomIDIndex < 100)
        {
            roomIDString = "0" + roomIDIndex.ToString();
        }
        else
        {
            roomIDString = roomIDIndex.ToString();
        }
        mIndexText.text = roomIDString;


        // Shows the current player count over the maximum, so 3 and 9 give "3/9";
        // RefreshMemberCount later rebuilds this same text.
        mTableMemberCountText.text = roomInfo.playerNumber + "/" + roomInfo.maxNumber;
        //获取盲注
        mBlindText.text = NumberFormatter.Format(roomInfo.blindLittle);

        //获取最低最高带入
        long roomMinGold = roomInfo.minCoin;
        long roomMaxGold = roomInfo.maxCoin;
        // Minimum is taken from minCoin while the maximum is taken from maxCoin.
        mMinMaxText.text = NumberFormatter.Format(roomMinGold) + "/" + NumberFormatter.Format(roomMaxGold);
        //fast图标是否显示
        if (roomInfo.mShowPre)
        {
            // The icon is set in both branches, so calling Init a second time replaces the
            // visibility set by the first call.
            mFastImg.gameObject.SetActive(true);
        }
        else
        {
            mFastImg.gameObject.SetActive(false);
        }

    }

    //刷新房间人数
    public void RefreshMemberCount()
    {
        // Reads the stored room info, so it only changes when that same object's playerNumber is
        // updated before this call.
        mTableMemberCountText.text = mFixRoomInfo.playerNumber + "/" + mFixRoomInfo.maxNumber;
    }

    /// <summary>
    /// Removing the listener here balances the AddListener call in OnEnable, so disabling and
    /// re-enabling the row does not add duplicate click handlers.
    /// </summary>
    private void OnDisable()
    {
        mRoomPageItemButton.onClick.RemoveListener(OnPageItemClick);
    }

    private void Start()
    {

    }

    private void OnEnable()
    {
        mRoomPageItemButton.onClick.AddListener(OnPageItemClick);
    }

    private void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mTableMemberCountText = null;
        mBlindText = null;
        mMinMaxText = null;
    }

    //点击大厅筹码房间
    private void OnPageItemClick()
    {
        // The sound plays before the join request; -1 is passed through to JoinFixRoom exactly as
        // written.
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);

        //进入房间的操作     
        LobbyManager.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }
}
