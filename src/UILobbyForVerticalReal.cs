/// <summary>
/// The lobby of the vertical layout; it works as UILobby does.
/// </summary>
public class UILobbyForVerticalReal : UILobby
{
    internal static new UILobbyForVerticalReal Ins
    {
        get;
        private set;
    }

    protected override void Awake()
    {
        Ins = this;
        CreateGameItems();
    }

    protected override void OnDestroy()
    {
        if (Ins == this)
        {
            Ins = null;
        }
    }
}
