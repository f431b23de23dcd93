/*
 * Serializable classes that JsonUtility maps to and from the seven-card poker payloads.
 * JsonUtility binds fields by name, so each field name must match its JSON key exactly. A key
 * absent from the JSON leaves the field at its default.
 */
using System;

// Seven-card poker (game "6") messages: the privatedata of the game messages (cmd 31) by
// sub-command, 1 call in, 2 call out, 3 FUL setting, 4 bet or fold, 6 hand cards, 7 shown result,
// 8 result, 9 game start, 13 back to the lobby, 15 balance; the room list and the history. A card
// is suit * 16 + rank, as UIGame6Root.GetCardSprite reads it.
namespace Poker7Proto {
 /// <summary>
 /// One player's seat state. It is nested in the start and status replies, and in the comparison
 /// reply through nowPlayer.
 /// </summary>
 [Serializable]
 public class ChairStatus {
  public string playerid;
  public string playerNickName;
  public int[] holeCards;
  public int[] betLists;
  public long totalJetton;
  public long allPacketJetton;
  public int fullSet;
  public long jpWin;
  public long murniWin;
  public long winJetton;
  public long fullWin;
  public long shadowWin;
 }

 [Serializable]
 public class SC_SUBS_COMP_CARDS_RES {
  public int logicSeq;
  public ChairStatus nowPlayer;
  public int cardType;
  public int jPCardType;
  public int[] cardList;
  public int[] ShowKeyCard;
 }

 [Serializable]
 public class SC_SUBS_GAME_STATUS {
  public int logicSeq;
  public int gameUniqueId;
  public Poker7GameState gameStatus;
  public ChairStatus nowPlayer;
  public int[] mWinGet;
  public int[] bBet;
  public int fullSet;
  /// <summary>
  /// The status embeds a full comparison reply, so it carries that reply's whole shape, including
  /// its own ChairStatus.
  /// </summary>
  public SC_SUBS_COMP_CARDS_RES gameResult;
 }

 [Serializable]
 public class PveRoomPoker7Info {
  public int blind;
  public int coinToCash;
  public int callInCoin;
  /// <summary>
  /// Room info nests the whole game status. One parse of this type therefore yields seat, status
  /// and last comparison together.
  /// </summary>
  public SC_SUBS_GAME_STATUS gameStatus;
 }

 [Serializable]
 public class CS_SUBS_CALL_IN {
  public long nowCoin;
  public int callCoinCount;
 }

 [Serializable]
 public class SC_SUBS_CALL_IN {
  public int logicSeq;
  public long nowCoin;
  public long allPacketJetton;
 }

 [Serializable]
 public class CS_SUBS_SET_FULL {
  /// <summary>
  /// card is in the suit * 16 + rank encoding.
  /// </summary>
  public int card;
 }

 [Serializable]
 public class SC_SUBS_SET_FULL {
  public int logicSeq;
  /// <summary>
  /// The reply echoes the card that was set, with a logicSeq alongside it.
  /// </summary>
  public int card;
 }

 [Serializable]
 public class CS_SUBS_SEND_BET {
  public int betType;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET {
  public int logicSeq;
  public int betType;
  public int[] betLists;
  public long totalJetton;
  public long allPacketJetton;
  public int mGameState;
  public int[] murniWinGet;
 }

 [Serializable]
 public class SC_SUBS_SEND_HAND_CARD {
  public int logicSeq;
  public int[] cardList;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  public int gameUniqueId;
  public Poker7GameState gameStatus;
  public ChairStatus nowPlayer;
  public int[] murniWinGet;
 }

 [Serializable]
 public class SC_SUBS_ROOM_BACKLOBBY {
  public bool result;
  public string reason;
  public string levelPlayerId;
  public long jetton;
 }

 [Serializable]
 public class SC_SUBS_REFRESH_BALANCE {
  public int logicSeq;
  public long allPacketJetton;
 }

 [Serializable]
 public class RoomPoker7Item {
  public int roomId;
  public string nowName;
  public long royal;
  public long k5;
  public long str;
  public long k4;
  public int[] hisToday;
  public int[] hisYesterday;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public int roomType;
  public int[] roomTypeList;
  public RoomPoker7Item[] roomList;
  public string willShowMessage;
 }

 [Serializable]
 public class CS_CMD_QUERY_GAMEHISTORY_POKER7 {
  /// <summary>
  /// The history query is a command of its own with a cmd field, not a sub-command game message. It
  /// names the game by a string ID and the room by an int.
  /// </summary>
  public int cmd;
  public string gameid;
  public int roomid;
 }

 [Serializable]
 public class SC_CMD_QUERY_GAMEHISTORY_POKER7 {
  public int cmd;
  public SC_CMD_QUERY_GAMEHISTORY_POKER7_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_GAMEHISTORY_POKER7_body {
  /// <summary>
  /// Each history entry arrives as a string rather than as a nested object.
  /// </summary>
  public string[] hisList;
 }

 [Serializable]
 public class GameHistory {
  public int uniqueId;
  public int roomId;
  public string name;
  public string tipe;
  public long bet;
  public long score;
  public long time;
  public int[] cardList;
  public int[] ShowKeyCard;
 }
}
