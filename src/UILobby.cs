using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby: the player's name and coins, and the game carousel with an item per game the
/// server opened (named by its game type). Choosing a game opens its room page.
/// </summary>
public class UILobby : MonoBehaviour
{
    internal static UILobby Ins
    {
        get;
        private set;
    }

    [SerializeField]
    private Text mNameText;

    [SerializeField]
    private Text mCoinText;

    [SerializeField]
    private InfiniteLoopView mLoopView;

    protected virtual void Awake()
    {
        Ins = this;
        CreateGameItems();
    }

    protected virtual void OnDestroy()
    {
        if (Ins == this)
        {
            Ins = null;
        }
    }

    /// <summary>
    /// Puts an item per open game into the carousel before it starts and collects its items.
    /// </summary>
    protected void CreateGameItems()
    {
        int[] gameIds = RenteZo<LoginManager>.GetInstance().GetGameIds();
        if (gameIds == null || mLoopView == null)
        {
            return;
        }
        for (int i = 0; i < gameIds.Length; i++)
        {
            GameObject item = new GameObject(gameIds[i].ToString());
            item.transform.SetParent(mLoopView.transform);
            item.AddComponent<InfiniteLoopViewItem>();
        }
    }

    private void Update()
    {
        AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            mNameText.text = info.name;
            mCoinText.text = info.coin.ToString();
        }
    }

    /// <summary>
    /// Opens the room page of the chosen game; a game without one opens nothing.
    /// </summary>
    internal void LobbyGameGoto(string gameType)
    {
        string path = UIManager.GetRoomPagePath(gameType);
        if (!string.IsNullOrEmpty(path))
        {
            GameObject page = UIManager.ShowPage(path, false);
            // The room page's own script, as its prefab holds it.
            if (gameType == "4")
            {
                page.GetComponent<UIRoomPage>();
            }
            else if (gameType == "6")
            {
                RenteZo<Game6.Poker7Client>.GetInstance();
                page.GetComponent<UIRoomSevenPage>().Reset(gameType);
            }
            else if (gameType == "5" && !LoginManager.IsSkin11)
            {
                page.GetComponent<UIRoomDuominoPage>();
            }
            else if (gameType == "40")
            {
                page.GetComponent<UILotteryPage>().InitPage(gameType);
            }
            System.Type script = UIManager.GetRoomPageScript(gameType);
            if (page != null && script != null)
            {
                page.AddComponent(script);
                // The slot lobby shows its games' download states and asks for their players
                if (script == typeof(UIRoomSlotMachine))
                {
                    page.GetComponent<UIRoomSlotMachine>().RefrashSlitomachineRec();
                }
            }
            // The Big2 room page lists the rooms of its first room type
            else if (gameType == "14")
            {
                page.GetComponent<UIBig2RoomPage>().OpenRoomPage(gameType, 0);
            }
            // Five Joker's room page asks for the rooms of its first ratio
            else if (gameType == "30")
            {
                page.GetComponent<UIRoomFivePage>().RequestRoomDataSubs(gameType);
            }
            // The slot list's new five-dragon item opens the game's room page (UIRoomSlotMachine.OnSubGameToOpen
            // with "1017"); the lobby's item opens it over the slot lobby.
            if (gameType == "17" && CyveraConst.NewVersionFourDragon)
            {
                UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RoomPage).GetComponent<Game17New.UIRoomDragonNewPage>();
            }
            // With the new version off, the old five dragons' room form, which lists the same rooms.
            else if (gameType == "17")
            {
                CUIUtility.Instantiate(CUIUtility.FiveDragonRoomForm, CyveraConst.FiveDragonGameName).GetComponent<Game17New.UIRoomDragonNewPage>();
            }
        }
    }

    /// <summary>
    /// Closes the room page over the lobby, the top page when its home button is clicked.
    /// </summary>
    internal void BackToLobby()
    {
        UIManager.HidePage(UIManager.GetTopPageName());
    }

    // The lobby's buttons open the common pages by the paths UIManager names; the player's
    // head, name and coins stand in mPlayerInfo.

    [SerializeField]
    private UIPlayerInfo mPlayerInfo;

    [SerializeField]
    private Button mBankButton;

    [SerializeField]
    private Button mMailButton;

    [SerializeField]
    private Button mSettingButton;

    [SerializeField]
    private Button mJackpotButton;

    [SerializeField]
    private Button mQuickSeatButton;

    [SerializeField]
    private Button mBonusButton;

    [SerializeField]
    private Button mTutorialButton;

    [SerializeField]
    private Button mAnnouncementButton;

    [SerializeField]
    private Button mHistoryButton;

    // The broadcast marquee over the lobby: it plays the lines the server sends to every game ('0').
    [SerializeField]
    private UIBroadcastForVertical mBroadcast;

    /// <summary>
    /// The first lobby of the run asks for the advert the server has (LoginManager.isGetAdUrl).
    /// </summary>
    private void Start()
    {
        if (!LoginManager.isGetAdUrl)
        {
            RenteZo<LoginManager>.GetInstance().GetUrlAd();
        }
        mAnnouncementButton.onClick.AddListener(OpenAnnouncementPage);
        mBankButton.onClick.AddListener(OpenBankPage);
        mMailButton.onClick.AddListener(OpenMailPage);
        mSettingButton.onClick.AddListener(OpenSettingPage);
        mJackpotButton.onClick.AddListener(OpenJackpotPage);
        mQuickSeatButton.onClick.AddListener(OpenQuickSeatPage);
        mBonusButton.onClick.AddListener(OpenBonusPage);
        mTutorialButton.onClick.AddListener(OpenTutorialPage);
        mHistoryButton.onClick.AddListener(OpenHistoryPage);
        mBroadcast.mCurGameId = "0";
    }

    /// <summary>
    /// The cashier: the store for an account that plays with chips (UIManager.BankPagePath), else the
    /// bank of the build (GameHelper.OpenBankPage: the Gartaro page on the live app).
    /// </summary>
    internal void OpenBankPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        if (!RenteZo<LoginManager>.GetInstance().IsShowChips())
        {
            GameHelper.OpenBankPage(false);
        }
        else if (UIManager.ShowPage(UIManager.BankPagePath, false) is GameObject page)
        {
            page.GetComponent<UIStorePage>();
        }
    }

    internal void OpenMailPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.MailPagePath, false);
        if (page == null)
        {
            return;
        }
        if (LoginManager.IsVerticalMode)
        {
            page.GetComponent<UIMailPageForVertical>().InitMail();
        }
        else
        {
            page.GetComponent<UIMailPage>().OnRefreshMail();
        }
    }

    internal void OpenSettingPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.SettingPagePath, false);
        if (page != null)
        {
            page.GetComponent<UISettingPage>().InitSettingPage();
        }
    }

    internal void OpenJackpotPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.Jackpot_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIJackpotPage>().Open();
        }
    }

    /// <summary>
    /// The quick-seat picker of the Texas tables.
    /// </summary>
    internal void OpenQuickSeatPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.QuickSeatPage_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIQuickSeatPage>().OpenQuickSeatPage("4");
        }
    }

    internal void OpenBonusPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.BonusPage_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIBonusPage>();
        }
    }

    /// <summary>
    /// The player's Texas hands, asked of the server as the page opens.
    /// </summary>
    internal void OpenHistoryPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.History_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIHistoryPage>().openhistoryIn();
        }
    }

    internal void OpenTutorialPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.Tutorial_PATH, false);
        if (page != null)
        {
            page.GetComponent<UITutorialPage>().InitGameList();
        }
    }

    /// <summary>
    /// The server's rules; their Yes button comes back to the lobby.
    /// </summary>
    internal void OpenAnnouncementPage()
    {
        SoundManager.Instance.Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.AnnouncementPage_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIAnnouncementPage>().OnSet(null);
        }
    }

    // The room pages of the carousel (CenterViewPanel): the Texas, Domino, Seven Poker and number
    // games, and the slot games' lobby. The room kind is chosen on the room page.

    internal void OpenPage4(int roomType)
    {
        LobbyGameGoto("4");
    }

    internal void OpenPage5(int roomType)
    {
        LobbyGameGoto("5");
    }

    internal void OpenPage6(int roomType)
    {
        LobbyGameGoto("6");
    }

    internal void OpenPage7(int roomType)
    {
        LobbyGameGoto("7");
    }

    internal void OpenPage100()
    {
        UIManager.ShowPage(UIManager.EVROLIA_SETTING_PAGE_SLOTMACHINE, false);
    }
}
