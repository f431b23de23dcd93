/*
 * Represents one emotion button in a chat page. Initialization picks the sprite whose name matches
 * the emoji entry, and a click reports this GameObject together with that name to
 * mFather.ClickedEmotion. The click listener is added in OnEnable and removed in OnDisable, and a
 * click while mFather is unset does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using FenbeNex;

namespace PointGame
{
    public class UIPointChatEmotionItem : MonoBehaviour
    {
        [SerializeField]
        Image mIconImage;
        [SerializeField]
        Button mItemButton;

        /// <summary>
        /// Set by whoever creates the item; while it is null, clicks are ignored.
        /// </summary>
        public UIPointChatPage mFather;

        List<Sprite> mEmotionLists = new List<Sprite>();
        private string mSpriteName;

        void OnDestroyInitMonoBehaviour()
        {
            mIconImage = null;
            mItemButton = null;
        }

        void Start()
        {
        }

        /// <summary>
        /// 重写OnDestroy方法释放资源
        /// </summary>
        void OnDestroy()
        {
            mIconImage = null;
            mItemButton = null;
        }

        public void InitInfo(ChatEmojItem chatEmotionItem, Sprite[] sprites)
        {
            string spriteName = chatEmotionItem.mEmojName;
            Sprite sprite = null;
            // Linear search for the first sprite with exactly the entry's name. If none matches,
            // the name is still stored so clicks report it, but the icon keeps whatever sprite it
            // already had.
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

        void GetClickSetData()
        {
            if (mFather != null)
            {
                mFather.ClickedEmotion(this.gameObject, mSpriteName);
            }
        }

        void OnEnable()
        {
            mItemButton.onClick.AddListener(GetClickSetData);
        }

        void OnDisable()
        {
            mItemButton.onClick.RemoveListener(GetClickSetData);
        }

        void OnItemClicked()
        {
            if (mFather != null)
            {
                mFather.ClickedEmotion(gameObject, mSpriteName);
            }
        }

        /// <summary>
        /// Same lookup as InitInfo written with foreach; the first exact name match wins.
        /// </summary>
        public void InitWithEmotion(ChatEmojItem emotionItem, Sprite[] spriteArray)
        {
            string emojName = emotionItem.mEmojName;
            Sprite found = null;
            foreach (Sprite candidate in spriteArray)
            {
                if (candidate.name == emojName)
                {
                    found = candidate;
                    break;
                }
            }
            mSpriteName = emojName;
            if (found != null)
            {
                mIconImage.sprite = found;
            }
        }

        void OnAddLis()
        {
            // Adds the same handler that OnEnable adds, so calling this while enabled registers
            // GetClickSetData twice.
            mItemButton.onClick.AddListener(GetClickSetData);
        }

        void OnAddClickLis()
        {
            mItemButton.onClick.AddListener(GetClickSetData);
        }

        void OnResetItem()
        {
        }
    }
}
