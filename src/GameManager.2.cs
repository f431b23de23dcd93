/// <summary>
/// What the lobby runs now and how the screen of a number game stands.
/// </summary>
public partial class GameManager
{
    private FuncType mCurrentFunc = FuncType.enFunc_Default;

    /// <summary>
    /// True while a number game is laid out for the horizontal screen.
    /// </summary>
    public bool enableVertical;

    public void SetCurrentFunc(FuncType func)
    {
        mCurrentFunc = func;
    }
}
