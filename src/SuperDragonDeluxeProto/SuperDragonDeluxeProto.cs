using System;

namespace SuperDragonDeluxeProto {
 /// <summary>
 /// The Super Dragon Deluxe game messages (game 20): plain [Serializable] classes whose public fields
 /// carry the message data. Bets are the server's integers, ten times the bet shown; wins are a
 /// hundred times the coins.
 /// </summary>
 [Serializable]
 public class GameOddsUnit {
  public int type;
  public int odds;
 }

 /// <summary>
 /// One reel of the result: its three symbols from the top.
 /// </summary>
 [Serializable]
 public class SymbolList {
  public int[] Symbol;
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
  public long curTimestamp;
  public long gameUniqueId;
  public GameOddsUnit[] gameOddsList;
  public int[] haveHoldReelList;
  public int playerState;
  public string sceneInfo;
  public string lastSubMessage;
 }

 [Serializable]
 public class CommonGame_Show_Scene {
  public int remaindAutoTimes;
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
  public SymbolList[] iLineBolck;
  public int[] winPayLineInfo;
  public int winType;
  public int autoTimes;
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
 public class CS_SUBS_HOLD_REEL {
  public int reel;
 }

 [Serializable]
 public class SC_SUBS_HOLD_REEL {
  public int logicSeq;
  public int[] haveHoldReel;
 }

 /// <summary>
 /// A table of the room page's list: its number, the player at it and whether a seat is free.
 /// </summary>
 [Serializable]
 public class RoomUnit {
  public int roomId;
  public string playerName;
  public bool bIsCanPlay;
 }

 /// <summary>
 /// The tables of one stake (roomType) and the stakes there are, with the player's coins; the
 /// Super Dragon room list has the same fields.
 /// </summary>
 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public int roomType;
  public int[] roomTypeList;
  public RoomUnit[] roomList;
  public long showJetton;
  public string willShowMessage;
 }
}
