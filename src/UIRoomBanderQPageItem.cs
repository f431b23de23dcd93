/*
 * Fills one row of a room list from a room record and joins that room when the row is clicked. Fix
 * and Fix_mutil do the same work. They store the record and show its room id and its current/max
 * player count. They also pick one of two background sprites by the parity of the row index and
 * shrink the three amount texts as the amounts grow. The click listener is attached in OnEnable
 * and detached in OnDisable, and UpdateData later rewrites only the player count from the stored
 * record.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRoomBanderQPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mPlayItemButton;
    [SerializeField]
    private Text mTableText;               //桌子number
    [SerializeField]
    private Text mTableMemberCountText;    //桌子的好友数/桌子总人数
    [SerializeField]
    private Text mBounderText;             //底分 
    [SerializeField]
    private Text mMinText;
    [SerializeField]
    private Text mMaxText;
    /// <summary>
    /// Backgrounds for alternating rows. The array needs at least two entries: index 0 for even
    /// rows and index 1 for odd rows.
    /// </summary>
    [SerializeField]
    private Sprite[] btnList;

    private string mGameID = string.Empty;

    private string mRoomID = string.Empty;

    /// <summary>
    /// Record passed to the last Fix or Fix_mutil call. UpdateData reads it again, and it stays
    /// null until one of them runs.
    /// </summary>
    public UIRoomBanderDaDuPage.RoomInfo mFixRoomInfo;

    #region Room类型

    private ClientProto.RoomType mRoomtype = ClientProto.RoomType.enRoomType_Smallest;

    #endregion

    void PlayButtonCallback()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // Joins using the game and room ids that Fix stored.
        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }

    void ChanllengeButtonCallback()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }
    /// <summary>
    /// Drops the serialized references when the row is destroyed; Clear does the same when called.
    /// </summary>
    private void OnDestroy()
    {
        
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }
    private void Clear()
    {
        
        mPlayItemButton = null;
        mBounderText = null;
        mMaxText = null;
        mMinText = null;
        mTableMemberCountText = null;
        mTableText = null;
    }

    void AddBtnListener()
    {
        this.mPlayItemButton.onClick.AddListener(ChanllengeButtonCallback);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Fix(string gameID, UIRoomBanderDaDuPage.RoomInfo objAssets,int i)
    {
        mFixRoomInfo = objAssets;
        mGameID = gameID;
        mRoomID = objAssets.roomId;
        // The integer cCmp is cast to RoomType without any range check.
        mRoomtype = (ClientProto.RoomType)objAssets.cCmp;
        base.gameObject.transform.localScale= new Vector3(1, 1, 1);
        // The room id needs at least two characters, and the rest must parse as an integer, or
        // Substring or int.Parse throws. For example, an id such as AB12 yields 12.
        int tID = int.Parse(mRoomID.Substring(2));
        string nameString = string.Empty;
        nameString = mRoomID.ToString();
        this.mTableText.text = nameString;
        // Shown as curNum then maxNum joined by a slash, so a record with 3 and 8 reads "3/8".
        this.mTableMemberCountText.text = objAssets.curNum + "/" + objAssets.maxNum+"";
        // Even row indices use btnList[0] and odd ones use btnList[1]. The row needs an Image
        // component on the same object.
        if (i % 2 == 0)
        {
            transform.GetComponent<Image>().sprite = btnList[0];
        }
        else
        {
            transform.GetComponent<Image>().sprite = btnList[1];
        }

        this.mBounderText.text = WelrovoUtils.CountByDot(((long)objAssets.allinMin));
        this.mMinText.text = WelrovoUtils.CountByDot(((long)objAssets.start));
        this.mMaxText.text = WelrovoUtils.CountByDot(((long)objAssets.max));
        // Font size steps down as the amounts grow. If allinMin is above 10,000,000, the size is
        // 14. Otherwise, if any of start, max or allinMin is above 1,000,000, it is 16; else it is
        // 20. For example, start 2,000,000 with allinMin 500 gives 16.
        if (objAssets.allinMin > 10000000)
        {
            mMinText.fontSize = 14;
            mMaxText.fontSize = 14;
            mBounderText.fontSize = 14;
        }
        else if (objAssets.start > 1000000 || objAssets.max > 1000000 || objAssets.allinMin > 1000000)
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
    /// <summary>
    /// Paired with the RemoveListener in OnDisable, so each enable adds the click listener once and
    /// each disable removes it.
    /// </summary>
    private void OnEnable()
    {
        this.mPlayItemButton.onClick.AddListener(ChanllengeButtonCallback);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void UpdateView()
    {
    }

    /// <summary>
    /// Rewrites only the member count from the stored record; before Fix or Fix_mutil has run, it
    /// does nothing.
    /// </summary>
    public void UpdateData()
    {
        if (mFixRoomInfo != null)
        {
            this.mTableMemberCountText.text = mFixRoomInfo.curNum + "/" + mFixRoomInfo.maxNum;
            
        }
    }
    /// <summary>
    /// Performs the same steps as Fix, including the room-id parsing, sprite choice and font
    /// sizing.
    /// </summary>
    public void Fix_mutil(string gameID, UIRoomBanderDaDuPage.RoomInfo objAssets, int i)
    {
        mFixRoomInfo = objAssets;
        mGameID = gameID;
        mRoomID = objAssets.roomId;
        mRoomtype = (ClientProto.RoomType)objAssets.cCmp;
        base.gameObject.transform.localScale = new Vector3(1, 1, 1);
        int tID = int.Parse(mRoomID.Substring(2));
        string nameString = string.Empty;
        nameString = mRoomID.ToString();
        this.mTableText.text = nameString;
        this.mTableMemberCountText.text = objAssets.curNum + "/" + objAssets.maxNum+"";
        if (i % 2 == 0)
        {
            transform.GetComponent<Image>().sprite = btnList[0];
        }
        else
        {
            transform.GetComponent<Image>().sprite = btnList[1];
        }

        this.mBounderText.text = WelrovoUtils.CountByDot(((long)objAssets.allinMin));
        this.mMinText.text = WelrovoUtils.CountByDot(((long)objAssets.start));
        this.mMaxText.text = WelrovoUtils.CountByDot(((long)objAssets.max));
        if (objAssets.allinMin > 10000000)
        {
            mMinText.fontSize = 14;
            mMaxText.fontSize = 14;
            mBounderText.fontSize = 14;
        }
        else if (objAssets.start > 1000000 || objAssets.max > 1000000 || objAssets.allinMin > 1000000)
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


    private void UpdateView_mutil()
    {
    }

    /// <summary>
    /// Same as UpdateData: rewrites only the member count, and only once a record is stored.
    /// </summary>
    public void UpdateData_mutil()
    {
        if (mFixRoomInfo != null)
        {
            this.mTableMemberCountText.text = mFixRoomInfo.curNum + "/" + mFixRoomInfo.maxNum;
        }
    }

    private void OnDisable()
    {
        this.mPlayItemButton.onClick.RemoveListener(ChanllengeButtonCallback);
    }
    void RemoveBtnListener()
    {
        this.mPlayItemButton.onClick.RemoveListener(ChanllengeButtonCallback);
    }
}
