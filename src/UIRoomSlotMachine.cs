/*
 * Slot-machine room screen, shown in a horizontal and a vertical layout that are kept in step.
 * Awake registers the singleton and prunes each tile array by the version flags, and Start wires
 * the buttons and scroll views. Update then polls LobbyManager for game status until the
 * GAME_SERVER_SIGN_IN_INFO handler fills _slotGameList, which drives each tile's player display. A
 * click routes the game id to a page opener: it first checks for a pending download, then reuses
 * or instantiates that game's form, and on success hides the lists and stops polling. ClearPages
 * and OnDestroy close the forms and undo the listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ClientProto;
using Evrolia;
/// <summary>
/// 老虎机房间界面首页
/// </summary>
internal sealed class UIRoomSlotMachine : MonoBehaviour
{

    #region object's parameters
    /// <summary>
    /// Horizontal-layout references; each has a vertical twin below, and most methods handle both
    /// sets the same way, skipping either one when it is null.
    /// </summary>
    [Header("Horizontal")]
    [SerializeField]
    Button m_CloseButton,m_BankButton;
    [SerializeField]
    GameObject m_GameListRoot;
    [SerializeField]
    Evrolia.ViewForDragons m_DragonScroll;//滚动
    [SerializeField]
    Evrolia.UIRoomSlotMachineItem[] m_SlotMachineItemArray;//具体小游戏房间
    [Header("Vertical")]
    [SerializeField]
    [Space(10)]
    Button m_CloseButtonV,m_BankButtonV;
    [SerializeField]
    GameObject m_GameListRootV;
    [SerializeField]
    Evrolia.ViewForDragons m_DragonScrollV;//滚动
    [SerializeField]
    Evrolia.UIRoomSlotMachineItem[] m_SlotMachineItemArrayV;//具体小游戏房间
    /// <summary>
    /// Update only polls the server while the status is None; ReLogin puts it back to None.
    /// </summary>
    enum GameStatus
    {
        None = 0,
        FiveDragon
    }
    GameStatus _enCurGameStatus;
    /// <summary>
    /// Cached page roots, one per dedicated game form. A non-null field means the form was
    /// instantiated and is reused with SetActive(true). ClearPages closes the form and nulls the
    /// field, so the next open instantiates it again.
    /// </summary>
    GameObject _dragonPageGo;
    GameObject _cashcovePageGo;
    GameObject _sdDeluxePageGo;
    GameObject _superDragonPageGo;
    GameObject _birdpartyPageGo;

    GameObject _NostrumGemsPageGo;
    /// <summary>
    /// Form name of the page opened through OnSubGameToOpen. It is used to spot a repeat open of
    /// the same page and to close the previous page before another opens.
    /// </summary>
    string _pageOpenByGameIDStr;

    /// <summary>
    /// Latest server record per game id. RefreshGameStates looks entries up by each tile's
    /// GameObject name, so tile names must equal these ids.
    /// </summary>
    Dictionary<string, SoltUnitInfo> _slotGameList = new Dictionary<string, SoltUnitInfo>();
    /// <summary>
    /// Seconds to wait after a status response before polling again.
    /// </summary>
    float _requreGameListClipTime = 40f;
    /// <summary>
    /// Seconds to wait after sending a request before Update may send another, in case no response
    /// arrives.
    /// </summary>
    float _messageWaiteTime = 5f;
    /// <summary>
    /// Time of the next poll; -1 turns polling off until something sets a time again.
    /// </summary>
    float _nextRequreTime = -1f;
    /// <summary>
    /// Two arguments for the format string of the open-room tip in RefrashSlitomachineRec.
    /// </summary>
    string _showTipsLeft = "1";
    string _showTipsRight = "100";
    /// <summary>
    /// Allowed game ids, filled once from LoginManager. When the list is empty, every id in a
    /// response is accepted.
    /// </summary>
    List<string> tempCurGameIdFromServer = new List<string>();
    #endregion

    #region public method
    /// <summary>
    /// Replaces both tile arrays with pruned, activated copies. It runs from Awake, so Start and
    /// every later method see only the tiles that survived.
    /// </summary>
    void Init()
    {
        m_SlotMachineItemArray = UpdateSlotMachineItemArray(m_SlotMachineItemArray);
        m_SlotMachineItemArrayV = UpdateSlotMachineItemArray(m_SlotMachineItemArrayV);
    }

    internal void OpenBankPage()
    {
        // Plays the shared click sound, then asks GameHelper to open the bank page with false.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
        GameHelper.OpenBankPage(false);
    }

    internal void BackButtonClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
        // Returning to the lobby is skipped if the vertical lobby singleton does not exist.
        if (null != UILobbyForVerticalReal.Ins)
            UILobbyForVerticalReal.Ins.BackToLobby();
    }
    #endregion
    void OnDestroy()
    {
        // Clears the singleton first, so GetInstance returns null while teardown runs.
        _instance = null;
        ClearPages();
        if (null != m_CloseButton)
            m_CloseButton.onClick.RemoveListener(BackButtonClick);
        if (null != m_CloseButtonV)
            m_CloseButtonV.onClick.RemoveListener(BackButtonClick);
        if (null != m_BankButton)
            m_BankButton.onClick.RemoveListener(OpenBankPage);
        if (null != m_BankButtonV)
            m_BankButtonV.onClick.RemoveListener(OpenBankPage);
        // Each manager is fetched without creation and checked for null, so teardown does not
        // build a manager that is already gone. This removes the listener added in
        // RefrashSlitomachineRec.
        if (null != GlobalEventNotify.GetInstanceWithoutCreate())
            GlobalEventNotify.GetInstanceWithoutCreate().RemoveListener(GameEventTypes.GAME_SERVER_SIGN_IN_INFO, RefreshSlotMachineGameStatus);
        if (null != SoundManager.GetInstanceWithoutCreate())
            SoundManager.GetInstanceWithoutCreate().Play_BGM(CommonSound.BGM_LOBBY, true);
    }

    #region private method 


    void Start()
    {
        // Stops other sound effects and starts this room's background loop.
        SoundManager.GetInstance().OtherSEStop_Stop();
        SoundManager.GetInstance().Play_BGM(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_BG_LOBBY), true);
        if (null != m_CloseButton)
            m_CloseButton.onClick.AddListener(BackButtonClick);
        if (null != m_CloseButtonV)
            m_CloseButtonV.onClick.AddListener(BackButtonClick);
        if (null != m_DragonScroll)
        {
            // Each scroll view is initialised with MyStart and then forced to refresh with the
            // argument 1.
            m_DragonScroll.MyStart();
            m_DragonScroll.ForceUpdate(1);
        }
        if (null != m_DragonScrollV)
        {
            m_DragonScrollV.MyStart();
            m_DragonScrollV.ForceUpdate(1);
        }
        if (null != m_BankButton)
            m_BankButton.onClick.AddListener(OpenBankPage);
        if (null != m_BankButtonV)
            m_BankButtonV.onClick.AddListener(OpenBankPage);
    }

    private void OnEnable()
    {
        CUIUtility.CloseForm(CUIUtility.SlotMachineLoadingForm);
        // Empties the cached server data, so RefreshGameStates hides player info on every tile
        // until a fresh response arrives. Setting the poll time to now makes the next Update
        // request status at once, if the status is None.
        _slotGameList.Clear();
        RefreshGameStates();
        _nextRequreTime = Time.time;
    }


    /// <summary>
    /// Brings the screen back to its list state after a login: list roots shown, game pages closed,
    /// tiles reset, current function set to the slot machine. It then requests status right away
    /// and resets the poll timer.
    /// </summary>
    internal void ReLogin()
    {
        _nextRequreTime = Time.time;
        if (null != m_GameListRoot)
        {
            m_GameListRoot.SetActive(true);
        }
        if (null != m_GameListRootV)
        {
            m_GameListRootV.SetActive(true);
        }
        ClearPages();
        RefreshGameStates();
        GameManager.GetInstance().SetCurrentFunc(FuncType.enFunc_SlotMachine);
        _enCurGameStatus = GameStatus.None;
        LobbyManager.GetInstance().ReqGameStatus();
        _nextRequreTime = Time.time;

    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    internal void StartGame(int index)
    {
        // Only the horizontal array is indexed. A null array or an index outside 0..Length-1 is
        // ignored.
        if (m_SlotMachineItemArray == null)
        {
            return;
        }
        if (index < 0 || index >= m_SlotMachineItemArray.Length)
        {
            return;
        }
        // The tile's GameObject name serves as the game id.
        OnReceiveClick(m_SlotMachineItemArray[index].name);

    }

    /// <summary>
    /// Opens the page for a game id, but only for ids already reported by the server in
    /// _slotGameList. An unknown id leaves bRet false and changes nothing.
    /// </summary>
    internal void OnReceiveClick( string soltUnitInfoGameId)
    {
        bool bRet = false;
        if (_slotGameList.ContainsKey(soltUnitInfoGameId))
        {
            if (soltUnitInfoGameId == GameDragonId)
            {
                // Game 17 goes through the generic sub-game path with id "1017" when
                // NewVersionFourDragon is set; otherwise it uses the dedicated form. Game 18 does
                // the same with NewVersionCashCove and "1018".
                bRet = CyveraConst.NewVersionFourDragon ? OnSubGameToOpen("1017") : RequestHandlePageGameObject();
            }
            else if (soltUnitInfoGameId == GameCashCoveId)
            {
                bRet = CyveraConst.NewVersionCashCove ? OnSubGameToOpen("1018") : RequestGeneratePageGameObject();
            }
            else if (soltUnitInfoGameId == GameSuperDragonId)
            {
                bRet = RequestGenerateSuperDragonPageGameObject();
            }
            else if (soltUnitInfoGameId == GameSuperDragonDeluxeId)
            {
                bRet = RequestGenerateSuperDragonDeluxePageGameObject();
            }
            else if (soltUnitInfoGameId.Equals("21"))
            {
                bRet = RequestGenerateBirdPartyPageGameObject();
            }
            else if (soltUnitInfoGameId == GameNostrumGemsID)
            {
                bRet = RequestGenerateNostrumGemsPageGameObject();
            }
        }
        // A successful open turns polling off (-1) and hides both game lists behind the opened
        // page. A declined open, for example when a download prompt was shown, keeps the list
        // visible.
        if (bRet)
        {
            _nextRequreTime = -1;
            if (null != m_GameListRoot)
            {
                m_GameListRoot.SetActive(false);
            }
            if (null != m_GameListRootV)
            {
                m_GameListRootV.SetActive(false);
            }
        }
    }
    internal static readonly string GameDragonId = "17";
    internal static readonly string GameCashCoveId = "18";
    internal static readonly string GameSuperDragonId = "19";
    internal static readonly string GameSuperDragonDeluxeId = "20";
    internal static readonly string GameNostrumGemsID = "25";
    /// <summary>
    /// Same pattern as the other dedicated openers. It returns false if a download prompt took
    /// over; otherwise it reuses or instantiates the form and reports success only when the page
    /// root exists and is active.
    /// </summary>
    bool RequestGenerateNostrumGemsPageGameObject()
    {
        const bool bscflag = true;
        if (CheckDownload(CyveraConst.NostrumGemsGameName, LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT), GetGameObjectById(GameNostrumGemsID)))
        {
            return false;
        }
        if (_NostrumGemsPageGo != null)
        {
            _NostrumGemsPageGo.SetActive(true);
        }
        else
        {
            _NostrumGemsPageGo = CUIUtility.Instantiate(CUIUtility.NostrumGemsRoomForm, CyveraConst.SlotMachineItemTypes.NostrumGems.ToString());
        }
        return (_NostrumGemsPageGo != null) && _NostrumGemsPageGo.activeSelf == bscflag;
    }

    /// <summary>
    /// Returns true only when a download prompt was shown, and callers treat that as "do not open".
    /// It collects the UIDoItemDownScp of every tile for one game, normally the horizontal and
    /// vertical copies. If no tile has one, it returns false and opening goes ahead.
    /// </summary>
    bool CheckDownload(string targetName, string desc, params GameObject[] targets)
    {
        if (targets != null)
        {
            List<UIDoItemDownScp> lstUIDownScp = new List<UIDoItemDownScp>();
            for (int i = 0; i < targets.Length; i++)
            {
                UIDoItemDownScp UIDownScript = targets[i].GetComponent<UIDoItemDownScp>();
                if (UIDownScript != null)
                {
                    lstUIDownScp.Add(UIDownScript);
                }
            }
            if (lstUIDownScp.Count == 0)
            {
                Debug.Log("------------ no data-------------");
                return false;
            }
            // Only the first script's DownFlag and PromptFlag decide whether to prompt. The others
            // are handled only inside the callback.
            if (lstUIDownScp[0].DownFlag())
            {
                // Runs if the prompt is accepted. It clears the download page cache, starts the
                // download view for the first tile, then for each other tile, flipping their page
                // flag so the twins follow the same download.
                System.Action del = delegate ()
                {
                    UIDoItemDownPageScp.DestroyCache();
                    UIDoItemDownPageScp.TryEnter(lstUIDownScp[0].gameObject);
                    for (int i = 1; i < lstUIDownScp.Count; i++)
                    {
                        UIDoItemDownPageScp.TryEnter(lstUIDownScp[i].gameObject);
                        lstUIDownScp[i].ChangePageFlag();
                    }
                };
                if (lstUIDownScp[0].PromptFlag(desc, del))
                {
                    return true;
                }
            }
        }
        return false;
    }

    internal void OpenBankRecorder()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
        // Looks up the main canvas form without creating it. Nothing happens if the canvas or its
        // UIBankRecordPage component is missing.
        GameObject mainCanvas = CUIUtility.GetForm(CUIUtility.GetMainCanvasFormName(), false);
        if (null != mainCanvas)
        {
            UIBankRecordPage bankPage = mainCanvas.GetComponent<UIBankRecordPage>();
            if (null != bankPage)
            {
                // Opens the record panel in its lobby click mode.
                bankPage.ShowBankRecordPanel(UIBankRecordPageWlClick.ClickType.Lobby);
            }
        }
    }

    /// <summary>
    /// Used by List.ForEach in UpdateSlotMachineItemArray to activate each kept tile.
    /// </summary>
    private static void SetActive(UIRoomSlotMachineItem item)
    {
        item.gameObject.SetActive(true);
    }

    /// <summary>
    /// Keeps one tile per version for games 17 and 18 and leaves other tiles untouched. Example:
    /// with NewVersionFourDragon true, flagArray is {false, true}. A game-17 tile named after
    /// FiveDragonNew is kept and renamed after SlotMachine, while one named after SlotMachine is
    /// destroyed.
    /// </summary>
    UIRoomSlotMachineItem[] UpdateSlotMachineItemArray(UIRoomSlotMachineItem[] slotMachineItemTypes)
    {
        List<UIRoomSlotMachineItem> list = new List<UIRoomSlotMachineItem>(slotMachineItemTypes);
        CyveraConst.SlotMachineItemTypes[] types3 = new CyveraConst.SlotMachineItemTypes[] { CyveraConst.SlotMachineItemTypes.SlotMachine, CyveraConst.SlotMachineItemTypes.FiveDragonNew };
        bool[] flagArray = new bool[] { !CyveraConst.NewVersionFourDragon, CyveraConst.NewVersionFourDragon };
        CyveraConst.SlotMachineItemTypes[] types4 = new CyveraConst.SlotMachineItemTypes[] { CyveraConst.SlotMachineItemTypes.CashCove, CyveraConst.SlotMachineItemTypes.CashCoveNew };
        bool[] flagArray2 = new bool[] { !CyveraConst.NewVersionCashCove, CyveraConst.NewVersionCashCove };
        for (int i = 0; i < list.Count; i++)
        {
            if (slotMachineItemTypes[i].CurGameId == GameDragonId)
            {
                list[i] = ChangeSlotMachine(slotMachineItemTypes[i], types3, flagArray);
            }
            else if (slotMachineItemTypes[i].CurGameId == GameCashCoveId)
            {
                list[i] = ChangeSlotMachine(slotMachineItemTypes[i], types4, flagArray2);
            }
        }
        // Dropped tiles come back from ChangeSlotMachine as null and are removed here. Every
        // remaining tile is then activated.
        list.RemoveAll(slotMachine => slotMachine == null);
        list.ForEach(SetActive);
        return list.ToArray();
    }

    /// <summary>
    /// Dedicated opener for game 17, used when the new four-dragon version is off or when
    /// RefrashSlitomachineRec restores the five-dragon function.
    /// </summary>
    bool RequestHandlePageGameObject()
    {
        const bool bscflag = true;
        if (CheckDownload(CyveraConst.FiveDragonGameName, LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT_5DRAGON), GetGameObjectById(GameDragonId)))
        {
            return false;
        }
        if (_dragonPageGo != null)
        {
            _dragonPageGo.SetActive(true);
        }
        else
        {
            _dragonPageGo = CUIUtility.Instantiate(CUIUtility.FiveDragonRoomForm, CyveraConst.FiveDragonGameName);
        }
        return (_dragonPageGo != null) && _dragonPageGo.activeSelf == bscflag;
    }

    /// <summary>
    /// Dedicated opener for game 18, using the CashCove name as both the download key and the
    /// instance name.
    /// </summary>
    bool RequestGeneratePageGameObject()
    {
        const bool bscflag = true;
        if (CheckDownload(CyveraConst.SlotMachineItemTypes.CashCove.ToString(), LocManager.GetInstance().GetText(CashCoveTextId.KEY_GAME18_DOWNLOAD_PROMPT_CONTENT), GetGameObjectById(GameCashCoveId)))
        {
            return false;
        }
        if (_cashcovePageGo != null)
        {
            _cashcovePageGo.SetActive(true);
        }
        else
        {
            _cashcovePageGo = CUIUtility.Instantiate(CUIUtility.CashCoveRoomForm, CyveraConst.SlotMachineItemTypes.CashCove.ToString());
        }
        return (_cashcovePageGo != null) && _cashcovePageGo.activeSelf == bscflag;
    }

    bool RequestGenerateSuperDragonDeluxePageGameObject()
    {
        const bool bscflag = true;
        if (CheckDownload(CyveraConst.SlotMachineItemTypes.SuperDragonDeluxe.ToString(), LocManager.GetInstance().GetText(SDDeluxeTextId.KEY_GAME20_DOWNLOAD_PROMPT_CONTENT), GetGameObjectById(GameSuperDragonDeluxeId)))
        {
            return false;
        }
        if (_sdDeluxePageGo != null)
        {
            _sdDeluxePageGo.SetActive(true);
        }
        else
        {
            _sdDeluxePageGo = CUIUtility.Instantiate(CUIUtility.SuperDragonDeluxeRoomForm, CyveraConst.SlotMachineItemTypes.SuperDragonDeluxe.ToString());
        }
        return (_sdDeluxePageGo != null) && _sdDeluxePageGo.activeSelf == bscflag;
    }

    bool RequestGenerateSuperDragonPageGameObject()
    {
        const bool bscflag = true;
        if (CheckDownload(CyveraConst.SlotMachineItemTypes.SuperDragon.ToString(), LocManager.GetInstance().GetText(SuperDragonTextId.KEY_SOLRILOR_DOWNLOAD_PROMPT_CONTENT), GetGameObjectById(GameSuperDragonId)))
        {
            return false;
        }
        if (_superDragonPageGo != null)
        {
            _superDragonPageGo.SetActive(true);
        }
        else
        {
            _superDragonPageGo = CUIUtility.Instantiate(CUIUtility.SuperDragonRoomForm, CyveraConst.SlotMachineItemTypes.SuperDragon.ToString());
        }
        return (_superDragonPageGo != null) && _superDragonPageGo.activeSelf == bscflag;
    }

    bool RequestGenerateBirdPartyPageGameObject()
    {
        const bool bscflag = true;
        if (CheckDownload(CyveraConst.SlotMachineItemTypes.BirdsParty.ToString(), LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT), GetGameObjectById("21")))
        {
            return false;
        }
        if (_birdpartyPageGo != null)
        {
            _birdpartyPageGo.SetActive(true);
        }
        else
        {
            _birdpartyPageGo = CUIUtility.Instantiate(CUIUtility.BirdPartyRoomForm, CyveraConst.SlotMachineItemTypes.BirdsParty.ToString());
        }
        return (_birdpartyPageGo != null) && _birdpartyPageGo.activeSelf == bscflag;
    }

    /// <summary>
    /// Handles the sign-in info event: it merges server slot units into _slotGameList and
    /// reschedules polling. Entries missing from a response are never removed, so a game keeps its
    /// last known data.
    /// </summary>
    void RefreshSlotMachineGameStatus(int p_id, object p_Userdata)
    {
        OnlineSignInInfoRsp rsp = (OnlineSignInInfoRsp)p_Userdata;
        // The allowed-id list is built only while it is empty. Later calls keep it until
        // LoginManager reports no ids, which clears it and lifts the filter.
        if (LoginManager.GetInstance().GetGameIds() != null && LoginManager.GetInstance().GetGameIds().Length != 0)
        {
            if (tempCurGameIdFromServer.Count == 0)
            {
                for (int i = 0; i < LoginManager.GetInstance().GetGameIds().Length; i++)
                {
                    tempCurGameIdFromServer.Add(LoginManager.GetInstance().GetGameIds()[i].ToString());
                }
            }
        }
        else
        {
            if (tempCurGameIdFromServer.Count!=0)
            {
                tempCurGameIdFromServer.Clear();
            }
            
        }
        if (rsp.soltUnits != null)
        {
            foreach (var item in rsp.soltUnits)
            {
                // An id is stored if no filter exists or the filter contains it; an existing entry
                // is overwritten.
                if (tempCurGameIdFromServer.Count == 0 ||tempCurGameIdFromServer.Contains(item.gameId))
                {
                    if (_slotGameList.ContainsKey(item.gameId))
                    {
                        _slotGameList[item.gameId] = item;
                    }
                    else
                    {
                        _slotGameList.Add(item.gameId, item);
                    }
                }
            }
            // Tiles are redrawn only when the response carries slot units.
            RefreshGameStates();
        }
        // Next poll is set _requreGameListClipTime (40) seconds past Time.realtimeSinceStartup.
        // This also re-enables polling if a page open had set the time to -1.
        _nextRequreTime = Time.realtimeSinceStartup + _requreGameListClipTime;
    }
    /// <summary>
    /// Polling loop. Example: a request sent at Time.time 10 allows the next one at 15, unless a
    /// response reschedules it first.
    /// </summary>
    void Update()
    {
        if (_nextRequreTime != -1)
        {
            if (Time.time >= _nextRequreTime)
            {
                if (_enCurGameStatus == GameStatus.None)
                {
                    LobbyManager.GetInstance().ReqGameStatus();
                    _nextRequreTime = Time.time + _messageWaiteTime;
                }
            }
        }
    }

    /// <summary>
    /// Scans the pair from the last entry for the type whose integer value equals the tile's
    /// GameObject name. If that type's flag is set, the tile is renamed to the first type's value,
    /// so old and new tiles share one name.
    /// </summary>
    UIRoomSlotMachineItem ChangeSlotMachine(UIRoomSlotMachineItem item, CyveraConst.SlotMachineItemTypes[] slotMachineItemTypes, bool[] flagArray)
    {
        for (int i = slotMachineItemTypes.Length - 1; i >= 0; i--)
        {
            if (item.gameObject.name == ((int)slotMachineItemTypes[i]).ToString())
            {
                if (flagArray[i])
                {
                    item.gameObject.name = ((int)slotMachineItemTypes[0]).ToString();
                    return item;
                }
                // A tile for the disabled version is hidden and destroyed, and null tells the
                // caller to drop it.
                item.gameObject.SetActive(false);
                Destroy(item.gameObject);
                return null;
            }
        }
        // A tile whose name matches neither type also returns null. It is dropped from the array
        // but not destroyed.
        return null;
    }



    void Awake()
    {
        // Registers the singleton and prunes the tile arrays before Start and OnEnable use them.
        _instance = this;
        Init();
    }

    /// <summary>
    /// Every tile in both layouts shows its server data, or hides its player info when its name is
    /// not in _slotGameList.
    /// </summary>
    private void RefreshGameStates()
    {
        if (m_SlotMachineItemArray != null)
        {
            foreach (UIRoomSlotMachineItem item in m_SlotMachineItemArray)
            {
                if (_slotGameList.ContainsKey(item.name))
                {
                    item.UpdatePlayerNum(_slotGameList[item.name]);
                }
                else
                {
                    item.HidePlayerGame();
                }
            }
        }

        if (m_SlotMachineItemArrayV != null)
        {
            foreach (UIRoomSlotMachineItem item in m_SlotMachineItemArrayV)
            {
                if (_slotGameList.ContainsKey(item.name))
                {
                    item.UpdatePlayerNum(_slotGameList[item.name]);
                }
                else
                {
                    item.HidePlayerGame();
                }
            }
        }
    }
    /// <summary>
    /// 返回大厅的时候调用
    /// </summary>
    void ClearPages()
    {
        // Each cached form is closed by its form name and its field nulled, so the next open
        // instantiates a fresh page.
        if (_dragonPageGo != null)
        {
            CUIUtility.CloseForm(CUIUtility.FiveDragonRoomForm);
            _dragonPageGo = null;
        }

        if (_cashcovePageGo != null)
        {
            CUIUtility.CloseForm(CUIUtility.CashCoveRoomForm);
            _cashcovePageGo = null;
        }


        if (_sdDeluxePageGo != null)
        {
            CUIUtility.CloseForm(CUIUtility.SuperDragonDeluxeRoomForm);
            _sdDeluxePageGo = null;
        }
        if (_superDragonPageGo != null)
        {
            CUIUtility.CloseForm(CUIUtility.SuperDragonRoomForm);
            _superDragonPageGo = null;
        }
        if (_birdpartyPageGo != null)
        {
            CUIUtility.CloseForm(CUIUtility.BirdPartyRoomForm);
            _birdpartyPageGo = null;
        }

        if (_NostrumGemsPageGo != null)
        {
            CUIUtility.CloseForm(CUIUtility.NostrumGemsRoomForm);
            _NostrumGemsPageGo = null;
        }


        // Also closes a page opened through OnSubGameToOpen.
        if (this._pageOpenByGameIDStr != null)
        {
            CUIUtility.CloseForm(this._pageOpenByGameIDStr);
            this._pageOpenByGameIDStr = null;
        }
    }

    #endregion

    #region 棋牌机

    /// <summary>
    /// 根据ID获取对应的GameObject
    /// </summary>
    GameObject[] GetGameObjectById(string gameID)
    {
        // Collects every tile, horizontal then vertical, whose CurGameId equals the id. An empty
        // result makes CheckDownload return false.
        List<GameObject> gameObject = new List<GameObject>();
        foreach (var item in m_SlotMachineItemArray)
        {
            if (item.CurGameId == gameID)
            {
                gameObject.Add(item.gameObject);
            }
        }
        foreach (var item in m_SlotMachineItemArrayV)
        {
            if (item.CurGameId == gameID)
            {
                gameObject.Add(item.gameObject);
            }
        }
        return gameObject.ToArray();
    }
    #endregion

    #region 单例

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so GetInstance returns null outside that span.
    /// </summary>
    private static UIRoomSlotMachine _instance;
    internal static UIRoomSlotMachine GetInstance()
    {
        return _instance;
    }
    #endregion

    /// <summary>
    /// Re-initialises the download script on every tile, then reopens the page for the current
    /// function. Failing that, it opens the stored sub-game, or shows the open-room tip for 2
    /// seconds. It registers the status event handler at the end, and OnDestroy removes it.
    /// </summary>
    internal void RefrashSlitomachineRec()
    {
        UIDoItemDownScp itemDown = null;
        if (null != m_SlotMachineItemArray)
        {
            foreach (var item in m_SlotMachineItemArray)
            {
                itemDown = item.GetComponent<UIDoItemDownScp>();
                if (null != itemDown)
                {
                    itemDown.Init();
                }
            }
        }
        if (null != m_SlotMachineItemArrayV)
        {
            foreach (var item in m_SlotMachineItemArrayV)
            {
                itemDown = item.GetComponent<UIDoItemDownScp>();
                if (null != itemDown)
                {
                    itemDown.Init();
                }
            }
        }
        if (GameManager.GetInstance().GetCurrentFunc() == FuncType.enFunc_FiveDragon)
        {
            RequestHandlePageGameObject();
        }
        else if (GameManager.GetInstance().GetCurrentFunc() == FuncType.enFunc_CashCove)
        {
            RequestGeneratePageGameObject();
        }
        else if (GameManager.GetInstance().GetCurrentFunc() == FuncType.enFunc_SDDeluxe)
        {
            RequestGenerateSuperDragonDeluxePageGameObject();
        }
        else if (GameManager.GetInstance().GetCurrentFunc() == FuncType.enFunc_SuperDragon)
        {
            RequestGenerateSuperDragonPageGameObject();
        }
        else if (GameManager.GetInstance().GetCurrentFunc() == FuncType.enFunc_BirdParty)
        {
            RequestGenerateBirdPartyPageGameObject();
        }
        else if (GameManager.GetInstance().GetCurrentFunc() == FuncType.enFunc_NostrumGems)
        {
            RequestGenerateNostrumGemsPageGameObject();
        }
        else if (OnSubGameToOpen(GameManager.GetInstance().GetCurSubGameID()))
        {
            GameManager.GetInstance().SetCurSubGame(string.Empty);
        }
        else
        {
            GameObject mainCanvas = CUIUtility.GetForm(CUIUtility.GetMainFormName(), false);
            if (null != mainCanvas)
            {
                UITipsPage tips = mainCanvas.GetComponent<UITipsPage>();
                if (null != tips)
                {
                    string msg = string.Format(LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), _showTipsLeft, _showTipsRight);
                    tips.OpenTipsPage(msg, 2f);
                }
            }
        }
        GlobalEventNotify.GetInstance().AddListener(GameEventTypes.GAME_SERVER_SIGN_IN_INFO, RefreshSlotMachineGameStatus);
    }

    #region 大厅UI的方法

    /// <summary>
    /// Opens a room page by numeric game id. A non-numeric id returns false. The form name comes
    /// from the id with the RoomPage category, and the id cast to SlotMachineItemTypes gives the
    /// download key and the instance name.
    /// </summary>
    bool OnSubGameToOpen(string gameID)
    {
        int kind = 0;
        if (int.TryParse(gameID, out kind))
        {
            string str = CUIUtility.GetFormName(kind, CUIUtility.EFormCategory.RoomPage, 0);
            // Reopening the page that is already open counts as success and does nothing else.
            if (this._pageOpenByGameIDStr == str)
            {
                return true;
            }
            // Only one such page is kept: any previous one is closed before the download check and
            // instantiation.
            if (!string.IsNullOrEmpty(this._pageOpenByGameIDStr))
            {
                CUIUtility.CloseForm(this._pageOpenByGameIDStr);
                this._pageOpenByGameIDStr = null;
            }
            if (CheckDownload(((CyveraConst.SlotMachineItemTypes)kind).ToString(), LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT), GetGameObjectById(gameID)))
            {
                return false;
            }
            GameObject obj2 = CUIUtility.Instantiate(str, ((CyveraConst.SlotMachineItemTypes)kind).ToString());
            // The form name is recorded only when the new page exists and is active, so a failed
            // open leaves nothing to close later.
            if ((obj2 != null) && obj2.activeSelf)
            {
                this._pageOpenByGameIDStr = str;
                return true;
            }
            return false;
        }
        return false;
    }


    #endregion
}
