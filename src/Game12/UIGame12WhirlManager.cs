using UnityEngine;

namespace Game12
{
    /// <summary>
    /// Keeps the screen layout of a number game's loading screen.
    /// </summary>
    public class UIGame12WhirlManager : MonoBehaviour
    {
        private ScreenType mScreenType;

        /// <summary>
        /// Changes to the layout and tells whether it was another one before.
        /// </summary>
        internal bool ChangeScreenType(ScreenType screenType)
        {
            if (screenType == mScreenType)
            {
                return false;
            }
            SetScreenType(screenType);
            return true;
        }

        internal void SetScreenType(ScreenType screenType)
        {
            mScreenType = screenType;
        }
    }
}
