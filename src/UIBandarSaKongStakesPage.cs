using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bet page of a Bandar table: the player types the bet (between the room's limits, at most the
/// chips on the table) and sends it to the game of the room entered.
/// </summary>
public class UIBandarSaKongStakesPage : MonoBehaviour
{
    /// <summary>
    /// The sub-command a bet goes out with.
    /// </summary>
    public const int SUBCMD_SEND_BET = 2;

    [SerializeField]
    private InputField mBetInput;
    [SerializeField]
    private Text mRangeText;
    [SerializeField]
    private Button mMinButton;
    [SerializeField]
    private Button mMaxButton;
    [SerializeField]
    private Button mOkButton;
    [SerializeField]
    private Button mCloseButton;

    private string mPath = UIManager.SA_KONG_STAKES_PAGE_PATH;
    private int mMinBet;
    private int mMaxBet;
    private long mJetton;

    /// <summary>
    /// Opens the bet page at path for the chips on the table.
    /// </summary>
    public static void OpenStakes(string path, int minBet, int maxBet, long jetton, int chair)
    {
        GameObject obj = UIManager.ShowPage(path, false);
        if (obj != null)
        {
            UIBandarSaKongStakesPage page = obj.GetComponent<UIBandarSaKongStakesPage>();
            page.mPath = path;
            page.ShowStakes(minBet, maxBet, jetton, chair);
        }
    }

    public void ShowStakes(int minBet, int maxBet, long jetton, int chairIndex)
    {
        mMinBet = minBet;
        mMaxBet = maxBet;
        mJetton = jetton;
        mRangeText.text = WelrovoUtils.CountByDot(minBet) + " - " + WelrovoUtils.CountByDot(maxBet);
        mBetInput.text = minBet.ToString();
        mMinButton.onClick.AddListener(() => mBetInput.text = mMinBet.ToString());
        mMaxButton.onClick.AddListener(() => mBetInput.text = System.Math.Min(mMaxBet, mJetton).ToString());
        mOkButton.onClick.AddListener(OnOkClick);
        mCloseButton.onClick.AddListener(() => UIManager.HidePage(mPath));
    }

    private void OnOkClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        int bet;
        if (!int.TryParse(mBetInput.text, out bet) || bet < mMinBet || bet > mMaxBet || bet > mJetton)
        {
            GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (page != null)
            {
                page.GetComponent<UITipsPage>().OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH), 1.0f);
            }
            return;
        }
        string gameId = RenteZo<LobbyManager>.GetInstance().GetAtGameType();
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, SUBCMD_SEND_BET, JsonUtility.ToJson(new DaduProto.CS_SUBS_SEND_BET { betCount = bet }));
        UIManager.HidePage(mPath);
    }
}
