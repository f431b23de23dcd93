using AduQProto;
using UnityEngine;

/// <summary>
/// The events of a Bandar domino table (games 9 and 10) on GlobalEventNotify.
/// </summary>
public static class CGameEvent
{
    /// <summary>
    /// The player is (again) at the table: the table is built from the room-enter body.
    /// </summary>
    public const int Ev_EnterRoom = 6;
    public const int Event_LogicCmd = 9;
    public const int Ev_SitDown = 12;
    public const int Ev_StandUp = 13;
    /// <summary>
    /// The server sent the room again (a revert or a reconnect): rebuilt unless nothing was missed.
    /// </summary>
    public const int Ev_SceneResume = 14;
}

/// <summary>
/// A game message of a Bandar domino table as its root hears it on Event_LogicCmd: cmd is the
/// message's sub-command, and the field of that sub-command holds the message read from its
/// private data.
/// </summary>
public class GameLogicCmdMessage
{
    public int cmd;
    public SC_SUBS_SEND_HAND_CARD sendHandCard;
    public SC_SUBS_SEND_BET sendBet;
    public SC_SUBS_WILL_SAME_GAME willSameGame;
    public SC_SUBS_WILL_LOBBY willLobby;
    public SC_SUBS_WILL_STANDUP willStandUp;
    public SC_SUBS_COMP_CARDS_RES compCardsRes;
    public SC_SUBS_GAME_START gameStart;
    public SC_SUBS_GAME_STOP_BET stopBet;
    public SC_SUBS_GAME_DEALING dealing;
    public SC_SUBS_ADD_CHIPS addChips;
    public SC_SUBS_SHOW_CARD showCard;

    public static GameLogicCmdMessage Parse(int subCmd, string privateData)
    {
        GameLogicCmdMessage message = new GameLogicCmdMessage { cmd = subCmd };
        switch (subCmd)
        {
            case 1:
                message.sendHandCard = JsonUtility.FromJson<SC_SUBS_SEND_HAND_CARD>(privateData);
                break;
            case 2:
                message.sendBet = JsonUtility.FromJson<SC_SUBS_SEND_BET>(privateData);
                break;
            case 3:
                message.willSameGame = JsonUtility.FromJson<SC_SUBS_WILL_SAME_GAME>(privateData);
                break;
            case 4:
                message.willLobby = JsonUtility.FromJson<SC_SUBS_WILL_LOBBY>(privateData);
                break;
            case 5:
                message.willStandUp = JsonUtility.FromJson<SC_SUBS_WILL_STANDUP>(privateData);
                break;
            case 6:
                message.compCardsRes = JsonUtility.FromJson<SC_SUBS_COMP_CARDS_RES>(privateData);
                break;
            case 7:
                message.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(privateData);
                break;
            case 9:
                message.stopBet = JsonUtility.FromJson<SC_SUBS_GAME_STOP_BET>(privateData);
                break;
            case 10:
                message.dealing = JsonUtility.FromJson<SC_SUBS_GAME_DEALING>(privateData);
                break;
            case 11:
                message.addChips = JsonUtility.FromJson<SC_SUBS_ADD_CHIPS>(privateData);
                break;
            case 13:
                message.showCard = JsonUtility.FromJson<SC_SUBS_SHOW_CARD>(privateData);
                break;
        }
        return message;
    }
}

/// <summary>
/// A player sat down at the table (chair -1: this player's request was refused).
/// </summary>
public class SitDownEventData
{
    public int chair;
    public ClientProto.SC_CMD_ROOM_SITDOWN_body sitDown;
}

/// <summary>
/// A player left the seat at the table.
/// </summary>
public class StandUpEventData
{
    public int chair;
    public ClientProto.SC_CMD_ROOM_STANDUP_body standUp;
}
