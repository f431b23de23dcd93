using System.Collections.Generic;
using ClientProto;
using NostrumProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Nostrum Gems slot (game "25"): three reels of three symbols and a reel of gems that carry a
/// multiplier. A spin costs the bet; each row of three equal paying symbols pays the bet times the
/// symbol's odds (the rule page's table), and the middle gem multiplies the win. The server spins;
/// the reels roll to its result. Auto spin spins again after every stop.
/// </summary>
public class UIGame25Root : MonoBehaviour
{
    /// <summary>
    /// Whether the stop button can stop the reels early.
    /// </summary>
    internal enum StopState
    {
        click,
        noClick
    }

    private const string GAME_ID = "25";
    private const int SUB_SPIN = 1;
    // Steps of the symbols that roll by before a result (at most 40 with the repeats).
    private const int ROLL_COUNT = 38;

    internal static UIGame25Root root;

    public Sprite[] m_BothScrollIcon = new Sprite[8];
    public Sprite[] m_Gem = new Sprite[6];
    public Sprite[] m_Multiple = new Sprite[6];

    [SerializeField] private UIGame25ScrollItem[] m_ScrollItems = new UIGame25ScrollItem[3];
    [SerializeField] private UIGame25MultyItem m_MultyItem;
    [SerializeField] private UIGame25AutoSpin ButtonSpin;
    [SerializeField] private UIGame25AutoSpin ButtonStop;
    [SerializeField] private Button m_AutoButton;
    [SerializeField] private Button m_BetButton;
    [SerializeField] private Button m_RuleButton;
    [SerializeField] private Button m_BackButton;
    [SerializeField] private GameObject m_AutoTip;
    [SerializeField] private Text m_MoneyText;
    [SerializeField] private Text m_BetText;
    [SerializeField] private Text m_WinText;
    [SerializeField] private Text m_MultipleText;

    internal StopState stop = StopState.noClick;

    private bool mAutoSpin;
    private bool mSpinning;
    private int[] mBets = new int[0];
    private int mBetIndex;
    private GameOddsUnit[] mOdds = new GameOddsUnit[0];
    private SC_SUBS_GAME_START mResult;
    private int mLogicSeq;

    internal static UIGame25Root Instance()
    {
        return root;
    }

    public static UIGame25Root GetInstance()
    {
        return root;
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    private void Awake()
    {
        root = this;
        NostrumGemsReelProbabilityRandom.setRandomSeed();
        NetManager.AddSubCmdHandler(GAME_ID, SUB_SPIN, OnSpinRES);
        m_AutoButton.onClick.AddListener(OnAutoClick);
        m_BetButton.onClick.AddListener(OnBetClick);
        m_RuleButton.onClick.AddListener(OnRuleClick);
        m_BackButton.onClick.AddListener(OnBackClick);
    }

    private void Start()
    {
        SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        TableInfo table = JsonUtility.FromJson<TableInfo>(body.roomInfo.fixRoomPrivate);
        mBets = table.betList;
        mOdds = table.oddsList;
        mLogicSeq = table.logicSeq;
        if (body.memberlist != null && body.memberlist.Length > 0)
        {
            m_MoneyText.text = WelrovoUtils.CountByDot(body.memberlist[0].jetton);
        }
        m_BetText.text = mBets.Length > 0 ? WelrovoUtils.CountByDot(mBets[0]) : string.Empty;
        m_WinText.text = "0";
        m_MultipleText.text = string.Empty;
        auttSpinVisb();
    }

    private void OnDisable()
    {
        CancelInvoke();
        NetManager.RemoveSubCmdHandler(GAME_ID, SUB_SPIN, OnSpinRES);
        if (root == this)
        {
            root = null;
        }
    }

    /// <summary>
    /// The spin button: spins when the reels stand still.
    /// </summary>
    internal void isTouchSpin()
    {
        if (!mSpinning)
        {
            Spin();
        }
    }

    internal bool isAutoSpin()
    {
        return mAutoSpin;
    }

    internal void isAutoSpin(bool on)
    {
        mAutoSpin = on;
        if (on && !mSpinning)
        {
            Spin();
        }
    }

    /// <summary>
    /// The auto spin mark shows while auto spin is on.
    /// </summary>
    internal void auttSpinVisb()
    {
        m_AutoTip.SetActive(mAutoSpin);
    }

    /// <summary>
    /// The stop button: the reels land on the result at their next steps.
    /// </summary>
    internal void bClickSpin()
    {
        for (int i = 0; i < m_ScrollItems.Length; i++)
        {
            m_ScrollItems[i].SetnotLight(false, m_ScrollItems[i].GetJupiaoJilu() + 1 + i);
        }
        m_MultyItem.reelAsyncStart(false, 0);
    }

    /// <summary>
    /// The gem reel landed, the last to stop: the win, the multiplier and the balance show.
    /// </summary>
    internal void reelStop(string reelName)
    {
        if (mResult == null)
        {
            return;
        }
        m_MultipleText.text = "x" + mResult.multiple;
        m_WinText.text = WelrovoUtils.CountByDot(mResult.winScore);
        m_MoneyText.text = WelrovoUtils.CountByDot(mResult.allPacketJetton);
        mSpinning = false;
        stop = StopState.noClick;
        if (mAutoSpin)
        {
            Invoke("AutoSpinNext", 1f);
        }
    }

    private void AutoSpinNext()
    {
        if (mAutoSpin && !mSpinning)
        {
            Spin();
        }
    }

    private void Spin()
    {
        if (mBets.Length == 0)
        {
            return;
        }
        mSpinning = true;
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GAME_ID, SUB_SPIN, JsonUtility.ToJson(new CS_SUBS_GAME_START { iBet = mBets[mBetIndex] }));
    }

    private void OnSpinRES(NetPkgMsg data)
    {
        SC_SUBS_GAME_START msg = JsonUtility.FromJson<SC_SUBS_GAME_START>(data.Parse<SC_CMD_GAME_MESSAGE>().body.privatedata);
        if (!msg.result)
        {
            mSpinning = false;
            mAutoSpin = false;
            auttSpinVisb();
            GameManager.ProcessUserBox(msg.errmsg, GameManager.ProcessEvent.enType_Tip, string.Empty);
            return;
        }
        mResult = msg;
        mLogicSeq = msg.logicSeq;
        m_MoneyText.text = WelrovoUtils.CountByDot(msg.allPacketJetton - msg.winScore);
        m_WinText.text = "0";
        m_MultipleText.text = string.Empty;
        NostrumGemsReelProbabilityRandom.setRandom(8);
        for (int i = 0; i < m_ScrollItems.Length && i < msg.reels.Length; i++)
        {
            List<int> roll = NostrumGemsReelProbabilityRandom.getReelPossibleList(ROLL_COUNT);
            m_ScrollItems[i].Pause();
            m_ScrollItems[i].InitRandomImg(roll.ToArray());
            m_ScrollItems[i].InitResult(msg.reels[i].items);
            m_ScrollItems[i].Begin(0.1f * i);
            m_ScrollItems[i].Silder(true);
        }
        m_MultyItem.resetReel();
        m_MultyItem.setRangeImg(NostrumGemsReelProbabilityRandom.getReelPossibleListTwo(40).ToArray());
        m_MultyItem.setResultImg(msg.multipleItems);
        m_MultyItem.setDelayTime(0.1f * m_ScrollItems.Length);
        m_MultyItem.reelAsyncStart(true);
        stop = StopState.click;
    }

    private void OnAutoClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_AUTOSTART));
        isAutoSpin(!mAutoSpin);
        auttSpinVisb();
    }

    /// <summary>
    /// The next bet of the room's, round to the first.
    /// </summary>
    private void OnBetClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
        if (mSpinning || mBets.Length == 0)
        {
            return;
        }
        mBetIndex = (mBetIndex + 1) % mBets.Length;
        m_BetText.text = WelrovoUtils.CountByDot(mBets[mBetIndex]);
    }

    private void OnRuleClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
        GameObject page = UIManager.ShowPage(UIManager.GAME25_RULE_PAGE_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIGame25Rule>().UpDate_Pyimg(mOdds);
        }
    }

    /// <summary>
    /// Back to the lobby, once the reels stand still.
    /// </summary>
    private void OnBackClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(NostrumGemsSoundId.NostrumGems_GAME_BTN));
        if (mSpinning)
        {
            return;
        }
        mAutoSpin = false;
        NetManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY { cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY }), false);
        StateManager.ChangeState("CStateHome", false);
    }
}
