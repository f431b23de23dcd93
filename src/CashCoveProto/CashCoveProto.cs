using System;

namespace CashCoveProto {
 /// <summary>
 /// The Cash Cove game messages (game 18): plain [Serializable] classes whose public fields carry
 /// the message data. Bets are the server's integers, ten times the bet shown.
 /// </summary>
 [Serializable]
 public class SymbolInfo {
  public string Symbol;
  public int posX;
  public int posY;
 }

 /// <summary>
 /// One winning symbol over 3 or more reels from the left: every cell it takes, and its pay.
 /// </summary>
 [Serializable]
 public class winPayLine {
  public int winScore;
  public SymbolInfo[] symbolList;
 }

 /// <summary>
 /// The table as the room-enter reply carries it in roomInfo.fixRoomPrivate.
 /// </summary>
 [Serializable]
 public class TableInfo {
  public int logicSeq;
  public float roomType;
  public int betCnt;
  public int[] betArry;
  public long curJetton;
  public long curTimestamp;
  public Game18.GameStatus gameStatus;
  public long gameUniqueId;
  public int playerState;
  public string sceneInfo;
  public string lastSubMessage;
 }

 [Serializable]
 public class CommonGame_Show_Scene {
  public int remaindAutoTimes;
 }

 [Serializable]
 public class FreeGame_Scene {
  public int curFreeTimes;
  public int TotalFreeTimes;
  public long totalWin;
 }

 [Serializable]
 public class CS_SUBS_GAME_START {
  public int iBet;
  public bool bIsAuto;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  public long timestamp;
  public long periode;
  public int iBet;
  public long curJetton;
  public long iTotalWinScore;
  public int autoTimes;
  public bool bHaveSmallGame;
  public SymbolInfo[] iLineBolck;
  public winPayLine[] winPayLineInfo;
 }

 [Serializable]
 public class SC_SUBS_GAME_SMALLGAME_START {
  public int logicSeq;
  public long timestamp;
  public long curJetton;
  public long iTotalWinScore;
  public int iTimes;
  public int curUseFreeTimes;
  public int curTotalFreeTimes;
  public bool bAddSmallGame;
  public SymbolInfo[] iLineBolck;
  public winPayLine[] winPayLineInfo;
 }

 [Serializable]
 public class CS_SUBS_BROAD_CHANGE_BET {
  public int bet;
 }

 [Serializable]
 public class SC_SUBS_BROAD_CHANGE_BET {
  public int logicSeq;
  public int bet;
 }

 [Serializable]
 public class CS_SUBS_SET_AUTO_TIMES {
  public int autoTimes;
 }

 [Serializable]
 public class SC_SUBS_SET_AUTO_TIMES {
  public int autoTimes;
 }

 [Serializable]
 public class SC_SUBS_REFRESH_BALANCE {
  public long allPacketJetton;
 }

 [Serializable]
 public class SC_SUBS_LEAVE {
  public bool result;
  public string reason;
  public string levelPlayerId;
  public long jetton;
  public bool bMustOut;
 }
}
