/*
 * One emoji cell of a chat page: it finds its sprite by name and remembers that name. On a button
 * click it passes its GameObject and the name to the owning UIGame5ChatPage.
 */
using FenbeNex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game5
{
	public class UIGame5ChatEmotionItem : MonoBehaviour
	{
		private void Start()
		{
		}

		private void OnDisable()
		{
			this.mItemButton.onClick.RemoveListener(new UnityAction(this.OnItemClick));
		}

		public void SetEmotion(ChatEmojItem item, Sprite[] sprites)
		{
			string mEmojName = item.mEmojName;
			Sprite sprite = null;
			// Linear search for the first sprite whose name equals the item's name. With no match,
			// the name is still stored and the Image keeps its previous sprite.
			for (int i = 0; i < sprites.Length; i++)
			{
				if (sprites[i].name == mEmojName)
				{
					sprite = sprites[i];
					break;
				}
			}
			this.mSpriteName = mEmojName;
			if (sprite != null)
			{
				this.mIconImage.sprite = sprite;
			}
		}

		/// <summary>
		/// Same lookup and assignment as SetEmotion.
		/// </summary>
		public void InitEmotion(ChatEmojItem item, Sprite[] sprites)
		{
			string mEmojName = item.mEmojName;
			Sprite sprite = null;
			for (int i = 0; i < sprites.Length; i++)
			{
				if (sprites[i].name == mEmojName)
				{
					sprite = sprites[i];
					break;
				}
			}
			this.mSpriteName = mEmojName;
			if (sprite != null)
			{
				this.mIconImage.sprite = sprite;
			}
		}

		private void OnEnable()
		{
			// Paired with the removal in OnDisable; a new UnityAction over the same method
			// compares equal, so that removal finds this listener.
			this.mItemButton.onClick.AddListener(new UnityAction(this.OnItemClick));
		}

		private void OnItemClick()
		{
			if (this.mFather != null)
			{
				this.mFather.ChatEmotionClick(base.gameObject, this.mSpriteName);
			}
		}

		private void OnDestroy()
		{
			this.mIconImage = null;
			this.mItemButton = null;
		}

		[SerializeField]
		private Image mIconImage;

		[SerializeField]
		private Button mItemButton;

		public UIGame5ChatPage mFather;

		private List<Sprite> mEmotionLists = new List<Sprite>();

		private string mSpriteName;
	}
}
