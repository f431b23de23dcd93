/*
 * Runs a sliding betting panel for the point game. Show takes the server's bet notice and the name
 * of the button that opened the panel, works out the lowest and highest amount the player may
 * commit, and animates the panel in. Dragging or pressing the slider area, or clicking a pot or
 * all-in button, moves one confirmed amount that stays within those limits and is mirrored in the
 * total text, the 33-step bar images and the all-in effect. Fold, check, call and confirm each
 * send one action code and amount through LobbyManager.AddJetton, then call Hide, which animates
 * the panel out before UIManager closes the page. Show must run before any click or slide, since
 * those read the stored notice and limits.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PointGame
{
    public class UIPointConfirmPage : MonoBehaviour
    {
        /// <summary>
        /// Action codes passed as the first argument of AddJetton. Confirm sends either Bet or
        /// Raise depending on the notice's bShowBet flag.
        /// </summary>
        private const int ActionFold = 1;
        private const int ActionCheck = 2;
        private const int ActionCall = 4;
        private const int ActionBet = 5;
        private const int ActionRaise = 8;

        [SerializeField] private Image mRootImage;

        [SerializeField] private GameObject mBarObj;

        [SerializeField] private Button mFoldButton; //弃牌
        [SerializeField] private Button mCheckButton; //看牌
        [SerializeField] private Button mCallButton; //跟注
        [SerializeField] private Button mConfirmButton; //加注确认

        [SerializeField] private Text mCallText; //跟注文本
        [SerializeField] private Text mTotalText; //加注总值

        [SerializeField] private Button mAllInButton; //梭哈按钮
        [SerializeField] private Button mFivePotButton; //五倍奖池按钮
        [SerializeField] private Button mThreePotButton; //三倍奖池按钮
        [SerializeField] private Button mOnePotButton; //一倍奖池按钮

        [SerializeField] private UGUIGame5LocText mSliderTitle; //滑动条标题

        [SerializeField] private Image[] mSliderShowImage; //显示进度的图片
        [SerializeField] private GameObject mAllInEffect; //GameObject的allin效果
        [SerializeField] private GameObject mAllInText; //GameObject的allin效果

        [SerializeField] private ButtonPointerDown mSlideButton;

        [SerializeField] private Text mNumPercent9; //滑动条数字
        [SerializeField] private Text mNumPercent7; //滑动条数字
        [SerializeField] private Text mNumPercent4; //滑动条数字

        [SerializeField] private Transform mDianDianFather; //下注点滑动条的父节点对象有图

        /// <summary>
        /// Text tints for the first child of a pot button, gray when disabled and yellow when
        /// enabled.
        /// </summary>
        private Color mColorTextGray = new Color(160f / 255f, 160f / 255f, 160f / 255f, 1f);

        private Color mColorTextYellow = new Color(250f / 255f, 195f / 255f, 48f / 255f, 1f);

        /// <summary>
        /// Image tints: an enabled button keeps full white, and a disabled one keeps its colours at
        /// alpha 100/255.
        /// </summary>
        private Color mColorImageGray = new Color(1f, 1f, 1f, 100f / 255f);

        private Color mColorImageYellow = new Color(1f, 1f, 1f, 1f);

        /// <summary>
        /// The amount shown in mTotalText and sent on confirm. Every setter keeps it between
        /// mLessRaiseValue and mMaxRaiseValue.
        /// </summary>
        private long mConfirmValue; //当前滑动值

        private long mCallValue; //跟注的值

        /// <summary>
        /// Notice from the last Show call. The pot buttons, the all-in check and the confirm action
        /// type all read it.
        /// </summary>
        private DominoProto.SC_SUBS_NOTICE_BET mNoticeBet;

        //加注操作的最小值
        private long mLessRaiseValue;

        /// <summary>
        /// Slider values snap to multiples of twice this value (see AlignRaiseValue).
        /// </summary>
        private int mSmallBlind;

        //加注操作的最大值的
        private long mMaxRaiseValue;

        //我的金豆总数
        private long mMyJetton;

        //本轮下注
        private long mTurnBet;

        /// <summary>
        /// True when Show was opened by any button other than "RaiseButton"; it then shows Check
        /// instead of Call, and confirm sends the full slider value.
        /// </summary>
        private bool mIsBet;

        /// <summary>
        /// Besides toggling clicks through Button.enabled, this tints the button image and the Text
        /// or Image on its first child, so a disabled pot button looks faded.
        /// </summary>
        private void SetButtonState(bool enable, Button button)
        {
            button.enabled = enable;
            var child = button.transform.GetChild(0);
            if (enable)
            {
                button.GetComponent<Image>().color = mColorImageYellow;
                if (child != null)
                {
                    if (child.GetComponent<Text>() != null)
                    {
                        child.GetComponent<Text>().color = mColorTextYellow;
                    }

                    if (child.GetComponent<Image>() != null)
                    {
                        child.GetComponent<Image>().color = mColorImageYellow;
                    }
                }
            }
            else
            {
                button.GetComponent<Image>().color = mColorImageGray;
                if (child != null)
                {
                    if (child.GetComponent<Text>() != null)
                    {
                        child.GetComponent<Text>().color = mColorTextGray;
                    }

                    if (child.GetComponent<Image>() != null)
                    {
                        child.GetComponent<Image>().color = mColorImageGray;
                    }
                }
            }
        }

        //点击跟注快捷按钮
        private void OnCallClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // Sends the call amount stored by Show. That is only set on the raise path, where the
            // Call button is visible.
            RenteZo<LobbyManager>.GetInstance().AddJetton(ActionCall, mCallValue);
            Hide();
        }

        /// <summary>
        /// The effect appears once the value reaches the cap. The "all-in" text appears only when
        /// that cap is the player's whole stack (iAllInMost &gt;= iMyJetton), not when a lower
        /// table maximum is the limit.
        /// </summary>
        private void UpdateAllInEffect(long value)
        {
            var maxValue = mMaxRaiseValue;
            if (maxValue <= value)
            {
                if (mNoticeBet.iAllInMost >= mNoticeBet.iMyJetton)
                {
                    if (mAllInText != null)
                    {
                        mAllInText.SetActive(true);
                    }
                }
                else
                {
                    if (mAllInText != null)
                    {
                        mAllInText.SetActive(false);
                    }
                }

                if (mAllInEffect != null)
                {
                    mAllInEffect.SetActive(true);
                }

                // One above this page's canvas, so the effect renderers draw over the panel.
                int sortingOrder = gameObject.GetComponent<Canvas>().sortingOrder + 1;
                if (mAllInEffect != null)
                {
                    SetSortingOrder(mAllInEffect, sortingOrder);
                }

                if (mAllInText != null)
                {
                    SetSortingOrder(mAllInText, sortingOrder);
                }
            }
            else
            {
                if (mAllInEffect != null)
                {
                    mAllInEffect.SetActive(false);
                }

                if (mAllInText != null)
                {
                    mAllInText.SetActive(false);
                }
            }
        }

        public void OnSlidePointerDown(PointerEventData eventData)
        {
            UpdateSliderByScreenPoint(eventData.position);
        }

        /// <summary>
        /// Rounds down to a multiple of 2 × small blind, then clamps into the allowed range. With
        /// small blind 50, min 1,500 and max 5,000: 1,234 → 1,200 → 1,500, and 3,470 → 3,400. A
        /// value at or above the max is returned unchanged, so the slider's top position can still
        /// hit an exact stack that is not a multiple of the step.
        /// </summary>
        private long AlignRaiseValue(long value)
        {
            if (value >= mMaxRaiseValue)
            {
                return value;
            }

            var aligned = value / (mSmallBlind * 2);
            aligned *= mSmallBlind * 2;
            if (aligned < mLessRaiseValue)
            {
                aligned = mLessRaiseValue;
            }

            if (aligned > mMaxRaiseValue)
            {
                aligned = mMaxRaiseValue;
            }

            return aligned;
        }

        //通知子物体改变渲染层级
        private void SetSortingOrder(GameObject target, int order)
        {
            var renderer = target.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.sortingOrder = order;
            }

            // GetComponentsInChildren includes the target itself, so its own renderer is set again
            // here.
            var renderers = target.GetComponentsInChildren<Renderer>();
            if (renderers != null)
            {
                for (int i = 0; i < renderers.Length; i++)
                {
                    renderers[i].sortingOrder = order;
                }
            }
        }

        // Use this for initialization
        private void Start()
        {
        }

        //确认加注
        private void OnConfirmClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            int optype = 0;
            if (mNoticeBet.bShowBet)
            {
                optype = ActionBet;
            }
            else
            {
                optype = ActionRaise;
            }

            // On the raise path the slider holds the turn total, so this turn's earlier bet is
            // subtracted. A confirm of 1,200 after a turn bet of 200 sends 1,000. In bet mode the
            // value is sent as is.
            RenteZo<LobbyManager>.GetInstance().AddJetton(optype, (mIsBet) ? mConfirmValue : (mConfirmValue - mTurnBet));
            Hide();
        }

        //点击弃牌
        private void OnFoldClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            RenteZo<LobbyManager>.GetInstance().AddJetton(ActionFold, 0);
            Hide();
        }

        //当前确定的加注的值
        private void SetConfirmValue(long value)
        {
            if (value > mMaxRaiseValue)
            {
                value = mMaxRaiseValue;
            }

            if (value < mLessRaiseValue)
            {
                value = mLessRaiseValue;
            }

            //计算滑动比例
            float percent = (float) (value / (double) mMaxRaiseValue);
            UpdateSliderImages(percent);
            if (mTotalText != null)
            {
                mTotalText.text = WelrovoUtils.CountByDot(value);
            }

            ResizeTotalText();
            mConfirmValue = value;
            UpdateAllInEffect(value);
        }

        //点击PotButton
        private void OnOnePotClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // The drag-chips sound plays only if the amount will change. SetConfirmValue may still
            // clamp a pot larger than the max down to it.
            if (mConfirmValue != mNoticeBet.iPot)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }

            SetConfirmValue(mNoticeBet.iPot);
        }

        //计算比例
        private void SetSliderPercent(float percent)
        {
            int step = (int) (percent * 33f);
            long maxValue = mMaxRaiseValue;
            var value = (long) ((double) percent * maxValue);
            long rawValue = value;
            value = AlignRaiseValue(value);
            if (rawValue != value)
            {
                step = (int) Mathf.Ceil(value / (float) maxValue * 33f);
                percent = step / 33f;
            }

            // Raises a value that is still below the minimum, as long as the bar is not full, and
            // recomputes the fill so the bar shows at least the minimum.
            if (value < mLessRaiseValue && step < 33)
            {
                value = mLessRaiseValue;

                step = (int) Mathf.Ceil(value / (float) maxValue * 33f);
                percent = step / 33f;
            }

            UpdateSliderImages(percent);
            // The max is checked again after the bar has been drawn, so only the number and
            // mConfirmValue are capped here.
            if (value > maxValue)
            {
                value = maxValue;
            }

            if (mTotalText != null)
            {
                mTotalText.text = WelrovoUtils.CountByDot(value);
            }

            ResizeTotalText();
            if (mConfirmValue != value)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }

            mConfirmValue = value;
            UpdateAllInEffect(value);
        }

        private void ShowBar()
        {
            if (mBarObj != null)
            {
                // Slides the bar up to local y 318. It is called only after the root panel
                // finishes sliding in (see Show).
                mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(318f, 0.2f).SetEase(Ease.OutQuad)
                    .OnComplete(OnShowBarComplete);
            }
        }

        //面板上的进度图片的数量应该和滑动条同步
        private void UpdateSliderImages(float hereCalculPercent)
        {
            // Lights the first ceil(p × 33) images and never fewer than one, so even the minimum
            // amount shows a filled step.
            int nCur = (int) Mathf.Ceil(hereCalculPercent * 33f);
            if (nCur < 1)
            {
                nCur = 1;
            }

            for (int i = 0; i < mSliderShowImage.Length; i++)
            {
                if (i < nCur)
                {
                    mSliderShowImage[i].gameObject.SetActive(true);
                }
                else
                {
                    mSliderShowImage[i].gameObject.SetActive(false);
                }
            }
        }

        public void Show(string buttonName, DominoProto.SC_SUBS_NOTICE_BET notice)
        {
            // Re-enables the pot buttons for the new notice. The SetButtonState calls below then
            // disable the ones the notice does not allow.
            ResetPotButtons();
            mNoticeBet = notice;
            mMyJetton = notice.iMyJetton;
            mTurnBet = notice.iTurnJetton;
            mSmallBlind = RootForPointGame.GetInstance().GetSmallBlind();

            //allin
            if (notice.iAllInMost >= notice.iMyJetton)
            {
                mAllInButton
                    .transform.Find("Text").GetComponent<UGUIGame5LocText>()
                    .Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_BTN);
                mSliderTitle.Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_TITLE);
                mMaxRaiseValue = notice.iMyJetton;
            }
            else
            {
                mAllInButton
                    .transform.Find("Text").GetComponent<UGUIGame5LocText>()
                    .Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_MAX_BTN);
                mSliderTitle.Init(DominoTextId.KEY_GAME5_SLIDER_ALLIN_MAX);
                mMaxRaiseValue = notice.iAllInMost;
            }

            if (buttonName.Equals("RaiseButton"))
            {
                mIsBet = false;
                mCheckButton.gameObject.SetActive(false);
                mCallButton.gameObject.SetActive(true);
                mCallText.text = WelrovoUtils.CountByDot(notice.callValue);
                mCallValue = notice.callValue;
                // The raise minimum is a turn total: with a current turn maximum of 400 and a
                // least raise of 200, the slider starts at 600.
                mLessRaiseValue = notice.iCurTurnMaxJetton + notice.iRaiseLeast;
                mConfirmValue = notice.iCurTurnMaxJetton + notice.iRaiseLeast;
            }
            else
            {
                mIsBet = true;
                mCheckButton.gameObject.SetActive(true);
                mCallButton.gameObject.SetActive(false);
                mLessRaiseValue = notice.iRaiseLeast;
                mConfirmValue = notice.iRaiseLeast;
            }

            // Scale labels beside the slider, placed at 90%, 70% and 40% of the cap.
            mNumPercent9.text = WelrovoUtils.CountByDot((int) (mMaxRaiseValue * 0.9f));
            mNumPercent7.text = WelrovoUtils.CountByDot((int) (mMaxRaiseValue * 0.7f));
            mNumPercent4.text = WelrovoUtils.CountByDot((int) (mMaxRaiseValue * 0.4f));

            SetButtonState(notice.bCanPot5, mFivePotButton);
            SetButtonState(notice.bCanPot3, mThreePotButton);
            SetButtonState(notice.bCanPot1, mOnePotButton);

            long maxValue = mMaxRaiseValue;
            // Keeps the opening value within the cap before SetConfirmValue draws the bar, text
            // and all-in effect.
            if (mConfirmValue > maxValue)
            {
                mConfirmValue = maxValue;
            }

            SetConfirmValue(mConfirmValue);

            // The root slides in to x 0 first, and the bar follows in ShowBar, so the two
            // animations run in sequence.
            mRootImage.rectTransform.DOAnchorPosX(0f, 0.2f).SetEase(Ease.OutQuad).OnComplete(ShowBar);
        }

        //点击看牌
        private void OnCheckClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            RenteZo<LobbyManager>.GetInstance().AddJetton(ActionCheck, 0);
            Hide();
        }

        /// <summary>
        /// Reverses Show: the bar drops to y 208, then the root slides right by its scaled width
        /// plus 33, and only then is the page hidden. With no bar object assigned, nothing happens.
        /// </summary>
        public void Hide()
        {
            if (mBarObj != null)
            {
                var targetX = mRootImage.rectTransform.sizeDelta.x * mRootImage.rectTransform.localScale.x +
                          33f;
                mBarObj.GetComponent<Image>().rectTransform
                    .DOLocalMoveY(208f, 0.2f)
                    .SetEase(Ease.OutQuad)
                    .OnComplete(() =>
                    {
                        mRootImage.rectTransform.DOAnchorPosX(targetX, 0.2f)
                            .SetEase(Ease.OutQuad)
                            .OnComplete(() =>
                            {
                                UIManager.HidePage(UGUIHelper.S_CONFIRMPAGE_POINTGAME);
                            });
                    })
                    ;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            UpdateSliderByScreenPoint(eventData.position);
        }

        /// <summary>
        /// Mirrors OnEnable, so reopening the page does not stack duplicate click handlers.
        /// </summary>
        private void OnDisable()
        {
            mFoldButton.onClick.RemoveListener(OnFoldClick);
            mCheckButton.onClick.RemoveListener(OnCheckClick);
            mCallButton.onClick.RemoveListener(OnCallClick);
            mConfirmButton.onClick.RemoveListener(OnConfirmClick);
            mAllInButton.onClick.RemoveListener(OnAllInClick);
            mFivePotButton.onClick.RemoveListener(OnFivePotClick);
            //三倍奖池按钮
            mThreePotButton.onClick.RemoveListener(OnThreePotClick);
            //一倍奖池换钮
            mOnePotButton.onClick.RemoveListener(OnOnePotClick);
        }

        /// <summary>
        /// Maps a screen point to the slider's local space. Local y of -125 gives 0 and -125 + 329
        /// = 204 gives 1. Points outside the rectangle are logged and ignored, and values past
        /// either end are clamped.
        /// </summary>
        private void UpdateSliderByScreenPoint(Vector3 screenPoint)
        {
            Vector2 localPoint;
            bool isInside = RectTransformUtility.ScreenPointToLocalPointInRectangle(mDianDianFather.GetComponent<RectTransform>(),
                new Vector2(screenPoint.x, screenPoint.y),
                gameObject.GetComponent<Canvas>().worldCamera,
                out localPoint);

            if (!isInside)
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + localPoint);
                return;
            }

            // The -125 offset and 329 length are the local extent of the slider track under
            // mDianDianFather.
            float hereCalculPercenbt = (float) ((localPoint.y - -125f) / 329f);

            if (hereCalculPercenbt < 0f)
                hereCalculPercenbt = 0f;
            if (hereCalculPercenbt > 1f)
                hereCalculPercenbt = 1f;

            SetSliderPercent(hereCalculPercenbt);
        }

        //计算字体长度来改变分割线的长度
        private void ResizeTotalText()
        {
            mTotalText.GetComponent<RectTransform>().sizeDelta =
                new Vector2(mTotalText.preferredWidth + 1f,
                    mTotalText.GetComponent<RectTransform>().sizeDelta.y);
        }

        //三倍奖池按钮
        private void OnThreePotClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (mConfirmValue != mNoticeBet.iPot * 3)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }

            SetConfirmValue(mNoticeBet.iPot * 3);
        }

        //点击Allin
        private void OnAllInClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // Moves straight to the cap, whether the cap is the whole stack or the table limit,
            // and turns on the all-in effect.
            SetConfirmValue(mMaxRaiseValue);
        }

        private void OnDestroy()
        {
            mRootImage = null;

            mFoldButton = null; //弃牌
            mCheckButton = null; //看牌
            mCallButton = null; //跟注
            mConfirmButton = null; //加注确认

            mCallText = null; //跟注文本
            mTotalText = null; //加注总值

            mAllInButton = null; //梭哈按钮
            mFivePotButton = null; //五倍奖池按钮
            mThreePotButton = null; //三倍奖池按钮
            mOnePotButton = null; //一倍奖池按钮

            mSliderShowImage = null;
        }

        //监听
        private void OnEnable()
        {
            mFoldButton.onClick.AddListener(OnFoldClick);
            mCheckButton.onClick.AddListener(OnCheckClick);
            mCallButton.onClick.AddListener(OnCallClick);
            mConfirmButton.onClick.AddListener(OnConfirmClick);
            mAllInButton.onClick.AddListener(OnAllInClick);
            mThreePotButton.onClick.AddListener(OnThreePotClick);
            mFivePotButton.onClick.AddListener(OnFivePotClick);
            //一倍奖池换钮
            mOnePotButton.onClick.AddListener(OnOnePotClick);

            // Plain assignment replaces any earlier handler, so repeated enables keep one slider
            // callback each.
            mSlideButton.onPointDown = OnSlidePointerDown;
            mSlideButton.onDrag = OnDrag;
        }

        private void ResetPotButtons()
        {
            mFivePotButton.enabled = true;
            mThreePotButton.enabled = true;
            mOnePotButton.enabled = true;
        }

        //五倍奖池按钮
        private void OnFivePotClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            if (mConfirmValue != mNoticeBet.iPot * 5)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DRAGE_CHIPS));
            }

            SetConfirmValue(mNoticeBet.iPot * 5);
        }

        /// <summary>
        /// Callback for the end of the bar slide-in; it does nothing.
        /// </summary>
        private static void OnShowBarComplete()
        {
        }
    }
}
