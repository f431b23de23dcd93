/*
 * A chat emoji cell: UpdateSelf or UpdateSelfAlt finds the sprite whose name equals the emoji's
 * name, shows it and keeps that name, while OnEnable and OnDisable attach and detach the button's
 * click handler so a click passes this object and the name to mFather.
 */
using System.Collections.Generic;
using FenbeNex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame14ChatEmotionItem : MonoBehaviour
{
	// Fields
	[SerializeField]
	private Image mIconImage;

	[SerializeField]
	private Button mItemButton;

	/// <summary>
	/// Left null, clicks do nothing.
	/// </summary>
	public UIGame14ChatPage mFather;

	private string mSpriteName;

	private List<Sprite> mEmotionLists = new List<Sprite>();

	// Methods

	private void Start()
	{

	}

	private void OnItemClicked()
	{
		if (this.mFather != null)
		{
			this.mFather.ChatEmotionClick(base.gameObject, this.mSpriteName);
		}
	}

	public void UpdateSelf(ChatEmojItem emoji, Sprite[] sprites)
	{
		string text = emoji.mEmojName;
		Sprite sprite = null;
		for (int i = 0; i < sprites.Length; i++)
		{
			// The first sprite with a matching name wins.
			if (sprites[i].name == text)
			{
				sprite = sprites[i];
				break;
			}
		}
		// The name is kept even with no match, and the image then keeps its earlier sprite.
		this.mSpriteName = text;
		if (sprite != null)
		{
			this.mIconImage.sprite = sprite;
		}
	}

	private void OnDestroy()
	{
		this.mIconImage = null;
		this.mItemButton = null;
	}

	private void OnDisable()
	{
		// Removal works with a fresh delegate because delegates with the same target and method
		// compare equal.
		this.mItemButton.onClick.RemoveListener(new UnityAction(this.OnItemClicked));
	}

	private void OnEnable()
	{
		this.mItemButton.onClick.AddListener(new UnityAction(this.OnItemClicked));
	}

	public void UpdateSelfAlt(ChatEmojItem emoji, Sprite[] sprites)
	{
		string text = emoji.mEmojName;
		Sprite sprite = null;
		for (int i = 0; i < sprites.Length; i++)
		{
			if (sprites[i].name == text)
			{
				sprite = sprites[i];
				break;
			}
		}
		this.mSpriteName = text;
		if (sprite != null)
		{
			this.mIconImage.sprite = sprite;
		}
	}
}
