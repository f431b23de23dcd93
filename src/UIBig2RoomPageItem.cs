/*
 * Shows one fixed room as a clickable list entry. Init, or InitRoomItem, which forwards to it,
 * stores the game and room ids from a room info record and writes a zero-padded room number. It
 * also fills up to four seat slots with a head icon and name, picks the full or not-full table
 * sprite, and sets the blind text and the fast marker. Refresh and RefreshNovice later redraw only
 * the seats and the table sprite from a new record, leaving the number, blind and fast marker as
 * Init set them. A click plays a sound and asks the lobby manager to join the stored room, so Init
 * must run before the button is used.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class UIBig2RoomPageItem : MonoBehaviour
{
    [SerializeField]
    private Button mRoomPageItemButton;

    [SerializeField]
    private Text mIndexText;

    [SerializeField]
    private Transform[] mTableMemberCount;

    [SerializeField]
    private Sprite[] mTableMemberImg;

    [SerializeField]
    private Sprite[] mTableFullImg;

    [SerializeField]
    private Text mBlindText;

    [SerializeField]
    private GameObject mFastImg;

    [SerializeField]
    private GameObject mTableMemberFull;

    private string mGameID = string.Empty;

    private string mRoomID = string.Empty;

    /// <summary>
    /// Keeps the record last passed to Init; Refresh and RefreshNovice do not update it.
    /// </summary>
    public UIBig2RoomPage.RoomInfo_t mFixRoomInfo;

    private RoomType mRoomtype = RoomType.enRoomType_Smallest;

    private void OnEnable()
    {
        this.mRoomPageItemButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRoomPageItemButtonClick));
    }

    private void OnDisable()
    {
        // A new delegate for the same instance method compares equal to the one added in OnEnable,
        // so this removes it and a later re-enable does not stack a second listener.
        this.mRoomPageItemButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(this.OnRoomPageItemButtonClick));
    }

    private void OnRoomPageItemButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        // Uses the ids stored by Init; before Init they still hold their declared defaults.
        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameID, mRoomID, -1);
    }

    private void OnDestroy()
    {
        mRoomPageItemButton = null;
        mIndexText = null;
        mBlindText = null;
    }

    /// <summary>
    /// 刷新游戏房间信息,不需要调用menu刷新
    /// </summary>
    /// <param name="roomPageInfo"></param>
    public void RefreshNovice(UIBig2RoomPage.RoomInfo_t roomPageInfo)
    {
        // Exactly four seats are read, so mTableMemberCount, playerIcon and
        // playerName must each hold at least four entries.
        for (int i = 0; i < 4; i++)
        {
            // Each slot is hidden first so a seat emptied since the last redraw disappears; a
            // negative icon index marks an empty seat and leaves the slot hidden.
            mTableMemberCount[i].gameObject.SetActive(false);//先不显示
            if (roomPageInfo.playerIcon[i] >= 0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = UIManager.GetHeadIconSprite(roomPageInfo.playerIcon[i]);
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = roomPageInfo.playerName[i];
                float textWidth = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;
                // The name's backing image is widened to the text's preferred width plus 10 while
                // its height is kept, e.g. a name 80 units wide gives a 90-unit backing.
                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        // Index 0 of mTableFullImg is used when four players are seated and index 1 for any other
        // count, so the array needs at least two entries.
        if (roomPageInfo.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }
    }

    /// <summary>
    /// Performs the same seat and table-sprite redraw as RefreshNovice, with the same four-seat
    /// requirement.
    /// </summary>
    public void Refresh(UIBig2RoomPage.RoomInfo_t roomPageInfo)
    {
        for (int i = 0; i < 4; i++)
        {
            mTableMemberCount[i].gameObject.SetActive(false);//先不显
            if (roomPageInfo.playerIcon[i] >= 0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = UIManager.GetHeadIconSprite(roomPageInfo.playerIcon[i]);
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = roomPageInfo.playerName[i];
                float textWidth = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;
                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        if (roomPageInfo.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }
    }

    public void Init(string game_id, UIBig2RoomPage.RoomInfo_t nn)
    {
        mFixRoomInfo = nn;
        mGameID = game_id;
        mRoomID = nn.roomId.ToString();
        mRoomtype = (RoomType)nn.gameType;

        // The room id is parsed back from its text to pad it to three digits, e.g. 7 becomes
        // "007", 42 becomes "042", and 123 or more is shown unpadded.
        int indexNum = int.Parse(mRoomID);
        string indexStr = string.Empty;

        if (indexNum < 10)
        {
            indexStr = "00" + indexNum.ToString();
        }
        else if (indexNum >= 10 && indexNum < 100)
        {
            indexStr = "0" + indexNum.ToString();
        }
        else
        {
            indexStr = indexNum.ToString();
        }

        mIndexText.text = indexStr;

        for (int i = 0; i < 4; i++)
        {
            mTableMemberCount[i].gameObject.SetActive(false);//先不显示
            // Each slot needs children at People, People/Text and People/Image; if Find returns
            // null, the chained GetComponent call throws.
            if (nn.playerIcon[i] >= 0)
            {
                mTableMemberCount[i].gameObject.SetActive(true);
                mTableMemberCount[i].transform.Find("People").GetComponent<Image>().sprite = UIManager.GetHeadIconSprite(nn.playerIcon[i]);
                mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().text = nn.playerName[i];
                float textHeight = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredHeight;
                float textWidth = mTableMemberCount[i].transform.Find("People/Text").GetComponent<Text>().preferredWidth;

                mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 10, mTableMemberCount[i].transform.Find("People/Image").GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        if (nn.playerCount == 4)
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[0];
        }
        else
        {
            mTableMemberFull.GetComponent<Image>().sprite = mTableFullImg[1];
        }

        // The blind text and fast marker are set only here, not in the refresh methods.
        mBlindText.text = Utils.FormatK(nn.blind);
        mFastImg.gameObject.SetActive(nn.fast);
    }

    /// <summary>
    /// Forwards to Init unchanged.
    /// </summary>
    public void InitRoomItem(string game_id, UIBig2RoomPage.RoomInfo_t nn)
    {
        Init(game_id, nn);
    }

    // Start is called before the first frame update
    void Start()
    {

    }
}
