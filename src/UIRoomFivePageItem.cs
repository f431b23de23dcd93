using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the Five Joker room list: the room's number, the player in it and its jackpot; a tap
/// enters the room, the history button opens the room's big hands.
/// </summary>
public class UIRoomFivePageItem : MonoBehaviour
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
    Text mJackpotText;

    int mGameId;
    UIRoomFivePage.RoomInfoModel mModel;

    void Awake()
    {
        mEnterButton.onClick.AddListener(OnEnterClick);
        mHistoryButton.onClick.AddListener(OnHistoryClick);
    }

    /// <summary>
    /// The room the row shows.
    /// </summary>
    public UIRoomFivePage.RoomInfoModel GetModel()
    {
        return mModel;
    }

    public void RefreashSelfItem(int gameId, UIRoomFivePage.RoomInfoModel model)
    {
        mGameId = gameId;
        mModel = model;
        mIdText.text = model.rid.ToString();
        mNameText.text = model.pname;
        mJackpotText.text = WelrovoUtils.CountByDot(model.chip);
    }

    /// <summary>
    /// Even rows are light and odd rows dark, so the rows read as stripes.
    /// </summary>
    public void SetBgType(bool isEven)
    {
        mBackImage.color = isEven ? Color.white : new Color(0.85f, 0.85f, 0.85f, 1f);
    }

    void OnEnterClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        RenteZo<LobbyManager>.GetInstance().JoinFixRoom(mGameId.ToString(), mModel.rid.ToString(), -1);
    }

    void OnHistoryClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        GameObject page = UIManager.ShowPage(UIManager.GAME30_HISTROY_PAGE_PATH, false);
        if (page != null)
        {
            page.GetComponent<UIGame30HistoryPage>().SendRequest(mModel.rid);
        }
    }
}
