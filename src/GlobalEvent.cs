/// <summary>
/// Numbers of the GlobalEventNotify events the Five Joker table hears: the jackpots came, a
/// gamble started, the balance was charged.
/// </summary>
public static class GlobalEvent
{
	public const int ONSENDJOKERPOT = 3001;

	public const int GAMBLE = 3002;

	public const int ONCHARGE = 3003;
}
