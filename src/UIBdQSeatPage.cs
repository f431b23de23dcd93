/*
 * Drives a quick-seat page that exists as two copies of the same controls, one under Root_h and
 * one under Root_v. Tab buttons on either copy write the chosen table-limit and player-limit
 * indices into static fields. Every refresh restyles both copies from those indices, so they stay
 * in step. OpenQuickSeatPage must run first: it wires the listeners, paints the current selection
 * and requests a room list when one is needed. The search button sends a quick-seat request built
 * from the two indices and disables itself. Update turns the button back on after a second and
 * shows one copy or the other, based on the scale of an object named TableButton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using Object = UnityEngine.Object;

/// <summary>
/// 	我要下注翻板子的选择开房间界面
/// </summary>
public class UIBdQSeatPage : MonoBehaviour
{
    [SerializeField]
    private Button mSearchBtn;
    [SerializeField]
    private Button[] mTableLimitTapBar;
    [SerializeField]
    private Button[] mPlayerLimitTapBar;

    [SerializeField]
    private Button mCloseButton;

    /// <summary>
    /// The _v fields are the second copy of the controls above; they are wired and refreshed the
    /// same way.
    /// </summary>
    [SerializeField]
    private Button mSearchBtn_v;
    [SerializeField]
    private Button[] mTableLimitTapBar_v;
    [SerializeField]
    private Button[] mPlayerLimitTapBar_v;

    [SerializeField]
    private Button mCloseButton_v;


    /// <summary>
    /// Set in Start by looking up a scene object named TableButton. Update reads its vertical scale
    /// on every frame, so that object must exist.
    /// </summary>
    private GameObject RenRoom;


    /// <summary>
    /// Being static, the chosen tab survives closing and reopening the page and is shared by every
    /// instance. It is used to highlight tabs and, plus 2, as the table value in the quick-seat
    /// request.
    /// </summary>
    public static int sTableLimitIndex = 0;


    [SerializeField]
    private GameObject Root_h;
    [SerializeField]
    private GameObject Root_v;
    private Color mTextChooseBlack = new Color(0f, 0f, 0f, 1f);
    private Color mTextUnChooseWhite = new Color(1f, 1f, 1f, 1f);

    private string mGameId;
    /// <summary>
    /// Realtime at which the search buttons are re-enabled; -1 means no re-enable is pending.
    /// </summary>
    private float mNextShowSearchButtonTime = -1f;
    static public int sPlayerLimitIndex = 0;

    /// <summary>
    /// This int overload only changes the table-limit selection and repaints it. It is separate
    /// from the parameterless SearchBtnCallback, which sends the seat request.
    /// </summary>
    void SearchBtnCallback(int a)
    {
        Debug.LogError("onClick:" + a);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLICK));
        sTableLimitIndex = a;
        RefreshTableLimitTapInfo();
    }

    void TableLimitTapCallback(int a)
    {
        SearchBtnCallback(a);
    }

    void PlayerLimitTapCallback(int a)
    {
        Debug.LogError("onClick:" + a);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLICK));
        sPlayerLimitIndex = a;
        RefreshPlayerLimitTapInfo();
    }

    void PlayerLimitTapCallbackSever(int a)
    {
        PlayerLimitTapCallback(a);
    }


    void RefreshTableLimitTapInfo()    //刷新桌子数量
    {
        for (int i = 0; i < this.mTableLimitTapBar.Length; ++i)
        {
            this.RefreshTapInfo(this.mTableLimitTapBar[i], i == sTableLimitIndex);
        }
        for (int i = 0; i < this.mTableLimitTapBar_v.Length; ++i)
        {
            this.RefreshTapInfo(this.mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }
    }

    /// <summary>
    /// Player count sent with the quick-seat request. Start sets it to 5, and each player-limit
    /// refresh rewrites it from sPlayerLimitIndex.
    /// </summary>
    int people;

    void RefreshPlayerLimitTapInfo()  //刷新人数
    {
        // Only indices 0 and 1 map to a count (5 and 8). Any other index leaves people at its
        // previous value but still moves the highlight.
        switch (sPlayerLimitIndex)
        {
            case 0:
                people = 5;
                break;
            case 1:
                people = 8;
                break;
        }
        for (int i = 0; i < this.mPlayerLimitTapBar.Length; ++i)
        {
            this.RefreshTapInfo(this.mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
        for (int i = 0; i < this.mPlayerLimitTapBar_v.Length; ++i)
        {
            this.RefreshTapInfo(this.mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }
    }


    void RefreshPlayerLimitTapInfoSever()  //刷新人数
    {
        switch (sPlayerLimitIndex)
        {
            case 0:
                people = 5;
                break;
            case 1:
                people = 8;
                break;
        }
        for (int i = 0; i < this.mPlayerLimitTapBar.Length; ++i)
        {
            this.RefreshTapInfo(this.mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
        for (int i = 0; i < this.mPlayerLimitTapBar_v.Length; ++i)
        {
            this.RefreshTapInfo(this.mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }
    }

    /// <summary>
    /// A selected tab shows its child named Image and colours its child named Text black. An
    /// unselected tab hides Image and uses white text. If either child is missing, that part is
    /// skipped.
    /// </summary>
    void RefreshTapInfo(Button b, bool isSelect)   //刷新button样式
    {
        Transform check = b.transform.Find("Image");
        if (check != null)
        {
            if (isSelect)
            {
                check.gameObject.SetActive(true);
            }
            else
            {
                check.gameObject.SetActive(false);
            }
        }
        Transform textObject = b.transform.Find("Text");
        if (textObject != null)
        {
            if (isSelect)
            {
                textObject.GetComponent<Text>().color = this.mTextChooseBlack;
            }
            else
            {
                textObject.GetComponent<Text>().color = this.mTextUnChooseWhite;
            }
        }
    }

    void RefreshTapView(Button b, bool isSelect)   //刷新button样式
    {
        RefreshTapInfo(b, isSelect);
    }

    public void OpenQuickSeatPage(string gameId)
    {
        // Stored for the later quick-seat and room-list requests.
        mGameId = gameId;
        for (int i = 0; i < this.mTableLimitTapBar.Length; ++i)
        {
            Button b = this.mTableLimitTapBar[i];
            // Each tab reports its index by parsing its own GameObject name, so tabs must be named
            // with integers such as 0 or 1, or int.Parse throws on click. Because b is declared
            // inside the loop, each lambda captures its own button.
            b.onClick.AddListener(() =>
            {
                SearchBtnCallback(int.Parse(b.gameObject.name));
            });
        }
        for (int i = 0; i < this.mPlayerLimitTapBar.Length; ++i)
        {
            Button b = this.mPlayerLimitTapBar[i];
            b.onClick.AddListener(() =>
            {
                PlayerLimitTapCallback(int.Parse(b.gameObject.name));
            });
        }

        for (int i = 0; i < this.mTableLimitTapBar_v.Length; ++i)
        {
            Button b = this.mTableLimitTapBar_v[i];
            b.onClick.AddListener(() =>
            {
                SearchBtnCallback(int.Parse(b.gameObject.name));
            });
        }
        for (int i = 0; i < this.mPlayerLimitTapBar_v.Length; ++i)
        {
            Button b = this.mPlayerLimitTapBar_v[i];
            b.onClick.AddListener(() =>
            {
                PlayerLimitTapCallback(int.Parse(b.gameObject.name));
            });
        }
        // UnityAction takes no arguments, so this binds the parameterless SearchBtnCallback
        // overload, not the int one.
        this.mSearchBtn.onClick.AddListener(SearchBtnCallback);
        this.mSearchBtn_v.onClick.AddListener(SearchBtnCallback);
        this.mCloseButton.onClick.AddListener(CloseBtnCallback);
        this.mCloseButton_v.onClick.AddListener(CloseBtnCallback);
        RefreshTableLimitTapInfo();
        RefreshPlayerLimitTapInfo();
        // A room list is requested only when none is held yet or the held list belongs to a
        // different game. Reopening the page for the same game reuses the existing list.
        if (RenteZo<LobbyManager>.GetInstance().GetCurRoomList() == null ||
            RenteZo<LobbyManager>.GetInstance().GetCurGameID().CompareTo(gameId) != 0)
        {

            //刚进来我需要把自己的上次设置状态改变了。
            RenteZo<LobbyManager>.GetInstance().SetCurGameID(gameId);
            RenteZo<LobbyManager>.GetInstance().SendRoomListReq(mGameId);
        }
    }

    public void OpenSeatPage(string gameId)
    {
        OpenQuickSeatPage(gameId);
    }

    private void RefreshSearchTapInfo()
    {
        for (int i = 0; i < this.mTableLimitTapBar.Length; ++i)
        {
            this.RefreshTapInfo(this.mTableLimitTapBar[i], i == sTableLimitIndex);
        }
        for (int i = 0; i < this.mTableLimitTapBar_v.Length; ++i)
        {
            this.RefreshTapInfo(this.mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }
    }
    private void Update()
    {
        // The re-enable happens one second after a create request, as a timer scheduled in
        // SearchBtnCallback(). Both search buttons are turned back on.
        if (mNextShowSearchButtonTime > 0 && Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            // Resetting to -1 first makes this a one-shot re-enable that waits for the next search
            // click.
            mNextShowSearchButtonTime = -1f;
            this.mSearchBtn.enabled = true;
            this.mSearchBtn_v.enabled = true;
        }

        //横屏
        if (RenRoom.transform.localScale.y == 1)
        {
            // Scale y is compared exactly. A value of 1 shows only Root_h, 0 shows only Root_v,
            // and any other value leaves both roots as they were.
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        }
        //竖屏
        else if (RenRoom.transform.localScale.y == 0)
        {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
        }
    }

    private void UpdateView()
    {
        Update();
    }

    void CloseBtnCallback()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLOSE));

        UIManager.HidePage(UIManager.DA_DU_ZHUANG_Q_SEAT_PAGE_PATH);
    }
    //竖屏
    void CloseBtn_vCallback()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLOSE));

         UIManager.HidePage(UIManager.DA_DU_ZHUANG_Q_SEAT_PAGE_PATH);
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start runs before the first Update, so RenRoom is set before Update reads it.
        RenRoom = GameObject.Find("TableButton");
        people = 5;
        RefreshPlayerLimitTapInfo();
    }

    void Init()
    {
        Start();
    }

    void SearchBtnCallback()
    {
        // Both search buttons are disabled, so no second request can be sent within the following
        // second.
        this.mSearchBtn.enabled = false;
        this.mSearchBtn_v.enabled = false;
        mNextShowSearchButtonTime = Time.realtimeSinceStartup + 1.0f;
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLICK));
        // The table value is the index plus 2, so tab 0 sends 2 and tab 1 sends 3. people carries
        // 5 or 8 from the player-limit tab.
        RenteZo<LobbyManager>.GetInstance().TryQuickSeat(mGameId, sTableLimitIndex + 2, people, -1);
    }

    void CreateRoomBtnCallback()
    {
        SearchBtnCallback();
    }
}
