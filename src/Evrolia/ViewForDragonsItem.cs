/*
 * Drives one item in a carousel-like row of views. Init records the item's index and its starting
 * anchored position. Clicks report that index through the stored callback. UpdateTransform, called
 * repeatedly with the selected index, eases the item back toward its recorded position and turns
 * it a few degrees on Y toward the selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evrolia
{
	internal sealed class ViewForDragonsItem : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
	{
		private ClickCallback mClickCallback;
		private int mIndex;
		private RectTransform mRectTransform;
		public bool IsChangeQuaternion = true;
		private Vector2 mOriginalPos = Vector2.zero;
		private float mLerpSpeed = 4f;

		internal void Init(int index, ClickCallback callback)
		{
			mClickCallback = callback;
			mIndex = index;
			mRectTransform = GetComponent<RectTransform>();
			mOriginalPos = mRectTransform.anchoredPosition;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// The callback fires only when the pressed object's name equals this object's name and
			// a callback was given in Init.
			if (eventData.pointerPress.name.CompareTo(gameObject.name) == 0 && mClickCallback != null)
			{
				mClickCallback(mIndex);
			}
		}

		internal void UpdateTransform(int selectedIndex, float value)
		{
			float depth = Mathf.Abs(selectedIndex - mIndex) > 1 ? -50 : 0;
			// Items with a lower index than the selection turn -8 degrees and higher ones 8; for
			// example, selected 3 and index 1 gives -8.
			float angle = selectedIndex != mIndex ? (selectedIndex > mIndex ? -8 : 8) : 0;
			if (!IsChangeQuaternion)
			{
				depth = 0f;
				angle = 0f;
			}
			// Each call covers a fraction speed*deltaTime of the remaining distance, for example
			// 4*0.016 = 0.064, so the motion slows near the target and needs calls every frame.
			Vector2 position = Vector2.Lerp(mRectTransform.anchoredPosition, new Vector3(mOriginalPos.x, mOriginalPos.y, depth), mLerpSpeed * Time.deltaTime);
			Quaternion rotation = Quaternion.Lerp(mRectTransform.localRotation, Quaternion.Euler(0f, angle, 0f), mLerpSpeed * Time.deltaTime);
			mRectTransform.anchoredPosition = position;
			mRectTransform.localRotation = rotation;
		}

		internal delegate void ClickCallback(int index);
	}
}
