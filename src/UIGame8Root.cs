/*
 * Drives the client view of a dice table where seated players bet against a Bandar seat, turning
 * server events into chair, button, countdown and dice displays. MyStart registers handlers with
 * GlobalEventNotify and calls HandleGetRevertInfo, which rebuilds the whole table from
 * LobbyManager's room-enter body. After that, HandleGameMessage, HandleBandarPlayerSit and
 * HandleBnSittingStand apply incremental updates, each first passing the message's logic sequence
 * through CheckNeedRevertGame so a gap triggers a full resync instead. Button clicks send zero-bet
 * JSON requests under different sub-commands and show a wait page that the matching reply handler
 * hides. Update runs two countdowns that share the index field and polls touch, mouse and
 * accelerometer input to start and stop the player's own large dice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DaduProto;
using DG.Tweening;

public class UIGame8Root : MonoBehaviour
{
    [SerializeField]
    private Text tableNum;
    [SerializeField]
    private Text minStakes;
    [SerializeField]
    private Text maxStakes;
    [SerializeField]
    private Text pGameNum;
    /// <summary>
    /// Shows the wallet balance kept off the table: coin minus table chips while seated, the full
    /// coin after standing up.
    /// </summary>
    [SerializeField]
    private Text myStakes;
    /// <summary>
    /// Each label with a _v suffix receives exactly the same text as its counterpart in
    /// HandleGetRevertInfo, so the two sets stay in step.
    /// </summary>
    [SerializeField]
    private Text tableNum_v;
    [SerializeField]
    private Text minStakes_v;
    [SerializeField]
    private Text maxStakes_v;
    [SerializeField]
    private Button renRoom;
    [SerializeField]
    private Button rules;
    [SerializeField]
    private Button history;
    [SerializeField]
    private Button history_v;
    [SerializeField]
    private Button standUp;
    [SerializeField]
    private Button sameGame;
    [SerializeField]
    private Sprite[] hisRecord;
    /// <summary>
    /// Digit sprites for the betting countdown; GameStar indexes them with index, whose betting
    /// callers cap it at 9, so entries 0 to 9 are read.
    /// </summary>
    [SerializeField]
    private Sprite[] times;
    /// <summary>
    /// Digit sprites for the dice countdown; GameCD splits two-digit values into tens and ones, so
    /// entries 0 to 9 cover any index up to 99.
    /// </summary>
    [SerializeField]
    private Sprite[] CD;
    /// <summary>
    /// Tens (or single) digit image of the dice countdown; its ImCD1 child holds the ones digit,
    /// and GameCD moves the pair between two x positions.
    /// </summary>
    [SerializeField]
    private Image TimeCD;
    [SerializeField]
    private Sprite Sieves;
    [SerializeField]
    private GameObject table8;
    /// <summary>
    /// The only chair set used: SetRoom assigns it to curTableS for every room size, and the chair
    /// loops elsewhere run over its full length even in five-seat rooms.
    /// </summary>
    [SerializeField]
    private UIGame8Player[] tab8 = new UIGame8Player[8];
    [SerializeField]
    private Sprite[] Tips;
    /// <summary>
    /// Both countdown panels show the same digit; each needs an Img child for GameStar to draw
    /// into.
    /// </summary>
    [SerializeField]
    private GameObject timePg;
    [SerializeField]
    private GameObject timePgMid;
    /// <summary>
    /// Button looks used throughout: 0 disabled, 1 normal, 2 request pending, each paired with a
    /// text grey of 0.3804, 0.651 and 0.165 respectively.
    /// </summary>
    [SerializeField]
    private Sprite[] btnDelay;
    /// <summary>
    /// Holds an Anima child with two animated dice; each animator's Point integer is set to 7
    /// before the real faces are known and to the face values once they arrive.
    /// </summary>
    [SerializeField]
    private GameObject tableSieveAni;
    /// <summary>
    /// Its first nine children are the short-history icons filled by SetData; contentHis_v receives
    /// identical sprites.
    /// </summary>
    [SerializeField]
    private GameObject contentHis;
    [SerializeField]
    private GameObject contentHis_v;
    [SerializeField]
    private GameObject ImgWin;//图片提示自己赢
    [SerializeField]
    private GameObject TipsImg;//提示信息框
    [SerializeField]
    private GameObject TipsTime;//倒计时圈


    /// <summary>
    /// Started in MyStart and given the video address from the restored game status in
    /// HandleGetRevertInfo.
    /// </summary>
    [SerializeField]
    private UIBandarLiveStream m_LiveStream;

    [SerializeField]
    private Button showDice;//按钮  是否显示骰子
    [SerializeField]
    private Sprite[] See;//能否观看骰子  
    /// <summary>
    /// Holds -1 between a detected sequence gap and the next HandleGetRevertInfo, which reloads it
    /// from the room status.
    /// </summary>
    private int mLogicSeq = 0;//当前桌子上的逻辑序列号;
    /// <summary>
    /// Null until SetRoom runs, so every handler that indexes chairs depends on HandleGetRevertInfo
    /// having run first; MyStart calls it before returning.
    /// </summary>
    private UIGame8Player[] curTableS;
    /// <summary>
    /// Receives the scene state from the switch button and from the Q and W keys.
    /// </summary>
    [SerializeField]
    private UIGameWhirlManager mWhirlMgScp;
    [SerializeField]
    public GameObject mHistoryObj;//记录面板
    [SerializeField]
    private Button SHSwitch;//切换横竖屏按钮

    /// <summary>
    /// Event ids used to register the handlers in MyStart and to remove them in OnDestroy.
    /// </summary>
    private const int EVENT_LOGIN = 6;
    private const int EVENT_GAME_MESSAGE = 9;
    private const int EVENT_SIT_DOWN = 12;
    private const int EVENT_STAND_UP = 13;
    private const int EVENT_ROOM_ENTER = 14;

    /// <summary>
    /// Toggled by the eye button; when false, HandleBetting skips the large center dice even if
    /// this player is in the round.
    /// </summary>
    private bool diceShow = true;
    /// <summary>
    /// While true, GameStar counts index down once a second and draws it on both countdown panels.
    /// </summary>
    private bool gameStar = false;
    /// <summary>
    /// Seconds accumulator shared by GameStar, the start-detection timeout in Update and BigDice;
    /// each resets it to 0 when its own threshold passes.
    /// </summary>
    private float time = 0;
    /// <summary>
    /// Separate accumulator for GameCD, so the dice countdown ticks on its own clock even though
    /// both countdowns decrement the same index.
    /// </summary>
    private float timeCD = 0;
    /// <summary>
    /// Zero-based chair indices, kept free of duplicates by Contains checks; InitTable rebuilds it,
    /// and isPlayer, CanNotSitDown and HasPlayerOnSeat read it.
    /// </summary>
    private List<int> tablePeople = new List<int>();//桌子上的玩家座位号
    private long tableMoney = 0;//桌子上的筹码
    /// <summary>
    /// Chairs whose bet already arrived this round through HandleBetStart or HandleBetPlayers;
    /// HandleStopBet uses it to choose the fourth PlayerBetStakes argument and then clears it.
    /// </summary>
    private List<int> betPeople = new List<int>();//已经下注的玩家
    private bool sameGameBet = false;//自动和上一局一样的赌注
    private bool breakRoom = false;//是否退出大厅
    /// <summary>
    /// minCoin and maxCoin are the room's bet limits loaded in HandleGetRevertInfo; both bound the
    /// bet panel, and minCoin also decides whether HandleStopBet opens the top-up page.
    /// </summary>
    private int minCoin = 0;//最低桌子上的筹码
    private int maxCoin = 0;//最大桌子上筹码
    /// <summary>
    /// A sitter with strictly more table chips than this is flagged as able to be Bandar, and
    /// CanNotSitDown compares wallet coin against it.
    /// </summary>
    private int banderBuy = 0;//买Bander的钱
    /// <summary>
    /// Parsed from the room id string in SetRoom and passed on to the top-up page.
    /// </summary>
    private int roomId1 = 0;//自己在的房间号
    /// <summary>
    /// Room capacity from maxmember; isPlayer hides every sit-down marker once tablePeople reaches
    /// it.
    /// </summary>
    private int curMaxTable;//当前桌子的最大人数
    /// <summary>
    /// Written by isPlayer and the sit and stand handlers; Escape reads it to choose between
    /// stand-up and lobby requests.
    /// </summary>
    private bool isSite = false;//当前玩家是坐下的 
    private bool isPlay = false;//当前玩家是否参与下注
    /// <summary>
    /// Only ever set to true, by TableJudge once two chip holders and a Bandar are present; from
    /// then on CanNotSitDown answers false.
    /// </summary>
    private bool roomPlya = false;//当前房间是否在游玩

    private bool bigSieves = false;//显示中间的筛子
    /// <summary>
    /// Set by a swipe, a strong shake or a 2-second timeout in Update; handsign waits on it.
    /// </summary>
    private bool bigSievesTrun = false;//中间的筛子停止

    private bool tipsCD = false;//显示筛子倒计时
    /// <summary>
    /// Set by handsign once the roll starts; while true, BigDice watches input and sends the stop
    /// request, and getBetting clears it when this player's faces arrive.
    /// </summary>
    private bool bigDiceStop = false;//大的骰子开始旋转点

    /// <summary>
    /// Remaining seconds shared by both countdowns: GameStar and GameCD each decrement it and put
    /// it back to 9 when it falls below 0, and it is passed to ShowBetPanel as the time left to
    /// bet.
    /// </summary>
    public int index = 9;


    /// <summary>
    /// Escape handling while seated: the first press requests stand-up and sets this, the next
    /// requests the lobby and clears it.
    /// </summary>
    private bool btnState = false;//是否第一次按下 ESc

    /// <summary>
    /// Tracks which scene state the switch button last chose; the Q and W keys change the scene
    /// without updating it.
    /// </summary>
    private bool isShu = false;//是否竖屏

    /// <summary>
    /// Set to the betting state by HandleBetStart and by this player sitting into a round in play,
    /// then overwritten from the stop-bet message; PlayerBetStakes opens the panel only while it is
    /// still the betting state.
    /// </summary>
    private GS gameState;//玩家的相关状态
    /// <summary>
    /// -1 when not seated; set from the round start, a sit-down or IsLooker, and compared with
    /// iCharId to recognise replies meant for this player.
    /// </summary>
    private int myChair = -1;//当前玩家的座位
    /// <summary>
    /// Chair of the current Bandar, -1 when none; getBetting and HandleStopBet touch the Bandar tip
    /// only when one exists.
    /// </summary>
    private int bandarId = -1;//当前的Band座位

    /// <summary>
    /// Assigned in Awake; GetInstance returns whichever instance awoke last, or null before any
    /// has.
    /// </summary>
    private static UIGame8Root _instance;

    public static UIGame8Root GetInstance()
    {
        return _instance;
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    private void OnDisable()
    {
        // Mirrors OnEnable, so each activation leaves exactly one listener per button and clicks
        // stop reaching these handlers while the object is disabled.
        renRoom.onClick.RemoveListener(OnBackClick);
        rules.onClick.RemoveListener(OnDirectionClick);
        history.onClick.RemoveListener(OnHistoryClick);
        history_v.onClick.RemoveListener(OnHistoryClick);
        sameGame.onClick.RemoveListener(OnSameGameOnClick);
        standUp.onClick.RemoveListener(OnStandUpOnClick);
        showDice.onClick.RemoveListener(OnDiceShowClick);
        SHSwitch.onClick.RemoveListener(OnSHSwitchClick);
    }

    private void OnEnable()
    {
        // Listeners are added on every enable and removed in OnDisable, so repeated activation
        // does not stack duplicate handlers.
        renRoom.onClick.AddListener(OnBackClick);
        rules.onClick.AddListener(OnDirectionClick);
        history.onClick.AddListener(OnHistoryClick);
        history_v.onClick.AddListener(OnHistoryClick);
        sameGame.onClick.AddListener(OnSameGameOnClick);
        standUp.onClick.AddListener(OnStandUpOnClick);
        showDice.onClick.AddListener(OnDiceShowClick);
        SHSwitch.onClick.AddListener(OnSHSwitchClick);
    }

    private void Awake()
    {
        _instance = this;
    }

    private void Update()
    {
        // HandleBetting turns gameStar off in the same step that turns tipsCD on, handing index
        // from one countdown to the other.
        GameStar();
        GameCD();

        // While the large dice wait to be rolled, any one of three triggers sets bigSievesTrun and
        // releases handsign: a finger moving on the screen, a strong shake, or 2 seconds passing.
        if (bigSieves) {
            if (Input.touchCount >= 1)
            {
                if (Input.touches[0].phase == TouchPhase.Moved)
                {
                    Debug.Log("手指 或者鼠标滑动屏幕");
                    bigSievesTrun = true;
                }
            }
            // Input.acceleration is measured in g, so the squared threshold 8 means a magnitude
            // above roughly 2.83 g; a shake that passes it also vibrates the device.
            if (Input.acceleration.sqrMagnitude > 8)
            {
                Debug.Log("当前手机移动的加速度" + Input.acceleration.sqrMagnitude);
                Debug.Log("当前移动的距离为  x"+Input.acceleration.x+" y "+Input.acceleration.y+"z"+ Input.acceleration.z);
                bigSievesTrun = true;
                Handheld.Vibrate();
               
            }
            // Adds to the same time field that GameStar and BigDice use, and resets it when the
            // 2-second timeout fires.
            time += Time.deltaTime;
            if (time > 2f)
            {
                Debug.Log("当前时间超过了 2秒了");
                time = 0;
                bigSievesTrun = true;
            }
        }
        BigDice();
        // Q and W set the same two scene states as the switch button but leave isShu unchanged.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Sm_Game);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Main_View);
        }


        // Escape while seated alternates between stand-up and back-to-lobby requests via btnState;
        // while standing it goes straight to the lobby request.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSite)
            {
                if (!btnState)
                {
                    OnStandUpOnClick();
                    btnState = true;
                }
                else
                {
                    OnBackClick();
                    btnState = false;
                }
            }
            else
            {
                OnBackClick();
            }
        }
    }

    private void BigDice()
    {
        // Active between handsign and the arrival of this player's faces in getBetting. Three
        // inputs send the stop request: the mouse held once more than 1 second has built up, a new
        // touch at any time, or a shake above the squared-magnitude 8 threshold once more than 0.6
        // seconds have built up. Each send resets time, so while the mouse stays held the request
        // repeats about once a second until getBetting clears bigDiceStop.
        if (bigDiceStop)
        {
            time += Time.deltaTime;
            if (time > 1.0f && Input.GetMouseButton(0))
            {
                CS_SUBS_PLAYERS_STOPSEND();
                time = 0.0f;
            }
            if (Input.touchCount >= 1)
            {
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    CS_SUBS_PLAYERS_STOPSEND();
                    time = 0.0f;
                }
            }
            if (time > 0.6f)
            {
                if (Input.acceleration.sqrMagnitude > 8)
                {
                    CS_SUBS_PLAYERS_STOPSEND();
                    time = 0.0f;
                    Handheld.Vibrate();
                }
            }
        }
    }

    /// <summary>
    /// 发送筛子暂停协议
    /// </summary>
    private void CS_SUBS_PLAYERS_STOPSEND()
    {
        // Sends sub-command 13 on game channel "8" with a zero-bet JSON body, the same body the
        // button requests use; only the sub-command tells the requests apart, and only BigDice
        // calls this.
        CS_SUBS_SEND_BET lbet = new CS_SUBS_SEND_BET();
        lbet.betCount = 0;
        string ss1 = JsonUtility.ToJson(lbet);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "8", 13, ss1);
        Debug.Log("发送筛子暂停协议");
    }


    /// <summary>
    /// 我的座位 坐下时站起和自动下注按钮可用
    /// </summary>
    /// <param name="bander"></param>
    private void MySitPlace(bool bander)
    {
        // True gives both seated-only buttons the normal sprite and light text and enables their
        // Button components; false gives the disabled sprite and darker text and disables them so
        // clicks are ignored. InitTable repeats the same two looks inline for the looker and
        // seated cases.
        if (bander)
        {
            standUp.enabled = true;
            standUp.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);

            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
        else
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            standUp.enabled = false;

            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            sameGame.enabled = false;
        }

    }

    /// <summary>
    /// 站起按钮的等待状态
    /// </summary>
    /// <param name="delay"></param>
    private void SetStandUpBtnState(bool delay)
    {
        // Switches between the pending look (sprite 2, dark text) and the normal look (sprite 1,
        // light text); it changes only the look, not whether the button is enabled.
        if (delay)
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
        }
        else
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
    }

    /// <summary>
    /// 返回大厅按钮的等待状态
    /// </summary>
    /// <param name="delay"></param>
    private void SetBackBtnState(bool delay)
    {
        // Same two looks as SetStandUpBtnState, applied to the back-to-lobby button; IsLooker
        // passes the restored willLobby flag.
        if (delay)
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
        }
        else
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
    }

    /// <summary>
    /// 自动下注按钮的等待状态
    /// </summary>
    /// <param name="delay"></param>
    private void SetSameGameBtnState(bool delay)
    {
        // Same two looks for the repeat-bet button; IsLooker passes the restored willSameGame
        // flag, while HandleBetSameGame sets the looks inline.
        if (delay)
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
        }
        else
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
    }

    /// <summary>
    /// 区分是否是观众
    /// </summary>
    /// <param name="player"></param>
    private void isPlayer(bool player)
    {
        // Also records player in isSite. Seated players see no sit-down marker on any chair.
        // Standing players see one on each chair index missing from tablePeople unless the table
        // already holds curMaxTable people; with curMaxTable 5 and tablePeople {0, 2}, chairs 1
        // and 3 to 7 show it, while with five entries none do. The loop covers every entry of
        // curTableS, not only the first curMaxTable.
        isSite = player;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (player)
            {
                Debug.Log("我是坐下的");
                curTableS[i].LookerIsOrNotVisitble(false);
            }
            else
            {
                Debug.Log("我没有坐下");

                if (tablePeople.Contains(i) || tablePeople.Count >= curMaxTable) {
                    Debug.Log("当前的最大人数为" + curMaxTable + "当前已经坐了" + tablePeople.Count + "人");
                    curTableS[i].LookerIsOrNotVisitble(false);
                }
                else {
                    curTableS[i].LookerIsOrNotVisitble(true);
                }                
            }
        }
    }
    /// <summary>
    /// 游戏开始倒计时
    /// </summary>
    private void GameStar()
    {
        // Draws the current index on both countdown panels every frame, then decrements it after
        // each full second; the tick sound plays when the new value is 3, 2, 1 or 0. Starting at
        // 4, the four ticks to 3, 2, 1 and 0 play the sound and the fifth, to -1, stops the
        // countdown and puts index back to 9.
        if (gameStar)
        {
            time += Time.deltaTime;
            Debug.Log("当前倒计时为" + index);
            timePg.transform.Find("Img").GetComponent<Image>().sprite = times[index];
            timePgMid.transform.Find("Img").GetComponent<Image>().sprite = times[index];
            if (time > 1)
            {
                time = 0;
                index--;
                if (index <= 3 && index >= 0)
                {
                    SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_TIME));
                }
            }
            if (index < 0)
            {
                gameStar = false;
                index = 9;
            }
        }
    }

    /// <summary>
    /// 邀请筛子等待状态倒计时
    /// </summary>
    private void GameCD()
    {
        // Shows index as one or two digit sprites. For index 12, TimeCD shows CD[1], the ImCD1
        // child shows CD[2] and the group sits at x 76; for index 7 the child is hidden, TimeCD
        // shows CD[7] and the group moves to x 85.3. When index drops below 0 the countdown stops,
        // index goes back to 9 and the ring is hidden.
        if (tipsCD)
        {

            timeCD += Time.deltaTime;
            if (index >= 10)
            {
                TimeCD.sprite = CD[index / 10];
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(true);
                TimeCD.transform.Find("ImCD1").GetComponent<Image>().sprite = CD[index % 10];
                TimeCD.transform.localPosition = new Vector3(76, 2, 0);
            }
            else
            {
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(false);
                TimeCD.sprite = CD[index];
                TimeCD.transform.localPosition = new Vector3(85.3f, 2, 0);
            }

            if (timeCD >= 1)
            {
                timeCD = 0;
                index--;
            }
            if (index < 0)
            {
                tipsCD = false;
                index = 9;
                TipsTime.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 让玩家坐在中间
    /// </summary>
    /// <param name="i"></param>
    private void MoveBander(int i)
    {
        // Moves the Bandar marker to chair i. It first takes the transform of the first chair
        // whose GetDownTreasform is non-null as the old marker position, then hides the marker on
        // every chair, then shows it on chair i tweening from that transform, or from null when no
        // chair held it. The search runs before the hide loop so the old position is read first.
        int srcIndex = -1;//原来Bander的位置
        Transform down = null;
        for (int j = 0; j < curTableS.Length; j++)
        {
            down = curTableS[j].GetDownTreasform();
            if (down != null)
            {
                srcIndex = j;
                break;
            }
        }
        for (int j = 0; j < curTableS.Length; j++)
        {
            curTableS[j].DownIsOrNotVisitble(false, null, false);
        }
        if (srcIndex >= 0)
        {
            Tween t = curTableS[i].DownIsOrNotVisitble(true, down, false);
            t.OnComplete(() =>
            {

            });
        }
        else
        {
            Tween t = curTableS[i].DownIsOrNotVisitble(true, null, false);
            t.OnComplete(() =>
            {

            });
        }
    }

    /// <summary>
    /// 邀请筛子
    /// </summary>
    /// <param name="b"></param>
    private void BandarTips(bool b, int type = 0)
    {
        // Picks the tip image by type before toggling visibility, so hiding also swaps the sprite,
        // to Tips[0] by default. TableJudge uses types 0 and 1, and HandleStopBet uses type 2.
        TipsImg.transform.Find("Image").GetComponent<Image>().sprite = Tips[type];
        TipsImg.SetActive(b);

    }

    /// <summary>
    /// 显示提示信息
    /// </summary>
    /// <param name="msg"></param>
    public void ShowTips(string msg)
    {
        // Opens the shared tips page and hands msg to OpenTipsPage with 1.0 as its second
        // argument; nothing is shown if the page or its UITipsPage component is missing.
        GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (obj != null)
        {
            UITipsPage page = obj.GetComponent<UITipsPage>();
            if (page != null)
            {
                page.OpenTipsPage(msg, 1.0f);
            }
        }
    }

    public void RefreshTimePg()
    {
        // Public hook that makes both countdown panels follow gameStar; GameStar itself never
        // toggles their visibility.
        timePgMid.SetActive(gameStar);
        timePg.SetActive(gameStar);
    }

    /// <summary>
    /// 返回大厅
    /// </summary>
    void OnBackClick()//退出房间按钮点击事件
    {
        // Records the current room type with GameManager before leaving, sets breakRoom, shows the
        // wait page and sends sub-command 4 with the zero-bet body. The wait page stays up until
        // HandleWillBreakRoom, reached by game message cmd 4 naming this player's chair, hides it.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        SoundManager.GetInstance().Play_SE(CommonSound.CLOSE);
        StopCoroutine("BackLobby");
        ClientProto.SC_CMD_ROOM_ENTER_body lRoomEnter = LobbyManager.GetInstance().GetRoomEnterBody();
        if (lRoomEnter != null)
        {
            GameManager.GetInstance().SetLastRoomType(lRoomEnter.roomInfo.roomtype);
        }
        breakRoom = true;
        SoundManager.GetInstance().Play_SE(CommonSound.ENTER_LOBBY);
        CS_SUBS_SEND_BET lbet = new CS_SUBS_SEND_BET();
        lbet.betCount = 0;
        string ss1 = JsonUtility.ToJson(lbet);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "8", 4, ss1);
    }

    /// <summary>
    /// 玩法介绍
    /// </summary>
    void OnDirectionClick()//玩法说明按钮点击事件
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));
        UIManager.ShowPage(UIManager.DA_DU_ZHUANG_RULE_PAGE_PATH, false);
    }

    void OnHistoryClick()
    {
        // Activates the record panel before asking it for records, so the panel object is already
        // active when request_get_record runs.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));

        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame8History>().request_get_record();
    }
    void OnSameGameOnClick()
    {
        // Sends sub-command 3 with the zero-bet body; whether repeat-bet turns on is decided by
        // the reply, which HandleBetSameGame applies to sameGameBet and to the button look.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));
        CS_SUBS_SEND_BET lbet = new CS_SUBS_SEND_BET();
        lbet.betCount = 0;
        string ss1 = JsonUtility.ToJson(lbet);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "8", 3, ss1);
    }
    void OnStandUpOnClick()
    {
        // Sends sub-command 5; HandleReqStandUp hides the wait page and shows the pending look
        // only when the reply names this player's chair. Clearing the chair locally happens only
        // in HandleBnSittingStand.
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));
        CS_SUBS_SEND_BET lbet = new CS_SUBS_SEND_BET();
        lbet.betCount = 0;
        string ss1 = JsonUtility.ToJson(lbet);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "8", 5, ss1);
    }

    private void OnDiceShowClick()
    {
        // Purely local: flips diceShow and the eye sprite (See[0] shown, See[1] hidden); it takes
        // effect at the next HandleBetting, not on dice already shown.
        if (diceShow)
        {
            diceShow = false;
            showDice.GetComponent<Image>().sprite = See[1];
        }
        else
        {
            diceShow = true;
            showDice.GetComponent<Image>().sprite = See[0];
        }
    }

    private void OnSHSwitchClick()
    {
        // isShu true selects ST_Sm_Game and false ST_Main_View, the same states the Q and W keys
        // set.
        if (isShu)
        {
            isShu = false;
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Main_View);
        }
        else
        {
            isShu = true;
            mWhirlMgScp.SetSceneStatus(ESceneState.ST_Sm_Game);
        }
    }

    private void OnMessageBoxClick(enMessageBoxCallBackEvent result)
    {
        // Callback for the sit-down failure box in HandleBandarPlayerSit; any result just closes
        // the box.
        UIManager.HidePage(UIManager.MessageBoxPagePath);
    }

    /// <summary>
    /// 检查逻辑序列号 不连续时重新请求游戏数据
    /// </summary>
    /// <param name="logicSeq"></param>
    /// <returns></returns>
    private bool CheckNeedRevertGame(int logicSeq)
    {
        // Accepts logicSeq when it equals the stored value or is up to two ahead, and stores it;
        // anything else, including an older value, triggers a resync. With mLogicSeq 10, values
        // 10, 11 and 12 pass, while 9 or 13 set mLogicSeq to -1, push the heartbeat time 2 seconds
        // ahead, send a revert request and return true so the caller drops the message.
        Debug.LogError("ISEQ:" + logicSeq + ":" + mLogicSeq);
        if (mLogicSeq != logicSeq && mLogicSeq != logicSeq - 1 && mLogicSeq != logicSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + logicSeq + ":" + mLogicSeq);
            mLogicSeq = -1;
            NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetManager.SendRevertGame();
            return true;
        }
        mLogicSeq = logicSeq;
        return false;
    }

    /// <summary>
    /// 游戏消息分发
    /// </summary>
    /// <param name="sendData"></param>
    /// <param name="data"></param>
    void HandleGameMessage(int sendData, object data)
    {
        // Works in two passes over evt.cmd. The first checks the logic sequence in the field
        // matching the command and stops if a resync was requested; the second hands that same
        // field to its handler, for example 11 reads addChips and 10 reads dealing. Cmd 8 and
        // unlisted commands skip the check and have no handler.
        Debug.Log(data.ToString());
        BandarGameEvent evt = (BandarGameEvent)data;
        bool needRevert = false;
        Debug.Log("显示当前的CMD" + evt.cmd);
        switch (evt.cmd)
        {
            case 11:
                needRevert = CheckNeedRevertGame(evt.addChips.logicSeq);
                break;
            case 7:
                needRevert = CheckNeedRevertGame(evt.gameStart.logicSeq);
                break;
            case 1:
                needRevert = CheckNeedRevertGame(evt.handCard.logicSeq);
                break;
            case 8:
                break;
            case 6:
                needRevert = CheckNeedRevertGame(evt.compCards.logicSeq);
                break;
            case 4:
                needRevert = CheckNeedRevertGame(evt.willLobby.logicSeq);
                break;
            case 3:
                needRevert = CheckNeedRevertGame(evt.willSameGame.logicSeq);
                break;
            case 5:
                needRevert = CheckNeedRevertGame(evt.willStandUp.logicSeq);
                break;
            case 2:
                needRevert = CheckNeedRevertGame(evt.sendBet.logicSeq);
                Debug.Log("发送赌注后接收赌注" + needRevert);
                break;
            case 9:
                needRevert = CheckNeedRevertGame(evt.stopBet.logicSeq);
                break;
            case 10:
                needRevert = CheckNeedRevertGame(evt.dealing.logicSeq);
                break;
        }
        if (needRevert)
        {
            return;
        }
        // Only reached with an accepted sequence, so every handler below sees mLogicSeq already
        // advanced to the message's value.
        switch (evt.cmd)
        {
            case 11:
                HandBetPlayerMore(evt.addChips);
                break;
            case 7:
                HandleBetStart(evt.gameStart);
                break;
            case 1:
                getBetting(evt.handCard);
                break;
            case 10:
                HandleBetting(evt.dealing);
                break;
            case 6:
                HandleGetResult(evt.compCards);
                break;
            case 8:
                break;
            case 4:
                HandleWillBreakRoom(evt.willLobby);
                break;
            case 3:
                HandleBetSameGame(evt.willSameGame);
                break;
            case 5:
                HandleReqStandUp(evt.willStandUp);
                break;
            case 2:
                HandleBetPlayers(evt.sendBet);
                break;
            case 9:
                HandleStopBet(evt.stopBet);
                break;
        }
    }

    /// <summary>
    /// 游戏开始 同步到桌子上为开始状态 等待下注
    /// </summary>
    /// <param name="lbody"></param>
    void HandleBetStart(SC_SUBS_GAME_START lbody)
    {
        // Begins a round: StopAllCoroutines cancels any delayed reset from the last result and any
        // bet panel still waiting, then ResetGame clears the chairs before the new state is drawn.
        Debug.Log("游戏开始");
        StopAllCoroutines();
        ResetGame();
        pGameNum.text = ":" + lbody.gameUniqueId;
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_START));
        ClientProto.AccountBaseInfo lplayer = LoginManager.GetInstance().GetAccountBaseInfo();
        // waitTime is in milliseconds and capped at 9 seconds: 7000 gives 7, 15000 gives 9.
        index = lbody.waitTime / 1000 > 9 ? 9 : lbody.waitTime / 1000;
        Debug.Log("当前倒计时从" + index + "开始");
        timePg.SetActive(true);
        gameStar = true;
        SetData(lbody.shortHistory);
        ChairDownStatus(lbody.playerIdList);
        bandarId = lbody.button;
        // button is the Bandar chair, -1 when nobody plays this round; then myChair and isPlay are
        // cleared and BanderWait is turned off on chairs 0 to 7.
        if (lbody.button  ==-1) {
            Debug.Log("当前没有Bander 无人参加游戏");
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < 8; i++)
            {
                curTableS[i].BanderWait(false);
            }
        }
        else
        {
            // With a Bandar, chairs whose bet is already known are drawn with it and recorded in
            // betPeople, so HandleStopBet treats their later report as an update.
            gameState = GS.enGameState_bet;
            Debug.Log("游戏开始++++++++++++++玩家下注");
            Debug.Log("当前Bander的座位号为" + lbody.button);
            MoveBander(lbody.button);
            Debug.Log("当前的座位有" + lbody.playerIdList.Length);
            for (int i = 0; i < lbody.playerIdList.Length; i++)
            {
                    if (lbody.playerIdList[i].bet > 0)
                    {
                        betPeople.Add(lbody.playerIdList[i].charId);
                        curTableS[lbody.playerIdList[i].charId].PlayerBetStakes(true, lbody.playerIdList[i].bet, lbody.playerIdList[i].jetton, true, false);
                    }
            }
            // With repeat-bet on, the player's own chair is still found below, but no bet panel is
            // opened.
            if (sameGameBet)
            {
                Debug.Log("我点击了自动下注");
            }
            // The first entry with this player's id sets myChair and isPlay; the bet panel is
            // scheduled only when that chair is not the Bandar and repeat-bet is off.
            for (int i = 0; i < lbody.playerIdList.Length; i++)
            {
                if (lbody.playerIdList[i].playerid == lplayer.id)
                {
                    myChair = lbody.playerIdList[i].charId;
                    isPlay = true;
                    Debug.Log("自己的座位号为" + myChair);
                    if (lbody.button != lbody.playerIdList[i].charId && !sameGameBet)
                    {
                        Debug.Log("当前我拿上桌子的钱为" + lbody.playerIdList[i].jetton);
                        StartCoroutine(PlayerBetStakes(lbody.playerIdList[i].charId, lbody.playerIdList[i].jetton));
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 等待一秒后打开下注面板
    /// </summary>
    /// <param name="chair"></param>
    /// <param name="jetton"></param>
    /// <returns></returns>
    IEnumerator PlayerBetStakes(int chair, long jetton)
    {
        // After one second the panel opens only if gameState is still the betting state, so a
        // stop-bet message that changes it within that second prevents it, and StopAllCoroutines
        // in a new round or resync cancels it. The panel receives the room limits, this chair's
        // table chips and the current index as seconds left.
        yield return new WaitForSeconds(1f);
        if (gameState == GS.enGameState_bet)
        {
            curTableS[chair].ShowBetPanel(minCoin, maxCoin, jetton, index);
        }
    }

    /// <summary>
    /// 玩家站起来桌子上就减少一个人
    /// </summary>
    /// <param name="sendData"></param>
    /// <param name="data"></param>
    void HandleBnSittingStand(int sendData, object data)
    {
        // Handles a chair being vacated, after the usual sequence check. The local index below is
        // the vacated chair and hides the countdown field of the same name inside this method.
        Debug.Log(" ========================== BandarDAdu UpdataSit ==========================");
        int chair = LobbyManager.GetInstance().GetSelfChair();

        BandarStandUpEvent resp = (BandarStandUpEvent)data;


        if (CheckNeedRevertGame(resp.body.logicSeq)) return;

        int index = resp.chair;
        ClientProto.AccountBaseInfo lplayer = LoginManager.GetInstance().GetAccountBaseInfo();
        curTableS[index].PlayerVisitble(false);
        if (tablePeople.Contains(index)) {
            tablePeople.Remove(index);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前站起来的座位号为" + index);
        // The leaver is recognised as this player by comparing the account name with the name
        // stored on the chair, read before InitChair resets the chair; on a match myChair returns
        // to -1, the full coin goes back into myStakes and the seated-only buttons are disabled.
        if (lplayer.name == curTableS[index].GetBanderName())
        {
            Debug.Log("我站起来了++++++++++++++++++++");
            myChair = -1;
            Debug.Log("当前我的钱为" + lplayer.coin);
            Debug.Log("当前桌子上的钱为" + tableMoney);
            myStakes.text = WelrovoUtils.CountByDot(lplayer.coin);
            MySitPlace(false);


            isSite = false;

        }
        else
        {
            Debug.Log("别人站起来了++++++++++++++++++++");
        }
        Debug.Log("座位号为" + index);
        // After the chair is reset, isPlayer refreshes sit-down markers from the updated
        // tablePeople and TableJudge recounts chip holders for the tip.
        curTableS[index].InitChair(string.Empty, index);

        isPlayer(isSite);


        TableJudge();//桌子判断

        // reason is shown only when it is non-empty, targets the chair LobbyManager reports for
        // this player and parses to a positive number, which is used as a GeneralTextId; int.Parse
        // throws if reason is not numeric.
        if (resp.body.reason != null && resp.body.reason.Length > 0 && resp.body.chair == chair && int.Parse(resp.body.reason) >0)
        {
            Debug.Log("坐不下去的原因" + resp.body.reason);
            ShowTips(LocManager.GetInstance().GetText((GeneralTextId)int.Parse(resp.body.reason)));
        }
    }

    /// <summary>
    /// 游戏获取数据 进入 筛子转动阶段
    /// </summary>
    /// <param name="lbody"></param>
    void HandleBetting(SC_SUBS_GAME_DEALING lbody)
    {
        // Starts the dice phase: the betting countdown stops and index takes the remaining wait in
        // seconds without the 9 cap, since GameCD can draw two digits (12000 ms gives 12). Every
        // chair's dice then spin with placeholder values 0.
        Debug.Log("进入筛子转动页面");
        gameStar = false;
        index = lbody.waitTime / 1000;
        tipsCD = true;
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].TurnDice(true, 0, 0);
        }
        Debug.Log("当前我的座位为" + myChair + "当前我在游戏中的状态为" + isPlay);

        if (myChair != -1 && isPlay && diceShow)// 只有自己是玩家 且参加游戏 且能显示骰子
        {
            // bigSieves makes Update wait for a swipe, shake or timeout, after which handsign
            // starts the roll; the Bandar tip is hidden while the ring counts down.
            Debug.Log("显示中间的大筛子");
            bigSieves = true;
            tableSieveAni.transform.Find("Anima").gameObject.SetActive(true);
            tableSieveAni.transform.Find("Anima/70025").GetComponent<SpriteRenderer>().sprite = Sieves;
            tableSieveAni.transform.Find("Anima/70026").GetComponent<SpriteRenderer>().sprite = Sieves;
            TipsTime.SetActive(true);
            BandarTips(false);
            StartCoroutine(handsign());
        }
    }


    /// <summary>
    /// 筛子等待时间
    /// </summary>
    /// <returns></returns>
    IEnumerator handsign() {
        // Resumes on the first frame after Update sets bigSievesTrun. Clearing both flags ends the
        // start detection, the Point value 7 is the one ShowMyDice also uses before faces are
        // known, and bigDiceStop hands control to BigDice until getBetting delivers this player's
        // faces.
        yield return new WaitUntil(()=> bigSievesTrun);
        Debug.Log("进入筛子转动");
        bigSieves = false;
        bigSievesTrun = false;
        tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>().SetInteger("Point", 7);
        tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>().SetInteger("Point", 7);
        bigDiceStop = true;

    }
    void getBetting(SC_SUBS_SEND_HAND_CARD lbody)
    {
        // Cmd 1 delivers one chair's dice: both countdown panels are hidden and that chair stops
        // on cardList[0] and cardList[1], so a non-empty list must hold at least two values; an
        // empty list leaves the chair spinning.
        Debug.Log("开始接收筛子的值并停止动画");
        if (bandarId != -1) {
            BandarTips(false);
        }

        timePg.SetActive(false);
        timePgMid.SetActive(false);
        if (lbody.cardList.Length >0) {
            Debug.Log("当前座椅位置为" + lbody.charId + "当前筛子一值为" + lbody.cardList[0] + "二值为" + lbody.cardList[1]);
            curTableS[lbody.charId].TurnDice(true, lbody.cardList[0], lbody.cardList[1]);
            if (lbody.charId == myChair)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_PLAYRSELF));
            }
        }
        else {
            Debug.Log("+++++++++++++++++筛子没收到值");
        }
        

        // For this player's own chair the stop detection ends, time restarts from 0, the large
        // dice take the real faces when the list is non-empty, and hidesign removes them 4.1
        // seconds later in either case.
        if (myChair == lbody.charId && isPlay) {
            bigDiceStop = false;
            time = 0;
            Debug.Log("当前我的座位号为" + myChair);
            if (lbody.cardList.Length > 0)
            {
                Debug.Log("左边筛子数为" + lbody.cardList[0]);
                tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>().SetInteger("Point", lbody.cardList[0]);
                tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>().SetInteger("Point", lbody.cardList[1]);
            }
            StartCoroutine(hidesign());
        }

    }

    /// <summary>
    /// 筛子停下来后 隐藏中间的筛子
    /// </summary>
    /// <returns></returns>
    IEnumerator hidesign()
    {
        // StopAllCoroutines in HandleBetStart or HandleGetRevertInfo cancels this wait if either
        // runs first, leaving the large dice to those methods.
        yield return new WaitForSeconds(4.1f);
        tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);

    }
    /// <summary>
    /// 停止下注
    /// </summary>
    /// <param name="lbody"></param>
    void HandleStopBet(SC_SUBS_GAME_STOP_BET lbody)
    {
        // Closes betting: tip type 2 appears when a Bandar exists, and gameState is copied from
        // the server, which keeps a still-waiting PlayerBetStakes from opening its panel unless
        // the new state is the betting one.
        Debug.Log("接收所有人的赌注成功");
        if (bandarId != -1) {
            BandarTips(true, 2);
        }

        gameState = lbody.gameStatus;
        Debug.Log("此时应该是停止下注状态" + gameState);

        betSure[] userbets = lbody.chairBetSure;


        // Chairs with a bet of 0 or less are skipped; for the rest, the fourth PlayerBetStakes
        // argument is true only when the chair's bet was not already recorded in betPeople this
        // round.
        for (int i = 0; i < userbets.Length; i++)
        {
            if (userbets[i].bet <= 0)
            {
                Debug.Log("赌注为0 出现两次以上这个消息就说明玩家没有参加游戏");
            }
            else
            {
                Debug.Log("其他人的赌注为" + userbets[i].bet);
                Debug.Log("当前下注的人数为" + betPeople.Count);
                if (!betPeople.Contains(userbets[i].charId))
                {
                    curTableS[userbets[i].charId].PlayerBetStakes(true, userbets[i].bet, userbets[i].totalJetton, true, false);
                }
                else
                {
                    curTableS[userbets[i].charId].PlayerBetStakes(true, userbets[i].bet, userbets[i].totalJetton, false, false);
                }
                // For this player's chair, the table chips left after the bet decide the top-up
                // page: totalJetton 5000, bet 2000 and minCoin 4000 leave 3000, below the minimum,
                // so UIBandarTip gets the wallet minus the table amount with minCoin, banderBuy,
                // the room and the chair. The wallet total is stored either way.
                if (userbets[i].charId == myChair)
                {
                    if (userbets[i].totalJetton - userbets[i].bet < minCoin)
                    {
                        GameObject obj = UIManager.ShowPage(UIManager.DA_DU_ZHUANG_TIP_PAGE_PATH, false);
                        if (obj != null)
                        {
                            UIBandarTip ab = obj.GetComponent<UIBandarTip>();
                            if (ab != null)
                            {
                                ab.initShow(userbets[i].allPacketJetton - userbets[i].totalJetton, minCoin, banderBuy, roomId1, myChair);
                            }
                        }
                    }
                    Debug.Log("我的座位是" + myChair + "当前下发的座位是" + userbets[i].charId + "我拿上桌子的赌注" + userbets[i].totalJetton + "我的押注" + userbets[i].bet);
                    Debug.Log("接收自己的赌注成功");
                    LoginManager.GetInstance().SetAllCoin(userbets[i].allPacketJetton);
                }

            }

        }
        // Cleared so the next round records bets afresh.
        betPeople.Clear();
    }



    /// <summary>
    /// 游戏结束 显示本局的比分情况
    /// </summary>
    /// <param name="lbody"></param>
    void HandleGetResult(SC_SUBS_COMP_CARDS_RES lbody)
    {
        // Shows each player's outcome: a positive winJetton marks a winner, anything else a loser,
        // whose winJetton is passed as the third PlayerGameResult argument. For this player's own
        // entry, tableMoney and the stored wallet are updated from the result.
        Debug.Log("进入筛子比较页面");
        Debug.Log("当前的玩家数量为" + lbody.AllPlayerCmpRes.Length);
        if (lbody.AllPlayerCmpRes.Length > 0) {            
            CmpPlayer[] data = lbody.AllPlayerCmpRes;
            for (int i = 0; i < data.Length; i++)
            {
                Debug.Log("座位号为" + data[i].CharId + "得的人当前下了多少注" + data[i].bet + "当前赢得钱" + data[i].winJetton + "当前输的钱?" + data[i].feeJetton + "当前拿上桌子的筹码" + data[i].totalJetton);
                if (data[i].winJetton > 0)
                {
                    curTableS[data[i].CharId].PlayerGameResult(true, data[i].winJetton, 0, data[i].totalJetton, data[i].bet);
                    // For this player as winner, the win image and sound play, and continue skips
                    // both PlayerWinVisitble and the dice reveal below for this entry.
                    if (data[i].playerid == LoginManager.GetInstance().GetAccountBaseInfo().id)
                    {
                        ImgWin.SetActive(true);
                        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_WIN));
                        tableMoney = data[i].totalJetton;
                        LoginManager.GetInstance().SetAllCoin(data[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + data[i].allPacketJetton);
                        continue;
                    }
                    curTableS[data[i].CharId].PlayerWinVisitble(true);


                }
                else
                {
                    curTableS[data[i].CharId].PlayerWinVisitble(false);
                    
                    curTableS[data[i].CharId].PlayerGameResult(false, 0, data[i].winJetton, data[i].totalJetton, data[i].bet);
                    if (data[i].playerid == LoginManager.GetInstance().GetAccountBaseInfo().id)
                    {
                        tableMoney = data[i].totalJetton;
                        LoginManager.GetInstance().SetAllCoin(data[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + data[i].allPacketJetton);
                    }
                }

                if (data[i].holeCards.Length > 0)
                {
                    curTableS[data[i].CharId].TurnDice(false, data[i].holeCards[0], data[i].holeCards[1]);
                }

            }
            // Only the first entry is checked; when it has no hole cards, the network-problem tip
            // is shown.
            if (data[0].holeCards.Length <= 0) {
                Debug.Log("没收到筛子的值");
                GameObject obj1 = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (obj1 != null)
                {
                    UITipsPage page = obj1.GetComponent<UITipsPage>();
                    if (page != null)
                    {
                        page.OpenTipsPage(LocManager.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_NETPROBLEM), 1.0f);
                    }
                }
            }
        }
        // The large dice are hidden at once and the table is cleared 5.5 seconds later unless
        // StopAllCoroutines from a new round or resync cancels the wait first.
        this.tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
        StartCoroutine(nextStartTime(5.5f));
    }

    IEnumerator nextStartTime(float time)
    {
        // Delayed ResetGame shared by HandleGetResult and the settlement case of RevertGameStatus.
        yield return new WaitForSeconds(time);
        ResetGame();
    }

    /// <summary>
    /// 隐藏多余UI
    /// </summary>
    private void ResetGame()
    {
        // Clears only the per-round display; seat occupancy, myChair, bets and countdowns are left
        // as they are, which lets HandleBetStart, nextStartTime and HandleGetRevertInfo all call
        // it.
        Debug.Log("隐藏多余UI");
        ImgWin.SetActive(false);
        tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetPlayer();
        }
    }



    /// <summary>
    /// 玩家坐下  玩家可以下注
    /// </summary>
    /// <param name="sendData"></param>
    /// <param name="data"></param>
    void HandleBandarPlayerSit(int sendData, object data)
    {
        // Handles a player taking a chair after the sequence check; a negative chair means the
        // sit-down failed, and only the failure box appears.
        BandarSitDownEvent resp = (BandarSitDownEvent)data;
        if (CheckNeedRevertGame(resp.body.logicSeq)) return;

        int index = resp.chair;
        if (index < 0)
        {
            GameObject obj = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            if (obj != null)
            {
                UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
                if (page != null)
                {
                    page.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_TITLE), LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_CONTENT), OnMessageBoxClick);
                }
            }
            return;
        } 
        ClientProto.RoomMember player = resp.body.member;
        ClientProto.AccountBaseInfo member = LoginManager.GetInstance().GetAccountBaseInfo();
        // tableMoney takes the sitter's table chips whoever sat down, and the Bandar flag needs
        // strictly more than banderBuy: with banderBuy 10000, 10000 chips gives false and 10001
        // gives true.
        tableMoney = player.jetton;
       
        
        bool bander = false;
        if (player.jetton > banderBuy) {
            bander = true;

        }
        // For another player, both markers are hidden when the sitter joins a round already in
        // play and shown otherwise.
        if (player.id != member.id)
        {
            Debug.Log("别人坐下了++++++++++++++++++++");
            curTableS[index].BanderSit(player,false, bander);
            bool b = resp.body.isPlaying;
            Debug.Log("当前坐下时是否可以加入游戏" + b);
            curTableS[index].PlayerVisitble(!b);
            curTableS[index].TipsVisitble(!b);
        }
        else
        {
            // For this player the stakes page closes, the wallet shown is coin minus table chips,
            // the seated-only buttons enable, and joining a round in play sets the betting state
            // so PlayerBetStakes can open the panel a second later.
            UIManager.HidePage(UIManager.DA_DU_ZHUANG_STAKES_PAGE_PATH);
            myChair = index;
            myStakes.text = WelrovoUtils.CountByDot(member.coin - tableMoney);
            Debug.Log("我坐下了++++++++++++++++++++");
            isPlay = resp.body.isPlaying;
            MySitPlace(true);
            isSite = true;
            curTableS[index].BanderSit(player, true, bander);
            if (isPlay)
            {
                gameState = GS.enGameState_bet;
                

                StartCoroutine(PlayerBetStakes(index, player.jetton));
                
            }
            Debug.Log("当前坐下时是否可以加入游戏" + isPlay);

            curTableS[index].PlayerVisitble(!isPlay);
            curTableS[index].TipsVisitble(!isPlay);
        }
        // Contains keeps tablePeople free of duplicates when the same chair is reported twice.
        if (!tablePeople.Contains(index)){
            tablePeople.Add(index);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前坐下的座位号为" + index);
        Debug.Log("座位号为" + index);
        curTableS[index].PlayerBetStakes(isPlay, 0, tableMoney, true, false);
        isPlayer(isSite);
        TableJudge();//桌子判断
    }

    /// <summary>
    /// 玩家下注 给桌子添加筹码 减少自己的筹码
    /// </summary>
    /// <param name="lbody"></param>
    void HandleBetPlayers(SC_SUBS_SEND_BET lbody)
    {
        // Cmd 2 reports one chair's bet. A betCount of 0 carries no bet and is ignored, as is a
        // negative chair; otherwise the chair is recorded in betPeople for HandleStopBet and its
        // stake display updated.
        if (lbody.betCount == 0) {
            return;
        }
        if (lbody.iCharId > -1)
        {
            Debug.Log("当前座位ID为" + lbody.iCharId + "赌注为" + lbody.betCount + "我还剩下的钱为" + lbody.allPacketJetton);
            betPeople.Add(lbody.iCharId);
            curTableS[lbody.iCharId].PlayerBetStakes(true, lbody.betCount, lbody.totalJetton, true, false);
        }
    }
    /// <summary>
    /// 玩家添加筹码 给桌子添加筹码 减少自己的筹码
    /// </summary>
    /// <param name="lbody"></param>
    void HandBetPlayerMore(SC_SUBS_ADD_CHIPS lbody)
    {
        // Only this player's chair is updated: the table gains addToJetton minus bet, and the
        // wallet left is allPacketJetton minus addToJetton, so 50000 and 8000 leave 42000, shown
        // and stored in LoginManager. The stakes page is hidden whichever chair the message names.
        Debug.Log("接收我新添加的筹码");
        if (myChair == lbody.iCharId) {
            curTableS[myChair].PlayerBet(lbody.addToJetton - lbody.bet);
            Debug.Log("当前我接收的筹码为" + lbody.addToJetton +"添加前我所有的筹码"+ lbody.allPacketJetton+ "当前我的押注为" + lbody.bet);
            long a = lbody.allPacketJetton - lbody.addToJetton;
            myStakes.text = WelrovoUtils.CountByDot(a);
            LoginManager.GetInstance().SetAllCoin(a);
        }
        UIManager.HidePage(UIManager.DA_DU_ZHUANG_STAKES_PAGE_PATH);
    }

    /// <summary>
    /// 返回大厅
    /// </summary>
    /// <param name="lbody"></param>
    void HandleWillBreakRoom(SC_SUBS_WILL_LOBBY lbody)
    {
        // Applies the lobby-request reply for this player only. When accepted, the back button
        // takes the pending look and a tip appears, and the stand-up button returns to normal, so
        // accepting one request resets the other's look; when refused, the back button returns to
        // normal.
        if (lbody.iCharId== myChair)
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            if (lbody.willLobby)
            {
                renRoom.GetComponent<Image>().sprite = btnDelay[2];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
                GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (obj != null)
                {
                    UITipsPage page = obj.GetComponent<UITipsPage>();
                    if (page != null)
                    {
                        page.OpenTipsPage(LocManager.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_BTHTIPS_LOBBY), 1.0f);
                    }
                }
                SetStandUpBtnState(false);
            }
            else
            {
                renRoom.GetComponent<Image>().sprite = btnDelay[1];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            }
        }
       
    }

    /// <summary>
    /// 自动下注
    /// </summary>
    /// <param name="lbody"></param>
    void HandleBetSameGame(SC_SUBS_WILL_SAME_GAME lbody)
    {
        // Reply to the repeat-bet button: sameGameBet follows willSameGame along with the pending
        // or normal look, and HandleBetStart reads the flag to skip the bet panel.
        if (lbody.iCharId == myChair)
        {
            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            Debug.Log("当前自动下注的状态为");
            if (lbody.willSameGame)
            {
                sameGame.GetComponent<Image>().sprite = btnDelay[2];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
                sameGameBet = true;
            }
            else
            {
                sameGame.GetComponent<Image>().sprite = btnDelay[1];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
                sameGameBet = false;
            }

        }
    }

    /// <summary>
    /// 自己站起来
    /// </summary>
    /// <param name="lbody"></param>
    void HandleReqStandUp(SC_SUBS_WILL_STANDUP lbody)
    {
        // Mirror of HandleWillBreakRoom for the stand-up request; accepting it resets the back
        // button to its normal look.
        if (lbody.iCharId == myChair)
        {

            UIManager.HidePage(UIManager.WaitTipsPage_PATH);
            if (lbody.willStandUp)
            {
                standUp.GetComponent<Image>().sprite = btnDelay[2];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
                GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (obj != null)
                {
                    UITipsPage page = obj.GetComponent<UITipsPage>();
                    if (page != null)
                    {
                        page.OpenTipsPage(LocManager.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_BTHTIPS_STANDUP), 1.0f);
                    }
                }
                SetBackBtnState(false);
            }
            else
            {
                standUp.GetComponent<Image>().sprite = btnDelay[1];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            }


        }
    }

    /// <summary>
    /// 登录成功后刷新房间
    /// </summary>
    /// <param name="sendData"></param>
    /// <param name="data"></param>
    void HandleLoginSuccess(int sendData, object data)
    {
        // A fresh login rebuilds the whole table from the stored room-enter body rather than
        // relying on earlier events.
        HandleGetRevertInfo();
    }

    /// <summary>
    /// 进入房间 逻辑序列号相同时不刷新
    /// </summary>
    /// <param name="sendData"></param>
    /// <param name="data"></param>
    void HandleRoomEnter(int sendData, object data)
    {
        // A reconnect whose room status carries the same non-zero logic sequence as the one held
        // here skips the rebuild; a first entry, a zero sequence or any difference rebuilds. With
        // 25 held, a reconnect status of 25 returns early while 27 rebuilds.
        ClientProto.SC_CMD_ROOM_ENTER_body lroomEnter = LobbyManager.GetInstance().GetRoomEnterBody();
        if (lroomEnter == null)
        {
            return;
        }
        ClientProto.FixRoomInfo fixroom1 = lroomEnter.roomInfo;
        FixRoomTexasInfo fixroom = JsonUtility.FromJson<FixRoomTexasInfo>(fixroom1.fixRoomPrivate);
        if (lroomEnter.isReconnect && fixroom.gameStatus.logicSeq != 0 && fixroom.gameStatus.logicSeq == mLogicSeq)
        {
            return;
        }
        HandleGetRevertInfo();
    }


    /// <summary>
    /// 断线重连
    /// </summary>
    void HandleGetRevertInfo()
    {
        // Rebuilds all table state from LobbyManager's room-enter body; StopAllCoroutines first
        // drops pending bet panels, dice hides and delayed resets left from the old state.
        StopAllCoroutines();
        ClientProto.SC_CMD_ROOM_ENTER_body lroomEnter = LobbyManager.GetInstance().GetRoomEnterBody();
        if (lroomEnter != null)
        {
            UIManager.HidePage(UIManager.DA_DU_ZHUANG_STAKES_PAGE_PATH);
            if (lroomEnter.isReconnect)
            {
                GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
                if (obj != null)
                {
                    UITipsPage page = obj.GetComponent<UITipsPage>();
                    if (page != null)
                    {
                        Debug.Log("显示断线重连++++");
                        page.OpenTipsPage(LocManager.GetInstance().GetText(GeneralTextId.KEY_GAME4_REVERT_OVER), 1.0f);
                    }

                }
            }
            ClientProto.FixRoomInfo fixroom1 = lroomEnter.roomInfo;
            if (fixroom1 == null)
            {
                UnityEngine.Debug.LogError("RoomInfo is null !!");
            }
            string json = fixroom1.fixRoomPrivate;
            if (json == null)
            {
                UnityEngine.Debug.LogError("fixRoomPrivate is null !!");
            }
            FixRoomTexasInfo fixroom = JsonUtility.FromJson<FixRoomTexasInfo>(json);
            if (fixroom == null)
            {
                UnityEngine.Debug.LogError("fixRoomTexasInfo is null !!");
            }

            // Labels, bet limits and the Bandar buy-in come from the room data, and the logic
            // sequence loaded here restores sequence checking after a revert set it to -1.
            tableNum.text = "<color=#FFDE00>" + this.GetRoomTypeStr((ClientProto.RoomType)fixroom1.roomtype) + "</color>    " + fixroom1.roomId;
            tableNum_v.text = "<color=#FFDE00>" + this.GetRoomTypeStr((ClientProto.RoomType)fixroom1.roomtype) + "</color>    " + fixroom1.roomId;
            this.minStakes.text = WelrovoUtils.CountByDot(fixroom.minGold);
            this.minStakes_v.text = WelrovoUtils.CountByDot(fixroom.minGold);
            minCoin = fixroom.minGold;
            this.maxStakes.text = WelrovoUtils.CountByDot(fixroom.maxGold);
            this.maxStakes_v.text = WelrovoUtils.CountByDot(fixroom.maxGold);
            maxCoin = fixroom.maxGold;
            banderBuy = fixroom.bandarBuyIn;
            this.timePg.SetActive(false);
            this.pGameNum.text = ":" + fixroom.gameStatus.gameUniqueId;
            this.mLogicSeq = fixroom.gameStatus.logicSeq;
            Debug.Log("当前赋值 的数字为" + this.mLogicSeq);
            // countDownTime is capped at 9, the same limit as the betting countdown.
            index = lroomEnter.countDownTime > 9 ? 9 : lroomEnter.countDownTime;
            gameStar = lroomEnter.isCountDownStart;

            // SetRoom must come before ResetGame and RevertGameStatus: it assigns curTableS and,
            // through InitTable and IsLooker, restores myChair and isPlay, all of which those
            // calls read.
            SetRoom(lroomEnter);
            ResetGame();

            Debug.LogError("isContDownStart:" + lroomEnter.isCountDownStart);
            RevertGameStatus(fixroom.gameStatus, lroomEnter.isCountDownStart);
            m_LiveStream.SetVideoType(fixroom.gameStatus.vedioAddress, true);
        }
    }

    /// <summary>
    /// 房间类型名称
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GetRoomTypeStr(ClientProto.RoomType type)
    {
        // Maps the five listed room types to localized text; any other value returns an empty
        // string.
        string str = string.Empty;
        switch (type)
        {
            case ClientProto.RoomType.enRoomType_Smallest:
                str = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case ClientProto.RoomType.enRoomType_Small:
                str = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case ClientProto.RoomType.enRoomType_Medium:
                str = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case ClientProto.RoomType.enRoomType_Large:
                str = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_LARGE);
                break;
            case ClientProto.RoomType.enRoomType_VIP:
                str = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_VIP);
                break;
        }
        return str;
    }

    /// <summary>
    /// 根据房间信息初始化桌子
    /// </summary>
    /// <param name="roomEnter"></param>
    private void SetRoom(ClientProto.SC_CMD_ROOM_ENTER_body roomEnter)
    {
        // Both branches show the same table and use tab8; maxmember 5 passes 5 to InitTable and
        // every other size passes 8. curMaxTable is kept for isPlayer and CanNotSitDown, and
        // roomId must parse as an integer for roomId1.
        if (roomEnter == null)
        {
            return;
        }
        ClientProto.FixRoomInfo roomInfo = roomEnter.roomInfo;
        ClientProto.RoomMember[] members = roomEnter.memberlist;
        curMaxTable = roomInfo.maxmember;
        roomId1 = int.Parse(roomInfo.roomId);
        if (curMaxTable == 5)
        {
            table8.SetActive(true);
            curTableS = tab8;
            InitTable(5, members, roomInfo.roomId);
        }
        else
        {
            table8.SetActive(true);
            curTableS = tab8;
            InitTable(8, members, roomInfo.roomId);
        }
    }

    /// <summary>
    /// 初始化桌子上的座位和玩家
    /// </summary>
    /// <param name="count"></param>
    /// <param name="members"></param>
    /// <param name="roomId"></param>
    private void InitTable(int count, ClientProto.RoomMember[] members, string roomId)
    {
        // Reparses the room JSON for chair status and rebuilds tablePeople from scratch. Each
        // chair is reset, and an occupied one is matched to the member whose chair equals its
        // charId and seated as self or other with its Bandar flag. chairStatusList is read by
        // position, so it needs at least as many entries as curTableS.
        ClientProto.SC_CMD_ROOM_ENTER_body lroomEnter = LobbyManager.GetInstance().GetRoomEnterBody();
        FixRoomTexasInfo fixroom = JsonUtility.FromJson<FixRoomTexasInfo>(lroomEnter.roomInfo.fixRoomPrivate);
        ChairStatus[] chairs = fixroom.gameStatus.chairStatusList;
        tablePeople.Clear();
        ClientProto.AccountBaseInfo lplayer = LoginManager.GetInstance().GetAccountBaseInfo();
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].InitChair(roomId, i);
            if (chairs[i].bIsSet)
            {
                tablePeople.Add(i);
                for (int j = 0; j < members.Length; j++)
                {
                    if (chairs[i].charId == members[j].chair)
                    {
                        if (lplayer.id == members[j].id)
                        {
                            curTableS[chairs[i].charId].BanderSit(members[j], true, chairs[i].isBandarSit);
                        }
                        else
                        {
                            curTableS[chairs[i].charId].BanderSit(members[j], false, chairs[i].isBandarSit);
                        }
                        break;
                    }
                }
            }
        }
        // TableJudge runs after seating so the tip reflects the restored chips; myStakes first
        // shows the full coin, and IsLooker overwrites it when this player is seated.
        Debug.Log("当前座位上的人数为" + tablePeople.Count);
        TableJudge();
        myStakes.text = WelrovoUtils.CountByDot(lplayer.coin);
        if (IsLooker())
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            sameGame.enabled = false;
            isPlayer(false);
        }
        else
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            isPlayer(true);
        }
    }

    /// <summary>
    /// 恢复自己的座位信息 没有坐下时返回true
    /// </summary>
    /// <returns></returns>
    private bool IsLooker()
    {
        // Also restores this player's seat state as a side effect: myChair and isPlay are cleared
        // first, then, if the member list contains this account, the chair, table chips, wallet,
        // repeat-bet, pending stand-up and lobby flags and the three button looks come from that
        // chair's status. Returns true when the account is not in the list.
        bool looker = true;
        ClientProto.AccountBaseInfo lplayer = LoginManager.GetInstance().GetAccountBaseInfo();
        ClientProto.SC_CMD_ROOM_ENTER_body lroomEnter = LobbyManager.GetInstance().GetRoomEnterBody();
        FixRoomTexasInfo fixroom = JsonUtility.FromJson<FixRoomTexasInfo>(lroomEnter.roomInfo.fixRoomPrivate);
        ChairStatus[] chairs = fixroom.gameStatus.chairStatusList;
        if (lplayer != null && lroomEnter != null)
        {
            string id = lplayer.id;
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < lroomEnter.memberlist.Length; i++)
            {
                ClientProto.RoomMember member = lroomEnter.memberlist[i];
                if (member.id == id)
                {
                    myChair = member.chair;
                    Debug.Log("我的座位为++++++++++++++++" + myChair);
                    looker = false;
                    Debug.Log("当前我的筹码为" + member.jetton);
                    Debug.Log("当前我钱包的钱为" + chairs[member.chair].allPacketJetton);
                    myStakes.text = WelrovoUtils.CountByDot(chairs[member.chair].allPacketJetton - member.jetton);
                    tableMoney = member.jetton;
                    LoginManager.GetInstance().SetAllCoin(chairs[member.chair].allPacketJetton);
                    sameGameBet = chairs[member.chair].willSameGame;
                    bool willStandUp = chairs[member.chair].willStandUp;
                    breakRoom = chairs[member.chair].willLobby;
                    isPlay = chairs[member.chair].isPlaying;
                    Debug.Log("断线重连后各个按钮状态为  坐下" + isSite + "返回房间" + breakRoom + "是否在游戏中" + isPlay);
                    SetStandUpBtnState(willStandUp);
                    SetBackBtnState(breakRoom);
                    SetSameGameBtnState(sameGameBet);
                    break;
                }
            }
        }
        return looker;
    }

    /// <summary>
    /// 桌子判断 根据玩家人数和Bander显示提示
    /// </summary>
    private void TableJudge()
    {
        // Counts chairs holding chips and whether any is the Bandar, then picks the tip: two or
        // more holders without a Bandar show type 0; two or more with one hide it and set
        // roomPlya; exactly one shows type 1 with a Bandar and type 0 without; none hides it.
        // Three holders including a Bandar hide the tip.
        int playerCount = 0;
        bool hasBander = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].GetJetton() > 0)
            {
                playerCount++;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].isBander)
            {
                hasBander = true;
                break;
            }
        }
        Debug.Log("当前玩家的人数为" + playerCount + "当前是否有Bandar" + hasBander);
        if (playerCount >= 2 && !hasBander)
        {
            BandarTips(true, 0);
            Debug.Log("玩家人数》2  等待bander");
        }
        else if (playerCount >= 2 && hasBander)
        {
            BandarTips(false, 0);
            roomPlya = true;
        }
        if (playerCount == 1)
        {
            if (hasBander)
            {
                BandarTips(true, 1);
                Debug.Log("只有自己一个玩家 顺便进来一个玩家");
            }
            else
            {
                BandarTips(true, 0);
                Debug.Log("只有自己一个玩家 等待其他玩家成为Bander");
            }
        }
        if (playerCount <= 0)
        {
            BandarTips(false, 0);
        }
    }

    /// <summary>
    /// 没有座位且桌子快满 钱不够买Bander时返回true
    /// </summary>
    /// <param name="coin"></param>
    /// <returns></returns>
    public bool CanNotSitDown(long coin)
    {
        // Public check for a standing player: seated, or once roomPlya is set, it answers false;
        // otherwise true when at most one seat is free and coin is below banderBuy. With
        // curMaxTable 8, 7 seated and coin 500 against banderBuy 1000 it gives true; with 6 seated
        // it gives false.
        if (myChair != -1 || roomPlya)
        {
            return false;
        }
        if (tablePeople.Count >= curMaxTable - 1 && coin < banderBuy)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 座位上是否有其他玩家
    /// </summary>
    /// <param name="seat"></param>
    /// <returns></returns>
    public bool HasPlayerOnSeat(int seat)
    {
        // seat is compared one-based against the zero-based chair indices in tablePeople, so chair
        // 2 in the list makes seat 3 return true. A seat equal to myChair or a negative seat
        // returns false before the search.
        if (seat == myChair)
        {
            return false;
        }
        if (seat < 0)
        {
            return false;
        }
        if (tablePeople == null)
        {
            return false;
        }
        for (int i = 0; i < tablePeople.Count; i++)
        {
            if (tablePeople[i] + 1 == seat && tablePeople[i] + 1 > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 历史记录
    /// </summary>
    /// <param name="shortHistory"></param>
    private void SetData(WinShortType[] shortHistory)
    {
        // Shows at most the first nine results, each on the same child index of both history
        // lists; children past the count keep their previous state. Sprite 2 marks a Bandar win, 1
        // a Bandar-and-player win, 3 a player win and 0 a round not played.
        int count = 0;
        if (shortHistory.Length >= 9)
        {
            count = 9;
        }
        else
        {
            count = shortHistory.Length;
        }
        for (int i = 0; i < count; i++)
        {
            contentHis.transform.GetChild(i).gameObject.SetActive(true);
            contentHis_v.transform.GetChild(i).gameObject.SetActive(true);
            switch (shortHistory[i])
            {
                case WinShortType.enWinShort_bandarWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    break;
                case WinShortType.enWinShort_bandarPlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    break;
                case WinShortType.enWinShort_PlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    break;
                case WinShortType.enWinShort_notPlay:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    break;
            }
        }
    }

    /// <summary>
    /// 座位上的玩家是否在游戏中
    /// </summary>
    /// <param name="chairs"></param>
    private void ChairDownStatus(ChairStatus[] chairs = null)
    {
        // Shows the tips marker on every chair first, then for each occupied status entry hides
        // both markers when that chair is in play and shows them when it is not. Entries are
        // placed by charId, not by array position.
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].TipsVisitble(true);
        }
        Debug.Log("当前座位的玩家个数" + chairs.Length);
        for (int i = 0; i < chairs.Length; i++)
        {
            if (chairs[i].bIsSet)
            {
                if (chairs[i].isPlaying)
                {
                    curTableS[chairs[i].charId].TipsVisitble(false);
                    curTableS[chairs[i].charId].PlayerVisitble(false);
                }
                else
                {
                    curTableS[chairs[i].charId].TipsVisitble(true);
                    curTableS[chairs[i].charId].PlayerVisitble(true);
                }
            }
        }
    }

    /// <summary>
    /// 恢复座位上玩家的下注状态
    /// </summary>
    /// <param name="chairs"></param>
    /// <param name="status"></param>
    /// <param name="result"></param>
    private void ChairPlayStatus(ChairStatus[] chairs, SC_SUBS_GAME_STATUS status, bool result = false)
    {
        // For each occupied chair in play, the table entry with the same charId has its markers
        // hidden; the Bandar chair (status.button) shows only its table chips and the wait marker,
        // other chairs show their bet. result passes straight to PlayerBetStakes and is true only
        // from the settlement case. Occupied chairs not in play get both markers and no wait
        // marker.
        for (int i = 0; i < chairs.Length; i++)
        {
            if (chairs[i].bIsSet)
            {
                Debug.Log("当前座位" + chairs[i].charId + "有人+++++++++++");
                if (chairs[i].isPlaying)
                {
                    Debug.Log("当前座位有玩家下注 座位为" + chairs[i].charId);
                    for (int j = 0; j < curTableS.Length; j++)
                    {
                        if (j == chairs[i].charId)
                        {
                            curTableS[j].PlayerVisitble(false);
                            curTableS[j].TipsVisitble(false);
                            Debug.Log("Bander为" + status.button);
                            if (j == status.button)
                            {
                                Debug.Log("当前座位" + j + "是Bander");
                                curTableS[j].PlayerBetStakes(false, 0, chairs[i].jetton, true, result);
                                curTableS[j].BanderWait(true);
                            }
                            else
                            {
                                curTableS[j].PlayerBetStakes(true, chairs[i].bet, chairs[i].jetton, true, result);
                                curTableS[j].BanderWait(false);
                            }
                            break;
                        }
                    }
                }
                else
                {
                    curTableS[i].PlayerVisitble(true);
                    curTableS[i].TipsVisitble(true);
                    curTableS[i].BanderWait(false);
                }
            }
        }
    }

    /// <summary>
    /// 显示自己的筛子
    /// </summary>
    /// <param name="chairs"></param>
    private void ShowMyDice(ChairStatus[] chairs = null)
    {
        // When this player is not in the round, the large dice are hidden and nothing else
        // happens. Otherwise both animators get 7 first, and this player's chair faces replace it
        // when present; an empty list leaves 7 in place.
        if (myChair != -1 && isPlay)
        {
            tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>().SetInteger("Point", 7);
            tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>().SetInteger("Point", 7);
            Debug.Log("我在游戏中显示我的筛子");
        }
        else
        {
            tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
            return;
        }
        for (int i = 0; i < chairs.Length; i++)
        {
            if (myChair == chairs[i].charId)
            {
                if (chairs[i].cardList.Length <= 0)
                {
                    Debug.Log("当前玩家筛子没有值");
                    return;
                }
                tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>().SetInteger("Point", chairs[i].cardList[0]);
                tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>().SetInteger("Point", chairs[i].cardList[1]);
            }
        }
    }

    /// <summary>
    /// 断线重连后恢复游戏状态
    /// </summary>
    /// <param name="status"></param>
    /// <param name="countDownStart"></param>
    private void RevertGameStatus(SC_SUBS_GAME_STATUS status, bool countDownStart)
    {
        // Restores the display for the phase in gameStatus after a resync. Phase 0 restores
        // markers only; 1 restarts the betting countdown; 2 and 3 do identical work with markers,
        // stakes, large dice, the uncapped dice countdown and each chair's faces or spinning dice;
        // 4 shows final stakes, faces and each result, then clears the table 5.5 seconds later.
        WinShortType[] shortHistory = status.shortHistory;
        SetData(shortHistory);
        ChairStatus[] chairs = status.chairStatusList;
        switch ((int)status.gameStatus)
        {
            case 0:
                Debug.Log("等待下注界面");
                ChairDownStatus(chairs);
                break;
            case 1:
                Debug.Log("进入下注阶段===========");
                // curOpRemainSec is in milliseconds and capped here: 4200 gives 4, 12000 gives 9.
                index = status.curOpRemainSec / 1000 > 9 ? 9 : status.curOpRemainSec / 1000;
                Debug.Log("当前剩余时间为" + index);
                gameStar = true;
                timePg.SetActive(true);
                bandarId = status.button;
                // chairs is indexed by chair number here, so chairs[myChair] is this player's own
                // status; the panel reopens only for a non-Bandar player who has not bet yet.
                if (myChair > -1 && chairs[myChair].bet == 0 && myChair != bandarId)
                {
                    curTableS[myChair].ShowBetPanel(minCoin, maxCoin, chairs[myChair].jetton, index);
                }
                ChairDownStatus(chairs);
                ChairPlayStatus(chairs, status, false);
                break;
            case 2:
                ChairDownStatus(chairs);
                ChairPlayStatus(chairs, status, false);
                ShowMyDice(chairs);
                Debug.Log("进入筛子转动页面");
                timePg.SetActive(false);
                timePgMid.SetActive(false);
                index = status.curOpRemainSec / 1000;
                tipsCD = true;
                // The per-chair loop pairs curTableS and chairs by position, so a length mismatch
                // logs an error and returns before any dice are set, after the markers and
                // countdown are already restored.
                if (curTableS.Length != chairs.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }
                for (int i = 0; i < curTableS.Length; i++)
                {
                    if (chairs[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + chairs[i].cardList[0] + "二值为" + chairs[i].cardList[1]);
                        curTableS[i].TurnDice(false, chairs[i].cardList[0], chairs[i].cardList[1]);
                    }
                    else
                    {
                        Debug.Log("筛子一直转动 但是目前还没有值");
                        curTableS[i].TurnDice(true, 0, 0);
                    }
                }
                break;
            case 3:
                ChairDownStatus(chairs);
                ChairPlayStatus(chairs, status, false);
                ShowMyDice(chairs);
                Debug.Log("显示各个筛子的转动结果==========");
                timePg.SetActive(false);
                timePgMid.SetActive(false);
                index = status.curOpRemainSec / 1000;
                tipsCD = true;
                if (curTableS.Length != chairs.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }
                for (int i = 0; i < curTableS.Length; i++)
                {
                    if (chairs[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + chairs[i].cardList[0] + "二值为" + chairs[i].cardList[1]);
                        curTableS[i].TurnDice(false, chairs[i].cardList[0], chairs[i].cardList[1]);
                    }
                    else
                    {
                        Debug.Log("筛子一直转动 但是目前还没有值");
                        curTableS[i].TurnDice(true, 0, 0);
                    }
                }
                break;
            case 4:
                ChairDownStatus(chairs);
                ChairPlayStatus(chairs, status, true);
                ShowMyDice(chairs);
                for (int i = 0; i < curTableS.Length; i++)
                {
                    if (chairs[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + chairs[i].cardList[0] + "二值为" + chairs[i].cardList[1]);
                        curTableS[i].TurnDice(false, chairs[i].cardList[0], chairs[i].cardList[1]);
                    }
                    else
                    {
                        Debug.Log("需要筛子的值2");
                    }
                }
                Debug.Log("进入结算状态 让每个玩家都和Bander 比较大小");
                // Results are drawn the same way as in HandleGetResult, but without the win image,
                // sound or wallet updates.
                if (status.lastResult.AllPlayerCmpRes.Length > 0)
                {
                    CmpPlayer[] data = status.lastResult.AllPlayerCmpRes;
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i].winJetton > 0)
                        {
                            Debug.Log("当前 赢了为" + data[i].winJetton + "桌子上的钱为" + data[i].totalJetton);
                            Debug.Log("当前 赢家筹码为" + data[i].bet);
                            curTableS[data[i].CharId].PlayerGameResult(true, data[i].winJetton, 0, data[i].totalJetton, data[i].bet);
                        }
                        else
                        {
                            Debug.Log("当前输了为" + data[i].winJetton + "桌子上的钱为" + data[i].totalJetton);
                            Debug.Log("当前输家筹码为" + data[i].bet);
                            curTableS[data[i].CharId].PlayerGameResult(false, 0, data[i].winJetton, data[i].totalJetton, data[i].bet);
                        }
                    }
                }
                StartCoroutine(nextStartTime(5.5f));
                break;
        }
    }



    /// <summary>
    /// 开始游戏
    /// </summary>
    public void MyStart()
    {
        // Public entry point: starts the live stream and music, marks the current function,
        // registers the five handlers and gives the back button its normal look before
        // HandleGetRevertInfo builds the table, so events arriving afterwards are checked against
        // the sequence it loads.
        m_LiveStream.MyStart();
        SoundManager.GetInstance().Play_BGM(LocManager.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_BG), true);
        GameManager.GetInstance().SetCurrentFunc(FuncType.enFunc_BanderDaDu);
        GlobalEventNotify.GetInstance().AddListener(EVENT_LOGIN, HandleLoginSuccess);
       
        GlobalEventNotify.GetInstance().AddListener(EVENT_GAME_MESSAGE, HandleGameMessage);
       
        GlobalEventNotify.GetInstance().AddListener(EVENT_SIT_DOWN, HandleBandarPlayerSit);
      
        GlobalEventNotify.GetInstance().AddListener(EVENT_STAND_UP, HandleBnSittingStand);

        GlobalEventNotify.GetInstance().AddListener(EVENT_ROOM_ENTER, HandleRoomEnter);

        this.renRoom.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = this.btnDelay[1];
        this.renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        HandleGetRevertInfo();
    }

    void OnDestroy()
    {
        this.renRoom = null;
        this.rules = null;
        this.history = null;
        this.history_v = null;
        this.m_LiveStream = null;

        // Removes the handlers added in MyStart, skipping removal when GetInstanceWithoutCreate
        // finds no notifier.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().RemoveListener(EVENT_LOGIN, HandleLoginSuccess);
           
            GlobalEventNotify.GetInstance().RemoveListener(EVENT_GAME_MESSAGE, HandleGameMessage);
           
            GlobalEventNotify.GetInstance().RemoveListener(EVENT_SIT_DOWN, HandleBandarPlayerSit);

            GlobalEventNotify.GetInstance().RemoveListener(EVENT_STAND_UP, HandleBnSittingStand);

            GlobalEventNotify.GetInstance().RemoveListener(EVENT_ROOM_ENTER, HandleRoomEnter);
        }
    }

    private bool mNetProblemShown = false;//断线提示已经显示

    /// <summary>
    /// 直播没有画面时检查网络 断线时提示一次
    /// </summary>
    public void CheckConnectionResult()
    {
        // Shows the network tip only on the first check that finds the connection down; the flag
        // tracks the last result, so a connected check re-arms it. Calls reporting down, down, up,
        // down show the tip on the first and fourth calls.
        bool connected = NetManager.GetConnectStatus() == ConnectStatus.enConnectStatus_Connected;
        if (!connected && !mNetProblemShown)
        {
            ShowTips(LocManager.GetInstance().GetText(BanderDaDuTextId.KEY_GAME8BDDADU_NETPROBLEM));
        }
        mNetProblemShown = !connected;
    }
    // The lottery's live stream closes the Bandar table's page while its stream is off
    public void Close()
    {
        base.gameObject.SetActive(false);
    }
}
