/*
 * Animates a chip badge that flies from a target transform back to the badge's own starting
 * position over 1.5 s. When it lands, it hides and sets the player's money.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIGame4GetChipsAnimation : MonoBehaviour
{
	[SerializeField]
	private Transform mFather;
	[SerializeField]
	private Transform mTargetTrans;
	[SerializeField]
	private Image mRootImage;
	[SerializeField]
	private Text mChipsText;
	[SerializeField]
	private Text mRealChipsText;
	private string mPlayerId = string.Empty;
	private Vector3 mInitPos = Vector3.zero;

	private void OnDestroy()
	{
		mTargetTrans = null;
		mRootImage = null;
		mChipsText = null;
	}

	public void Play(long chips, long realChips, UIGame4PlayerPoker player)
	{
		mPlayerId = player.GetUid();
		if (!transform.IsChildOf(mFather))
		{
			GetComponent<RectTransform>().SetParent(mFather);
		}
		// Vector3.zero means "not yet captured", so the start position is recorded on the first
		// Play only.
		if (mInitPos == Vector3.zero)
		{
			mInitPos = mRootImage.transform.position;
		}
		mRootImage.transform.position = mTargetTrans.position;
		mChipsText.text = NumberFormatter.Format(chips);
		ResizeChipsText();
		mRootImage.gameObject.SetActive(true);
		mRootImage.rectTransform.DOMove(mInitPos, 1.5f, false).SetEase(Ease.OutQuad).OnComplete(() =>
		{
			mRootImage.gameObject.SetActive(false);
			mRootImage.transform.position = mInitPos;
			// mPlayerId is overwritten by each Play. If another player's Play starts before this
			// tween ends, the uids differ and this money update is skipped.
			if (player.GetUid() == mPlayerId)
			{
				player.setPlayerMoney(realChips);
			}
		});
	}

	private void ResizeChipsText()
	{
		RectTransform rect = mChipsText.GetComponent<RectTransform>();
		// One extra unit over the preferred width is added.
		rect.sizeDelta = new Vector2(mChipsText.preferredWidth + 1f, rect.sizeDelta.y);
	}
}
