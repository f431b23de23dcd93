/*
 * Drives a betting panel where the player folds, checks or calls, or picks a raise amount and
 * confirms it; each choice is sent through LobbyManager.AddJetton and the panel then slides away.
 * ShowButtons or ShowButtonsBaiCao must run first: it stores the server notice, sets the lowest
 * and highest allowed amounts, picks bet or raise mode and slides the panel in. Every amount
 * change ends in mConfirmValue, either through OnSlider for exact values (pot buttons, all-in,
 * steps) or through DealPiont for drag positions snapped to double-blind steps. Both redraw the
 * 33-segment bar, the total text and the all-in effect. Closing moves the bar down, then the panel
 * sideways, then fires CONFIRM_PAGE_HIDE.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5ConfirmPage : MonoBehaviour
    {
        /// <summary>
        /// Root panel image; its anchored X is tweened to 0 to show the panel and to its scaled
        /// width plus 33 to push it out of view.
        /// </summary>
        [SerializeField]
        private Image mRootImage;
        /// <summary>
        /// Bar whose Image rect moves to local Y 318 on show and 208 on hide; when null, Show, Hide
        /// and Close do nothing, so CONFIRM_PAGE_HIDE is not fired.
        /// </summary>
        [SerializeField]
        private GameObject mBarObj;
        [SerializeField]
        private Button mFoldButton;
        [SerializeField]
        private Button mCheckButton;
        [SerializeField]
        private Button mCallButton;
        [SerializeField]
        private Button mConfirmButton;
        [SerializeField]
        private Text mCallText;
        [SerializeField]
        private Text mTotalText;
        [SerializeField]
        private Button mAllInButton;
        [SerializeField]
        private Button mFivePotButton;
        [SerializeField]
        private Button mThreePotButton;
        [SerializeField]
        private Button mOnePotButton;
        [SerializeField]
        private UGUIGame5LocText mSliderTitle;
        /// <summary>
        /// Bar segments lit from index 0 upward; ShowSliderProgress lights at most 33 of them.
        /// </summary>
        [SerializeField]
        private Image[] mSliderShowImage;
        [SerializeField]
        private GameObject mAllInEffect;
        [SerializeField]
        private GameObject mAllInText;

        /// <summary>
        /// Drag surface; OnEnable assigns its onPointDown and onDrag delegates so pointer positions
        /// reach HandleConfirmEventPosVec.
        /// </summary>
        [SerializeField]
        ButtonPointerDown mSlideButton;

        /// <summary>
        /// Labels beside the bar showing 90%, 70% and 40% of mMaxRaiseValue, filled in by
        /// ShowButtons.
        /// </summary>
        [SerializeField]
        Text mNumPercent9;
        [SerializeField]
        Text mNumPercent7;
        [SerializeField]
        Text mNumPercent4;

        /// <summary>
        /// Rect used as the coordinate space for pointer positions; the usable bar runs from local
        /// Y -125 (0%) to 204 (100%).
        /// </summary>
        [SerializeField] Transform mDianDianFather;

        /// <summary>
        /// Amount currently selected; sent on confirm as is for a bet, or minus mTurnBet for a
        /// raise.
        /// </summary>
        private long mConfirmValue;
        /// <summary>
        /// Amount sent with CALL; only assigned in raise mode.
        /// </summary>
        private long mCallValue;
        private DominoProto.SC_SUBS_NOTICE_BET mNoticeBet;
        /// <summary>
        /// Lowest selectable amount: iRaiseLeast for a bet, iCurTurnMaxJetton + iRaiseLeast for a
        /// raise.
        /// </summary>
        private long mLessRaiseValue;
        /// <summary>
        /// Drag and step amounts move in units of twice this value; AdjustCount divides by it, so
        /// it must not be zero.
        /// </summary>
        private int mSmallBlind;//最小加注分
        /// <summary>
        /// Highest selectable amount and the divisor for the bar ratio: the whole stack when
        /// iAllInMost covers it, otherwise iAllInMost.
        /// </summary>
        private long mMaxRaiseValue;

        private long mMyJetton;
        /// <summary>
        /// Chips already put in this turn; subtracted in raise mode so only the extra chips are
        /// sent.
        /// </summary>
        private long mTurnBet;

        private bool mIsBet;//是否是下注还是加注 true:下注 false:加注

        /// <summary>
        /// Text tints for enabled (yellow) and disabled (gray) pot buttons; the image colors below
        /// keep white RGB and change only alpha.
        /// </summary>
        private Color mColorTextGray = new Color(160 / 255f, 160 / 255f, 160 / 255f, 1);
        private Color mColorTextYellow = new Color(250 / 255f, 195 / 255f, 48 / 255f, 1);

        private Color mColorImageGray = new Color(1, 1, 1, 100 / 255f);
        private Color mColorImageYellow = new Color(1, 1, 1, 1);

        /// <summary>
        /// Setting enabled to false blocks clicks but leaves the button visible, so the disabled
        /// look comes from tinting its own Image and its first child's Text or Image. Expects the
        /// button to have at least one child.
        /// </summary>
        private void SetButtonActive(bool active, Button button)
        {
            button.enabled = active;
            Transform t = button.transform.GetChild(0);
            if (active)
            {
                button.GetComponent<Image>().color = mColorImageYellow;
                if (t != null)
                {
                    if (t.GetComponent<Text>() != null)
                    {
                        t.GetComponent<Text>().color = mColorTextYellow;
                    }
                    if (t.GetComponent<Image>() != null)
                    {
                        t.GetComponent<Image>().color = mColorImageYellow;
                    }
                }
            }
            else
            {
                button.GetComponent<Image>().color = mColorImageGray;
                if (t != null)
                {
                    if (t.GetComponent<Text>() != null)
                    {
                        t.GetComponent<Text>().color = mColorTextGray;
                    }
                    if (t.GetComponent<Image>() != null)
                    {
                        t.GetComponent<Image>().color = mColorImageGray;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the all-in effect once num reaches the maximum. The extra text appears only when
        /// the maximum is the whole stack rather than the iAllInMost cap. Both objects get a
        /// sorting order one above this page's Canvas, so their renderers draw over the UI; a
        /// Canvas is required on this GameObject.
        /// </summary>
        private void CheckAllInEffective(long num)
        {
            //全下特效判断
            if (mMaxRaiseValue <= num)
            {
                if (mNoticeBet.iAllInMost >= mNoticeBet.iMyJetton)
                {
                    mAllInText.SetActive(true);
                }
                else
                {
                    mAllInText.SetActive(false);
                }
                mAllInEffect.SetActive(true);
                int order = this.gameObject.GetComponent<Canvas>().sortingOrder + 1;
                ChangeRendererModelOrder(mAllInEffect, order);
                ChangeRendererModelOrder(mAllInText, order);
            }
            else
            {
                mAllInEffect.SetActive(false);
                mAllInText.SetActive(false);
            }
        }

        void Start()
        {

        }

        /// <summary>
        /// Sends FOLD with a zero amount, then slides the panel out.
        /// </summary>
        private void HandleFoldButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            RenteZo<LobbyManager>.GetInstance().AddJetton((int)OP_TYPE_NUM.FOLD, 0);
            Hide();
        }

        void OnDisable()
        {
            mFoldButton.onClick.RemoveListener(HandleFoldButton);
            mCheckButton.onClick.RemoveListener(HandleCheckButton);
            mCallButton.onClick.RemoveListener(HandleCallButton);
            mConfirmButton.onClick.RemoveListener(HandleConfirmButton);

            mAllInButton.onClick.RemoveListener(HandleAllInButton);

            mFivePotButton.onClick.RemoveListener(HandleFivePotButton);
            mThreePotButton.onClick.RemoveListener(HandleThreePotButton);
            mOnePotButton.onClick.RemoveListener(HandleOnePotButton);
        }
        /// <summary>
        /// Re-enables the pot buttons for a new notice; SetButtonActive later disables them again
        /// from the notice flags and also resets their tints.
        /// </summary>
        void InitPotButton()
        {
            mFivePotButton.enabled = true;
            mThreePotButton.enabled = true;
            mOnePotButton.enabled = true;
        }
        /// <summary>
        /// Fits the total label's width to its text plus 1 while keeping its height, so it must run
        /// after the text is set.
        /// </summary>
        void ResetRectSize()
        {
            mTotalText.GetComponent<RectTransform>().sizeDelta = new Vector2(mTotalText.preferredWidth + 1, mTotalText.GetComponent<RectTransform>().sizeDelta.y);
        }
        /// <summary>
        /// The chip sound plays only when the target differs from the current amount. OnSlider
        /// still clamps the pot value, so a pot of 400 with a maximum of 300 selects 300.
        /// </summary>
        private void HandleOnePotButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (mConfirmValue != mNoticeBet.iPot * 1)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }
            OnSlider(mNoticeBet.iPot * 1);
        }
        private void HandleThreePotButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (mConfirmValue != mNoticeBet.iPot * 3)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }
            OnSlider(mNoticeBet.iPot * 3);
        }
        /// <summary>
        /// Steps down by one double-blind unit, e.g. blind 10 moves 120 to 100; OnSlider raises
        /// anything below the minimum back to it, so repeated presses at the minimum stay there.
        /// </summary>
        private void HandleReduceEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (mConfirmValue > mLessRaiseValue)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue -= (mSmallBlind * 2);
            OnSlider(mConfirmValue);
        }
        /// <summary>
        /// Steps up by one double-blind unit; OnSlider caps the result at the maximum.
        /// </summary>
        private void HandleAddEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            Debug.LogError("HandleAddEvent");
            if (mConfirmValue < mMaxRaiseValue)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue += (mSmallBlind * 2);
            OnSlider(mConfirmValue);
            Debug.LogError("HandleAddEvent222");
        }
        /// <summary>
        /// Turns a bar ratio in [0, 1] into an amount. Example: maximum 1000, blind 10, ratio 0.51
        /// gives 510 and segment 16. AdjustCount snaps this to 500, so the segment is recomputed as
        /// ceil(500/1000*33) = 17. The minimum check runs next, then the final cap at the maximum.
        /// The chip sound plays only when the amount changes.
        /// </summary>
        private void DealPiont(float percent)
        {
            int x = (int)(percent * 33);//判断属于小点的第几位
            long t = mMaxRaiseValue;
            long num = (long)((double)percent * t);
            long temp = num;
            num = AdjustCount(num);
            // Snapping changed the amount, so the bar ratio is rebuilt from the snapped value to
            // keep the picture and the number in step.
            if (temp != num)//进行校准之后，跟预想的消息不一致，需要矫正图片
            {
                x = (int)Mathf.Ceil((float)num / t * 33);//判断属于小点的第几位
                percent = x / 33f;
            }
            // Below the minimum and short of a full bar, the amount is forced up to the minimum
            // and the bar follows it.
            if (num < mLessRaiseValue && x < 33)
            {
                num = mLessRaiseValue;
                x = (int)Mathf.Ceil((float)num / t * 33);//判断属于小点的第几位
                percent = x / 33f;
            }
            ShowSliderProgress(percent);
            // The text and mConfirmValue are capped at the maximum, but the bar drawn above keeps
            // its computed ratio.
            if (num > t)
            {
                num = t;
            }
            if (mTotalText != null)
            {
                mTotalText.text = NumberFormatter.Format(num);
            }
            ResetRectSize();
            if (mConfirmValue != num)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue = num;
            CheckAllInEffective(num);
        }
        /// <summary>
        /// Selects five times the pot; it plays the sound and clamps the same way as the one-pot
        /// button.
        /// </summary>
        private void HandleFivePotButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (mConfirmValue != mNoticeBet.iPot * 5)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }
            OnSlider(mNoticeBet.iPot * 5);
        }
        /// <summary>
        /// Selects the maximum; through OnSlider this fills the bar and triggers the all-in effect.
        /// </summary>
        private void HandleAllInButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            OnSlider(mMaxRaiseValue);
        }
        /// <summary>
        /// Sets one sorting order on the object's Renderer and on the Renderers found under it, so
        /// particle or mesh parts draw above the Canvas. GetComponentsInChildren also returns the
        /// object's own Renderer.
        /// </summary>
        private void ChangeRendererModelOrder(GameObject go, int newOrder)
        {
            Renderer render = go.GetComponent<Renderer>();
            if (render != null)
            {
                render.sortingOrder = newOrder;
            }

            Renderer[] allRenderers = go.GetComponentsInChildren<Renderer>();
            if (allRenderers != null)
            {
                for (int i = 0; i < allRenderers.Length; ++i)
                {
                    allRenderers[i].sortingOrder = newOrder;
                }
            }
        }

        /// <summary>
        /// Lights ceil(percent * 33) segments with a minimum of one, so the bar never looks empty;
        /// for example, 0.5 lights 17.
        /// </summary>
        private void ShowSliderProgress(float percent)
        {
            int count = (int)(Mathf.Ceil(percent * 33f));
            if (count < 1) count = 1;
            for (int i = 0; i < mSliderShowImage.Length; i++)
            {
                if (i < count)
                    mSliderShowImage[i].gameObject.SetActive(true);
                else
                    mSliderShowImage[i].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Second stage of opening: after the panel reaches X 0, the bar rises to local Y 318.
        /// </summary>
        private void Show()
        {
            if (mBarObj != null)
            {
                mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(318, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                {

                });
            }
        }

        /// <summary>
        /// Reverses the opening: the bar drops to Y 208, then the panel slides right by its scaled
        /// width plus 33, then CONFIRM_PAGE_HIDE is fired. The target X is read before the tweens
        /// start.
        /// </summary>
        public void Close()
        {
            if (mBarObj != null)
            {
                float x = mRootImage.rectTransform.sizeDelta.x * mRootImage.rectTransform.localScale.x + 33;
                mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(208, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    mRootImage.rectTransform.DOAnchorPosX(x, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                    {
                        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(Game5EventDispatcher.CONFIRM_PAGE_HIDE, null);
                    });
                });
            }
        }
        /// <summary>
        /// Same two-stage exit as Close; every action button calls it after sending its action.
        /// </summary>
        public void Hide()
        {
            if (mBarObj != null)
            {
                float x = mRootImage.rectTransform.sizeDelta.x * mRootImage.rectTransform.localScale.x + 33;
                mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(208, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    mRootImage.rectTransform.DOAnchorPosX(x, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                    {
                        RenteZo<GlobalEventNotify>.GetInstance().FireEvent(Game5EventDispatcher.CONFIRM_PAGE_HIDE, null);
                    });
                });
            }
        }

        /// <summary>
        /// Pointer down jumps the amount straight to the touched position.
        /// </summary>
        public void HandleDragEvent(PointerEventData data)//屏幕坐标
        {
            HandleConfirmEventPosVec(data.position);
        }

        public void OnDrag(PointerEventData data)
        {
            HandleConfirmEventPosVec(data.position);
        }

        /// <summary>
        /// Sends CHECK with a zero amount; this button is shown only in bet mode.
        /// </summary>
        void HandleCheckButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            RenteZo<LobbyManager>.GetInstance().AddJetton((int)OP_TYPE_NUM.CHECK, 0);
            Hide();
        }
        void HandleCallButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            RenteZo<LobbyManager>.GetInstance().AddJetton((int)OP_TYPE_NUM.CALL, mCallValue);
            Hide();
        }

        /// <summary>
        /// The action type depends on the notice's bShowBet flag. The amount is mConfirmValue for a
        /// bet; for a raise, mTurnBet is taken off, so 600 confirmed with 200 already in sends 400.
        /// </summary>
        private void HandleConfirmButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            int optypeNum = 0;
            if (mNoticeBet.bShowBet)
            {
                optypeNum = (int)OP_TYPE_NUM.RESIDUAL_DROP_RED;
            }
            else
            {
                optypeNum = (int)OP_TYPE_NUM.RESIDUAL_DROP_NOT_RED;
            }
            RenteZo<LobbyManager>.GetInstance().AddJetton(optypeNum, mIsBet ? mConfirmValue : (mConfirmValue - mTurnBet));
            Hide();
        }

        /// <summary>
        /// Drops the serialized references when the component is destroyed.
        /// </summary>
        void OnDestroy()
        {
            mRootImage = null;
            mFoldButton = null;
            mCheckButton = null;
            mCallButton = null;
            mConfirmButton = null;
            mCallText = null;
            mTotalText = null;
            mAllInButton = null;
            mFivePotButton = null;
            mThreePotButton = null;
            mOnePotButton = null;
            mSliderShowImage = null;
        }

        /// <summary>
        /// Rounds down to a multiple of twice the blind and then clamps, e.g. blind 10 turns 537
        /// into 520, and a minimum of 560 lifts it to 560. Values at or above the maximum come back
        /// unchanged. The minimum is applied before the maximum, so the maximum wins if the two
        /// conflict.
        /// </summary>
        long AdjustCount(long originCount)
        {
            if (originCount >= mMaxRaiseValue)
                return originCount;
            long t = originCount / (mSmallBlind * 2);
            t *= mSmallBlind * 2;
            if (t < mLessRaiseValue)
            {
                t = mLessRaiseValue;
            }
            if (t > mMaxRaiseValue)
            {
                t = mMaxRaiseValue;
            }
            return t;
        }

        /// <summary>
        /// Converts the screen point using the Canvas's worldCamera; if the conversion fails, it
        /// logs and ignores the event. Example: local Y 39.5 gives (39.5 + 125) / 329 = 0.5,
        /// clamped to [0, 1] before DealPiont.
        /// </summary>
        private void HandleConfirmEventPosVec(Vector3 whichpos)
        {
            Vector2 localPos;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(mDianDianFather.GetComponent<RectTransform>(), new Vector2(whichpos.x, whichpos.y), this.gameObject.GetComponent<Canvas>().worldCamera, out localPos))
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + localPos);
                return;
            }
            float percent = (localPos.y - (-125)) / 329;//滑动条范围：本身207+mBarObj.y 123~330 125~329  29
            if (percent < 0)
            {
                percent = 0;
            }
            if (percent > 1)
            {
                percent = 1;
            }
            DealPiont(percent);
        }

        /// <summary>
        /// Sets the amount from a value (pot buttons, all-in, step buttons, opening state): clamps
        /// it to [minimum raise, maximum], draws the bar from the exact ratio and updates the text.
        /// Unlike DealPiont it does not snap to blind steps, so pot multiples keep their exact
        /// value. The maximum clamp runs last, so if the minimum exceeds the maximum (a stack or cap
        /// below the least raise) the maximum wins, as in AdjustCount.
        /// </summary>
        private void OnSlider(long num)
        {
            if (num < mLessRaiseValue)
            {
                num = mLessRaiseValue;
            }
            if (num > mMaxRaiseValue)
            {
                num = mMaxRaiseValue;
            }
            // Bar ratio is exact here, not snapped, so an amount of 500 out of 1000 lights 17
            // segments.
            float percent = (float)((double)num / mMaxRaiseValue);
            ShowSliderProgress(percent);
            if (mTotalText != null)
            {
                mTotalText.text = NumberFormatter.Format(num);
            }
            ResetRectSize();
            // Sets the value without a sound; callers decide whether to play one.
            mConfirmValue = num;
            CheckAllInEffective(num);
        }
        /// <summary>
        /// Pairs with OnDisable for the click listeners; the slide delegates are assigned,
        /// replacing any earlier handler, and stay set after disable.
        /// </summary>
        void OnEnable()
        {
            mFoldButton.onClick.AddListener(HandleFoldButton);
            mCheckButton.onClick.AddListener(HandleCheckButton);
            mCallButton.onClick.AddListener(HandleCallButton);
            mConfirmButton.onClick.AddListener(HandleConfirmButton);
            mAllInButton.onClick.AddListener(HandleAllInButton);

            mThreePotButton.onClick.AddListener(HandleThreePotButton);
            mFivePotButton.onClick.AddListener(HandleFivePotButton);
            mOnePotButton.onClick.AddListener(HandleOnePotButton);

            mSlideButton.onPointDown = this.HandleDragEvent;
            mSlideButton.onDrag = this.OnDrag;
        }

        /// <summary>
        /// Performs the same setup as ShowButtons: it stores the notice, sets bounds and mode,
        /// draws the starting amount and slides the panel in.
        /// </summary>
        public void ShowButtonsBaiCao(string buttonName, DominoProto.SC_SUBS_NOTICE_BET noticeBet)
        {
            InitPotButton();
            mNoticeBet = noticeBet;
            mMyJetton = noticeBet.iMyJetton;
            mTurnBet = noticeBet.iTurnJetton;
            mSmallBlind = UIGame5Root.GetInstance().GetCurrentBlind();

            // When iAllInMost covers the stack, the cap is the whole stack and all-in texts are
            // used; otherwise the cap is iAllInMost and the max-bet texts are used.
            if (noticeBet.iAllInMost >= noticeBet.iMyJetton)
            {
                mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_BTN);
                mSliderTitle.Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_TITLE);
                mMaxRaiseValue = noticeBet.iMyJetton;
            }
            else
            {
                mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_MAX_BTN);
                mSliderTitle.Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_MAX);
                mMaxRaiseValue = noticeBet.iAllInMost;
            }

            // The "RaiseButton" name selects raise mode with Call shown; any other name selects
            // bet mode with Check shown.
            if (buttonName.Equals("RaiseButton"))
            {
                mIsBet = false;
                mCheckButton.gameObject.SetActive(false);
                mCallButton.gameObject.SetActive(true);
                mCallText.text = NumberFormatter.Format(noticeBet.callValue);
                mCallValue = noticeBet.callValue;
                // In raise mode the minimum is a total for the turn; for example, a current top
                // bet of 200 plus a least raise of 100 gives 300.
                mLessRaiseValue = noticeBet.iCurTurnMaxJetton + noticeBet.iRaiseLeast;

                mConfirmValue = noticeBet.iCurTurnMaxJetton + noticeBet.iRaiseLeast;
            }
            else
            {
                mIsBet = true;
                mCheckButton.gameObject.SetActive(true);
                mCallButton.gameObject.SetActive(false);
                mLessRaiseValue = noticeBet.iRaiseLeast;
                mConfirmValue = noticeBet.iRaiseLeast;

            }

            // Labels use the float product truncated to int, e.g. maximum 1005 shows 904 for 90%.
            mNumPercent9.text = NumberFormatter.Format((int)(mMaxRaiseValue * 0.9f));
            mNumPercent7.text = NumberFormatter.Format((int)(mMaxRaiseValue * 0.7f));
            mNumPercent4.text = NumberFormatter.Format((int)(mMaxRaiseValue * 0.4f));

            SetButtonActive(noticeBet.bCanPot5, mFivePotButton);
            SetButtonActive(noticeBet.bCanPot3, mThreePotButton);
            SetButtonActive(noticeBet.bCanPot1, mOnePotButton);
            // Caps the starting value at the maximum; OnSlider then raises it to the minimum if
            // needed and caps it again.
            long t = mMaxRaiseValue;
            if (mConfirmValue > t)
            {
                mConfirmValue = t;
            }
            OnSlider(mConfirmValue);
            // Slides the panel to X 0 first; Show then raises the bar.
            mRootImage.rectTransform.DOAnchorPosX(0, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Show();
            });
        }

        /// <summary>
        /// Entry point for each betting turn; every button handler reads mNoticeBet and the bounds
        /// set here, so this must run before any of them fire.
        /// </summary>
        public void ShowButtons(string buttonName, DominoProto.SC_SUBS_NOTICE_BET noticeBet)
        {
            InitPotButton();
            mNoticeBet = noticeBet;
            mMyJetton = noticeBet.iMyJetton;
            mTurnBet = noticeBet.iTurnJetton;
            mSmallBlind = UIGame5Root.GetInstance().GetCurrentBlind();

            if (noticeBet.iAllInMost >= noticeBet.iMyJetton)
            {
                mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_BTN);
                mSliderTitle.Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_TITLE);
                mMaxRaiseValue = noticeBet.iMyJetton;
            }
            else
            {
                mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_MAX_BTN);
                mSliderTitle.Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_MAX);
                mMaxRaiseValue = noticeBet.iAllInMost;
            }

            if (buttonName.Equals("RaiseButton"))
            {
                mIsBet = false;
                mCheckButton.gameObject.SetActive(false);
                mCallButton.gameObject.SetActive(true);
                mCallText.text = NumberFormatter.Format(noticeBet.callValue);
                mCallValue = noticeBet.callValue;
                mLessRaiseValue = noticeBet.iCurTurnMaxJetton + noticeBet.iRaiseLeast;

                mConfirmValue = noticeBet.iCurTurnMaxJetton + noticeBet.iRaiseLeast;
            }
            else
            {
                mIsBet = true;
                mCheckButton.gameObject.SetActive(true);
                mCallButton.gameObject.SetActive(false);
                mLessRaiseValue = noticeBet.iRaiseLeast;
                mConfirmValue = noticeBet.iRaiseLeast;

            }

            mNumPercent9.text = NumberFormatter.Format((int)(mMaxRaiseValue * 0.9f));
            mNumPercent7.text = NumberFormatter.Format((int)(mMaxRaiseValue * 0.7f));
            mNumPercent4.text = NumberFormatter.Format((int)(mMaxRaiseValue * 0.4f));

            SetButtonActive(noticeBet.bCanPot5, mFivePotButton);
            SetButtonActive(noticeBet.bCanPot3, mThreePotButton);
            SetButtonActive(noticeBet.bCanPot1, mOnePotButton);
            long t = mMaxRaiseValue;
            if (mConfirmValue > t)
            {
                mConfirmValue = t;
            }
            OnSlider(mConfirmValue);
            mRootImage.rectTransform.DOAnchorPosX(0, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Show();
            });
        }
    }
}
