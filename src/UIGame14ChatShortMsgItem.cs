using UnityEngine;
using UnityEngine.UI;
using FenbeNex;

/// <summary>
/// A short-phrase button of the Big2 chat page: shows the phrase in the player's language and sends
/// that text to the table when clicked.
/// </summary>
public class UIGame14ChatShortMsgItem : MonoBehaviour
{
	[SerializeField]
	private Text mItemText;

	[SerializeField]
	private Button mItemButton;

	private ChatCommonItem mChatCommonItem;

	public UIGame14ChatPage mFather;

	public void UpdateSelf(ChatCommonItem item)
	{
		mChatCommonItem = item;
		mItemText.text = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)item.mLocID);
	}

	private void OnItemClick()
	{
		if (mChatCommonItem != null && mFather != null)
		{
			mFather.ChatMeaninClick(gameObject, mItemText.text);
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
