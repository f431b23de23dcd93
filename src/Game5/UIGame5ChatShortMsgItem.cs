/*
 * A preset chat message cell: SetItem or SetData stores a ChatCommonItem and shows its localized
 * text. A click hands the displayed text to the owning chat page.
 */
using FenbeNex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game5
{
	public class UIGame5ChatShortMsgItem : MonoBehaviour
	{
		private void OnDestroy()
		{
		}

		private void Start()
		{
		}

		public void SetItem(ChatCommonItem item)
		{
			this.mChatCommonItem = item;
			// mLocID is cast to GeneralTextId and resolved through the LocManager singleton; the
			// item must be non-null here.
			string text = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)this.mChatCommonItem.mLocID);
			this.mItemText.text = text;
		}

		private void OnItemClick()
		{
			// Clicks before any item is set, or with no page assigned, do nothing.
			if (this.mChatCommonItem != null && this.mFather != null)
			{
				this.mFather.ChatShortMsgClick(base.gameObject, this.mItemText.text);
			}
		}

		private void OnDisable()
		{
			this.mItemButton.onClick.RemoveListener(new UnityAction(this.OnItemClick));
		}

		public void SetData(ChatCommonItem item)
		{
			this.mChatCommonItem = item;
			string text = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)this.mChatCommonItem.mLocID);
			this.mItemText.text = text;
		}

		private void OnEnable()
		{
			// Each enable adds a listener; OnDisable removes it again, so one click fires once.
			this.mItemButton.onClick.AddListener(new UnityAction(this.OnItemClick));
		}

		[SerializeField]
		private Text mItemText;

		[SerializeField]
		private Button mItemButton;

		private ChatCommonItem mChatCommonItem;

		public UIGame5ChatPage mFather;
	}
}
