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

    protected abstract void OnSitDown(object data);

    protected abstract void OnStandUp(object data);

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
        OnSitDown(data);
    }

    private void OnStandUpEvent(int eventId, object data)
    {
        OnStandUp(data);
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
    /// Seated players get the stand-up and same-bet buttons; fewer than two players wait.
    /// </summary>
    protected void RefreshButtons(int players)
    {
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

    protected static ClientProto.RoomMember FindMember(ClientProto.RoomMember[] members, int chair)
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
