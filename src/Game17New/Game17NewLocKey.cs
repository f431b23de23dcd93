namespace Game17New
{
    /// <summary>
    /// The new five-dragon slot's own texts, by their mID in its text table
    /// (Resources/Tables/Language_fivedragonnew, read through Game17NewManager).
    /// </summary>
    public enum Game17NewLocKey
    {
        KEY_NONE = 0,
        KEY_FREE_GAME = 1,
        KEY_CHOOSE_DRAGON = 2,
        KEY_GAMBLE = 3,
        KEY_JACKPOT = 4,
        KEY_BIG_WIN = 5,
    }
}
