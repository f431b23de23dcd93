using System;

namespace BirdsPartyProto {
 /// <summary>
 /// The Birds Party game messages (game 21): plain [Serializable] classes whose public fields carry
 /// the message data. The board is columns (posx) of symbols from the bottom (posy); a column may
 /// hold more symbols than the board shows, the ones that drop in after an elimination.
 /// </summary>
 [Serializable]
 public class SymbolInfo {
  public int posx;
  public int posy;
  public int symbol;
 }

 /// <summary>
 /// One elimination: the cells of a group of alike symbols and what it paid.
 /// </summary>
 [Serializable]
 public class DelSymbolList {
  public SymbolInfo[] allPoint;
  public long winScore;
 }

 /// <summary>
 /// Where the player stands on the stages: the stage, its symbol and how many of its symbols are
 /// eliminated of the total that ends it.
 /// </summary>
 [Serializable]
 public class StageInfo {
  public int curStage;
  public int curStageSymbol;
  public int curStageSymbolCnt;
  public int curStageSymbolTotal;
 }

 /// <summary>
 /// The table as the room-enter reply carries it in roomInfo.fixRoomPrivate.
 /// </summary>
 [Serializable]
 public class TableInfo {
  public int logicSeq;
  public int roomType;
  public int betCnt;
  public int[] betArry;
  public long gameUniqueId;
  public Game20.enGameState gameStatus;
  public StageInfo stageInfo;
  public int playerState;
  public string sceneInfo;
  public string lastSubMessage;
 }

 [Serializable]
 public class FreeGame_Scene {
  public int curFreeTimes;
  public int TotalFreeTimes;
  public long totalWin;
 }

 [Serializable]
 public class CS_SUBS_GAME_START {
  public int LineCount;
  public int iBet;
  public bool bIsAuto;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  public long periode;
  public int iBet;
  public long curJetton;
  public long iTotalWinScore;
  public bool bHaveSmallGame;
  public int freeGameOverride;
  public int lastStage;
  public int curStage;
  public int curStageSymbol;
  public int curStageSymbolCnt;
  public int curStageSymbolTotal;
  public SymbolInfo[] allSymbol;
  public DelSymbolList[] delInfo;
 }

 [Serializable]
 public class SC_SUBS_GAME_SMALLGAME_START {
  public int logicSeq;
  public long curJetton;
  public long iTotalWinScore;
  public bool bAddSmallGame;
  public int freeGameOverride;
  public int curUseFreeTimes;
  public int curTotalFreeTimes;
  public int curStage;
  public int curStageSymbol;
  public int curStageSymbolCnt;
  public int curStageSymbolTotal;
  public SymbolInfo[] allSymbol;
  public DelSymbolList[] delInfo;
 }

 [Serializable]
 public class SC_SUBS_LEAVE {
  public string levelPlayerId;
  public bool result;
  public long jetton;
  public string reason;
  public bool bMustOut;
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
 public class SC_SUBS_REFRESH_BALANCE {
  public int logicSeq;
  public long allPacketJetton;
 }

 [Serializable]
 public class RoomUnit {
  public int roomId;
  public string playerName;
  public bool bIsCanPlay;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public int roomType;
  public int[] roomTypeList;
  public RoomUnit[] roomList;
  public long showJetton;
  public string willShowMessage;
 }
}
