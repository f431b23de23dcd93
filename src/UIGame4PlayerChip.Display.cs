/// <summary>
/// The chip badge's members that the seat calls.
/// </summary>
public partial class UIGame4PlayerChip
{
    /// <summary>
    /// Shows the badge; a flying one goes on to the pot.
    /// </summary>
    public void RefreshUI(pokerenum type, long count, bool isFly)
    {
        UpdateChip(type, count);
        if (isFly)
        {
            PlayChipCollectAni();
        }
    }

    public void ShowType(pokerenum type, long count)
    {
        UpdateChip(type, count);
    }

    public void ShowStateFold(pokerenum type)
    {
        UpdateChip(type, 0L);
    }

    public void FlyToPot()
    {
        PlayChipCollectAni();
    }

    public void HideSelf()
    {
        SimpleHide();
    }
}
