using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby: the player's name and coins, and the game carousel with an item per game the
/// server opened (named by its game type). Choosing a game opens its room page.
/// </summary>
public class UILobby : MonoBehaviour
{
    internal static UILobby Ins
    {
        get;
        private set;
    }

    [SerializeField]
    private Text mNameText;

    [SerializeField]
    private Text mCoinText;

    [SerializeField]
    private InfiniteLoopView mLoopView;

    protected virtual void Awake()
    {
        Ins = this;
        CreateGameItems();
    }

    protected virtual void OnDestroy()
    {
        if (Ins == this)
        {
            Ins = null;
        }
    }

    /// <summary>
    /// Puts an item per open game into the carousel before it starts and collects its items.
    /// </summary>
    protected void CreateGameItems()
    {
        int[] gameIds = RenteZo<LoginManager>.GetInstance().GetGameIds();
        if (gameIds == null || mLoopView == null)
        {
            return;
        }
        for (int i = 0; i < gameIds.Length; i++)
        {
            GameObject item = new GameObject(gameIds[i].ToString());
            item.transform.SetParent(mLoopView.transform);
            item.AddComponent<InfiniteLoopViewItem>();
        }
    }

    private void Update()
    {
        AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (info != null)
        {
            mNameText.text = info.name;
            mCoinText.text = info.coin.ToString();
        }
    }

    /// <summary>
    /// Opens the room page of the chosen game; a game without one opens nothing.
    /// </summary>
    internal void LobbyGameGoto(string gameType)
    {
        string path = UIManager.GetRoomPagePath(gameType);
        if (!string.IsNullOrEmpty(path))
        {
            GameObject page = UIManager.ShowPage(path, false);
            // P03: the room page's own script, as its prefab holds it.
            mRoomPagePath = path;
            if (gameType == "4")
            {
                page.GetComponent<UIRoomPage>();
            }
            else if (gameType == "6")
            {
                RenteZo<Game6.Poker7Client>.GetInstance();
                page.GetComponent<UIRoomSevenPage>().Reset(gameType);
            }
            else if (gameType == "5")
            {
                page.GetComponent<UIRoomDuominoPage>();
            }
        }
    }

    // P03: the room page opened last, closed when its home button takes the player back.
    private string mRoomPagePath = string.Empty;

    internal void BackToLobby()
    {
        UIManager.HidePage(mRoomPagePath);
    }
}
