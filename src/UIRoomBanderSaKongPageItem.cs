/*
 * A row in a fixed-room list that shows one room's table id, player count, bonus pool and bet
 * limits, and asks the lobby to join that room when its button is clicked. SetItemInfo fills every
 * text from a ROOM_ITEM and keeps the game and room ids that the click handler later sends to
 * LobbyManager.JoinFixRoom. The click listener is added in OnEnable and removed in OnDisable, so
 * it only works while the row is active. UpdateWaittingPlayerCount and UpdateItem redraw just the
 * count text from the stored room info.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoomBanderSaKongPageItem : MonoBehaviour
{
    [SerializeField] private Button mPlayItemButton;
    [SerializeField] private Text mTableText;
    [SerializeField] private Text mTableMemberCountText;
    [SerializeField] private Text mBounderText;
    [SerializeField] private Text mMinText;
    [SerializeField] private Text mMaxText;
    [SerializeField] Sprite[] btnList;
    private int mCurId;
    private string mGameID = string.Empty;
    private string mRoomID = string.Empty;
    private ClientProto.RoomType mRoomtype = ClientProto.RoomType.enRoomType_Smallest;
    /// <summary>
    /// Set by SetItemInfo; both refresh methods do nothing while it is null.
    /// </summary>
    public UIRoomBanderSaKongPage.ROOM_ITEM mFixRoomInfo;
    void OnEnable()
    {
        mPlayItemButton.onClick.AddListener(PlayItemOnClick);
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnDisable()
    {
        mPlayItemButton.onClick.RemoveListener(PlayItemOnClick);
    }

    public void UpdateWaittingPlayerCount()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.minPlayer + "/" + mFixRoomInfo.maxPlayer;
        }
    }

    void OnDestroy()
    {
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    //设置界面显示信息
    public void SetItemInfo(string gameId, UIRoomBanderSaKongPage.ROOM_ITEM info, int id)
    {
        mFixRoomInfo = info;
        mGameID = gameId;
        mRoomID = info.roomId;
        mRoomtype = (ClientProto.RoomType)info.roomType;
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        // int.Parse throws if the room id has fewer than two characters or its remainder is not an
        // integer, and then none of the texts below are set.
        int tableNum = int.Parse(mRoomID.Substring(2));
        string showTableNumber = string.Empty;
            showTableNumber = mRoomID.ToString();
        mTableText.text = showTableNumber;
        mTableMemberCountText.text = info.minPlayer + "/" + info.maxPlayer;

        // Rows alternate backgrounds by id: even ids take btnList[0] and odd ids btnList[1]. A
        // negative odd id gives -1 % 2 == -1, so it also takes btnList[1].
        if (id % 2 == 0)
        {
            transform.GetComponent<Image>().sprite = btnList[0];
        }
        else
        {
            transform.GetComponent<Image>().sprite = btnList[1];
        }

        mBounderText.text = WelrovoUtils.CountByDot(info.bonusPool);
        mMinText.text = WelrovoUtils.CountByDot(info.minBetChip);
        mMaxText.text = WelrovoUtils.CountByDot(info.maxBetChip);

        // Font tiers: a bonusPool of 20,000,000 gives size 14. A bonusPool of 500 with a
        // maxBetChip of 2,000,000 gives 16. Values that are all at most 1,000,000 give 20. Only
        // bonusPool can reach the smallest tier.
        if (info.bonusPool > 10000000)
        {
            mMinText.fontSize = 14;
            mMaxText.fontSize = 14;
            mBounderText.fontSize = 14;
        }
        else if (info.minBetChip > 1000000 || info.maxBetChip > 1000000 || info.bonusPool > 1000000)
        {
            mMinText.fontSize = 16;
            mMaxText.fontSize = 16;
            mBounderText.fontSize = 16;
        }
        else
        {
            mMinText.fontSize = 20;
            mMaxText.fontSize = 20;
            mBounderText.fontSize = 20;
        }
    }
    public void UpdateItem()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.minPlayer + "/" + mFixRoomInfo.maxPlayer;
        }
    }

    private void PlayItemOnClick()
    {
        SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
        // Uses the game and room ids stored by the most recent SetItemInfo call.
        LobbyManager.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }
}
