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

    /// <summary>
    /// The sound assets of the games the client has.
    /// </summary>
    internal string[] GetSoundNameList()
    {
        return mHaveGameAssets;
    }

    public void SetCurrentFunc(FuncType func)
    {
        mCurrentFunc = func;
    }

    // The slot lobby reopens the room of the function (or sub-game) in use after a download.
    public FuncType GetCurrentFunc()
    {
        return mCurrentFunc;
    }

    private string mCurSubGameID = string.Empty;

    public string GetCurSubGameID()
    {
        return mCurSubGameID;
    }

    public void SetCurSubGame(string gameId)
    {
        mCurSubGameID = gameId;
    }

    // The room page the player goes back to from a game.

    private string mCurrentFuncGame = string.Empty;

    private int mCurrentFuncRoomType;

    /// <summary>
    /// The game whose room page the current function opens.
    /// </summary>
    public void SetCurrentFuncGame(string gameId)
    {
        mCurrentFuncGame = gameId;
    }

    /// <summary>
    /// The stake of the room page the current function opens.
    /// </summary>
    public void EnableFunctionRoomPage(int roomType)
    {
        mCurrentFuncRoomType = roomType;
    }

    // The slot games' packages downloaded to this device (UIDoItemDownScp), one file a game
    // under persistentDataPath/bundles.

    private static string DownloadFolder
    {
        get { return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "bundles"); }
    }

    internal System.Collections.Generic.List<string> GetDownloadedGames()
    {
        System.Collections.Generic.List<string> games = new System.Collections.Generic.List<string>();
        if (System.IO.Directory.Exists(DownloadFolder))
        {
            foreach (string file in System.IO.Directory.GetFiles(DownloadFolder))
            {
                games.Add(System.IO.Path.GetFileName(file));
            }
        }
        return games;
    }

    internal void AddDownloadedGame(string game, byte[] package)
    {
        System.IO.Directory.CreateDirectory(DownloadFolder);
        System.IO.File.WriteAllBytes(System.IO.Path.Combine(DownloadFolder, game), package);
    }

    private string mInMyGameID;

    /// <summary>
    /// The game whose page the lobby runs when the player comes back from a table.
    /// </summary>
    public void Set_InMyGameID(string gameId)
    {
        mInMyGameID = gameId;
    }

    private int mLastRoomType;

    /// <summary>
    /// The room type of the table the player leaves, to come back to.
    /// </summary>
    public void SetLastRoomType(int roomType)
    {
        mLastRoomType = roomType;
    }

    /// <summary>
    /// The text of why the server sent the player back to the lobby: a text id, or the words
    /// themselves; empty for none (the player's own choice).
    /// </summary>
    public static string GetKickReasonText(string reason)
    {
        int id;
        if (string.IsNullOrEmpty(reason) || reason == "0")
        {
            return string.Empty;
        }
        return int.TryParse(reason, out id) ? RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)id) : reason;
    }
}
