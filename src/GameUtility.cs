/// <summary>
/// The games by their type number, as the scratch page table of UIManager keys them.
/// </summary>
public static class GameUtility
{
	public enum Game
	{
		FiveDragonNew = 1017,
		// The slot games the bank records' rows open the record pages of
		CashCove = 18,
		SuperDragon = 19,
		SuperDragonDeluxe = 20,
		BirdsParty = 21
	}
}
