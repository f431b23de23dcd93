/*
 * Drives the betting button panel of a table. It has a row of chip buttons, where one chip is
 * raised to mark the chip size in use and the last one opens a custom-value input. It also has
 * undo, clear, same, 2x and confirm buttons, each in an H and a V copy, plus right-side history,
 * statistic, payout, limit and leave buttons. MyStart must run first: it wires the input panel
 * callbacks and the click listeners, and most listeners forward to UIGame7Root.Instance and play a
 * sound. Init then labels the chips and grays those below the current minimum, the
 * SetStart/Mid/EndBetButtonShow methods switch which action buttons respond, and HideButtons and
 * ShowButtons slide the panel groups with DOTween. The tweens this class starts are kept in
 * BtnTweenerLst so that the next Init, hide or show can kill them first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Game7;

namespace Game7
{
    public class UIGame7TableButtons : MonoBehaviour
    {
        //按钮区域, 下注筹码，undo，clear ，same
        [SerializeField]
        private UnityEngine.UI.Button[] mBetChipsButtonsK;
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

        //右侧区域按钮
        [SerializeField]
        private Button mHistoryButton;  //右侧,history
        [SerializeField]
        private Button mStatisticButton;    //右侧，statistic
        [SerializeField]
        private Button mPayoutButton;   //右侧，payout
        [SerializeField]
        private Button mLimitButton;    //右侧，limit
        [SerializeField]
        private Button mLeaveButton;    //右侧，leave
        [SerializeField]
        private UIGame7TableInputChips mInputChips;     //筹码输入框

        //按钮切换图片
        [SerializeField]
        private Sprite mOnClickSprite;
        [SerializeField]
        private Sprite mNoClickSprite;

        [SerializeField]    //横竖屏Move的物体
        private RectTransform mMoveTfBgH;
        [SerializeField]
        private RectTransform mMoveTfBgV;
        [SerializeField]
        private RectTransform mMoveTfBtnBetH;
        [SerializeField]
        private RectTransform mMoveTfBtnBetV;
        [SerializeField]
        private RectTransform mMoveTfBtnChip;
        /// <summary>
        /// The last entry belongs to the '?' button. Init labels only the first Length - 1 entries,
        /// and a click on the last button never passes its entry to SetOneChips. Init may replace
        /// the whole array.
        /// </summary>
        private long[] OneChips = new long[] { 1000, 5000, 10000, 50000, 100000, 500000, -1 };//现在下注筹码区的筹码数量，比如：1000，5000，10000，5万，10万，500000

        /// <summary>
        /// Height in local units that a chip is raised to mark it as selected. BetJumpTime is the
        /// duration in seconds of the raise or lower tween.
        /// </summary>
        private float BetJumpY = 15f;
        private float BetJumpTime = 0.01f;


        private int CurJumpedChipsBtnIndex = -1; //现在哪个筹码按钮跳起来？-1没有
        /// <summary>
        /// Kept so that InputChipsClose can raise the earlier chip again when the custom input
        /// closes without a value.
        /// </summary>
        private int PreJumpedChipsBtnIndex = -1; //上一个筹码按钮跳起来的索引

        /// <summary>
        /// Live tweens started by LetBetChipMoveY or LetTfMove. Their default completions remove
        /// them, and StopTween kills and clears whatever remains.
        /// </summary>
        private List<Tweener> BtnTweenerLst = new List<Tweener>();

        /// <summary>
        /// Turns the Button components of both same-bet copies on or off, and a disabled Button
        /// ignores clicks. GetChild(1) is shown while they are off, the same pattern
        /// SetAllButtonsAlpha uses for the other actions.
        /// </summary>
        private void SetSameGameButtonShow(bool sd)
        {
            mSameButtonH.enabled = sd;
            mSameButtonV.enabled = sd;
            mSameButtonH.transform.GetChild(1).gameObject.SetActive(!sd);
            mSameButtonV.transform.GetChild(1).gameObject.SetActive(!sd);
        }

        /// <summary>
        /// Highlights the right-side button that matches model; the history and statistic keys are
        /// the ones their click handlers send. All four buttons are reset first, so an unmatched
        /// key leaves none highlighted. Index [1] is the second Image found under each button,
        /// counting the button's own Image first if it has one.
        /// </summary>
        public void ShowDataClickImg(string model)
        {
            mHistoryButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            mPayoutButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            mLimitButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            mStatisticButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            switch (model)
            {
                case "历史":
                    mHistoryButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                case "统计":
                    mStatisticButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                case "赔率":
                    mPayoutButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                case "限制":
                    mLimitButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the chip row. It takes optional new chip values, relabels the chips, grays those
        /// below UIGame7Root.Instance.CurMinBlindForChips, turns off every action button and
        /// selects a chip. A null oneChips keeps the current values.
        /// </summary>
        public void Init(long[] oneChips)
        {
            if (oneChips != null) {
                this.OneChips = oneChips;
            }
            // Kills pending jump tweens first, so none of them can finish later and move a chip
            // after the positions are reset below.
            StopTween();
            //先将下注筹码区KillTween，复原
            CurJumpedChipsBtnIndex = -1;
            // Starts at 1 because the final OnBetChipsButtonClick call runs with
            // CurJumpedChipsBtnIndex at -1, and its Clamp branch lowers button 0.
            for (int i = 1; i < mBetChipsButtonsK.Length; i++)
            {
                Vector3 pos = mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition;
                mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(pos.x, 0);//相当于想DOLocalMoveY(0);
            }
            mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = "?";
            UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);

            SetButtonShowWithoutSameButton(false);

            SetSameGameButtonShow(false);

            //把筹码比当前最小下注小的按钮置灰处理
            int canUseButtonCount = 0;//置灰的筹码个数，即第一个可用筹码的索引
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // Buttons beyond the chip values, which in the default setup is only the last one,
                // become '?' chips and stay enabled.
                if (i < OneChips.Length - 1)
                {
                    #region 筹码大于等于1000，显示K，反之，显示原来的数字
                        if (OneChips[i] >= 1000)
                        {
                            mBetChipsButtonsK[i].GetComponentInChildren<Text>().text = UIGame7Config.GetKg(OneChips[i]);
                            mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                            mBetChipsButtonsK[i].enabled = true;
                            UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[i].GetComponentInChildren<Text>(), 18);
                        }
                        else
                        {
                            mBetChipsButtonsK[i].GetComponentInChildren<Text>().text = OneChips[i] + "";
                            mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                            mBetChipsButtonsK[i].enabled = true;
                            UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[i].GetComponentInChildren<Text>(), 18);
                        }
                    #endregion
                    
                    
                    // Grayed chips get their Button component disabled, so clicks on them do
                    // nothing.
                    if (OneChips[i] < UIGame7Root.Instance.CurMinBlindForChips)
                    {//如果番改值没开局下一局的话，会出现大于最小下注值的问题
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = new Color(0.4549019607843137f, 0.4549019607843137f, 0.4549019607843137f);
                        mBetChipsButtonsK[i].enabled = false;
                        canUseButtonCount++;
                    }
                }
                else
                {
                    mBetChipsButtonsK[i].GetComponentInChildren<Text>().text = ("?");
                    mBetChipsButtonsK[i].enabled = true;
                    UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[i].GetComponentInChildren<Text>(), 18);
                }
            }
            
            // Passing false takes the non-animated path, which snaps the chip up and, for a
            // regular chip, sends its value through SetOneChips. With nothing grayed, index 0 is
            // selected.
            OnBetChipsButtonClick(false, mBetChipsButtonsK[canUseButtonCount], OneChips[canUseButtonCount], canUseButtonCount);
        }

        /// <summary>
        /// Shows or hides GetChild(1) of every undo, clear, 2x and confirm copy.
        /// SetButtonShowWithoutSameButton shows it while those buttons are disabled and hides it
        /// while they are enabled.
        /// </summary>
        private void SetAllButtonsAlpha(bool a)
        {
            mUndoButtonH.transform.GetChild(1).gameObject.SetActive(a);
            mUndoButtonV.transform.GetChild(1).gameObject.SetActive(a);
            mClearButtonH.transform.GetChild(1).gameObject.SetActive(a);
            mClearButtonV.transform.GetChild(1).gameObject.SetActive(a);
            mBet2xButtonH.transform.GetChild(1).gameObject.SetActive(a);
            mBet2xButtonV.transform.GetChild(1).gameObject.SetActive(a);
            mConfirmButtonH.transform.GetChild(1).gameObject.SetActive(a);
            mConfirmButtonV.transform.GetChild(1).gameObject.SetActive(a);
        }


        private bool IsHideButton = false;
        /// <summary>
        /// Slides the groups out when tween is true, or jumps straight to the hidden state when it
        /// is false. Either way the custom input panel closes and pending tweens are killed first.
        /// </summary>
        public void HideButtons(bool tween = true)
        {
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            StopTween();
            if (tween)
            {
                // Starts from the shown position with the objects active, so the slide is visible
                // even if they were already hidden.
                SetMoveRectransformPst(true);
                SetButtonHide(false);
                // Only the mMoveTfBgH tween carries a completion. All five tweens use
                // UIGame7Config.TweenTime, so when this one ends the group snaps to its hidden
                // offsets and is deactivated. If a later StopTween kills it first, this completion
                // does not run.
                LetTfMove(mMoveTfBgH, new Vector2(0, UIGame7Config.MoveBgYH)).OnComplete(() => { SetMoveRectransformPst(false); SetButtonHide(true); });
                LetTfMove(mMoveTfBgV, new Vector2(0, UIGame7Config.MoveBGYV));
                LetTfMove(mMoveTfBtnBetV, new Vector2(UIGame7Config.MoveBtnBetXV, 0));
                LetTfMove(mMoveTfBtnBetH, new Vector2(0, UIGame7Config.MoveBgYH));
                LetTfMove(mMoveTfBtnChip, new Vector2(0, UIGame7Config.MoveBtnChips));
            }
            else
            {
                SetMoveRectransformPst(false);
                SetButtonHide(true);
            }
            
        }

        #region 按钮切换，如结束下注，隐藏chang按钮，更换标记图片，开始下注，显示chang按钮，更换标记图片
        /// <summary>
        /// Betting closed: every action button, same included, stops responding.
        /// </summary>
        public void SetEndBetButtonShow()
        {//更换为结束下注按钮的ui
            SetButtonShowWithoutSameButton(false);

            SetSameGameButtonShow(false);
        }

        /// <summary>
        /// Undo, clear, 2x and confirm respond; same does not.
        /// </summary>
        public void SetMidBetButtonShow()
        {//中间下注状态按钮ui
            SetButtonShowWithoutSameButton(true);

            SetSameGameButtonShow(false);
        }

        /// <summary>
        /// Only same responds; undo, clear, 2x and confirm do not.
        /// </summary>
        public void SetStartBetButtonShow()
        {
            SetButtonShowWithoutSameButton(false);

            SetSameGameButtonShow(true);
        }

        /// <summary>
        /// Enables or disables all eight undo, clear, 2x and confirm copies together, and sets
        /// their GetChild(1) to the opposite state.
        /// </summary>
        private void SetButtonShowWithoutSameButton(bool enable)
        {
            if (!enable)
            {
                mConfirmButtonH.enabled = (false);
                mConfirmButtonV.enabled = (false);
                mClearButtonH.enabled = (false);
                mClearButtonV.enabled = (false);
                mUndoButtonH.enabled = false;
                mUndoButtonV.enabled = false;
                mBet2xButtonH.enabled = (false);
                mBet2xButtonV.enabled = false;
                SetAllButtonsAlpha(true);
            }
            else
            {
                mConfirmButtonH.enabled = (true);
                mConfirmButtonV.enabled = (true);
                mClearButtonH.enabled = (true);
                mClearButtonV.enabled = (true);
                mUndoButtonH.enabled = true;
                mUndoButtonV.enabled = true;
                mBet2xButtonH.enabled = (true);
                mBet2xButtonV.enabled = true;
                SetAllButtonsAlpha(false);
            }
        }
        #endregion
        /// <summary>
        /// Moves the raised marker to the chip at curIndex and makes that chip's value current.
        /// With isInputChips true (a user click), the marker tweens, and a second click on an
        /// already raised '?' chip reopens the input page. With isInputChips false, as Init uses
        /// it, positions snap without tweens. Values are read from OneChips[curIndex].
        /// </summary>
        private void OnBetChipsButtonClick(bool isInputChips, Button button, long chips, int curIndex)
        {
            if (isInputChips)
            {//输入value
                if (CurJumpedChipsBtnIndex == curIndex)
                {
                    if (curIndex == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.OpenPage();
                        mInputChips.gameObject.SetActive(true);
                    }
                }
                else
                {//当前按钮不是一直跳着的，双击显示输入数字
                    LetBetChipMoveY(button, BetJumpY);
                    if (CurJumpedChipsBtnIndex == -1)
                    {
                        // With nothing raised, the new index is recorded at once and
                        // PreJumpedChipsBtnIndex becomes -1.
                        PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                        CurJumpedChipsBtnIndex = curIndex;
                    }
                    else
                    {
                        // Otherwise the old chip is lowered, and the indices change only when that
                        // tween completes, BetJumpTime later; until then CurJumpedChipsBtnIndex
                        // still names the old chip. Lowering the '?' chip also resets its text to
                        // '?', dropping any custom value it showed.
                        LetBetChipMoveY(mBetChipsButtonsK[CurJumpedChipsBtnIndex], 0).OnComplete(() =>
                        {
                            if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
                            {
                                mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = ("?");
                            }
                            UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);
                            PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                            CurJumpedChipsBtnIndex = curIndex;
                        });
                    }

                    // The '?' chip opens the input panel, whose onInputOk later calls SetOneChips;
                    // a regular chip sets its value right away.
                    if (curIndex == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.OpenPage();
                        mInputChips.gameObject.SetActive(true);
                    }
                    else
                    {
                        UIGame7Root.Instance.SetOneChips(OneChips[curIndex]);
                    }
                }
            }
            else
            {
                if (CurJumpedChipsBtnIndex != curIndex)
                {//取消
                    // Clamp turns -1 into 0 on the call from Init, so button 0 is lowered as the
                    // previous chip and PreJumpedChipsBtnIndex becomes 0.
                    CurJumpedChipsBtnIndex = Mathf.Clamp(CurJumpedChipsBtnIndex, 0, mBetChipsButtonsK.Length - 1);
                    Vector3 pos = mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition;
                    mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition = new Vector3(pos.x, 0);//相当于想DOLocalMoveY(0);
                    pos = button.GetComponent<RectTransform>().localPosition;
                    button.GetComponent<RectTransform>().localPosition = new Vector3( pos.x, BetJumpY );//相当于DOLocalMoveY(BetJumpY);
                    PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                    CurJumpedChipsBtnIndex = curIndex;

                    // The '?' chip has no value until the input panel supplies one.
                    if (curIndex != mBetChipsButtonsK.Length - 1)
                    {
                        UIGame7Root.Instance.SetOneChips(OneChips[curIndex]);
                    }
                }
            }
            // Every call plays the chip sound, including a click on a raised regular chip that
            // changes nothing.
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CHIPS));
        }


        void Update()
        {
            
        }
        #region 清除tweener
        /// <summary>
        /// Kill(false) stops each tween without completing it, so its OnComplete, including the
        /// removal from BtnTweenerLst, does not run. The list is cleared here instead.
        /// </summary>
        private void StopTween()
        {
            foreach (Tweener tweener in BtnTweenerLst)
            {
                tweener.Kill(false);
            }
            BtnTweenerLst.Clear();
        }

        /// <summary>
        /// Tweens a chip's local y. The completion set here snaps the chip to exactly moveY with z
        /// set to 0 and drops the tween from BtnTweenerLst. tweener is declared before it is
        /// assigned because the lambda refers to it. A caller's OnComplete on the returned tween
        /// replaces this completion.
        /// </summary>
        private Tweener LetBetChipMoveY(Button target, float moveY)
        {
            Tweener tweener = null;
            tweener = target.transform.DOLocalMoveY(moveY, BetJumpTime).OnComplete(() => 
            {
                target.transform.localPosition = new Vector3(target.transform.localPosition.x, moveY);
                BtnTweenerLst.Remove(tweener);
            });
            BtnTweenerLst.Add(tweener);
            return tweener;
        }

        /// <summary>
        /// Same bookkeeping as LetBetChipMoveY, for a full local move over UIGame7Config.TweenTime
        /// and without a final snap.
        /// </summary>
        private Tweener LetTfMove(RectTransform target, Vector2 pos)
        {
            Tweener tweener = null;
            tweener = target.DOLocalMove(pos, UIGame7Config.TweenTime).OnComplete(() => { BtnTweenerLst.Remove(tweener); });
            BtnTweenerLst.Add(tweener);
            return tweener;
        }
        #endregion

        /// <summary>
        /// onInputOk handler: the typed value becomes current and is shown on the last chip. For
        /// example, 2500 is labelled through GetKg, while 800 shows as "800".
        /// </summary>
        private void InputChipsCount(long value)
        {
            UIGame7Root.Instance.SetOneChips(value);
            if (value >= 1000)
            {
                mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = UIGame7Config.GetKg(value);
                UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);
            }
            else
            {
                mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = value + "";
                UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);
            }
        }

        /// <summary>
        /// onInputClose handler, which acts only when the last chip is the raised one. If that
        /// chip's text still reads '?', no value was accepted: the chip is lowered, the previously
        /// raised chip is raised again, and it becomes CurJumpedChipsBtnIndex. No SetOneChips call
        /// is made here.
        /// </summary>
        private void InputChipsClose(long value)
        {
            //input关闭时自动点击 “？” 筹码
            if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
            {
                Text chipsText = mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponentInChildren<Text>();
                if (chipsText.text.CompareTo("?") == 0)
                {//没有输入数字直接关闭界面，则显示 自定义筹码的数值下注
                    LetBetChipMoveY(mBetChipsButtonsK[CurJumpedChipsBtnIndex], 0);
                    LetBetChipMoveY(mBetChipsButtonsK[PreJumpedChipsBtnIndex], BetJumpY);
                    CurJumpedChipsBtnIndex = PreJumpedChipsBtnIndex;
                }
                else
                {//输入数字之后关闭界面，则显示 “？” 筹码的数值下注

                }
            }
        }

        #region 按钮点击发送
        /// <summary>
        /// Each handler forwards to UIGame7Root.Instance and then plays the click sound. Clear,
        /// undo, confirm, same and 2x are each bound to both their H and V copies.
        /// </summary>
        private void HandleClearButtonClick()
        {
            UIGame7Root.Instance.SendClearBet();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HandleUndoButtonClick()
        {
            UIGame7Root.Instance.SendUndoBet();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HandleConfirmButtonClick()
        {
            UIGame7Root.Instance.SendConfirmBet();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HandleLeaveButtonClick()
        {
            UIGame7Root.Instance.SendLeaveRequest();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void Handle2XButtonClick()
        {
            UIGame7Root.Instance.Send2XBet();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HanldleSameButtonClick()
        {
            UIGame7Root.Instance.SendSameBet();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HandleLimitButtonClick()
        {
            UIGame7Root.Instance.HandleLimitClick();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HandlePayoutButtonClick()
        {
            UIGame7Root.Instance.HandlePayoutClick();
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        /// <summary>
        /// Statistic and history send the same keys that ShowDataClickImg matches, with true as the
        /// second argument.
        /// </summary>
        private void HandleStatisticButtonClick()
        {
            UIGame7Root.Instance.SendDataRequest("统计", true);
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }

        private void HanldeHistoryButtonClick()
        {
            UIGame7Root.Instance.SendDataRequest("历史", true);
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
        }
        #endregion
        #region Animation
        /// <summary>
        /// Assigning a Vector2 to localPosition sets z to 0. HideButtons and ShowButtons use this
        /// for the start and end points of their slides.
        /// </summary>
        private void SetMoveRectransformPst(bool a)
        {
            //a = true时，归位，a=false时，移到隐藏的位置
            if (!a)
            {
                mMoveTfBgH.transform.localPosition = new Vector2(0f, UIGame7Config.MoveBgYH);
                mMoveTfBgV.transform.localPosition = new Vector2(0f, UIGame7Config.MoveBGYV);
                mMoveTfBtnBetH.transform.localPosition = new Vector2(0f, UIGame7Config.MoveBtnBetYH);
                mMoveTfBtnBetV.transform.localPosition = new Vector2(UIGame7Config.MoveBtnBetXV, 0f);
                mMoveTfBtnChip.transform.localPosition = new Vector2(0f, UIGame7Config.MoveBtnChips);

            }
            else
            {
                mMoveTfBgH.transform.localPosition = Vector3.zero;
                mMoveTfBgV.transform.localPosition = Vector3.zero;
                mMoveTfBtnBetH.transform.localPosition = Vector3.zero;
                mMoveTfBtnBetV.transform.localPosition = Vector3.zero;
                mMoveTfBtnChip.transform.localPosition = Vector3.zero;
            }
        }

        /// <summary>
        /// Mirror of HideButtons. With needAnimation true, it starts at the hidden offsets with the
        /// objects active and slides to the local origin; otherwise it snaps there. The mMoveTfBgH
        /// completion snaps all five groups home.
        /// </summary>
        public void ShowButtons(bool needAnimation = true)
        {
            IsHideButton = false;

            StopTween();
            if (needAnimation)
            {
                SetMoveRectransformPst(false);
                SetButtonHide(false);
                LetTfMove(mMoveTfBgH, Vector2.zero).OnComplete(() => { SetMoveRectransformPst(true); SetButtonHide(false); });
                LetTfMove(mMoveTfBgV, Vector2.zero);
                LetTfMove(mMoveTfBtnBetH, Vector2.zero);
                LetTfMove(mMoveTfBtnBetV, Vector2.zero);
                LetTfMove(mMoveTfBtnChip, Vector2.zero);
            }
            else
            {
                SetMoveRectransformPst(true);
                SetButtonHide(false);
            }
        }

        #endregion

        /// <summary>
        /// Listeners are removed before the references are cleared, because RemoveClickListener
        /// reads those references.
        /// </summary>
        void OnDestroy()
        {
            RemoveClickListener();

            mBetChipsButtonsK = null;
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

            mHistoryButton = null;
            mStatisticButton = null;
            mPayoutButton = null;
            mLimitButton = null;
            mInputChips = null;

            mOnClickSprite = null;
            mNoClickSprite = null;

            mMoveTfBgH = null;
            mMoveTfBgV = null;
            mMoveTfBtnBetH = null;
            mMoveTfBtnBetV = null;
            mMoveTfBtnChip = null;

            BtnTweenerLst = null;
        }

        #region AddClickListener
        /// <summary>
        /// Binds the input panel callbacks, hides that panel and adds the click listeners, so it
        /// has to run before the buttons are used. A second call would add each listener again, and
        /// every click would then fire twice.
        /// </summary>
        public void MyStart()
        {
            mInputChips.Init();
            mInputChips.onInputOk = InputChipsCount;
            mInputChips.onInputClose = InputChipsClose;
            mInputChips.gameObject.SetActive(false);
            AddClickListener();
        }

        private void AddClickListener()
        {
            mHistoryButton.onClick.AddListener(HanldeHistoryButtonClick);
            mStatisticButton.onClick.AddListener(HandleStatisticButtonClick);
            mPayoutButton.onClick.AddListener(HandlePayoutButtonClick);
            mLimitButton.onClick.AddListener(HandleLimitButtonClick);
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // Takes a copy on each iteration so each lambda keeps its own index, since a C#
                // for-loop variable is shared by all closures. OneChips[index] is read at click
                // time, so an array set later by Init is the one used.
                int index = i;
                mBetChipsButtonsK[index].onClick.AddListener(() =>
                {
                    OnBetChipsButtonClick(true, mBetChipsButtonsK[index], OneChips[index], index);
                });
            }
            mConfirmButtonH.onClick.AddListener(HandleConfirmButtonClick);
            mConfirmButtonV.onClick.AddListener(HandleConfirmButtonClick);
            mClearButtonH.onClick.AddListener(HandleClearButtonClick);
            mClearButtonV.onClick.AddListener(HandleClearButtonClick);
            mSameButtonH.onClick.AddListener(HanldleSameButtonClick);
            mSameButtonV.onClick.AddListener(HanldleSameButtonClick);
            mUndoButtonH.onClick.AddListener(HandleUndoButtonClick);
            mUndoButtonV.onClick.AddListener(HandleUndoButtonClick);
            mBet2xButtonH.onClick.AddListener(Handle2XButtonClick);
            mBet2xButtonV.onClick.AddListener(Handle2XButtonClick);
            mLeaveButton.onClick.AddListener(HandleLeaveButtonClick);
        }

        /// <summary>
        /// The four named handlers are removed one by one. The chip lambdas have no reference to
        /// remove, so those buttons, like the action and leave buttons, are cleared with
        /// RemoveAllListeners, which drops every runtime listener on them.
        /// </summary>
        private void RemoveClickListener()
        {
            mHistoryButton.onClick.RemoveListener(HanldeHistoryButtonClick);
            mStatisticButton.onClick.RemoveListener(HandleStatisticButtonClick);
            mPayoutButton.onClick.RemoveListener(HandlePayoutButtonClick);
            mLimitButton.onClick.RemoveListener(HandleLimitButtonClick);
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
        #endregion

        #region Add 2017-9-28
        /// <summary>
        /// Activates or deactivates the five moving groups. HideButtons passes true only after its
        /// slide completes, or at once when it does not animate.
        /// </summary>
        private void SetButtonHide(bool a)
        {
            //a为true时隐藏，a为false时显示
            mMoveTfBgH.gameObject.SetActive(!a);
            mMoveTfBgV.gameObject.SetActive(!a);
            mMoveTfBtnBetH.gameObject.SetActive(!a);
            mMoveTfBtnBetV.gameObject.SetActive(!a);
            mMoveTfBtnChip.gameObject.SetActive(!a);
        }
        #endregion
    }
}
