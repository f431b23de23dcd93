/*
 * Keeps a static list of open UI pages and uses it as a stack. AddPage and AddChild instantiate a
 * prefab under the scene object DyUIRoot, sort its canvases above the current top page and append
 * it. PopPage and StackPopPage destroy and remove the first page whose name matches a path. Many
 * members are path properties that pick a Resources prefab path or a bare prefab name from
 * LoginManager flags such as IsVerticalMode. Scratch pages are found in a per-game table by adding
 * a flag offset to a ScratchPageName slot, then opened through baw or closed through StackPopPage,
 * and head icons come from a sprite atlas cached in headAtlas.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UIManager
{
    /// <summary>
    /// Returns the Game4 profile page: the Vertical variant under Prefabs/Game4 when
    /// LoginManager.IsVerticalMode is set, otherwise the shared UI prefab. The last path segment is
    /// the page name that PopPage matches against open pages.
    /// </summary>
    public static string Game4ProfilePagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/Game4ProfilePageForVertical";
            }
            return "Prefabs/UI/Game4ProfilePage";
        }
    }

    /// <summary>
    /// Chooses between the Special vertical message box and the UI one by IsVerticalMode.
    /// </summary>
    public static string MessageBoxPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/MessageBoxPageVertical";
            }
            return "Prefabs/UI/MessageBoxPage";
        }
    }

    /// <summary>
    /// Destroys and unlinks one page whose name equals path or is the last segment of path after a
    /// '/'. For example, "Prefabs/UI/TipsPage" removes a page named "TipsPage". The scan starts at
    /// index 0, so with duplicate names the oldest match goes, not the top page. A path with no
    /// match leaves the list as it is.
    /// </summary>
    public static void StackPopPage(string path)
    {
        Debug.LogError("Pop:" + path);
        int i = -1;
        for (int index = 0; index < listPages.Count; index++)
        {
            // Unity's == null is also true for a GameObject destroyed elsewhere, so stale entries
            // are skipped rather than read.
            if (listPages[index] != null)
            {
                if (listPages[index].name.Equals(path) || path.EndsWith("/" + listPages[index].name))
                {
                    i = index;
                    break;
                }
            }
        }
        if (i >= 0)
        {
            // Object.Destroy takes effect later in the frame, but the entry leaves listPages at
            // once, so GetTopPage and the sorting in AddPage already see the page below.
            Object.Destroy(listPages[i]);
            listPages.RemoveAt(i);
        }
    }

    /// <summary>
    /// The vertical layout lives under Prefabs/Game5/Vertical with a ForVertical suffix; the
    /// horizontal one sits directly in Prefabs/Game5.
    /// </summary>
    public static string GetGAME5BackPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game5/Vertical/Game5BackPageForVertical";
            }
            return "Prefabs/Game5/Game5BackPage";
        }
    }

    /// <summary>
    /// Same folder rule as GetGAME5BackPagePath, for the rules page. RULE_PAGE_PATH_G5 below names
    /// a different prefab.
    /// </summary>
    public static string GetGAME5RulePagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game5/Vertical/Game5RulesPageForVertical";
            }
            return "Prefabs/Game5/Game5RulesPage";
        }
    }

    /// <summary>
    /// Returns the last appended page, or null when the list is empty. The returned entry may be a
    /// destroyed object, which compares equal to null.
    /// </summary>
    public static GameObject GetTopPage()
    {
        GameObject tempObj = null;
        if (listPages.Count > 0)
        {
            tempObj = listPages[listPages.Count - 1];
        }

        return tempObj;
    }

    /// <summary>
    /// Chooses the Special vertical settings page or the UI one by IsVerticalMode.
    /// </summary>
    public static string SettingPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/SettingPageVertical";
            }
            return "Prefabs/UI/SettingPage";
        }
    }

    /// <summary>
    /// Resolves the scratch page path for the game and slot, then removes that page by name through
    /// StackPopPage. An unresolved path is the empty string, which matches no page with a non-empty
    /// name, so nothing is removed.
    /// </summary>
    internal static void ScratchPopPage(GameUtility.Game source, ScratchPageName name, int flag = 0)
    {
        string tempPrefabPath = GetScratchPagePath((int)source, name, flag);
        StackPopPage(tempPrefabPath);
    }

    /// <summary>
    /// Chooses the Special vertical send-mail page or the UI one by IsVerticalMode.
    /// </summary>
    public static string SendMailPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/SendMailPageVertical";
            }
            return "Prefabs/UI/SendMailPage";
        }
    }

    /// <summary>
    /// Returns the same two paths as Game4ProfilePagePath under the same condition.
    /// </summary>
    public static string Game4ProfilePagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/Game4ProfilePageForVertical";
            }
            return "Prefabs/UI/Game4ProfilePage";
        }
    }

    /// <summary>
    /// The horizontal result is Prefabs/RoomPage/RoomPage, not the Prefabs/UI/RoomPage held in
    /// ROOM_PAGE_PATH.
    /// </summary>
    public static string RoomPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/RoomPageVertical";
            }
            return "Prefabs/RoomPage/RoomPage";
        }
    }

    /// <summary>
    /// Returns the same paths as GetGAME5BackPagePath.
    /// </summary>
    public static string GetGAME5BackPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game5/Vertical/Game5BackPageForVertical";
            }
            return "Prefabs/Game5/Game5BackPage";
        }
    }

    /// <summary>
    /// The vertical name ends in ForVertical, not Vertical as most Special pages do.
    /// </summary>
    public static string TakeCoinPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/TakeCoinPageForVertical";
            }
            return "Prefabs/UI/TakeCoinPage";
        }
    }

    /// <summary>
    /// Store pages take priority over bank pages. The order of the checks decides the result: GetIsNewHuanpi()
    /// picks StorePage3 before IsHuanpiSkin() is read. IsBankRequireRule is checked only when IsShowChips() is false.
    /// </summary>
    public static string BankPagePath
    {
        get
        {
            if (RenteZo<LoginManager>.GetInstance().IsShowChips())
            {
                if (RenteZo<LoginManager>.GetInstance().GetIsNewHuanpi())
                {
                    return "Prefabs/Special/StorePage3";
                }
                if (RenteZo<LoginManager>.GetInstance().IsHuanpiSkin())
                {
                    return "Prefabs/Special/StorePage2";
                }
                return "Prefabs/Special/StorePage";
            }
            // Although the result is named Vertical, this branch depends on IsBankRequireRule, not
            // IsVerticalMode.
            if (LoginManager.IsBankRequireRule)
            {
                return "Prefabs/Special/BankPageVertical";
            }
            return "Prefabs/UI/BankPage";
        }
    }

    /// <summary>
    /// Finds the DICT_SCRATCHPAGE_CFG row whose cScratchPageType equals index and returns
    /// ArrayScratchPage[(int)scratch + flag]. Index 1017 with RulePage (2) and flag 0 gives slot 2,
    /// "UIGame17NewRulePage"; ExtraPage (4) with flag 2 gives slot 6, "UIGame17NewBigWinPage". An
    /// unknown type yields string.Empty. The loop does not stop at a match, so if two rows shared a
    /// type the later row would win.
    /// </summary>
    internal static string FindScratchPagePath(int index, ScratchPageName scratch, int flag = 0)
    {
        string returnValue = string.Empty;
        for (int i = 0; i < DICT_SCRATCHPAGE_CFG.Length; i++)
        {
            if (DICT_SCRATCHPAGE_CFG[i].cScratchPageType == index)
            {
                int tempIndex = (int)scratch + flag;
                // The range test turns a negative or overshooting slot into the empty result
                // instead of an IndexOutOfRangeException. For example, RecordPage (3) with flag 5
                // gives 8, past the seven-entry array.
                if (0 <= tempIndex && tempIndex < DICT_SCRATCHPAGE_CFG[i].ArrayScratchPage.Length)
                {
                    returnValue = DICT_SCRATCHPAGE_CFG[i].ArrayScratchPage[tempIndex];
                }
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Collects the head icon sprites from the cached atlas, in the order of the numbers in their
    /// names.
    /// </summary>
    public static Sprite[] GetHeadIcons()
    {
        // Loaded from Resources once and kept in the static headAtlas, which GetHeadIconSprites,
        // GetHeadIcon and GetHeadIconSprite share.
        if (headAtlas == null)
        {
            headAtlas = Resources.Load("SpriteAtlas/headAtlas") as UnityEngine.U2D.SpriteAtlas;
        }
        List<Sprite> spList = new List<Sprite>();
        Sprite sp;
        // Probes names actor_head_0 up to actor_head_(spriteCount-1) and skips any that are
        // missing, so the result is compacted. If the atlas holds actor_head_0, actor_head_1 and
        // actor_head_5, spriteCount is 3 and only two sprites come back; array positions need not
        // equal the numbers in the names.
        for (int i = 0; i < headAtlas.spriteCount; i++)
        {
            sp = headAtlas.GetSprite("actor_head_" + i);
            if (sp != null)
            {
                spList.Add(sp);
            }
        }
        // Copies into an exact-length array, which is empty rather than null when no names match.
        Sprite[] headIConList = new Sprite[spList.Count];
        for (int i = 0; i < spList.Count; i++)
        {
            headIConList[i] = spList[i];
        }
        return headIConList;
    }

    /// <summary>
    /// Chooses the Game5 chat page from the Vertical subfolder or from Prefabs/Game5 by
    /// IsVerticalMode.
    /// </summary>
    public static string GetGAME5ChatPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game5/Vertical/Game5ChatPageForVertical";
            }
            return "Prefabs/Game5/Game5ChatPage";
        }
    }

    /// <summary>
    /// Casts the raw game number to GameUtility.Game and defers to LoadScratchPage. It returns null
    /// when no scratch path is configured for that type and slot.
    /// </summary>
    internal static GameObject AddScratchPage(int type, ScratchPageName name, int flag = 0)
    {
        return LoadScratchPage((GameUtility.Game)type, name, flag);
    }

    /// <summary>
    /// Returns the same paths as RoomPagePath.
    /// </summary>
    public static string RoomPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/RoomPageVertical";
            }
            return "Prefabs/RoomPage/RoomPage";
        }
    }

    /// <summary>
    /// Only an exact name match counts here, unlike PopPage. A full path such as
    /// "Prefabs/UI/TipsPage" returns false for a page named "TipsPage", so callers pass the bare
    /// prefab name.
    /// </summary>
    public static bool IsHavePage(string pathname)
    {
        for (int index = 0; index < listPages.Count; index++)
        {
            if (listPages[index] != null && listPages[index].name.Equals(pathname))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Instantiates prefab, parents it to DyUIRoot, sorts its canvases above the top page and
    /// pushes it onto listPages. A null prefab logs an error and returns null. If DyUIRoot is not
    /// found, the new instance is still returned but is not parented, not activated here and not
    /// added to listPages, so the pop and lookup methods never see it.
    /// </summary>
    public static GameObject AddChild(GameObject prefab)
    {
        GameObject goReturn = null;

        GameObject goPrefab = prefab;
        if (goPrefab != null)
        {
            goReturn = Object.Instantiate(goPrefab);
            if (goReturn != null)
            {
                GameObject camera = GameObject.Find("Camera");
                GameObject uiRoot = GameObject.Find("DyUIRoot");
                if (uiRoot != null)
                {
                    // Object.Instantiate appends "(Clone)" to the name. Restoring the prefab name
                    // lets PopPage, IsHavePage and GetTopPageName find the page.
                    goReturn.name = prefab.name;
                    // SetParent keeps the world transform by default, so local position and scale
                    // are reset afterwards to put the page at the root's origin at unit scale.
                    goReturn.transform.SetParent(uiRoot.transform);
                    goReturn.transform.localPosition = Vector3.zero;
                    goReturn.transform.localScale = new Vector3(1f, 1f, 1f);
                    // The base order is 100 when no page is open, otherwise the absolute
                    // sortingOrder of the first Canvas found under the current top page.
                    int sortingOrderI32 = 100;
                    if (listPages.Count > 0)
                    {
                        if (listPages[listPages.Count - 1] != null)
                        {
                            Canvas temp1111Canvas = listPages[listPages.Count - 1].GetComponentInChildren<Canvas>();// last
                            if (temp1111Canvas != null)
                            {
                                // Mathf.Abs makes a negative order positive: a top page at -50
                                // gives base 50, so this page sorts at 52, below a page at 60.
                                sortingOrderI32 = Mathf.Abs(temp1111Canvas.sortingOrder);
                            }
                        }
                    }

                    Canvas[] canvasArray = goReturn.GetComponentsInChildren<Canvas>();
                    if (canvasArray != null)
                    {
                        for (int i = 0; i < canvasArray.Length; i++)
                        {
                            if (canvasArray[i] != null)
                            {
                                // The first two canvases found get base+2 and every later one gets
                                // base+3, so extra canvases draw above the first two. A top page
                                // at 102 gives this page 104, 104, 105 and so on; an empty stack
                                // gives 102, 102, 103.
                                if (i < 2)
                                {
                                    canvasArray[i].sortingOrder = sortingOrderI32 + 2;
                                }
                                else
                                {
                                    canvasArray[i].sortingOrder = sortingOrderI32 + 2 + 1;
                                }
                                // Every canvas gets the Camera component of the scene object named
                                // Camera, which canvases in Screen Space - Camera or World Space
                                // mode render through.
                                canvasArray[i].worldCamera = camera.GetComponent<Camera>();
                            }
                        }
                    }

                    // The page is pushed only after its canvases are set, so the top-page lookup
                    // above read the previous page, not this one.
                    listPages.Add(goReturn);
                    // If the prefab was saved inactive, its components' OnEnable run only here,
                    // after the page has been parented, sorted and listed.
                    goReturn.SetActive(true);
                }
                else
                {
                    Debug.LogError("UIRoot not found !!!!");
                }
            }
        }
        else
        {
            Debug.LogError("prefab not found !!!!");
        }
        return goReturn;
    }

    /// <summary>
    /// Builds the same CS_CMD_GAME_MESSAGE as SendGameMessage and sends it the same way.
    /// privatedata travels inside the body object, not at the top level of the JSON.
    /// </summary>
    public static void BroadcastGameMessage(ServerCmd cmd, string gameid, int subcmd, string privatedata)
    {
        ClientProto.CS_CMD_GAME_MESSAGE msg = new ClientProto.CS_CMD_GAME_MESSAGE();
        msg.cmd = (int)cmd;
        msg.gameid = gameid;
        msg.subcmd = subcmd;
        msg.body = new ClientProto.CS_CMD_GAME_MESSAGE_body();
        msg.body.privatedata = privatedata;
        string msgJson = JsonUtility.ToJson(msg);
        NetManager.Send(msgJson, false);
    }

    /// <summary>
    /// Same lookup and removal as StackPopPage. With duplicate names the oldest matching page is
    /// removed.
    /// </summary>
    public static void PopPage(string path)
    {
        Debug.LogError("Pop:" + path);
        int i = -1;
        for (int index = 0; index < listPages.Count; index++)
        {
            if (listPages[index] != null)
            {
                // The suffix test lets callers pass a full Resources path while pages keep only
                // their prefab name; the name must follow a '/' of the path, so that
                // "Prefabs/Special/SendMailPageVertical" does not match "MailPageVertical".
                if (listPages[index].name.Equals(path) || path.EndsWith("/" + listPages[index].name))
                {
                    i = index;
                    break;
                }
            }
        }
        if (i >= 0)
        {
            Object.Destroy(listPages[i]);
            listPages.RemoveAt(i);
        }
    }

    /// <summary>
    /// Typed wrapper over GetScratchPagePath that returns string.Empty when the game has no row or
    /// the slot is out of range.
    /// </summary>
    internal static string GetScratchPagePathByType(GameUtility.Game source, ScratchPageName name, int flag = 0)
    {
        return GetScratchPagePath((int)source, name, flag);
    }

    /// <summary>
    /// Chooses the Special vertical tips page or the UI one by IsVerticalMode.
    /// </summary>
    public static string TipsPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/TipsPageVertical";
            }
            return "Prefabs/UI/TipsPage";
        }
    }

    /// <summary>
    /// Returns the same paths as TakeCoinPagePath.
    /// </summary>
    public static string TakeCoinPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/TakeCoinPageForVertical";
            }
            return "Prefabs/UI/TakeCoinPage";
        }
    }

    /// <summary>
    /// Same resolution and removal as ScratchPopPage.
    /// </summary>
    internal static void ScratchClosePage(GameUtility.Game source, ScratchPageName name, int flag = 0)
    {
        string tempPrefabPath = GetScratchPagePath((int)source, name, flag);
        StackPopPage(tempPrefabPath);
    }

    /// <summary>
    /// Same as AddScratchPage: it casts the number and loads through LoadScratchPage.
    /// </summary>
    internal static GameObject OpenScratchPage(int type, ScratchPageName name, int flag = 0)
    {
        return LoadScratchPage((GameUtility.Game)type, name, flag);
    }

    /// <summary>
    /// Chooses the Special vertical mail page or the UI one by IsVerticalMode.
    /// </summary>
    public static string MailPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/MailPageVertical";
            }
            return "Prefabs/UI/MailPage";
        }
    }

    /// <summary>
    /// Name of the top page, or string.Empty when the list is empty or the top entry is null or
    /// destroyed. Since AddPage renames instances, this is the prefab name without "(Clone)".
    /// </summary>
    public static string GetPageName()
    {
        string name = string.Empty;
        if (listPages.Count > 0)
        {
            if (listPages[listPages.Count - 1] != null)
            {
                name = listPages[listPages.Count - 1].name;
            }
        }
        return name;
    }

    /// <summary>
    /// Same choice order as BankPagePath: the store variants come first, and the bank layout is
    /// chosen only when IsShowChips() is false.
    /// </summary>
    public static string BankPagePath2
    {
        get
        {
            if (RenteZo<LoginManager>.GetInstance().IsShowChips())
            {
                if (RenteZo<LoginManager>.GetInstance().GetIsNewHuanpi())
                {
                    return "Prefabs/Special/StorePage3";
                }
                if (RenteZo<LoginManager>.GetInstance().IsHuanpiSkin())
                {
                    return "Prefabs/Special/StorePage2";
                }
                return "Prefabs/Special/StorePage";
            }
            if (LoginManager.IsBankRequireRule)
            {
                return "Prefabs/Special/BankPageVertical";
            }
            return "Prefabs/UI/BankPage";
        }
    }

    /// <summary>
    /// Same lookup as FindScratchPagePath. This is the version that the scratch open, close, pop
    /// and resolve helpers call.
    /// </summary>
    internal static string GetScratchPagePath(int index, ScratchPageName scratch, int flag = 0)
    {
        string returnValue = string.Empty;
        for (int i = 0; i < DICT_SCRATCHPAGE_CFG.Length; i++)
        {
            if (DICT_SCRATCHPAGE_CFG[i].cScratchPageType == index)
            {
                int tempIndex = (int)scratch + flag;
                if (0 <= tempIndex && tempIndex < DICT_SCRATCHPAGE_CFG[i].ArrayScratchPage.Length)
                {
                    returnValue = DICT_SCRATCHPAGE_CFG[i].ArrayScratchPage[tempIndex];
                }
            }
        }
        return returnValue;
    }

    /// <summary>
    /// The vertical card-check page sits in the Game4 Vertical folder, the horizontal one in
    /// Prefabs/UI.
    /// </summary>
    public static string CheckCardPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/CheckCardPageForVertical";
            }
            return "Prefabs/UI/CheckCardPage";
        }
    }

    /// <summary>
    /// IsSkin11 is checked before IsVerticalMode, so that skin gets
    /// PointGame.UGUIHelper.S_ROOMPAGE_POINTGAME in both orientations.
    /// </summary>
    public static string DominoRoomPagePath
    {
        get
        {
            if (LoginManager.IsSkin11)
            {
                return PointGame.UGUIHelper.S_ROOMPAGE_POINTGAME;
            }
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/DuominoRoomPageVertical";
            }
            return "Prefabs/RoomPage/DuominoRoomPage";
        }
    }

    /// <summary>
    /// Same atlas load and name probing as GetHeadIcons.
    /// </summary>
    public static Sprite[] GetHeadIconSprites()
    {
        if (headAtlas == null)
        {
            headAtlas = Resources.Load("SpriteAtlas/headAtlas") as UnityEngine.U2D.SpriteAtlas;
        }

        List<Sprite> spList = new List<Sprite>();
        Sprite sp;
        for (int i = 0; i < headAtlas.spriteCount; i++)
        {
            sp = headAtlas.GetSprite("actor_head_" + i);
            if (sp != null)
            {
                spList.Add(sp);
            }
        }
        Sprite[] headIConList = new Sprite[spList.Count];
        for (int i = 0; i < spList.Count; i++)
        {
            headIConList[i] = spList[i];
        }
        return headIConList;
    }

    /// <summary>
    /// Same exact-name test as IsHavePage.
    /// </summary>
    public static bool IsExistPage(string pageName)
    {
        for (int index = 0; index < listPages.Count; index++)
        {
            if (listPages[index] != null && listPages[index].name.Equals(pageName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Builds a game message and serializes it with JsonUtility, which writes only the serializable
    /// fields. It then hands the JSON to NetManager.Send with false as the second argument. The cmd value is
    /// sent as its integer enum value.
    /// </summary>
    public static void SendGameMessage(ServerCmd cmd, string gameid, int subcmd, string privatedata)
    {
        ClientProto.CS_CMD_GAME_MESSAGE msg = new ClientProto.CS_CMD_GAME_MESSAGE();
        msg.cmd = (int)cmd;
        msg.gameid = gameid;
        msg.subcmd = subcmd;
        msg.body = new ClientProto.CS_CMD_GAME_MESSAGE_body();
        msg.body.privatedata = privatedata;
        string msgJson = JsonUtility.ToJson(msg);
        NetManager.Send(msgJson, false);
    }

    /// <summary>
    /// Chooses the Game4 chat page from the Game4 Vertical folder or from Prefabs/UI by
    /// IsVerticalMode.
    /// </summary>
    public static string GetGAME4ChatPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/Game4ChatPageForVertical";
            }
            return "Prefabs/UI/Game4ChatPage";
        }
    }

    /// <summary>
    /// Same folder rule as GetGAME4ChatPagePath, for the back page.
    /// </summary>
    public static string GetGAME4BackPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/Game4BackPageForVertical";
            }
            return "Prefabs/UI/Game4BackPage";
        }
    }

    /// <summary>
    /// Returns the atlas sprite named actor_head_ plus index; index 7 asks for "actor_head_7".
    /// SpriteAtlas.GetSprite returns null when no sprite has that name and gives a clone on each
    /// call.
    /// </summary>
    public static Sprite GetHeadIcon(int index)
    {
        if (headAtlas == null)
        {
            Object loadObj = Resources.Load("SpriteAtlas/headAtlas");
            headAtlas = loadObj as UnityEngine.U2D.SpriteAtlas;
        }
        return headAtlas.GetSprite("actor_head_" + index);
    }

    /// <summary>
    /// Chooses the bank record page by IsVerticalMode; the vertical path equals
    /// BankRecord_PATH_Vertical.
    /// </summary>
    public static string RecordPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/BankRecordPageVertical";
            }
            return "Prefabs/UI/BankRecordPage";
        }
    }

    /// <summary>
    /// Returns the same paths as GetGAME5ChatPagePath.
    /// </summary>
    public static string GetGAME5ChatPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game5/Vertical/Game5ChatPageForVertical";
            }
            return "Prefabs/Game5/Game5ChatPage";
        }
    }

    /// <summary>
    /// Returns the same paths as SendMailPagePath.
    /// </summary>
    public static string SendMailPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/SendMailPageVertical";
            }
            return "Prefabs/UI/SendMailPage";
        }
    }

    /// <summary>
    /// Despite the GAME5 name, both results come from the shared Special and UI folders, not
    /// Prefabs/Game5, and differ from ProfilePagePath_G5.
    /// </summary>
    public static string GetGAME5ProfilePagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/ProfilePageVertical";
            }
            return "Prefabs/UI/ProfilePage";
        }
    }

    /// <summary>
    /// Returns the same paths as SettingPagePath.
    /// </summary>
    public static string SettingPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/SettingPageVertical";
            }
            return "Prefabs/UI/SettingPage";
        }
    }

    /// <summary>
    /// Same lookup as GetHeadIcon, sharing the cached atlas.
    /// </summary>
    public static Sprite GetHeadIconSprite(int index)
    {
        if (headAtlas == null)
        {
            Object loadObj = Resources.Load("SpriteAtlas/headAtlas");
            headAtlas = loadObj as UnityEngine.U2D.SpriteAtlas;
        }
        return headAtlas.GetSprite("actor_head_" + index);
    }

    /// <summary>
    /// Switches on IsBankRequireRule rather than IsVerticalMode, and unlike BankPagePath it never
    /// returns a store page.
    /// </summary>
    public static string BankPage2Path
    {
        get
        {
            if (LoginManager.IsBankRequireRule)
            {
                return "Prefabs/Special/BankPage_gartaroVertical";
            }
            return "Prefabs/UI/BankPage_gartaro";
        }
    }

    /// <summary>
    /// Returns the same paths as GetGAME4ChatPagePath.
    /// </summary>
    public static string GetGAME4ChatPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/Game4ChatPageForVertical";
            }
            return "Prefabs/UI/Game4ChatPage";
        }
    }

    /// <summary>
    /// Same order as DominoRoomPagePath: IsSkin11 first, then IsVerticalMode.
    /// </summary>
    public static string DominoRoomPagePath2
    {
        get
        {
            if (LoginManager.IsSkin11)
            {
                return PointGame.UGUIHelper.S_ROOMPAGE_POINTGAME;
            }
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/DuominoRoomPageVertical";
            }
            return "Prefabs/RoomPage/DuominoRoomPage";
        }
    }

    /// <summary>
    /// Same as GetTopPage: the last entry, or null on an empty list.
    /// </summary>
    public static GameObject FindTopPage()
    {
        GameObject tempObj = null;
        if (listPages.Count > 0)
        {
            tempObj = listPages[listPages.Count - 1];
        }

        return tempObj;
    }

    /// <summary>
    /// Returns the same paths as MailPagePath.
    /// </summary>
    public static string MailPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/MailPageVertical";
            }
            return "Prefabs/UI/MailPage";
        }
    }

    /// <summary>
    /// Returns bare prefab names with no folder. A bare name matches IsHavePage and IsExistPage
    /// directly, while the folder paths from most properties match only through PopPage's suffix
    /// test.
    /// </summary>
    public static string SevenPokerRoomPagePath
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "SevenPokerRootVertical";
            }
            return "SevenPokerRoomPage";
        }
    }

    /// <summary>
    /// Returns the same paths as GetGAME4BackPagePath.
    /// </summary>
    public static string GetGAME4BackPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/Game4BackPageForVertical";
            }
            return "Prefabs/UI/Game4BackPage";
        }
    }

    /// <summary>
    /// Resolves the prefab for this game's scratch slot and, when one exists, passes it to baw with
    /// the game's enum name as the second argument. An empty path returns null without calling baw.
    /// </summary>
    internal static GameObject LoadScratchPage(GameUtility.Game source, ScratchPageName name, int flag = 0)
    {
        string tempPrefabPath = GetScratchPagePath((int)source, name, flag);
        if (string.IsNullOrEmpty(tempPrefabPath))
        {
            return null;
        }
        // source.ToString() gives the enum member name, or the number as text when the value is
        // not a named member, as can happen after the int cast in AddScratchPage.
        return baw(tempPrefabPath, source.ToString());
    }

    /// <summary>
    /// Another name for GetScratchPagePathByType.
    /// </summary>
    internal static string ResolveScratchPagePath(GameUtility.Game source, ScratchPageName name, int flag = 0)
    {
        return GetScratchPagePath((int)source, name, flag);
    }

    /// <summary>
    /// Returns the same paths as GetGAME5RulePagePath.
    /// </summary>
    public static string GetGAME5RulePagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game5/Vertical/Game5RulesPageForVertical";
            }
            return "Prefabs/Game5/Game5RulesPage";
        }
    }

    /// <summary>
    /// Returns the same paths as TipsPagePath.
    /// </summary>
    public static string TipsPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/TipsPageVertical";
            }
            return "Prefabs/UI/TipsPage";
        }
    }

    /// <summary>
    /// Returns the same paths as BankPage2Path.
    /// </summary>
    public static string BankPage2Path2
    {
        get
        {
            if (LoginManager.IsBankRequireRule)
            {
                return "Prefabs/Special/BankPage_gartaroVertical";
            }
            return "Prefabs/UI/BankPage_gartaro";
        }
    }

    /// <summary>
    /// Returns the same paths as GetGAME5ProfilePagePath.
    /// </summary>
    public static string GetGAME5ProfilePagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/ProfilePageVertical";
            }
            return "Prefabs/UI/ProfilePage";
        }
    }

    #region UI路径管理
    /// <summary>
    /// Fixed Resources paths for pages with a single layout. They are public static and not
    /// readonly, so other code can reassign them at runtime.
    /// </summary>
    public static string REGISTER_PAGE_PATH = "Prefabs/UI/RegisterPage";
    public static string CONFIRM_PAGE_PATH = "Prefabs/UI/Game4ConfirmPage";
    public static string ROOM_PAGE_PATH = "Prefabs/UI/RoomPage";
    public static string INPUT_NAME_PAGE_PATH = "Prefabs/UI/InputNamePage";

    public static string NetTipsPage_PATH = "Prefabs/UI/NetTipsPage";
    public static string WaitTipsPage_PATH = "Prefabs/UI/waitTipsPage";

    public static string Tutorial_PATH = "Prefabs/UI/TutorialPage";

    public static string BonusPage_PATH = "Prefabs/UI/BonusPage";
    public static string AnnouncementPage_PATH = "Prefabs/UI/AnnouncementPage";
    public static string History_PATH = "Prefabs/UI/HistoryPage";
    public static string Jackpot_PATH = "Prefabs/UI/JackpotPage";

    public static string Jackpot4_PATH = "Prefabs/UI/Game4JackpotPage";

    public static string Result4_PATH = "Prefabs/UI/Game4ResultPage";
    public static string TopTips4_PATH = "Prefabs/UI/Game4TopTipsPage";

    public static string WinJackpotPage_PATH = "Prefabs/UI/WinJackpotPage";
    public static string QuickSeatPage_PATH = "Prefabs/UI/QuickSeatPage";
    public static string UrlAdsPage_PATH = "Prefabs/UI/urlAdsPage";
    public static string NotificationTopTipsPage_PATH = "Prefabs/UI/NotificationTopTipsPage";

    //竖排银行界面
    public static string BankPage_PATH_Vertical = "Prefabs/Special/BankPageVertical";
    public static string BankRecord_PATH_Vertical = "Prefabs/Special/BankRecordPageVertical";

    /// <summary>
    /// Open pages in opening order; the last element is the top page. AddPage and AddChild append
    /// to it, PopPage and StackPopPage remove from it, and the top-page getters read its end.
    /// Because the list is static, an entry outlives its object if that object is destroyed another
    /// way; such entries compare equal to null and are skipped by the name lookups.
    /// </summary>
    static private List<GameObject> listPages = new List<GameObject>();
    static private Dictionary<int, Sprite> dicSpriteMask = new Dictionary<int, Sprite>();

    public static string CONFIRM_PAGE_PATH_G5 = "Prefabs/Game5/Game5ConfirmPage";
    public static string JACKPOT_PAGE_PATH_G5 = "Prefabs/Game5/Game5JackpotPage";
    public static string ProfilePagePath_G5 = "Prefabs/Game5/Game5ProfilePage";
    public static string Top_Tips_PATH_G5 = "Prefabs/Game5/Game5TopTipsPage";
    public static string RULE_PAGE_PATH_G5 = "Prefabs/Game5/Game5RulesPage2";
    public static string HISTORY_PAGE_PATH_G5 = "Prefabs/Game5/Game5HistoryPage";
    public static string WIN_JACKPOT_PAGE_PATH_G5 = "Prefabs/Game5/Game5WinJackpotPage";

    //数字类游戏房间
    public static string NUMBERGAME_ROOM_PAGE_PATH = "NumberGameRoomPage";
    /// <summary>
    /// Cache for the head icon atlas, filled on first use by the head icon getters. It is public,
    /// so other code can also set or clear it.
    /// </summary>
    public static UnityEngine.U2D.SpriteAtlas headAtlas = null;

    /// <summary>
    /// These fields and the ones after them hold bare prefab names with no folder.
    /// </summary>
    public static string DA_DU_ZHUANG_PAGE_PATH = "BandarDaDuRoomPage";
    public static string DA_DU_ZHUANG_SEAT_PAGE_PATH = "BandarSeat";
    public static string DA_DU_ZHUANG_BUY_PAGE_PATH = "BandarBuy";
    public static string DA_DU_ZHUANG_RULE_PAGE_PATH = "BandarRules";
    public static string DA_DU_ZHUANG_HISTORY_PAGE_PATH = "BandarHistor";
    public static string DA_DU_ZHUANG_STAKES_PAGE_PATH = "BandarStakes";
    public static string DA_DU_ZHUANG_TIP_PAGE_PATH = "BandarTip";
    public static string DA_DU_ZHUANG_TIPS_PAGE_PATH = "BandarTipsPage";

    public static string DA_DU_ZHUANG_Q_PAGE_PATH = "BandarQRoomPage";
    public static string DA_DU_ZHUANG_Q_SEAT_PAGE_PATH = "BandarQSeat";
    public static string DA_DU_ZHUANG_Q_BUY_PAGE_PATH = "BandarQBuy";
    public static string DA_DU_ZHUANG_Q_RULE_PAGE_PATH = "BandarQRules";
    public static string DA_DU_ZHUANG_Q_HISTORY_PAGE_PATH = "BandarQHistor";
    public static string DA_DU_ZHUANG_Q_STAKES_PAGE_PATH = "BandarQStakes";
    public static string DA_DU_ZHUANG_Q_TIP_PAGE_PATH = "BandarQTip";

    public static string DA_DU_ZHUANG_A_DU_Q_PAGE_PATH = "BandarADuQRoomPage";
    public static string DA_DU_ZHUANG_A_DU_Q_SEAT_PAGE_PATH = "BandarADuQSeat";
    public static string DA_DU_ZHUANG_A_DU_Q_BUY_PAGE_PATH = "BandarADuQBuy";
    public static string DA_DU_ZHUANG_A_DU_Q_RULE_PAGE_PATH = "BandarADuQRules";
    public static string DA_DU_ZHUANG_A_DU_Q_HISTORY_PAGE_PATH = "BandarADuQHistor";
    public static string DA_DU_ZHUANG_A_DU_Q_STAKES_PAGE_PATH = "BandarADuQStakes";
    public static string DA_DU_ZHUANG_A_DU_Q_TIP_PAGE_PATH = "BandarADuQTip";

    public static string SA_KONG_PAGE_PATH = "BandarSaKongRoomPage";
    public static string SA_KONG_SEAT_PAGE_PATH = "SaKongSeat";
    public static string SA_KONG_BUY_PAGE_PATH = "SaKongBuy";
    public static string SA_KONG_RULE_PAGE_PATH = "SaKongRules";
    public static string SA_KONG_HISTORY_PAGE_PATH = "SaKongHistor";
    public static string SA_KONG_STAKES_PAGE_PATH = "SaKongStakes";
    public static string SA_KONG_TIP_PAGE_PATH = "SaKongTip";

    public static string BIG2_PAGE_PATH = "Big2RoomPage";
    public static string BIG2_SEAT_PATH = "Big2Seat";
    public static string GAME14_SETTING_PAGE_PATH = "Game14Options";
    public static string GAME14_PROFILE_PAGE_PATH = "Game14ProfilePage";
    public static string GAME14_RULE_PAGE_PATH = "Game14Rule";
    public static string GAME14_CHAT_PAGE_PATH = "Game14ChatPage";
    public static string GAME14_HISTORY_PAGE_PATH = "Game14HistoryPage";
    public static string GAME14_BUY_PAGE_PATH = "Game14Buy";
    public static string GAME14_RESULT_PAGE_PATH = "Game14Result";

    /// <summary>
    /// Unlike the bare names around it, this one is a full Resources path.
    /// </summary>
    internal static readonly string EVROLIA_SETTING_PAGE_SLOTMACHINE = "Prefabs/Special/UIRoomSlotMachineInLobby";

    internal static readonly string EVROLIA_SETTING_PAGE_PATH = "UIRoomFiveDragonForVertical";
    internal static readonly string EVROLIA_RULE_PAGE_PATH = "UIGame17RulePage";
    internal static readonly string EVROLIA_CHOICEDRAGON_PAGE_PATH = "UIGame17ChoiceDragonPage";
    internal static readonly string EVROLIA_GAMBLE_PAGE_PATH = "UIGame17GamblePage";
    internal static readonly string EVROLIA_RECORD_PAGE_PATH = "UIGame17RecordPage";
    internal static readonly string GAME18_SETTING_PAGE_PATH = "UIRoomCashCoveForVertical";
    internal static readonly string GAME18_RULE_PAGE_PATH = "UIGame18RulePage";
    internal static readonly string GAME18_RECORD_PAGE_PATH = "UIGame18RecordPage";
    internal static readonly string SOLRILOR_SETTING_PAGE_PATH = "UIRoomSuperDragonForVertical";
    internal static readonly string SOLRILOR_RULE_PAGE_PATH = "UIGame19RulePage";
    internal static readonly string SOLRILOR_RECORD_PAGE_PATH = "UIGame19RecordPage";
    internal static readonly string GAME20_SETTING_PAGE_PATH = "UIRoomSuperDragonDeluxeForVertical";
    internal static readonly string GAME20_RULE_PAGE_PATH = "UIGame20RulePage";
    internal static readonly string GAME20_RECORD_PAGE_PATH = "UIGame20RecordPage";
    internal static readonly string GAME21_SETTING_PAGE_PATH = "UIRoomBirdsPartyForVertical";
    internal static readonly string GAME21_RULE_PAGE_PATH = "UIGame21RulePage";
    internal static readonly string GAME21_RECORD_PAGE_PATH = "UIGame21RecordPage";
    internal static readonly string GAME25_SETTING_PAGE_PATH = "Game25Page";
    internal static readonly string GAME25_RULE_PAGE_PATH = "UIGame25Rule";
    internal static readonly string GAME25_RECORD_PAGE_PATH = "UIGame25RecordPage";
    public static string GAME30_SETTING_PAGE_PATH = "FiveJokerRoomPage";
    public static string GAME30_GAMBLE_PAGE_PATH = "FiveJokerGamble";
    public static string GAME30_HISTROY_PAGE_PATH = "FivejokerRoomHistroyPage";
    public static string GAME30_RECORD_PAGE_PATH = "UIGame30RecordPage";
    public static string GAME30_RULE_PAGE_PATH = "UIGame30Rule";

    public static string GAME40_LOTTERYPAGE_PATH = "LotteryPage";
    public static string GAME40_BETLIST_PATH = "LotteryBetList";
    public static string GAME40_SENDBET_PATH = "LotterySendBet";
    public static string GAME40_GAMEGUIDE_PATH = "LotteryGameGuide";
    public static string GAME40_NUMBAR_PATH = "LotteryNumbar";
    public static string GAME40_NUMBARDATA_PATH = "LotteryNumbarData";
    public static string GAME40_NUMBARDETAILS_PATH = "LotteryNumbarDetails";
    public static string GAME40_TRANSACTION_PATH = "LotteryTransction";
    public static string GAME40_SETTING_PATH = "SettingGame40Page";

    /// <summary>
    /// Scratch page table. Each row maps a game number in cScratchPageType to page names indexed by
    /// ScratchPageName plus flag. The single row covers game 1017 with seven slots, so ExtraPage
    /// (4) can take flag 0, 1 or 2 to reach slots 4 to 6.
    /// </summary>
    private static ScratchPageCFG[] DICT_SCRATCHPAGE_CFG = new ScratchPageCFG[]{
        new ScratchPageCFG(){cScratchPageType = 1017, ArrayScratchPage = new string[]{"Game17Root","UIRoomFiveDragonNewForVertical","UIGame17NewRulePage","UIGame17NewRecordPage","UIGame17NewChoiceDragonPage","UIGame17NewGamblePage","UIGame17NewBigWinPage"}}
    };
    #endregion

    /// <summary>
    /// Same instantiation, sorting and push as AddChild. Opening pages in a row raises the base by
    /// two each time: with the first canvas of each page at base+2, an empty stack gives 102, then
    /// 104, then 106.
    /// </summary>
    public static GameObject AddPage(GameObject prefab)
    {
        GameObject goReturn = null;
        GameObject goPrefab = prefab;

        if (goPrefab != null)
        {
            goReturn = Object.Instantiate(goPrefab);
            if (goReturn != null)
            {
                GameObject camera = GameObject.Find("Camera");
                GameObject uiRoot = GameObject.Find("DyUIRoot");
                if (uiRoot != null)
                {
                    goReturn.name = prefab.name;
                    goReturn.transform.SetParent(uiRoot.transform);
                    goReturn.transform.localPosition = Vector3.zero;
                    goReturn.transform.localScale = new Vector3(1f, 1f, 1f);

                    int sortingOrderI32 = 100;
                    if (listPages.Count > 0)
                    {
                        if (listPages[listPages.Count - 1] != null)
                        {
                            Canvas temp1111Canvas = listPages[listPages.Count - 1].GetComponentInChildren<Canvas>();// last
                            if (temp1111Canvas != null)
                            {
                                sortingOrderI32 = Mathf.Abs(temp1111Canvas.sortingOrder);
                            }
                        }
                    }

                    Canvas[] canvasArray = goReturn.GetComponentsInChildren<Canvas>();
                    if (canvasArray != null)
                    {
                        for (int i = 0; i < canvasArray.Length; i++)
                        {
                            if (canvasArray[i] != null)
                            {
                                if (i < 2)
                                {
                                    canvasArray[i].sortingOrder = sortingOrderI32 + 2;
                                }
                                else
                                {
                                    canvasArray[i].sortingOrder = sortingOrderI32 + 2 + 1;
                                }
                                canvasArray[i].worldCamera = camera.GetComponent<Camera>();
                            }
                        }
                    }

                    listPages.Add(goReturn);
                    goReturn.SetActive(true);
                }
                else
                {
                    Debug.LogError("UIRoot not found !!!!");
                }
            }
        }
        else
        {
            Debug.LogError("prefab not found !!!!");
        }
        return goReturn;
    }

    // 竖屏7位扑克房间
    public static string SevenPokerRoomPagePath2
    {
        // Same choice as SevenPokerRoomPagePath.
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "SevenPokerRootVertical";
            }
            return "SevenPokerRoomPage";
        }
    }

    /// <summary>
    /// Returns the same paths as MessageBoxPagePath.
    /// </summary>
    public static string MessageBoxPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/MessageBoxPageVertical";
            }
            return "Prefabs/UI/MessageBoxPage";
        }
    }

    /// <summary>
    /// Returns the same paths as RecordPagePath.
    /// </summary>
    public static string RecordPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Special/BankRecordPageVertical";
            }
            return "Prefabs/UI/BankRecordPage";
        }
    }

    /// <summary>
    /// Returns the same paths as CheckCardPagePath.
    /// </summary>
    public static string CheckCardPagePath2
    {
        get
        {
            if (LoginManager.IsVerticalMode)
            {
                return "Prefabs/Game4/Vertical/CheckCardPageForVertical";
            }
            return "Prefabs/UI/CheckCardPage";
        }
    }

    /// <summary>
    /// Same path resolution, empty-path null return and baw call as LoadScratchPage.
    /// </summary>
    internal static GameObject ShowScratchPage(GameUtility.Game source, ScratchPageName name, int flag = 0)
    {
        string tempPrefabPath = GetScratchPagePath((int)source, name, flag);
        if (string.IsNullOrEmpty(tempPrefabPath))
        {
            return null;
        }
        return baw(tempPrefabPath, source.ToString());
    }

    /// <summary>
    /// Same as GetPageName: the top page's name, or string.Empty.
    /// </summary>
    public static string GetTopPageName()
    {
        string name = string.Empty;
        if (listPages.Count > 0)
        {
            if (listPages[listPages.Count - 1] != null)
            {
                name = listPages[listPages.Count - 1].name;
            }
        }
        return name;
    }

    /// <summary>
    /// One row of DICT_SCRATCHPAGE_CFG. cScratchPageType is compared with the GameUtility.Game
    /// value cast to int, and ArrayScratchPage holds page names by slot.
    /// </summary>
    private class ScratchPageCFG
    {
        internal int cScratchPageType;
        internal string[] ArrayScratchPage;
    }

    /// <summary>
    /// Base slot of each page kind in ArrayScratchPage. The scratch helpers add their flag argument
    /// to it, so RecordPage with flag 1 reads slot 4.
    /// </summary>
    internal enum ScratchPageName
    {
        RootPage = 0,
        RoomPage = 1,
        RulePage = 2,
        RecordPage = 3,
        ExtraPage = 4
    }
}
