/*
 * Builds and drives the control bar of a slot-style game screen: it wires UI buttons to click
 * handlers, keeps the spin, auto and bet controls in step with the auto-play state, and fills a
 * bet menu from an array of bet values. MyStart or MyInit registers the listeners once, OnDestroy
 * removes them, and the handlers in between mostly play a click sound and forward the request to
 * UIGame17Root. State pushed from outside comes in through UpdateAutoState or SetAutoState, which
 * redraw the spin button and the auto buttons together. The bet menu is rebuilt by BuildBetMenu or
 * CreateBetMenu, which clear the old entries under m_BetMenuRoot before instantiating new ones.
 * Many public methods come in identical pairs under two names, so either name gives the same
 * result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace Evrolia
{
    /// <summary>
    /// Drives the button bar of this game screen. Every click handler hands the action to
    /// UIGame17Root.Instance() and most play a click sound first. Serialized references may be left
    /// empty: setup, teardown and the show/hide helpers skip null fields. The spin button, auto
    /// buttons and music button are not null-checked in every path.
    /// </summary>
    internal sealed class UIGame17Button : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Button m_LeaveButton;

        [SerializeField]
        private UnityEngine.UI.Button m_MusicButton;

        [SerializeField]
        private UnityEngine.UI.Button m_BankButton;

        [SerializeField]
        private UnityEngine.UI.Button m_RefreshButton;

        [Header("Main Game")]
        [SerializeField]
        private UnityEngine.UI.Button m_GambleButton;

        [SerializeField]
        private UnityEngine.UI.Button m_BetAddButton;

        [SerializeField]
        private UnityEngine.UI.Button m_BetCutButton;

        [SerializeField]
        private UnityEngine.UI.Button m_BetMenuButton;

        [SerializeField]
        private UnityEngine.UI.Button m_AutoButton;

        [SerializeField]
        private UnityEngine.UI.Button m_Auto50Button;

        [SerializeField]
        private UnityEngine.UI.Button m_Auto100Button;

        [SerializeField]
        private UnityEngine.UI.Button m_Auto200Button;

        [SerializeField]
        private UnityEngine.UI.Button m_Auto500Button;

        [SerializeField]
        private UnityEngine.UI.Button m_AutoStartButton;

        [SerializeField]
        private UnityEngine.UI.Button m_AutoStopButton;

        [SerializeField]
        private UnityEngine.UI.Button m_SpinButton;

        [SerializeField]
        private UnityEngine.UI.Button m_FreeGameButton;

        /// <summary>
        /// Parent for the instantiated bet entries; ClearBetMenu destroys every active Button found
        /// under it, so other buttons placed here would be removed too.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuRoot;

        /// <summary>
        /// Template cloned once per bet value; it needs a Button and a Text somewhere in its
        /// hierarchy for the entry to get a label and a click listener.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuButtonPrefab;

        [Header("Auto")]
        [SerializeField]
        private GameObject m_AutoRootGo;

        [Header("Bet")]
        [SerializeField]
        private GameObject m_BetRootGo;

        [Header("Rule")]
        [SerializeField]
        private UnityEngine.UI.Button m_RuleOpenButton;

        [Header("Special")]
        [SerializeField]
        private UnityEngine.UI.Button m_SpecialForSkipAniButton;

        /// <summary>
        /// Rotation tween on the spin button's auto icon, kept so the next SetSpinButton call can
        /// finish and drop it before starting another.
        /// </summary>
        private Tweener _spinTurnTW;

        /// <summary>
        /// Bet menu buttons indexed by their position in the bets array; null after ClearBetMenu,
        /// and an entry stays null when a clone has no Button.
        /// </summary>
        private UnityEngine.UI.Button[] _BetMenuButtons;

        /// <summary>
        /// Redraws the spin button for the current auto state: the description text when no auto
        /// count is left, the remaining count and auto icon otherwise, plus the gray mask and an
        /// optional icon spin.
        /// </summary>
        private void SetSpinButton(bool isAuto, int autoCount, bool rotate)
        {
            try
            {
                // Kill(true) completes the old tween before killing it, so the icon is left at its
                // end pose instead of mid-rotation.
                if (_spinTurnTW != null)
                {
                    _spinTurnTW.Kill(true);
                    _spinTurnTW = null;
                }

                // A count of exactly zero forces manual mode; a negative count keeps the passed
                // flag but still shows the description text, since the visibility checks use <= 0
                // and > 0.
                if (autoCount == 0)
                {
                    isAuto = false;
                }

                // With autoCount 50 this hides text_des, shows text_auto reading "50" and shows
                // icon_auto; with 0 only text_des stays visible.
                m_SpinButton.transform.Find("text_des").gameObject.SetActive(autoCount <= 0);
                m_SpinButton.transform.Find("text_auto").gameObject.SetActive(autoCount > 0);
                m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(autoCount > 0);
                m_SpinButton.transform.Find("text_auto").GetComponent<UnityEngine.UI.Text>().text = autoCount.ToString();
                // The button is grayed either during auto play or when the root forbids setting
                // changes, so a manual spin can still be grayed while the root is busy.
                if (isAuto || !UIGame17Root.Instance().CanChangeSetting())
                {
                    GraySpinButton();
                }
                else
                {
                    ResetSpinButton();
                }

                // Turning the component off during auto play blocks clicks on top of the gray
                // mask, and it is switched back on as soon as a call arrives with isAuto false.
                m_SpinButton.enabled = !isAuto;
                if (rotate)
                {
                    // The returned tweener is stored so a later call can stop it; without rotate
                    // the icon stays still.
                    _spinTurnTW = UiAnimationHelpers.SpinRectTransform(m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>(), null);
                }
            }
            catch (Exception e)
            {
                // Any missing child such as text_des or icon_auto, or a missing spin button, ends
                // up here and is only logged, so later steps in the try block are skipped.
                Debug.LogError("set spain button error! " + e.Message);
            }
        }

        /// <summary>
        /// Registers every click handler on the buttons that are assigned and sets their first
        /// visible state. It is the same as MyInit, so only one of them should run, and only once:
        /// each run adds the listeners again and a click would then fire its handler again.
        /// </summary>
        internal void MyStart()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }

            if (m_MusicButton != null)
            {
                // The mute image shows whenever isBGMPlaying() is false, the same mapping OnMusic uses when
                // it toggles.
                SetMuteImage(!RenteZo<SoundManager>.GetInstance().isBGMPlaying());
                m_MusicButton.onClick.AddListener(OnMusic);
            }

            if (m_BankButton != null)
            {
                // Both login checks write the same active flag, and the second SetActive call sets
                // the state left on screen.
                m_BankButton.gameObject.SetActive(RenteZo<LoginManager>.GetInstance().IsShowCashier());
                m_BankButton.gameObject.SetActive(!RenteZo<LoginManager>.GetInstance().IsShowChips());
                m_BankButton.onClick.AddListener(OnOpenWebPage);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefresh);
            }

            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.AddListener(OnLeave);
            }

            if (m_GambleButton != null)
            {
                m_GambleButton.onClick.AddListener(OnGamble);
            }

            if (m_BetAddButton != null)
            {
                // The step is fixed in a lambda, which leaves no handle for RemoveListener;
                // OnDestroy therefore clears these buttons with RemoveAllListeners.
                m_BetAddButton.onClick.AddListener(delegate
                {
                    OnBetValue(1);
                });
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.AddListener(delegate
                {
                    OnBetValue(-1);
                });
            }

            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.AddListener(OnBetMenu);
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.AddListener(OnSpin);
            }

            if (m_FreeGameButton != null)
            {
                m_FreeGameButton.onClick.AddListener(OnFreeGame);
            }

            if (m_AutoButton != null)
            {
                m_AutoButton.onClick.AddListener(OnAuto);
            }

            if (m_Auto50Button != null)
            {
                m_Auto50Button.onClick.AddListener(delegate
                {
                    OnSetAuto(50);
                });
            }

            if (m_Auto100Button != null)
            {
                m_Auto100Button.onClick.AddListener(delegate
                {
                    OnSetAuto(100);
                });
            }

            if (m_Auto200Button != null)
            {
                m_Auto200Button.onClick.AddListener(delegate
                {
                    OnSetAuto(200);
                });
            }

            if (m_Auto500Button != null)
            {
                m_Auto500Button.onClick.AddListener(delegate
                {
                    OnSetAuto(500);
                });
            }

            if (m_AutoStartButton != null)
            {
                m_AutoStartButton.onClick.AddListener(OnAutoStart);
            }

            if (m_AutoStopButton != null)
            {
                m_AutoStopButton.onClick.AddListener(OnAutoStop);
            }

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.AddListener(OnHowToPlay);
            }

            if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.AddListener(OnSpecailForSkipAni);
            }
        }

        /// <summary>
        /// Plays the click sound and asks the root to stop auto play; the spin and auto buttons
        /// change only when the root later calls UpdateAutoState or SetAutoState.
        /// </summary>
        private void OnAutoStop()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().SendStopAuto();
        }

        /// <summary>
        /// Same effect as ResetSpinButton: hides the image_mask child and makes the button
        /// clickable again; a missing child is caught and logged.
        /// </summary>
        internal void EnableSpinButton()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
                    m_SpinButton.interactable = true;
                }
                catch (Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Same effect as GraySpinButton: shows image_mask over the spin button and makes it
        /// non-interactable.
        /// </summary>
        internal void DisableSpinButton()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
                    m_SpinButton.interactable = false;
                }
                catch (Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Same as SetAutoState. It redraws the spin button first, then the auto start, stop and
        /// auto buttons, each inside its own try block, so a failure in one does not stop the
        /// other.
        /// </summary>
        internal void UpdateAutoState(bool isAuto, int autoCount, bool rotate)
        {
            SetSpinButton(isAuto, autoCount, rotate);
            SetAutoButton(isAuto, autoCount);
        }

        /// <summary>
        /// Shows or hides the bank and refresh buttons together; same as SetBankButtonsVisible.
        /// </summary>
        internal void ShowBankButtons(bool show)
        {
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(show);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Receives the array index captured when the bet menu was built, not the bet value, and
        /// plays no sound of its own.
        /// </summary>
        private void OnBetMenuItem(int index)
        {
            UIGame17Root.Instance().ChangeBet(index);
        }

        /// <summary>
        /// Plays the click sound and asks the root to fetch the balance again.
        /// </summary>
        private void OnRefresh()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().RefreshBalance();
        }

        /// <summary>
        /// Switches between the first two children of the music button: child 0 shows while sound
        /// plays, child 1 while muted. Fewer than two children, a child without an Image, or a
        /// missing music button are caught and logged. ShowMuteImage does the same.
        /// </summary>
        internal void SetMuteImage(bool muted)
        {
            try
            {
                m_MusicButton.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = !muted;
                m_MusicButton.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = muted;
            }
            catch (Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// Receives +1 from the add button and -1 from the cut button and passes the step on; the
        /// new bet value is worked out by the root.
        /// </summary>
        private void OnBetValue(int step)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().StepBet(step);
        }

        /// <summary>
        /// Only ever hides more than asked: when a root exists and IsMyPlayNow() is false, the
        /// button is hidden even if show is true; with no root the flag is used as passed. Same as
        /// SetGambleButtonVisible.
        /// </summary>
        internal void ShowGambleButton(bool show)
        {
            if (UIGame17Root.Instance() != null && !UIGame17Root.Instance().IsMyPlayNow())
            {
                show = false;
            }

            if (m_GambleButton != null)
            {
                m_GambleButton.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Receives 50, 100, 200 or 500 from the preset buttons and asks the root to start that
        /// many auto spins.
        /// </summary>
        private void OnSetAuto(int count)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().StartAuto(count);
        }

        /// <summary>
        /// Same as ShowBankButtons.
        /// </summary>
        internal void SetBankButtonsVisible(bool show)
        {
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(show);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Same setup as MyStart, step for step; running both adds every listener twice.
        /// </summary>
        internal void MyInit()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }

            if (m_MusicButton != null)
            {
                SetMuteImage(!RenteZo<SoundManager>.GetInstance().isBGMPlaying());
                m_MusicButton.onClick.AddListener(OnMusic);
            }

            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(RenteZo<LoginManager>.GetInstance().IsShowCashier());
                m_BankButton.gameObject.SetActive(!RenteZo<LoginManager>.GetInstance().IsShowChips());
                m_BankButton.onClick.AddListener(OnOpenWebPage);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefresh);
            }

            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.AddListener(OnLeave);
            }

            if (m_GambleButton != null)
            {
                m_GambleButton.onClick.AddListener(OnGamble);
            }

            if (m_BetAddButton != null)
            {
                m_BetAddButton.onClick.AddListener(delegate
                {
                    OnBetValue(1);
                });
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.AddListener(delegate
                {
                    OnBetValue(-1);
                });
            }

            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.AddListener(OnBetMenu);
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.AddListener(OnSpin);
            }

            if (m_FreeGameButton != null)
            {
                m_FreeGameButton.onClick.AddListener(OnFreeGame);
            }

            if (m_AutoButton != null)
            {
                m_AutoButton.onClick.AddListener(OnAuto);
            }

            if (m_Auto50Button != null)
            {
                m_Auto50Button.onClick.AddListener(delegate
                {
                    OnSetAuto(50);
                });
            }

            if (m_Auto100Button != null)
            {
                m_Auto100Button.onClick.AddListener(delegate
                {
                    OnSetAuto(100);
                });
            }

            if (m_Auto200Button != null)
            {
                m_Auto200Button.onClick.AddListener(delegate
                {
                    OnSetAuto(200);
                });
            }

            if (m_Auto500Button != null)
            {
                m_Auto500Button.onClick.AddListener(delegate
                {
                    OnSetAuto(500);
                });
            }

            if (m_AutoStartButton != null)
            {
                m_AutoStartButton.onClick.AddListener(OnAutoStart);
            }

            if (m_AutoStopButton != null)
            {
                m_AutoStopButton.onClick.AddListener(OnAutoStop);
            }

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.AddListener(OnHowToPlay);
            }

            if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.AddListener(OnSpecailForSkipAni);
            }
        }

        /// <summary>
        /// Plays the click sound and opens the bank page through UiAnimationHelpers rather than the
        /// root.
        /// </summary>
        private void OnOpenWebPage()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UiAnimationHelpers.OpenBankPage(true);
        }

        /// <summary>
        /// Same rule as ShowGambleButton: a root that reports IsMyPlayNow() false forces the button
        /// hidden.
        /// </summary>
        internal void SetGambleButtonVisible(bool show)
        {
            if (UIGame17Root.Instance() != null && !UIGame17Root.Instance().IsMyPlayNow())
            {
                show = false;
            }

            if (m_GambleButton != null)
            {
                m_GambleButton.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Plays the click sound and asks the root to open the rules page.
        /// </summary>
        private void OnHowToPlay()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().OpenRulePage();
        }

        /// <summary>
        /// The root decides whether a spin starts; the spin sound plays only when TrySpin returns
        /// true, so a refused click stays silent.
        /// </summary>
        private void OnSpin()
        {
            if (UIGame17Root.Instance().TrySpin())
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK_SPIN));
            }
        }

        /// <summary>
        /// With forceClose true the panel always closes; otherwise it flips between open and
        /// closed. Same as SwitchAutoRoot.
        /// </summary>
        internal void ToggleAutoRoot(bool forceClose = false)
        {
            if (m_AutoRootGo != null)
            {
                if (m_AutoRootGo.activeSelf || forceClose)
                {
                    m_AutoRootGo.SetActive(false);
                }
                else
                {
                    m_AutoRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Same as SetBetMenuButtonVisible.
        /// </summary>
        internal void ShowBetMenuButton(bool show)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Makes the bet menu, cut and add buttons clickable; same as EnableBetButtons.
        /// </summary>
        internal void UnlockBetButtons()
        {
            SetBetButtonsInteractable(true);
        }

        /// <summary>
        /// Called from SetSpinButton when neither auto play nor the root's setting lock applies.
        /// </summary>
        internal void ResetSpinButton()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
                    m_SpinButton.interactable = true;
                }
                catch (Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Makes the bet menu, cut and add buttons non-interactable; same as DisableBetButtons.
        /// </summary>
        internal void LockBetButtons()
        {
            SetBetButtonsInteractable(false);
        }

        /// <summary>
        /// Unity calls this when the component is destroyed. Named handlers are removed one by one,
        /// and buttons whose listeners are lambdas or shared use RemoveAllListeners, which removes
        /// only listeners added at run time, not ones set in the inspector.
        /// </summary>
        private void OnDestroy()
        {
            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.RemoveListener(OnLeave);
            }

            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.RemoveListener(OnMusic);
            }

            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(OnOpenWebPage);
            }

            if (m_GambleButton != null)
            {
                m_GambleButton.onClick.RemoveListener(OnGamble);
            }

            if (m_BetAddButton != null)
            {
                m_BetAddButton.onClick.RemoveAllListeners();
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.RemoveAllListeners();
            }

            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.RemoveAllListeners();
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.RemoveAllListeners();
            }

            if (m_FreeGameButton != null)
            {
                m_FreeGameButton.onClick.RemoveAllListeners();
            }

            if (m_AutoButton != null)
            {
                m_AutoButton.onClick.RemoveAllListeners();
            }

            if (m_Auto50Button != null)
            {
                m_Auto50Button.onClick.RemoveAllListeners();
            }

            if (m_Auto100Button != null)
            {
                m_Auto100Button.onClick.RemoveAllListeners();
            }

            if (m_Auto200Button != null)
            {
                m_Auto200Button.onClick.RemoveAllListeners();
            }

            if (m_Auto500Button != null)
            {
                m_Auto500Button.onClick.RemoveAllListeners();
            }

            if (m_AutoStartButton != null)
            {
                m_AutoStartButton.onClick.RemoveAllListeners();
            }

            if (m_AutoStopButton != null)
            {
                m_AutoStopButton.onClick.RemoveAllListeners();
            }

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.RemoveAllListeners();
            }

            if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.RemoveAllListeners();
            }
        }

        /// <summary>
        /// Writes one flag to the bet menu, cut and add buttons together and skips any that are not
        /// assigned.
        /// </summary>
        private void SetBetButtonsInteractable(bool interactable)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.interactable = interactable;
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.interactable = interactable;
            }

            if (m_BetAddButton != null)
            {
                m_BetAddButton.interactable = interactable;
            }
        }

        private void OnSpecailForSkipAni()
        {
            // The sound and the skip action run only when IsMyPlayNow() allows them. Otherwise the click
            // does nothing.
            if (UIGame17Root.Instance().IsMyPlayNow())
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
                UIGame17Root.Instance().OnClickSpin();
            }
        }

        /// <summary>
        /// Same as SetMuteImage.
        /// </summary>
        internal void ShowMuteImage(bool muted)
        {
            try
            {
                m_MusicButton.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = !muted;
                m_MusicButton.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().enabled = muted;
            }
            catch (Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// Plays the click sound and asks the root to return to the lobby.
        /// </summary>
        private void OnLeave()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().LeaveToLobby();
        }

        /// <summary>
        /// Same as ToggleAutoRoot.
        /// </summary>
        internal void SwitchAutoRoot(bool forceClose = false)
        {
            if (m_AutoRootGo != null)
            {
                if (m_AutoRootGo.activeSelf || forceClose)
                {
                    m_AutoRootGo.SetActive(false);
                }
                else
                {
                    m_AutoRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Same as LockBetButtons.
        /// </summary>
        internal void DisableBetButtons()
        {
            SetBetButtonsInteractable(false);
        }

        /// <summary>
        /// Called from SetSpinButton during auto play or while the root forbids setting changes.
        /// </summary>
        internal void GraySpinButton()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
                    m_SpinButton.interactable = false;
                }
                catch (Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Same as UpdateAutoState.
        /// </summary>
        internal void SetAutoState(bool isAuto, int autoCount, bool rotate)
        {
            SetSpinButton(isAuto, autoCount, rotate);
            SetAutoButton(isAuto, autoCount);
        }

        /// <summary>
        /// Rebuilds the bet menu from bet values. Old entries are cleared first, so a null or empty
        /// array, or a missing prefab, leaves the menu empty. Same as CreateBetMenu.
        /// </summary>
        internal void BuildBetMenu(int[] bets)
        {
            // Unity's Destroy takes effect at the end of the frame, so the old entries are still
            // children of the root while the new clones are added.
            ClearBetMenu();
            if (bets == null || bets.Length == 0)
            {
                return;
            }

            if (m_BetMenuButtonPrefab == null)
            {
                return;
            }

            _BetMenuButtons = new UnityEngine.UI.Button[bets.Length];
            for (int i = bets.Length - 1; i >= 0; i--)
            {
                // The for loop shares one variable across iterations, so each listener takes its
                // own copy; without it every entry would report the value i has after the loop
                // ends.
                int j = i;
                GameObject obj = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);
                obj.name = j.ToString();
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
                // The loop runs from the last bet down, giving rising sibling indexes: with 3
                // bets, index 2 gets sibling 1, index 1 gets 2 and index 0 gets 3, so the first
                // bet ends up lowest in the layout.
                obj.transform.SetSiblingIndex(bets.Length - j);
                UnityEngine.UI.Button button = obj.GetComponent<UnityEngine.UI.Button>();

                if (button == null)
                {
                    UnityEngine.Object.Destroy(button);
                    continue;
                }

                // A click passes the array index, not the bet value, to OnBetMenuItem and then to
                // ChangeBet.
                button.onClick.AddListener(delegate
                {
                    OnBetMenuItem(j);
                });
                // Bet values are shown divided by ten, so 25 reads "2.5"; float.ToString uses the
                // current culture, which decides the decimal separator.
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = (bets[i] / 10.0f).ToString();
                _BetMenuButtons[i] = button;
            }
        }

        /// <summary>
        /// Reads the current background music state, flips it with pause or resume, and sets the
        /// icon to match the new state.
        /// </summary>
        private void OnMusic()
        {
            if (RenteZo<SoundManager>.GetInstance().isBGMPlaying())
            {
                RenteZo<SoundManager>.GetInstance().Pause_BGM();
                SetMuteImage(true);
            }
            else
            {
                RenteZo<SoundManager>.GetInstance().Resume_BGM();
                SetMuteImage(false);
            }
        }

        /// <summary>
        /// Same as BuildBetMenu, step for step.
        /// </summary>
        internal void CreateBetMenu(int[] bets)
        {
            ClearBetMenu();
            if (bets == null || bets.Length == 0)
            {
                return;
            }

            if (m_BetMenuButtonPrefab == null)
            {
                return;
            }

            _BetMenuButtons = new UnityEngine.UI.Button[bets.Length];
            for (int i = bets.Length - 1; i >= 0; i--)
            {
                int j = i;
                GameObject obj = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);
                obj.name = j.ToString();
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
                obj.transform.SetSiblingIndex(bets.Length - j);
                UnityEngine.UI.Button button = obj.GetComponent<UnityEngine.UI.Button>();

                if (button == null)
                {
                    UnityEngine.Object.Destroy(button);
                    continue;
                }

                button.onClick.AddListener(delegate
                {
                    OnBetMenuItem(j);
                });
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = (bets[i] / 10.0f).ToString();
                _BetMenuButtons[i] = button;
            }
        }

        private void OnGamble()
        {
            // Sound and gamble action run only when IsMyPlayNow() returns true. The same check guards free
            // game and animation skip.
            if (UIGame17Root.Instance().IsMyPlayNow())
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
                UIGame17Root.Instance().SendGambleSelect();
            }
        }

        /// <summary>
        /// Same as HideBetRoot: hides the bet panel when it is assigned.
        /// </summary>
        internal void CloseBetRoot()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
        }

        internal void HideBetRoot()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
        }

        /// <summary>
        /// Starts free games only while IsMyPlayNow() is true; otherwise the click plays no sound
        /// and does nothing.
        /// </summary>
        private void OnFreeGame()
        {
            if (UIGame17Root.Instance().IsMyPlayNow())
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
                UIGame17Root.Instance().StartFreeGame();
            }
        }

        /// <summary>
        /// Does nothing without a bet panel. While the root forbids setting changes, a click closes
        /// the panel silently; otherwise it plays the click sound and flips the panel open or
        /// closed.
        /// </summary>
        private void OnBetMenu()
        {
            if (m_BetRootGo != null)
            {
                if (!UIGame17Root.Instance().CanChangeSetting())
                {
                    m_BetRootGo.SetActive(false);
                    return;
                }

                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
                if (m_BetRootGo.activeSelf)
                {
                    m_BetRootGo.SetActive(false);
                }
                else
                {
                    m_BetRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Same as UnlockBetButtons.
        /// </summary>
        internal void EnableBetButtons()
        {
            SetBetButtonsInteractable(true);
        }

        /// <summary>
        /// Destroys the existing bet entries and leaves _BetMenuButtons null until a rebuild fills
        /// it.
        /// </summary>
        private void ClearBetMenu()
        {
            // GetComponentsInChildren skips inactive objects by default and includes a Button on
            // the root itself, so only active buttons at or under the root are destroyed.
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<UnityEngine.UI.Button>();
            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; i++)
                {
                    Destroy(_BetMenuButtons[i].gameObject);
                }
            }

            _BetMenuButtons = null;
        }

        /// <summary>
        /// Same as ShowBetMenuButton.
        /// </summary>
        internal void SetBetMenuButtonVisible(bool show)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// Redraws the auto controls: start and stop are shown only while autoCount is above zero,
        /// and the auto button's label swaps between stop and auto text.
        /// </summary>
        private void SetAutoButton(bool isAuto, int autoCount = 0)
        {
            try
            {
                m_AutoStopButton.gameObject.SetActive(autoCount > 0);
                m_AutoStartButton.gameObject.SetActive(autoCount > 0);
                // The start button's text_unknow child shows the count in parentheses, so 100
                // reads "(100)".
                m_AutoStartButton.transform.Find("text_unknow").GetComponent<UnityEngine.UI.Text>().text = "(" + autoCount.ToString() + ")";
                // The label comes from isAuto, not from the count, so a call with isAuto true and
                // a count of 0 still shows the stop text.
                m_AutoButton.GetComponentInChildren<UnityEngine.UI.Text>().text = isAuto ? RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_STOP) : RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_BUTTON_AUTO);
            }
            catch (Exception e)
            {
                Debug.LogError("set auto button error! " + e.Message);
            }
        }

        /// <summary>
        /// Plays the click sound and leaves the auto decision to the root's OnAutoClick.
        /// </summary>
        private void OnAuto()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().OnAutoClick();
        }

        /// <summary>
        /// Plays the click sound and asks the root to send the chosen auto count.
        /// </summary>
        private void OnAutoStart()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
            UIGame17Root.Instance().SendAutoTimes();
        }

        // The root enables the auto button while a setting may change.
        internal void SetAutoEnable(bool enable)
        {
            // When the auto button is not assigned, the call does nothing.
            if (m_AutoButton != null)
            {
                m_AutoButton.interactable = enable;
            }
        }
    }
}
