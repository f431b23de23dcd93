using System;

// Texas Hold'em (game "4") messages: the privatedata of the game messages (cmd 31) by sub-command,
// 1 game start, 2 bet, 3 whose turn, 4 public cards, 5 result, 6 table jackpot, 7 chat. A card is
// suit * 16 + rank (suits diamond, heart, club, spade; rank 1 the ace to 13 the king).
namespace TexaspokerProto {
 [Serializable]
 public class ChairJetton {
  public int iCharId;
  public long jetton;
 }

 [Serializable]
 public class SC_SUBS_GAME_START {
  public int logicSeq;
  public int gameUniqueId;
  public int dealerChair;
  public int smallBlindChair;
  public int bigBlindChair;
  public ChairJetton[] players;
  public int[] handCards;
 }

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
  public long turnJetton;
  public long totalJetton;
  public long allPacketJetton;
  public long potJetton;
 }

 [Serializable]
 public class SC_SUBS_NOTICE_BET {
  public int logicSeq;
  public int iCharId;
  public int remaindSec;
  public bool bShowCheck;
  public long callValue;
  public long minRaise;
  public long iAllInVal;
 }

 [Serializable]
 public class SC_SUBS_PUBLIC_CARDS {
  public int logicSeq;
  public int[] cards;
  public long potJetton;
 }

 [Serializable]
 public class CmpPlayer {
  public int CharId;
  public string name;
  public int[] holeCards;
  public int[] cardList;
  public int cardType;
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
  public int cardType;
  public long jackpotWin;
 }

 [Serializable]
 public class SC_SUBS_COMP_CARDS_RES {
  public int logicSeq;
  public int[] publicCards;
  public PotCmpRes[] GameResult;
  public CmpPlayer[] AllPlayerCmpRes;
  public JackpotRes[] AllJackpotWinRes;
 }

 [Serializable]
 public class CS_SUBS_BUY_JACKPOT {
  public int jackpotVal;
 }

 [Serializable]
 public class SC_SUBS_BUY_JACKPOT {
  public bool result;
  public int jackpotVal;
 }

 [Serializable]
 public class SC_SUBS_PRE_SELECTION {
  public int selectRes;
 }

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

 [Serializable]
 public class hisMemberInfo {
  public int iChairId;
  public string name;
  public string icon;
  public long jetton;
  public long winJetton;
  public long feeJetton;
  public int betState;
  public bool bIsSet;
  public bool bIsPlay;
  public int[] handCards;
 }
 // One dealt hand as the history page (UIHistoryPage) reads it: each entry of the history answer is one of these as JSON.
 [Serializable]
 public class GameHistory {
  public int uniqueId;
  public int roomId;
  public int roomType;
  public int mxPlayer;
  public int selfChair;
  public int Button;
  public int smallBlindCount;
  public int bigBlindCount;
  public int JackPot;
  public int time;
  public int[] publicCardList;
  public hisMemberInfo[] memList;
 }
}
