using LotteryProto;

/// <summary>
/// One bet row of the quick-bet panel (Game16Item1 to Game16Item5): the panel numbers its rows, reads
/// the bet type and odds picked, and clears a row when another one is picked.
/// </summary>
public interface Game16BetItem
{
    void SetCurrentItem(int Id);

    void ResetSelection();

    void ClearSelection();

    void ApplyRoomOdds(oneRoom room);

    float GetOdds();

    int GetBetType();
}
