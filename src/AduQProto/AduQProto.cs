using System;

namespace AduQProto {
 /// <summary>
 /// Plain [Serializable] classes whose public fields carry the message data.
 /// </summary>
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
  public GameStatus gameStatus;
  /// <summary>
  /// Here gameUniqueId is a string, while SC_SUBS_GAME_START carries it as an int.
  /// </summary>
  public string gameUniqueId;
  public betSure[] chairBetSure;
  public int waitTime;
  public int logicSeq;
 }
}
