using System;

namespace ClientProto {
 // net
 [Serializable]
 public class CS_HEARTBEAT {
  public int cmd;
  public int logicSeq;
  public int isInRoom;
 }

 [Serializable]
 public class CS_CMD_REVERT_GAME {
  public int cmd;
 }

 [Serializable]
 public class CS_CMD_RECONNECT_LOGIN {
  public int cmd;
  public CS_CMD_RECONNECT_LOGIN_body body;
 }

 [Serializable]
 public class CS_CMD_RECONNECT_LOGIN_body {
  public string gameid;
  public string playerId;
  public string token;
 }

 [Serializable]
 public class SC_CMD_RECONNECT_LOGIN {
  public int cmd;
  public SC_CMD_RECONNECT_LOGIN_body body;
 }

 [Serializable]
 public class SC_CMD_RECONNECT_LOGIN_body {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class CS_CMD_GAME_MESSAGE {
  public int cmd;
  public string gameid;
  public int subcmd;
  public CS_CMD_GAME_MESSAGE_body body;
 }

 [Serializable]
 public class CS_CMD_GAME_MESSAGE_body {
  public string privatedata;
 }

 [Serializable]
 public class SC_CMD_GAME_MESSAGE {
  public int cmd;
  public string gameid;
  public int subcmd;
  public SC_CMD_GAME_MESSAGE_body body;
 }

 [Serializable]
 public class SC_CMD_GAME_MESSAGE_body {
  public string privatedata;
 }

 // p01a
 [Serializable]
 public partial class AccountBaseInfo {
  public string id;
  public string name;
  public string icon;
  public long coin;
  public string token;
  public int vip;
 }

 [Serializable]
 public class CS_CMD_LOGIN {
  public int cmd;
  public CS_CMD_LOGIN_body body;
 }

 [Serializable]
 public class CS_CMD_LOGIN_body {
  public string account;
  public string password;
  public int version;
  public bool isLoginTwice;
  public string deviceToken;
  public string appId;
  public bool website;
  public string media;
  public string language;
 }

 [Serializable]
 public class SC_CMD_LOGIN {
  public int cmd;
  public SC_CMD_LOGIN_body body;
 }

 [Serializable]
 public class SC_CMD_LOGIN_body {
  public bool result;
  public string errmsg;
  public string updateUrl;
  public string gameDownloadUrlBase;
  public AccountBaseInfo data;
  public bool isShowCashier;
  public bool isShowChat;
  public bool isShowChat_game5;
  public int[] gameId;
  public bool isChips;
  public int[] newIconGameId;
  public int centerGameId;
  public string logoUrl;
 }

 [Serializable]
 public class CS_CMD_REGISTER {
  public int cmd;
  public CS_CMD_REGISTER_body body;
 }

 [Serializable]
 public class CS_CMD_REGISTER_body {
  public string account;
  public string password;
  public string email;
  public string phone;
  public bool website;
  public string appid;
  public int version;
  public string media;
  public string language;
 }

 [Serializable]
 public class SC_CMD_REGISTER {
  public int cmd;
  public SC_CMD_REGISTER_body body;
 }

 [Serializable]
 public class SC_CMD_REGISTER_body {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class SC_CMD_GAMELIST {
  public int cmd;
  public SC_CMD_GAMELIST_body body;
 }

 [Serializable]
 public class SC_CMD_GAMELIST_body {
  public GameDefineInfo[] gamelist;
 }

 [Serializable]
 public class GameDefineInfo {
  public string gameid;
  public string name;
 }

 [Serializable]
 public class SC_CMD_SERVERLIST {
  public int cmd;
  public SC_CMD_SERVERLIST_body body;
 }

 [Serializable]
 public class SC_CMD_SERVERLIST_body {
 }

 [Serializable]
 public class CS_CMD_QUERY_CURRENTFIXROOM {
  public int cmd;
  public CS_CMD_QUERY_CURRENTFIXROOM_body body;
 }

 [Serializable]
 public class CS_CMD_QUERY_CURRENTFIXROOM_body {
  public string gameid;
 }

 [Serializable]
 public class SC_CMD_QUERY_CURRENTFIXROOM {
  public int cmd;
  public SC_CMD_QUERY_CURRENTFIXROOM_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_CURRENTFIXROOM_body {
  public bool isInRoom;
  public string gameid;
  public string roomid;
 }

 [Serializable]
 public class CS_LANGUAGE_CHOOSE {
  public int cmd;
  public string language;
 }

 [Serializable]
 public class CS_GET_URL_AD {
  public int cmd;
  public string appId;
 }

 [Serializable]
 public class SC_GET_URL_AD {
  public int cmd;
  public bool isShow;
  public string url;
 }

 [Serializable]
 public class CS_SUBS_QUERY_MAIL_ISREAD {
  public int cmd;
 }

 [Serializable]
 public class CS_CMD_SET_PLAYER_INFO {
  public int cmd;
  public CS_CMD_SET_PLAYER_INFO_body body;
 }

 [Serializable]
 public class CS_CMD_SET_PLAYER_INFO_body {
  public string name;
  public string icon;
 }

 [Serializable]
 public class SC_CMD_SET_PLAYER_INFO {
  public int cmd;
  public SC_CMD_SET_PLAYER_INFO_body body;
 }

 [Serializable]
 public class SC_CMD_SET_PLAYER_INFO_body {
  public bool result;
  public string errmsg;
  public AccountBaseInfo data;
 }

 [Serializable]
 public class CS_CMD_ROOM_ENTER {
  public int cmd;
  public CS_CMD_ROOM_ENTER_body body;
 }

 [Serializable]
 public class CS_CMD_ROOM_ENTER_body {
  public string gameid;
  public string roomid;
  public long takeInJetton;
  public int roomtype;
 }

 [Serializable]
 public class CS_CMD_RULES_NEWS {
  public int cmd;
  public CS_CMD_RULES_NEWS_body body;
 }

 [Serializable]
 public class CS_CMD_RULES_NEWS_body {
  public bool isRules;
 }

 [Serializable]
 public class SC_CMD_RULES_NEWS {
  public int cmd;
  public SC_CMD_RULES_NEWS_body body;
 }

 [Serializable]
 public class SC_CMD_RULES_NEWS_body {
  public bool result;
  public bool isRules;
  public string content;
 }

 [Serializable]
 public partial class SC_CMD_QUERY_ROOMLIST {
  public int cmd;
 }

 [Serializable]
 public partial class SC_CMD_ROOM_ENTER_body {
  public string gameid;
  public bool result;
  public string errmsg;
  public string roomid;
  public bool isReconnect;
  public FixRoomInfo roomInfo;
  public RoomMember[] memberlist;
 }

 [Serializable]
 public class SC_CMD_ROOM_ENTER {
  public int cmd;
  public SC_CMD_ROOM_ENTER_body body;
 }

 [Serializable]
 public partial class FixRoomInfo {
  public int roomtype;
  public int maxmember;
  public string fixRoomPrivate;
  public string roomid;
 }

 [Serializable]
 public class CS_CMD_ROOM_BACKLOBBY {
  public int cmd;
 }

 [Serializable]
 public class SC_CMD_ASSET_CHG {
  public int cmd;
  public SC_CMD_ASSET_CHG_body body;
 }

 [Serializable]
 public class SC_CMD_ASSET_CHG_body {
  public long coin;
 }

 [Serializable]
 public class CS_CMD_QUERY_BANK {
  public int cmd;
  public CS_CMD_QUERY_BANK_body body;
 }

 [Serializable]
 public class CS_CMD_QUERY_BANK_body {
  public int type;
  public bool isLobby;
  public string tbcode;
 }

 [Serializable]
 public class SC_CMD_QUERY_BANK {
  public int cmd;
  public SC_CMD_QUERY_BANK_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_BANK_body {
  public bool result;
  public string errmsg;
  public int type;
 }

 [Serializable]
 public class SC_CMD_QUERY_BANK_WITHDRAW {
  public int cmd;
  public SC_CMD_QUERY_BANK_WITHDRAW_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_BANK_WITHDRAW_body {
  public long balance;
 }

 [Serializable]
 public class SC_CMD_QUERY_BANK_STATUS {
  public int cmd;
  public SC_CMD_QUERY_BANK_STATUS_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_BANK_STATUS_body {
  public BankTrans[] trans;
 }

 [Serializable]
 public class BankTrans {
  public string time;
  public string ket;
  public string nominal;
  public string status;
 }

 [Serializable]
 public class CS_CMD_INSERTBANK_WITHDRAW {
  public int cmd;
  public CS_CMD_INSERTBANK_WITHDRAW_body body;
 }

 [Serializable]
 public class CS_CMD_INSERTBANK_WITHDRAW_body {
  public long amount;
 }

 [Serializable]
 public class SC_CMD_INSERTBANK_WITHDRAW {
  public int cmd;
  public SC_CMD_INSERTBANK_WITHDRAW_body body;
 }

 [Serializable]
 public class SC_CMD_INSERTBANK_WITHDRAW_body {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class CS_CMD_QUERY_MAILBOX {
  public int cmd;
  public CS_CMD_QUERY_MAILBOX_body body;
 }

 [Serializable]
 public class CS_CMD_QUERY_MAILBOX_body {
  public bool isInBox;
 }

 [Serializable]
 public class SC_CMD_QUERY_MAILBOX {
  public int cmd;
  public SC_CMD_QUERY_MAILBOX_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_MAILBOX_body {
  public bool isInBox;
  public MailItem[] mailList;
 }

 [Serializable]
 public class MailItem {
  public string mailid;
  public string title;
  public string information;
  public string date;
  public bool isReaded;
 }

 [Serializable]
 public class CS_CMD_READ_MAIL {
  public int cmd;
  public CS_CMD_READ_MAIL_body body;
 }

 [Serializable]
 public class CS_CMD_READ_MAIL_body {
  public string mailId;
  public bool isRead;
 }

 [Serializable]
 public class SC_CMD_READ_MAIL {
  public int cmd;
  public SC_CMD_READ_MAIL_body body;
 }

 [Serializable]
 public class SC_CMD_READ_MAIL_body {
  public bool result;
  public string errmsg;
  public string mailId;
  public bool isRead;
 }

 [Serializable]
 public class CS_CMD_SEND_MAIL {
  public int cmd;
  public CS_CMD_SEND_MAIL_body body;
 }

 [Serializable]
 public class CS_CMD_SEND_MAIL_body {
  public string title;
  public string information;
 }

 [Serializable]
 public class SC_CMD_SEND_MAIL {
  public int cmd;
  public SC_CMD_SEND_MAIL_body body;
 }

 [Serializable]
 public class SC_CMD_SEND_MAIL_body {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class CS_CMD_QUERY_JACKPOT_WINLIST {
  public int cmd;
  public CS_CMD_QUERY_JACKPOT_WINLIST_body body;
 }

 [Serializable]
 public class CS_CMD_QUERY_JACKPOT_WINLIST_body {
  public string gameid;
 }

 [Serializable]
 public class SC_CMD_QUERY_JACKPOT_WINLIST {
  public int cmd;
  public SC_CMD_QUERY_JACKPOT_WINLIST_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_JACKPOT_WINLIST_body {
  public string gameid;
  public JackPotGroup[] jackpotGroupList;
 }

 [Serializable]
 public class JackPotGroup {
  public int jackPotType;
  public int nextSaveIndex;
  public JackPotItem[] itemList;
 }

 [Serializable]
 public class JackPotItem {
  public string date;
  public string name;
  public long win;
  public int roomId;
 }

 [Serializable]
 public class CS_CMD_QUICKSEAT_INFO {
  public int cmd;
  public CS_CMD_QUICKSEAT_INFO_body body;
 }

 [Serializable]
 public class CS_CMD_QUICKSEAT_INFO_body {
  public string gameid;
 }

 [Serializable]
 public class SC_CMD_QUICKSEAT_INFO {
  public int cmd;
  public SC_CMD_QUICKSEAT_INFO_body body;
 }

 [Serializable]
 public class SC_CMD_QUICKSEAT_INFO_body {
  public string gameid;
  public QuickSeatThing[] openThings;
 }

 [Serializable]
 public class QuickSeatThing {
  public int roomType;
  public int maxPlayer;
  public bool isFast;
 }

 [Serializable]
 public class CS_CMD_QUICKSEAT {
  public int cmd;
  public CS_CMD_QUICKSEAT_body body;
 }

 [Serializable]
 public class CS_CMD_QUICKSEAT_body {
  public string gameid;
  public int roomType;
  public int maxPlayer;
  public bool isFast;
 }

 [Serializable]
 public class SC_CMD_QUICKSEAT {
  public int cmd;
  public SC_CMD_QUICKSEAT_body body;
 }

 [Serializable]
 public class SC_CMD_QUICKSEAT_body {
  public bool result;
  public string errmsg;
  public string gameid;
  public string roomid;
 }

 [Serializable]
 public class CS_CMD_UPDATE_PASSWORD {
  public int cmd;
  public CS_CMD_UPDATE_PASSWORD_body body;
 }

 [Serializable]
 public class CS_CMD_UPDATE_PASSWORD_body {
  public string oldPassword;
  public string newPassword;
 }

 [Serializable]
 public class SC_CMD_UPDATE_PASSWORD {
  public int cmd;
  public SC_CMD_UPDATE_PASSWORD_body body;
 }

 [Serializable]
 public class SC_CMD_UPDATE_PASSWORD_body {
  public bool result;
  public string errmsg;
 }

 [Serializable]
 public class CS_CMD_LOGOUT {
  public int cmd;
 }

 [Serializable]
 public class CS_SUBS_ADD_CHIPS {
  public int cmd;
  public string productId;
  public string receipt;
  public string transactionID;
 }

 [Serializable]
 public class SC_SUBS_ADD_CHIPS {
  public int cmd;
  public SC_SUBS_ADD_CHIPS_body body;
 }

 [Serializable]
 public class SC_SUBS_ADD_CHIPS_body {
  public bool result;
  public string errmsg;
  public long chips;
  public long chargeTotal;
 }

 // The Texas hands the player was dealt in (cmd 49, UIHistoryPage): each entry is a TexaspokerProto.GameHistory as JSON, oldest first.
 [Serializable]
 public class CS_CMD_QUERY_GAMEHISTORY {
  public int cmd;
  public string gameid;
 }

 [Serializable]
 public class SC_CMD_QUERY_GAMEHISTORY {
  public int cmd;
  public SC_RET_QUERY_GAMEHISTORY body;
 }

 [Serializable]
 public class SC_RET_QUERY_GAMEHISTORY {
  public System.Collections.Generic.List<string> historyList;
 }

 // The account's records (UIBankRecordPage): cmd 67 (the lobby) or 88 (the number games) without a
 // date lists the days (deposit, withdrawal, win-lose); with a date, that day's rounds, page by page.
 [Serializable]
 public class CS_CMD_QUERY_TRANS {
  public int cmd;
  public CS_CMD_QUERY_TRANS_body body;
 }

 [Serializable]
 public class CS_CMD_QUERY_TRANS_body {
  public string queryDate;
  public int page;
 }

 [Serializable]
 public class TransDay {
  public string transdate;
  public string dep;
  public string wd;
  public string wl;
 }

 [Serializable]
 public class SC_CMD_QUERY_TRANS_ALL {
  public int cmd;
  public SC_CMD_QUERY_TRANS_ALL_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_TRANS_ALL_body {
  public string queryDate;
  public TransDay[] info;
 }

 [Serializable]
 public class TransRound {
  public string time;
  public string periode;
  public string table;
  public string chair;
  public string category;
  public string before;
  public string change;
  public string after;
  public string refStr;
  public string card;
 }

 [Serializable]
 public class SC_CMD_QUERY_TRANS_WINLOSE {
  public int cmd;
  public SC_CMD_QUERY_TRANS_WINLOSE_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_TRANS_WINLOSE_body {
  public string queryDate;
  public int hal;
  public int totalrec;
  public TransRound[] info;
 }

 // The slot games' states (cmd 70, the slot lobby): a game's players and, for the five dragons, its jackpots.
 [Serializable]
 public class CS_CMD_QUERY_SLOT_STATUS {
  public int cmd;
 }

 [Serializable]
 public class OnlineSignInInfoRsp {
  public SoltUnitInfo[] soltUnits;
 }

 [Serializable]
 public class SC_CMD_QUERY_SLOT_STATUS {
  public int cmd;
  public OnlineSignInInfoRsp body;
 }

 // A line of the broadcast marquee (cmd 65): content starts with the game it is for ('0': every game);
 // jackpot, when not 0, is the Five Joker online jackpot after a win.
 [Serializable]
 public class SC_CMD_BROADCAST {
  public int cmd;
  public SC_CMD_BROADCAST_body body;
 }

 [Serializable]
 public class SC_CMD_BROADCAST_body {
  public string content;
  public long jackpot;
 }

 // The lottery's detail of a record (cmd 111).
 [Serializable]
 public class CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL {
  public int cmd;
  public string refStr;
 }

 /// <summary>
 /// The room entered: who is in it, and the countdown running at the table.
 /// </summary>
 public partial class SC_CMD_ROOM_ENTER_body {
  public bool isCountDownStart;
  public int countDownTime;
 }

 /// <summary>
 /// A table: its id, its seats and the players sitting there.
 /// </summary>
 public partial class FixRoomInfo {
  public string roomId;
  public int playerCount;
 }

 [Serializable]
 public partial class RoomMember {
  public string id;
  public string name;
  public string icon;
  public int chair;
  public long jetton;
 }

 /// <summary>
 /// The stake level of a room; the seat pages send their tab index plus 2.
 /// </summary>
 public enum RoomType {
  enRoomType_Smallest = 2,
  enRoomType_Small = 3,
  enRoomType_Medium = 4,
  enRoomType_Large = 5,
  enRoomType_VIP = 6,
 }

 /// <summary>
 /// The tables of a Bandar game, answered to its room page.
 /// </summary>
 [Serializable]
 public class SC_SUBS_BANDAR_ROOMLIST {
  public FixRoomInfo[] roomList;
 }

 [Serializable]
 public class CS_OPEN_INPUT_MONEY {
  public int cmd;
  public string gameid;
  public int sitNum;
 }

 [Serializable]
 public class CS_CMD_ROOM_SITDOWN {
  public int cmd;
  public CS_CMD_ROOM_SITDOWN_body body;
 }

 [Serializable]
 public class CS_CMD_ROOM_SITDOWN_body {
  public int chair;
  public string roomid;
  public long takeInJetton;
 }

 /// <summary>
 /// A player sat down (chair -1: the request was refused); sent to everyone at the table.
 /// The seats after a player sat down (cmd 29) or stood up (cmd 30); a refusal goes to the asker only.
 /// </summary>
 [Serializable]
 public class SC_CMD_ROOM_SITDOWN {
  public int cmd;
  public SC_CMD_ROOM_SITDOWN_body body;
 }

 [Serializable]
 public class SC_CMD_ROOM_SITDOWN_body {
  public int chair;
  public RoomMember member;
  public bool isPlaying;
  public int logicSeq;
  public bool result;
  public string errmsg;
  public string playerid;
  public RoomMember[] memberlist;
 }

 /// <summary>
 /// A player left the seat; reason is a text id shown to that player when positive.
 /// </summary>
 [Serializable]
 public class SC_CMD_ROOM_STANDUP {
  public int cmd;
  public SC_CMD_ROOM_STANDUP_body body;
 }

 [Serializable]
 public class SC_CMD_ROOM_STANDUP_body {
  public int chair;
  public string reason;
  public int logicSeq;
 }

 /// <summary>
 /// The player's last rounds at a Bandar table, for its history page.
 /// </summary>
 [Serializable]
 public class SC_SUBS_BANDAR_HISTORY {
  public BandarHistoryItem[] records;
 }

 [Serializable]
 public class BandarHistoryItem {
  public string gameUniqueId;
  public string roomId;
  public int bet;
  public long winJetton;
  public int[] cards;
  public int[] bandarCards;
 }

 /// <summary>
 /// The player left the table for the lobby, with the coins the server holds.
 /// </summary>
 [Serializable]
 public class SC_CMD_ROOM_BACKLOBBY {
  public int cmd;
  public SC_CMD_ROOM_BACKLOBBY_body body;
 }

 [Serializable]
 public class SC_CMD_ROOM_BACKLOBBY_body {
  public long coin;
  public string reason;
 }

 [Serializable]
 public class CS_SUBS_LOBBY_WORD_7POKER {
  public int cmd;
 }

 [Serializable]
 public class CS_CMD_ROOM_CHAT {
  public int cmd;
  public bool isEmoji;
  public string content;
 }

 [Serializable]
 public class SC_CMD_ROOM_CHAT {
  public int cmd;
  public SC_CMD_ROOM_CHAT_body body;
 }

 [Serializable]
 public class SC_CMD_ROOM_CHAT_body {
  public string playerid;
  public int chair;
  public bool isEmoji;
  public string content;
 }

 [Serializable]
 public class FixRoomTexasInfo {
  public long smallBlind;
  public long bigBlind;
  public long minGold;
  public long maxGold;
  public int[] buyJackpot;
  public int jackpotVal;
  public int royalFlushTimes;
  public int straightFlushTimes;
  public int fourKindTimes;
  public int fullHouseTimes;
 }

 [Serializable]
 public class CS_CMD_ROOM_STANDUP {
  public int cmd;
 }

 [Serializable]
 public class SC_CMD_ROOM_MEMBER {
  public int cmd;
  public SC_CMD_ROOM_MEMBER_body body;
 }

 [Serializable]
 public class SC_CMD_ROOM_MEMBER_body {
  public bool result;
  public string errmsg;
  public int chair;
  public RoomMember member;
  public long jetton;
  public string reason;
  public int logicSeq;
 }

 [Serializable]
 public class CS_CMD_QUERY_ROOMLIST {
  public int roomType;
 }

 [Serializable]
 public class SC_SUBS_LOBBY_WORD_7POKER {
  public int cmd;
  public SC_SUBS_LOBBY_WORD_7POKER_body body;
 }

 [Serializable]
 public class SC_SUBS_LOBBY_WORD_7POKER_body {
  public string word;
 }
 /// <summary>
 /// The rooms of a game's stake (cmd 24, asked with CS_CMD_QUERY_ROOMLIST): room ids as lists of
 /// numbers and ranges ("101-110,115"), grouped by seats, take-in limits and blinds.
 /// </summary>
 public partial class SC_CMD_QUERY_ROOMLIST {
  public SC_CMD_QUERY_ROOMLIST_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_ROOMLIST_body {
  public string gameid;
  public int roomType;
  public string willShowMessage;
  public bool haveJackpot;
  public long jackpotCoin;
  public string jackpotName;
  public long allCoin;
  public RoomList roomList;
  public RoomPlayerCount playerCount;
 }

 /// <summary>
 /// maxMemberRoomId[n] lists the rooms of n seats.
 /// </summary>
 [Serializable]
 public class RoomList {
  public string roomId;
  public string fastRoom;
  public string[] maxMemberRoomId;
  public RoomMinMax[] minMax;
  public RoomBlind[] blind;
 }

 [Serializable]
 public class RoomMinMax {
  public string room;
  public long min;
  public long max;
 }

 [Serializable]
 public class RoomBlind {
  public string room;
  public int small;
  public int big;
 }

 /// <summary>
 /// Players seated in each room from startRoomId on, one count a room ("3,,5").
 /// </summary>
 [Serializable]
 public class RoomPlayerCount {
  public string startRoomId;
  public string count;
 }

 [Serializable]
 public class CS_CMD_QUERY_ROOM_PLAYER_COUNT {
  public int cmd;
  public string gameid;
  public int roomType;
 }

 [Serializable]
 public class SC_CMD_QUERY_ROOM_PLAYER_COUNT {
  public int cmd;
  public SC_CMD_QUERY_ROOM_PLAYER_COUNT_body body;
 }

 [Serializable]
 public class SC_CMD_QUERY_ROOM_PLAYER_COUNT_body {
  public long jackpotCoin;
  public string jackpotName;
  public RoomPlayerCount roomList;
 }

 /// <summary>
 /// The jackpot of the player's game grew or was won (cmd 26).
 /// </summary>
 [Serializable]
 public class SC_CMD_JACKPOT_PUSH {
  public int cmd;
  public SC_CMD_JACKPOT_PUSH_body body;
 }

 [Serializable]
 public class SC_CMD_JACKPOT_PUSH_body {
  public string gameid;
  public long coin;
 }

 public partial class RoomMember {
  public string ip;
  public bool bReady;
 }

 public partial class AccountBaseInfo {
  public bool isAgent;
 }

 /// <summary>
 /// A slot table's player: the name of who plays there, empty when it is free.
 /// </summary>
 public partial class FixRoomInfo {
  public string nickName;
 }

 /// <summary>
 /// Asks the lobby of a game for its word (a notice shown over its room page), cmd 109.
 /// </summary>
 [Serializable]
 public class CS_CMD_LOBBY_WORD_GAME {
  public int cmd;
  public CS_CMD_LOBBY_WORD_GAME_body body;
 }

 [Serializable]
 public class CS_CMD_LOBBY_WORD_GAME_body {
  public string gameId;
 }

 [Serializable]
 public class SC_CMD_LOBBY_WORD_GAME {
  public int cmd;
  public SC_CMD_LOBBY_WORD_GAME_body body;
 }

 [Serializable]
 public class SC_CMD_LOBBY_WORD_GAME_body {
  public string word;
 }

 /// <summary>
 /// A query of a single-player game outside its table (cmd 302): subMsg is the JSON of the query
 /// its subMsgId names; the reply carries the answer the same way.
 /// </summary>
 [Serializable]
 public class CS_CMD_SINGLG_GAME_GLOBAL_MSG {
  public int cmd;
  public CS_CMD_SINGLG_GAME_GLOBAL_MSG_body body;
 }

 [Serializable]
 public class CS_CMD_SINGLG_GAME_GLOBAL_MSG_body {
  public string gameId;
  public int subMsgId;
  public string subMsg;
 }

 [Serializable]
 public class SC_CMD_SINGLG_GAME_GLOBAL_MSG {
  public int cmd;
  public CS_CMD_SINGLG_GAME_GLOBAL_MSG_body body;
 }

 /// <summary>
 /// The kinds of message a client sends inside its room, and the tags of the fixed rooms' client
 /// messages.
 /// </summary>
 public enum SubGameMsgType {
  SUBMSG_ID_CG_MSG = 31
 }

 public enum FIX_ROOM_CLIENT_TAG {
  FIX_ROOM_CLIENT_TAG_GAMBLE = 12
 }

 /// <summary>
 /// A slot game of the slot lobby's list: its players and, for the five dragons, its jackpots
 /// (privateData, the JSON of a Dragon5SoltInfo).
 /// </summary>
 [Serializable]
 public class SoltUnitInfo {
  public string gameId;
  public int playerCnt;
  public string privateData;
 }

 [Serializable]
 public class Dragon5SoltInfo {
  public long grandJackpot;
  public long majorJackPot;
 }

 /// <summary>
 /// The lottery's winning numbers of a country (cmd 107): each draw's number and the plays it
 /// won (the flags); shioWinBetType is the zodiac of its last two digits.
 /// </summary>
 [Serializable]
 public class CS_WIN_NUMBER_LOTTERY {
  public int cmd;
  public int countryType;
 }

 [Serializable]
 public class SC_WIN_NUMBER_LOTTERY {
  public int cmd;
  public int countryType;
  public winNumber_Lottery[] lists;
 }

 [Serializable]
 public class winNumber_Lottery {
  public string periode;
  public string date;
  public string number1st;
  public string number2st;
  public string number3st;
  public bool d4d3d2;
  public bool d3d3d2Specail;
  public bool jitu;
  public bool bebas;
  public bool bebas2d;
  public bool naga;
  public bool shio;
  public bool tepi;
  public bool dasar;
  public bool s5050;
  public bool silangHomo;
  public bool kembangKempis;
  public bool kombinasi;
  public int shioWinBetType;
  public int countryType;
 }

 /// <summary>
 /// The winners of a draw (cmd 108): a line per winning play, gameShow naming the 2D place.
 /// </summary>
 [Serializable]
 public class CS_WIN_WINNER_Lottery {
  public int cmd;
  public string periode;
  public int countryType;
 }

 [Serializable]
 public class SC_WIN_WINNER_LOTTERY {
  public int cmd;
  public string periode;
  public int countryType;
  public winnerDetail_Lottery[] detail;
 }

 [Serializable]
 public class winnerDetail_Lottery {
  public string gameShow;
  public string winner;
 }

 /// <summary>
 /// The player's lottery bets (cmd 106), answered as HistoryWaitProto.
 /// </summary>
 [Serializable]
 public class CS_SUBS_QUERY_LOTTERY_HISTORY {
  public int cmd;
  public int countryType;
  public bool isBetList;
 }

 /// <summary>
 /// The lobby's commands of the single-player games (CSProxySender.CMD_SINGLG_GAME_GLOBAL_MSG).
 /// </summary>
 public enum CmdClient {
  CsSinglgGameGlobalMsg = 302
 }
}
