/*
 * Shows a rules page that lists payout odds in a horizontal and a vertical layout, each with its
 * own close button and array of odds labels. Callers pass GameOddsUnit arrays to SetOdds or
 * ApplyOdds; each unit's type picks the label index, the horizontal label gets a localized format
 * string filled with 3 and the unit's odds, and the vertical label copies that text. If anything
 * throws while filling, every non-null label in both arrays shows "-1". OnEnable wires both close
 * buttons and the whirl change event, and OnDisable clears the buttons' click listeners. A close
 * click plays a click sound and asks UIGame20Root to close the page.
 */
using UnityEngine;
using SuperDragonDeluxeProto;
using UnityEngine.UI;

namespace Game20
{
    internal sealed class UIGame20RulePage : MonoBehaviour
    {
        #region Horizontal
        [Header ("Horizontal")]
        [SerializeField]
        Button m_RuleCloseButton;

        /// <summary>
        /// The odds methods use a unit's type directly as the index into this array, so a type
        /// outside its bounds throws and sends them to the fallback that writes "-1".
        /// </summary>
        [Tooltip ("It's index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        Text[] m_OddsText;
        #endregion

        #region Vertical
        [Header ("Vertical")]
        [SerializeField]
        Button m_RuleCloseButtonV;

        [Tooltip ("It's index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        Text[] m_OddsTextV;
        #endregion

        #region Special
        [Header ("Special")]
        [SerializeField]
        UIWhirlScp m_whirlScp;
        #endregion

        private void RegisterListeners()
        {
            //Horizontal
            if (m_RuleCloseButton != null)
            {
                // The listener is a lambda, so it can't be removed by reference;
                // RemoveAllListeners is the way it gets cleared.
                m_RuleCloseButton.onClick.AddListener (() => OnCloseClicked ());
            }

            //Vertical
            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.AddListener (() => OnCloseClicked ());

            }

            //Special
            if (m_whirlScp != null)
            {
                m_whirlScp.onWhirlChange += OnWhirlChanged;
            }

        }

        internal void SetOdds (GameOddsUnit[] oddsUnits)
        {
            try
            {
                // For example, a unit with type 2 and odds 50 sets m_OddsText[2] to this format
                // applied to 3 and 50, and m_OddsTextV[2] then gets the same string.
                string stringOdds = RenteZo<LocManager>.GetInstance ().GetText (SDDeluxeTextId.KEY_GAME20_RULE_ODDS);
                for (int index = 0; index < oddsUnits.Length; index++)
                {
                    if (m_OddsText[oddsUnits[index].type] != null)
                    {
                        m_OddsText[oddsUnits[index].type].text = string.Format (stringOdds, 3, oddsUnits[index].odds);
                    }

                    if (m_OddsTextV[oddsUnits[index].type] != null)
                    {
                        // The vertical label reads the horizontal one, so when m_OddsText[type] is
                        // null this throws and control goes to the catch.
                        m_OddsTextV[oddsUnits[index].type].text = m_OddsText[oddsUnits[index].type].text;
                    }
                }
            }
            catch
            {
                // The catch also runs when oddsUnits or either array is null, which is why each
                // array is null-checked before it is reset.
                if (m_OddsText != null)
                {
                    for (int index = 0; index < m_OddsText.Length; index++)
                    {
                        if (m_OddsText[index] != null)
                        {
                            m_OddsText[index].text = "-1";
                        }
                    }
                }

                if (m_OddsTextV != null)
                {
                    for (int index = 0; index < m_OddsTextV.Length; index++)
                    {
                        if (m_OddsTextV[index] != null)
                        {
                            m_OddsTextV[index].text = "-1";
                        }
                    }
                }
            }
        }

        internal void ApplyOdds (GameOddsUnit[] units)
        {
            try
            {
                string format = RenteZo<LocManager>.GetInstance ().GetText (SDDeluxeTextId.KEY_GAME20_RULE_ODDS);
                for (int unitIndex = 0; unitIndex < units.Length; unitIndex++)
                {
                    // winType indexes both label arrays, so both must be laid out in the same
                    // order.
                    int winType = units[unitIndex].type;

                    if (m_OddsText[winType] != null)
                    {
                        m_OddsText[winType].text = string.Format (format, 3, units[unitIndex].odds);
                    }

                    if (m_OddsTextV[winType] != null)
                    {
                        m_OddsTextV[winType].text = m_OddsText[winType].text;
                    }
                }
            }
            catch
            {
                // Any failure, including a bad index partway through, overwrites labels already
                // filled, so the page shows "-1" throughout.
                if (m_OddsText != null)
                {
                    for (int textIndex = 0; textIndex < m_OddsText.Length; textIndex++)
                    {
                        if (m_OddsText[textIndex] != null)
                        {
                            m_OddsText[textIndex].text = "-1";
                        }
                    }
                }

                if (m_OddsTextV != null)
                {
                    for (int textIndexV = 0; textIndexV < m_OddsTextV.Length; textIndexV++)
                    {
                        if (m_OddsTextV[textIndexV] != null)
                        {
                            m_OddsTextV[textIndexV].text = "-1";
                        }
                    }
                }
            }
        }
		
        private void OnWhirlSelected (UIWhirlScp.DisplayDirection item)
        {
            
        }
		
		// On click of close button of rule
        private void OnRuleCloseClicked ()
        {
            // The clip name is looked up by id through LocManager before SoundManager plays it as
            // a sound effect.
            RenteZo<SoundManager>.GetInstance ().Play_SE (RenteZo<LocManager>.GetInstance ().GetSoundName (SDDeluxeSoundId.SDDELUXE_CLICK));
            UIGame20Root.Instance.onClickCloseGameRulePage();
        }

		// On click of close button of rule
        private void OnCloseClicked ()
        {
            RenteZo<SoundManager>.GetInstance ().Play_SE (RenteZo<LocManager>.GetInstance ().GetSoundName (SDDeluxeSoundId.SDDELUXE_CLICK));
            UIGame20Root.Instance.onClickCloseGameRulePage();
        }

		// Remove listeners for the horizontal close button
        private void RemoveListeners ()
        {
            // Only the horizontal button is cleared here; OnDisable clears both.
            if (m_RuleCloseButton != null)
            {
                m_RuleCloseButton.onClick.RemoveAllListeners ();
            }
        }

		// On enable, register button listeners and list delegates
        private void OnEnable()
        {
            if (m_RuleCloseButton != null)
            {
                // OnEnable adds listeners each time the object is enabled; OnDisable's
                // RemoveAllListeners keeps repeated enable cycles from stacking duplicate close
                // handlers.
                m_RuleCloseButton.onClick.AddListener (() => OnCloseClicked ());
            }

            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.AddListener (() => OnCloseClicked ());

            }

            if (m_whirlScp != null)
            {
                // The whirl handler receives the new display direction each time onWhirlChange
                // fires.
                m_whirlScp.onWhirlChange += OnWhirlChanged;
            }
        }
        private void OnWhirlChanged (UIWhirlScp.DisplayDirection item)
        {

        }

		// Remove listeners for the close buttons
        private void OnDisable()
        {
            // RemoveAllListeners drops listeners added from script; listeners set up in the
            // Inspector are not affected.
            if (m_RuleCloseButton != null)
            {
                m_RuleCloseButton.onClick.RemoveAllListeners ();
            }

            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.RemoveAllListeners ();
            }
        }

    }
}
