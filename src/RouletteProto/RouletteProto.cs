/*
 * Serializable roulette message classes for JsonUtility. The client sends CS_ types and reads SC_
 * types from a game message's privatedata. PveRoomRouletteInfo and RouletteGameStatus carry the
 * whole table state. Enum fields travel as their underlying ints, so the numbers in enOddsType and
 * enGameState have to match the server's.
 */
using System;

namespace RouletteProto {
 /// <summary>
 /// The bet types of a roulette table, as the server numbers them; odds, blindMinLists and
 /// blindMaxLists are indexed by them.
 /// </summary>
 public enum enOddsType {
  enOdds_straightSingle = 0,
  enOdds_redBlack = 1,
  enOdds_smallBig = 2,
  enOdds_evenOdd = 3,
  enOdds_dozen = 4,
  enOdds_2to1 = 5,
  enOdds_head = 6,
  enOdds_bigEvenOdd = 7,
  enOdds_smallEvenOdd = 8
 }

 /// <summary>
 /// Round phases in order, from noStart through result. The stop-bet and dealing replies report
 /// which phase the table is in.
 /// </summary>
 public enum enGameState {
  enGameState_noStart = 0,
  enGameState_bet = 1,
  enGameState_waitDealing = 2,
  enGameState_dealing = 3,
  enGameState_result = 4
 }

 [Serializable]
 public class oneBet {
  public int betType;
  public int betStart;
  public long betCount;
 }

 [Serializable]
 public class ChairStatus {
  public string playerid;
  public string playerNickName;
  public long jetton;
  /// <summary>
  /// Unconfirmed and confirmed bets are kept as separate lists on the seat.
  /// </summary>
  public oneBet[] notSureBetList;
  public oneBet[] confirmBetLists;
 }

 [Serializable]
 public class historyBall {
  public int ball;
  public int row;
  public int column;
 }

 [Serializable]
 public class historyBallLists {
  public int[] balls;
  public historyBall[] evenLists;
  public historyBall[] bigLists;
 }

 [Serializable]
 public class resultPlayer {
  public string playerid;
  public string nickName;
  public long bet;
  public long confirmBet;
  public long totalJetton;
  public long winLose;
 }

 [Serializable]
 public class winOneBet {
  /// <summary>
  /// winOneBet types betType as enOddsType while oneBet uses a plain int. Both reach the JSON as
  /// the same number, so either reads the same payload.
  /// </summary>
  public enOddsType betType;
  public int betStart;
  public long winJetton;
 }

 [Serializable]
 public class SC_SUBS_GAME_RESULET {
  public int logicSeq;
  /// <summary>
  /// The roulette result is a single ball. The sicbo result carries an array instead.
  /// </summary>
  public int ball;
  public resultPlayer nowPlayer;
  public winOneBet[] winBet;
  public historyBallLists bigBallList;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  /// <summary>
  /// gameUniqueId is a string here. History queries instead name a record by the int
  /// historyUniqueId.
  /// </summary>
  public string gameUniqueId;
  public int waitTime;
  public string vedioAddress;
 }

 [Serializable]
 public class SC_SUBS_GAME_STOP_BET {
  public int logicSeq;
  public enGameState gameStatus;
  public string gameUniqueId;
 }

 [Serializable]
 public class SC_SUBS_GAME_DEALING {
  public int logicSeq;
  public enGameState gameStatus;
  public string gameUniqueId;
 }

 [Serializable]
 public class CS_SUBS_SEND_BET {
  /// <summary>
  /// The request carries only the bet. The reply adds the player's ID and totalJetton.
  /// </summary>
  public enOddsType betType;
  public int betStart;
  public long betCount;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET {
  public int logicSeq;
  public string playerid;
  public oneBet bet;
  public long totalJetton;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET_CONFIRM {
  public int logicSeq;
  public string playerid;
  public oneBet[] betConfirm;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET_UNDO {
  public int logicSeq;
  public string playerid;
  public oneBet[] newBetLists;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET_CLEAR {
  public int logicSeq;
  public string playerid;
 }

 /// <summary>
 /// The same-game and double replies carry errorMsg next to the new bet list.
 /// </summary>
 [Serializable]
 public class SC_SUBS_SEND_SAME_GAME {
  public int logicSeq;
  public string playerid;
  public string errorMsg;
  public oneBet[] newBetLists;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET_2X {
  public int logicSeq;
  public string playerid;
  public string errorMsg;
  public oneBet[] newBetLists;
 }

 [Serializable]
 public class SC_SUBS_BET_ERROR {
  public int logicSeq;
  public string errorMsg;
 }

 [Serializable]
 public class SC_SUBS_ROOM_BACKLOBBY {
  public string levelPlayerId;
  public bool result;
  public long jetton;
  public string reason;
 }

 [Serializable]
 public class SC_SUBS_QUERY_HISTORY {
  public historyBallLists bigBallList;
 }

 [Serializable]
 public class rowHistory {
  public int periode;
  public string type;
  public long amount;
  public long finalJetton;
  public int historyUniqueId;
  public string gameId;
  public int roomType;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROW_HISTORY {
  public rowHistory[] his;
 }

 [Serializable]
 public class CS_SUBS_QUERY_HISTORY_DETAIL {
  public int historyUniqueId;
 }

 [Serializable]
 public class HistoryBet {
  public oneBet bet;
  public float odds;
  public long win;
  public long time;
  public long winTime;
 }

 [Serializable]
 public class SC_SUBS_QUERY_HISTORY_Detail {
  public string gameId;
  /// <summary>
  /// The detail reply's ball is an int array, unlike the single ball of the result reply.
  /// </summary>
  public int[] ball;
  public HistoryBet[] betLists;
 }

 [Serializable]
 public class RouletteGameStatus {
  public enGameState gameStatus;
  public int logicSeq;
  public string gameUniqueId;
  public int curOpAllSce;
  public int curOpRemainSec;
  public string vedioAddress;
  public ChairStatus nowPlayer;
  public oneBet[] allConfirmBetLists;
  public historyBallLists bigBallList;
  /// <summary>
  /// The status nests the last result and the ball history as full objects, so entering a table
  /// gives both without separate queries.
  /// </summary>
  public SC_SUBS_GAME_RESULET lastResult;
 }

 [Serializable]
 public class PveRoomRouletteInfo {
  public long blindMin;
  public long blindMax;
  public long[] blindShow;
  /// <summary>
  /// odds, blindMinLists and blindMaxLists are indexed by enOddsType, so index 4 gives the dozen
  /// bet's values. Odds are floats, while the limits are longs.
  /// </summary>
  public float[] odds;
  public long[] blindMinLists;
  public long[] blindMaxLists;
  public RouletteGameStatus gameStatus;
 }
}
