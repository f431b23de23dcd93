using System;

namespace Big2Proto {
 /// <summary>
 /// Plain [Serializable] classes whose public fields carry the Big2 (game "14") messages. A card is
 /// the server's code: rank 1 (A) to 13 (K) plus 16 times its suit slot 0 to 3.
 /// </summary>
 public enum enCTType {
  CT_INVALID,
  CT_SINGLE,
  CT_PAIR,
  CT_TRIPLE,
  CT_STRAIGHT,
  CT_FLUSH,
  CT_FULLHOUSE,
  CT_FOURKIND,
  CT_STRAIGHTFLUSH
 }

 [Serializable]
 public class CS_SUBS_QUERY_ROOMLIST {
  public int roomType;
 }

 [Serializable]
 public class Big2RoomInfo {
  public int roomId;
  public int blind;
  public int playerCount;
  public bool fast;
  public int[] playerIcon;
  public string[] playerName;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public int roomType;
  public string willShowMessage;
  public Big2RoomInfo[] roomList;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOM_DETAIL {
  public Big2RoomInfo[] roomList;
 }

 [Serializable]
 public class FixRoomBig2Info {
  public long smallStake;
 }

 [Serializable]
 public class CS_SUBS_SEND_BET {
  public enTPBetState betType;
  public enCTType playCardType;
  public int[] cardList;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class ChairStatus {
  public int charId;
  public string playerid;
  public string name;
  public string icon;
  public long totalJetton;
  public int cardCount;
  public int[] holeCards;
  public bool isPlaying;
  public enTPBetState playerAction;
  public int[] playCardList;
 }

 /// <summary>
 /// The table after each change: the chair that just acted (-1 at a deal), whose turn it is, the hand
 /// to beat (mustCard: the card the first hand must hold, -1 for none), and every chair.
 /// </summary>
 [Serializable]
 public class SC_SUBS_GAME_STATUS {
  public bool isPlaying;
  public int actChair;
  public int nowChair;
  public int[] lastCards;
  public enCTType lastType;
  public int mustCard;
  public bool canPass;
  public int waitTime;
  public int useTime;
  public int logicSeq;
  public ChairStatus[] chairStatusList;
 }

 [Serializable]
 public class ChairResult {
  public int charId;
  public string playerid;
  public string name;
  public string icon;
  public long winJetton;
  public long totalJetton;
  public int[] holeCards;
 }

 [Serializable]
 public class SC_SUBS_GAME_RESULT {
  public int logicSeq;
  public ChairResult[] resultList;
 }
}
