/// <summary>
/// Rows of the table Resources/Tables/CashCoveReelProbability: the value is the row's position.
/// </summary>
public enum CashCoveProbabilityId
{
	KEY_REEL1 = 0,
	KEY_REEL2 = 1,
	KEY_REEL3 = 2,
	KEY_REEL4 = 3,
	KEY_REEL5 = 4,
}
