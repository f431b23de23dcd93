using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tip of a Bandar table shown when the chips left on the table fall below the room's minimum: the
/// player may add chips from the coins held (up to the room's minimum again, or the bandar's buy-in).
/// </summary>
public class UIBandarTip : MonoBehaviour
{
    /// <summary>
    /// The sub-command the chips added go out with.
    /// </summary>
    public const int SUBCMD_ADD_CHIPS = 11;

    [SerializeField]
    private Text mContentText;
    [SerializeField]
    private InputField mAddInput;
    [SerializeField]
    private Button mOkButton;
    [SerializeField]
    private Button mCloseButton;

    private string mPath;
    private long mCoin;

    /// <summary>
    /// coin: the coins held off the table; minCoin: the room's minimum; banderBuy: the bandar's
    /// buy-in.
    /// </summary>
    public void initShow(long coin, int minCoin, int banderBuy, int roomId, int chair)
    {
        mPath = RenteZo<LobbyManager>.GetInstance().GetAtGameType() == "10" ? UIManager.DA_DU_ZHUANG_A_DU_Q_TIP_PAGE_PATH : UIManager.DA_DU_ZHUANG_TIP_PAGE_PATH;
        mCoin = coin;
        mContentText.text = WelrovoUtils.CountByDot(minCoin) + " / " + WelrovoUtils.CountByDot(coin);
        mAddInput.text = System.Math.Min(coin, minCoin).ToString();
        mOkButton.onClick.AddListener(OnOkClick);
        mCloseButton.onClick.AddListener(() => UIManager.HidePage(mPath));
    }

    private void OnOkClick()
    {
        int add;
        if (int.TryParse(mAddInput.text, out add) && add > 0 && add <= mCoin)
        {
            string gameId = RenteZo<LobbyManager>.GetInstance().GetAtGameType();
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameId, SUBCMD_ADD_CHIPS, JsonUtility.ToJson(new DaduProto.CS_SUBS_SEND_BET { betCount = add }));
        }
        UIManager.HidePage(mPath);
    }
}
