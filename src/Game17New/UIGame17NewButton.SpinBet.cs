using UnityEngine;

namespace Game17New
{
    /// <summary>
    /// The buttons' piece the root calls and that was missing.
    /// </summary>
    internal sealed partial class UIGame17NewButton : MonoBehaviour
    {
        /// <summary>
        /// Lets the spin buttons take clicks, or not.
        /// </summary>
        internal void setSpinButtonEnable(bool enable)
        {
            m_SpinButtonH.enabled = enable;
            m_SpinButtonV.enabled = enable;
        }

        /// <summary>
        /// Asks for the highest bet of the bet list.
        /// </summary>
        internal void _playMaxBet()
        {
            if (_BetMenuButtonsH != null && _BetMenuButtonsH.Length > 0)
            {
                UIGame17NewRoot.Instance.SendChangeBet(_BetMenuButtonsH.Length - 1);
            }
        }
    }
}
