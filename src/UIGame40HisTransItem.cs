using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the lottery's history pages: the draw, the play and number, the stake paid and the
/// win or state of the bet.
/// </summary>
public class UIGame40HisTransItem : MonoBehaviour
{
	[SerializeField]
	private Text mTimeText;

	[SerializeField]
	private Text mNumberText;

	[SerializeField]
	private Text mBetText;

	[SerializeField]
	private Text mStatusText;

	public void InitUI(HistoryWaitProto.hisBriefEntry item)
	{
		this.mTimeText.text = item.time + " " + item.periode;
		this.mNumberText.text = item.betNumber;
		this.mBetText.text = WelrovoUtils.CountByDot(item.betActualJetton);
		this.mStatusText.text = item.winJetton > 0 ? WelrovoUtils.CountByDot(item.winJetton) : item.status;
	}
}
