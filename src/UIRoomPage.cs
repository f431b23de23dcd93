using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Texas Hold'em room list: a tab per stake (room type), a row per table of that stake with
/// its seats, blinds and buy-in range, the quick seat and the way home. The list comes from the
/// game server's reply to LobbyManager.box.
/// </summary>
public class UIRoomPage : MonoBehaviour
{
    public const string GAME_ID = "4";

    public const int SUB_ROOMLIST = 20;

    /// <summary>
    /// One table of the list.
    /// </summary>
    [Serializable]
    public class RoomPageItemData
    {
        public string roomId;
        public int roomType;
        public int maxUserCount;
        public int maxUserNum;
        public long baseCoin;
        public long addTime;
        public long minCoin;
        public long maxCoin;
        public bool isQuickCashGame;
    }

    [Serializable]
    private class RoomListData
    {
        public int roomType;
        public RoomPageItemData[] roomList;
    }

    [SerializeField]
    private UIRoomPageItem[] mItemArray;
    [SerializeField]
    private Button[] mRoomTypeButton;
    [SerializeField]
    private Button mQuickSeatButton;
    [SerializeField]
    private Button mHomeButton;

    private int mRoomType = (int)ROOM_TYPE.enRoomType_Smallest;

    private void Start()
    {
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            int roomType = i + (int)ROOM_TYPE.enRoomType_Smallest;
            mRoomTypeButton[i].gameObject.SetActive(Enum.IsDefined(typeof(ROOM_TYPE), roomType));
            mRoomTypeButton[i].onClick.AddListener(() => OnRoomTypeClick(roomType));
        }
        mQuickSeatButton.onClick.AddListener(OnQuickSeatClick);
        mHomeButton.onClick.AddListener(OnHomeClick);
        for (int i = 0; i < mItemArray.Length; i++)
        {
            mItemArray[i].gameObject.SetActive(false);
        }
        NetManager.AddSubCmdHandler(GAME_ID, SUB_ROOMLIST, OnRoomList);
        RenteZo<LobbyManager>.GetInstance().QueryRoomList(GAME_ID, mRoomType);
    }

    private void OnDestroy()
    {
        NetManager.RemoveSubCmdHandler(GAME_ID, SUB_ROOMLIST, OnRoomList);
    }

    private void OnRoomTypeClick(int roomType)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        mRoomType = roomType;
        RenteZo<LobbyManager>.GetInstance().QueryRoomList(GAME_ID, mRoomType);
    }

    private void OnQuickSeatClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        RenteZo<LobbyManager>.GetInstance().StartQuickMatch(GAME_ID, mRoomType, -1, -1);
    }

    private void OnHomeClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
        UIManager.HidePage(UIManager.RoomPagePath);
    }

    /// <summary>
    /// A row per table of the list, each named by its room id; the rows past the list hide.
    /// </summary>
    private void OnRoomList(NetPkgMsg data)
    {
        RoomListData list = JsonUtility.FromJson<RoomListData>(data.Parse<ClientProto.SC_CMD_GAME_MESSAGE>().body.privatedata);
        mRoomType = list.roomType;
        for (int i = 0; i < mItemArray.Length; i++)
        {
            bool show = i < list.roomList.Length;
            mItemArray[i].gameObject.SetActive(show);
            if (show)
            {
                mItemArray[i].gameObject.name = list.roomList[i].roomId;
                mItemArray[i].InitLobbyRoomPageItem(GAME_ID, list.roomList[i]);
            }
        }
    }
}
