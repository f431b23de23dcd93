/*
 * Drives a betting table's button bar. A row of chip buttons raises the selected chip by a fixed
 * height, and its last slot holds a custom amount typed into an input panel. Paired horizontal and
 * vertical action buttons are switched on and off together, three tab buttons switch the root
 * panel, and groups of bar elements slide between shown and hidden positions. Clicks forward to
 * the UIGame12Root singleton and play a sound. Two index fields track the raised chip, and every
 * running DOTween tween is kept in one list so that any new layout can kill it first. InitView or
 * MyStart wires the listeners once, then Init labels the chips and selects the first one the table
 * allows.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game12
{
    public class UIGame12TableButtons : MonoBehaviour
    {
        /// <summary>
        /// Labels paired by index with mBetChipsButtonsK. The last label belongs to the
        /// custom-amount chip and reads "?" until a value is entered. Each label's parent transform
        /// is moved together with its button.
        /// </summary>
        [SerializeField] private Text[] mBetChipsButtonsTextK;
        /// <summary>
        /// Each action exists as an H and a V copy, one per screen layout, and every state change
        /// writes both. The second child of each label's parent is an object that is shown while
        /// the action is disabled.
        /// </summary>
        [SerializeField] private Text mUndoButtonTextH;
        [SerializeField] private Text mUndoButtonTextV;
        [SerializeField] private Text mClearButtonTextH;
        [SerializeField] private Text mClearButtonTextV;
        [SerializeField] private Text mSameButtonTextH;
        [SerializeField] private Text mSameButtonTextV;
        [SerializeField] private Text mBet2xButtonTextH;
        [SerializeField] private Text mBet2xButtonTextV;
        [SerializeField] private Text mConfirmButtonTextH;
        [SerializeField] private Text mConfirmButtonTextV;
        private Color m_GrayButtonColor = new Color(92f / 255f, 92f / 255f, 92f / 255f, 1f);

        /// <summary>
        /// Button i stands for OneChips[i]. The click handlers read OneChips[index] for every
        /// button, so the array needs at least as many entries as there are buttons.
        /// </summary>
        [SerializeField] private Button[] mBetChipsButtonsK;
        [SerializeField] private Button mUndoButtonH;
        [SerializeField] private Button mUndoButtonV;
        [SerializeField] private Button mClearButtonH;
        [SerializeField] private Button mClearButtonV;
        [SerializeField] private Button mSameButtonH;
        [SerializeField] private Button mSameButtonV;
        [SerializeField] private Button mBet2xButtonH;
        [SerializeField] private Button mBet2xButtonV;
        [SerializeField] private Button mConfirmButtonH;
        [SerializeField] private Button mConfirmButtonV;
        /// <summary>
        /// 历史按钮
        /// </summary>
        [SerializeField] private Button m_HistoryButton;
        /// <summary>
        /// 规则按钮
        /// </summary>
        [SerializeField] private Button m_RuleButton;
        /// <summary>
        /// 赔率按钮
        /// </summary>
        [SerializeField] private Button m_PaymentButton;

        [SerializeField] private Button mLeaveButton;
        [SerializeField] private Button mVedioPlayButton;
        [SerializeField] private Button mVedioStopButton;
        [SerializeField] private Button mLiveStreamButtom;

        /// <summary>
        /// Defaults, used when Init gets null. Init labels only the first Length - 1 entries, and
        /// the slot for the final entry shows "?".
        /// </summary>
        private long[] OneChips = new[] { 1000L, 5000L, 10000L, 50000L, 100000L, 500000L, -1L };
        /// <summary>
        /// Height a selected chip and its label rise to. The tween time below is 0.01 s, so the
        /// rise is close to a snap.
        /// </summary>
        private float BetJumpY = 15;
        private float BetJumpTime = 0.01f;

        /// <summary>
        /// Panel for typing a custom chip amount. Its OK callback feeds SetMyOneChipBet and its
        /// close callback feeds OnCloseBetInput.
        /// </summary>
        [SerializeField] private UIGame12TableInputChips mInputChips;
        /// <summary>
        /// Selected and unselected sprites for the history, rule and payment tabs. The V pair
        /// replaces them on VerticalScreen.
        /// </summary>
        [SerializeField] private Sprite mOnClickSprite;
        [SerializeField] private Sprite mNoClickSprite;
        [SerializeField] private Sprite m_OnClickSpriteV;
        [SerializeField] private Sprite m_NoClickSpriteV;

        /// <summary>
        /// Index of the raised chip, with -1 meaning none. The previous index is kept so that
        /// closing the custom input without a value can raise the old chip again.
        /// </summary>
        int CurJumpedChipsBtnIndex = -1;
        int PreJumpedChipsBtnIndex = -1;

        #region 按钮隐藏

        /// <summary>
        /// Eight bar elements that sit at zero when shown and at Utils offsets when hidden.
        /// </summary>
        [SerializeField] private RectTransform mMoveTfBgH;
        [SerializeField] private RectTransform mMoveTfBgV;
        [SerializeField] private RectTransform mMoveTfBtnBetH;
        [SerializeField] private RectTransform mMoveTfBtnBetV;
        [SerializeField] private RectTransform mMoveTfBtnTextH;
        [SerializeField] private RectTransform mMoveTfBtnTextV;
        [SerializeField] private RectTransform mMoveTfBtnChip;
        [SerializeField] private RectTransform mMoveTfBtnChipText;
        private bool IsHideButton = false;
        private float CurButtonShowTime = 0f;
        /// <summary>
        /// Tweens made by the two move helpers. Each one removes itself when it completes unless a
        /// caller replaces its completion callback, and KillAllTweener empties the list.
        /// </summary>
        List<Tweener> BtnTweenerLst = new List<Tweener>();

        #endregion

        #region 视频按钮

        // 视频按钮停留时间
        private readonly float VedioButtonShowTime = 10f;
        // 视频按钮隐藏位置
        private readonly float VideoButtonHideY = -50;
        private bool IsVedioButtonShow = false;
        // 视频按钮动画对象
        private Tweener VideoButtonTweener = null;

        #endregion

        #region 直播按钮

        private bool ShowLiveOffText = false;
        private float ShowTweenTime = 0.3f;

        #endregion

        /// <summary>
        /// Example with the default chips and a table minimum of 5000: the 1000 chip is grayed and
        /// disabled, so indexfirst ends at 1. The last call then raises the 5000 chip and sets the
        /// area bet to 5000. indexfirst counts the chips below the minimum, so it is the first
        /// allowed index only when OneChips is in ascending order.
        /// </summary>
        public void Init(long[] InitOneChips)
        {
            // On null the array already in use is kept.
            if (InitOneChips != null)
            {
                this.OneChips = InitOneChips;
            }
            
            // Running tweens are killed first so that they cannot move chips after the direct
            // position writes below.
            KillAllTweener();
            // Resetting to -1 makes the selection at the end always take the non-click branch,
            // because -1 never equals indexfirst.
            CurJumpedChipsBtnIndex = -1;
            // Starts at 1. Button 0 is lowered later, when the non-click branch clamps -1 to 0.
            // Each label's parent gets its button's x, so the two are laid out in the same parent
            // space.
            for (int i = 1; i < mBetChipsButtonsK.Length; i++)
            {
                var pos = mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition;
                mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(pos.x, 0);

                var rec = mBetChipsButtonsTextK[i].transform.parent.GetComponent<RectTransform>();
                rec.localPosition = new Vector3(pos.x, 0);
            }

            // Any custom amount shown earlier is dropped, and the slot asks again.
            mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
            Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);

            // A new chip set starts with confirm, clear, undo, 2x and same all disabled.
            UpdateButtonColorState(false);
            UpdateSameState(false);
            int indexfirst = 0;
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                if (i < OneChips.Length - 1)
                {
                    // Amounts of 1000 or more go through Utils.FormatK. Smaller amounts are
                    // printed as raw digits. Both get the white-color and enable reset.
                    if (OneChips[i] >= 1000)
                    {
                        mBetChipsButtonsTextK[i].text = Utils.FormatK(OneChips[i]);
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                        mBetChipsButtonsK[i].enabled = true;
                        Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                    }
                    else
                    {
                        mBetChipsButtonsTextK[i].text = OneChips[i] + "";
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                        mBetChipsButtonsK[i].enabled = true;
                        Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                    }

                    // Chips below the table minimum are grayed to 116/255 and disabled. This check
                    // runs after the white reset above, so the gray wins.
                    if (OneChips[i] < UIGame12Root.GetInstance().GetOneChipsBet())
                    {
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = new Color(116f / 255f, 116f / 255f, 116f / 255f);
                        mBetChipsButtonsK[i].enabled = false;
                        indexfirst++;
                    }
                }
                else
                {
                    // Slots past the priced entries, normally only the last one, stay clickable
                    // and show "?". Their image color is not reset here.
                    mBetChipsButtonsTextK[i].text = "?";
                    mBetChipsButtonsK[i].enabled = true;
                    Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                }
            }
                
            // Silent selection that opens no input panel. If every priced chip is below the
            // minimum, indexfirst reaches the custom slot, and then no area bet is set.
            JumpChipsButton(false, mBetChipsButtonsK[indexfirst], OneChips[indexfirst], indexfirst);
        }

        /// <summary>
        /// Same effect as Init.
        /// </summary>
        public void InitChips(long[] initOneChips)
        {
            Init(initOneChips);
        }

        // 界面初始化
        public void InitView()
        {
            // Call only one of InitView and MyStart, and only once, because AddListener appends
            // and a repeat would fire each handler again per click.
            mInputChips.Init();
            mInputChips.onInputOk = SetMyOneChipBet;
            mInputChips.onInputClose = OnCloseBetInput;
            mInputChips.gameObject.SetActive(false);
            AddAllBtnChannels();
            // 设置视频按钮位置
            mVedioPlayButton.transform.parent.localPosition = new Vector2(0, VideoButtonHideY);
        }

        //--------------------------------按钮事件响应函数开始---------------------------

        /// <summary>
        /// 详细按钮列表
        /// </summary>
        private void AddAllBtnChannels()
        {
            m_HistoryButton.onClick.AddListener(OnClickHistoryButton);
            m_PaymentButton.onClick.AddListener(OnClickPaymentButton);
            m_RuleButton.onClick.AddListener(OnClickRuleButton);

            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // The copy gives each lambda its own index. Capturing i would leave every lambda
                // with the loop's final value.
                int index = i;
                mBetChipsButtonsK[index].onClick.AddListener(() =>
                {
                    // True selects the animated click path, which may open the input panel.
                    JumpChipsButton(true, mBetChipsButtonsK[index], OneChips[index], index);
                });
            }
            mConfirmButtonH.onClick.AddListener(OnClickConfirm);
            mConfirmButtonV.onClick.AddListener(OnClickConfirm);
            mClearButtonH.onClick.AddListener(OnClickClearButton);
            mClearButtonV.onClick.AddListener(OnClickClearButton);
            mSameButtonH.onClick.AddListener(OnClickSameButton);
            mSameButtonV.onClick.AddListener(OnClickSameButton);
            mUndoButtonH.onClick.AddListener(OnClickUndo);
            mUndoButtonV.onClick.AddListener(OnClickUndo);
            mBet2xButtonH.onClick.AddListener(OnClickBet2xButton);
            mBet2xButtonV.onClick.AddListener(OnClickBet2xButton);
            mLeaveButton.onClick.AddListener(OnClickLeaveButton);
        }
        /// <summary>
        /// Resets all three tabs to the unselected sprite, then marks the one for rp. Any other
        /// RootPanel value leaves all three unselected. In NumberGamePortrait a Rule switch returns
        /// early, so the tab sprites stay as they were.
        /// </summary>
        internal void changeButtonColor(RootPanel rp)
        {
            if (UIGame12Root.GetInstance().GetScreenOrientation() == ScreenType.NumberGamePortrait && rp == RootPanel.Rule)
            {
                return;
            }
            Sprite OnClickSprite = mOnClickSprite;
            Sprite NoClickSprite = mNoClickSprite;
            // The vertical layout uses its own pair of sprites.
            if (UIGame12Root.GetInstance().GetScreenOrientation() == ScreenType.VerticalScreen)
            {
                OnClickSprite = m_OnClickSpriteV;
                NoClickSprite = m_NoClickSpriteV;
            }

            m_HistoryButton.GetComponent<Image>().sprite = NoClickSprite;
            m_PaymentButton.GetComponent<Image>().sprite = NoClickSprite;
            m_RuleButton.GetComponent<Image>().sprite = NoClickSprite;

            switch (rp)
            {
                case RootPanel.History:
                    m_HistoryButton.GetComponent<Image>().sprite = OnClickSprite;
                    break;
                case RootPanel.Rule:
                    m_RuleButton.GetComponent<Image>().sprite = OnClickSprite;
                    break;
                case RootPanel.Payment:
                    m_PaymentButton.GetComponent<Image>().sprite = OnClickSprite;
                    break;
            }
        }
        void Update()
        {
        }
        private void OnClickUndo()
        {
            UIGame12Root.GetInstance().UndoButtonClicked();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }
        /// <summary>
        /// Runs when the custom input closes. The chips argument is not read. If the custom chip is
        /// raised and its label still reads "?", so no amount was accepted, the custom chip drops
        /// and the previous chip rises again.
        /// </summary>
        private void OnCloseBetInput(long chips)
        {
            // Only matters when the custom slot is the current one. Closing while another chip is
            // raised changes nothing.
            if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
            {
                var mtxt = mBetChipsButtonsTextK[CurJumpedChipsBtnIndex];
                if (mtxt.text.CompareTo("?") == 0)
                {
                    JumpChipsButton(mBetChipsButtonsK[CurJumpedChipsBtnIndex].gameObject, 0);
                    JumpChipsButton(mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.gameObject, 0);
                    // PreJumpedChipsBtnIndex is at least 0 after Init, because the non-click path
                    // clamps before copying into it.
                    JumpChipsButton(mBetChipsButtonsK[PreJumpedChipsBtnIndex].gameObject, BetJumpY);
                    JumpChipsButton(mBetChipsButtonsTextK[PreJumpedChipsBtnIndex].transform.parent.gameObject, BetJumpY);

                    // Swapping without a tween callback means Pre still holds the previous index,
                    // so a second close also points back there.
                    CurJumpedChipsBtnIndex = PreJumpedChipsBtnIndex;
                }
            }
        }
        
        private void OnClickLeaveButton()
        {
            UIGame12Root.GetInstance().LeaveButtonClicked();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }
        /// <summary>
        /// Moves target to local y over BetJumpTime, snaps y exactly on completion and registers
        /// the tween. DOTween keeps one completion callback, so a caller that chains OnComplete
        /// replaces this one. Such a tween skips the snap and stays listed until KillAllTweener.
        /// </summary>
        private Tweener JumpChipsButton(GameObject target, float y)
        {
            Tweener tweener = null;
            tweener = target.transform.DOLocalMoveY(y, BetJumpTime, false)
                          .OnComplete(() =>
                          {
                              target.transform.localPosition = new Vector3(target.transform.localPosition.x, y);
                              BtnTweenerLst.Remove(tweener);
                          });
            BtnTweenerLst.Add(tweener);
            return tweener;
        }

        /// <summary>
        /// Moves rect to pos over Utils.FastPanel. As above, a chained OnComplete from a caller
        /// replaces the self-removal.
        /// </summary>
        private Tweener JumpChipsButtonTextNumber(RectTransform rect, Vector2 pos)
        {
            Tweener tweener = null;
            tweener = rect.DOLocalMove(pos, Utils.FastPanel, false)
                         .OnComplete(() =>
                         {
                             BtnTweenerLst.Remove(tweener);
                         });
            BtnTweenerLst.Add(tweener);
            return tweener;
        }

        /// <summary>
        /// Accepted custom amount. It goes to the root as the area bet and then labels the custom
        /// chip. Example: 25000 is shown through Utils.FormatK, and 500 is shown as "500".
        /// </summary>
        private void SetMyOneChipBet(long chips)
        {
            UIGame12Root.GetInstance().SetMyAreaChips(chips);
            
            if (chips >= 1000)
            {
                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = Utils.FormatK(chips);
                Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            }
            else
            {
                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = chips + "";
                Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            }
        }

        /// <summary>
        /// Each click handler of this kind forwards to the root first and then plays the click
        /// sound.
        /// </summary>
        private void OnClickBet2xButton()
        {
            UIGame12Root.GetInstance().Bet2xButtonClicked();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }
        private void OnClickConfirm()
        {
            UIGame12Root.GetInstance().SubmitButtonClicked();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }

        /// <summary>
        /// Same pair of calls as DisableAllBetButtons.
        /// </summary>
        public void DisableComfirmAndReBetButton()
        {
            UpdateButtonColorState(false);
            UpdateSameState(false);
        }

        public void DisableAllBetButtons()
        {
            UpdateButtonColorState(false);
            UpdateSameState(false);
        }

        /// <summary>
        /// Actions on, same off. DisableSameButton makes the same calls.
        /// </summary>
        public void EnableComfirmAndReBetButton()
        {
            UpdateButtonColorState(true);
            UpdateSameState(false);
        }

        /// <summary>
        /// Actions off, same on. EnableSamEButtonClick makes the same calls.
        /// </summary>
        public void EnableSameButton()
        {
            UpdateButtonColorState(false);
            UpdateSameState(true);
        }

        public void DisableSameButton()
        {
            UpdateButtonColorState(true);
            UpdateSameState(false);
        }

        /// <summary>
        /// A disabled Button component raises no onClick, so setting enabled to false blocks clicks
        /// while the button stays visible. The child at index 1 is shown exactly when the button is
        /// off.
        /// </summary>
        private void UpdateSameState(bool flag)
        {
            mSameButtonH.enabled = flag;
            mSameButtonV.enabled = flag;
            Color colorbtn = (flag) ? Color.white : m_GrayButtonColor;
            mSameButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(!flag);
            mSameButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(!flag);
        }

        /// <summary>
        /// Switches confirm, clear, undo and 2x in both layouts together. Their index-1 child
        /// objects follow the inverse flag through UpdateRevokeTextState.
        /// </summary>
        private void UpdateButtonColorState(bool flag)
        {
            if (flag == false)
            {
                mConfirmButtonH.enabled = false;
                mConfirmButtonV.enabled = false;
                mClearButtonH.enabled = false;
                mClearButtonV.enabled = false;
                mUndoButtonH.enabled = false;
                mUndoButtonV.enabled = false;
                mBet2xButtonH.enabled = false;
                mBet2xButtonV.enabled = false;
                UpdateRevokeTextState(true);
            }
            else
            {
                mConfirmButtonH.enabled = true;
                mConfirmButtonV.enabled = true;
                mClearButtonH.enabled = true;
                mClearButtonV.enabled = true;
                mUndoButtonH.enabled = true;
                mUndoButtonV.enabled = true;
                mBet2xButtonH.enabled = true;
                mBet2xButtonV.enabled = true;
                UpdateRevokeTextState(false);
            }
        }

        private void OnClickRuleButton()
        {
            UIGame12Root.GetInstance().SwitchRootPanel(RootPanel.Rule, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }

        /// <summary>
        /// End of the show slide: positions snap to zero and the bar elements stay active.
        /// </summary>
        private void OnShowButtonTweenComplete()
        {
            SetJumpChipsState(true);
            UpdateTheHistoryButtonAndOtherButtons(false);
        }

        /// <summary>
        /// End of the hide slide: positions snap to the Utils offsets and the eight elements are
        /// deactivated.
        /// </summary>
        private void OnHideButtonTweenComplete()
        {
            SetJumpChipsState(false);
            UpdateTheHistoryButtonAndOtherButtons(true);
        }

        /// <summary>
        /// Animated branch: the elements first snap to the hidden offsets and are activated, then
        /// slide to zero. Non-animated branch: they snap straight to zero. The body matches
        /// ShowButton.
        /// </summary>
        public void ShowAllButton(bool isResult = true)
        {
            IsHideButton = false;
            KillAllTweener();
            if (isResult)
            {
                SetJumpChipsState(false);
                UpdateTheHistoryButtonAndOtherButtons(false);
                // Only the first tween carries the completion handler, and chaining it replaces
                // that tween's self-removal from BtnTweenerLst.
                JumpChipsButtonTextNumber(mMoveTfBgH, Vector2.zero).OnComplete(OnShowButtonTweenComplete);
                JumpChipsButtonTextNumber(mMoveTfBgV, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnBetH, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnTextH, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnBetV, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnTextV, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnChip, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnChipText, Vector2.zero);
            }
            else
            {
                SetJumpChipsState(true);
                UpdateTheHistoryButtonAndOtherButtons(false);
            }
        }

        /// <summary>
        /// Closes the input panel and hides the bar. Animated branch: the elements snap to zero,
        /// slide to the Utils offsets and are deactivated when the first tween completes. Otherwise
        /// the hide is immediate. The body matches SetJumpInputChipsStateByResult.
        /// </summary>
        public void SetJumpInputChipsStateByBets(bool isbetting = true)
        {
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            KillAllTweener();
            if (isbetting)
            {
                SetJumpChipsState(true);
                UpdateTheHistoryButtonAndOtherButtons(false);
                JumpChipsButtonTextNumber(mMoveTfBgH, new Vector2(0, Utils.video_btn_pos_y_for_cfy)).OnComplete(OnHideButtonTweenComplete);
                JumpChipsButtonTextNumber(mMoveTfBgV, new Vector2(0, Utils.vc_history_btn_pos_y));
                // The vertical action elements slide along x, while the horizontal ones slide
                // along y.
                JumpChipsButtonTextNumber(mMoveTfBtnBetV, new Vector2(Utils.vc_cfy_btn_pos_x, 0));
                JumpChipsButtonTextNumber(mMoveTfBtnTextV, new Vector2(Utils.vc_cfy_btn_pos_x, 0));
                JumpChipsButtonTextNumber(mMoveTfBtnBetH, new Vector2(0, Utils.video_btn_pos_y_for_cfy));
                JumpChipsButtonTextNumber(mMoveTfBtnTextH, new Vector2(0, Utils.video_btn_pos_y_for_cfy));
                JumpChipsButtonTextNumber(mMoveTfBtnChip, new Vector2(0, Utils.chips_btn_pos_y_for_cfy));
                JumpChipsButtonTextNumber(mMoveTfBtnChipText, new Vector2(0, Utils.chips_btn_pos_y_for_cfy));
            }
            else
            {
                SetJumpChipsState(false);
                UpdateTheHistoryButtonAndOtherButtons(true);
            }
        }

        /// <summary>
        /// Same steps as InitView, with the same once-only rule.
        /// </summary>
        public void MyStart()
        {
            mInputChips.Init();
            mInputChips.onInputOk = SetMyOneChipBet;
            mInputChips.onInputClose = OnCloseBetInput;
            mInputChips.gameObject.SetActive(false);
            AddAllBtnChannels();
            // 设置视频按钮位置
            mVedioPlayButton.transform.parent.localPosition = new Vector2(0, VideoButtonHideY);
        }

        public void SetJumpInputChipsStateByResult(bool isResult = true)
        {
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            KillAllTweener();
            if (isResult)
            {
                SetJumpChipsState(true);
                UpdateTheHistoryButtonAndOtherButtons(false);
                JumpChipsButtonTextNumber(mMoveTfBgH, new Vector2(0, Utils.video_btn_pos_y_for_cfy)).OnComplete(OnHideButtonTweenComplete);
                JumpChipsButtonTextNumber(mMoveTfBgV, new Vector2(0, Utils.vc_history_btn_pos_y));
                JumpChipsButtonTextNumber(mMoveTfBtnBetV, new Vector2(Utils.vc_cfy_btn_pos_x, 0));
                JumpChipsButtonTextNumber(mMoveTfBtnTextV, new Vector2(Utils.vc_cfy_btn_pos_x, 0));
                JumpChipsButtonTextNumber(mMoveTfBtnBetH, new Vector2(0, Utils.video_btn_pos_y_for_cfy));
                JumpChipsButtonTextNumber(mMoveTfBtnTextH, new Vector2(0, Utils.video_btn_pos_y_for_cfy));
                JumpChipsButtonTextNumber(mMoveTfBtnChip, new Vector2(0, Utils.chips_btn_pos_y_for_cfy));
                JumpChipsButtonTextNumber(mMoveTfBtnChipText, new Vector2(0, Utils.chips_btn_pos_y_for_cfy));
            }
            else
            {
                SetJumpChipsState(false);
                UpdateTheHistoryButtonAndOtherButtons(true);
            }
        }

        private void OnClickSameButton()
        {
            UIGame12Root.GetInstance().SameButtonClicked();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }
        public void EnableSamEButtonClick()
        {
            UpdateButtonColorState(false);
            UpdateSameState(true);
        }

        /// <summary>
        /// True deactivates all eight bar elements, and false activates them.
        /// </summary>
        private void UpdateTheHistoryButtonAndOtherButtons(bool zorder)
        {
            mMoveTfBgH.gameObject.SetActive(!zorder);
            mMoveTfBgV.gameObject.SetActive(!zorder);
            mMoveTfBtnBetH.gameObject.SetActive(!zorder);
            mMoveTfBtnTextH.gameObject.SetActive(!zorder);
            mMoveTfBtnBetV.gameObject.SetActive(!zorder);
            mMoveTfBtnTextV.gameObject.SetActive(!zorder);
            mMoveTfBtnChip.gameObject.SetActive(!zorder);
            mMoveTfBtnChipText.gameObject.SetActive(!zorder);
        }

        public void ShowButton(bool ShowAnimation = true)
        {
            IsHideButton = false;
            KillAllTweener();
            if (ShowAnimation)
            {
                SetJumpChipsState(false);
                UpdateTheHistoryButtonAndOtherButtons(false);
                JumpChipsButtonTextNumber(mMoveTfBgH, Vector2.zero).OnComplete(OnShowButtonTweenComplete);
                JumpChipsButtonTextNumber(mMoveTfBgV, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnBetH, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnTextH, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnBetV, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnTextV, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnChip, Vector2.zero);
                JumpChipsButtonTextNumber(mMoveTfBtnChipText, Vector2.zero);
            }
            else
            {
                SetJumpChipsState(true);
                UpdateTheHistoryButtonAndOtherButtons(false);
            }
        }

        /// <summary>
        /// Kill does not run completion callbacks, so entries are not removed one by one and the
        /// list is cleared here. Chip jumps stopped this way can be left between heights until
        /// positions are written again.
        /// </summary>
        private void KillAllTweener()
        {
            foreach (var checknode in BtnTweenerLst)
            {
                checknode.Kill();
            }
            BtnTweenerLst.Clear();
        }

        private void OnClickClearButton()
        {
            UIGame12Root.GetInstance().ClearButtonClicked();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }

        /// <summary>
        /// Changes the raised chip. The chips argument is not read, and amounts come from
        /// OneChips[index]. The click path animates the change, and the non-click path used by Init
        /// writes positions directly. Every call ends with the chip sound, Init included.
        /// </summary>
        private void JumpChipsButton(bool isclicked, Button button, long chips, int index)
        {
            if (isclicked)
            {
                // Clicking the chip that is already raised does nothing, except that the custom
                // chip reopens its input panel.
                if (CurJumpedChipsBtnIndex == index)
                {
                    if (index == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.SetOneChipInputValue();
                        mInputChips.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // The new chip and its label rise at once, but the current index changes only
                    // when the old chip's drop completes. A second click within that 0.01 s still
                    // sees the old index.
                    JumpChipsButton(button.gameObject, BetJumpY);
                    var mjTransform = mBetChipsButtonsTextK[index].transform.parent;
                    JumpChipsButton(mjTransform.gameObject, BetJumpY);
                    // First selection ever: there is nothing to lower, so Pre becomes -1.
                    if (CurJumpedChipsBtnIndex == -1)
                    {
                        PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                        CurJumpedChipsBtnIndex = index;
                    }
                    else
                    {
                        var mcTransform = mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent;
                        JumpChipsButton(mcTransform.gameObject, 0);
                        // Example: raised 1 (5000), clicked 3 (50000). Buttons 3 rise and 1 drops,
                        // the area bet becomes 50000 at once, and when the drop ends Pre = 1 and
                        // Cur = 3.
                        JumpChipsButton(mBetChipsButtonsK[CurJumpedChipsBtnIndex].gameObject, 0)
                            .OnComplete(() =>
                            {
                                // Leaving the custom chip throws away its shown amount, so a later
                                // close with "?" counts as no input.
                                if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
                                {
                                    mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
                                }
                                Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
                                PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                                CurJumpedChipsBtnIndex = index;
                            });
                    }

                    // The custom chip asks for an amount. Any other chip sets its fixed value as
                    // the area bet right away.
                    if (index == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.SetOneChipInputValue();
                        mInputChips.gameObject.SetActive(true);
                    }
                    else
                    {
                        UIGame12Root.GetInstance().SetMyAreaChips(OneChips[index]);
                    }
                }
            }
            else
            {
                if (CurJumpedChipsBtnIndex != index)
                {
                    // Clamping turns the initial -1 into 0, so button 0 is the one lowered after
                    // Init. The label's parent is placed at its button's x.
                    CurJumpedChipsBtnIndex = Mathf.Clamp(CurJumpedChipsBtnIndex, 0, mBetChipsButtonsK.Length - 1);
                    var mjPos = mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition;
                    mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition = new Vector3(mjPos.x, 0);
                    mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(mjPos.x, 0);
                    mjPos = button.GetComponent<RectTransform>().localPosition;
                    button.GetComponent<RectTransform>().localPosition = new Vector3(mjPos.x, BetJumpY);
                    var mjTransform = mBetChipsButtonsTextK[index].transform.parent;
                    mjTransform.GetComponent<RectTransform>().localPosition = new Vector3(mjPos.x, BetJumpY);
                    PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;

                    CurJumpedChipsBtnIndex = index;
                    // The custom slot sets no bet here. Its amount arrives later through
                    // SetMyOneChipBet.
                    if (index != mBetChipsButtonsK.Length - 1)
                    {
                        UIGame12Root.GetInstance().SetMyAreaChips(OneChips[index]);
                    }
                }
            }
            // Runs on both paths, including when the click hit the chip that was already raised.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CHIPS));
        }

        private void OnClickPaymentButton()
        {
            UIGame12Root.GetInstance().SwitchRootPanel(RootPanel.Payment, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }

        /// <summary>
        /// True shows the index-1 child objects of the four action pairs, which is the disabled
        /// look.
        /// </summary>
        private void UpdateRevokeTextState(bool flag)
        {
            Color tc = (flag) ? m_GrayButtonColor : new Color(255f / 255f, 255f / 255f, 255f / 255f, 1f);
            mUndoButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mUndoButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mClearButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mClearButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mBet2xButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mBet2xButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mConfirmButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(flag);
            mConfirmButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(flag);
        }

        /// <summary>
        /// False places the eight elements at the hidden Utils offsets, and true places them at
        /// zero.
        /// </summary>
        private void SetJumpChipsState(bool zorder)
        {
            if (!zorder)
            {
                mMoveTfBgH.localPosition = new Vector2(0, Utils.video_btn_pos_y_for_cfy);
                mMoveTfBgV.localPosition = new Vector2(0, Utils.vc_history_btn_pos_y);
                mMoveTfBtnBetH.localPosition = new Vector2(0, Utils.cfy_btn_pos_y);
                mMoveTfBtnTextH.localPosition = new Vector2(0, Utils.cfy_btn_pos_y);
                mMoveTfBtnBetV.localPosition = new Vector2(Utils.vc_cfy_btn_pos_x, 0);
                mMoveTfBtnTextV.localPosition = new Vector2(Utils.vc_cfy_btn_pos_x, 0);
                mMoveTfBtnChip.localPosition = new Vector2(0, Utils.chips_btn_pos_y_for_cfy);
                mMoveTfBtnChipText.localPosition = new Vector2(0, Utils.chips_btn_pos_y_for_cfy);
            }
            else
            {
                mMoveTfBgH.localPosition = Vector2.zero;
                mMoveTfBgV.localPosition = Vector2.zero;
                mMoveTfBtnBetH.localPosition = Vector2.zero;
                mMoveTfBtnTextH.localPosition = Vector2.zero;
                mMoveTfBtnBetV.localPosition = Vector2.zero;
                mMoveTfBtnTextV.localPosition = Vector2.zero;
                mMoveTfBtnChip.localPosition = Vector2.zero;
                mMoveTfBtnChipText.localPosition = Vector2.zero;
            }
        }

        private void OnClickHistoryButton()
        {
            UIGame12Root.GetInstance().SwitchRootPanel(RootPanel.History, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(OglokSoundId.OGLOK_CLICK));
        }
        /// <summary>
        /// Listeners are removed first, because RemoveAllButtonClickEvent needs the button
        /// references that are nulled afterwards.
        /// </summary>
        private void OnDestroy()
        {
            RemoveAllButtonClickEvent();
            mUndoButtonTextH = null;
            mUndoButtonTextV = null;
            mClearButtonTextH = null;
            mClearButtonTextV = null;
            mSameButtonTextH = null;
            mSameButtonTextV = null;
            mBet2xButtonTextH = null;
            mBet2xButtonTextV = null;
            mConfirmButtonTextH = null;
            mConfirmButtonTextV = null;
            mBetChipsButtonsK = null;
            mBetChipsButtonsTextK = null;
            mUndoButtonH = null;
            mUndoButtonV = null;
            mClearButtonH = null;
            mClearButtonV = null;
            mSameButtonH = null;
            mSameButtonV = null;
            mBet2xButtonH = null;
            mBet2xButtonV = null;
            mConfirmButtonH = null;
            mConfirmButtonV = null;
            m_HistoryButton = null;
            m_PaymentButton = null;
            m_RuleButton = null;
            mInputChips = null;
            mOnClickSprite = null;
            mNoClickSprite = null;
            mMoveTfBgH = null;
            mMoveTfBgV = null;
            mMoveTfBtnBetH = null;
            mMoveTfBtnBetV = null;
            mMoveTfBtnTextH = null;
            mMoveTfBtnTextV = null;
            mMoveTfBtnChip = null;
            mMoveTfBtnChipText = null;
            BtnTweenerLst = null;
            mVedioPlayButton = null;
            mVedioStopButton = null;
            mLiveStreamButtom = null;
        }

        /// <summary>
        /// The three tab buttons drop only their own handlers. The other buttons use
        /// RemoveAllListeners, which clears listeners added from script but not persistent ones set
        /// in the Inspector.
        /// </summary>
        private void RemoveAllButtonClickEvent()
        {
            m_HistoryButton.onClick.RemoveListener(OnClickHistoryButton);
            m_PaymentButton.onClick.RemoveListener(OnClickPaymentButton);
            m_RuleButton.onClick.RemoveListener(OnClickRuleButton);

            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                mBetChipsButtonsK[i].onClick.RemoveAllListeners();
            }
            mConfirmButtonH.onClick.RemoveAllListeners();
            mConfirmButtonV.onClick.RemoveAllListeners();
            mClearButtonH.onClick.RemoveAllListeners();
            mClearButtonV.onClick.RemoveAllListeners();
            mBet2xButtonH.onClick.RemoveAllListeners();
            mBet2xButtonV.onClick.RemoveAllListeners();
            mSameButtonH.onClick.RemoveAllListeners();
            mSameButtonV.onClick.RemoveAllListeners();
            mUndoButtonH.onClick.RemoveAllListeners();
            mUndoButtonV.onClick.RemoveAllListeners();
            mLeaveButton.onClick.RemoveAllListeners();
            mVedioPlayButton.onClick.RemoveAllListeners();
            mVedioStopButton.onClick.RemoveAllListeners();
            mLiveStreamButtom.onClick.RemoveAllListeners();
        }
    }
}
