using System;

// The five-dragon slots' messages (game "17"): the privatedata of the game messages (cmd 31) by
// sub-command, the table a room enter carries, the scenes a returning player is shown and the
// history detail. The classes are partial so that each version of the game adds its own fields.
namespace Dragons5Proto {
 /// <summary>
 /// The game's stage, as TableInfo.gameStatus carries it.
 /// </summary>
 public enum GameState {
  enGameState_In_CommonGame = 0,
  enGameState_In_Select_Dragons = 1,
  enGameState_In_SmallGame = 2,
  enGameState_In_TURNOVER_DRAGON = 3,
  enGameState_In_GAMBLE = 4,
  enGameState_Init = 5
 }

 /// <summary>
 /// The seated player's state, as TableInfo.playerState carries it; the scene (sceneInfo) is the
 /// JSON of the state's *_Scene message.
 /// </summary>
 public enum PlayerState {
  enPlayerState_NULL = 0,
  enPlayerState_Init = 1,
  enPlayerState_Sit = 2,
  enPlayerState_Playing_CommonGame_Show = 3,
  enPlayerState_Playing_Small_Game_Show = 4,
  enPlayerState_TurnOver_Dragon = 5,
  enPlayerState_Gamble = 6,
  enPlayerState_OffLine = 7
 }

 [Serializable]
 public partial class TableInfo {
  public int logicSeq;
  public long gameUniqueId;
  public int roomType;
  public int lineCnt;
  public int betCnt;
  public int[] betArry;
  public bool bOpenGamble;
  public long curTimestamp;
  public GameState gameStatus;
  public int playerState;
  public string sceneInfo;
  public string lastSubMessage;
  public long GrandScore;
  public long MajorScore;
  public long MinorScore;
  public long MiniScore;
 }

 /// <summary>
 /// One row of the reels shown: Symbol[reel] for the row.
 /// </summary>
 [Serializable]
 public partial class SymbolList {
  public int row;
  public string[] Symbol;
 }

 /// <summary>
 /// A paying line: winScore is the line's odds, times SelectMultiplier, per line bet.
 /// </summary>
 [Serializable]
 public partial class PayLineData {
  public int iLineNum;
  public string WinSymbol;
  public int winScore;
  public int SelectMultiplier;
  public int WildCnt;
 }

 [Serializable]
 public partial class CS_SUBS_GAME_START {
  public int LineCount;
  public int iBet;
  public bool bIsAuto;
 }

 [Serializable]
 public partial class SC_SUBS_GAME_START {
  public int logicSeq;
  public long periode;
  public long timestamp;
  public int iBet;
  public int iLineCnt;
  public SymbolList[] iLineBolck;
  public PayLineData[] winPayLineInfo;
  public long iTotalWinScore;
  public long curJetton;
  public bool bHaveSmallGame;
  public bool bHaveJackPot;
  public bool bOpenGamble;
  public long GrandScore;
  public long MajorScore;
  public long MinorScore;
  public long MiniScore;
 }

 [Serializable]
 public partial class SC_SUBS_GAME_SMALLGAME_START {
  public int logicSeq;
  public long timestamp;
  public SymbolList[] iLineBolck;
  public PayLineData[] winPayLineInfo;
  public long iTotalWinScore;
  public long curJetton;
  public int curTotalFreeTimes;
  public int curUseFreeTimes;
  public int rmaindSelectDragonTimes;
  public int RedEnvelopeTimes;
  public int PayLineNum;
  public bool bAddSmallGame;
  public int bHaveJackPot;
  public bool bOpenGamble;
  public long GrandScore;
  public long MajorScore;
  public long MinorScore;
  public long MiniScore;
 }

 [Serializable]
 public partial class CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON {
  public string SelectWildName;
 }

 [Serializable]
 public partial class SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON {
  public int logicSeq;
  public string SelectWildName;
  public int rmaindSelectDragonTimes;
  public int curFreeTimes;
  public int curTotalFreeTimes;
  public int PayLineNum;
  public int iBet;
  public bool bOpenGamble;
  public long GrandScore;
  public long MajorScore;
  public long MinorScore;
  public long MiniScore;
 }

 [Serializable]
 public partial class SC_SUBS_UPDATE_JACKPOT_POOL {
  public int logicSeq;
  public long GrandScore;
  public long MajorScore;
  public long MinorScore;
  public long MiniScore;
 }

 [Serializable]
 public partial class SC_SUBS_GAME_START_JACKPOT {
  public int logicSeq;
  public int[] showDragonSeq;
 }

 [Serializable]
 public partial class CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON {
  public int dragonSeqIndex;
  public int posX;
  public int posY;
 }

 [Serializable]
 public partial class SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON {
  public int logicSeq;
  public int dragonSeqIndex;
  public int posX;
  public int dragon;
  public bool bAward;
  public int JackPotDragon;
  public long jackPotScore;
  public long totalWin;
  public long curJetton;
  public bool bOpenGamble;
 }

 [Serializable]
 public partial class CS_SUBS_BROAD_CHANGE_BET {
  public int bet;
 }

 [Serializable]
 public partial class SC_SUBS_BROAD_CHANGE_BET {
  public int logicSeq;
  public int bet;
 }

 [Serializable]
 public partial class CS_SUBS_SET_AUTO_TIMES {
 }

 [Serializable]
 public partial class SC_SUBS_SET_AUTO_TIMES {
  public int logicSeq;
  public int autoTimes;
 }

 [Serializable]
 public partial class CS_SUBS_GAMBLE_SELECT {
  public int selectNextCardSuit;
 }

 [Serializable]
 public partial class SC_SUBS_GAMBLE_SELECT_START {
  public int logicSeq;
  public long GambleAmount;
  public int[] cardHistory;
 }

 [Serializable]
 public partial class SC_SUBS_GAMBLE_SELECT {
  public int logicSeq;
  public int selectNextCardSuit;
  public int cardValue;
  public long GambleAmount;
  public int[] cardHistory;
 }

 [Serializable]
 public partial class SC_SUBS_REFRESH_BALANCE {
  public int logicSeq;
  public long allPacketJetton;
 }

 [Serializable]
 public partial class SC_SUBS_LEAVE {
  public int logicSeq;
  public bool result;
  public string levelPlayerId;
  public long jetton;
  public string reason;
  public bool bMustOut;
 }

 [Serializable]
 public partial class CommonGame_Show_Scene {
 }

 [Serializable]
 public partial class FreeGame_Scene {
  public int curFreeTimes;
  public int TotalFreeTimes;
  public int rmaindSelectDragonTimes;
  public long totalWin;
  public string selectDragonName;
 }

 [Serializable]
 public partial class DragonTurnOver {
  public int posX;
  public int Dragon;
 }

 [Serializable]
 public partial class TurnOverDragon_Scene {
  public long totalWin;
  public DragonTurnOver[] haveTurnOver;
 }

 [Serializable]
 public partial class Gamble_Scene {
  public long GambleAmount;
  public int[] cardColorHistory;
  public int[] haveShowCard;
 }
 /// <summary>
 /// The queries of a round's history that go through the lobby (cmd 302): subMsgId.
 /// </summary>
 public enum NotifyCmd {
  CsSubQueryRoomHistoryDetail = 15
 }

 [Serializable]
 public partial class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body {
  public int roomId;
  public long periode;
 }

 [Serializable]
 public partial class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL {
  public int cmd;
  public CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
 }

 /// <summary>
 /// A round's record: roomId carries the balance the round ended with, periode the round.
 /// </summary>
 [Serializable]
 public partial class SC_SUBS_QUERY_ROOM_HISTROY_DETAIL_body {
  public int roomId;
  public long periode;
  public Game17New.GameRecord recode;
 }

 [Serializable]
 public partial class SC_SUBS_QUERY_ROOM_HISTROY_DETAIL {
  public int cmd;
  public SC_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
 }
}
