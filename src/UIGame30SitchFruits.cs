/// <summary>
/// The first hand the Five Joker table dealt since it opened, kept as the table dealt it.
/// </summary>
public class UIGame30SitchFruits
{
    private static UIGame30SitchFruits sInstance;

    private int[] mCards = new int[0];

    public static UIGame30SitchFruits GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new UIGame30SitchFruits();
        }
        return sInstance;
    }

    public void Clear()
    {
        mCards = new int[0];
    }

    public void SetCards(int[] cards)
    {
        mCards = cards;
    }
}
