/*
 * Serializable sicbo message classes for JsonUtility. They are shaped like the roulette ones, but
 * use their own OddsType and GameState, and an int array where roulette has one ball. A client
 * reads SC_ types from a game message's privatedata, sends CS_ types, and gets the full table
 * through PveRoomSICBOInfo and SICBOGameStatus. Enums travel as their int values, so the numbers
 * here have to match the server's.
 */
using System;

namespace SICBOProto {
 /// <summary>
 /// The bet types of the sicbo board, as the server numbers them; 7 to 20 are the totals 4 to 17.
 /// </summary>
 public enum OddsType {
  enOdds_BigSmall = 0,
  enOdds_3sameIn1 = 1,
  enOdds_3sameIn6 = 2,
  enOdds_2In15 = 3,
  enOdds_OddEven = 4,
  enOdds_1In6 = 5,
  enOdds_2sameIn6 = 6
 }

 public enum GameState {
  enGameState_noStart = 0,
  enGameState_bet = 1,
  enGameState_waitDealing = 2,
  enGameState_dealing = 3,
  enGameState_result = 4
 }

 /// <summary>
 /// What a triple takes: everything, all but the dice bets, or all but the dice and total bets.
 /// </summary>
 public enum LeopardType {
  /// <summary>
  /// SICBOGameStatus carries one of these values as leopardType.
  /// </summary>
  EAT_ALL = 0,
  EAT_EXCEPT_DICE = 1,
  EAT_EXCEPT_NUMBER_DICE = 2
 }

 [Serializable]
 public class oneBet {
  public OddsType betType;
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
  public OddsType betType;
  public int betStart;
  public long winJetton;
 }

 [Serializable]
 public class SC_SUBS_GAME_RESULET {
  public int logicSeq;
  /// <summary>
  /// ball is an int array here, where the roulette result has a single int. Code written for the
  /// roulette reply cannot read this field.
  /// </summary>
  public int[] ball;
  public resultPlayer nowPlayer;
  public winOneBet[] winBet;
  public historyBallLists bigBallList;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  public string gameUniqueId;
  public int waitTime;
  public string vedioAddress;
 }

 [Serializable]
 public class SC_SUBS_GAME_STOP_BET {
  public int logicSeq;
  public GameState gameStatus;
  public string gameUniqueId;
 }

 [Serializable]
 public class SC_SUBS_GAME_DEALING {
  public int logicSeq;
  public GameState gameStatus;
  public string gameUniqueId;
 }

 [Serializable]
 public class CS_SUBS_SEND_BET {
  public OddsType betType;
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
 public class ballHistory {
  public int periode;
  /// <summary>
  /// Each ball-history entry pairs a periode with an int array of its values.
  /// </summary>
  public int[] ball;
 }

 [Serializable]
 public class SC_SUBS_QUERY_BALL_HISTORY {
  public ballHistory[] his;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROW_HISTORY {
  /// <summary>
  /// Wraps RouletteProto.rowHistory entries, so both games share one entry layout. GameMessage
  /// parses its case 14 into the roulette reply type, whose his field has the same JSON shape.
  /// </summary>
  public RouletteProto.rowHistory[] his;
 }

 [Serializable]
 public class SICBOGameStatus {
  public GameState gameStatus;
  /// <summary>
  /// Unlike the roulette status, this one has leopardType and no bigBallList.
  /// </summary>
  public LeopardType leopardType;
  public int logicSeq;
  public string gameUniqueId;
  public int curOpAllSce;
  public int curOpRemainSec;
  public string vedioAddress;
  public ChairStatus nowPlayer;
  public oneBet[] allConfirmBetLists;
  public SC_SUBS_GAME_RESULET lastResult;
 }

 [Serializable]
 public class PveRoomSICBOInfo {
  /// <summary>
  /// Limits and odds here are ints, where the roulette room uses longs and float odds. So a sicbo
  /// odds entry is a whole number, and a limit must fit in int range.
  /// </summary>
  public int blindMin;
  public int blindMax;
  public int[] blindShow;
  public int[] odds;
  public int[] blindMinLists;
  public int[] blindMaxLists;
  public SICBOGameStatus gameStatus;
 }

 [Serializable]
 public class oneRoom {
  public int roomId;
  public int roomType;
  public int blindMin;
  public int blindMax;
  public int playerCount;
  /// <summary>
  /// Each room entry carries a balls array and the player count alongside its limits.
  /// </summary>
  public int[] balls;
 }

 [Serializable]
 public class CS_SUBS_QUERY_ROOMLIST {
  /// <summary>
  /// The room-list request filters only by roomType.
  /// </summary>
  public int roomType;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public string willShowMessage;
  public oneRoom[] roomList;
 }
}
