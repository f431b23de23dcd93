using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The page of a bet slip the server took (UIManager.GAME40_SENDBET_PATH): the draw it goes to,
/// each line with its number and what was paid, and the balance left.
/// </summary>
public class UILotteryDetailsPage : MonoBehaviour
{
	[SerializeField]
	private Text mPeriodeText;

	[SerializeField]
	private Text mLinesText;

	[SerializeField]
	private Text mBalanceText;

	[SerializeField]
	private Button mCloseButton;

	private void Awake()
	{
		this.mCloseButton.onClick.AddListener(this.OnClose);
	}

	public void ShowResult(LotteryProto.SC_SUBS_SEND_BET msg)
	{
		this.mPeriodeText.text = "PERIODE:" + msg.periode;
		System.Text.StringBuilder lines = new System.Text.StringBuilder();
		for (int i = 0; i < msg.betLists.Length; i++)
		{
			LotteryProto.oneBet bet = msg.betLists[i];
			lines.Append(bet.betNumber).Append(' ').Append(WelrovoUtils.CountByDot(bet.betJetton)).Append(' ').Append(WelrovoUtils.CountByDot(bet.betActualJetton)).Append('\n');
		}
		this.mLinesText.text = lines.ToString();
		this.mBalanceText.text = WelrovoUtils.CountByDot(msg.totalJetton);
	}

	private void OnClose()
	{
		UIManager.HidePage(UIManager.GAME40_SENDBET_PATH);
	}
}
