/*
 * Holds two behaviours for the quick-seat screen: a light that spins, and the seat page.
 * TurnLightBDSK turns its transform about the z axis at a fixed speed once Start has run. For
 * UIBdSKSeatPage, OpenQuickSeatPage wires the table and player tabs of a horizontal and a vertical
 * layout, redraws the selection from static indices that outlive any one page, and asks for the
 * room list if none is cached or it belongs to another game. A search click sends a quick-seat
 * request built from those indices and locks both search buttons for one real second. Update lifts
 * the lock and shows one layout or the other, depending on the y scale of an object found by name
 * in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TurnLightBDSK : MonoBehaviour
{
    /// <summary>
    /// Degrees per second. Rotate with a plain vector turns in local space.
    /// </summary>
    private float aniSpeed;
    private void Update()
    {
        // Multiplying by deltaTime keeps the speed independent of frame rate. At 50 fps, 15.5 *
        // 0.02 = 0.31 degrees a frame.
        transform.Rotate(new Vector3(0, 0, 1) * aniSpeed * Time.deltaTime);
    }
    public TurnLightBDSK() { }

    void Start()
    {
        aniSpeed = 15.5f;
    }
}

public class UIBdSKSeatPage : MonoBehaviour
{
    [SerializeField] private Button mSearchBtn;
    [SerializeField] private Button[] mTableLimitTapBar;
    [SerializeField] private Button[] mPlayerLimitTapBar;
    [SerializeField] private Button mCloseButton;
    [SerializeField] private Button mSearchBtn_v;
    [SerializeField] private Button[] mTableLimitTapBar_v;
    [SerializeField] private Button[] mPlayerLimitTapBar_v;
    [SerializeField] private Button mCloseButton_v;
    GameObject RenRoom;
    [SerializeField] GameObject Root_h;
    [SerializeField] GameObject Root_v;
    private string mGameId;
    /// <summary>
    /// Both indices are static, so the chosen tabs carry over when the page is closed and opened
    /// again. sPlayerLimitIndex starts at 0.
    /// </summary>
    public static int sPlayerLimitIndex;
    public static int sTableLimitIndex = 0;
    private Color mTextChooseBlack = new Color(0f / 255f, 0f / 255f, 0f / 255f, 1f);
    private Color mTextUnChooseWhite = new Color(255f / 255f, 255f / 255f, 255f / 255f, 1f);

    /// <summary>
    ///     记录下一次显示搜索按钮时间，小于0表示现在已经激活
    /// </summary>
    private float mNextShowSearchButtonTime = -1f;

    public void OpenQuickSeatPage(string gameId)
    {
        mGameId = gameId;

        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            // Copying into a local inside the loop gives each lambda its own button instead of a
            // shared loop variable.
            Button table = mTableLimitTapBar[i];
            // The clicked index comes from the button's GameObject name, which must parse as an
            // integer. SelectTable highlights by array position, so the names have to match the
            // positions for the highlight to follow the click.
            table.onClick.AddListener(() => { TableTapOnClick(int.Parse(table.gameObject.name)); });
        }
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            Button table = mPlayerLimitTapBar[i];
            table.onClick.AddListener(() => { NewPlayerTapOnClick(int.Parse(table.gameObject.name)); });
        }
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            Button table = mTableLimitTapBar_v[i];
            table.onClick.AddListener(() => { TableTapOnClick(int.Parse(table.gameObject.name)); });
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            Button table = mPlayerLimitTapBar_v[i];
            table.onClick.AddListener(() => { NewPlayerTapOnClick(int.Parse(table.gameObject.name)); });
        }
        mSearchBtn.onClick.AddListener(PlayItemOnClick);
        mCloseButton.onClick.AddListener(CloseSeatPageOnclick);
        mSearchBtn_v.onClick.AddListener(PlayItemOnClick);
        mCloseButton_v.onClick.AddListener(CloseSeatPageOnclick);
        SelectTable();
        SelectPlayer();
        // The room list is only requested when nothing is cached or the cached game id differs
        // from gameId.
        if (LobbyManager.GetInstance().GetCurRoomList() == null || LobbyManager.GetInstance().GetCurGameID().CompareTo(gameId) != 0)
        {
            LobbyManager.GetInstance().SetCurGameID(gameId);
            LobbyManager.GetInstance().SendRoomListReq(mGameId);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Update reads RenRoom every frame, so an object named "TableButton" must exist when Start
        // runs.
        RenRoom = GameObject.Find("TableButton");
        people = 6;
    }
    void Update()
    {
        // Both search buttons are re-enabled when the one-second lock runs out. Values of 0 or
        // below mean no lock is pending.
        if(mNextShowSearchButtonTime > 0 && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
           
            mNextShowSearchButtonTime = -1;
            mSearchBtn.enabled = true;
            mSearchBtn_v.enabled = true;
        }
        // Exact comparisons: a y scale of 1 shows the horizontal root and 0 shows the vertical
        // root. Any other value, such as 0.5, leaves both roots as they were.
        if (RenRoom.transform.localScale.y == 1)
        {
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        }
        else if (RenRoom.transform.localScale.y == 0)
        {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
        }


    }

    ///牌桌限制选择页签点击事件
    private void TableTapOnClick(int index)
    {
        Debug.LogError("onClick:" + index);
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLICK));
        // Written to the static field, so a page opened later starts on this tab.
        sTableLimitIndex = index;
        SelectTable();
    }

    /// <summary>
    ///     选择了牌桌筛选
    /// </summary>
    private void SelectTable()
    {
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            // Both layouts are marked from the same index, so they stay in step.
            ChangePageButtonState(mTableLimitTapBar[i], i == sTableLimitIndex);
        }
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            ChangePageButtonState(mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }
    }

    //设置页签状态
    private void ChangePageButtonState(Button tapBar, bool isSelect)
    {

        // Child objects are looked up by the names "Image" and "Text", and a missing child is
        // skipped. When selected, the image is shown and the text turns black; otherwise the image
        // is hidden and the text turns white.
        Transform image = tapBar.transform.Find("Image");
        if (image != null)
        {
            if (isSelect)
                image.gameObject.SetActive(true);
            else
                image.gameObject.SetActive(false);
        }

        Transform text = tapBar.transform.Find("Text");
        if (text != null)
        {
            if (isSelect)
                text.GetComponent<Text>().color = mTextChooseBlack;
            else
                text.GetComponent<Text>().color = mTextUnChooseWhite;
        }
    }

    /// <summary>
    /// 玩家数量选择事件
    /// </summary>
    private void NewPlayerTapOnClick(int index)
    {
        Debug.LogError("onClick:" + index);
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLICK));
        sPlayerLimitIndex = index;
        SelectPlayer();
    }
    private int people;

    void SelectPlayer()
    {
        // Indices 0 and 1 both give 6. Any other index keeps the previous value, which Start sets
        // to 6.
        switch (sPlayerLimitIndex)
        {
            case 0:
                people = 6;
                break;
            case 1:
                people = 6;
                break;
        }
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            ChangePageButtonState(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            ChangePageButtonState(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }
    }

    /// <summary>
    /// 开始搜索按钮点击事件
    /// </summary>
    private void PlayItemOnClick()
    {
        // Disabling the Button components blocks repeat requests until Update re-enables them.
        mSearchBtn.enabled = false;
        mSearchBtn_v.enabled = false;
        // realtimeSinceStartup ignores timeScale, so the lock lasts one real second even while the
        // game is paused. A click at 42.0 unlocks on the first frame after 43.0.
        mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLICK));
        // Sends the table tab index plus two, so tab 0 sends 2.
        LobbyManager.GetInstance().TryQuickSeat(mGameId, sTableLimitIndex + 2, people, -1);
    }

    /// <summary>
    /// 关闭页面点击事件 
    /// </summary>
    private void CloseSeatPageOnclick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLOSE));
        UIManager.HidePage(UIManager.SA_KONG_SEAT_PAGE_PATH);
    }
}
