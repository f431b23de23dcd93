using DaduProto;
using UnityEngine;

/// <summary>
/// A game message of a Bandar dice-style table (games 8 and 11) as its root hears it on the game
/// message event: cmd is the message's sub-command, and the field of that sub-command holds the
/// message read from its private data.
/// </summary>
public class BandarGameEvent
{
    public int cmd;
    public SC_SUBS_SEND_HAND_CARD handCard;
    public SC_SUBS_SEND_BET sendBet;
    public SC_SUBS_WILL_SAME_GAME willSameGame;
    public SC_SUBS_WILL_LOBBY willLobby;
    public SC_SUBS_WILL_STANDUP willStandUp;
    public SC_SUBS_COMP_CARDS_RES compCards;
    public SC_SUBS_GAME_START gameStart;
    public SC_SUBS_GAME_STOP_BET stopBet;
    public SC_SUBS_GAME_DEALING dealing;
    public SC_SUBS_ADD_CHIPS addChips;

    public static BandarGameEvent Parse(int subCmd, string privateData)
    {
        BandarGameEvent evt = new BandarGameEvent { cmd = subCmd };
        switch (subCmd)
        {
            case 1:
                evt.handCard = JsonUtility.FromJson<SC_SUBS_SEND_HAND_CARD>(privateData);
                break;
            case 2:
                evt.sendBet = JsonUtility.FromJson<SC_SUBS_SEND_BET>(privateData);
                break;
            case 3:
                evt.willSameGame = JsonUtility.FromJson<SC_SUBS_WILL_SAME_GAME>(privateData);
                break;
            case 4:
                evt.willLobby = JsonUtility.FromJson<SC_SUBS_WILL_LOBBY>(privateData);
                break;
            case 5:
                evt.willStandUp = JsonUtility.FromJson<SC_SUBS_WILL_STANDUP>(privateData);
                break;
            case 6:
                evt.compCards = JsonUtility.FromJson<SC_SUBS_COMP_CARDS_RES>(privateData);
                break;
            case 7:
                evt.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(privateData);
                break;
            case 9:
                evt.stopBet = JsonUtility.FromJson<SC_SUBS_GAME_STOP_BET>(privateData);
                break;
            case 10:
                evt.dealing = JsonUtility.FromJson<SC_SUBS_GAME_DEALING>(privateData);
                break;
            case 11:
                evt.addChips = JsonUtility.FromJson<SC_SUBS_ADD_CHIPS>(privateData);
                break;
        }
        return evt;
    }
}

/// <summary>
/// A player sat down at the table (chair -1: this player's request was refused).
/// </summary>
public class BandarSitDownEvent
{
    public int chair;
    public ClientProto.SC_CMD_ROOM_SITDOWN_body body;
}

/// <summary>
/// A player left the seat at the table.
/// </summary>
public class BandarStandUpEvent
{
    public int chair;
    public ClientProto.SC_CMD_ROOM_STANDUP_body body;
}
