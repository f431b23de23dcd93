/*
 * Runs a quick-seat search page laid out twice, as a horizontal set of controls and a vertical
 * "_v" set, both driven by the same two static selection indices so a choice made in one layout is
 * highlighted in the other. OpenQuickSeatPage attaches every listener, paints the stored selection
 * and asks LobbyManager for a room list when it has none or holds another game id. Tab clicks
 * store the index parsed from the clicked button's GameObject name and repaint both layouts; the
 * player tab also maps index 0 to 5 people and 1 to 8. Search sends TryQuickSeat and disables both
 * search buttons for one second of real time, and Update turns them back on.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIBdDaDuSeatPage : MonoBehaviour
{
    /// <summary>
    /// Controls of the horizontal layout; the "_v" fields below are the matching controls of the
    /// vertical layout.
    /// </summary>
    [SerializeField] private Button mSearchBtn;
    [SerializeField] private Button[] mTableLimitTapBar;
    [SerializeField] private Button[] mPlayerLimitTapBar;
    [SerializeField] private Button mCloseButton;

    [SerializeField] private Button mSearchBtn_v;
    [SerializeField] private Button[] mTableLimitTapBar_v;
    [SerializeField] private Button[] mPlayerLimitTapBar_v;
    [SerializeField] private Button mCloseButton_v;

    [SerializeField] private GameObject Root_h;
    [SerializeField] private GameObject Root_v;

    /// <summary>
    /// Text colour of the selected tab (black) and of every other tab (white).
    /// </summary>
    private Color mTextChooseBlack = new Color(0, 0, 0, 1);
    private Color mTextUnChooseWhite = new Color(1, 1, 1, 1);

    private string mGameId;
    /// <summary>
    /// Static, so the chosen tabs carry over to the next time a page is opened and are shared by
    /// every instance of this page.
    /// </summary>
    public static int sTableLimitIndex = 0;
    public static int sPlayerLimitIndex = 0;
    /// <summary>
    /// Player count sent with a search: index 0 gives 5 and 1 gives 8, while any other index keeps
    /// the previous value.
    /// </summary>
    private int people;
    /// <summary>
    /// Real-time moment, from realtimeSinceStartup, after which the search buttons are enabled
    /// again; -1 means no cooldown is running.
    /// </summary>
    private float mNextShowSearchButtonTime = -1;

    /// <summary>
    /// Tab and search clicks do nothing until this has run, because this is where their listeners
    /// are attached.
    /// </summary>
    public void OpenQuickSeatPage(string gameId)
    {

        mGameId = gameId;
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            // A fresh local per iteration gives each lambda its own button; the button's name must
            // parse as an integer or Int32.Parse throws when it is clicked.
            Button item = mTableLimitTapBar[i];
            item.onClick.AddListener(() => { OnTableLimitTapBarClickCallback(Int32.Parse(item.gameObject.name)); });
        }
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            Button item = mPlayerLimitTapBar[i];
            item.onClick.AddListener(() => { OnPlayerLimitTapBarClickCallback(Int32.Parse(item.gameObject.name)); });
        }

        // Vertical tabs call the same callbacks, so both layouts write the same static index.
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            Button item = mTableLimitTapBar_v[i];
            item.onClick.AddListener(() => { OnTableLimitTapBarClickCallback(Int32.Parse(item.gameObject.name)); });
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            Button item = mPlayerLimitTapBar_v[i];
            item.onClick.AddListener(() => { OnPlayerLimitTapBarClickCallback(Int32.Parse(item.gameObject.name)); });
        }

        mSearchBtn.onClick.AddListener(OnSearchClickCallback);
        mCloseButton.onClick.AddListener(OnCloseButtonClickCallback);

        mSearchBtn_v.onClick.AddListener(OnSearchClickCallback);
        mCloseButton_v.onClick.AddListener(OnCloseButtonClickCallback);

        // Paints the stored selection into both layouts before any click; the player repaint also
        // recomputes people.
        OnTableLimitTapBarState();
        OnPlayerLimitTapBarState();

        // Requests rooms only when no list is loaded or the stored game id differs from this one,
        // storing the new id first.
        if (RenteZo<LobbyManager>.GetInstance().GetCurRoomList() == null ||
            RenteZo<LobbyManager>.GetInstance().GetCurGameID().CompareTo(gameId) != 0)
        {
            RenteZo<LobbyManager>.GetInstance().SetCurGameID(gameId);
            RenteZo<LobbyManager>.GetInstance().SendRoomListReq(mGameId);
        }
    }

    /// <summary>
    /// The index comes from the button's name but is matched against array positions when
    /// repainting, so names must follow array order: a button named "2" placed at position 0 is
    /// never highlighted.
    /// </summary>
    private void OnTableLimitTapBarClickCallback(int index)
    {
        Debug.LogError("onClick:" + index);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        sTableLimitIndex = index;
        OnTableLimitTapBarState();
    }

    private void OnPlayerLimitTapBarClickCallback(int index)
    {
        Debug.LogError("onClick:" + index);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        sPlayerLimitIndex = index;
        OnPlayerLimitTapBarState();
    }
   
    /// <summary>
    /// Plays the close sound and hides this page through UIManager.
    /// </summary>
    private void OnCloseButtonClickCallback()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLOSE));

        UIManager.HidePage(UIManager.DA_DU_ZHUANG_SEAT_PAGE_PATH);
    }

    /// <summary>
    /// Opens the page exactly as OpenQuickSeatPage does.
    /// </summary>
    public void OpenSeatPage(string gameId)
    {
        OpenQuickSeatPage(gameId);
    }

    void Update()
    {
        // The check runs only while a cooldown is set, since -1 fails the first test.
        if(mNextShowSearchButtonTime>0 && UnityEngine.Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            // Reset first so the buttons are re-enabled only once per cooldown.
            mNextShowSearchButtonTime = -1;
            // Only the Button component is disabled, so the button stays visible but ignores
            // clicks.
            mSearchBtn.enabled = true;
            mSearchBtn_v.enabled = true;
        }
    }

    /// <summary>
    /// An index outside the two cases leaves people as it was, and an index past the array length
    /// highlights no tab.
    /// </summary>
    void OnPlayerLimitTapBarState()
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
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            UpdateTapBarButton(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            UpdateTapBarButton(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }
    }

    void OnTableLimitTapBarState()
    {
        //桌子大小
        for(int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            UpdateTapBarButton(mTableLimitTapBar[i], i == sTableLimitIndex);
        }
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            UpdateTapBarButton(mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }
    } 

    /// <summary>
    /// The "Image" child is shown only when selected, and the "Text" child turns black when
    /// selected and white otherwise; a missing child is skipped.
    /// </summary>
    void UpdateTapBarButton(Button button, bool state)
    {
        Transform imageBg = button.transform.Find("Image");
        if (imageBg != null)
        {
            if (state)
            {
                imageBg.gameObject.SetActive(true);
            }
            else
            {
                imageBg.gameObject.SetActive(false);
            }
        }
        Transform textBg = button.transform.Find("Text");
        if (textBg != null)
        {
            if (state)
            {
                textBg.GetComponent<Text>().color = mTextChooseBlack;
            }
            else
            {
                textBg.GetComponent<Text>().color = mTextUnChooseWhite;
            }
        }
    }

    /// <summary>
    /// Gives the same result as OnPlayerLimitTapBarState.
    /// </summary>
    void RefreshPlayerLimitState()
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
        for (int i = 0; i < mPlayerLimitTapBar.Length; i++)
        {
            UpdateTapBarButton(mPlayerLimitTapBar[i], i == sPlayerLimitIndex);
        }
        for (int i = 0; i < mPlayerLimitTapBar_v.Length; i++)
        {
            UpdateTapBarButton(mPlayerLimitTapBar_v[i], i == sPlayerLimitIndex);
        }
    }

    /// <summary>
    /// Gives the same result as OnTableLimitTapBarState.
    /// </summary>
    void RefreshTableLimitState()
    {
        for (int i = 0; i < mTableLimitTapBar.Length; i++)
        {
            UpdateTapBarButton(mTableLimitTapBar[i], i == sTableLimitIndex);
        }
        for (int i = 0; i < mTableLimitTapBar_v.Length; i++)
        {
            UpdateTapBarButton(mTableLimitTapBar_v[i], i == sTableLimitIndex);
        }
    }

    void Start()
    {
        // The repaint below recomputes people from sPlayerLimitIndex, so a stored index of 1
        // replaces this 5 with 8.
        people = 5;
        OnPlayerLimitTapBarState();
    }

    /// <summary>
    /// Performs the same cooldown check as Update.
    /// </summary>
    void CheckSearchButtonTime()
    {
        if (mNextShowSearchButtonTime > 0 && UnityEngine.Time.realtimeSinceStartup > mNextShowSearchButtonTime)
        {
            mNextShowSearchButtonTime = -1;
            mSearchBtn.enabled = true;
            mSearchBtn_v.enabled = true;
        }
    }

    /// <summary>
    /// Performs the same steps as OnSearchClickCallback.
    /// </summary>
    void OnClick()
    {
        mSearchBtn.enabled = false;
        mSearchBtn_v.enabled = false;
        mNextShowSearchButtonTime = UnityEngine.Time.realtimeSinceStartup + 1;

        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        RenteZo<LobbyManager>.GetInstance().TryQuickSeat(mGameId, sTableLimitIndex + 2, people, -1);

    }

    /// <summary>
    /// Performs the same steps as OnTableLimitTapBarClickCallback.
    /// </summary>
    void OnTableLimitClick(int index)
    {
        Debug.LogError("onClick:" + index);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        sTableLimitIndex = index;
        OnTableLimitTapBarState();
    }

    /// <summary>
    /// Produces the same tab appearance as UpdateTapBarButton.
    /// </summary>
    void SetTapBarButton(Button button, bool state)
    {
        Transform imageBg = button.transform.Find("Image");
        if (imageBg != null)
        {
            if (state)
            {
                imageBg.gameObject.SetActive(true);
            }
            else
            {
                imageBg.gameObject.SetActive(false);
            }
        }
        Transform textBg = button.transform.Find("Text");
        if (textBg != null)
        {
            if (state)
            {
                textBg.GetComponent<Text>().color = mTextChooseBlack;
            }
            else
            {
                textBg.GetComponent<Text>().color = mTextUnChooseWhite;
            }
        }
    }

    /// <summary>
    /// Performs the same steps as OnPlayerLimitTapBarClickCallback.
    /// </summary>
    void OnPlayerLimitClick(int index)
    {
        Debug.LogError("onClick:" + index);
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        sPlayerLimitIndex = index;
        OnPlayerLimitTapBarState();
    }

    void OnSearchClickCallback()
    {
        mSearchBtn.enabled = false;
        mSearchBtn_v.enabled = false;
        // realtimeSinceStartup ignores time scale; a click at 10.0 s re-enables the buttons on the
        // first Update after 11.0 s.
        mNextShowSearchButtonTime = UnityEngine.Time.realtimeSinceStartup + 1;

        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        // The table index is offset by 2: table index 1 with player index 1 sends
        // TryQuickSeat(mGameId, 3, 8, -1).
        RenteZo<LobbyManager>.GetInstance().TryQuickSeat(mGameId, sTableLimitIndex + 2, people, -1);
    }

    /// <summary>
    /// Performs the same steps as OnCloseButtonClickCallback.
    /// </summary>
    void OnCloseClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLOSE));

        UIManager.HidePage(UIManager.DA_DU_ZHUANG_SEAT_PAGE_PATH);
    }

    /// <summary>
    /// Resets only the player count; both static indices keep their values.
    /// </summary>
    void OnNullRes()
    {
        people = 5;
    }
}
