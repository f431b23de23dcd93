/// <summary>
/// Rows of the table Resources/Tables/DragonReelProbability: the value is the row's position.
/// </summary>
public enum DragonProbabilityId
{
	KEY_REEL1 = 0,
	KEY_REEL2 = 1,
	KEY_REEL3 = 2,
	KEY_REEL4 = 3,
	KEY_REEL5 = 4,
}
