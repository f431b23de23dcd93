using System;

// Five Joker poker (game "30") messages: the privatedata of its game messages (cmd 31) by
// sub-command, 1 deal, 2 draw, 12/14 gamble the win, 13 a gamble's guess, 16 the GM's hand,
// 17 take the win, 18 the balance, 19 the jackpots, 20 the room list; the table's data on entering
// (fixRoomPrivate); the room's history and a round's log (cmd 302). A card is suit * 16 + rank
// (rank 1 the ace to 13), 66 the joker. Hand types 1-12: ace pair, two pair, three of a kind,
// straight, flush, full house with the joker, full house, four of a kind, straight flush, five of a
// kind, royal flush with the joker, happy royal (a royal flush without it).
namespace JokerPokerProto {
 [Serializable]
 public class HistorySnapshotNew {
  public int cardType;
  public long periode;
 }

 [Serializable]
 public class RoomListInfo {
  public int roomId;
  public string playerName;
  public long localJackPotScore;
  public HistorySnapshotNew[] history;
 }

 /// <summary>
 /// The rooms (jackpotList) of one ratio (roomType).
 /// </summary>
 [Serializable]
 public class JackpotRoomType {
  public int roomType;
  public int[] jackpotList;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOMLIST {
  public string willShowMessage;
  public int roomType;
  public int[] roomTypeList;
  public JackpotRoomType[] jackpotRoomType;
  public RoomListInfo[] roomList;
  public long OnlineJackPotScore;
 }

 [Serializable]
 public class CS_SUBS_GAME_START {
  public int iBet;
 }

 /// <summary>
 /// A deal (errmsg set when the server refused it) or the jackpots (sub-command 19).
 /// </summary>
 [Serializable]
 public class SC_SUBS_GAME_START {
  public string errmsg;
  public long periode;
  public int[] cardList;
  public int iBet;
  public long localJackpotScore;
  public long onlineJackpotScore;
  public long allPacketJetton;
 }

 [Serializable]
 public class CS_SUBS_HOLD_CARD {
  public int[] holdList;
 }

 /// <summary>
 /// One row of cards (a JSON array of rows can't be read as int[][]).
 /// </summary>
 [Serializable]
 public class HoldCardRow {
  public int[] cards;

  public int Length { get { return cards.Length; } }

  public int this[int index] { get { return cards[index]; } }
 }

 [Serializable]
 public class SC_SUBS_HOLD_CARD {
  public uint stRet;
  public HoldCardRow[] holdCards;
  public int cardType;
  public int[] keyCardList;
  public long winScore;
  public long winJackpot;
  public long allPacketJetton;
  public long localJackpotScore;
 }

 [Serializable]
 public class CS_SUBS_GM_MESSAGE {
  public int[] cardList;
 }

 [Serializable]
 public class SC_SUBS_GM_MESSAGE {
  public int[] keyCardList;
  public int cardType;
 }

 /// <summary>
 /// A gamble: the amount at stake and, after a guess, the card drawn (rank 8 and up is big,
 /// 6 and down small, 7 loses both).
 /// </summary>
 [Serializable]
 public class Gamble_Scene {
  public long GambleAmount;
  public int card;
  public int select;
  public bool win;
  public long allPacketJetton;
 }

 [Serializable]
 public class CS_SUBS_GAMBLE {
  public int select;
 }

 /// <summary>
 /// state 0 waits for a deal, 1 for the draw (cardList dealt), 2 for a gamble's guess.
 /// </summary>
 [Serializable]
 public class JokerGameStatus {
  public int state;
  public int[] cardList;
  public int iBet;
  public long winScore;
 }

 [Serializable]
 public class TableInfo {
  public long gameUniqueId;
  public string sceneInfo;
  public JokerGameStatus gameStatus;
  public int roomType;
  public int[] betList;
  public int[] oddsList;
  public long localJackpotScore;
  public long onlineJackpotScore;
 }

 [Serializable]
 public class HistoryDetail {
  public int roomId;
  public string nickName;
  public int cardType;
  public long Bet;
  public long score;
  public int[] cardList;
  public int[] WinCardList;
  public int periode;
  public int timeStamp;
 }

 [Serializable]
 public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL {
  public int roomId;
 }

 [Serializable]
 public class SC_SUBS_QUERY_ROOM_HISTROY_DETAIL {
  public int roomId;
  public HistoryDetail[] histroyList;
 }

 [Serializable]
 public class CS_SUBS_QUERY_ROOM_GAME_LOG {
  public int room_id;
  public long periode;
 }

 /// <summary>
 /// A round's log: detail is the JSON array of its steps (GameRecord).
 /// </summary>
 [Serializable]
 public class SC_SUBS_QUERY_ROOM_GAME_LOG {
  public int room_id;
  public long periode;
  public string detail;
 }
}
