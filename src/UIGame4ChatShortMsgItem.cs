/*
 * A quick-phrase chat button. It shows the localized text for an item's id, and a click passes
 * that text to the parent chat page.
 */
using UnityEngine;
using UnityEngine.UI;
using FenbeNex;

public class UIGame4ChatShortMsgItem : MonoBehaviour
{
	[SerializeField]
	private Text mItemText;
	[SerializeField]
	private Button mItemButton;
	private ChatCommonItem mChatCommonItem;
	public UIGame4ChatPage mFather;

	public void SetData(ChatCommonItem item)
	{
		mChatCommonItem = item;
		// mLocID is cast straight to GeneralTextId to fetch the localized string.
		string text = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)mChatCommonItem.mLocID);
		mItemText.text = text;
	}

	private void OnItemClick()
	{
		if (mChatCommonItem != null && mFather != null)
		{
			// The shown (localized) text is sent, not the id.
			mFather.ClickLikeButton_v1(gameObject, mItemText.text);
		}
	}

	private void OnEnable()
	{
		mItemButton.onClick.AddListener(OnItemClick);
	}

	private void OnDisable()
	{
		mItemButton.onClick.RemoveListener(OnItemClick);
	}
}
