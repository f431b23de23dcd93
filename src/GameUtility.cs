/// <summary>
/// The games by their type number, as the scratch page table of UIManager keys them.
/// </summary>
public static class GameUtility
{
	public enum Game
	{
		FiveDragonNew = 1017
	}
}
