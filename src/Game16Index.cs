/// <summary>
/// The four bets of a 50-50 row (Game16Item1), by the offset they add to the row's bet types.
/// </summary>
public enum Game16Index
{
    MONTHER19 = 1,
    FATHER19 = 2,
    MONTHERZERO = 3,
    REST18 = 4,
}

/// <summary>
/// The 50-50 room's bet types (room 10): a row's four bets are GAME16_1 + row * 4 + Game16Index.
/// </summary>
public enum Welrania40Index
{
    GAME16_1 = 800,
    GAME16_1_1 = 801,
    GAME16_1_2 = 802,
    GAME16_1_3 = 803,
    GAME16_1_4 = 804,
}

/// <summary>
/// The types a Kombinasi row (Game15Item) counts: a bet takes two.
/// </summary>
public enum Game14Type
{
    LEOPARD_LION = 2,
}
