/*
 * Drives the betting table's button strip: clicks on the tab, leave and bet-action buttons go to
 * UIGame13Root.Instance with a click sound, a row of chip buttons keeps the chosen one raised by
 * BetJumpY, and the button panel slides in or out with DOTween. Chip button i stands for
 * OneChips[i], except that slots from OneChips.Length - 1 onward show "?" and the last slot opens
 * mInputChips for a typed amount, which reaches the root through OnInputChipsOk. The selection
 * lives in CurJumpedChipsBtnIndex and PreJumpedChipsBtnIndex. Every chip-jump and panel-move tween
 * is kept in BtnTweenerLst so that a new show, hide or Init can kill the old ones first. MyStart
 * (or bbbv) must run once before clicks do anything, Init (or InitChips) fills the chip labels and
 * selects a chip, and OnDestroy removes the listeners before dropping the references.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    public class UIGame13TableButtons : MonoBehaviour
    {
        [SerializeField]
        private Text[] mBetChipsButtonsTextK;
        [SerializeField]
        private Text mUndoButtonTextH;
        [SerializeField]
        private Text mUndoButtonTextV;
        [SerializeField]
        private Text mClearButtonTextH;
        [SerializeField]
        private Text mClearButtonTextV;
        [SerializeField]
        private Text mSameButtonTextH;
        [SerializeField]
        private Text mSameButtonTextV;
        [SerializeField]
        private Text mBet2xButtonTextH;
        [SerializeField]
        private Text mBet2xButtonTextV;
        [SerializeField]
        private Text mConfirmButtonTextH;
        [SerializeField]
        private Text mConfirmButtonTextV;
        [SerializeField]
        private Button[] mBetChipsButtonsK;
        [SerializeField]
        private Button mUndoButtonH;
        [SerializeField]
        private Button mUndoButtonV;
        [SerializeField]
        private Button mClearButtonH;
        [SerializeField]
        private Button mClearButtonV;
        [SerializeField]
        private Button mSameButtonH;
        [SerializeField]
        private Button mSameButtonV;
        [SerializeField]
        private Button mBet2xButtonH;
        [SerializeField]
        private Button mBet2xButtonV;
        [SerializeField]
        private Button mConfirmButtonH;
        [SerializeField]
        private Button mConfirmButtonV;
        [SerializeField]
        private Button m_PaymentButton;
        [SerializeField]
        private Button m_HistoryButton;
        [SerializeField]
        private Button m_RuleButton;
        [SerializeField]
        private Button mLeaveButton;
        [SerializeField]
        private Button m_RecordButton;
        [SerializeField]
        private UIGame13TableInputChips mInputChips;
        [SerializeField]
        private Sprite mOnClickSprite;
        [SerializeField]
        private Sprite mNoClickSprite;
        [SerializeField]
        private RectTransform mMoveTfBgH;
        [SerializeField]
        private RectTransform mMoveTfBgV;
        [SerializeField]
        private RectTransform mMoveTfBtnBetH;
        [SerializeField]
        private RectTransform mMoveTfBtnBetV;
        [SerializeField]
        private RectTransform mMoveTfBtnTextH;
        [SerializeField]
        private RectTransform mMoveTfBtnTextV;
        [SerializeField]
        private RectTransform mMoveTfBtnChip;
        [SerializeField]
        private RectTransform mMoveTfBtnChipText;
        [SerializeField]
        private RectTransform mMoveVideoRoot;

        /// <summary>
        /// Tint for disabled bet-action and Same buttons and their labels; its alpha below 1 also
        /// fades them, while enabled buttons get plain white.
        /// </summary>
        private Color m_GrayButtonColor = new Color(0.36078432f, 0.36078432f, 0.36078432f, 0.5411765f);
        /// <summary>
        /// Set true when setButtonBet or flb hides the panel and false when setButtonLock or flc
        /// shows it.
        /// </summary>
        private bool IsHideButton;
        /// <summary>
        /// Chip values by button index. Init treats the last entry as the custom slot: with these
        /// seven entries and seven buttons, buttons 0 to 5 show values and button 6 shows "?". Init
        /// replaces the array only when it is given a non-null one.
        /// </summary>
        private int[] OneChips = new int[7] { 1000, 5000, 10000, 50000, 100000, 500000, -1 };
        /// <summary>
        /// Local Y the selected chip button and its label holder are raised to; unselected chips
        /// sit at Y 0.
        /// </summary>
        private float BetJumpY = 15f;
        /// <summary>
        /// Duration in seconds of each chip raise or drop tween, so a switch settles almost at
        /// once, yet SelectChip still moves the selection indices only in the drop tween's
        /// callback.
        /// </summary>
        private float BetJumpTime = 0.01f;
        /// <summary>
        /// Index of the raised chip button, or -1 when none is, as right after Init resets it.
        /// </summary>
        private int CurJumpedChipsBtnIndex = -1;
        /// <summary>
        /// Chip that was raised before the current one; OnInputChipsClose raises it again when the
        /// custom amount entry is closed without a value.
        /// </summary>
        private int PreJumpedChipsBtnIndex = -1;
        /// <summary>
        /// Realtime deadline checked in Update; once it has passed while IsVedioButtonShow is true,
        /// the video root moves to VideoButtonHideY.
        /// </summary>
        private float CurButtonShowTime;
        private bool IsVedioButtonShow;
        private readonly float VedioButtonShowTime = 10f;
        /// <summary>
        /// Local Y that Update sends mMoveVideoRoot to when the show time runs out.
        /// </summary>
        private readonly float VideoButtonHideY = -50f;
        /// <summary>
        /// Duration in seconds of the video root move in MoveVideoRoot.
        /// </summary>
        private float ShowTweenTime = 0.3f;
        /// <summary>
        /// Current video root tween, killed before a new one starts so two moves never drive the
        /// same transform at once.
        /// </summary>
        private Tweener VideoButtonTweener;
        /// <summary>
        /// Every live chip-jump and panel-move tween. Each one removes itself when it completes,
        /// and KillButtonTweens kills and clears whatever is left.
        /// </summary>
        private List<Tweener> BtnTweenerLst = new List<Tweener>();
        private bool ShowLiveOffText;
        /// <summary>
        /// Every tab starts unselected, then the requested one gets mOnClickSprite. A DataPanelType value not
        /// listed leaves all four unselected.
        /// </summary>
        internal void isShowHistoryRule(DataPanelType tab)
        {
            m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
            m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
            m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
            m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
            switch (tab)
            {
                case DataPanelType.History:
                    m_HistoryButton.GetComponent<Image>().sprite = mOnClickSprite;
                    m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
                    break;
                case DataPanelType.Rule:
                    m_RuleButton.GetComponent<Image>().sprite = mOnClickSprite;
                    m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
                    break;
                case DataPanelType.Record:
                    m_RecordButton.GetComponent<Image>().sprite = mOnClickSprite;
                    m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
                    break;
                case DataPanelType.Payment:
                    m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mOnClickSprite;
                    break;
            }
        }

        /// <summary>
        /// Call once before the buttons are used: it wires the input panel callbacks, hides that
        /// panel and adds the click listeners. UnityEvent.AddListener does not skip duplicates, so
        /// a second call, or calling bbbv as well, makes each click run its handler twice.
        /// </summary>
        public void MyStart()
        {
            mInputChips.Init();
            mInputChips.onInputOk = OnInputChipsOk;
            mInputChips.onInputClose = OnInputChipsClose;
            mInputChips.gameObject.SetActive(false);
            AddListeners();
        }

        /// <summary>
        /// RemoveListeners runs first because it reads the button fields that the following lines
        /// set to null.
        /// </summary>
        private void OnDestroy()
        {
            RemoveListeners();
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
            m_RecordButton = null;
            m_RuleButton = null;
            mInputChips = null;
            mOnClickSprite = null;
            mNoClickSprite = null;
            m_PaymentButton = null;
            mMoveTfBgH = null;
            mMoveTfBgV = null;
            mMoveTfBtnBetH = null;
            mMoveTfBtnBetV = null;
            mMoveTfBtnTextH = null;
            mMoveTfBtnTextV = null;
            mMoveTfBtnChip = null;
            mMoveTfBtnChipText = null;
            BtnTweenerLst = null;
        }

        /// <summary>
        /// Switches the Button component of Confirm, Clear, Undo and 2x in both layouts on or off,
        /// so a disabled one ignores clicks, and applies the matching tint through
        /// SetBetActionsGray. The Same buttons are left to SetSameButtonEnabled.
        /// </summary>
        private void SetBetActionsEnabled(bool enabled)
        {
            if (!enabled)
            {
                mConfirmButtonH.enabled = false;
                mConfirmButtonV.enabled = false;
                mClearButtonH.enabled = false;
                mClearButtonV.enabled = false;
                mUndoButtonH.enabled = false;
                mUndoButtonV.enabled = false;
                mBet2xButtonH.enabled = false;
                mBet2xButtonV.enabled = false;
                SetBetActionsGray(true);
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
                SetBetActionsGray(false);
            }
        }

        /// <summary>
        /// Brings the panel in. With animate, every part starts at its SetMovePositions(false)
        /// offset, is activated, and slides to zero over Utils.FastPanel; for example mMoveTfBgH
        /// goes from (0, Utils.video_btn_pos_y_for_cfy) to (0, 0). Without animate, the parts snap
        /// to zero and are activated at once.
        /// </summary>
        public void setButtonLock(bool animate = true)
        {
            IsHideButton = false;
            // Killing the running tweens first stops a half-done hide, and DOTween's Kill does not
            // fire OnComplete, so OnHideComplete cannot deactivate the panel after this show.
            KillButtonTweens();
            if (animate)
            {
                SetMovePositions(false);
                SetMoveObjectsHidden(false);
                // Only this tween gets the callback; OnShowComplete then sets all eight parts to
                // zero.
                TweenLocalMove(mMoveTfBgH, Vector2.zero).OnComplete(OnShowComplete);
                TweenLocalMove(mMoveTfBgV, Vector2.zero);
                TweenLocalMove(mMoveTfBtnBetH, Vector2.zero);
                TweenLocalMove(mMoveTfBtnTextH, Vector2.zero);
                TweenLocalMove(mMoveTfBtnBetV, Vector2.zero);
                TweenLocalMove(mMoveTfBtnTextV, Vector2.zero);
                TweenLocalMove(mMoveTfBtnChip, Vector2.zero);
                TweenLocalMove(mMoveTfBtnChipText, Vector2.zero);
            }
            else
            {
                SetMovePositions(true);
                SetMoveObjectsHidden(false);
            }
        }

        /// <summary>
        /// Leaves the bet actions and Same both off and grey.
        /// </summary>
        public void SetBetclear()
        {
            SetBetActionsEnabled(false);
            SetSameButtonEnabled(false);
        }

        /// <summary>
        /// Hooks each button's click. The tab buttons use named methods so that RemoveListeners can
        /// take them off by reference.
        /// </summary>
        private void AddListeners()
        {
            m_HistoryButton.onClick.AddListener(OnHistoryClick);
            m_RuleButton.onClick.AddListener(OnRuleClick);
            m_RecordButton.onClick.AddListener(OnRecordClick);
            m_PaymentButton.onClick.AddListener(OnPaymentClick);
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // Each closure needs its own copy: a C# for loop shares one i across iterations,
                // so capturing i would make every chip see the final value, one past the end.
                // OneChips[index] is read at click time, so an array swapped in by Init applies to
                // the existing listeners, and OneChips must hold an entry for every chip button.
                int index = i;
                mBetChipsButtonsK[index].onClick.AddListener(delegate
                {
                    SelectChip(true, mBetChipsButtonsK[index], OneChips[index], index);
                });
            }
            mConfirmButtonH.onClick.AddListener(OnConfirmClick);
            mConfirmButtonV.onClick.AddListener(OnConfirmClick);
            mClearButtonH.onClick.AddListener(OnClearClick);
            mClearButtonV.onClick.AddListener(OnClearClick);
            mSameButtonH.onClick.AddListener(OnSameClick);
            mSameButtonV.onClick.AddListener(OnSameClick);
            mUndoButtonH.onClick.AddListener(OnUndoClick);
            mUndoButtonV.onClick.AddListener(OnUndoClick);
            mBet2xButtonH.onClick.AddListener(OnBet2xClick);
            mBet2xButtonV.onClick.AddListener(OnBet2xClick);
            mLeaveButton.onClick.AddListener(OnLeaveClick);
        }

        /// <summary>
        /// The tab buttons lose only their named handler. Every other button, including the chip
        /// buttons whose closures cannot be named, drops every listener added from code.
        /// </summary>
        private void RemoveListeners()
        {
            m_RecordButton.onClick.RemoveListener(OnRecordClick);
            m_HistoryButton.onClick.RemoveListener(OnHistoryClick);
            m_RuleButton.onClick.RemoveListener(OnRuleClick);
            m_PaymentButton.onClick.RemoveListener(OnPaymentClick);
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
        }

        /// <summary>
        /// Same steps as MyStart, with the same rule about calling it only once.
        /// </summary>
        public void bbbv()
        {
            mInputChips.Init();
            mInputChips.onInputOk = OnInputChipsOk;
            mInputChips.onInputClose = OnInputChipsClose;
            mInputChips.gameObject.SetActive(false);
            AddListeners();
        }

        /// <summary>
        /// Same as SetBetclear.
        /// </summary>
        public void fla()
        {
            SetBetActionsEnabled(false);
            SetSameButtonEnabled(false);
        }

        /// <summary>
        /// shown true puts every part at zero. shown false uses the Utils offsets: vertical for the H
        /// parts, the background and the chips, horizontal for the V bet buttons and texts.
        /// </summary>
        private void SetMovePositions(bool shown)
        {
            if (!shown)
            {
                mMoveTfBgH.localPosition = new Vector2(0f, Utils.video_btn_pos_y_for_cfy);
                mMoveTfBgV.localPosition = new Vector2(0f, Utils.vc_history_btn_pos_y);
                // The H bet buttons and texts start the show animation from Utils.cfy_btn_pos_y.
                // setButtonBet slides them toward Utils.video_btn_pos_y_for_cfy, but
                // OnHideComplete leaves them at this value.
                mMoveTfBtnBetH.localPosition = new Vector2(0f, Utils.cfy_btn_pos_y);
                mMoveTfBtnTextH.localPosition = new Vector2(0f, Utils.cfy_btn_pos_y);
                mMoveTfBtnBetV.localPosition = new Vector2(Utils.vc_cfy_btn_pos_x, 0f);
                mMoveTfBtnTextV.localPosition = new Vector2(Utils.vc_cfy_btn_pos_x, 0f);
                mMoveTfBtnChip.localPosition = new Vector2(0f, Utils.chips_btn_pos_y_for_cfy);
                mMoveTfBtnChipText.localPosition = new Vector2(0f, Utils.chips_btn_pos_y_for_cfy);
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

        /// <summary>
        /// Fills the chip row and picks a starting chip. It also leaves the bet actions and Same
        /// disabled and clears the selection. It ends with a non-click SelectChip, which plays the
        /// chip sound.
        /// </summary>
        public void Init(int[] chips)
        {
            if (chips != null)
            {
                OneChips = chips;
            }
            // Kills chip jumps still in flight, including any whose callback would set
            // CurJumpedChipsBtnIndex, before that index is reset.
            KillButtonTweens();
            CurJumpedChipsBtnIndex = -1;
            // Buttons from index 1 up drop to Y 0 here. Button 0 is dropped by the SelectChip call
            // at the end, which clamps the reset index -1 to 0. The label holder takes the
            // button's x.
            for (int i = 1; i < mBetChipsButtonsK.Length; i++)
            {
                Vector3 localPosition = mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition;
                mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                mBetChipsButtonsTextK[i].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
            }
            // Clears any amount typed earlier into the custom slot's label.
            mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
            Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            SetBetActionsEnabled(false);
            SetSameButtonEnabled(false);
            // num counts the chips below MinBaseCoin and becomes the index selected at the end.
            // That is the first allowed chip only when the values rise by index: with the defaults
            // and a MinBaseCoin of 5000, only 1000 is disabled, num is 1 and the 5000 chip is
            // raised.
            int num = 0;
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // Slots at OneChips.Length - 1 or beyond become "?" slots; for example, four
                // values and seven buttons give values on buttons 0 to 2 and "?" on buttons 3 to
                // 6.
                if (i < OneChips.Length - 1)
                {
                    // Values of 1000 and up go through Utils.FormatK. Smaller values are shown as plain
                    // digits, and this branch does not re-enable the button or reset its colour.
                    if (OneChips[i] >= 1000)
                    {
                        mBetChipsButtonsTextK[i].text = Utils.FormatK(OneChips[i]);
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                        mBetChipsButtonsK[i].enabled = true;
                        Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                    }
                    else
                    {
                        Text text = mBetChipsButtonsTextK[i];
                        text.text = OneChips[i] + string.Empty;
                        Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                    }
                    // Chips below the value from MinBaseCoin are tinted grey (about 116/255 per channel)
                    // and disabled. This runs after the branch above, so it overrides the white
                    // colour and enabled state set there.
                    if (OneChips[i] < UIGame13Root.Instance.MinBaseCoin)
                    {
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = new Color(0.45490196f, 0.45490196f, 0.45490196f);
                        mBetChipsButtonsK[i].enabled = false;
                        num++;
                    }
                }
                else
                {
                    mBetChipsButtonsTextK[i].text = "?";
                    mBetChipsButtonsK[i].enabled = true;
                    Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                }
            }
            // When every value slot is below MinBaseCoin, num reaches OneChips.Length - 1. With
            // the seven defaults and seven buttons, that selects button 6, the custom slot, and
            // its -1 entry is never sent, because SelectChip sends no value for the last button.
            SelectChip(false, mBetChipsButtonsK[num], OneChips[num], num);
        }

        /// <summary>
        /// Same as SetConfrimBtn: bet actions on, Same off.
        /// </summary>
        public void fkz()
        {
            SetBetActionsEnabled(true);
            SetSameButtonEnabled(false);
        }

        /// <summary>
        /// Each action button only forwards to the root and plays the click sound. Whether it can
        /// be clicked comes from the state methods such as SetConfrimBtn, SetLaseIt and
        /// SetBetclear.
        /// </summary>
        private void OnBet2xClick()
        {
            UIGame13Root.Instance.SendAll2XConfirm();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        private void OnClearClick()
        {
            UIGame13Root.Instance.SendAllClear();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        private void OnSameClick()
        {
            UIGame13Root.Instance.SendAllSame();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Tints both the button Image and its Text so the label fades with the button; new
        /// Color(1f, 1f, 1f, 1f) equals the Color.white used by SetSameButtonEnabled.
        /// </summary>
        private void SetBetActionsGray(bool gray)
        {
            Color color = (gray ? m_GrayButtonColor : new Color(1f, 1f, 1f, 1f));
            mUndoButtonH.GetComponent<Image>().color = color;
            mUndoButtonTextH.color = color;
            mUndoButtonV.GetComponent<Image>().color = color;
            mUndoButtonTextV.color = color;
            mClearButtonH.GetComponent<Image>().color = color;
            mClearButtonTextH.color = color;
            mClearButtonV.GetComponent<Image>().color = color;
            mClearButtonTextV.color = color;
            mBet2xButtonH.GetComponent<Image>().color = color;
            mBet2xButtonTextH.color = color;
            mBet2xButtonV.GetComponent<Image>().color = color;
            mBet2xButtonTextV.color = color;
            mConfirmButtonH.GetComponent<Image>().color = color;
            mConfirmButtonTextH.color = color;
            mConfirmButtonV.GetComponent<Image>().color = color;
            mConfirmButtonTextV.color = color;
        }

        /// <summary>
        /// Only requests the Payment data. The tab sprites are not touched here; isShowHistoryRule
        /// and HighlightPanelTab set them.
        /// </summary>
        private void OnPaymentClick()
        {
            UIGame13Root.Instance.RequestPanelData(DataPanelType.Payment, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Kill skips OnComplete, so no tween removes itself from BtnTweenerLst while this loop
        /// runs, and a killed tween leaves its object wherever it stopped.
        /// </summary>
        private void KillButtonTweens()
        {
            foreach (Tweener tweener in BtnTweenerLst)
            {
                tweener.Kill();
            }
            BtnTweenerLst.Clear();
        }

        private void OnRecordClick()
        {
            UIGame13Root.Instance.RequestPanelData(DataPanelType.Record, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Same steps as Init.
        /// </summary>
        public void InitChips(int[] chips)
        {
            if (chips != null)
            {
                OneChips = chips;
            }
            KillButtonTweens();
            CurJumpedChipsBtnIndex = -1;
            for (int i = 1; i < mBetChipsButtonsK.Length; i++)
            {
                Vector3 localPosition = mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition;
                mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                mBetChipsButtonsTextK[i].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
            }
            mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
            Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            SetBetActionsEnabled(false);
            SetSameButtonEnabled(false);
            int num = 0;
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                if (i < OneChips.Length - 1)
                {
                    if (OneChips[i] >= 1000)
                    {
                        mBetChipsButtonsTextK[i].text = Utils.FormatK(OneChips[i]);
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                        mBetChipsButtonsK[i].enabled = true;
                        Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                    }
                    else
                    {
                        Text text = mBetChipsButtonsTextK[i];
                        text.text = OneChips[i] + string.Empty;
                        Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                    }
                    if (OneChips[i] < UIGame13Root.Instance.MinBaseCoin)
                    {
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = new Color(0.45490196f, 0.45490196f, 0.45490196f);
                        mBetChipsButtonsK[i].enabled = false;
                        num++;
                    }
                }
                else
                {
                    mBetChipsButtonsTextK[i].text = "?";
                    mBetChipsButtonsK[i].enabled = true;
                    Utils.SetTextFont(mBetChipsButtonsTextK[i], 18);
                }
            }
            SelectChip(false, mBetChipsButtonsK[num], OneChips[num], num);
        }

        /// <summary>
        /// Same pattern as SetBetActionsEnabled for the Same buttons alone: the component goes on
        /// or off, and the button and label get a white or grey tint.
        /// </summary>
        private void SetSameButtonEnabled(bool enabled)
        {
            mSameButtonH.enabled = enabled;
            mSameButtonV.enabled = enabled;
            Color color = (enabled ? Color.white : m_GrayButtonColor);
            mSameButtonH.GetComponent<Image>().color = color;
            mSameButtonTextH.color = color;
            mSameButtonV.GetComponent<Image>().color = color;
            mSameButtonTextV.color = color;
        }

        /// <summary>
        /// Sends the panel out, closing the custom amount panel first. With animate, every part is
        /// activated at zero and slides to its hidden offset over Utils.FastPanel, and then
        /// OnHideComplete deactivates them. Without animate, they snap to the offsets and are
        /// deactivated at once.
        /// </summary>
        public void setButtonBet(bool animate = true)
        {
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            KillButtonTweens();
            if (animate)
            {
                SetMovePositions(true);
                SetMoveObjectsHidden(false);
                // The H bet buttons and texts head for Utils.video_btn_pos_y_for_cfy, yet their
                // resting place once hidden is Utils.cfy_btn_pos_y, set by OnHideComplete through
                // SetMovePositions(false).
                TweenLocalMove(mMoveTfBgH, new Vector2(0f, Utils.video_btn_pos_y_for_cfy)).OnComplete(OnHideComplete);
                TweenLocalMove(mMoveTfBgV, new Vector2(0f, Utils.vc_history_btn_pos_y));
                TweenLocalMove(mMoveTfBtnBetV, new Vector2(Utils.vc_cfy_btn_pos_x, 0f));
                TweenLocalMove(mMoveTfBtnTextV, new Vector2(Utils.vc_cfy_btn_pos_x, 0f));
                TweenLocalMove(mMoveTfBtnBetH, new Vector2(0f, Utils.video_btn_pos_y_for_cfy));
                TweenLocalMove(mMoveTfBtnTextH, new Vector2(0f, Utils.video_btn_pos_y_for_cfy));
                TweenLocalMove(mMoveTfBtnChip, new Vector2(0f, Utils.chips_btn_pos_y_for_cfy));
                TweenLocalMove(mMoveTfBtnChipText, new Vector2(0f, Utils.chips_btn_pos_y_for_cfy));
            }
            else
            {
                SetMovePositions(false);
                SetMoveObjectsHidden(true);
            }
        }

        private void OnLeaveClick()
        {
            UIGame13Root.Instance.ShowBackMessage();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Runs when mMoveTfBgH arrives at zero. It sets all eight parts to zero, which also covers
        /// the parts whose tweens have no callback of their own.
        /// </summary>
        private void OnShowComplete()
        {
            SetMovePositions(true);
            SetMoveObjectsHidden(false);
        }

        /// <summary>
        /// realtimeSinceStartup is not scaled by Time.timeScale, so the deadline runs on even while
        /// game time is slowed or paused. The flag is cleared first, so the hide move starts only
        /// once.
        /// </summary>
        private void Update()
        {
            if (IsVedioButtonShow && CurButtonShowTime < Time.realtimeSinceStartup)
            {
                IsVedioButtonShow = false;
                MoveVideoRoot(VideoButtonHideY);
            }
        }

        /// <summary>
        /// Same as isShowHistoryRule.
        /// </summary>
        internal void HighlightPanelTab(DataPanelType tab)
        {
            m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
            m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
            m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
            m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
            switch (tab)
            {
                case DataPanelType.History:
                    m_HistoryButton.GetComponent<Image>().sprite = mOnClickSprite;
                    m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
                    break;
                case DataPanelType.Rule:
                    m_RuleButton.GetComponent<Image>().sprite = mOnClickSprite;
                    m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
                    break;
                case DataPanelType.Record:
                    m_RecordButton.GetComponent<Image>().sprite = mOnClickSprite;
                    m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mNoClickSprite;
                    break;
                case DataPanelType.Payment:
                    m_RecordButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_HistoryButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_RuleButton.GetComponent<Image>().sprite = mNoClickSprite;
                    m_PaymentButton.GetComponent<Image>().sprite = mOnClickSprite;
                    break;
            }
        }

        /// <summary>
        /// The amount goes to the root first, then the custom label shows it. The label uses the
        /// same 1000 threshold as Init, for example Utils.FormatK for 5000 and "500" for 500.
        /// </summary>
        private void OnInputChipsOk(long value)
        {
            UIGame13Root.Instance.SetOneChip(value);
            if (value >= 1000)
            {
                // Once this label no longer reads "?", OnInputChipsClose leaves the custom slot
                // selected instead of reverting to the previous chip.
                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = Utils.FormatK(value);
                Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            }
            else
            {
                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = value + string.Empty;
                Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            }
        }

        /// <summary>
        /// Raises or drops a chip or its label holder to local Y y over BetJumpTime and records the
        /// tween in BtnTweenerLst. tweener is declared before the assignment so the callback can
        /// remove this same tween. The callback also sets the exact y and keeps the current x.
        /// </summary>
        private Tweener TweenLocalY(GameObject target, float y)
        {
            Tweener tweener = null;
            tweener = (target.transform.DOLocalMoveY(y, BetJumpTime)).OnComplete(delegate
            {
                target.transform.localPosition = new Vector3(target.transform.localPosition.x, y);
                BtnTweenerLst.Remove(tweener);
            });
            BtnTweenerLst.Add(tweener);
            return tweener;
        }

        private void OnHistoryClick()
        {
            UIGame13Root.Instance.RequestPanelData(DataPanelType.History, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Same steps as setButtonLock.
        /// </summary>
        public void flc(bool animate = true)
        {
            IsHideButton = false;
            KillButtonTweens();
            if (animate)
            {
                SetMovePositions(false);
                SetMoveObjectsHidden(false);
                TweenLocalMove(mMoveTfBgH, Vector2.zero).OnComplete(OnShowComplete);
                TweenLocalMove(mMoveTfBgV, Vector2.zero);
                TweenLocalMove(mMoveTfBtnBetH, Vector2.zero);
                TweenLocalMove(mMoveTfBtnTextH, Vector2.zero);
                TweenLocalMove(mMoveTfBtnBetV, Vector2.zero);
                TweenLocalMove(mMoveTfBtnTextV, Vector2.zero);
                TweenLocalMove(mMoveTfBtnChip, Vector2.zero);
                TweenLocalMove(mMoveTfBtnChipText, Vector2.zero);
            }
            else
            {
                SetMovePositions(true);
                SetMoveObjectsHidden(false);
            }
        }

        /// <summary>
        /// Runs when mMoveTfBgH finishes hiding: all eight parts go to their hidden offsets and are
        /// deactivated.
        /// </summary>
        private void OnHideComplete()
        {
            SetMovePositions(false);
            SetMoveObjectsHidden(true);
        }

        private void SetMoveObjectsHidden(bool hidden)
        {
            mMoveTfBgH.gameObject.SetActive(!hidden);
            mMoveTfBgV.gameObject.SetActive(!hidden);
            mMoveTfBtnBetH.gameObject.SetActive(!hidden);
            mMoveTfBtnTextH.gameObject.SetActive(!hidden);
            mMoveTfBtnBetV.gameObject.SetActive(!hidden);
            mMoveTfBtnTextV.gameObject.SetActive(!hidden);
            mMoveTfBtnChip.gameObject.SetActive(!hidden);
            mMoveTfBtnChipText.gameObject.SetActive(!hidden);
        }

        /// <summary>
        /// Slides mMoveVideoRoot to local Y y over ShowTweenTime. The completion sets (0, y), so
        /// the root's x ends at 0 whatever it was before.
        /// </summary>
        private void MoveVideoRoot(float y)
        {
            if (VideoButtonTweener != null)
            {
                VideoButtonTweener.Kill();
                VideoButtonTweener = null;
            }
            VideoButtonTweener = mMoveVideoRoot.DOLocalMoveY(y, ShowTweenTime).OnComplete(delegate
            {
                mMoveVideoRoot.localPosition = new Vector2(0f, y);
            });
        }

        private void OnConfirmClick()
        {
            UIGame13Root.Instance.SendClickConfirm();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Only acts when the custom slot is the selected chip. If its label still reads "?", no
        /// amount was confirmed, so the custom slot drops and the previous chip rises again. No
        /// root call is needed, because choosing the custom slot never sent SetOneChip from this
        /// class.
        /// </summary>
        private void OnInputChipsClose(long value)
        {
            if (CurJumpedChipsBtnIndex != mBetChipsButtonsK.Length - 1)
            {
                return;
            }
            Text text = mBetChipsButtonsTextK[CurJumpedChipsBtnIndex];
            if (text.text.CompareTo("?") == 0)
            {
                TweenLocalY(mBetChipsButtonsK[CurJumpedChipsBtnIndex].gameObject, 0f);
                TweenLocalY(mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.gameObject, 0f);
                TweenLocalY(mBetChipsButtonsK[PreJumpedChipsBtnIndex].gameObject, BetJumpY);
                TweenLocalY(mBetChipsButtonsTextK[PreJumpedChipsBtnIndex].transform.parent.gameObject, BetJumpY);
                CurJumpedChipsBtnIndex = PreJumpedChipsBtnIndex;
            }
        }

        private void OnRuleClick()
        {
            UIGame13Root.Instance.RequestPanelData(DataPanelType.Rule, true);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// clicked true is a player tap and animates; clicked false is Init's setup and snaps
        /// positions. Only non-custom chips send OneChips[index] to the root. The last button
        /// instead opens mInputChips with a cleared number, and its amount arrives later through
        /// OnInputChipsOk.
        /// </summary>
        private void SelectChip(bool clicked, Button button, long value, int index)
        {
            if (clicked)
            {
                // Tapping the already raised chip changes nothing, except that the custom slot
                // reopens its input panel.
                if (CurJumpedChipsBtnIndex == index)
                {
                    if (index == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.ResetNumber();
                        mInputChips.gameObject.SetActive(true);
                    }
                }
                else
                {
                    TweenLocalY(button.gameObject, BetJumpY);
                    TweenLocalY(mBetChipsButtonsTextK[index].transform.parent.gameObject, BetJumpY);
                    // With nothing raised, the indices change at once, so PreJumpedChipsBtnIndex
                    // becomes -1.
                    if (CurJumpedChipsBtnIndex == -1)
                    {
                        PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                        CurJumpedChipsBtnIndex = index;
                    }
                    else
                    {
                        // Otherwise the old chip drops, and the indices move only when its drop
                        // tween completes, BetJumpTime later. If the chip being left is the custom
                        // slot, its label is reset to "?" at that point.
                        TweenLocalY(mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.gameObject, 0f);
                        TweenLocalY(mBetChipsButtonsK[CurJumpedChipsBtnIndex].gameObject, 0f).OnComplete(delegate
                        {
                            if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
                            {
                                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
                            }
                            Utils.SetTextFont(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
                            PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                            CurJumpedChipsBtnIndex = index;
                        });
                    }
                    if (index == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.ResetNumber();
                        mInputChips.gameObject.SetActive(true);
                    }
                    else
                    {
                        UIGame13Root.Instance.SetOneChip(OneChips[index]);
                    }
                }
            }
            else if (CurJumpedChipsBtnIndex != index)
            {
                // Init's path: a -1 index is clamped to 0, so button 0 is the one dropped when
                // nothing was raised, and PreJumpedChipsBtnIndex then becomes 0. When index
                // already equals the current one, nothing moves and nothing is sent.
                CurJumpedChipsBtnIndex = Mathf.Clamp(CurJumpedChipsBtnIndex, 0, mBetChipsButtonsK.Length - 1);
                Vector3 localPosition = mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition;
                mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                localPosition = button.GetComponent<RectTransform>().localPosition;
                button.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, BetJumpY);
                mBetChipsButtonsTextK[index].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, BetJumpY);
                PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                CurJumpedChipsBtnIndex = index;
                if (index != mBetChipsButtonsK.Length - 1)
                {
                    UIGame13Root.Instance.SetOneChip(OneChips[index]);
                }
            }
            // The chip sound plays on every call, including Init's and repeat taps.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CHIPS));
        }

        private void OnUndoClick()
        {
            UIGame13Root.Instance.OnAllUndo();
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SicboSoundId.SICBO_CLICK));
        }

        /// <summary>
        /// Bet actions off and grey, Same on.
        /// </summary>
        public void SetLaseIt()
        {
            SetBetActionsEnabled(false);
            SetSameButtonEnabled(true);
        }

        /// <summary>
        /// Bet actions on, Same off and grey.
        /// </summary>
        public void SetConfrimBtn()
        {
            SetBetActionsEnabled(true);
            SetSameButtonEnabled(false);
        }

        /// <summary>
        /// Same steps as setButtonBet.
        /// </summary>
        public void flb(bool animate = true)
        {
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            KillButtonTweens();
            if (animate)
            {
                SetMovePositions(true);
                SetMoveObjectsHidden(false);
                TweenLocalMove(mMoveTfBgH, new Vector2(0f, Utils.video_btn_pos_y_for_cfy)).OnComplete(OnHideComplete);
                TweenLocalMove(mMoveTfBgV, new Vector2(0f, Utils.vc_history_btn_pos_y));
                TweenLocalMove(mMoveTfBtnBetV, new Vector2(Utils.vc_cfy_btn_pos_x, 0f));
                TweenLocalMove(mMoveTfBtnTextV, new Vector2(Utils.vc_cfy_btn_pos_x, 0f));
                TweenLocalMove(mMoveTfBtnBetH, new Vector2(0f, Utils.video_btn_pos_y_for_cfy));
                TweenLocalMove(mMoveTfBtnTextH, new Vector2(0f, Utils.video_btn_pos_y_for_cfy));
                TweenLocalMove(mMoveTfBtnChip, new Vector2(0f, Utils.chips_btn_pos_y_for_cfy));
                TweenLocalMove(mMoveTfBtnChipText, new Vector2(0f, Utils.chips_btn_pos_y_for_cfy));
            }
            else
            {
                SetMovePositions(false);
                SetMoveObjectsHidden(true);
            }
        }

        /// <summary>
        /// Same as SetLaseIt.
        /// </summary>
        public void fky()
        {
            SetBetActionsEnabled(false);
            SetSameButtonEnabled(true);
        }

        /// <summary>
        /// All panel parts move over the same duration, Utils.FastPanel. That is why only the first tween in
        /// show and hide gets the completion callback.
        /// </summary>
        private Tweener TweenLocalMove(RectTransform target, Vector2 position)
        {
            // As in TweenLocalY, the callback removes this same tween from BtnTweenerLst. Unlike
            // TweenLocalY, no final position is set here; OnShowComplete and OnHideComplete do
            // that.
            Tweener tweener = null;
            tweener = (target.DOLocalMove(position, Utils.FastPanel)).OnComplete(delegate
            {
                BtnTweenerLst.Remove(tweener);
            });
            BtnTweenerLst.Add(tweener);
            return tweener;
        }
    }
}
