using ClientProto;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts a Bandar game when its scene (named by the game id: 8 DaDu, 9 Q, 10 ADuQ, 11 Sakong) is
/// loaded: it closes the game's room and seat pages, hands the game's messages to its root as the
/// root's events (game messages, sit down, stand up), starts the root, and takes the player back to
/// the lobby when the server lets the player leave the table.
/// </summary>
public class BandarGameScene : MonoBehaviour
{
    public const int EVENT_GAME_MESSAGE = 9;
    public const int EVENT_SIT_DOWN = 12;
    public const int EVENT_STAND_UP = 13;

    /// <summary>
    /// The sub-commands of the game messages the roots read.
    /// </summary>
    private static readonly int[] SubCmds = { 1, 2, 3, 4, 5, 6, 7, 9, 10, 11, 13 };

    private string mGameID;

    /// <summary>
    /// Games 8 and 11 read the dice table's messages (DaduProto), games 9 and 10 the domino
    /// table's (AduQProto).
    /// </summary>
    private bool IsDaduTable
    {
        get { return mGameID == "8" || mGameID == "11"; }
    }

    private void Start()
    {
        mGameID = SceneManager.GetActiveScene().name;
        for (int i = 0; i < SubCmds.Length; i++)
        {
            NetManager.AddSubCmdHandler(mGameID, SubCmds[i], OnGameMessage);
        }
        NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDownRES);
        NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUpRES);
        NetManager.AddCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobbyRES);
        UIManager.HidePage(UIManager.GetRoomPagePath(mGameID));
        switch (mGameID)
        {
            case "8":
                UIManager.HidePage(UIManager.DA_DU_ZHUANG_SEAT_PAGE_PATH);
                UIGame8Root.GetInstance().MyStart();
                break;
            case "9":
                UIManager.HidePage(UIManager.DA_DU_ZHUANG_Q_SEAT_PAGE_PATH);
                UIGame9Root.GetInstance().MyStart();
                break;
            case "10":
                UIManager.HidePage(UIManager.DA_DU_ZHUANG_A_DU_Q_SEAT_PAGE_PATH);
                UIGame10Root.GetInstance().MyStart();
                break;
            case "11":
                UIManager.HidePage(UIManager.SA_KONG_SEAT_PAGE_PATH);
                UIGame11Root.GetInstance().MyStart();
                break;
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < SubCmds.Length; i++)
        {
            NetManager.RemoveSubCmdHandler(mGameID, SubCmds[i], OnGameMessage);
        }
        NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_SITDOWN, OnSitDownRES);
        NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_STANDUP, OnStandUpRES);
        NetManager.RemoveCmdHandler(ServerCmd.CMD_ROOM_BACKLOBBY, OnBackLobbyRES);
        // The table's own pages go with the table.
        foreach (string path in GamePages)
        {
            UIManager.HidePage(path);
        }
    }

    /// <summary>
    /// The pages the table of this game opens over itself: rules, buy-in, bets, the chips tip.
    /// </summary>
    private string[] GamePages
    {
        get
        {
            switch (mGameID)
            {
                case "8":
                    return new[] { UIManager.DA_DU_ZHUANG_RULE_PAGE_PATH, UIManager.DA_DU_ZHUANG_BUY_PAGE_PATH, UIManager.DA_DU_ZHUANG_STAKES_PAGE_PATH, UIManager.DA_DU_ZHUANG_TIP_PAGE_PATH };
                case "9":
                    return new[] { UIManager.DA_DU_ZHUANG_Q_RULE_PAGE_PATH, UIManager.DA_DU_ZHUANG_Q_BUY_PAGE_PATH, UIManager.DA_DU_ZHUANG_Q_STAKES_PAGE_PATH, UIManager.DA_DU_ZHUANG_Q_TIP_PAGE_PATH };
                case "10":
                    return new[] { UIManager.DA_DU_ZHUANG_A_DU_Q_RULE_PAGE_PATH, UIManager.DA_DU_ZHUANG_A_DU_Q_BUY_PAGE_PATH, UIManager.DA_DU_ZHUANG_A_DU_Q_STAKES_PAGE_PATH, UIManager.DA_DU_ZHUANG_A_DU_Q_TIP_PAGE_PATH };
                case "11":
                    return new[] { UIManager.SA_KONG_RULE_PAGE_PATH, UIManager.SA_KONG_BUY_PAGE_PATH, UIManager.SA_KONG_STAKES_PAGE_PATH, UIManager.SA_KONG_TIP_PAGE_PATH };
            }
            return new string[0];
        }
    }

    private void OnGameMessage(NetPkgMsg msg)
    {
        SC_CMD_GAME_MESSAGE message = msg.Parse<SC_CMD_GAME_MESSAGE>();
        object evt = IsDaduTable ? (object)BandarGameEvent.Parse(message.subcmd, message.body.privatedata) : GameLogicCmdMessage.Parse(message.subcmd, message.body.privatedata);
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_GAME_MESSAGE, evt);
    }

    private void OnSitDownRES(NetPkgMsg msg)
    {
        SC_CMD_ROOM_SITDOWN_body body = msg.Parse<SC_CMD_ROOM_SITDOWN>().body;
        object evt = IsDaduTable ? (object)new BandarSitDownEvent { chair = body.chair, body = body } : new SitDownEventData { chair = body.chair, sitDown = body };
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_SIT_DOWN, evt);
    }

    private void OnStandUpRES(NetPkgMsg msg)
    {
        SC_CMD_ROOM_STANDUP_body body = msg.Parse<SC_CMD_ROOM_STANDUP>().body;
        object evt = IsDaduTable ? (object)new BandarStandUpEvent { chair = body.chair, body = body } : new StandUpEventData { chair = body.chair, standUp = body };
        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_STAND_UP, evt);
    }

    /// <summary>
    /// The server took the player off the table: the coins it holds are shown in the lobby.
    /// </summary>
    private void OnBackLobbyRES(NetPkgMsg msg)
    {
        SC_CMD_ROOM_BACKLOBBY res = msg.Parse<SC_CMD_ROOM_BACKLOBBY>();
        RenteZo<LoginManager>.GetInstance().SetAllCoin(res.body.coin);
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        StateManager.ChangeState("CStateHome", false);
    }
}
