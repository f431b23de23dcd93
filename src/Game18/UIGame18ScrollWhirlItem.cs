using UnityEngine;
using UnityEngine.UI;

namespace Game18
{
    /// <summary>
    /// One cell of a reel strip: its first child holds the symbol's image, and the item's own
    /// Image is the frame that flashes on a win.
    /// </summary>
    internal sealed class UIGame18ScrollWhirlItem : MonoBehaviour
    {
        [SerializeField] private Image m_IconImg;

        internal Sprite sprite
        {
            get { return m_IconImg.sprite; }
            set { m_IconImg.sprite = value; }
        }

        /// <summary>
        /// Shows the symbol again once the animation over its cell is over.
        /// </summary>
        internal void ShowIcon()
        {
            m_IconImg.enabled = true;
        }

        /// <summary>
        /// Hides the symbol while an animation plays over its cell.
        /// </summary>
        internal void HideIcon()
        {
            m_IconImg.enabled = false;
        }
    }
}
