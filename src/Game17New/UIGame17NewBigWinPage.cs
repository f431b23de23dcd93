using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// The big-win page over the reels (the game's extra page 2): a spin's big win for a while, or
    /// the gamble's win until the gamble closes.
    /// </summary>
    internal sealed class UIGame17NewBigWinPage : MonoBehaviour
    {
        private const float SHOW_SECONDS = 3f;

        [SerializeField]
        private Text m_WinText;

        private static GameObject Open()
        {
            return UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 2);
        }

        private static void Close()
        {
            UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 2);
        }

        private void SetWin(long win)
        {
            if (m_WinText != null)
            {
                m_WinText.text = WelrovoUtils.CountByDot(win);
            }
        }

        private void CloseSelf()
        {
            Close();
        }

        /// <summary>
        /// Shows a spin's big win; the page closes itself after GetAniWaitTime.
        /// </summary>
        internal static void ShowBigWinFiveDragon(long win)
        {
            GameObject page = Open();
            if (page != null)
            {
                UIGame17NewBigWinPage bigWin = page.GetComponent<UIGame17NewBigWinPage>();
                bigWin.SetWin(win);
                bigWin.Invoke("CloseSelf", SHOW_SECONDS);
            }
        }

        /// <summary>
        /// What a show waits for the big-win page.
        /// </summary>
        internal static WaitForSeconds GetAniWaitTime()
        {
            return new WaitForSeconds(SHOW_SECONDS);
        }

        /// <summary>
        /// Shows the gamble's win until HideGambleBigWin.
        /// </summary>
        internal static void ShowGambleBigWin(long win)
        {
            GameObject page = Open();
            if (page != null)
            {
                page.GetComponent<UIGame17NewBigWinPage>().SetWin(win);
            }
        }

        internal static void HideGambleBigWin()
        {
            Close();
        }
    }
}
