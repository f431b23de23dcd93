/*
 * Flies a chip-count badge from a target transform back to its resting position and then updates
 * the player's value text. Play and PlayAnimation run identical steps: reparent under mFather if
 * needed, snap the image to mTargetTrans, show the formatted showChips, then tween back over 1.5
 * seconds with OutQuad. The completion callback hides the image, restores its position and applies
 * addChips to the player.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
	public class UIGame5GetChipsAnimation : MonoBehaviour
	{
		public void Play(long showChips, long addChips, UIGame5PlayerPoker player)
		{
			this.mPlayerId = player.GetMemberID();
			if (!base.transform.IsChildOf(this.mFather))
			{
				base.GetComponent<RectTransform>().SetParent(this.mFather);
			}
			// Vector3.zero marks the resting position as not yet captured. It is read from the
			// image once, before the first move overwrites it.
			if (this.mInitPos == Vector3.zero)
			{
				this.mInitPos = this.mRootImage.transform.position;
			}
			this.mRootImage.transform.position = this.mTargetTrans.position;
			this.mChipsText.text = NumberFormatter.Format(showChips);
			this.RefreshChipsTextSize();
			this.mRootImage.gameObject.SetActive(true);
			this.mRootImage.rectTransform.DOMove(this.mInitPos, 1.5f, false).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				this.mRootImage.gameObject.SetActive(false);
				this.mRootImage.transform.position = this.mInitPos;
				// mPlayerId holds the ID from the latest call. If another Play for a different
				// player started meanwhile, or this player now has another member ID, the earlier
				// callback skips the value update.
				if (player.GetMemberID() == this.mPlayerId)
				{
					player.SetValueText(addChips, false);
				}
			});
		}

		public void PlayAnimation(long showChips, long addChips, UIGame5PlayerPoker player)
		{
			this.mPlayerId = player.GetMemberID();
			if (!base.transform.IsChildOf(this.mFather))
			{
				base.GetComponent<RectTransform>().SetParent(this.mFather);
			}
			if (this.mInitPos == Vector3.zero)
			{
				this.mInitPos = this.mRootImage.transform.position;
			}
			this.mRootImage.transform.position = this.mTargetTrans.position;
			this.mChipsText.text = NumberFormatter.Format(showChips);
			this.RefreshChipsTextSize();
			this.mRootImage.gameObject.SetActive(true);
			this.mRootImage.rectTransform.DOMove(this.mInitPos, 1.5f, false).SetEase(Ease.OutQuad).OnComplete(delegate
			{
				this.mRootImage.gameObject.SetActive(false);
				this.mRootImage.transform.position = this.mInitPos;
				if (player.GetMemberID() == this.mPlayerId)
				{
					player.SetValueText(addChips, false);
				}
			});
		}

		private void RefreshChipsTextSize()
		{
			// Width becomes the text's preferred width plus one unit; height is kept.
			this.mChipsText.GetComponent<RectTransform>().sizeDelta = new Vector2(this.mChipsText.preferredWidth + 1f, this.mChipsText.GetComponent<RectTransform>().sizeDelta.y);
		}

		private void Start()
		{
		}

		private void OnDestroy()
		{
			this.mTargetTrans = null;
			this.mRootImage = null;
			this.mChipsText = null;
		}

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
	}
}
