using UnityEngine;

namespace Game13
{
    /// <summary>
    /// The rules panel of the sicbo table.
    /// </summary>
    public class UIGame13DataRule : MonoBehaviour
    {
        /// <summary>
        /// Shows the rules, or hides them when they already show; answers whether they show now.
        /// </summary>
        internal bool IsShow(bool isVertical)
        {
            gameObject.SetActive(!gameObject.activeSelf);
            return gameObject.activeSelf;
        }

        internal void IsHideDatarule()
        {
            gameObject.SetActive(false);
        }
    }
}
