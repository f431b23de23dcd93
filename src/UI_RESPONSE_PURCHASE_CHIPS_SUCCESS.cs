/// <summary>
/// The chips the server gave for a store purchase, and the player's charges so far.
/// </summary>
public class UI_RESPONSE_PURCHASE_CHIPS_SUCCESS
{
	/// <summary>
	/// The GlobalEventNotify event that carries it (the store page listens).
	/// </summary>
	public const int EventId = 27;

	public long chips;

	public long chargeTotal;
}
