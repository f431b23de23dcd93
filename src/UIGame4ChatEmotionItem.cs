/*
 * A chat emoticon button. SetData picks its icon from a sprite array by name. A click sends that
 * name to the parent chat page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using FenbeNex;

public class UIGame4ChatEmotionItem : MonoBehaviour
{
	[SerializeField]
	private Image mIconImage;
	[SerializeField]
	private Button mItemButton;
	public UIGame4ChatPage mFather;
	private string mSpriteName;
	private List<Sprite> mEmotionLists = new List<Sprite>();

	private void OnItemClick()
	{
		if (mFather != null)
		{
			mFather.ClickLikeButton(gameObject, mSpriteName);
		}
	}

	private void OnEnable()
	{
		// The listener is added on enable and removed on disable, so re-enabling never stacks
		// duplicate handlers.
		mItemButton.onClick.AddListener(OnItemClick);
	}

	private void OnDisable()
	{
		mItemButton.onClick.RemoveListener(OnItemClick);
	}

	private void OnDestroy()
	{
		mIconImage = null;
		mItemButton = null;
	}

	public void SetData(ChatEmojItem item, Sprite[] sprites)
	{
		string spriteName = item.mEmojName;
		Sprite sprite = null;
		// This is a linear search by sprite name. If nothing matches, the old icon stays, but the
		// new name is still stored.
		for (int i = 0; i < sprites.Length; i++)
		{
			if (sprites[i].name == spriteName)
			{
				sprite = sprites[i];
				break;
			}
		}
		mSpriteName = spriteName;
		if (sprite != null)
		{
			mIconImage.sprite = sprite;
		}
	}
}
