/*
 * Collects a buy-in for one chair and sends the sit-down request. OpenBuyIn reads the room's
 * limits from the JSON in the room-enter body and fills the page through the private ShowBuyIn.
 * ShowBuyIn stores the values in fields that the button listeners and OnOkClick read later.
 * OnOkClick checks the typed amount against the range, then runs the seat checks of whichever of
 * UIGame8Root and UIGame10Root exists. Only after all checks pass does it send
 * CS_CMD_ROOM_SITDOWN.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Buy-in page of a Bandar table's chair: the player types the chips to bring to the table (at
/// least the room's minimum, at most the coins held); more than the bandar's buy-in lets the player
/// be the bandar. The sit-down request goes out for the chair.
/// </summary>
public class UIBandarSaKongBuyPage : MonoBehaviour
{
    [SerializeField]
    private InputField mTakeInput;
    [SerializeField]
    private Text mRangeText;
    [SerializeField]
    private Button mMinButton;
    [SerializeField]
    private Button mBandarButton;
    [SerializeField]
    private Button mOkButton;
    [SerializeField]
    private Button mCloseButton;

    private string mPath;
    private string mRoomID;
    private int mChairID;
    private long mCoin;
    private int mMinGold;
    private int mBandarBuyIn;

    /// <summary>
    /// Opens the buy-in page at path for the chair (counted from 1) of the room entered.
    /// </summary>
    public static void OpenBuyIn(string path, string roomId, int chairId)
    {
        SC_CMD_ROOM_ENTER_body roomEnter = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        GameObject obj = UIManager.ShowPage(path, false);
        // Nothing is filled in unless both the shown page object and the room-enter body exist.
        if (obj != null && roomEnter != null)
        {
            DaduProto.FixRoomTexasInfo limits = JsonUtility.FromJson<DaduProto.FixRoomTexasInfo>(roomEnter.roomInfo.fixRoomPrivate);
            obj.GetComponent<UIBandarSaKongBuyPage>().ShowBuyIn(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin, limits.minGold, limits.bandarBuyIn, roomId, chairId, false, path);
        }
    }

    /// <summary>
    /// Uses SA_KONG_BUY_PAGE_PATH as the path that the close button and OnOkClick later hide.
    /// </summary>
    public void ShowBuyIn(long coin, int minGold, int bandarBuyIn, string roomId, int chairId, bool addChips)
    {
        ShowBuyIn(coin, minGold, bandarBuyIn, roomId, chairId, addChips, UIManager.SA_KONG_BUY_PAGE_PATH);
    }

    private void ShowBuyIn(long coin, int minGold, int bandarBuyIn, string roomId, int chairId, bool addChips, string path)
    {
        mPath = path;
        mCoin = coin;
        mMinGold = minGold;
        mBandarBuyIn = bandarBuyIn;
        mRoomID = roomId;
        mChairID = chairId;
        // The range shown runs from minGold to the coins held, each grouped by CountByDot.
        mRangeText.text = WelrovoUtils.CountByDot(minGold) + " - " + WelrovoUtils.CountByDot(coin);
        mTakeInput.text = minGold.ToString();
        mMinButton.onClick.AddListener(() => mTakeInput.text = mMinGold.ToString());
        // Fills in one more than the bandar's buy-in, the smallest amount above it: a bandarBuyIn
        // of 5000 gives 5001.
        mBandarButton.onClick.AddListener(() => mTakeInput.text = (mBandarBuyIn + 1).ToString());
        mOkButton.onClick.AddListener(OnOkClick);
        mCloseButton.onClick.AddListener(() => UIManager.HidePage(mPath));
    }

    private void OnOkClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        long take;
        // Rejects text that is not a whole number, and any amount outside minGold to mCoin
        // inclusive. With minGold 1000 and coin 800, no amount can pass.
        if (!long.TryParse(mTakeInput.text, out take) || take < mMinGold || take > mCoin)
        {
            ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH));
            return;
        }
        // A taken chair also closes the page. A failure of the next check leaves the page open so
        // a new amount can be typed.
        if ((UIGame8Root.GetInstance() != null && UIGame8Root.GetInstance().HasPlayerOnSeat(mChairID)) || (UIGame10Root.GetInstance() != null && UIGame10Root.GetInstance().OffAuQPlayerSeat(mChairID)))
        {
            ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_SEAT_HAVE_PLAYER));
            UIManager.HidePage(mPath);
            return;
        }
        if ((UIGame8Root.GetInstance() != null && UIGame8Root.GetInstance().CanNotSitDown(take)) || (UIGame10Root.GetInstance() != null && UIGame10Root.GetInstance().AuQPlayerSeat(take)))
        {
            ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_FAIL_FULL));
            return;
        }
        // The request counts chairs from 0, one less than mChairID, which counts from 1: chair 3
        // goes out as 2. The page hides right after sending, without waiting for a reply.
        CS_CMD_ROOM_SITDOWN request = new CS_CMD_ROOM_SITDOWN
        {
            cmd = (int)ServerCmd.CMD_ROOM_SITDOWN,
            body = new CS_CMD_ROOM_SITDOWN_body { chair = mChairID - 1, roomid = mRoomID, takeInJetton = take }
        };
        NetManager.Send(JsonUtility.ToJson(request), false);
        UIManager.HidePage(mPath);
    }

    /// <summary>
    /// Shows the message on the tips page with 1.0f passed to OpenTipsPage; nothing happens if the
    /// page cannot be shown.
    /// </summary>
    private static void ShowTips(string text)
    {
        GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (page != null)
        {
            page.GetComponent<UITipsPage>().OpenTipsPage(text, 1.0f);
        }
    }
}
