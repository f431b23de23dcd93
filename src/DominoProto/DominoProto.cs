using System;

namespace DominoProto {
 /// <summary>
 /// Plain [Serializable] classes whose public fields carry the domino game's messages (game id "5").
 /// </summary>
 /// <summary>
 /// The room's own settings, the JSON of FixRoomInfo.fixRoomPrivate: the take-in limits, the blind and
 /// the three jackpot stakes.
 /// </summary>
 [Serializable]
 public class FixRoomTexasInfo {
  public long minGold;
  public long maxGold;
  public int blind;
  public int[] jackpotBuy;
  public int jackpotVal;
  public int logicSeq;
 }

 /// <summary>
 /// A round begins (sub-command 1): the players in it, the dealer, the blind each has paid.
 /// </summary>
 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  public int gameNum;
  public int dealer;
  public int blind;
  public ChairJetton[] players;
 }

 [Serializable]
 public class ChairJetton {
  public int iCharId;
  public long totalJetton;
 }

 /// <summary>
 /// Tiles dealt (sub-command 2): the receiver's own tiles, three and then four, and the chairs that get
 /// tiles face down.
 /// </summary>
 [Serializable]
 public class SC_SUBS_SEND_CARD {
  public int logicSeq;
  public int[] handCards;
  public int[] chairs;
 }

 /// <summary>
 /// The player's action (sub-command 3): betType as the move history reads it (1 fold, 2 check, 3 all-in,
 /// 4 call, 5 bet, 8 raise) and the chips added.
 /// </summary>
 [Serializable]
 public class CS_SUBS_SEND_BET {
  public int betType;
  public long betCount;
 }

 [Serializable]
 public class SC_SUBS_SEND_BET {
  public int logicSeq;
  public int iCharId;
  public int betType;
  public long betCount;
  public long totalJetton;
  public long allPacketJetton;
 }

 /// <summary>
 /// Whose turn it is (sub-command 4) and what that player may do.
 /// </summary>
 [Serializable]
 public class SC_SUBS_NOTICE_BET {
  public int logicSeq;
  public int iCharId;
  public int remaindSec;
  public long iMyJetton;
  public long iTurnJetton;
  public long iCurTurnMaxJetton;
  public long iRaiseLeast;
  public long iAllInMost;
  public long iAllInVal;
  public long iPot;
  public long callValue;
  public bool bShowCheck;
  public bool bShowBet;
  public bool bCanPot1;
  public bool bCanPot3;
  public bool bCanPot5;
 }

 [Serializable]
 public partial class CmpPlayer {
  public int CharId;
  public int cardType;
  public int[] holeCards;
  public int[] cardList;
  public bool directOver;
  public long winJetton;
  public long totalJetton;
 }

 [Serializable]
 public class PotCmpRes {
  public long potJetton;
  public int winNoticeType;
  public int[] ShowKeyCard;
  public CmpPlayer[] CmpPlayerList;
 }

 [Serializable]
 public class JackpotRes {
  public int CharId;
  public long winJetton;
 }

 /// <summary>
 /// The round's result (sub-command 5): each pot with its winners, every player's tiles and chips after
 /// it, and the jackpot wins.
 /// </summary>
 [Serializable]
 public class SC_SUBS_COMP_CARDS_RES {
  public int logicSeq;
  public PotCmpRes[] GameResult;
  public CmpPlayer[] AllPlayerCmpRes;
  public JackpotRes[] AllJackpotWinRes;
 }

 /// <summary>
 /// The jackpot stake bought for the next rounds (sub-command 6); 0 buys none.
 /// </summary>
 [Serializable]
 public class CS_SUBS_BUY_JACKPOT {
  public int jackpotVal;
 }

 [Serializable]
 public class SC_SUBS_BUY_JACKPOT {
  public bool result;
  public int jackpotVal;
 }

 /// <summary>
 /// Chips taken to the table between rounds (sub-command 7).
 /// </summary>
 [Serializable]
 public class SC_SUBS_ADD_CHIPS {
  public int iCharId;
  public long addToJetton;
  public long allPacketJetton;
 }

 [Serializable]
 public class SC_SUBS_PRE_SELECTION {
  public int selectRes;
 }

 /// <summary>
 /// A chat line or emoticon said at the table (sub-command 9).
 /// </summary>
 [Serializable]
 public class CS_SUBS_CHAT {
  public bool isEmoji;
  public string content;
 }

 [Serializable]
 public class SC_SUBS_CHAT {
  public int iCharId;
  public bool isEmoji;
  public string content;
 }

 /// <summary>
 /// The player turns the fourth tile over (sub-command 16); the table sees which tile it is.
 /// </summary>
 [Serializable]
 public class CS_SUBS_SHOW_LAST_CARD {
 }

 [Serializable]
 public class SC_SUBS_SHOW_LAST_CARD {
  public int iCharId;
  public int card;
 }

 /// <summary>
 /// The table's last round (sub-command 10): each seat as it ended, with its tiles and chips won.
 /// </summary>
 [Serializable]
 public class CS_SUBS_QUERY_HISTORY {
 }

 [Serializable]
 public class SC_SUBS_QUERY_HISTORY {
  public int gameNum;
  public int dealer;
  public hisMemberInfo[] members;
 }

 [Serializable]
 public class hisMemberInfo {
  public int iChairId;
  public string name;
  public string icon;
  public bool bIsSet;
  public bool bIsPlay;
  public int betState;
  public long feeJetton;
  public long winJetton;
  public int[] handCards;
 }
 /// <summary>
 /// The point table's pot winner also carries his name and the fee taken from his win.
 /// </summary>
 public partial class CmpPlayer {
  public string nickName;
  public long feeJetton;
 }

 /// <summary>
 /// A chair of the 3D point table as the table's state gives it.
 /// </summary>
 [Serializable]
 public class ChairStatus {
  public bool bIsSet;
  public bool isPlaying;
  public string playerNickName;
  public long totalJetton;
 }
}
