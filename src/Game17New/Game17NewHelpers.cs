using DG.Tweening;
using UnityEngine;

namespace Game17New
{
    /// <summary>
    /// The log lines of the new five-dragon slot: the step a line tells of, then the text.
    /// </summary>
    internal static class DragonTigerUtility
    {
        internal static string Format(int step, string text)
        {
            return "[Game17New " + step + "] " + text;
        }
    }

    /// <summary>
    /// The tweens the game's menus play.
    /// </summary>
    internal static class UIGame17NewTweenExtensions
    {
        /// <summary>
        /// Scales the menu from one scale to the other in the time given.
        /// </summary>
        internal static Tweener PlayDotweenTransAni(this RectTransform target, Vector3 from, Vector3 to, float time)
        {
            target.localScale = from;
            return target.DOScale(to, time);
        }
    }

    /// <summary>
    /// The canvas of the notices shown over the game; its flying notice is the line of news that
    /// crosses the screen, which the free game hides while its spins run.
    /// </summary>
    internal sealed class CanvasModule : RenteZo<CanvasModule>
    {
        [SerializeField]
        private FlyingNotice m_FlyingNotice;

        internal FlyingNotice getFlyingNotice()
        {
            return m_FlyingNotice;
        }
    }

    internal sealed class FlyingNotice : MonoBehaviour
    {
        internal void setVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }
    }
}
