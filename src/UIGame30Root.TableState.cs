/*
 * Holds the Five Joker table's state and its parts for both layouts, and routes the server's
 * replies to handlers by sub-command. Awake registers the ReplyHandlers map under GAME_ID and
 * OnDisable removes the same map, so the two always match. In a round, onChangeDealOrDraw sends
 * SUB_DEAL with the bet and OnDealRES lays the hand. Hold taps then pick cards, onChangeDealOrDraw
 * sends SUB_DRAW, and OnDrawRES settles the hand and offers the win. mWaiting blocks a second
 * request until a reply clears it, and isDeal decides whether the next request is a deal or a
 * draw. A win then goes to OnMoneyRES when taken, or through OnGamble and OnGuessRES when gambled.
 */
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using JokerPokerProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Five Joker table's parts and state, the server's replies it hears (game "30") and the
/// handlers its buttons call. The table shows in two views, the landscape one and the "S" one;
/// a round is a deal, holds, a draw; a win can be taken or gambled.
/// </summary>
public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// What the table takes clicks for: a round, or a gamble (the gamble page is open).
    /// </summary>
    public enum STATE
    {
        GAME_NORMAL,
        GAME_GAMBLE
    }

    /// <summary>
    /// A round runs from its deal until its draw is settled.
    /// </summary>
    public enum GameState
    {
        None,
        Gaming
    }

    /// <summary>
    /// handCard holds the amount at stake in a gamble, copied from GambleAmount. headPageURL holds
    /// the account icon, or "0" when there is none.
    /// </summary>
    public class PlayerInfo
    {
        public long handCard;
        public string headPageURL;
    }

    public delegate void OnCallBack(float time);

    /// <summary>
    /// Sub-commands under game id "30". SUB_GAMBLE and SUB_GAMBLE_FROM_END share one handler, as do
    /// SUB_SAVE and SUB_REFRESH. SUB_JACKPOT is only sent, and has no entry in ReplyHandlers.
    /// </summary>
    private const string GAME_ID = "30";
    private const int SUB_DEAL = 1;
    private const int SUB_DRAW = 2;
    private const int SUB_GAMBLE = 12;
    private const int SUB_GUESS = 13;
    private const int SUB_GAMBLE_FROM_END = 14;
    private const int SUB_GM = 16;
    private const int SUB_SAVE = 17;
    private const int SUB_REFRESH = 18;
    private const int SUB_JACKPOT = 19;

    /// <summary>
    /// Entry i labels row i of the pay table, next to oddsList[i]; the 12 names match the 12
    /// cardTypeOddsS rows.
    /// </summary>
    private static readonly string[] CardTypeNames =
    {
        "ACE PAIR", "TWO PAIR", "3 OF KIND", "STRAIGHT", "FLUSH", "FULL HOUSE",
        "FULL HOUSE", "4 OF KIND", "STRAIGHT FLUSH", "5 OF KIND", "ROYAL FLUSH", "HAPPY ROYAL"
    };

    private static UIGame30Root _instance;

    [Header("Horizontal")]
    [SerializeField] private Button[] fiveHold = new Button[5];
    [SerializeField] private Button[] fiveHoldBtn = new Button[5];
    [SerializeField] private Button changeOdds, maxOdds, dealOrDrw, btnGmable, saveBtn, openRule, openBtnMusic, refreshCoin, lobby, cashier;
    [SerializeField] private GameObject winCardType, oddsScroll, oddsContainer, betOddsPerfbe, changeTitle, BigBouns;
    [SerializeField] private Text textMoney, roomP, localJackpot, onlineJackpot;

    [Header("Vertical")]
    [SerializeField] private Button[] fiveHoldS = new Button[5];
    [SerializeField] private Button[] fiveHoldBtnS = new Button[5];
    [SerializeField] private Button changeOddsS, maxOddsS, dealOrDrwS, btnGmableS, saveBtnS, openRuleS, openBtnMusicS, refreshCoinS, lobbyS, cashierS;
    [SerializeField] private GameObject winCardTypeS, oddsScrollS, oddsContainerS, betOddsPerfbeS, changeTitleS, BigBounsS, viewModeS, winRayolS;
    [SerializeField] private GameObject[] cardTypeOddsS = new GameObject[12];
    [SerializeField] private Text textMoneyS, roomPS, roomIdS, textNameS, localJackpotS, onlineJackpotS;
    [SerializeField] private Image headImgS;

    [Header("GM")]
    [SerializeField] private GameObject testObj;
    [SerializeField] private Button send, openBtn, emptyBtn, closeBtn;
    [SerializeField] private GameObject[] cardArry = new GameObject[53];
    [SerializeField] private Image[] clickCard = new Image[5];
    [SerializeField] private Image[] reciveCard = new Image[5];
    [SerializeField] private Text sendTxt, reciveTxt, cardTypeTxt;
    [SerializeField] private GameObject[] openOrCloseErr = new GameObject[1];

    [Header("Art")]
    [SerializeField] private Sprite[] card30 = new Sprite[54];
    [SerializeField] private Sprite[] smlCard = new Sprite[53];
    [SerializeField] private Sprite[] txtType = new Sprite[13];
    [SerializeField] private Sprite[] btnCirlImag = new Sprite[2];
    [SerializeField] private Sprite[] bounsRew = new Sprite[2];
    [SerializeField] private Sprite[] dealOrDraw = new Sprite[2];
    [SerializeField] private AudioClip m4kAudioClip, m5kAudioClip, mStrFlushAudioClip, mRoyalFlushAudioClip, mHappyRoyalAudioClip;

    private STATE state = STATE.GAME_NORMAL;
    private GameState mGameState = GameState.None;
    private PlayerInfo myPlayer;
    private AudioSource mEffectAudioSource;
    /// <summary>
    /// The bets the room allows, from tableInfo.betList; myOdds is set from this list by GetFixData
    /// and changeOdds2.
    /// </summary>
    private List<int> betArry = new List<int>();
    /// <summary>
    /// Starts empty, so ReloadOdds fills no rows until GetFixData loads the room's pay table.
    /// </summary>
    private int[] oddsList = new int[0];
    /// <summary>
    /// Sent as holdList with the draw request.
    /// </summary>
    private List<int> myCard = new List<int>();
    private List<int> sendCard = new List<int>();
    private List<Tween> mCountJumpTweenLst;
    private Tween mTablePotChange;
    private UIGame30GamblePage mGamblePage;
    private int myOdds;
    private int mLogicSeq;
    private int cardWinType;
    private int cur_HoldCardNum = 5;
    /// <summary>
    /// The last jackpot values stored by ReloadJacked. ShowOnlineJackpot reuses localStart, and
    /// OnDrawRES reuses onlineStart.
    /// </summary>
    private int localStart;
    private int onlineStart;
    private long myMoney;
    /// <summary>
    /// The win waiting to be taken or gambled. Gamble replies overwrite it with the amount at
    /// stake, and OnMoneyRES sets it to 0 when a gamble or a win ends.
    /// </summary>
    private long myWinCoin;
    private long curRoomType = 1;
    private bool openOdd;
    /// <summary>
    /// True while a dealt hand waits for its draw. In that state the deal/draw button sends a draw
    /// and hold taps are accepted; OnDrawRES sets it back to false.
    /// </summary>
    private bool isDeal;
    private bool cardRot;
    private bool mCardR;
    private bool judge5joker;
    private bool animaEnd = true;
    private bool IsPlayBGEffectSound;
    // A request is out (a deal or a draw) and its reply has not come.
    private bool mWaiting;

    private void Awake()
    {
        _instance = this;
        AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        // Falls back to "0" when there is no account info or its icon is empty.
        myPlayer = new PlayerInfo { headPageURL = info != null && !string.IsNullOrEmpty(info.icon) ? info.icon : "0" };
        foreach (KeyValuePair<int, NetManager.EventHandlerNetPkgMsg> handler in ReplyHandlers())
        {
            NetManager.AddSubCmdHandler(GAME_ID, handler.Key, handler.Value);
        }
    }

    /// <summary>
    /// The table's handlers of the server's replies, by sub-command.
    /// </summary>
    private Dictionary<int, NetManager.EventHandlerNetPkgMsg> ReplyHandlers()
    {
        // Each call builds a new dictionary, but method-group delegates on the same target and
        // method compare equal, so the removal in OnDisable matches what Awake added.
        return new Dictionary<int, NetManager.EventHandlerNetPkgMsg>
        {
            { SUB_DEAL, OnDealRES }, { SUB_DRAW, OnDrawRES }, { SUB_GAMBLE, OnGambleRES }, { SUB_GAMBLE_FROM_END, OnGambleRES },
            { SUB_GUESS, OnGuessRES }, { SUB_GM, OnGmRES }, { SUB_SAVE, OnMoneyRES }, { SUB_REFRESH, OnMoneyRES }
        };
    }

    private void Start()
    {
        MyStart();
    }

    private void OnDisable()
    {
        // Stops any pending Invoke calls on this component before the handlers are removed.
        CancelInvoke();
        foreach (KeyValuePair<int, NetManager.EventHandlerNetPkgMsg> handler in ReplyHandlers())
        {
            NetManager.RemoveSubCmdHandler(GAME_ID, handler.Key, handler.Value);
        }
        if (_instance == this)
        {
            _instance = null;
        }
    }

    #region the server's replies
    /// <summary>
    /// Each reply carries its own JSON in the game message body's privatedata, and Read parses that
    /// inner layer as T.
    /// </summary>
    private static T Read<T>(NetPkgMsg data)
    {
        return JsonUtility.FromJson<T>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
    }

    private void OnDealRES(NetPkgMsg data)
    {
        // Cleared before the error check, so a refused deal still frees the button.
        mWaiting = false;
        JokerPokerProto.SC_SUBS_GAME_START msg = Read<JokerPokerProto.SC_SUBS_GAME_START>(data);
        if (!string.IsNullOrEmpty(msg.errmsg))
        {
            // A refused deal shows the server's message as a tip and unlocks the bet buttons so
            // another bet can be picked.
            GameManager.ProcessUserBox(msg.errmsg, GameManager.ProcessEvent.enType_Tip, string.Empty);
            SetOddsBtnStatus(true);
            return;
        }
        // The save buttons, the old hand's win banner and the held marks are cleared before the
        // new hand is laid. The button is relabelled last, so it reflects isDeal as
        // SC_SUBS_GAME_START leaves it.
        saveBtn.gameObject.SetActive(false);
        saveBtnS.gameObject.SetActive(false);
        clearWinCardType(false);
        ResetHeldCards();
        SC_SUBS_GAME_START(msg);
        setBtnColType();
    }

    /// <summary>
    /// The draw: the hand the held cards make with the new ones, its type and what it won. The win
    /// waits to be taken or gambled; the balance is the server's.
    /// </summary>
    private void OnDrawRES(NetPkgMsg data)
    {
        mWaiting = false;
        SC_SUBS_HOLD_CARD msg = Read<SC_SUBS_HOLD_CARD>(data);
        // A failed return code or an empty holdCards list leaves the table unchanged, although
        // mWaiting has already been cleared.
        if (msg.stRet != (uint)GameLogicProto.TienLenGameReturnCodes.SUCCESS || msg.holdCards.Length == 0)
        {
            return;
        }
        // The final hand is taken from the last entry of holdCards; the whole message still goes
        // to RefreshHoldCard.
        int[] hand = msg.holdCards[msg.holdCards.Length - 1].cards;
        StartCoroutine(RefreshHoldCard(msg));
        StartCoroutine(GameStartSmall(true, hand));
        isDeal = false;
        mGameState = GameState.None;
        cardWinType = msg.cardType;
        // The win offered is the score plus the jackpot won: winScore 500 with winJackpot 2000
        // gives 2500.
        myWinCoin = msg.winScore + msg.winJackpot;
        myMoney = msg.allPacketJetton;
        ReloadMyCard();
        ResetHeldCards();
        // A card type of 0 shows no banner. Any other value indexes txtType, which has 13 sprites,
        // for the WIN image, and plays that hand's sound.
        if (cardWinType != 0)
        {
            winCardType.transform.Find("WIN").GetComponent<Image>().sprite = txtType[cardWinType];
            winCardType.SetActive(true);
            winCardTypeS.SetActive(true);
            showWinAnimControCom();
            PlayBigBunsMusic(cardWinType);
        }
        // The gamble and take buttons show in both layouts only when something was won.
        btnGmable.gameObject.SetActive(myWinCoin > 0);
        btnGmableS.gameObject.SetActive(myWinCoin > 0);
        saveBtn.gameObject.SetActive(myWinCoin > 0);
        saveBtnS.gameObject.SetActive(myWinCoin > 0);
        // Only the local jackpot comes with the draw; the online one keeps the last value stored
        // in onlineStart.
        ReloadJacked((int)msg.localJackpotScore, onlineStart);
        ReloadJackedOrd((int)msg.localJackpotScore, onlineStart);
        SetMyMoney(myMoney);
        SetOddsBtnStatus(true);
        IsBoltOddsBtn(true);
        setBtnColType();
    }

    private void OnGambleRES(NetPkgMsg data)
    {
        // Replies to both SUB_GAMBLE and SUB_GAMBLE_FROM_END are passed on unchanged as a GAMBLE
        // global event.
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(GlobalEvent.GAMBLE, Read<Gamble_Scene>(data));
    }

    private void OnGuessRES(NetPkgMsg data)
    {
        Gamble_Scene scene = Read<Gamble_Scene>(data);
        // Each guess replaces the amount at stake with the scene's GambleAmount; the result is
        // shown only if the gamble page is open.
        myWinCoin = scene.GambleAmount;
        myPlayer.handCard = scene.GambleAmount;
        if (mGamblePage != null)
        {
            mGamblePage.ShowResult(scene);
        }
    }

    private void OnGmRES(NetPkgMsg data)
    {
        SC_SUBS_GM_MESSAGE(Read<SC_SUBS_GM_MESSAGE>(data));
    }

    /// <summary>
    /// The balance after a win was taken (or a gamble ended), or asked for again.
    /// </summary>
    private void OnMoneyRES(NetPkgMsg data)
    {
        Gamble_Scene scene = Read<Gamble_Scene>(data);
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        // A gamble in progress, or a zero amount, ends the win: the page closes, the state returns
        // to GAME_NORMAL and the win and its buttons are cleared. A refresh outside a gamble that
        // still reports an amount keeps the pending win.
        if (state == STATE.GAME_GAMBLE || scene.GambleAmount == 0)
        {
            UIManager.HidePage(UIManager.GAME30_GAMBLE_PAGE_PATH);
            mGamblePage = null;
            state = STATE.GAME_NORMAL;
            myWinCoin = 0;
            btnGmable.gameObject.SetActive(false);
            btnGmableS.gameObject.SetActive(false);
            saveBtn.gameObject.SetActive(false);
            saveBtnS.gameObject.SetActive(false);
        }
        // The balance shown always comes from the server's allPacketJetton.
        SetMyMoney(scene.allPacketJetton);
        setBtnColType();
    }

    /// <summary>
    /// A gamble started: the gamble page opens with the amount at stake.
    /// </summary>
    private void OnGamble(int eventId, object data)
    {
        Gamble_Scene scene = (Gamble_Scene)data;
        myPlayer.handCard = scene.GambleAmount;
        myWinCoin = scene.GambleAmount;
        // GAME_GAMBLE makes onChangeDealOrDraw ignore taps until OnMoneyRES sets the state back.
        state = STATE.GAME_GAMBLE;
        btnGmable.gameObject.SetActive(false);
        btnGmableS.gameObject.SetActive(false);
        saveBtn.gameObject.SetActive(false);
        saveBtnS.gameObject.SetActive(false);
        GameObject page = UIManager.ShowPage(UIManager.GAME30_GAMBLE_PAGE_PATH, false);
        if (page != null)
        {
            mGamblePage = page.GetComponent<UIGame30GamblePage>();
            mGamblePage.Open(scene.GambleAmount);
        }
        setBtnColType();
    }

    private void OnCharge(int eventId, object data)
    {
        // A charge only asks for the balance again through onRefreshMoney.
        onRefreshMoney();
    }

    private void SendJokerpotScore()
    {
        // The jackpot request reuses the deal message shape, with a bet of 0.
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_JACKPOT, JsonUtility.ToJson(new CS_SUBS_GAME_START { iBet = 0 }));
    }

    private void SendJokerpotScoreHandler(int eventId, object data)
    {
        // The payload is cast to SC_SUBS_GAME_START. Both layouts are updated, and ReloadJacked
        // also stores the values in localStart and onlineStart.
        JokerPokerProto.SC_SUBS_GAME_START jackpots = (JokerPokerProto.SC_SUBS_GAME_START)data;
        ReloadJackedOrd((int)jackpots.localJackpotScore, (int)jackpots.onlineJackpotScore);
        ReloadJacked((int)jackpots.localJackpotScore, (int)jackpots.onlineJackpotScore);
    }
    #endregion

    #region buttons
    /// <summary>
    /// Deals a hand at the bet chosen or, with a hand dealt, draws for the cards not held.
    /// </summary>
    private void onChangeDealOrDraw()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        // Ignored while a request is out or a gamble is on, although the click sound still plays.
        if (mWaiting || state != STATE.GAME_NORMAL)
        {
            return;
        }
        // Set before sending, so a second tap cannot send again until a reply clears it.
        mWaiting = true;
        if (!isDeal)
        {
            // The bet buttons stay locked during a round; OnDrawRES and a refused deal unlock
            // them.
            SetOddsBtnStatus(false);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_DEAL, JsonUtility.ToJson(new CS_SUBS_GAME_START { iBet = myOdds }));
        }
        else
        {
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_DRAW, JsonUtility.ToJson(new CS_SUBS_HOLD_CARD { holdList = myCard.ToArray() }));
        }
    }

    private void OnClickFiveHoldCard(int index)
    {
        // A card can be held or released only while a hand waits for its draw and no request is
        // out.
        if (isDeal && !mWaiting)
        {
            HoldCardVertical(index);
        }
    }

    private void onSaveMoney()
    {
        // Nothing is sent when there is no win to take.
        if (myWinCoin > 0)
        {
            SendSaveMoney();
        }
    }

    private void onLobbyBtn()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        ShowBackLobby();
    }

    private void backlobby(enMessageBoxCallBackEvent result)
    {
        UIManager.HidePage(UIManager.MessageBoxPagePath);
        // The message box always closes, and only OK goes on to OnGameStateUpdate.
        if (result == enMessageBoxCallBackEvent.OK)
        {
            OnGameStateUpdate();
        }
    }

    /// <summary>
    /// Leaves the table for the lobby; the server takes a win not yet taken into the balance.
    /// </summary>
    private void BackToLobby()
    {
        // Pending invokes are cancelled before the table tells the server it is leaving and
        // switches to the CStateHome state.
        CancelInvoke();
        NetManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY { cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY }), false);
        StateManager.ChangeState("CStateHome", false);
    }

    private void onChargeMoney()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        UIManager.ShowPage(UIManager.BankPagePath, false);
    }

    private void onOpenRule()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        Make_gameStart();
    }

    private void onOpenOrCloseMusicBtn()
    {
        SoundManager sound = RenteZo<SoundManager>.GetInstance();
        // Flips the background music between muted and playing.
        sound.SetBGMMute(!sound.IsBGMMute());
    }

    private void onClickoddsS(int index)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_coinend));
        changeOdds2(index);
        // After a bet is picked, openOdd is set and the toggles are recycled.
        openOdd = true;
        RecycleOddsToggleClick();
    }

    private void changeOdds2(int index)
    {
        // index points into betArry, so the pay table's numbers follow the new bet.
        myOdds = betArry[index];
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        ReloadOdds();
    }

    /// <summary>
    /// The GM's test panel: the five cards picked are sent, the server answers their hand type.
    /// </summary>
    private void testHpFive()
    {
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_GM, JsonUtility.ToJson(new CS_SUBS_GM_MESSAGE { cardList = sendCard.ToArray() }));
    }

    private void ViewChange()
    {
        hideAndClear();
    }

    private void CloseView()
    {
        testObj.SetActive(false);
    }
    #endregion

    #region the table
    /// <summary>
    /// The sound source of the big hands' clips.
    /// </summary>
    private void LoadBundleRes()
    {
        // Reuses an AudioSource already on the object, or adds one.
        mEffectAudioSource = GetComponent<AudioSource>();
        if (mEffectAudioSource == null)
        {
            mEffectAudioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    /// <summary>
    /// The room's bets and pay table, its jackpots and the player's balance, as the room gave them.
    /// </summary>
    private void GetFixData()
    {
        SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        JokerPokerProto.TableInfo tableInfo = JsonUtility.FromJson<JokerPokerProto.TableInfo>(body.roomInfo.fixRoomPrivate);
        betArry = new List<int>(tableInfo.betList);
        oddsList = tableInfo.oddsList;
        curRoomType = tableInfo.roomType;
        // The room's first bet becomes the default only when none was picked; a bet already chosen
        // is kept.
        if (myOdds == 0 && betArry.Count > 0)
        {
            myOdds = betArry[0];
        }
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        init();
        ReloadOdds();
        IsBoltOddsBtn(true);
        // The win buttons show when a win is pending and no gamble is on.
        bool win = myWinCoin > 0 && state == STATE.GAME_NORMAL;
        btnGmable.gameObject.SetActive(win);
        btnGmableS.gameObject.SetActive(win);
        saveBtn.gameObject.SetActive(win);
        saveBtnS.gameObject.SetActive(win);
        ReloadJacked((int)tableInfo.localJackpotScore, (int)tableInfo.onlineJackpotScore);
        ReloadJackedOrd((int)tableInfo.localJackpotScore, (int)tableInfo.onlineJackpotScore);
        if (body.memberlist != null && body.memberlist.Length > 0)
        {
            // The balance is taken from the first member in the list, and only when the list is
            // non-empty.
            SetMyMoney(body.memberlist[0].jetton);
        }
        setBtnColType();
    }

    /// <summary>
    /// A table entered again in the middle of a round shows where it stood: a hand waiting for its
    /// draw, a gamble waiting for its guess, or a win waiting to be taken.
    /// </summary>
    private void showDealorChange(JokerPokerProto.TableInfo tableInfo, JokerGameStatus status)
    {
        if (status == null)
        {
            return;
        }
        // State 1 with cards restores a hand waiting for its draw. It sets the bet and isDeal,
        // lays the cards in both views with the short 0.05 s step, hooks up the hold taps and
        // locks the bet buttons.
        if (status.state == 1 && status.cardList != null && status.cardList.Length > 0)
        {
            myOdds = status.iBet;
            isDeal = true;
            mGameState = GameState.Gaming;
            StartCoroutine(GameStart(true, status.cardList));
            StartCoroutine(GameStartSmall(true, status.cardList));
            RegisterDispatchMVHandle();
            RegisterDispatchMVHandleS();
            SetOddsBtnStatus(false);
        }
        else if (status.state == 2)
        {
            // State 2 reopens the gamble through OnGamble, as a new gamble would, with winScore as
            // the amount at stake.
            OnGamble(GlobalEvent.GAMBLE, new Gamble_Scene { GambleAmount = status.winScore });
        }
        else if (status.winScore > 0)
        {
            // In any other state, a positive winScore is kept as the win waiting to be taken.
            myWinCoin = status.winScore;
        }
    }

    /// <summary>
    /// The deal/draw button says what it does next.
    /// </summary>
    private void setBtnColType()
    {
        // While isDeal is true the button shows dealOrDraw[1] and DRAW; otherwise it shows
        // dealOrDraw[0] and DEAL.
        dealOrDrw.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[isDeal ? 1 : 0];
        dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[isDeal ? 1 : 0];
        dealOrDrw.transform.Find("Text").GetComponent<Text>().text = isDeal ? "DRAW" : "DEAL";
        dealOrDrwS.transform.Find("Text").GetComponent<Text>().text = isDeal ? "DRAW" : "DEAL";
    }

    /// <summary>
    /// The pay table: each hand's name and what it pays at the bet chosen.
    /// </summary>
    private void ReloadOdds()
    {
        // Stops at the shorter of the rows and oddsList. Each row pays oddsList[i] times the bet,
        // widened to long before multiplying: odds 250 at a bet of 1000 shows 250000, grouped.
        for (int i = 0; i < cardTypeOddsS.Length && i < oddsList.Length; i++)
        {
            cardTypeOddsS[i].transform.Find("name").GetComponent<Text>().text = CardTypeNames[i];
            cardTypeOddsS[i].transform.Find("num").GetComponent<Text>().text = WelrovoUtils.CountByDot((long)oddsList[i] * myOdds);
        }
    }

    private void SetOddsBtnStatus(bool active)
    {
        // Both layouts' bet buttons always lock and unlock together.
        changeOdds.interactable = active;
        maxOdds.interactable = active;
        changeOddsS.interactable = active;
        maxOddsS.interactable = active;
    }

    private void clearWinCardType(bool show)
    {
        winCardType.SetActive(show);
        winCardTypeS.SetActive(show);
        for (int i = 0; i < cardTypeOddsS.Length; i++)
        {
            // Removes the highlight, outline and marker image from every pay-table row.
            cardTypeOddsS[i].transform.Find("name").GetComponent<Outline>().enabled = false;
            cardTypeOddsS[i].transform.Find("num").GetComponent<Outline>().enabled = false;
            cardTypeOddsS[i].transform.Find("Image").gameObject.SetActive(false);
        }
    }

    private void ReloadJacked(int local, int online)
    {
        // Stores the values so later partial updates can keep the part they do not change.
        localStart = local;
        onlineStart = online;
        localJackpotS.text = WelrovoUtils.CountByDot(local);
        onlineJackpotS.text = WelrovoUtils.CountByDot(online);
    }

    private void ReloadJackedOrd(int local, int online)
    {
        // Sets only the landscape labels and stores nothing.
        localJackpot.text = WelrovoUtils.CountByDot(local);
        onlineJackpot.text = WelrovoUtils.CountByDot(online);
    }

    /// <summary>
    /// The online jackpot a broadcast carries (a jackpot was won somewhere): both layouts show it;
    /// 0, a broadcast that carried none, leaves them.
    /// </summary>
    public void ShowOnlineJackpot(long online)
    {
        if (online <= 0)
        {
            return;
        }
        // The local jackpot keeps its last stored value, and the online one is cast to int.
        ReloadJacked(localStart, (int)online);
        ReloadJackedOrd(localStart, (int)online);
    }

    /// <summary>
    /// A text with its prefix and suffix around the number.
    /// </summary>
    private void SetFormattedText(string[] format, Text text, string content)
    {
        // format[0] goes before the content and format[1], if present, after it: {"+", "%"} with
        // "5" gives "+5%".
        text.text = format[0] + content + (format.Length > 1 ? format[1] : string.Empty);
    }

    private static Sprite CardSprite(Sprite[] sprites, int card)
    {
        // Codes are laid out as block*16 + rank, with ranks 1 to 13, and the sprites pack 13 per
        // block: code 35 gives 2*13 + 3 - 1 = 28. Code 66 takes the last sprite.
        return card == 66 ? sprites[sprites.Length - 1] : sprites[card / 16 * 13 + card % 16 - 1];
    }

    /// <summary>
    /// The landscape view's cards, one after the other.
    /// </summary>
    private IEnumerator GameStart(bool again, int[] cards)
    {
        // animaEnd is false while the landscape cards are being laid, and becomes true after the
        // last one.
        animaEnd = false;
        for (int i = 0; i < cards.Length && i < fiveHold.Length; i++)
        {
            fiveHold[i].transform.Find("poker").GetComponent<Image>().sprite = CardSprite(card30, cards[i]);
            // With again set, the step is 0.05 s; otherwise it is 0.1 s. Five cards take 0.25 s or
            // 0.5 s.
            yield return new WaitForSeconds(again ? 0.05f : 0.1f);
        }
        animaEnd = true;
    }

    private IEnumerator GameStartSmall(bool again, int[] cards)
    {
        // Lays the S view's cards at the same pace without touching animaEnd.
        for (int i = 0; i < cards.Length && i < fiveHoldS.Length; i++)
        {
            fiveHoldS[i].transform.Find("poker").GetComponent<Image>().sprite = CardSprite(card30, cards[i]);
            yield return new WaitForSeconds(again ? 0.05f : 0.1f);
        }
    }

    /// <summary>
    /// The S view's cards show their backs while they are dealt.
    /// </summary>
    private IEnumerator ShowCardBacks(bool back)
    {
        SetChildActive(back);
        yield return null;
    }

    private IEnumerator RevertPockerCard()
    {
        // The backs stay for half a second before SetChildActive(false) runs.
        yield return new WaitForSeconds(0.5f);
        SetChildActive(false);
    }

    private void SitchCardView(bool back)
    {
        for (int i = 0; i < fiveHold.Length; i++)
        {
            fiveHold[i].transform.Find("Card_back").gameObject.SetActive(back);
        }
    }

    private void SitchCardViewS(bool show)
    {
        for (int i = 0; i < fiveHoldS.Length; i++)
        {
            // Shows or hides whole cards of the S view, not only their backs.
            fiveHoldS[i].gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// The landscape view's cards back down, and both views' hold buttons back, none held.
    /// </summary>
    private void ResetHeldCards()
    {
        for (int i = 0; i < fiveHold.Length; i++)
        {
            // Keeps each card's x and puts it back at a y of -26. It hides ImageC, disables the
            // card's Image, and shows the hold buttons of both views.
            fiveHold[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHold[i].GetComponent<RectTransform>().anchoredPosition.x, -26f);
            fiveHold[i].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHold[i].GetComponent<Image>().enabled = false;
            fiveHoldBtn[i].gameObject.SetActive(true);
            fiveHoldBtnS[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A tap on a landscape card or its hold button holds it or lets it go, while a hand waits for
    /// its draw.
    /// </summary>
    private void RegisterDispatchMVHandle()
    {
        for (int i = 0; i < fiveHold.Length; i++)
        {
            // A copy of i for each lambda; capturing the loop variable itself would hand every
            // listener the final value, 5.
            int index = i;
            // Existing listeners are removed first, so repeated calls do not stack duplicate holds
            // on one tap.
            fiveHold[i].onClick.RemoveAllListeners();
            fiveHoldBtn[i].onClick.RemoveAllListeners();
            // isDeal and mWaiting are checked at tap time, so taps during a request or between
            // rounds do nothing.
            fiveHold[i].onClick.AddListener(() => { if (isDeal && !mWaiting) Five_holding(index); });
            fiveHoldBtn[i].onClick.AddListener(() => { if (isDeal && !mWaiting) Five_holding(index); });
        }
    }

    private void RegisterDispatchMVHandleS()
    {
        ChangeBtnListenerS(true);
    }

    private void ChangeBtnListenerS(bool kai)
    {
        // Always runs BtnListenerModle(false) first, then again with kai.
        BtnListenerModle(false);
        BtnListenerModle(kai);
    }
    #endregion
}
