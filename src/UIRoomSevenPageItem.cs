using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the seven-card poker room list: the room's number and name, its jackpot counts,
/// the way into it and its history.
/// </summary>
public class UIRoomSevenPageItem : MonoBehaviour
{
    [SerializeField]
    Button mEnterButton;
    [SerializeField]
    Button mHistoryButton;
    [SerializeField]
    Image mBackImage;
    [SerializeField]
    Text mIdText;
    [SerializeField]
    Text mNameText;
    [SerializeField]
    Text mRoyalText;
    [SerializeField]
    Text mK5Text;
    [SerializeField]
    Text mStrText;
    [SerializeField]
    Text mK4Text;

    int mGameId;
    UIRoomSevenPage.GameRoom mRoom;

    public void Init()
    {
        mEnterButton.onClick.RemoveListener(OnEnterClick);
        mEnterButton.onClick.AddListener(OnEnterClick);
        mHistoryButton.onClick.RemoveListener(OnHistoryClick);
        mHistoryButton.onClick.AddListener(OnHistoryClick);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The room the row shows.
    /// </summary>
    public UIRoomSevenPage.GameRoom GetRoom()
    {
        return mRoom;
    }

    public void SetRoom(int gameId, UIRoomSevenPage.GameRoom room)
    {
        mGameId = gameId;
        mRoom = room;
        mIdText.text = room.indexId.ToString().PadLeft(3, '0');
        mNameText.text = room.indexName;
        mRoyalText.text = room.royal.ToString();
        mK5Text.text = room.k5.ToString();
        mStrText.text = room.str.ToString();
        mK4Text.text = room.k4.ToString();
    }

    /// <summary>
    /// Even rows are light and odd rows dark, so the rows read as stripes.
    /// </summary>
    public void SetStripe(bool isEven)
    {
        mBackImage.color = isEven ? Color.white : new Color(0.85f, 0.85f, 0.85f, 1f);
    }

    void OnEnterClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameId.ToString(), mRoom.indexId.ToString(), -1);
    }

    /// <summary>
    /// The room's past rounds, on the history page.
    /// </summary>
    void OnHistoryClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIGame6Config.S_GAME6_HISTORYPAGE, false);
        if (page != null)
        {
            page.GetComponent<Game6.UIGame6HistoryPage>().OpenHistoryPage(mGameId, mRoom.indexId);
        }
    }
}
