/*
 * Serializable message and data classes for a card-table game protocol, covering chair records,
 * bet totals, dealt cards, comparison results and full status snapshots. Larger messages nest
 * smaller ones: ChairStatus sits inside the game start and status messages, and CmpPlayer sits
 * inside the comparison result. That result sits inside the status snapshot, which in turn sits
 * inside FixRoomTexasInfo. Most messages beginning SC_ carry a logicSeq integer with their
 * payload.
 */
using System;

namespace AduQProto {
 [Serializable]
 public class CS_SUBS_IS_ONLINE {
  public int uniqueId;
 }

 [Serializable]
 public class SC_SUBS_IS_ONLINE {
  public int uniqueId;
 }

 [Serializable]
 public class SC_SUBS_SHOW_CARD {
  public int charId;
  public int[] cardList;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  /// <summary>
  /// Each entry is a whole ChairStatus record with chips, bet and cards, rather than a bare id.
  /// </summary>
  public ChairStatus[] playerIdList;
  public int gameUniqueId;
  public int button;
  public int waitTime;
  public int[] shortHistory;
  public int logicSeq;
 }

 [Serializable]
 public class betSure {
  public int charId;
  public int bet;
  public int totalJetton;
  public int allPacketJetton;
 }

 [Serializable]
 public class SC_SUBS_GAME_STOP_BET {
  /// <summary>
  /// This field uses the GameStatus enum, while SC_SUBS_GAME_STATUS carries its status as a plain
  /// int.
  /// </summary>
  public GameStatus gameStatus;
  /// <summary>
  /// This field is a string, while the game start and status messages carry gameUniqueId as an int.
  /// </summary>
  public string gameUniqueId;
  public betSure[] chairBetSure;
  public int waitTime;
  public int logicSeq;
 }

 /// <summary>
 /// The round's state as a number: 0 waiting, 1 betting, 2 dealing, 3 showing cards, 4 settlement.
 /// </summary>
 public enum GameStatus {
  enGameState_wait = 0,
  enGameState_bet = 1,
  enGameState_dealing = 2,
  enGameState_showCard = 3,
  enGameState_result = 4,
 }

 [Serializable]
 public class ChairStatus {
  public int charId;
  public string playerid;
  public bool bIsSet;
  public bool isPlaying;
  public bool isShowCard;
  public long jetton;
  public long allPacketJetton;
  public int bet;
  public int[] cardList;
  /// <summary>
  /// These three flags match by name the single flags that SC_SUBS_WILL_LOBBY,
  /// SC_SUBS_WILL_SAME_GAME and SC_SUBS_WILL_STANDUP carry for one iCharId.
  /// </summary>
  public bool willLobby;
  public bool willSameGame;
  public bool willStandUp;
 }

 [Serializable]
 public class CmpPlayer {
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
  public CmpPlayer[] AllPlayerCmpRes;
  public int logicSeq;
 }

 [Serializable]
 public class SC_SUBS_GAME_STATUS {
  public int gameStatus;
  public int gameUniqueId;
  public int button;
  public int curOpRemainSec;
  public int curOpAllSce;
  public ChairStatus[] chairStatusList;
  public int[] shortHistory;
  /// <summary>
  /// A complete comparison result, with its own logicSeq, is nested inside the snapshot.
  /// </summary>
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
  /// <summary>
  /// These are int here, while ChairStatus and SC_SUBS_SEND_BET hold jetton totals as long, so this
  /// message cannot carry totals above the int range.
  /// </summary>
  public int addToJetton;
  public int allPacketJetton;
  public int bet;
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
