using System;

// Nostrum Gems (game "25") messages: the privatedata of its game messages (cmd 31) by
// sub-command, 1 spin, 20 the room list; the table's data on entering (fixRoomPrivate).
// Symbols 0-5 are the paying types 1-6 of the rule page, 6 and 7 the blanks between them.
namespace NostrumProto {
 [Serializable]
 public class RoomInfo {
  public int roomId;
  public string playerName;
  public bool bIsCanPlay;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public string willShowMessage;
  public long showJetton;
  public int roomType;
  public int[] roomTypeList;
  public RoomInfo[] roomList;
 }

 /// <summary>
 /// What one symbol type pays for a line of three: odds times the bet.
 /// </summary>
 [Serializable]
 public class GameOddsUnit {
  public int type;
  public int odds;
 }

 [Serializable]
 public class TableInfo {
  public int roomType;
  public int[] betList;
  public GameOddsUnit[] oddsList;
  public int logicSeq;
 }

 [Serializable]
 public class CS_SUBS_GAME_START {
  public int iBet;
 }

 /// <summary>
 /// A reel's three rows, top to bottom.
 /// </summary>
 [Serializable]
 public class ReelResult {
  public int[] items;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public bool result;
  public string errmsg;
  public int iBet;
  public ReelResult[] reels;
  public int[] multipleItems;
  public int multiple;
  public long winScore;
  public long allPacketJetton;
  public int logicSeq;
 }
}
