namespace TorrenoLottery
{
    /// <summary>
    /// The lottery's rooms that the quick-bet panel gathers (the room types the server lists).
    /// </summary>
    public enum roomType
    {
        TT = 8,
        Dasar = 9,
        FifTy = 10,
        SH = 11,
        KK = 12,
    }
}
