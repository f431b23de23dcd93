/*
 * Drives a seven-card poker table screen in Unity: it reads room state from the lobby's stored
 * room-enter response, shows cards, chips and the user bar, and reacts to server game messages and
 * button clicks. MyStart registers three global event listeners and the result-control callbacks,
 * then UpdateViewState rebuilds the whole view from the stored response. HandleGameMessageEvent
 * checks a message's logic sequence against CurLevelId and requests a game revert on a gap before
 * routing it to a handler. Outgoing actions serialise proto objects with JsonUtility and send them
 * through UIManager.SendGameMessage under numbered subcommands. Animation coroutines are kept in
 * fields so ClearUIState can stop them before each new phase, and a static instance set in Awake
 * lets other components reach the root.
 */
using UnityEngine;
using UnityEngine.UI;
using Game6;
using System.Collections;
using System;

/// <summary>
/// UIGame6根节点
/// </summary>
public partial class UIGame6Root : MonoBehaviour
{
    #region UI控件

    [SerializeField]
    private Animator mExitAni = null;
    [SerializeField]
    private Button mRulerButton = null;      //玩法按钮
    [SerializeField]
    private Button mExitButton = null;       //退出按钮
    /// <summary>
    /// Switches between the two poker views; the second Image in its hierarchy shows which view the
    /// next click will switch to.
    /// </summary>
    [SerializeField]
    private Button mSprotButton = null;
    [SerializeField]
    private Button mWinEffectButton = null;  //音效开关按钮
    [SerializeField]
    private Button mCashierButton = null;    //充值按钮
    /// <summary>
    /// Shown only to the seated player when a result with winnings is displayed; a click sends
    /// subcommand 14 while IsCountWin is set.
    /// </summary>
    [SerializeField]
    private Button mStopWinButoon = null;

    [SerializeField]
    private Text mRoomIdText = null;         //房间Id文本
    [SerializeField]
    private Text mPlayerNameText = null;     //玩家名文本
    [SerializeField]
    private Text mUniqueIdText = null;       //单局游戏Id文本
    [SerializeField]
    private Text mTishiText = null;          //提示文本
    [SerializeField]
    private Text mViewModeText = null;       //观看模式文本


    /// <summary>
    /// mCardPoker and mSprotPoker always receive the same cards and animations; only one of their
    /// roots is active at a time, chosen by ChangeSportCardHandle.
    /// </summary>
    [SerializeField]
    private UIGame6Poker mCardPoker = null;          //牌
    [SerializeField]
    private UIGame6Poker mSprotPoker = null;          //牌
    [SerializeField]
    private GameObject mCardPokerRoot = null;          //牌
    [SerializeField]
    private GameObject mSprotPokerRoot = null;          //牌

    [SerializeField]
    private UIGame6Chips mGameChips = null;      //游戏筹码
    [SerializeField]
    private UIGame6UserBar mUserBar = null;      //用户栏
    /// <summary>
    /// Plays result sequences; MyStart wires its callbacks back into this class, and ClearUIState
    /// stops it only when resetResult is true.
    /// </summary>
    [SerializeField]
    private Game6.UIGame6ResultControl mGameResulet = null;
    /// <summary>
    /// Indexed by GetSportModeSprite with indices from UIGame6Config.GetSportModeImage; an index
    /// outside the array leaves that sprite null.
    /// </summary>
    [SerializeField]
    private Sprite[] mLYMNumAry = null;          //LYM数字数组
    [SerializeField]
    private Sprite[] mLYMManAry = null;          //LYM人数组
    [SerializeField]
    private Sprite mLYMBtnCardSpt = null;          //LYMBtnCard
    [SerializeField]
    private Sprite mLYMBtnManSpt = null;          //LYMBtnMan
    /// <summary>
    /// Dedicated source for jackpot clips; whether it is playing drives BGM pausing in
    /// UpdateEffectSound, and its mute flag follows the effect toggle.
    /// </summary>
    [SerializeField]
    private AudioSource mEffectAudioSource = null;
    [SerializeField]
    private AudioClip m4kAudioClip = null;
    [SerializeField]
    private AudioClip m5kAudioClip = null;
    [SerializeField]
    private AudioClip mRoyalFlushAudioClip = null;
    [SerializeField]
    private AudioClip mStrFlushAudioClip = null;
    [SerializeField]
    private Sprite mWinEffectBGPlaySprite = null;
    [SerializeField]
    private Sprite mWinEffectBGMuteSprite = null;

    #endregion
    /// <summary>
    /// Never below 1, because SetFulValue turns 0 into 1 before storing; ShowCashDialog passes it
    /// to the edit page as the starting multiplier.
    /// </summary>
    private int CurFulVal = 1;  //当前全压倍数

    /// <summary>
    /// True while a round is ready or running, false in idle, after a bet result and after results;
    /// HandleCallInMessage only re-shows the bet/fold buttons while it is true.
    /// </summary>
    private bool IsStart = true;  //是否已准备

    /// <summary>
    /// Effect toggle flipped by WinEffectClick; UpdateEffectSound and PlayEffectClip read it to
    /// decide whether BGM should pause while mEffectAudioSource plays.
    /// </summary>
    private bool IsPlayBGEffectSound = true;  //是否播放背景音效

    public enum LYMGameState
    {
        NoPlayer,      //无玩家状态
        Player,        //玩家状态
        Watcher        //观看状态
    }

    internal enum enShowType
    {
        CARD,
        SPROT
    }

    //当前游戏状态
    public LYMGameState mCurGameState = LYMGameState.Player;
    private long mCurBonusCount = 0;

    #region 界面View

    private int mCurState;
    //等待动画协程
    private Coroutine WaitAniCor;
    //开始发牌动画携程
    private Coroutine ShowCardCor;
    //开始发牌动画携程
    private Coroutine ShowCardCor2;
    //选择赢得牌
    private Coroutine SelecCardCor;
    //选择赢得牌2
    private Coroutine SelecCardCor2;
    //结束赢筹码动画
    private Coroutine EndWinCor;

    /// <summary>
    /// True while a result's winnings are being counted; it gates StopWinBtnClick and is cleared
    /// when new hand cards arrive or the UI is reset.
    /// </summary>
    private bool IsCountWin = false;

    #endregion

    #region 属性访问器


    //用户数据信息(包含了注码信息)
    private Poker7Proto.ChairStatus CurPlayerInfo;

    /// <summary>
    /// Seconds between frames of the idle wait animation, also the delay before its first frame.
    /// </summary>
    private float waitTime = 1f;
    //等待动画每次显示的牌数
    private int[] tempIndex = { 1, 2, 3, 4, 5, 6, 7, 0 };

    //用户总筹码
    public long AllPacketJetton
    {
        get;
        set;
    }
    //当前用户总jetton
    public long CurPlayerTotalCoin
    {
        get; set;
    }
    //房间底注
    public int RoomBet
    {
        get;
        private set;
    }
    //房间兑换比例
    public int RoomChange
    {
        get;
        private set;
    }
    /// <summary>
    /// Loaded from the room info's callInCoin; CallCoin forwards it to SendCallRequest.
    /// </summary>
    public int CallInCoin
    {
        get;
        private set;
    }
    //当前流程序号
    public int CurLevelId
    {
        get;
        private set;
    }
    //单局游戏Id
    public int UniqueId
    {
        get;
        private set;
    }
    //牌型赔率
    public int[] RateList
    {
        get;
        private set;
    }
    //注码
    public int[] BetList
    {
        get;
        private set;
    }
    public int[] ResultList
    {
        get;
        private set;
    }
    //游戏服务器Id
    public string GameId
    {
        get;
        private set;
    }
    //房间Id
    public string RoomId
    {
        get;
        private set;
    }

    //牌型
    public int[] CurCard;

    /// <summary>
    /// Tracks the visible poker view; MyStart sets SPROT and then toggles once, so the card view is
    /// the one visible at start.
    /// </summary>
    private enShowType CurGameType;
    //牌的精灵数组
    public Sprite[] AllCardsSpt { get { return mAllCardsSpt; } }

    [SerializeField]
    private Sprite[] mAllCardsSpt;

    #endregion

    /// <summary>
    /// Set in Awake and returned by GetInstance; it is null until a root has awoken.
    /// </summary>
    private static UIGame6Root _instance;

    /// <summary>
    /// Placeholders in the localized scale text; MyStart replaces {CASH} with RoomChange and
    /// {CHIPS} with "1".
    /// </summary>
    private readonly string INFO_CASH = "{CASH}";
    private readonly string INFO_CHIPS = "{CHIPS}";
    //消息弹出框
    private void ShowMessageBox(enMessageBoxType type, string title, string message, enMessageBoxCallBack action)
    {
        // The page component is looked up on the shown prefab, and the box is only opened when
        // that component exists.
        GameObject msgPrefab = UIManager.ShowPage(UIGame6Config.S_GAME6_TISHIPAGE, false);
        UIGame6TishiPage mMessagePage = msgPrefab.GetComponent<UIGame6TishiPage>();

        if (mMessagePage != null)
        {
            mMessagePage.OpenMessageBox(type, title, message, action);
        }
    }

    #region 初始化与反初始化

    /// <summary>
    /// The instance is published first, so GetInstance can find this root as soon as Awake has run;
    /// the screen orientation is set afterwards.
    /// </summary>
    void Awake()
    {
        _instance = this;

        if (Input.deviceOrientation != DeviceOrientation.Portrait || Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            Screen.orientation = ScreenOrientation.AutoRotation;

            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;
        }
    }
    //开始游戏
    public void MyStart()
    {
        // Resets the effect toggle to on, allows only landscape autorotation, and starts the BGM
        // and entry sound before listeners for global events 6, 9 and 14 are registered; OnDestroy
        // removes the same three.
        IsPlayBGEffectSound = true;

        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
        SoundManager.GetInstance().Play_BGM(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_BG), true);
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_IN));
        GlobalEventNotify.GetInstance().AddListener(6, HandleUpdateRoomDataEvent);
        GlobalEventNotify.GetInstance().AddListener(9, HandleGameMessageEvent);            //游戏消息
        GlobalEventNotify.GetInstance().AddListener(14, HandleReconnectionGame);
        AddButtonListener();
        // These callbacks route each stage of result playback (murni, jackpot, full, only-win,
        // card reveal, shadow) back into this class, so they must be set before any result is
        // shown.
        mGameResulet.mMurniWin = MurniWin;
        mGameResulet.mJpWin = JpWin;
        mGameResulet.mFullWin = FullWin;
        mGameResulet.mOnlyWin = OnlyWinEvent;
        mGameResulet.OnShowCard = HandleShowCardsEvent;
        mGameResulet.mShadowWin = ShadowWin;
        // The cashier button follows IsShowCashier, but when IsShowChips is true it is hidden
        // whatever IsShowCashier returned.
        mCashierButton.gameObject.SetActive(LoginManager.GetInstance().IsShowCashier());
        if (LoginManager.GetInstance().IsShowChips())
        {
            mCashierButton.gameObject.SetActive(false);
        }

        // UpdateViewState has to run before the tip below, because it loads the RoomChange value
        // that replaces {CASH}.
        UpdateViewState();

        LobbyManager.GetInstance().GetBroadcastQueue().Clear();

        ShowTips(LocManager.GetInstance().GetText(global::SevenPokerTextId.KEY_GAME6_INFO_SCALE).Replace(INFO_CASH, RoomChange.ToString()).Replace(INFO_CHIPS, "1"));

        // Setting SPROT and then toggling leaves the card view active, with the button showing
        // mLYMBtnManSpt.
        CurGameType = enShowType.SPROT;
        ChangeSportCardHandle();
    }

    //重连更新状态
    private void HandleReconnectionGame(int obType, object att)
    {
        // On a reconnect whose stored logicSeq is nonzero and equal to CurLevelId, the view is
        // already current and the rebuild is skipped; in every other case the view is rebuilt.
        // Example: CurLevelId 42 with a stored logicSeq of 42 returns early, while a stored 43
        // rebuilds.
        ClientProto.SC_CMD_ROOM_ENTER_body msgRoomEnterResponse = LobbyManager.GetInstance().GetRoomEnterBody();
        if (msgRoomEnterResponse == null)
        {
            return;
        }
        if (msgRoomEnterResponse.isReconnect)
        {
            ClientProto.FixRoomInfo RoomInfo = msgRoomEnterResponse.roomInfo;
            Poker7Proto.PveRoomPoker7Info mPveRoomPoker7Info = UnityEngine.JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(RoomInfo.fixRoomPrivate);
            if (mPveRoomPoker7Info.gameStatus.logicSeq != 0 && mPveRoomPoker7Info.gameStatus.logicSeq == CurLevelId)
            {
                return;
            }
        }
        InitRootData();
    }

    //房间数据更新
    private void HandleUpdateRoomDataEvent(int obType, object att)
    {
        Debug.Log("==========HandleUpdateRoomDataEvent=========");
        InitRootData();
    }

    /// <summary>
    /// The order matters: animations and result playback are stopped and sub-pages closed before
    /// UpdateViewState reloads everything from the stored room-enter response.
    /// </summary>
    private void InitRootData()
    {
        ClearUIState(true);
        CloseSubPages();
        UpdateViewState();
    }


    //游戏退出
    private void OnDestroy()
    {
        // The GetInstanceWithoutCreate checks keep teardown from creating new singletons. BGM is
        // resumed in case an effect clip had paused it.
        if (SoundManager.GetInstanceWithoutCreate() != null)
        {
            SoundManager.GetInstance().Resume_BGM();
        }

        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener(6, HandleUpdateRoomDataEvent);
            GlobalEventNotify.GetInstance().RemoveListener(9, HandleGameMessageEvent);
            GlobalEventNotify.GetInstance().RemoveListener(14, HandleReconnectionGame);
        }
        // Button listeners are removed first, because RemoveButtonListener dereferences each
        // button field before nulling it; the two clears that follow only null other references
        // and stop coroutines.
        RemoveButtonListener();
        ClearViewData();
        ClearUIRefrence();
    }

    //清除UI界面
    private void ClearUIRefrence()
    {
        mExitAni = null;

        // Stops the same coroutine set as ClearUIState, but leaves the result control and the
        // chips untouched.
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
        }
        WaitAniCor = null;

        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;

        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;

        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
        }
        SelecCardCor = null;

        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
        }
        SelecCardCor2 = null;

        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
        }
        EndWinCor = null;
    }
    //清理数据
    private void ClearViewData()
    {
        mRoomIdText = null;
        mPlayerNameText = null;
        mUniqueIdText = null;
    }

    #endregion

    #region 事件监听
    private void RemoveButtonListener()
    {
        // Mirrors AddButtonListener one for one; every button field must still be assigned when
        // this runs, since each is dereferenced before being nulled.
        mRulerButton.onClick.RemoveListener(RuleButtonClick);
        mRulerButton = null;
        mSprotButton.onClick.RemoveListener(ChangeSportCardHandle);
        mSprotButton = null;
        mWinEffectButton.onClick.RemoveListener(WinEffectClick);
        mWinEffectButton = null;
        mExitButton.onClick.RemoveListener(ExitButtonClick);
        mExitButton = null;
        mCashierButton.onClick.RemoveListener(CashierButtonClick);
        mCashierButton = null;
        mStopWinButoon.onClick.RemoveListener(StopWinBtnClick);
        mStopWinButoon = null;
    }
    private void AddButtonListener()
    {
        // Called from MyStart; UnityEvent.AddListener adds another entry on every call, so a
        // second call would make each handler fire twice.
        mRulerButton.onClick.AddListener(RuleButtonClick);
        mSprotButton.onClick.AddListener(ChangeSportCardHandle);
        mWinEffectButton.onClick.AddListener(WinEffectClick);
        mExitButton.onClick.AddListener(ExitButtonClick);
        mCashierButton.onClick.AddListener(CashierButtonClick);
        mStopWinButoon.onClick.AddListener(StopWinBtnClick);
    }
    //充值按钮
    private void CashierButtonClick()
    {
        // Three bank pages are possible. When the app identifier differs from NORMAL_APP_LIVE_ID
        // or the app runs as a Windows player, BankPagePath opens, using the vertical component
        // when IsBankRequireRule is set. Otherwise BankPage2Path opens. Each is given RoomId.
        var mSoundManager = RenteZo<SoundManager>.GetInstance();
        mSoundManager.Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
        print("cashier button click");
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject uiPrefab = UIManager.ShowPage(UIManager.BankPagePath, false);
            if (uiPrefab != null)
            {
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical bankPage = uiPrefab.GetComponent<UIBankPageForVertical>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false, RoomId, false);
                    }
                }
                else
                {
                    UIBankPage bankPage = uiPrefab.GetComponent<UIBankPage>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false, RoomId);
                    }
                }
            }
        }
        else
        {
            GameObject uiPrefab = UIManager.ShowPage(UIManager.BankPage2Path, false);
            if (uiPrefab != null)
            {
                UIBankGartaroPage bankPage = uiPrefab.GetComponent<UIBankGartaroPage>();
                if (bankPage != null)
                {
                    bankPage.OpenBankPage(true, false, RoomId);
                }
            }
        }
    }
    //停止赢筹码按钮
    private void StopWinBtnClick()
    {
        // Only the seated player can stop the counting; an empty CS_SUBS_SET_FULL body is
        // serialised and sent as subcommand 14.
        if (IsCountWin && mCurGameState == LYMGameState.Player)
        {
            Poker7Proto.CS_SUBS_SET_FULL pct = new Poker7Proto.CS_SUBS_SET_FULL();

            string jsonStr = JsonUtility.ToJson(pct);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 14, jsonStr);
        }

    }
    /// <summary>
    /// 玩法按钮点击
    /// </summary>
    private void RuleButtonClick()
    {
        UIManager.ShowPage(UIGame6Config.S_GAME6_RULERPAGE, false).GetComponent<UIGame6RulesPage>();
    }

    //更换牌
    private void ChangeSportCardHandle()
    {
        // Each click flips the visible root. Index 1 takes the second Image returned by
        // GetComponentsInChildren, whose results include the button object itself. The sprite
        // names the view the next click switches to: the card view shows mLYMBtnManSpt and the
        // other view shows mLYMBtnCardSpt.
        if (CurGameType == enShowType.CARD)
        {
            mSprotPokerRoot.SetActive(true);
            mCardPokerRoot.SetActive(false);
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnCardSpt;
            CurGameType = enShowType.SPROT;
        }
        else if (CurGameType == enShowType.SPROT)
        {
            mSprotPokerRoot.SetActive(false);
            mCardPokerRoot.SetActive(true);
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnManSpt;
            CurGameType = enShowType.CARD;
        }
    }
    /// <summary>
    /// 音效按钮
    /// </summary>
    private void WinEffectClick()
    {
        // Turning effects off mutes the source and, if a clip is still playing, resumes the BGM
        // that PlayEffectClip paused. Turning them on unmutes the source and pauses BGM again if
        // the clip is still playing.
        if (IsPlayBGEffectSound)
        {
            IsPlayBGEffectSound = false;
            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGMuteSprite;
            mEffectAudioSource.mute = true;
            if (mEffectAudioSource.isPlaying)
            {
                RenteZo<SoundManager>.GetInstance().Resume_BGM();
            }
        }
        else
        {
            IsPlayBGEffectSound = true;
            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGPlaySprite;
            mEffectAudioSource.mute = false;
            if (mEffectAudioSource.isPlaying)
            {
                RenteZo<SoundManager>.GetInstance().Pause_BGM();
            }
        }
    }
    /// <summary>
    /// 退出按钮
    /// </summary>
    private void ExitButtonClick()
    {
        // The current function and game are recorded in GameManager before confirmation is asked;
        // SendEscapegGameMessage handles the answer. Update also calls this method when Escape is
        // pressed.
        var mSoundManager = RenteZo<SoundManager>.GetInstance();
        mSoundManager.Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
        var mGameManager = RenteZo<GameManager>.GetInstance();
        mGameManager.SetCurrentFunc(FuncType.enFunc_SevenPage);
        mGameManager.SetCurrentFuncGame(GameId);
        ShowMessageBox(enMessageBoxType.enMessageBoxType_OKCANCEL, LocManager.GetInstance().GetText(global::GeneralTextId.KEY_NOTICE_TITLE), LocManager.GetInstance().GetText(global::GeneralTextId.KEY_ESCAPE_TABLE), SendEscapegGameMessage);
    }
    #endregion

    #region 更新显示内容

    /// <summary>
    /// 更新显示界面
    /// </summary>
    private void UpdateViewState()
    {
        // Rebuilds all state and the whole view from the lobby's stored room-enter response, and
        // does nothing when there is none. fixRoomPrivate holds JSON that JsonUtility parses into
        // PveRoomPoker7Info.
        ClientProto.SC_CMD_ROOM_ENTER_body msgRoomEnterResponse = LobbyManager.GetInstance().GetRoomEnterBody();
        if (msgRoomEnterResponse == null)
        {
            return;
        }

        #region 解析数据

        //获取当前桌子牌信息

        ClientProto.FixRoomInfo RoomInfo = msgRoomEnterResponse.roomInfo;
        if (RoomInfo == null)
        {
            Debug.LogError("RoomInfo is null !!");
        }
        string poker7Str = RoomInfo.fixRoomPrivate;
        if (poker7Str == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }
        Poker7Proto.PveRoomPoker7Info mPveRoomPoker7Info = UnityEngine.JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(poker7Str);

        RoomBet = mPveRoomPoker7Info.blind;
        RoomChange = mPveRoomPoker7Info.coinToCash;
        CallInCoin = mPveRoomPoker7Info.callInCoin;
        CurLevelId = mPveRoomPoker7Info.gameStatus.logicSeq;
        CurPlayerInfo = mPveRoomPoker7Info.gameStatus.nowPlayer;
        UniqueId = mPveRoomPoker7Info.gameStatus.gameUniqueId;
        GameId = msgRoomEnterResponse.gameid;
        //房间id
        RoomId = msgRoomEnterResponse.roomid;


        CurCard = CurPlayerInfo.holeCards;
        // CurCard starts as the player's hole cards, and the compare-card states below replace it
        // with the result cards. AllPacketJetton falls back to the account's coin when the player
        // record reports 0.
        CurPlayerTotalCoin = CurPlayerInfo.totalJetton;

        //房间bet信息
        if (CurPlayerInfo.allPacketJetton == 0)
            AllPacketJetton = LoginManager.GetInstance().mAccountBaseInfo.coin;
        else
            AllPacketJetton = CurPlayerInfo.allPacketJetton;

        // RateList is built as a new array from mWinGet, so its length always equals the server
        // list's length.
        RateList = new int[mPveRoomPoker7Info.gameStatus.mWinGet.Length];
        for (var i = 0; i < mPveRoomPoker7Info.gameStatus.mWinGet.Length; i++)
        {
            RateList[i] = mPveRoomPoker7Info.gameStatus.mWinGet[i];
        }
        // BetList is replaced only when the player has betLists; otherwise the earlier BetList,
        // possibly null, stays and is later passed to the chips by HandleGameOverMessage.
        if (mPveRoomPoker7Info.gameStatus.nowPlayer.betLists != null)
        {
            BetList = new int[mPveRoomPoker7Info.gameStatus.nowPlayer.betLists.Length];
            for (var i = 0; i < BetList.Length; i++)
            {
                BetList[i] = mPveRoomPoker7Info.gameStatus.nowPlayer.betLists[i];
            }
        }


        #endregion

        // The stop-win button, the hint text and the view-mode text start hidden; the role branch
        // below re-enables the one that applies.
        mStopWinButoon.gameObject.SetActive(false);
        mTishiText.gameObject.SetActive(false);
        mViewModeText.gameObject.SetActive(false);

        //平台服务 roomInfo
        mRoomIdText.text = RenteZo<LocManager>.GetInstance().GetText(global::SevenPokerTextId.KEY_GAME6_INFO_ROOM) + " " + RoomId;

        ///显示当前玩家信息
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        // Next the role is chosen. A player id equal to the logged-in account id means Player,
        // with cash shown. A null id means NoPlayer, with the hint text. Any other id means
        // Watcher, with the view-mode text and a playing tip.
        mUniqueIdText.text = UIGame6Config.GetPeriodeStr(UniqueId);
        //显示游戏玩家
        if (CurPlayerInfo.playerid != null && CurPlayerInfo.playerid.CompareTo(LoginManager.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = LYMGameState.Player;
            mGameChips.ShowCash();
        }
        else if (CurPlayerInfo.playerid == null)
        {
            mCurGameState = LYMGameState.NoPlayer;
            mTishiText.gameObject.SetActive(true);
            mGameChips.HideCash();
        }
        else
        {
            //显示观看者
            mGameChips.HideCash();
            mCurGameState = LYMGameState.Watcher;
            mViewModeText.gameObject.SetActive(true);
            ShowTips(LocManager.GetInstance().GetText(global::SevenPokerTextId.KEY_GAME6_INFO_PALYING));
        }


        //显示牌
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        //显示注码
        mGameChips.Init(true);
        // The chips receive the whole game status, then the room exchange rate as the bet label
        // text.
        mGameChips.SetChipsInfo(mPveRoomPoker7Info.gameStatus);
        mGameChips.SetTFBetValue(RoomChange.ToString());
        //初始化用户栏
        mUserBar.Init(mCurGameState, true);


        // Branches on the server game state. Idle starts the looping wait animation with cash
        // hidden. waitBet_1 enables the coin, bet/fold and full buttons and shows logos. The two
        // compare-card states load the result cards and balance: one replays the reveal through
        // the result control, the other goes straight to the win display. Any other state is
        // treated as dealing.
        if (mPveRoomPoker7Info.gameStatus.gameStatus == Poker7GameState.enGameState_idle_0)
        {
            //空闲状态
            IsStart = false;
            ShowWaitAni(new int[0]);
            mGameChips.HideCash();
            mUserBar.ShowCoinButton(false, false, 1);
            mUserBar.ShowBetFoldButton(true, false, false, false);
            mUserBar.ShowFulButton(false);
        }
        else if (mPveRoomPoker7Info.gameStatus.gameStatus == Poker7GameState.enGameState_waitBet_1)
        {
            //准备开始状态
            IsStart = true;
            mUserBar.ShowCoinButton(false, true, 2);
            mUserBar.ShowBetFoldButton(false, true, true, false);
            mUserBar.ShowFulButton(true);
            mCardPoker.ShowLogo(true);
            mSprotPoker.ShowLogo(true);
        }
        else if (mPveRoomPoker7Info.gameStatus.gameStatus == Poker7GameState.enGameState_CompareCard)
        {
            // In the compare states the displayed balance comes from the result's player record,
            // not from the seated player record read earlier.
            CurCard = mPveRoomPoker7Info.gameStatus.gameResult.cardList;
            CurPlayerTotalCoin = mPveRoomPoker7Info.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);
            var PokerInfo = mPveRoomPoker7Info.gameStatus;
            mGameChips.SetChipsCount(Poker7GameState.enGameState_waitBet_3, false, PokerInfo.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(PokerInfo.gameResult.nowPlayer.totalJetton, false, true, false, 0f, -1f, false);
            // The reload path passes isFriome as true, while the live subcommand 7 route passes
            // false.
            ShowCardHandleNotBonus(PokerInfo.gameResult, true);
        }
        else if (mPveRoomPoker7Info.gameStatus.gameStatus == Poker7GameState.enGameState_CompareCard_2)
        {
            CurCard = mPveRoomPoker7Info.gameStatus.gameResult.cardList;
            CurPlayerTotalCoin = mPveRoomPoker7Info.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);
            var PokerInfo = mPveRoomPoker7Info.gameStatus;
            mGameChips.SetChipsCount(Poker7GameState.enGameState_waitBet_3, false, PokerInfo.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(PokerInfo.gameResult.nowPlayer.totalJetton, false, true, false, 0f, -1f, false);

            // Reloading in the second compare state jumps directly to the final win display, using
            // the BetList loaded above.
            HandleGameOverMessage(PokerInfo.gameResult);
        }
        else
        {
            //发牌状态
            IsStart = true;
            mUserBar.ShowCoinButton(false, false, 3);
            mUserBar.ShowBFButton();
            mUserBar.ShowFulButton(false);
        }


        // isReconnect is cleared after the tip, so a later UpdateViewState on the same stored
        // response does not repeat it, and HandleReconnectionGame then always rebuilds.
        if (msgRoomEnterResponse.isReconnect)
        {
            ShowTips(LocManager.GetInstance().GetText(global::SevenPokerTextId.KEY_GAME6_REVERT_OVER));
            msgRoomEnterResponse.isReconnect = false;
        }

        // Without a seated player the full multiplier comes from the game status, otherwise from
        // the player record; SetFulValue maps 0 to 1 in both cases.
        if (CurPlayerInfo.playerid == null)
        {
            SetFulValue(mPveRoomPoker7Info.gameStatus.fullSet);
        }
        else
        {
            SetFulValue(CurPlayerInfo.fullSet);
        }
    }

    #region 服务器交互

    //检查消息序号，不连续时请求恢复游戏
    private bool ProcessNeedRevertGame(int logicSeq)
    {
        // Accepts a logicSeq equal to CurLevelId, CurLevelId+1 or CurLevelId+2 and adopts it. Any
        // other value sets CurLevelId to -1, pushes the heartbeat time two seconds ahead and asks
        // for a revert. Example: CurLevelId 10 accepts 10 to 12, while 13 or 9 trigger a revert.
        // After that, only sequences -1 to 1 pass until UpdateViewState reloads CurLevelId.
        Debug.LogError("ISEQ:" + logicSeq + ":" + CurLevelId);
        if (CurLevelId != logicSeq && CurLevelId != logicSeq - 1 && CurLevelId != logicSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + logicSeq + ":" + CurLevelId);
            CurLevelId = -1;
            NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetManager.SendRevertGame();
            return true;
        }
        CurLevelId = logicSeq;
        return false;
    }

    //游戏消息分发
    private void HandleGameMessageEvent(int obType, object att)
    {
        // Makes two passes over subCmd. The first checks the sequence for 1, 3, 4, 6, 7, 8, 9, 10
        // and 15, and on a gap stops before any handler runs; 2, 5 and 13 skip the check. The
        // second pass dispatches, and 10 is checked but has no handler.
        Poker7GameMessage evt = (Poker7GameMessage)att;
        bool needRevert = false;
        switch (evt.subCmd)
        {
            case 1:
                needRevert = ProcessNeedRevertGame(evt.callIn.logicSeq);
                break;
            case 3:
                needRevert = ProcessNeedRevertGame(evt.setFull.logicSeq);
                break;
            case 4:
                needRevert = ProcessNeedRevertGame(evt.sendBet.logicSeq);
                break;
            case 6:
                needRevert = ProcessNeedRevertGame(evt.sendHandCard.logicSeq);
                break;
            case 7:
                needRevert = ProcessNeedRevertGame(evt.compCards.logicSeq);
                break;
            case 9:
                needRevert = ProcessNeedRevertGame(evt.gameStart.logicSeq);
                break;
            case 10:
                needRevert = ProcessNeedRevertGame(evt.gameStatus.logicSeq);
                break;
            case 8:
                needRevert = ProcessNeedRevertGame(evt.gameResult.logicSeq);
                break;
            case 15:
                needRevert = ProcessNeedRevertGame(evt.refreshBalance.logicSeq);
                break;
        }
        if (needRevert)
        {
            return;
        }
        // 1 and 2 both read callIn, and 4 and 5 both read sendBet, so call-in and call-out replies
        // share one handler, as do the two bet replies.
        switch (evt.subCmd)
        {
            case 1:
                HandleCallInMessage(evt.callIn);
                break;
            case 2:
                HandleCallInMessage(evt.callIn);
                break;
            case 3:
                HandleResetFullEvent(evt.setFull);
                break;
            case 4:
                HandleBetResultEvent(evt.sendBet);
                break;
            case 5:
                HandleBetResultEvent(evt.sendBet);
                break;
            case 6:
                HandleGetHandCardEvent(evt.sendHandCard);
                break;
            case 7:
                ShowCardHandleNotBonus(evt.compCards, false);
                break;
            case 9:
                HandleGameStartMessage(evt.gameStart);
                break;
            case 13:
                HandleLeaveRoomEvent(evt.backLobby);
                break;
            case 8:
                HandleGameOverMessage(evt.gameResult);
                break;
            case 15:
                HandleRefreshBalanceEvent(evt.refreshBalance);
                break;
        }
    }

    //开始游戏
    private void HandleGameStartMessage(Poker7Proto.SC_SUBS_GAME_START msgGameStart)
    {
        // The player record and round id are stored before the state branch, because
        // ShowIdleStatus and ShowGameOverStatus read CurPlayerInfo and UniqueId through ResetUI.
        CurPlayerInfo = msgGameStart.nowPlayer;
        CurPlayerTotalCoin = msgGameStart.nowPlayer.totalJetton;
        UniqueId = msgGameStart.gameUniqueId;
        mGameChips.SetChipsPrize(msgGameStart.murniWinGet);
        if (msgGameStart.gameStatus == Poker7GameState.enGameState_idle_0)
        {
            // Idle resets the display, then shows a credit value of zero.
            ShowIdleStatus();
            mGameChips.SetTFCrditValue(0, false, true, false, 0f, -1f, false);
        }
        else if (msgGameStart.gameStatus == Poker7GameState.enGameState_waitBet_1)
        {
            IsStart = true;

            //准备就绪
            ShowGameOverStatus();
        }
        else
        {
            IsStart = true;
            //已经开牌
            CurPlayerInfo = msgGameStart.nowPlayer;
            // Any later state rebuilds completely from the stored room-enter response.
            InitRootData();
        }
    }

    //收到时，清除操作limit标记，置为可操作状态
    private void HandleResetFullEvent(Poker7Proto.SC_SUBS_SET_FULL msgSelectFull)
    {
        // Closes the wait and edit pages left open by the request, then applies the confirmed
        // multiplier through SetFulValue.
        UIManager.HidePage(UIManager.NetTipsPage_PATH);
        UIManager.HidePage(UIGame6Config.S_GAME6_EDITFULPAGE);
        SetFulValue(msgSelectFull.card);
    }

    //收到此条时，筹码总置为新的数额
    private void HandleRefreshBalanceEvent(Poker7Proto.SC_SUBS_REFRESH_BALANCE msgCash)
    {
        // Closes the wait page that RefreshBalance opened and replaces both the stored and the
        // displayed wallet total.
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        AllPacketJetton = msgCash.allPacketJetton;
        mGameChips.SetCash(msgCash.allPacketJetton, false);
    }
    //call in / call out 返回
    private void HandleCallInMessage(Poker7Proto.SC_SUBS_CALL_IN msgCallIn)
    {
        // A nowCoin of 0 plays the chips take-out sound; any other value re-shows the bet/fold
        // buttons, but only while IsStart is true. The table balance and wallet total are updated
        // either way.
        if (msgCallIn.nowCoin == 0)
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CHIPS_TAKEOUT));
        }
        else if (IsStart)
        {
            mUserBar.ShowBFButton();
        }

        UIManager.HidePage(UIManager.NetTipsPage_PATH);
        CurPlayerTotalCoin = msgCallIn.nowCoin;
        AllPacketJetton = msgCallIn.allPacketJetton;
        mGameChips.SetTFCrditValue(msgCallIn.nowCoin, true, true, false, 0f, -1f, false);
        mGameChips.SetCash(msgCallIn.allPacketJetton, true);
    }

    //获得手牌
    private void HandleGetHandCardEvent(Poker7Proto.SC_SUBS_SEND_HAND_CARD msgInterval)
    {
        // For a new hand, earlier animations, result playback and pages are cleared and IsCountWin
        // is reset before dealing. CurPlayerInfo.playerid must be non-null here, since CompareTo
        // is called on it.
        ClearUIState(true);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        CloseSubPages();
        IsCountWin = false;

        mTishiText.gameObject.SetActive(false);
        CurCard = msgInterval.cardList;
        if (CurPlayerInfo.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = LYMGameState.Player;
        }
        else
        {
            //else 观众
            mCurGameState = LYMGameState.Watcher;
        }
        IsStart = true;
        // Both views animate the deal with a card delay of 6.5; the full-bet button stays hidden
        // during the hand.
        ShowAndChangeCardHandle(6.5f, msgInterval.cardList);
        mUserBar.ShowFulButton(false);
    }

    //开牌
    private void HandleShowCardsEvent(int[] HandCard, int[] ShowKeyCard)
    {
        // Called by the result control through OnShowCard. ClearUIState(false) stops the other
        // coroutines but keeps that control running; passing true would stop the caller in the
        // middle of its sequence.
        ClearUIState(false);
        mCardPoker.GetPokerFromServer(HandCard, false);
        mSprotPoker.GetPokerFromServer(HandCard, false);
        mCardPoker.ShowLastThreeCard(true);
        mSprotPoker.ShowLastThreeCard(true);
        SelectWinCard(ShowKeyCard);
    }
    //下注结果
    private void HandleBetResultEvent(Poker7Proto.SC_SUBS_SEND_BET msgBetResult)
    {
        // betLists must be non-null for the copy that replaces BetList. Only betType 5 updates the
        // balances, chip count and prize; other types only reset the visuals and hide the net tip.
        BetList = new int[msgBetResult.betLists.Length];
        for (var i = 0; i < BetList.Length; i++)
        {
            BetList[i] = msgBetResult.betLists[i];
        }
        ClearUIState(true);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        mGameChips.Init(false);

        IsStart = false;

        UIManager.HidePage(UIManager.NetTipsPage_PATH);
        if (msgBetResult.betType == 5)
        {
            CurPlayerTotalCoin = msgBetResult.totalJetton;
            //更新总数据
            AllPacketJetton = msgBetResult.allPacketJetton;
            mGameChips.SetTFCrditValue(msgBetResult.totalJetton, true, true, false, 0f, -1f, false);
            mGameChips.SetCash(msgBetResult.allPacketJetton, false);
            mGameChips.SetChipsCount((Poker7GameState)(msgBetResult.mGameState), true, msgBetResult.betLists);
            mGameChips.SetChipsPrize(msgBetResult.murniWinGet);
        }
    }

    //结算并播放赢牌动画
    private void HandleGameOverMessage(Poker7Proto.SC_SUBS_COMP_CARDS_RES msgComp)
    {
        // The stop-win button appears only for the seated player.
        if (mCurGameState == LYMGameState.Player)
        {
            mStopWinButoon.gameObject.SetActive(true);
        }
        ClearUIState(true);
        CloseSubPages();
        SoundManager.GetInstance().OtherSEStop_Stop();
        mUserBar.ShowFulButton(false);
        IsStart = false;

        // The five win parts are summed and added to the current balance rather than read from the
        // message. Example: jp 0, murni 200, win 300, full 0 and shadow 50 add 550.
        long TotalWinJetton = msgComp.nowPlayer.jpWin + msgComp.nowPlayer.murniWin + msgComp.nowPlayer.winJetton + msgComp.nowPlayer.fullWin + msgComp.nowPlayer.shadowWin;
        CurPlayerTotalCoin = CurPlayerTotalCoin + TotalWinJetton;
        IsCountWin = true;


        mGameChips.Init(false);
        mGameChips.SetChipsCount(Poker7GameState.enGameState_sendCard_4, false, BetList);

        // The user bar is set up as for a watcher, and its bet/fold buttons are then hidden, so
        // none of its actions are available during the win display.
        mUserBar.Init(LYMGameState.Watcher, false);
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();

        mCardPoker.ShowLastThreeCard(false);
        mSprotPoker.ShowLastThreeCard(false);

        SelectWinCard(msgComp.ShowKeyCard);
        mUserBar.ShowBetFoldButton(false, false, false, false);
        // Each win part above zero gets its own display. The jackpot and red-value calls receive
        // 10 - cardType; for example, cardType 7 gives 3.
        if (msgComp.nowPlayer.jpWin > 0)
        {
            mGameChips.SetJappyValue(10 - msgComp.cardType);
        }
        if (msgComp.nowPlayer.shadowWin > 0)
        {
            mGameChips.SetShadowBonusValue(msgComp.nowPlayer.shadowWin);
        }
        if (msgComp.nowPlayer.murniWin > 0)
        {
            mGameChips.SetMurinWin(msgComp.nowPlayer.murniWin, msgComp.cardType, msgComp.nowPlayer.winJetton);
        }
        if (msgComp.nowPlayer.winJetton > 0)
        {
            mGameChips.SetValueRed(10 - msgComp.cardType, msgComp.nowPlayer.winJetton);
        }
        SoundManager.GetInstance().OtherSEStop_Stop();
        PlayWinBonussSound(TotalWinJetton);
        // EndWinAni runs up to its first yield inside StartCoroutine and may change
        // msgComp.cardType and winJetton there, after the displays above have already read them.
        EndWinCor = StartCoroutine(EndWinAni(msgComp));
    }

    //开局界面
    private void ShowIdleStatus()
    {
        // Stops other sound effects, rebuilds the view from CurPlayerInfo, starts the idle wait
        // loop and sets the idle user-bar buttons.
        SoundManager.GetInstance().OtherSEStop_Stop();
        ResetUI();
        ShowWaitAni(new int[0]);
        mUserBar.ShowCoinButton(false, false, 1);
        mUserBar.ShowBetFoldButton(true, false, false, false);
        mUserBar.ShowFulButton(false);
    }
    //准备界面
    private void ShowGameOverStatus()
    {
        // Prepares the ready state: reset, show the balance, start the user bar, enable the coin,
        // bet/fold and full buttons, show logos and clear the shadow bonus.
        SoundManager.GetInstance().OtherSEStop_Stop();
        ResetUI();
        mGameChips.SetTFCrditValue(CurPlayerTotalCoin, false, true, false, 0f, -1f, false);
        mUserBar.SetGameStart();
        mUserBar.ShowCoinButton(false, true, 2);
        mUserBar.ShowBetFoldButton(false, true, true, false);
        mUserBar.ShowFulButton(true);

        mCardPoker.ShowLogo(true);
        mSprotPoker.ShowLogo(true);
        mGameChips.SetShadowBonusValue(0);
    }
    #endregion
    //确认退出
    private void SendEscapegGameMessage(enMessageBoxCallBackEvent obConfirm)
    {
        // The prompt closes on either answer. Only OK sends the back-to-lobby request with cmd 32
        // and shows the net tips page, which HandleLeaveRoomEvent hides when the result is a
        // failure.
        UIManager.HidePage(UIGame6Config.S_GAME6_TISHIPAGE);
        if (obConfirm == enMessageBoxCallBackEvent.OK)
        {
            //离开当前游戏
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_SevenPage);
            RenteZo<GameManager>.GetInstance().SetCurrentFuncGame(GameId);
            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
            string jsonStr = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY()
            {
                cmd = 32
            });
            NetManager.Send(jsonStr, false);
        }
    }
    //退出游戏
    private void HandleLeaveRoomEvent(Poker7Proto.SC_SUBS_ROOM_BACKLOBBY msgExit)
    {

        // A failed result hides the wait page and shows the reason. On success, only a departure
        // by the logged-in account updates coins, moves from CStateGame to CStateHome, stores the
        // formatted reason, restores orientation in vertical mode and plays the exit sound. Other
        // players leaving do nothing here.
        if (msgExit.result == false)
        {
            UIManager.HidePage(UIManager.NetTipsPage_PATH);
            GameManager.ProcessUserBox(msgExit.reason, GameManager.ProcessEvent.enType_Tip, string.Empty);
            return;
        }
        if (LoginManager.GetInstance().mAccountBaseInfo.id.CompareTo(msgExit.levelPlayerId) == 0)
        {
            if (msgExit.jetton > -999999999)
            {
                LoginManager.GetInstance().SetAllCoin(msgExit.jetton);
            }

            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
                LobbyManager.GetInstance().SetBackReasonCod(string.Empty);
                LobbyManager.GetInstance().SetBackReasonCod(GameManager.FormatMessage(msgExit.reason));
                Debug.LogError("backReason444:" + LobbyManager.GetInstance().GetBackReasonCod() + ":");

                if (LoginManager.IsVerticalMode)
                {

                    if (RenteZo<Game6.UIGame6PositionChange>.GetInstance().CurPositionType == Game6.UIGame6PositionChange.enPositionType.VerticalScreen)
                    {
                        if (Input.deviceOrientation != DeviceOrientation.Portrait || Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
                        {

                            Screen.orientation = ScreenOrientation.LandscapeLeft;
                        }
                    }
                    else
                    {
                        Screen.orientation = ScreenOrientation.Portrait;
                    }
                }
            }
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_OUT));
        }

    }
    /// <summary>
    ///显示全压界面
    /// </summary>
    private void ShowCashDialog()
    {
        // Opens the edit page seeded with CurFulVal; the chosen value is applied by SetFulValue
        // once HandleResetFullEvent receives the server's confirmation.
        GameObject editFulPrefab = UIManager.ShowPage(UIGame6Config.S_GAME6_EDITFULPAGE, false);
        if (editFulPrefab != null)
        {
            UIGame6EditFULPage editFulPage = editFulPrefab.GetComponent<UIGame6EditFULPage>();
            if (editFulPage != null)
            {
                editFulPage.OpenEidtFULPage(CurFulVal);
            }
        }
    }

    //点击全压
    public void ShowCash()
    {
        ShowCashDialog();
    }

    //提示信息
    public void ShowTips(string tipsInfo)
    {
        // The tips page is hidden and then shown again, so each call reopens it with the new text.
        UIManager.HidePage(UIGame6Config.S_GAME6_TIPSPAGE);
        GameObject uiPrefab = UIManager.ShowPage(UIGame6Config.S_GAME6_TIPSPAGE, false);
        if (uiPrefab != null)
        {
            UIGame6TipsPage tipsPage = uiPrefab.GetComponent<UIGame6TipsPage>();
            if (tipsPage != null)
            {
                tipsPage.OpenTipsPage(tipsInfo);
            }
        }
    }

    //跳转快捷存取
    public void ShowSaveButton()
    {
        mUserBar.ShowSaveButton();
    }
    #endregion

    #region 游戏交互
    /// <summary>
    /// 保存 快捷
    /// </summary>
    public void SendSave()
    {
        // Sends an empty bet body as subcommand 8; unlike SendBet, it leaves CurLevelId and the
        // buttons unchanged.
        print("----------------------------send save-----------------------------");
        Poker7Proto.CS_SUBS_SEND_BET msgBetResult = new Poker7Proto.CS_SUBS_SEND_BET();
        string jsonStr = JsonUtility.ToJson(msgBetResult);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 8, jsonStr);

    }

    //下注
    //返回true为成功
    public bool SendBet(int obBetIndex)
    {
        // Refuses when the table balance is below the room bet: with a balance of 50 and a RoomBet
        // of 100 it returns false and sends nothing. Otherwise it sends betType under subcommand 4
        // and runs AfterSendBet.
        if (CurPlayerTotalCoin < RoomBet)
        {
            return false;
        }
        print(DateTime.Now.Second + ":" + DateTime.Now.Millisecond + ":-----------------------send bet----------------------------------");
        Poker7Proto.CS_SUBS_SEND_BET msgBetResult = new Poker7Proto.CS_SUBS_SEND_BET();
        msgBetResult.betType = obBetIndex;
        string jsonStr = JsonUtility.ToJson(msgBetResult);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 4, jsonStr);
        AfterSendBet();
        return true;
    }

    //准备
    public bool SendReady(int obBetIndex)
    {
        // Sends the same message as SendBet but without the balance check, so it always returns
        // true.
        Poker7Proto.CS_SUBS_SEND_BET msgBetResult = new Poker7Proto.CS_SUBS_SEND_BET();
        msgBetResult.betType = obBetIndex;
        string jsonStr = JsonUtility.ToJson(msgBetResult);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 4, jsonStr);
        AfterSendBet();
        return true;
    }

    //发送后隐藏按钮并推进序号
    private void AfterSendBet()
    {
        // Hides the bet/fold buttons until a reply re-shows them, advances CurLevelId by one and
        // stamps the heartbeat time. The advance uses one step of the two-step tolerance in
        // ProcessNeedRevertGame.
        mUserBar.HideBFButton();
        CurLevelId = CurLevelId + 1;
        NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup);
    }


    //call out
    public void CallOut(int BetIndex)
    {
        // Sent as subcommand 2 with the current table balance as nowCoin; the reply goes to
        // HandleCallInMessage, the same handler call-in uses.
        Poker7Proto.CS_SUBS_CALL_IN msgCallIn = new Poker7Proto.CS_SUBS_CALL_IN();
        msgCallIn.nowCoin = CurPlayerTotalCoin;
        msgCallIn.callCoinCount = BetIndex;

        string jsonStr = JsonUtility.ToJson(msgCallIn);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 2, jsonStr);
        print("call out + " + jsonStr);
    }
    //call in
    public void CallIn(int obBetIndex)
    {
        Poker7Proto.CS_SUBS_CALL_IN msgCallIn = new Poker7Proto.CS_SUBS_CALL_IN();
        msgCallIn.nowCoin = CurPlayerTotalCoin;
        msgCallIn.callCoinCount = obBetIndex;

        string jsonStr = JsonUtility.ToJson(msgCallIn);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 1, jsonStr);
        print("call in + " + jsonStr);
    }

    /// <summary>
    /// A callType of 2 sends a call-out and any other value sends a call-in, each with a
    /// callCoinCount of 1.
    /// </summary>
    private void SendCallRequest(int roomChange, int callInCoin, long coin, int callType)
    {
        if (callType == 2)
        {
            CallOut(1);
        }
        else
        {
            CallIn(1);
        }
    }

    /// <summary>
    /// Type 2 goes with the table balance and other types go with the wallet total, before
    /// SendCallRequest chooses the direction.
    /// </summary>
    public void CallCoin(int callType)
    {
        if (callType == 2)
        {
            SendCallRequest(RoomChange, CallInCoin, CurPlayerTotalCoin, callType);
        }
        else
        {
            SendCallRequest(RoomChange, CallInCoin, AllPacketJetton, callType);
        }
    }

    //全压
    public void SetFull(int obDesBalance)
    {
        // Requests a new full multiplier under subcommand 3; HandleResetFullEvent applies the
        // confirmed value.
        Poker7Proto.CS_SUBS_SET_FULL msgSelectFull = new Poker7Proto.CS_SUBS_SET_FULL();
        msgSelectFull.card = obDesBalance;
        string jsonStr = JsonUtility.ToJson(msgSelectFull);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 3, jsonStr);
    }

    //刷新余额
    public void RefreshBalance()
    {
        // Shows the wait page, which HandleRefreshBalanceEvent closes, and sends an empty body as
        // subcommand 15.
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        Poker7Proto.SC_SUBS_REFRESH_BALANCE pct = new Poker7Proto.SC_SUBS_REFRESH_BALANCE();
        string jsonStr = JsonUtility.ToJson(pct);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, 15, jsonStr);
    }

    public int GetLevelId()
    {
        return CurLevelId;
    }
    #endregion


    #region 界面更新方法

    //重置UI
    private void ResetUI()
    {
        // Rebuilds the view from CurPlayerInfo instead of the stored response, so callers must set
        // CurPlayerInfo first. Its playerid must be non-null, because CompareTo is called on it.
        ClearUIState(true);
        CloseSubPages();

        mStopWinButoon.gameObject.SetActive(false);

        IsCountWin = false;

        mTishiText.gameObject.SetActive(false);

        CurCard = CurPlayerInfo.holeCards;

        mRoomIdText.text = RenteZo<LocManager>.GetInstance().GetText(global::SevenPokerTextId.KEY_GAME6_INFO_ROOM) + " " + RoomId;

        ///显示当前玩家信息
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        mUniqueIdText.text = UIGame6Config.GetPeriodeStr(UniqueId);

        //显示游戏玩家
        if (CurPlayerInfo.playerid.CompareTo(RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = LYMGameState.Player;
            mViewModeText.gameObject.SetActive(false);
        }
        else
        {
            mCurGameState = LYMGameState.Watcher;
            mViewModeText.gameObject.SetActive(true);
        }

        // Jackpot values come from the RateList loaded in UpdateViewState.
        mGameChips.SetJappyValue(RateList);

        //显示牌
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        //显示注码
        mGameChips.Init(true);

        //初始化用户栏
        mUserBar.Init(mCurGameState, true);

        SetFulValue(CurPlayerInfo.fullSet);

    }

    //关闭子界面
    private void CloseSubPages()
    {
        // Hides the tips, edit, chips and net-tips pages, so no sub-page from the previous phase
        // stays open.
        UIManager.HidePage(UIGame6Config.S_GAME6_TIPSPAGE);
        UIManager.HidePage(UIGame6Config.S_GAME6_EDITFULPAGE);
        UIManager.HidePage(UIGame6Config.S_GAME6_CHIPSPAGE);
        UIManager.HidePage(UIManager.NetTipsPage_PATH);
    }

    //结束牌界面
    private void ShowCardHandleNotBonus(Poker7Proto.SC_SUBS_COMP_CARDS_RES msgComp, bool isFriome = false)
    {
        // Shows the final cards without the bonus animation, taking the balance straight from
        // totalJetton. IsCountWin ends true only when the summed win is zero or below. Playback is
        // handed to mGameResulet, which calls back through the delegates set in MyStart.
        ClearUIState(true);
        CloseSubPages();
        mUserBar.ShowFulButton(false);

        IsStart = false;

        long TotalWinJetton = msgComp.nowPlayer.jpWin + msgComp.nowPlayer.murniWin + msgComp.nowPlayer.winJetton + msgComp.nowPlayer.fullWin + msgComp.nowPlayer.shadowWin;
        CurPlayerTotalCoin = msgComp.nowPlayer.totalJetton;
        IsCountWin = false;

        mCardPoker.Init(CurCard, false);
        mSprotPoker.Init(CurCard, false);
        mGameChips.Init(false);

        mUserBar.ShowBetFoldButton(false, false, false, false);
        if (TotalWinJetton <= 0)
        {
            IsCountWin = true;
            mUserBar.ShowBetFoldButton(false, false, false, false);
        }

        mGameResulet.SetResultData(msgComp, this, isFriome);
    }


    //发牌赢牌奖励动画
    IEnumerator EndWinAni(Poker7Proto.SC_SUBS_COMP_CARDS_RES msg)
    {
        // Plays the win stages in a fixed order (jackpot, full, murni, shadow, only-win), waiting
        // for the duration each chips call returns. The jackpot stage adds winJetton into its
        // amount and zeroes it, so the only-win stage is skipped after a jackpot. A cardType of 0
        // is treated as 1, giving index 9.
        if (msg.nowPlayer.jpWin > 0)
        {
            print("jppy win");
            msg.cardType = msg.cardType == 0 ? 1 : msg.cardType;
            var toGodType = (UIGame6Chips.enJoppyType)(10 - msg.cardType);
            var endJpGodType = (UIGame6Chips.enJoppyType)(10 - msg.jPCardType);
            var endJpTime = mGameChips.EndJappyWin(toGodType, endJpGodType, msg.nowPlayer.jpWin + msg.nowPlayer.winJetton);
            msg.nowPlayer.winJetton = 0;
            //wait
            yield return new WaitForSeconds(endJpTime);
        }

        if (msg.nowPlayer.fullWin > 0)
        {
            mCardPoker.ShowFulWin();
            mSprotPoker.ShowFulWin();
            var endFulTime = mGameChips.EndFullWIn(msg.nowPlayer.fullWin);
            yield return new WaitForSeconds(endFulTime);
        }

        if (msg.nowPlayer.murniWin > 0)
        {
            mCardPoker.ShowWinImg();
            mSprotPoker.ShowWinImg();
            var endMurnTime = mGameChips.EndMurinWin(msg.nowPlayer.murniWin, msg.cardType, msg.nowPlayer.winJetton);
            yield return new WaitForSeconds(endMurnTime);
        }
        if (msg.nowPlayer.shadowWin > 0)
        {
            var endSdworTime = mGameChips.EndShadowWin(msg.nowPlayer.shadowWin);
            yield return new WaitForSeconds(endSdworTime);
        }
        if (msg.nowPlayer.winJetton > 0)
        {
            var endOnlyTime = mGameChips.EndOnlyWin(msg.nowPlayer.winJetton, msg.cardType);
            yield return new WaitForSeconds(endOnlyTime);
        }
        yield return null;
    }
    //清除当前画面动画
    private void ClearUIState(bool resetResult = true)
    {
        //清除结算动画
        if (mGameResulet != null && resetResult)
            mGameResulet.Stop();


        // Each stopped coroutine field is nulled, so later clears skip it; mGameResulet is stopped
        // only when resetResult is true.
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
            WaitAniCor = null;
        }
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
            ShowCardCor = null;
        }
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
            ShowCardCor2 = null;
        }
        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
            SelecCardCor = null;
        }
        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
            SelecCardCor2 = null;
        }
        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
            EndWinCor = null;
        }
        // The shadow bonus display is zeroed on every clear, whatever resetResult is.
        if (mGameChips != null)
            mGameChips.SetShadowBonusValue(0);
    }

    #region 动画显示

    private void SelectWinCard(params int[] cards)
    {
        // Both callers run ClearUIState first, which stops any earlier selection before these
        // handles are replaced.
        SelecCardCor = StartCoroutine(mCardPoker.SelectWinCard(cards));
        SelecCardCor2 = StartCoroutine(mSprotPoker.SelectWinCard(cards));
    }

    //显示并换牌（发牌）
    public void ShowAndChangeCardHandle(float cardDelay, params int[] cardShow)
    {
        // Restarts the deal animation on both views. Any count other than seven shows the bet/fold
        // buttons at once. Exactly seven cards make each view set the hand and reveal its last
        // three cards when that view's animation finishes.
        CurCard = cardShow;
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;

        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;

        if (cardShow.Length != 7)
        {
            mUserBar.ShowBetFoldButtonAfterSendCard();
        }

        ShowCardCor = StartCoroutine(mCardPoker.ShowCardAni2(cardShow, cardDelay, () =>
        {
            if (cardShow.Length == 7)
            {
                mCardPoker.SetHandCard(cardShow);
                mCardPoker.ShowLastThreeCard(true);
            }
        }));
        ShowCardCor2 = StartCoroutine(mSprotPoker.ShowCardAni2(cardShow, cardDelay, () =>
        {
            if (cardShow.Length == 7)
            {
                mSprotPoker.SetHandCard(cardShow);
                mSprotPoker.ShowLastThreeCard(true);
            }
        }));
    }

    //空闲时播放等待动画
    private void ShowWaitAni(params int[] cardShow)
    {
        // An empty array is replaced by a fixed seven-card set; both calls in this class pass an
        // empty array.
        if (cardShow.Length == 0)
        {
            cardShow = new int[] { 66, 1, 65, 2, 13, 61, 45 };
        }
        WaitAniCor = StartCoroutine(WaitEndAni(cardShow));
    }

    //等待动画
    private IEnumerator WaitEndAni(int[] cardShow)
    {
        // After one waitTime, steps through tempIndex, showing the first 1, 2, up to 7 cards and
        // then 0 cards of cardShow, one step per waitTime, until stopped through WaitAniCor. count
        // wraps at 8, so after the eighth entry it returns to the first. cardShow needs at least
        // seven entries or Array.Copy throws.
        int count = 0;
        int[] tempCard = null;
        yield return new WaitForSeconds(waitTime);
        while (true)
        {
            int cardCount = tempIndex[count++];
            count = count % tempIndex.Length;
            tempCard = new int[cardCount];
            Array.Copy(cardShow, tempCard, cardCount);
            mCardPoker.ShowPokerAni(tempCard);
            mSprotPoker.ShowPokerAni(tempCard);
            yield return new WaitForSeconds(waitTime);
        }
    }

    #endregion

    #endregion

    #region 数据访问

    /// <summary>
    /// 获取单张牌精灵
    /// </summary>
    /// <param name="obCardVal"></param>
    /// <returns></returns>
    public static Sprite GetCardSprite(int obCardVal)
    {
        // Maps a card code to a resource name using four ranges of 13, spaced 16 apart: 1-13 D,
        // 17-29 H, 33-45 C and 49-61 S. Example: 20 gives index 4 and suit H, loading Poker/4H.
        // Codes outside the ranges return null.
        Sprite a = null;
        int cardIndex = 0;
        string path = string.Empty;

        if (obCardVal >= 1 && obCardVal <= 13)
        {
            cardIndex = obCardVal;
            path = "D";
        }
        else if (obCardVal >= 17 && obCardVal <= 29)
        {
            cardIndex = obCardVal - 16;
            path = "H";
        }
        else if (obCardVal >= 33 && obCardVal <= 45)
        {
            cardIndex = obCardVal - 32;
            path = "C";
        }
        else if (obCardVal >= 49 && obCardVal <= 61)
        {
            cardIndex = obCardVal - 48;
            path = "S";
        }
        if (cardIndex == 0 || path.Length == 0)
        {
            return null;
        }

        a = Resources.Load("Poker/" + cardIndex + path, typeof(Sprite)) as Sprite;

        return a;

    }

    /// <summary>
    /// 显示LYM图片数字
    /// </summary>
    /// <param name="num"></param>
    /// <param name="numSpt"></param>
    /// <param name="manSpt"></param>
    /// <param name="color"></param>
    public void GetSportModeSprite(int num, out Sprite numSpt, out Sprite manSpt, out Color color)
    {
        numSpt = null;
        manSpt = null;

        int rate;
        int manRate;
        // Both indices and the colour come from UIGame6Config; the colour is set only by that
        // call.
        UIGame6Config.GetSportModeImage(num, out rate, out manRate, out color);

        // Indices outside the arrays leave the sprites null.
        if (0 <= rate && rate < mLYMNumAry.Length)
        {
            numSpt = mLYMNumAry[rate];
        }
        if (0 <= manRate && manRate < mLYMManAry.Length)
        {
            manSpt = mLYMManAry[manRate];
        }

    }
    /// <summary>
    /// Returns the root published in Awake.
    /// </summary>
    public static UIGame6Root GetInstance()
    {
        return _instance;
    }


    #endregion


    private void PlayWinBonussSound(long obVal)
    {
        var mSoundManager = RenteZo<SoundManager>.GetInstance();
        // Only totals strictly above 100000 play the big-win sound; exactly 100000 plays the
        // normal one.
        bool isWin = obVal > 100000;
        if (isWin)
        {
            mSoundManager.Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_WIN_BIG));
        }
        else
        {
            mSoundManager.Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_WIN));
        }
    }

    //按牌型名称播放大奖音效
    internal void PlayJackpotSoundByName(string pg)
    {
        // Maps pattern names to clips. The ROYAL, STR and 4K groups accept plain, m-prefixed and
        // f-suffixed forms, while 5K accepts only the plain and f-suffixed forms. Any other name
        // plays nothing.
        if (string.IsNullOrEmpty(pg))
        {
            return;
        }

        if (pg.CompareTo("mROYAL") == 0 || pg.CompareTo("mROYALf") == 0 || pg.CompareTo("ROYAL") == 0 || pg.CompareTo("ROYALf") == 0)
        {
            PlayJackpotSound(UIGame6Chips.enJoppyType.RoyalFlush);
        }
        else if (pg.CompareTo("5K") == 0 || pg.CompareTo("5Kf") == 0)
        {
            PlayJackpotSound(UIGame6Chips.enJoppyType.FiveOfKind);
        }
        else if (pg.CompareTo("mSTR") == 0 || pg.CompareTo("mSTRf") == 0 || pg.CompareTo("STR") == 0 || pg.CompareTo("STRf") == 0)
        {
            PlayJackpotSound(UIGame6Chips.enJoppyType.StraightFlush);
        }
        else if (pg.CompareTo("m4K") == 0 || pg.CompareTo("m4Kf") == 0 || pg.CompareTo("4K") == 0 || pg.CompareTo("4Kf") == 0)
        {
            PlayJackpotSound(UIGame6Chips.enJoppyType.FourOfKind);
        }
    }
    private void Update()
    {
        // Escape opens the same confirmation as the exit button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitButtonClick();
        }

        #region 不同平台切换方向
        // Outside Windows, an x acceleration of 0.8 or more in either direction requests the
        // vertical layout, and the same for y requests the horizontal one. If both hold in one
        // frame, the horizontal request runs last.
        if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
        {
            if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
            {
                RenteZo<UIGame6PositionChange>.GetInstance().UIPositionChange(UIGame6PositionChange.enPositionType.VerticalScreen);
            }
            if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
            {
                RenteZo<UIGame6PositionChange>.GetInstance().UIPositionChange(UIGame6PositionChange.enPositionType.HorizontalScreen);
            }
        }
        #endregion

        //更新音乐
        UpdateEffectSound();
    }

    /// <summary>
    /// Runs every frame from Update, after the orientation checks.
    /// </summary>
    private void UpdateEffectSound()
    {
        if (mEffectAudioSource == null)
        {
            return;
        }
        // Every frame SoundManager's state is brought into line with whether the effect source is
        // playing; when effects are off only the Resume_BGM branch is used.
        if (IsPlayBGEffectSound)
        {
            if (mEffectAudioSource.isPlaying)
            {
                if (SoundManager.GetInstance().isBGMPlaying())
                {
                    RenteZo<SoundManager>.GetInstance().Pause_BGM();
                }
            }
            else
            {
                if (!SoundManager.GetInstance().isBGMPlaying())
                {
                    RenteZo<SoundManager>.GetInstance().Resume_BGM();
                }
            }
        }
        else
        {
            if (!SoundManager.GetInstance().isBGMPlaying())
            {
                RenteZo<SoundManager>.GetInstance().Resume_BGM();
            }
        }
    }

    #region 界面View交互

    /// <summary>
    /// 只赢牌型奖励
    /// </summary>
    /// <param name="as_jackpotPrize"></param>
    /// <param name="type"></param>
    private void OnlyWinEvent(long as_jackpotPrize, int type)
    {
        // type is read as 10 - type. Differences 0 to 3 play a pattern voice first; for example,
        // type 8 gives 2 and the straight-flush voice. PlayJackpotSound then picks a clip for the
        // same enum value, and the chips show the prize.
        if (10 - type == 0)
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CARDTYPE_ROYALFLUSH));
        }
        else if (10 - type == 1)
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CARDTYPE_5OFKIND));
        }
        else if (10 - type == 2)
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CARDTYPE_STRAIGHTFLUSH));
        }
        else if (10 - type == 3)
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CARDTYPE_4OFKIND));
        }
        PlayJackpotSound((UIGame6Chips.enJoppyType)(10 - type));
        mGameChips.SetOnlyWin(as_jackpotPrize, type);
    }

    /// <summary>
    /// 增加Murin显示
    /// </summary>
    /// <param name="winCoin"></param>
    /// <param name="type"></param>
    private void MurniWin(long winCoin, int type, long jackotPrize)
    {
        // Both views show the win image before the chips show the murni amount.
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        mGameChips.SetMurinWin(winCoin, type, jackotPrize);
    }

    /// <summary>
    /// 增加jpWin显示
    /// </summary>
    private void JpWin(int cardType, int jpCardType, long winJetton)
    {
        // Matches the jackpot step of EndWinAni for playback driven by the result control; a
        // cardType of 0 becomes 1. The jackpot clip plays when the chips invoke the callback.
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        print("jppy win");
        cardType = cardType == 0 ? 1 : cardType;
        var toGodType = (UIGame6Chips.enJoppyType)(10 - cardType);
        var endJpGodType = (UIGame6Chips.enJoppyType)(10 - jpCardType);
        mGameChips.PlayJappyBonus(toGodType, endJpGodType, winJetton, () => PlayJackpotSound(endJpGodType));
    }

    /// <summary>
    /// 全压奖励显示
    /// </summary>
    private void FullWin(long fullWin)
    {
        // Plays the full-win sound, marks both views and shows the amount on the chips.
        RenteZo<SoundManager>.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_FUL_GOLD));
        mCardPoker.ShowFulWin();
        mSprotPoker.ShowFulWin();
        mGameChips.SetFullWin(fullWin);
    }

    /// <summary>
    /// 奖池奖励显示
    /// </summary>
    /// <param name="mWinJetton"></param>
    private void ShadowWin(long mWinJetton)
    {
        mGameChips.SetShadowWin(mWinJetton);
    }

    /// <summary>
    /// 设置全压倍数
    /// </summary>
    private void SetFulValue(int mVal)
    {
        // A 0 becomes 1: a fullSet of 0 displays 1, and the edit page then starts at 1.
        mVal = mVal == 0 ? 1 : mVal;
        CurFulVal = mVal;
        mGameChips.SetFulShow(mVal);
    }

    /// <summary>
    /// 播放大奖音效
    /// </summary>
    private void PlayJackpotSound(UIGame6Chips.enJoppyType jpGetVal)
    {
        // Only four types have a clip; any other value plays nothing.
        if (jpGetVal == UIGame6Chips.enJoppyType.RoyalFlush)
        {
            PlayEffectClip(mRoyalFlushAudioClip);
        }
        else if (jpGetVal == UIGame6Chips.enJoppyType.FiveOfKind)
        {
            PlayEffectClip(m5kAudioClip);
        }
        else if (jpGetVal == UIGame6Chips.enJoppyType.StraightFlush)
        {
            PlayEffectClip(mStrFlushAudioClip);
        }
        else if (jpGetVal == UIGame6Chips.enJoppyType.FourOfKind)
        {
            PlayEffectClip(m4kAudioClip);
        }
    }

    private void PlayEffectClip(AudioClip clip)
    {
        // When effects are on, SoundManager.Pause_BGM is called before the clip plays; the clip still
        // plays when muted because the source's mute flag is what silences it.
        if (IsPlayBGEffectSound)
        {
            RenteZo<SoundManager>.GetInstance().Pause_BGM();
        }
        // Assigning the clip and calling Play restarts the source with the new clip, replacing any
        // clip that is still sounding.
        mEffectAudioSource.clip = clip;
        mEffectAudioSource.Play();
    }

    #endregion
}
