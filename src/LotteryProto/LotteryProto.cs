using System;

namespace LotteryProto {
 /// <summary>
 /// The lottery's messages (game "40"): plain [Serializable] classes whose public fields carry the
 /// message data. Sub-commands: 1 send bet, 11 country list, 12 back to lobby, 14 balance.
 /// </summary>
 [Serializable]
 public partial class SC_SUBS_GAME_STATUS {
  public int countryType;
  /// <summary>1: the 4D plays of mode A (global); else mode B (with the middle plays).</summary>
  public bool isPlayModeA;
  public string gameUniqueId;
  public string dateStr;
  public int logicSeq;
  public oneRoom[] roomLists;
 }

 /// <summary>
 /// A play (room type 1 to 13) of a country's draw: its odds, special odds, discounts and stakes.
 /// </summary>
 [Serializable]
 public partial class oneRoom {
  public int roomType;
  public roomOdds[] odds;
  public specalNumRoomOdds[] specailOdds;
  /// <summary>Numbers that take no bet, by bet type.</summary>
  public specalNumRoomOdds[] blockNum;
  public roomDisc disc;
  /// <summary>The coins one unit of a typed stake stands for.</summary>
  public int multiple;
  public int minBet;
  public int maxBet;
 }

 /// <summary>
 /// The pay of a bet type (odds 3000: a win pays 3000 times the stake); odds_1 and odds_2 are the
 /// pays of its second and third prize.
 /// </summary>
 [Serializable]
 public partial class roomOdds {
  public int betType;
  public int odds;
  public int odds_1;
  public int odds_2;
 }

 [Serializable]
 public partial class specalNumRoomOdds {
  public int betType;
  public specalNumOdds[] detail;
 }

 /// <summary>
 /// A number with a pay of its own, in parts of 10000 (95000: 9.5 times).
 /// </summary>
 [Serializable]
 public partial class specalNumOdds {
  public string specalNum;
  public int odds;
 }

 /// <summary>
 /// Discounts in parts of 10000 (2500: a quarter off the stake).
 /// </summary>
 [Serializable]
 public partial class roomDisc {
  public int disc_normal;
  public int disc_4d;
  public int disc_3d;
  public int disc_2d;
 }

 /// <summary>
 /// One line of the bet slip: betJetton is the stake, betActualJetton what is paid after the
 /// discount.
 /// </summary>
 [Serializable]
 public partial class oneBet {
  public int countryType;
  public long roomType;
  public long betType;
  public int betType_2;
  public string betNumber;
  public int odds;
  public int odds_1;
  public int odds_2;
  public int disc;
  public long betJetton;
  public long betActualJetton;
 }

 [Serializable]
 public partial class CS_SUBS_SEND_BET {
  public oneBet[] betLists;
 }

 [Serializable]
 public partial class SC_SUBS_SEND_BET {
  public bool isOk;
  public string error;
  public string playerid;
  public long totalJetton;
  public string periode;
  public oneBet[] betLists;
  public int logicSeq;
 }

 [Serializable]
 public partial class SC_SUBS_REFRESH_BALANCE {
  public long allPacketJetton;
  public int logicSeq;
 }

 [Serializable]
 public partial class SC_SUBS_ROOM_BACKLOBBY {
  public bool result;
  public string levelPlayerId;
  public long jetton;
  public string reason;
 }

 [Serializable]
 public partial class CS_SUBS_QUERY_COUNTRYLIST {
  public int queryType;
 }

 [Serializable]
 public partial class SC_SUBS_QUERY_COUNTRYLIST {
  public bool result;
  public string reason;
  /// <summary>The countries (1 to 6) that have a draw: their buttons show.</summary>
  public int[] haveCountryTypes;
  public oneCountry[] countryList;
  public oneVeido[] vidioShow;
 }

 [Serializable]
 public partial class oneCountry {
  public int countryType;
  public string showName;
  /// <summary>The plays offered; 1 and 2 are the two 4D modes.</summary>
  public int[] roomTypeList;
  public bool betIsOpen;
  public int openLeftSecond;
  public string openShowStr;
  public string notOpenShowStr;
  public string notOpenShowDate;
 }

 /// <summary>
 /// A draw shown live (a stream's address) or as the times of its next draws.
 /// </summary>
 [Serializable]
 public partial class oneVeido {
  public int countryType;
  public string countryName;
  public VideoType videoStatus;
  public string timeVedioAddress;
  public string[] timeVedioTime;
 }

 public enum VideoType {
  haveVideo = 1,
  haveImage = 2,
 }
}
