/*
 * Each server message here carries one change to a table (a bet, a chair's hand, a stop-bet list
 * or a chair's intent flags), tied to a chair by charId or iCharId and stamped with logicSeq.
 * SC_SUBS_GAME_STATUS is the whole snapshot: state, chairs, short history and the last comparison,
 * and FixRoomTexasInfo nests one of them. CS_SUBS_SEND_BET is the one request shape. JsonUtility
 * matches JSON keys to field names exactly, so renaming a field, including its case, silently
 * leaves it at its default.
 */
using System;

namespace DaduProto {
 /// <summary>
 /// Messages of the Bandar dice game (game 8) and of the Bandar Sakong table (game 11): plain
 /// [Serializable] classes whose public fields carry the message data, read with JsonUtility.
 /// </summary>
 public enum GS {
  /// <summary>
  /// JsonUtility writes and reads enums as their integer values, so these numbers are what crosses
  /// the wire and must not be renumbered.
  /// </summary>
  enGameState_wait = 0,
  enGameState_bet = 1,
  enGameState_dealing = 2,
  enGameState_showCard = 3,
  enGameState_result = 4,
 }

 /// <summary>
 /// One round of the short history, as the table's history row draws it.
 /// </summary>
 public enum WinShortType {
  /// <summary>
  /// notPlay is 0, so an unset entry and an enum's default both read as a round not played.
  /// </summary>
  enWinShort_notPlay = 0,
  enWinShort_bandarWin = 1,
  enWinShort_bandarPlayerWin = 2,
  enWinShort_PlayerWin = 3,
 }

 [Serializable]
 public class ChairStatus {
  /// <summary>
  /// The three will-flags at the end are the ones the SC_SUBS_WILL_LOBBY, SC_SUBS_WILL_SAME_GAME
  /// and SC_SUBS_WILL_STANDUP messages change one at a time for the chair named in iCharId.
  /// </summary>
  public int charId;
  public string playerid;
  public bool bIsSet;
  public bool isPlaying;
  public bool isBandarSit;
  public long jetton;
  public long allPacketJetton;
  public int bet;
  public int[] cardList;
  public bool willLobby;
  public bool willSameGame;
  public bool willStandUp;
 }

 [Serializable]
 public class CmpPlayer {
  /// <summary>
  /// Capital C, unlike charId elsewhere; the JSON key must be spelled the same way.
  /// </summary>
  public int CharId;
  public string playerid;
  public int bet;
  public long winJetton;
  public long feeJetton;
  public long totalJetton;
  public long allPacketJetton;
  public int[] holeCards;
 }

 [Serializable]
 public class SC_SUBS_COMP_CARDS_RES {
  /// <summary>
  /// This shape also arrives inside SC_SUBS_GAME_STATUS.lastResult.
  /// </summary>
  public CmpPlayer[] AllPlayerCmpRes;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_GAME_STATUS {
  public GS gameStatus;
  public string gameUniqueId;
  public int button;
  public int curOpRemainSec;
  public ChairStatus[] chairStatusList;
  public WinShortType[] shortHistory;
  public SC_SUBS_COMP_CARDS_RES lastResult;
  public string vedioAddress;
  public int logicSeq;
 }

 /// <summary>
 /// The table's own settings, carried as JSON in the room info's fixRoomPrivate.
 /// </summary>
 [Serializable]
 public class FixRoomTexasInfo {
  public int minGold;
  public int maxGold;
  public int bandarBuyIn;
  public SC_SUBS_GAME_STATUS gameStatus;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  /// <summary>
  /// Despite the name, each entry is a full ChairStatus record and not a bare id.
  /// </summary>
  public ChairStatus[] playerIdList;
  public string gameUniqueId;
  public int button;
  public int waitTime;
  public WinShortType[] shortHistory;
  public int logicSeq;
 }

 [Serializable]
 public class CS_SUBS_SEND_BET {
  public int betCount;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET {
  public int iCharId;
  public int betCount;
  public long totalJetton;
  public long allPacketJetton;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_SEND_HAND_CARD {
  public int charId;
  public int[] cardList;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_ADD_CHIPS {
  public int iCharId;
  public long addToJetton;
  public long allPacketJetton;
  public int bet;
  public int logicSeq;
 }

 [Serializable]
 public class betSure {
  public int charId;
  public int bet;
  public long totalJetton;
  public long allPacketJetton;
 }

 [Serializable]
 public class SC_SUBS_GAME_STOP_BET {
  public GS gameStatus;
  /// <summary>
  /// One betSure per chair, with the totals after the bets are fixed.
  /// </summary>
  public betSure[] chairBetSure;
  public int waitTime;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_GAME_DEALING {
  public int waitTime;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_WILL_LOBBY {
  public int iCharId;
  public bool willLobby;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_WILL_SAME_GAME {
  public int iCharId;
  public bool willSameGame;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_WILL_STANDUP {
  public int iCharId;
  public bool willStandUp;
  public int logicSeq;
 }
}
