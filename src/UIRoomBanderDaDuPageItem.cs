/*
 * Shows one room as a row of a list and joins that room when the row's button is clicked.
 * OnUpdateUI copies a RoomInfo into the row's texts and picks its background sprite by whether the
 * number after the first two characters of the room id is even or odd. The click listener is added
 * in OnEnable and removed in OnDisable, so it is live only while the row is enabled. The RoomInfo
 * is kept so the member count can be refreshed later without a full update.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIRoomBanderDaDuPageItem : MonoBehaviour
{
    [SerializeField] private Button mPlayItemButton;
    [SerializeField] private Text mTableText;
    [SerializeField] private Text mTableMemberCountText;
    [SerializeField] private Text mBounderText;
    [SerializeField] private Text mMinText;
    [SerializeField] private Text mMaxText;
    /// <summary>
    /// Background sprites: entry 0 for odd room numbers, entry 1 for even, so at least two are
    /// needed.
    /// </summary>
    [SerializeField] private Sprite[] btnList;
    /// <summary>
    /// Last room passed to OnUpdateUI; the member-count refreshes read it.
    /// </summary>
    public UIRoomBanderDaDuPage.RoomInfo mFixRoomInfo;
    private string mGameID = string.Empty;
    private string mRoomID = string.Empty;
    private ClientProto.RoomType mRoomtype = ClientProto.RoomType.enRoomType_Smallest;

    /// <summary>
    /// Room ids must be set here before a click, or JoinFixRoom is sent empty strings.
    /// </summary>
    public void OnUpdateUI(string gameId, UIRoomBanderDaDuPage.RoomInfo room)
    {
        mFixRoomInfo = room;
        mGameID = gameId;
        mRoomID = room.roomId;
        mRoomtype = (ClientProto.RoomType) room.cCmp;
        // Drops the first two characters and parses the rest: "0012" gives 12, which is even and
        // selects btnList[1]; an id shorter than two characters or with a non-numeric tail throws.
        int mRoomNumberLast = Int32.Parse(mRoomID.Substring(2));
        string mRoomNumberStr = string.Empty;
        // The row shows the full room id, not the parsed number.
        mRoomNumberStr = "" + mRoomID;
        if (mRoomNumberLast % 2 == 0)
        {
            this.transform.GetComponent<Image>().sprite = btnList[1];
        }
        else
        {
            this.transform.GetComponent<Image>().sprite = btnList[0];
        }
        mTableText.text = mRoomNumberStr;
        // Shown as current over maximum players, for example "3/5".
        mTableMemberCountText.text = room.curNum + "/" + room.maxNum;
        mBounderText.text = WelrovoUtils.CountByDot(room.allinMin);
        mMinText.text = WelrovoUtils.CountByDot(room.start);
        mMaxText.text = WelrovoUtils.CountByDot(room.max);
        // Any one of the three values above 1,000,000 shrinks all three texts to size 18, so they
        // always stay the same size; otherwise they use 20.
        if (room.start > 1000000 || room.max > 1000000 || room.allinMin > 1000000)
        {
            mMinText.fontSize = 18;
            mMaxText.fontSize = 18;
            mBounderText.fontSize = 18;
        }
        else
        {
            mMinText.fontSize = 20;
            mMaxText.fontSize = 20;
            mBounderText.fontSize = 20;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Sets the row up exactly as OnUpdateUI does.
    /// </summary>
    public void MutableOnUpdateUI(string gameId, UIRoomBanderDaDuPage.RoomInfo room)
    {
        mFixRoomInfo = room;
        mGameID = gameId;
        mRoomID = room.roomId;
        mRoomtype = (ClientProto.RoomType) room.cCmp;
        int mRoomNumberLast = Int32.Parse(mRoomID.Substring(2));
        string mRoomNumberStr = string.Empty;
        mRoomNumberStr = "" + mRoomID;
        if (mRoomNumberLast % 2 == 0)
        {
            this.transform.GetComponent<Image>().sprite = btnList[1];
        }
        else
        {
            this.transform.GetComponent<Image>().sprite = btnList[0];
        }
        mTableText.text = mRoomNumberStr;
        mTableMemberCountText.text = room.curNum + "/" + room.maxNum;
        mBounderText.text = WelrovoUtils.CountByDot(room.allinMin);
        mMinText.text = WelrovoUtils.CountByDot(room.start);
        mMaxText.text = WelrovoUtils.CountByDot(room.max);
        if (room.start > 1000000 || room.max > 1000000 || room.allinMin > 1000000)
        {
            mMinText.fontSize = 18;
            mMaxText.fontSize = 18;
            mBounderText.fontSize = 18;
        }
        else
        {
            mMinText.fontSize = 20;
            mMaxText.fontSize = 20;
            mBounderText.fontSize = 20;
        }
    }

    /// <summary>
    /// Performs the same steps as OnClick.
    /// </summary>
    void OnClickdakai()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }

    /// <summary>
    /// Plays the click sound and asks LobbyManager to join the stored room of the stored game.
    /// </summary>
    void OnClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }

    /// <summary>
    /// Drops the serialized references when the row is destroyed.
    /// </summary>
    void OnDestroy()
    {
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }

    /// <summary>
    /// Pairs with OnDisable: each enable adds one listener and each disable removes it.
    /// </summary>
    void OnEnable()
    {
        mPlayItemButton.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// The null check skips rows that have not received a room yet.
    /// </summary>
    public void UpdatePlayerNum()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.curNum + "/" + mFixRoomInfo.maxNum;
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Performs the same refresh as UpdatePlayerNum.
    /// </summary>
    public void UpdateMemberCount()
    {
        if (mFixRoomInfo != null)
        {
            mTableMemberCountText.text = mFixRoomInfo.curNum + "/" + mFixRoomInfo.maxNum;
        }
    }

    /// <summary>
    /// Performs the same removal as OnDisable.
    /// </summary>
    void OnRemoveListener()
    {
        mPlayItemButton.onClick.RemoveListener(OnClick);
    }

    void OnDisable()
    {
        mPlayItemButton.onClick.RemoveListener(OnClick);
    }

    /// <summary>
    /// Performs the same registration as OnEnable, so calling it while the row is enabled registers
    /// OnClick a second time and each click then joins twice.
    /// </summary>
    void OnAddListener()
    {
        mPlayItemButton.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Clears the same references as OnDestroy.
    /// </summary>
    void OnNullRes()
    {
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }

    void OnInit()
    {
    }

    void OnRelease()
    {
    }
}
