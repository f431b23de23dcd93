using UnityEngine;

/// <summary>
/// Page loading: a page is the prefab at a Resources path, put on the page stack under "DyUIRoot"
/// by AddPage and taken off by PopPage.
/// </summary>
public partial class UIManager
{
    public static string LOGO_PAGE = "Prefabs/UI/LogoPage";
    public static string DOWNLOAD_PAGE = "Prefabs/UI/DownloadPage";
    public static string LOGIN_PAGE = "Prefabs/UI/LoginPage";

    public static string LobbyPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/LobbyPageVertical";
            }
            return "Prefabs/UI/LobbyPage";
        }
    }

    /// <summary>
    /// Loads the prefab at path and pushes it as the top page. Every caller passes false for
    /// fromBundle: the pages come from Resources.
    /// </summary>
    public static GameObject ShowPage(string path, bool fromBundle)
    {
        return AddPage(Resources.Load(path) as GameObject);
    }

    /// <summary>
    /// Takes the page off the stack by the same name match as PopPage.
    /// </summary>
    public static void HidePage(string path)
    {
        PopPage(path);
    }

    /// <summary>
    /// Takes the page off the stack with the pages pushed over it (a state's page with the pages
    /// opened from it).
    /// </summary>
    public static void HidePageAndAbove(string path)
    {
        HidePagesFrom(listPages.FindIndex(page => page != null && (page.name.Equals(path) || path.EndsWith("/" + page.name))));
    }

    /// <summary>
    /// The number of pages on the stack; a state that counts them at its start closes the pages
    /// it opened with HidePagesFrom.
    /// </summary>
    public static int PageCount
    {
        get { return listPages.Count; }
    }

    /// <summary>
    /// Takes off the stack the page at index i and the pages over it; none for a negative index.
    /// </summary>
    public static void HidePagesFrom(int i)
    {
        while (i >= 0 && listPages.Count > i)
        {
            Object.Destroy(listPages[listPages.Count - 1]);
            listPages.RemoveAt(listPages.Count - 1);
        }
    }

    /// <summary>
    /// A page of one game; the game's name told which asset bundle held it, and Resources now
    /// holds them all.
    /// </summary>
    internal static GameObject baw(string path, string gameName)
    {
        return ShowPage(path, false);
    }

    /// <summary>
    /// The room page a lobby opens for a game type, or string.Empty for a type with none. The slot
    /// games share the slot lobby page, which lists them.
    /// </summary>
    public static string GetRoomPagePath(string gameType)
    {
        switch (gameType)
        {
            case "4":
                return RoomPagePath;
            case "5":
                return DominoRoomPagePath;
            case "6":
                return SevenPokerRoomPagePath;
            case "7":
            case "12":
            case "13":
                return NUMBERGAME_ROOM_PAGE_PATH;
            case "8":
                return DA_DU_ZHUANG_PAGE_PATH;
            case "9":
                return DA_DU_ZHUANG_Q_PAGE_PATH;
            case "10":
                return DA_DU_ZHUANG_A_DU_Q_PAGE_PATH;
            case "11":
                return SA_KONG_PAGE_PATH;
            case "14":
                return BIG2_PAGE_PATH;
            case "17":
            case "18":
            case "19":
            case "20":
            case "21":
            case "25":
                return EVROLIA_SETTING_PAGE_SLOTMACHINE;
            case "30":
                return GAME30_SETTING_PAGE_PATH;
            case "40":
                return GAME40_LOTTERYPAGE_PATH;
        }
        return string.Empty;
    }

    // The lobby's own profile page (the head in the lobby opens it).
    public static string ProfilePage_PATH = "Prefabs/UI/ProfilePage";

    /// <summary>
    /// The script of the room page GetRoomPagePath gives for a game type, or null; the lobby adds
    /// it to the page it opens.
    /// </summary>
    public static System.Type GetRoomPageScript(string gameType)
    {
        switch (gameType)
        {
            case "7":
            case "12":
            case "13":
                return typeof(UINumberGameRoomPage);
            case "8":
                return typeof(UIRoomBanderDaDuPage);
            case "9":
                return typeof(UIRoomBanderQPage);
            case "10":
                return typeof(UIRoomBanderADQPage);
            case "11":
                return typeof(UIRoomBanderSaKongPage);
            // Skin 11 shows the domino game's rooms in the point hall
            case "5":
                return LoginManager.IsSkin11 ? typeof(UIPointGameHallPage) : null;
        }
        // The slot games' page is the slot lobby
        return GetRoomPagePath(gameType) == EVROLIA_SETTING_PAGE_SLOTMACHINE ? typeof(UIRoomSlotMachine) : null;
    }
}
