using System;

namespace LotteryProto {
 // P15: the bet-type panels' messages (a room's odds, discounts and limits; one bet of the slip; the slip sent).
 // The classes are partial: the lottery shell (P14) adds its fields to the same messages in its own block.

 /// <summary>One bet of the slip: the number or position, the stake before and after the discount, the odds it was taken at.</summary>
 [Serializable]
 public partial class oneBet {
  public int countryType;
  public int roomType;
  public int betType;
  public int betType_2;
  public string betNumber;
  public int disc;
  public int odds;
  public int odds_1;
  public int odds_2;
  public long betJetton;
  public long betActualJetton;
 }

 /// <summary>Odds of one bet type of a room, in parts of 10000 (950000 is 95x).</summary>
 [Serializable]
 public partial class roomOdds {
  public int betType;
  public int odds;
  public int odds_1;
  public int odds_2;
 }

 /// <summary>A room's discounts, in parts of 10000 (2500 is 25%).</summary>
 [Serializable]
 public partial class roomDisc {
  public int disc_normal;
  public int disc_2d;
  public int disc_3d;
  public int disc_4d;
 }

 /// <summary>Odds of one number of a bet type that pays other than the type's odds.</summary>
 [Serializable]
 public partial class specalNumOdds {
  public string specalNum;
  public int odds;
 }

 [Serializable]
 public partial class specalNumRoomOdds {
  public int betType;
  public specalNumOdds[] detail;
 }

 /// <summary>One room (bet type family) of the lottery: its odds, discounts, stake multiple and limits.</summary>
 [Serializable]
 public partial class oneRoom {
  public int roomType;
  public roomOdds[] odds;
  public specalNumRoomOdds[] specailOdds;
  public roomDisc disc;
  public int multiple;
  public int minBet;
  public int maxBet;
  public specalNumRoomOdds[] blockNum;
 }

 /// <summary>The slip, sent as sub-command 1.</summary>
 [Serializable]
 public partial class CS_SUBS_SEND_BET {
  public oneBet[] betLists;
 }
}
