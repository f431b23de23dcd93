using ClientProto;
using UnityEngine;

/// <summary>
/// A message of the lottery (game "40") as its pages hear it: the sub-command and its body, read
/// from the game message's privatedata. The lottery page hears the country list (sub-command 11)
/// and the root the bet, the way back to the lobby and the balance (1, 12, 14), all as
/// enGlobalEvents.GAME_MESSAGE_NOTIFY; the winning numbers, a draw's winners and the player's bets
/// (cmd 107, 108, 106) come as events of their own.
/// </summary>
public class LotteryMessage
{
	public const string GAME_ID = "40";

	public const int SUB_SEND_BET = 1;

	public const int SUB_COUNTRY_LIST = 11;

	public const int SUB_BACK_LOBBY = 12;

	public const int SUB_REFRESH_BALANCE = 14;

	public const int CMD_LOTTERY_HISTORY = 106;

	public const int CMD_WIN_NUMBER = 107;

	public const int EVENT_HISTORY = 11;

	public int _cmd;

	public LotteryProto.SC_SUBS_SEND_BET _sc_subs_send_bet;

	public LotteryProto.SC_SUBS_QUERY_COUNTRYLIST _sc_subs_query_countrylist;

	public LotteryProto.SC_SUBS_ROOM_BACKLOBBY _sc_subs_room_backlobby;

	public LotteryProto.SC_SUBS_REFRESH_BALANCE _sc_subs_refresh_balance;

	internal static void Init()
	{
		NetManager.AddSubCmdHandler(GAME_ID, SUB_SEND_BET, OnGameMessage);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_COUNTRY_LIST, OnGameMessage);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_BACK_LOBBY, OnGameMessage);
		NetManager.AddSubCmdHandler(GAME_ID, SUB_REFRESH_BALANCE, OnGameMessage);
		NetManager.AddCmdHandler((ServerCmd)CMD_LOTTERY_HISTORY, OnHistory);
		NetManager.AddCmdHandler((ServerCmd)CMD_WIN_NUMBER, OnWinNumber);
		NetManager.AddCmdHandler(ServerCmd.CMD_WIN_WINNER, OnWinWinner);
	}

	private static void OnGameMessage(NetPkgMsg data)
	{
		SC_CMD_GAME_MESSAGE msg = data.Parse<SC_CMD_GAME_MESSAGE>();
		string json = msg.body.privatedata;
		LotteryMessage lottery = new LotteryMessage { _cmd = msg.subcmd };
		switch (msg.subcmd)
		{
			case SUB_SEND_BET:
				lottery._sc_subs_send_bet = JsonUtility.FromJson<LotteryProto.SC_SUBS_SEND_BET>(json);
				break;
			case SUB_COUNTRY_LIST:
				lottery._sc_subs_query_countrylist = JsonUtility.FromJson<LotteryProto.SC_SUBS_QUERY_COUNTRYLIST>(json);
				break;
			case SUB_BACK_LOBBY:
				lottery._sc_subs_room_backlobby = JsonUtility.FromJson<LotteryProto.SC_SUBS_ROOM_BACKLOBBY>(json);
				break;
			case SUB_REFRESH_BALANCE:
				lottery._sc_subs_refresh_balance = JsonUtility.FromJson<LotteryProto.SC_SUBS_REFRESH_BALANCE>(json);
				break;
		}
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, lottery);
	}

	private static void OnHistory(NetPkgMsg data)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(EVENT_HISTORY, data.Parse<HistoryWaitProto>());
	}

	private static void OnWinNumber(NetPkgMsg data)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.LOTTERY_WIN_NUMBER, data.Parse<SC_WIN_NUMBER_LOTTERY>());
	}

	private static void OnWinWinner(NetPkgMsg data)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.LOTTERY_WIN_WINNER, data.Parse<SC_WIN_WINNER_LOTTERY>());
	}
}
