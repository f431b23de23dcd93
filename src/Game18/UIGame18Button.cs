using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game18
{
    internal sealed class UIGame18Button : MonoBehaviour
    {
        /// <summary>
        /// Serialized references are assigned in the Unity inspector; every method checks most of
        /// them for null before use, so a prefab may leave optional buttons unassigned.
        /// </summary>
        [SerializeField] private Button m_LeaveButton;
        [SerializeField] private Button m_MusicButton;
        [SerializeField] private Button m_BankButton, m_RefreshButton;
        [Header("Main Game")]
        [SerializeField] private Button m_BetAddButton;
        [SerializeField]private Button m_BetCutButton;
        [SerializeField] private Button m_BetMenuButton;
        [SerializeField] private Button m_SpinButton;
        [SerializeField] private Button m_FreeGameButton;
        [SerializeField] private GameObject m_BetMenuRoot;
        [SerializeField] private GameObject m_BetMenuButtonPrefab;
        [Header("Auto")]
        [SerializeField] private GameObject m_AutoRootGo;
        [Header("Bet")]
        [SerializeField] private GameObject m_BetRootGo;
        [Header("Rule")]
        [SerializeField] private Button m_RuleOpenButton = null;
        [Header("Special")]
        [SerializeField] private Button m_SpecialForSkipAniButton = null;
        /// <summary>
        /// Holds the rotation tween on the spin button's "icon_auto" child so the next
        /// SetAutoTimesAndLoopBtn call can finish and drop it before deciding whether to start
        /// another.
        /// </summary>
        private DG.Tweening.Tweener _spinTurnTW = null;

        /// <summary>
        /// Holds the bet menu buttons created by InitialBetMenu, indexed like the point array that
        /// built them; ClearBetMenu resets it to null.
        /// </summary>
        private Button[] _BetMenuButtons = null;

        /// <summary>
        /// Must be called from outside, since it is not a Unity message, before any button
        /// responds. Each listener is added only when its button is assigned, and calling it again
        /// would add every listener a second time.
        /// </summary>
        internal void MyStart()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
            if (m_MusicButton != null)
            {
                // The argument is true while background music is playing; _SetMusicButtonImage
                // uses it to pick which child image to show.
                _SetMusicButtonImage(!RenteZo<SoundManager>.GetInstance().IsBGMMute());
                m_MusicButton.onClick.AddListener(_onMusicButtonClick);
            }
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(RenteZo<LoginManager>.GetInstance().LocalUserIsVip());
                m_BankButton.gameObject.SetActive(!RenteZo<LoginManager>.GetInstance().IsShowChips());
                m_BankButton.onClick.AddListener(_onBankButtonClick);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(_onRefreshButtonClick);
            }
            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.AddListener(_onLeaveButtonClick);
            }
            if (m_BetAddButton != null)
            {
                m_BetAddButton.onClick.AddListener(_onBetAddButtonClick);
            }
            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.AddListener(_onBetCutButtonClick);
            }
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.AddListener(_onBetMenuButtonClick);
            }
            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.AddListener(_onSpinButtonClick);
            }
            if(m_FreeGameButton != null)
            {
                m_FreeGameButton.onClick.AddListener(_onFreeGameButtonClick);
            }
            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.AddListener(_onRuleOpenButtonClick);
            }
            if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.AddListener(_onSpecialForSkipAniButtonClick);
            }
        }

        private void _onBankButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
            UiAnimationHelpers.OpenBankPage(true);
        }

        private void _onBetCutButtonClick()
        {
            _ChangeBetLevel(-1);
        }

        /// <summary>
        /// Flips the music mute state and passes the new playing state (true after unmuting) to
        /// _SetMusicButtonImage, keeping the icon in step with SoundManager.
        /// </summary>
        private void _onMusicButtonClick()
        {
            if (RenteZo<SoundManager>.GetInstance().IsBGMMute())
            {
                RenteZo<SoundManager>.GetInstance().SetBGMMute(false);
                _SetMusicButtonImage(true);
            }
            else
            {
                RenteZo<SoundManager>.GetInstance().SetBGMMute(true);
                _SetMusicButtonImage(false);
            }
        }

        private void _onBetAddButtonClick()
        {
            _ChangeBetLevel();
        }

        private void _onLeaveButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
            UIGame18Root.Instance.UserClickBack();
        }      

        private void _onRefreshButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
            UIGame18Root.Instance.RequestRefreshBalance();
        }

        /// <summary>
        /// Toggles the bet menu. When the root reports that the bet cannot be changed now, the menu
        /// is forced closed with no click sound, so it never stays open during a locked phase.
        /// </summary>
        private void _onBetMenuButtonClick()
        {
            if (m_BetRootGo != null)
            {
                if (!UIGame18Root.Instance.bCanClickChangeBet())
                {
                    m_BetRootGo.SetActive(false);
                    return;
                }
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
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
        /// Rebuilds the bet menu from pointArray, one button per entry. Old buttons are cleared
        /// first, so a null or empty array, or a missing prefab, leaves the menu empty and
        /// _BetMenuButtons null. m_BetMenuRoot must be assigned, because both this method and
        /// ClearBetMenu use it without a check.
        /// </summary>
        internal void InitialBetMenu(int[] pointArray)
        {
            ClearBetMenu();
            if (pointArray == null || pointArray.Length == 0)
            {
                return;
            }
            if (m_BetMenuButtonPrefab == null)
            {
                return;
            }
            _BetMenuButtons = new Button[pointArray.Length];
            // The loop runs from the last entry down to the first.
            for (int i = pointArray.Length - 1; i >= 0; i--)
            {
                // A per-iteration copy is needed so each click closure captures its own index and
                // not the shared loop variable.
                int index = i;
                GameObject go = GameObject.Instantiate<GameObject>(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);
                go.name = index.ToString();
                go.SetActive(true);
                go.transform.localScale = Vector3.one;
                // Sibling index is Length - i. With 3 entries, i = 2 gets 1, i = 1 gets 2 and i =
                // 0 gets 3, so the first entry ends up last in the layout and sibling slot 0 is
                // left free.
                go.transform.SetSiblingIndex(pointArray.Length - i);
                Button button = go.GetComponent<Button>();
                if (button == null)
                {
                    Destroy(button);
                    continue;
                }
                // A click passes the entry's array index, not its point value, to the root through
                // _BetLevel.
                button.onClick.AddListener(()=> 
                {
                    _BetLevel(index);
                });
                // The label shows the point value divided by ten, so an entry of 25 reads "2.5"
                // and 100 reads "10".
                button.GetComponentInChildren<Text>().text = (pointArray[i] / 10f).ToString();
                _BetMenuButtons[i] = button;
            }
        }
        
        /// <summary>
        /// Shows or hides the bank and refresh buttons together.
        /// </summary>
        internal void SetParentUI(bool a)
        {
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(a);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(a);
            }
        }

        /// <summary>
        /// Plays the spin click sound only when the root accepts the start request, so a refused
        /// spin stays silent.
        /// </summary>
        private void _onSpinButtonClick()
        {
            if (UIGame18Root.Instance.UserDoStartGetScore() == true)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK_SPIN));
            }      
        }

        /// <summary>
        /// Both wrappers only switch the bet add, cut and menu buttons, through
        /// UISpinButtonSetEnable.
        /// </summary>
        internal void UIBetButtonsSetEnable()
        {
            UISpinButtonSetEnable(true);
        }

        internal void UIBetButtonsSetDisable()
        {
            UISpinButtonSetEnable(false);
        }

        /// <summary>
        /// Despite its name, this sets interactable on the bet menu, bet cut and bet add buttons;
        /// the spin button itself is untouched.
        /// </summary>
        internal void UISpinButtonSetEnable(bool a)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.interactable = a;
            }
            if (m_BetCutButton != null)
            {
                m_BetCutButton.interactable = a;
            }
            if (m_BetAddButton != null)
            {
                m_BetAddButton.interactable = a;
            }
        }

        /// <summary>
        /// Greys the spin button by showing its "image_mask" child and making it non-interactable.
        /// If that child is missing, Find returns null, the exception is logged, and interactable
        /// is left as it was.
        /// </summary>
        internal void UISpinButtonSetGray()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
                    m_SpinButton.interactable = false;
                }
                catch (System.Exception ex)
                {
                    UnityEngine.Debug.Log("spin button gray error !!!" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reverses UISpinButtonSetGray by hiding "image_mask" and making the button interactable
        /// again. A missing child is caught and logged in the same way.
        /// </summary>
        internal void UISpinButtonSetHighLight()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
                    m_SpinButton.interactable = true;
                }
                catch (System.Exception ex)
                {
                    UnityEngine.Debug.Log("spin button gray error !!!" + ex.Message);
                }
            }
        }

        

        /// <summary>
        /// Shared by the add and cut buttons. The default of +1 raises the bet and -1 lowers it;
        /// the root decides what the step means and whether it is allowed.
        /// </summary>
        private void _ChangeBetLevel(int indexChange = 1)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
            UIGame18Root.Instance.OnChangeBet(indexChange);
        }

        /// <summary>
        /// Hides or shows the bet menu button object itself, as opposed to its interactable state.
        /// </summary>
        internal void UIMenuBetButtonSetVisible(bool a)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.gameObject.SetActive(a);
            }
        }

        /// <summary>
        /// Acts only while the root's bIsForbidGetscore flag is true; it then opens the help view,
        /// the same as the rule button. Otherwise the click does nothing.
        /// </summary>
        private void _onFreeGameButtonClick()
        {
            if(UIGame18Root.Instance.bIsForbidGetscore == true)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
                UIGame18Root.Instance.OnClickAHelpButton();
            }         
        }

        /// <summary>
        /// Destroys the objects of the active Button components found under the bet menu root and
        /// clears the array. Unity's Destroy takes effect at the end of the frame, so the old
        /// objects are still children while InitialBetMenu adds new ones.
        /// </summary>
        private void ClearBetMenu()
        {
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>();
            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; i++)
                {
                    Destroy(_BetMenuButtons[i].gameObject);
                }
            }
            _BetMenuButtons = null;
        }
        
        internal void UISetSpinAutoPlayCount(bool isspining , int playCount ,bool is_stop)
        {
        }

        /// <summary>
        /// Closes the bet menu root, the same object _onBetMenuButtonClick toggles.
        /// </summary>
        internal void UIHiddenAutoPlayMenu()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
        }

        /// <summary>
        /// Toggles the auto-play root. Passing true always hides it, whatever its current state.
        /// </summary>
        internal void SwitchBetMenu(bool a = false)
        {
            if (m_AutoRootGo != null)
            {
                if (m_AutoRootGo.activeSelf || a)
                {
                    m_AutoRootGo.SetActive(false);
                }
                else
                {
                    m_AutoRootGo.SetActive(true);
                }
            }
        }

        private void _BetLevel(int index)
        {
            UIGame18Root.Instance.OnBet(index);
        }

        private void _onRuleOpenButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
            UIGame18Root.Instance.OnClickAHelpButton();
        }

        /// <summary>
        /// Forwards to the root's spin handler only while bIsForbidGetscore is true; at other times
        /// the click is ignored.
        /// </summary>
        private void _onSpecialForSkipAniButtonClick()
        {
            if (UIGame18Root.Instance.bIsForbidGetscore)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_CLICK));
                UIGame18Root.Instance.OnSpinButtonClick();
            }
        }
        
        /// <summary>
        /// A true argument (music playing) shows child 1's image and hides child 0's; false does
        /// the reverse. The button therefore needs at least two children with Image components.
        /// Otherwise the error is logged and the icons stay as they were.
        /// </summary>
        internal void _SetMusicButtonImage(bool isMute)
        {
            try
            {
                m_MusicButton.transform.GetChild(0).GetComponent<Image>().enabled = !isMute;
                m_MusicButton.transform.GetChild(1).GetComponent<Image>().enabled = isMute;
            }
            catch (System.Exception fe)
            {
                Debug.LogError("change mute button image error ." + fe.Message);
            }
        }

        /// <summary>
        /// Detaches the listeners added in MyStart. Leave, music and bank drop only their own
        /// handler, while the others drop every listener on the button.
        /// </summary>
        private void OnDestroy()
        {
            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.RemoveListener(_onLeaveButtonClick);
            }
            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.RemoveListener(_onMusicButtonClick);
            }
            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(_onBankButtonClick);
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
        /// Updates the spin button for auto-play. Any missing child or reference raises an
        /// exception that is logged, and the steps after it are skipped.
        /// </summary>
        internal void SetAutoTimesAndLoopBtn(bool isspining, int playCount, bool is_stop)
        {
            try
            {
                if (_spinTurnTW != null)
                {
                    // Kill(true) completes the running rotation before killing it, so the icon is
                    // left at its end pose and not mid-turn.
                    _spinTurnTW.Kill(true);
                    _spinTurnTW = null;
                }
                // With no auto spins left, the button is treated as idle even if the caller says
                // it is spinning.
                if (playCount == 0)
                    isspining = false;
                // A count of 0 or less shows "text_des" and hides the auto text and icon. For
                // example, a count of 5 hides "text_des", shows both auto parts and sets the text
                // to "5".
                m_SpinButton.transform.Find("text_des").gameObject.SetActive(playCount <= 0);
                m_SpinButton.transform.Find("text_auto").gameObject.SetActive(playCount > 0);
                m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(playCount > 0);
                m_SpinButton.transform.Find("text_auto").GetComponent<UnityEngine.UI.Text>().text = playCount.ToString();
                // The button is greyed while spinning or while the root forbids getting a score;
                // otherwise it is highlighted.
                if (isspining || UIGame18Root.Instance.bIsForbidGetscore)
                {
                    UISpinButtonSetGray();
                }
                else
                {
                    UISpinButtonSetHighLight();
                }
                // Disabling the Button component, on top of interactable, blocks clicks for the
                // whole spin.
                m_SpinButton.enabled = !isspining;

                // Only when is_stop is true does the auto icon start rotating, and the tween is
                // kept so the next call can end it.
                if (is_stop == true)
                {
                    _spinTurnTW = UiAnimationHelpers.SpinRectTransform(m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>(), null);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError("set spain button error! " + ex.Message);
            }
        }

        
    }
}
