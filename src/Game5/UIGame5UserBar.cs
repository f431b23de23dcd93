/*
 * Drives a bar of action buttons whose items sit in one array indexed by action type, with the
 * chosen type kept in UIGame5Root.CurrentHighlightType so it outlives each redraw of the bar.
 * ShowActionButtons decides which items are visible for a given open type, adjusts the shared
 * choice to fit those items, redraws the highlight and slides the bar up into view. A click maps
 * the button's object name to its index and toggles that item's selection, writing the result back
 * to the shared choice. PlayHideAnimation slides the bar down, while HideBarAtOnce stops any
 * running slide and snaps the bar to the hidden spot.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game5
{
	public class UIGame5UserBar : MonoBehaviour
	{
		/// <summary>
		/// These three values are the ones ShowActionButtons checks for its type argument.
		/// </summary>
		public const int TYPE_OPEN_BET = 0;

		public const int TYPE_OPEN_CALL = 1;

		public const int TYPE_OPEN_ALLIN = 2;

		[SerializeField]
		private UIGame5UserBarItem[] mUserBarItemArray;

		[SerializeField]
		private UnityEngine.UI.Image mRootImage;

		/// <summary>
		/// Holds the most recent slide, either opening or closing, so HideBarAtOnce can kill it.
		/// </summary>
		private Tween mCloseTween;

		private void Start()
		{
		}

		private void OnEnable()
		{
			int i = 0;
			// Each enable adds the handler and each disable removes it, so one click never fires
			// twice after the object is re-enabled.
			while (i < mUserBarItemArray.Length)
			{
				if (mUserBarItemArray[i] != null)
				{
					EventTriggerListener.Get(mUserBarItemArray[i].gameObject).onClick += OnItemClick;
				}
				int num = i + 1;
				i = num;
			}
		}

		private void OnDisable()
		{
			int i = 0;
			while (i < mUserBarItemArray.Length)
			{
				if (mUserBarItemArray[i] != null)
				{
					EventTriggerListener.Get(mUserBarItemArray[i].gameObject).onClick -= OnItemClick;
				}
				int num = i + 1;
				i = num;
			}
		}

		private void OnDestroy()
		{
			mUserBarItemArray = null;
			mRootImage = null;
		}

		public void ShowPreSelection(DominoProto.SC_SUBS_PRE_SELECTION info)
		{
			int i = 0;
			while (i < mUserBarItemArray.Length)
			{
				if (mUserBarItemArray[i] != null)
				{
					mUserBarItemArray[i].ResetVisuals();
				}
				int num = i + 1;
				i = num;
			}
			int selectRes = info.selectRes;
			// Zero means nothing is preselected; any positive value is used as a slot index with
			// no bounds check.
			if (selectRes > 0)
			{
				mUserBarItemArray[selectRes].ApplySelectedVisuals();
			}
		}

		public void ShowActionButtons(int type)
		{
			int currentHighlightType = UIGame5Root.GetInstance().CurrentHighlightType;
			bool[] array = new bool[8];
			// Type 0 shows slots 1 to 4; type 1 shows 1, 4 and 5; type 2 shows only 1 and 6.
			if (type == 0)
			{
				array[1] = true;
				array[2] = true;
				array[3] = true;
				array[4] = true;
			}
			else if (type == 1)
			{
				array[1] = true;
				array[4] = true;
				array[5] = true;
				// A stored choice whose button is now hidden is moved to a visible one or cleared,
				// for example 2 becomes 1 and 3 becomes 0. The checks test the value read before
				// any change, so one remap never triggers another.
				if (currentHighlightType == 2)
				{
					UIGame5Root.GetInstance().CurrentHighlightType = 1;
				}
				if (currentHighlightType == 3)
				{
					UIGame5Root.GetInstance().CurrentHighlightType = 0;
				}
			}
			else if (type == 2)
			{
				array[1] = true;
				array[6] = true;
				if (currentHighlightType == 2)
				{
					UIGame5Root.GetInstance().CurrentHighlightType = 1;
				}
				if (currentHighlightType == 3)
				{
					UIGame5Root.GetInstance().CurrentHighlightType = 0;
				}
				// In type 2, a choice of 4 moves to 6 and a choice of 5 is cleared.
				if (currentHighlightType == 4)
				{
					UIGame5Root.GetInstance().CurrentHighlightType = 6;
				}
				if (currentHighlightType == 5)
				{
					UIGame5Root.GetInstance().CurrentHighlightType = 0;
				}
			}
			int i = 0;
			while (i < mUserBarItemArray.Length)
			{
				if (mUserBarItemArray[i] != null)
				{
					mUserBarItemArray[i].ResetVisuals();
				}
				int num = i + 1;
				i = num;
			}
			int num2 = 0;
			// This walks all eight flags, so a shorter item array throws here.
			while (num2 < array.Length)
			{
				if (mUserBarItemArray[num2] != null)
				{
					if (array[num2])
					{
						mUserBarItemArray[num2].gameObject.SetActive(true);
					}
					else
					{
						mUserBarItemArray[num2].gameObject.SetActive(false);
					}
				}
				int num3 = num2 + 1;
				num2 = num3;
			}
			// The highlight is applied after the reset above, so only the kept choice stays lit.
			if (UIGame5Root.GetInstance().CurrentHighlightType > 0)
			{
				mUserBarItemArray[UIGame5Root.GetInstance().CurrentHighlightType].ApplySelectedVisuals();
			}
			// Slides the root image to local y 0, which brings the bar into view.
			mCloseTween = mRootImage.rectTransform.DOLocalMoveY(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
				.OnComplete(OnOpenTween);
		}

		public void PlayHideAnimation()
		{
			mCloseTween = mRootImage.rectTransform.DOLocalMoveY(-110f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
				.OnComplete(OnCloseTween);
		}

		public void HideBarAtOnce()
		{
			if (mCloseTween != null)
			{
				mCloseTween.Kill();
				mCloseTween = null;
			}
			// Only y changes; x and z are kept from the current position.
			mRootImage.rectTransform.localPosition = new Vector3(mRootImage.rectTransform.localPosition.x, -110f, mRootImage.rectTransform.localPosition.z);
		}

		private void OnItemClick(GameObject aInfo, PointerEventData eventData)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			UIGame5UserBarItem component = aInfo.GetComponent<UIGame5UserBarItem>();
			if (component != null)
			{
				component.PlayPressAnimation();
			}
			string name = aInfo.name;
			int type = 0;
			// A name that matches none of these leaves type at 0, so slot 0 is the item toggled.
			if (name.Equals("FoldButton"))
			{
				type = 1;
			}
			else if (name.Equals("CheckFoldButton"))
			{
				type = 2;
			}
			else if (name.Equals("CheckButton"))
			{
				type = 3;
			}
			else if (name.Equals("CallAnyButton"))
			{
				type = 4;
			}
			else if (name.Equals("CallButton"))
			{
				type = 5;
			}
			else if (name.Equals("AllInButton"))
			{
				type = 6;
			}
			// Clears every other item from slot 1 up, so at most one item stays selected; slot 0
			// is skipped.
			int i = 1;
			while (i < mUserBarItemArray.Length)
			{
				if (i != type && mUserBarItemArray[i] != null)
				{
					mUserBarItemArray[i].ResetVisuals();
				}
				int num = i + 1;
				i = num;
			}
			if (type < mUserBarItemArray.Length)
			{
				// A second click on an item that is already selected clears it and sets the shared
				// choice to 0.
				if (mUserBarItemArray[type].GetSelectedFlag())
				{
					Debug.Log("UnSelcet:" + type);
					mUserBarItemArray[type].ResetVisuals();
					UIGame5Root.GetInstance().CurrentHighlightType = 0;
				}
				else
				{
					mUserBarItemArray[type].ApplySelectedVisuals();
					Debug.Log("Select:" + type);
					UIGame5Root.GetInstance().CurrentHighlightType = type;
				}
			}
		}

		public void ClearCallSelection()
		{
			// Clears the shared choice only while it is 5, the slot for CallButton.
			if (UIGame5Root.GetInstance().CurrentHighlightType == 5)
			{
				UIGame5Root.GetInstance().CurrentHighlightType = 0;
				mUserBarItemArray[5].ResetVisuals();
			}
		}

		private void OnCloseTween()
		{
			mCloseTween = null;
		}

		private static void OnOpenTween()
		{
		}
	}
}
