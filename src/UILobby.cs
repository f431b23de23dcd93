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
            System.Type script = UIManager.GetRoomPageScript(gameType);
            if (page != null && script != null)
            {
                page.AddComponent(script);
            }
        }
    }
}
