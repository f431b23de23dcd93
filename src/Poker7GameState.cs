/// <summary>
/// The states of a seven-card poker round, in the order a round goes through them: the bet of
/// each of the four rounds (waitBet) is followed by its deal (sendCard), then the cards are
/// compared.
/// </summary>
public enum Poker7GameState
{
	enGameState_noStart = -1,
	enGameState_idle_0 = 0,
	enGameState_waitBet_1 = 1,
	enGameState_sendCard_1 = 2,
	enGameState_waitBet_2 = 3,
	enGameState_sendCard_2 = 4,
	enGameState_waitBet_3 = 5,
	enGameState_sendCard_3 = 6,
	enGameState_waitBet_4 = 7,
	enGameState_sendCard_4 = 8,
	enGameState_waitCompareCard = 9,
	enGameState_CompareCard = 10,
	enGameState_CompareCard_2 = 11
}
