namespace Game6
{
	/// <summary>
	/// The way the chips page opens: buying chips with coins, or turning chips back into coins.
	/// </summary>
	public enum SITE_TYPE
	{
		CONVERT,
		COIN_OUT
	}
}
