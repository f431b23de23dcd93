/*
 * Holds one button's look and its selected flag. ApplySelectedVisuals paints the mark, background
 * and label with one shared tint and sets the flag. ResetVisuals paints them white and clears the
 * flag, and PlayPressAnimation replays a press effect.
 */
using UnityEngine;

namespace Game5
{
	public class UIGame5UserBarItem : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.UI.Image mButtonImage;

		[SerializeField]
		private UnityEngine.UI.Text mButtonText;

		[SerializeField]
		private UnityEngine.UI.Image mMarkImage;

		[SerializeField]
		private Animator mAnimator;

		/// <summary>
		/// Kept only by ApplySelectedVisuals and ResetVisuals; the bar reads it to decide whether a
		/// click selects or clears the item.
		/// </summary>
		private bool mIsSelected;

		private void Start()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnDestroy()
		{
			mButtonImage = null;
			mButtonText = null;
			mMarkImage = null;
			mAnimator = null;
		}

		public void PlayPressAnimation()
		{
			if (mAnimator != null)
			{
				// Restarts the state from time 0 on layer 0, so quick repeated presses replay it
				// from the start.
				mAnimator.Play("ui_quan", 0, 0f);
			}
		}

		public void ApplySelectedVisuals()
		{
			mIsSelected = true;
			if (mMarkImage != null)
			{
				mMarkImage.color = new Color(253f / 255f, 222f / 255f, 15f / 255f, 1f);
			}
			if (mButtonImage != null)
			{
				mButtonImage.color = new Color(253f / 255f, 222f / 255f, 15f / 255f, 1f);
			}
			if (mButtonText != null)
			{
				mButtonText.color = new Color(253f / 255f, 222f / 255f, 15f / 255f, 1f);
			}
		}

		public bool GetSelectedFlag()
		{
			return mIsSelected;
		}

		public void ResetVisuals()
		{
			mIsSelected = false;
			if (mMarkImage != null)
			{
				mMarkImage.color = new Color(1f, 1f, 1f, 1f);
			}
			if (mButtonImage != null)
			{
				mButtonImage.color = new Color(1f, 1f, 1f, 1f);
			}
			if (mButtonText != null)
			{
				mButtonText.color = new Color(1f, 1f, 1f, 1f);
			}
			if (mAnimator != null)
			{
				// Makes the first child of the animator's object fully transparent, hiding what is
				// left of the press effect; this needs that child to exist and to carry an Image.
				mAnimator.gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
			}
		}
	}
}
