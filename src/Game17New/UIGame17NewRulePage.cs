/*
 * Drives a rule window that exists in a horizontal and a vertical layout at once. Each time the
 * object is enabled, it wires both close buttons to a handler that plays a click sound and asks
 * the UIGame17NewRoot singleton to close the rule window. It destroys both gamble pages when the
 * root reports gambling closed, starts both ViewForDragons at index 0, and subscribes to the whirl
 * panel's orientation change so the layout being shown copies the other layout's current index.
 * OnDisable clears the close buttons' click listeners again. UIGame17NewRoot.Instance must exist
 * before this object is enabled.
 */
using Evrolia;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    using SoundEffect = FiveDragonNewSoundId;
    public sealed class UIGame17NewRulePage : MonoBehaviour
    {
        [Header("Horizontal")] [SerializeField]
        private Button m_RuleCloseButton;

        /// <summary>
        /// Horizontal view; it is read with GetShowIndex and written with ForceUpdate when the
        /// orientation changes.
        /// </summary>
        [SerializeField] private ViewForDragons m_ViewForDragon;
        /// <summary>
        /// Kept only while the root's IsGambleOpen is true; otherwise it is destroyed and this
        /// field is set to null on enable.
        /// </summary>
        [SerializeField] private GameObject m_GamblePage;

        [Header("Vertical")] [SerializeField] private Button m_RuleCloseButtonV;
        [SerializeField] private ViewForDragons m_ViewForDragonV;
        [SerializeField] private GameObject m_GamblePageV;
        /// <summary>
        /// Optional source of the onWhirlChange event; when it is unassigned, the two layouts are
        /// never synced.
        /// </summary>
        [Header("Special")] [SerializeField] private UIWhirlScp m_whirlScp;

        /// <summary>
        /// Same index copy as OnWhirlPanelChanged; the subscriptions made in this class register
        /// OnWhirlPanelChanged, not this method.
        /// </summary>
        private void OnWhirlPanelChangedAlt(UIWhirlScp.DisplayDirection orientation)
        {
            if (orientation == UIWhirlScp.DisplayDirection.Horizontal)
            {
                this.m_ViewForDragon.ForceUpdate(this.m_ViewForDragonV.GetShowIndex());
            }
            else
            {
                if (orientation != UIWhirlScp.DisplayDirection.Vertical)
                    return;
                this.m_ViewForDragonV.ForceUpdate(this.m_ViewForDragon.GetShowIndex());
            }
        }

        /// <summary>
        /// Removes every click listener on the horizontal close button, including listeners added
        /// by other code; the vertical button is left as it is.
        /// </summary>
        private void RemoveCloseListeners()
        {
            if (!((Object) this.m_RuleCloseButton != (Object) null))
                return;
            this.m_RuleCloseButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Both close buttons use this handler. It plays the click sound before calling eventCloseRuleWindow on the
        /// root.
        /// </summary>
        private void OnRuleCloseClicked()
        {
            // The sound request goes out before the close call, so it is issued even if closing
            // the window disables this page.
            SoundManager.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CLICK);
            UIGame17NewRoot.Instance.eventCloseRuleWindow();
        }

        /// <summary>
        /// Same sound and close call as OnRuleCloseClicked.
        /// </summary>
        private void OnRuleCloseClickedAlt()
        {
            SoundManager.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CLICK);
            UIGame17NewRoot.Instance.eventCloseRuleWindow();
        }

        /// <summary>
        /// Runs the same steps as OnEnable; each call adds one more close listener per button and
        /// one more onWhirlChange subscription.
        /// </summary>
        private void InitPage()
        {
            if ((Object) this.m_RuleCloseButton != (Object) null)
                this.m_RuleCloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
            if ((Object) this.m_RuleCloseButtonV != (Object) null)
                this.m_RuleCloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
            // The empty branch keeps both gamble pages when gambling is open.
            if (UIGame17NewRoot.Instance.IsGambleOpen())
            {
            }
            else
            {
                if ((Object) this.m_GamblePage != (Object) null)
                    Object.DestroyImmediate((Object) this.m_GamblePage);
                if ((Object) this.m_GamblePageV != (Object) null)
                    Object.DestroyImmediate((Object) this.m_GamblePageV);
                this.m_GamblePage = (GameObject) null;
                this.m_GamblePageV = (GameObject) null;
            }

            if ((Object) this.m_ViewForDragon != (Object) null)
            {
                this.m_ViewForDragon.MyStart();
                this.m_ViewForDragon.ForceUpdate(0);
            }

            if ((Object) this.m_ViewForDragonV != (Object) null)
            {
                this.m_ViewForDragonV.MyStart();
                this.m_ViewForDragonV.ForceUpdate(0);
            }

            if (!((Object) this.m_whirlScp != (Object) null))
                return;
            // Subscribing last means a missing whirl script skips only this step.
            this.m_whirlScp.onWhirlChange += new UIWhirlScp.ChangeEvent(this.OnWhirlPanelChanged);
        }

        /// <summary>
        /// Listeners are added on every enable and removed in OnDisable, so one enable and disable
        /// cycle leaves no close handler behind.
        /// </summary>
        private void OnEnable()
        {
            if ((Object) this.m_RuleCloseButton != (Object) null)
                this.m_RuleCloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
            if ((Object) this.m_RuleCloseButtonV != (Object) null)
                this.m_RuleCloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
            // When IsGambleOpen on the root is false, both gamble pages are destroyed at once and their
            // fields are set to null. Later null checks then skip them.
            if (UIGame17NewRoot.Instance.IsGambleOpen())
            {
            }
            else
            {
                if ((Object) this.m_GamblePage != (Object) null)
                    Object.DestroyImmediate((Object) this.m_GamblePage);
                if ((Object) this.m_GamblePageV != (Object) null)
                    Object.DestroyImmediate((Object) this.m_GamblePageV);
                this.m_GamblePage = (GameObject) null;
                this.m_GamblePageV = (GameObject) null;
            }

            // MyStart runs before ForceUpdate(0) on each view, so both layouts open on the same value.
            if ((Object) this.m_ViewForDragon != (Object) null)
            {
                this.m_ViewForDragon.MyStart();
                this.m_ViewForDragon.ForceUpdate(0);
            }

            if ((Object) this.m_ViewForDragonV != (Object) null)
            {
                this.m_ViewForDragonV.MyStart();
                this.m_ViewForDragonV.ForceUpdate(0);
            }

            // The early return skips only the subscription, because it is the last step.
            if (!((Object) this.m_whirlScp != (Object) null))
                return;
            this.m_whirlScp.onWhirlChange += new UIWhirlScp.ChangeEvent(this.OnWhirlPanelChanged);
        }

        /// <summary>
        /// Horizontal copies the vertical view's GetShowIndex value into the horizontal view, and Vertical
        /// does the reverse. Any other orientation leaves both views untouched. Both views must be
        /// assigned, because neither is null-checked here.
        /// </summary>
        private void OnWhirlPanelChanged(UIWhirlScp.DisplayDirection orientation)
        {
            if (orientation == UIWhirlScp.DisplayDirection.Horizontal)
            {
                // For example, if the vertical view shows index 3 when the panel turns horizontal,
                // the horizontal view is forced to 3.
                this.m_ViewForDragon.ForceUpdate(this.m_ViewForDragonV.GetShowIndex());
            }
            else
            {
                if (orientation != UIWhirlScp.DisplayDirection.Vertical)
                    return;
                this.m_ViewForDragonV.ForceUpdate(this.m_ViewForDragon.GetShowIndex());
            }
        }

        /// <summary>
        /// RemoveAllListeners clears every listener on both buttons, not only OnRuleCloseClicked.
        /// </summary>
        private void OnDisable()
        {
            if ((Object) this.m_RuleCloseButton != (Object) null)
                this.m_RuleCloseButton.onClick.RemoveAllListeners();
            if ((Object) this.m_RuleCloseButtonV != (Object) null)
                this.m_RuleCloseButtonV.onClick.RemoveAllListeners();
        }
    }
}
