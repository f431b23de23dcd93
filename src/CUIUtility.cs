using UnityEngine;

/// <summary>
/// The slot lobby's forms: a form is a page of UIManager, opened and closed by its path.
/// </summary>
internal static class CUIUtility
{
    internal enum EFormCategory
    {
        RoomPage,
    }

    internal static readonly string FiveDragonRoomForm = UIManager.EVROLIA_SETTING_PAGE_PATH;
    internal static readonly string CashCoveRoomForm = UIManager.GAME18_SETTING_PAGE_PATH;
    internal static readonly string SuperDragonRoomForm = UIManager.SOLRILOR_SETTING_PAGE_PATH;
    internal static readonly string SuperDragonDeluxeRoomForm = UIManager.GAME20_SETTING_PAGE_PATH;
    internal static readonly string BirdPartyRoomForm = UIManager.GAME21_SETTING_PAGE_PATH;
    internal static readonly string NostrumGemsRoomForm = UIManager.GAME25_SETTING_PAGE_PATH;
    internal static readonly string SlotMachineLoadingForm = UIManager.WaitTipsPage_PATH;

    /// <summary>
    /// Opens the form's page and names it.
    /// </summary>
    internal static GameObject Instantiate(string form, string name)
    {
        GameObject go = UIManager.ShowPage(form, false);
        if (go != null)
        {
            go.name = name;
            // A slot game's room page holds its page script, as its prefab does
            if (RoomPageScripts.ContainsKey(form))
            {
                go.AddComponent(RoomPageScripts[form]);
            }
        }
        return go;
    }

    private static readonly System.Collections.Generic.Dictionary<string, System.Type> RoomPageScripts = new System.Collections.Generic.Dictionary<string, System.Type>
    {
        { FiveDragonRoomForm, typeof(Game17New.UIRoomDragonNewPage) },
        { UIManager.GetScratchPagePath((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RoomPage), typeof(Game17New.UIRoomDragonNewPage) },
        { CashCoveRoomForm, typeof(Game18.UIRoomCashCovePage) },
        { SuperDragonRoomForm, typeof(Solrilor.UIRoomSuperDragonPage) },
        { SuperDragonDeluxeRoomForm, typeof(Game20.UIRoomSDDeluxePage) },
        { BirdPartyRoomForm, typeof(Game21.UIRoomBirdsPartyPage) },
        { NostrumGemsRoomForm, typeof(UIRoom25Page) },
    };

    internal static void CloseForm(string form)
    {
        UIManager.HidePage(form);
    }

    /// <summary>
    /// The open page of the form, or null.
    /// </summary>
    internal static GameObject GetForm(string form, bool create)
    {
        GameObject go = GameObject.Find("DyUIRoot/" + form.Substring(form.LastIndexOf('/') + 1));
        return go == null && create ? UIManager.ShowPage(form, false) : go;
    }

    /// <summary>
    /// The room page of a game id, as the lobby's list names it.
    /// </summary>
    internal static string GetFormName(int gameId, EFormCategory category, int index)
    {
        // The new versions (1017) have their room pages in UIManager's scratch table
        string scratch = UIManager.GetScratchPagePath(gameId, UIManager.ScratchPageName.RoomPage, index);
        return string.IsNullOrEmpty(scratch) ? UIManager.GetRoomPagePath(gameId.ToString()) : scratch;
    }

    internal static string GetMainCanvasFormName()
    {
        return UIManager.RecordPagePath;
    }

    internal static string GetMainFormName()
    {
        return UIManager.TipsPagePath;
    }
}
