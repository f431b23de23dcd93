using System.Collections;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the roots of the Bandar Q and Bandar Sakong tables share: the table's texts and buttons
/// (back to the lobby, stand up, same bet next round, rules, history), the countdown, the live
/// stream, the logic sequence window, and the events of the game's scene (game messages, sit
/// down, stand up, the room again).
/// </summary>
public abstract class UIBandarTableRoot : MonoBehaviour
{
    [SerializeField]
    protected Text roomNum;
    [SerializeField]
    protected Text minStakes;
    [SerializeField]
    protected Text maxStakes;
    [SerializeField]
    protected Text pGameNum;
    [SerializeField]
    protected Text myStakes;
    [SerializeField]
    protected Text AllStakes;
    [SerializeField]
    protected Text mTimeText;//倒计时
    [SerializeField]
    private Button renRoom;
    [SerializeField]
    private Button rules;
    [SerializeField]
    private Button history;
    [SerializeField]
    private Button standUp;
    [SerializeField]
    private Button sameGame;
    [SerializeField]
    protected GameObject TipsImg;//等待Bander
    [SerializeField]
    protected GameObject ImgWin;
    [SerializeField]
    private UIGameBDPrompt tipsPage;
    [SerializeField]
    protected UIBandarLiveStream m_LiveStream;
    [SerializeField]
    public GameObject mHistoryObj;

    protected string mRoomID = string.Empty;
    protected int mLogicSeq;
    protected int myChair = -1;
    protected int bandarId = -1;
    protected bool isPlay;
    protected int minCoin;
    protected int maxCoin;
    protected float mCountDown;

    protected abstract string GameId { get; }

    protected abstract string RulePagePath { get; }

    protected abstract string ClickSound { get; }

    /// <summary>
    /// Builds the table from the room-enter body.
    /// </summary>
    protected abstract void BuildTable();

    protected abstract void OnGameMessage(object data);

    protected abstract int SeatCount { get; }

    protected abstract bool IsSeatTaken(int chair);

    protected abstract void ShowSitButton(int chair, bool show);

    /// <summary>
    /// Shows the player who sat down on the chair.
    /// </summary>
    protected abstract void SeatPlayer(int chair, RoomMember member, bool isMe, bool isPlaying);

    /// <summary>
    /// Empties the chair a player left.
    /// </summary>
    protected abstract void ClearChair(int chair);

    /// <summary>
    /// Clears the bets, cards and results of every seat.
    /// </summary>
    protected abstract void ResetSeats();

    /// <summary>
    /// Adds the rule page's script to the page just opened.
    /// </summary>
    protected abstract void OpenRulePage(GameObject page);

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    private void OnEnable()
    {
        renRoom.onClick.AddListener(OnBackClick);
        rules.onClick.AddListener(OnRulesClick);
        history.onClick.AddListener(OnHistoryClick);
        standUp.onClick.AddListener(OnStandUpClick);
        sameGame.onClick.AddListener(OnSameGameClick);
    }

    private void OnDisable()
    {
        renRoom.onClick.RemoveListener(OnBackClick);
        rules.onClick.RemoveListener(OnRulesClick);
        history.onClick.RemoveListener(OnHistoryClick);
        standUp.onClick.RemoveListener(OnStandUpClick);
        sameGame.onClick.RemoveListener(OnSameGameClick);
    }

    protected virtual void OnDestroy()
    {
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_EnterRoom, OnEnterRoomEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Event_LogicCmd, OnGameUpdateEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_SitDown, OnSitDownEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_StandUp, OnStandUpEvent);
            RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(CGameEvent.Ev_SceneResume, OnEnterRoomEvent);
        }
    }

    public void MyStart()
    {
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_EnterRoom, OnEnterRoomEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Event_LogicCmd, OnGameUpdateEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_SitDown, OnSitDownEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_StandUp, OnStandUpEvent);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(CGameEvent.Ev_SceneResume, OnEnterRoomEvent);
        m_LiveStream.MyStart();
        BuildTable();
    }

    private void Update()
    {
        if (mCountDown > 0)
        {
            mCountDown -= Time.deltaTime;
            mTimeText.text = Mathf.CeilToInt(Mathf.Max(mCountDown, 0)).ToString();
        }
    }

    private void OnEnterRoomEvent(int eventId, object data)
    {
        BuildTable();
    }

    private void OnGameUpdateEvent(int eventId, object data)
    {
        OnGameMessage(data);
    }

    private void OnSitDownEvent(int eventId, object data)
    {
        SC_CMD_ROOM_SITDOWN_body sit = data is BandarSitDownEvent ? ((BandarSitDownEvent)data).body : ((SitDownEventData)data).sitDown;
        if (ProcessNeedRevertGame(sit.logicSeq))
        {
            return;
        }
        if (sit.chair < 0)
        {
            ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_FAIL_FULL));
            return;
        }
        AccountBaseInfo account = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        bool isMe = sit.member.id == account.id;
        SeatPlayer(sit.chair, sit.member, isMe, sit.isPlaying);
        if (isMe)
        {
            myChair = sit.chair;
            isPlay = sit.isPlaying;
            myStakes.text = WelrovoUtils.CountByDot(account.coin - sit.member.jetton);
        }
        RefreshSeats();
    }

    private void OnStandUpEvent(int eventId, object data)
    {
        SC_CMD_ROOM_STANDUP_body stand = data is BandarStandUpEvent ? ((BandarStandUpEvent)data).body : ((StandUpEventData)data).standUp;
        if (ProcessNeedRevertGame(stand.logicSeq))
        {
            return;
        }
        if (stand.chair == myChair)
        {
            myChair = -1;
            isPlay = false;
            myStakes.text = WelrovoUtils.CountByDot(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin);
            int reason;
            if (int.TryParse(stand.reason, out reason) && reason > 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)reason));
            }
        }
        ClearChair(stand.chair);
        RefreshSeats();
    }

    /// <summary>
    /// The table's own texts from the room-enter body; the seats come after.
    /// </summary>
    protected void ShowRoom(SC_CMD_ROOM_ENTER_body packet, int minGold, int maxGold, object uniqueId, int logicSeq, int button, string vedioAddress)
    {
        StopAllCoroutines();
        mRoomID = packet.roomInfo.roomId;
        roomNum.text = mRoomID;
        minCoin = minGold;
        maxCoin = maxGold;
        minStakes.text = WelrovoUtils.CountByDot(minGold);
        maxStakes.text = WelrovoUtils.CountByDot(maxGold);
        pGameNum.text = ":" + uniqueId;
        mLogicSeq = logicSeq;
        bandarId = button;
        myChair = RenteZo<LobbyManager>.GetInstance().GetSelfChair();
        isPlay = false;
        mCountDown = packet.isCountDownStart ? packet.countDownTime : 0;
        m_LiveStream.SetVideoType(vedioAddress, true);
        ImgWin.SetActive(false);
        myStakes.text = WelrovoUtils.CountByDot(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin);
    }

    /// <summary>
    /// A round starts: its number, the bet countdown (milliseconds) and the bandar's chair.
    /// </summary>
    protected void ShowRoundStart(object uniqueId, int waitTime, int button)
    {
        StopAllCoroutines();
        ImgWin.SetActive(false);
        pGameNum.text = ":" + uniqueId;
        AllStakes.text = string.Empty;
        mCountDown = waitTime / 1000f;
        bandarId = button;
        isPlay = false;
        ResetSeats();
    }

    /// <summary>
    /// This player's bet was taken: the coins held (the table's chips with them).
    /// </summary>
    protected void ShowBetTaken(int chair, long allPacketJetton)
    {
        if (chair == myChair)
        {
            RenteZo<LoginManager>.GetInstance().SetAllCoin(allPacketJetton);
        }
    }

    /// <summary>
    /// This player's result: the win mark and the coins the server holds now.
    /// </summary>
    protected void ShowSelfResult(string playerId, long winJetton, long allPacketJetton, long totalJetton)
    {
        if (playerId == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
        {
            ImgWin.SetActive(winJetton > 0);
            RenteZo<LoginManager>.GetInstance().SetAllCoin(allPacketJetton);
            myStakes.text = WelrovoUtils.CountByDot(allPacketJetton - totalJetton);
        }
    }

    protected IEnumerator ClearResult(float time)
    {
        yield return new WaitForSeconds(time);
        ImgWin.SetActive(false);
        ResetSeats();
    }

    /// <summary>
    /// 逻辑序号不连续时 恢复游戏: a message passes when its sequence equals the stored one or is one
    /// or two ahead; otherwise the room is asked for again and later messages wait for it.
    /// </summary>
    protected bool ProcessNeedRevertGame(int seq)
    {
        if (mLogicSeq != seq && mLogicSeq != seq - 1 && mLogicSeq != seq - 2)
        {
            mLogicSeq = -1;
            NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetManager.SendRevertGame();
            return true;
        }
        mLogicSeq = seq;
        return false;
    }

    /// <summary>
    /// The answer to this player's stand-up, leave or same-bet request marks its button.
    /// </summary>
    protected void HandleWill(int chair, int subCmd, bool will)
    {
        if (chair != myChair)
        {
            return;
        }
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        Button button = subCmd == 3 ? sameGame : subCmd == 4 ? renRoom : standUp;
        button.GetComponent<Image>().color = will ? Color.gray : Color.white;
    }

    /// <summary>
    /// Without a seat the empty chairs offer to sit; seated players get the stand-up and same-bet
    /// buttons; fewer than two players wait.
    /// </summary>
    protected void RefreshSeats()
    {
        int players = 0;
        for (int i = 0; i < SeatCount; i++)
        {
            bool taken = IsSeatTaken(i);
            ShowSitButton(i, myChair < 0 && !taken);
            players += taken ? 1 : 0;
        }
        TipsImg.SetActive(players < 2);
        standUp.interactable = myChair >= 0;
        sameGame.interactable = myChair >= 0;
    }

    public void ShowTips(string text)
    {
        tipsPage.ShowToast(text, 2.0f);
    }

    protected void SendRequest(int subCmd)
    {
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, GameId, subCmd, JsonUtility.ToJson(new DaduProto.CS_SUBS_SEND_BET { betCount = 0 }));
    }

    private void SendWill(int subCmd)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(ClickSound);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        SendRequest(subCmd);
    }

    private void OnBackClick()
    {
        SendWill(4);
    }

    private void OnStandUpClick()
    {
        SendWill(5);
    }

    private void OnSameGameClick()
    {
        SendWill(3);
    }

    private void OnRulesClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(ClickSound);
        GameObject page = UIManager.ShowPage(RulePagePath, false);
        if (page != null)
        {
            OpenRulePage(page);
        }
    }

    private void OnHistoryClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(ClickSound);
        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame8History>().request_get_record();
    }

    protected static RoomMember FindMember(RoomMember[] members, int chair)
    {
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i].chair == chair)
            {
                return members[i];
            }
        }
        return null;
    }
}
