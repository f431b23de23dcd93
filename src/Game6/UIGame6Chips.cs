/*
 * Drives a Unity UI panel for one poker game: credit, bet and cash readouts, a bonus counter, a
 * shadow bonus value, chip counts and values per slot, and a ten-row payout table whose rows are
 * addressed by the enJoppyType value. Numbers reach the Text components through SetTextFormat,
 * either at once or through DOTween counters. LetNumberJump counts over a set time.
 * OnlyWinTextJump takes a time derived from the size of the change and returns it, so the End…
 * methods can run a count-down on one text and a credit count-up together. Both counters read
 * their start value back out of the target Text, so that text must already hold a number,
 * optionally after a label and a colon. Count tweens and text flash tweens are kept in lists and
 * coroutines in fields, which Init and OnDestroy clear through StopCor and StopTweens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// Most methods dereference the serialized references without null checks. The children of
    /// mJackPotRoot are addressed by the same index as mJappyValueTexts and enJoppyType. Each child
    /// is used as a Text with a first child Text and a child named Mask that carries an Image.
    /// </summary>
    public class UIGame6Chips : MonoBehaviour
    {
        [SerializeField] private Text mTFFULText;
        [SerializeField] private Text mTFCrditText;
        [SerializeField] private Text mTFBetText;
        [SerializeField] private Text mBonusShadowText;
        [SerializeField] private Text mCashText;
        [SerializeField] private Text mBonusCountText;
        [SerializeField] private Text mCurCardTypeText;
        [SerializeField] private Text mJappyPointText;
        /// <summary>
        /// Chip count and chip value texts are paired by index, and ResetColor walks both arrays
        /// using the length of the count array.
        /// </summary>
        [SerializeField] private Text[] mChipsCountTexts;
        [SerializeField] private Text[] mChipsValueTexts;

        /// <summary>
        /// Ten payout value texts indexed by enJoppyType. The score arrays given to SetJappyText
        /// use the reverse order, with array entry 10 - i feeding text i.
        /// </summary>
        [SerializeField] private Text[] mJappyValueTexts;
        [SerializeField] private GameObject mJackPotRoot;

        /// <summary>
        /// Used for even-numbered payout rows, while odd rows are white, which gives alternating
        /// row colors.
        /// </summary>
        private readonly Color TextColor_Yellow = new Color(1f, 0.8f, 0.2f, 1f);

        /// <summary>
        /// Coroutine handles. StopCor stops all three and nulls them; StopJappyTween stops the
        /// first two but leaves the fields set.
        /// </summary>
        private Coroutine mJappyAniCor = null;
        private Coroutine mJpTextAniCor = null;
        private Coroutine FullAniCor = null;

        /// <summary>
        /// Flash tweens made by ControlTextFlashing. Each one removes itself when it completes,
        /// StopTweens kills the rest and drops the list, and the list is rebuilt on next use.
        /// </summary>
        private List<Tween> mTextFlashingTweenLst;
        private List<Tween> mImgFlashingTweenLst;
        /// <summary>
        /// Count tweens from LetNumberJump and OnlyWinTextJump. StopTweens completes them, so each
        /// text lands on its target number.
        /// </summary>
        private List<Tween> mCountJumpTweenLst;
        /// <summary>
        /// Five slots: 0 for the JP label flash, 1 and 2 for the label and value flashes of the
        /// start row, 3 and 4 for those of the landing row. The array is allocated lazily.
        /// </summary>
        private Tween[] mJappyTween;
        /// <summary>
        /// The looping flash on the shadow bonus text, kept so that a later zero value can stop it.
        /// </summary>
        private Tween mFullWinTween;

        private int mDefaultBlind;
        private int mCurBonusCount;

        private void Update()
        {
        }

        /// <summary>
        /// Runs from OnDestroy after StopTweens, which still needs mJackPotRoot to hide the row
        /// masks.
        /// </summary>
        private void DestroyGameObject()
        {
            mJackPotRoot = null;
        }

        /// <summary>
        /// Forwards to SetJappyText, so the array needs at least eleven entries; entry 0 is never
        /// shown.
        /// </summary>
        public void SetJappyValue(params int[] jappyValue) { SetJappyText(jappyValue); }




        /// <summary>
        /// 设置筹码文本显示
        /// </summary>
        /// <param name="values"></param>
        /// <param name="texts"></param>
        /// <param name="isAddComma"></param>
        private void SetChipsShow(int[] values, Text[] texts, bool isAddComma) {
            // A null array clears every text. Otherwise texts beyond the array are cleared and
            // extra values are ignored; e.g. three values over five texts fill texts 0 to 2 and
            // blank 3 and 4. SetChipsPrize reverses its chips before calling here, so its first
            // chip lands in the last filled text.
            if (values == null) {
                for (int i = 0; i < texts.Length; i++) {
                    texts[i].text = string.Empty;
                }
            } else {
                for (int i = 0; i < texts.Length; i++) {
                    if (i < values.Length) {
                        SetTextFormat(values[i], texts[i], isAddComma);
                    } else {
                        texts[i].text = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// 设置影子全带上显示值
        /// </summary>
        /// <param name="value"></param>
        public void SetShadowBonusValue(long value) { PriSetShadowBonusValue(value); }
        /// <summary>
        ///  设置奖池数值
        /// </summary>
        /// <param name="jappyValue"></param>
        private void SetJappyText(int[] jappyValue)
        {
            // Row 0 (RoyalFlush) takes entry 10 and row 9 (AcePair) takes entry 1, written without
            // animation.
            mJappyValueTexts[0].text = NumberFormatter.Format(jappyValue[10]);
            mJappyValueTexts[1].text = NumberFormatter.Format(jappyValue[9]);
            mJappyValueTexts[2].text = NumberFormatter.Format(jappyValue[8]);
            mJappyValueTexts[3].text = NumberFormatter.Format(jappyValue[7]);
            mJappyValueTexts[4].text = NumberFormatter.Format(jappyValue[6]);
            mJappyValueTexts[5].text = NumberFormatter.Format(jappyValue[5]);
            mJappyValueTexts[6].text = NumberFormatter.Format(jappyValue[4]);
            mJappyValueTexts[7].text = NumberFormatter.Format(jappyValue[3]);
            mJappyValueTexts[8].text = NumberFormatter.Format(jappyValue[2]);
            mJappyValueTexts[9].text = NumberFormatter.Format(jappyValue[1]);

            // Recolors each row's label and value together. The loop needs mJackPotRoot to have at
            // least as many children as there are value texts.
            for (int i = 0; i < mJappyValueTexts.Length; i++)
            {
                if (i % 2 == 0)
                {
                    mJackPotRoot.transform.GetChild(i).GetComponent<Text>().color = TextColor_Yellow;
                    mJappyValueTexts[i].color = TextColor_Yellow;
                }
                else
                {
                    mJappyValueTexts[i].color = Color.white;
                    mJackPotRoot.transform.GetChild(i).GetComponent<Text>().color = Color.white;
                }
            }
        }
        /// <summary>
        /// 设置大头奖显示值，isJump为true时从当前值跳转到目标值，否则直接显示目标值
        /// </summary>
        /// <param name="bonusCount"></param>
        /// <param name="isJump"></param>
        /// <param name="delayTime"></param>
        private void SetBonusText(int bonusCount, bool isJump, float delayTime) { if (bonusCount == -1 || bonusCount == 0) {
                // Both -1 and 0 mean that no bonus is shown.
                mBonusCountText.text = string.Empty;
            } else {
                if (isJump) {
                    // On an empty text LetNumberJump's parse would fail and no count would start,
                    // so the text is seeded with 0 and the count climbs from zero.
                    if (mBonusCountText.text.CompareTo(string.Empty) == 0)
                        mBonusCountText.text = "0";
                    LetNumberJump(bonusCount, mBonusCountText, false, false, null, delayTime);
                } else {
                    SetTextFormat(bonusCount, mBonusCountText, false);
                }
            }
        }

        /// <summary>
        /// Count tweens are killed with completion, so their OnComplete writes the final number.
        /// Flash tweens are killed without completing. Both lists are nulled and recreated on next
        /// use. StopJappyTween then clears the jackpot animation, the masks and the JP label.
        /// </summary>
        private void StopTweens() {
            if (mCountJumpTweenLst != null) {
                for (int i = 0; i < mCountJumpTweenLst.Count; i++) {
                    mCountJumpTweenLst[i].Kill(true);
                }
                mCountJumpTweenLst.Clear();
                mCountJumpTweenLst = null;
            }

            if (mTextFlashingTweenLst != null) {
                for (int i = 0; i < mTextFlashingTweenLst.Count; i++) {
                    mTextFlashingTweenLst[i].Kill();
                }
                mTextFlashingTweenLst.Clear();
                mTextFlashingTweenLst = null;
            }

            StopJappyTween();
        }
        private void PriSetShadowBonusValue(long value) {
            // Zero clears the text and stops the flash held in mFullWinTween.
            if (value == 0) {//只改显示，不需要跳转
                if (mFullWinTween != null)
                    mFullWinTween.Kill();
                mBonusShadowText.text = string.Empty;
            } else {
                // Written without comma formatting. EndShadowWin parses this text back as the
                // start of its count-down.
                mBonusShadowText.text = value + string.Empty;
                mFullWinTween = ControlTextFlashing(mBonusShadowText);
            }
        }

        /// <summary>
        /// 设置CASH显示值
        /// </summary>
        /// <param name="cash"></param>
        /// <param name="isJump">isJump为true时从当前值跳转到目标值，否则直接显示目标值</param>
        private void SetPlayerCash(long cash, bool isJump) {
            {
                // Negative cash is shown as 0. In the jump path the label survives. "CASH: 500"
                // splits on the colon, the count parses " 500", and SetTargetTextLetfValue
                // rebuilds "CASH: " followed by each new formatted value.
                cash = cash > 0 ? cash : 0;
                if (isJump) {
                    LetNumberJump(cash, mCashText, true);
                } else {
                    mCashText.text = "CASH: " + NumberFormatter.Format(cash);
                }
            }
        }
        /// <summary>
        /// 设置当前筹码大小对应得牌值(中间奖励)
        /// </summary>
        /// <param name="fulValue"></param>
        public void SetTFFulValue(string fulValue) { if (!string.IsNullOrEmpty(fulValue)) mTFFULText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_TEXT_FUL) + " " + fulValue; else mTFFULText.text = "error"; }
        /// <summary>
        /// 大厅重连同步等发送牌型后的Chips
        /// </summary>
        /// <param name="status"></param>
        public void SetChipsInfo(SC_SUBS_GAME_STATUS status) { SetTFCrditValue(status.nowPlayer.totalJetton, false, true); SetFulShow(1); SetChipsPrize(status.bBet); SetChipsCount(status.gameStatus, false, status.nowPlayer.betLists); SetShadowBonusValue(0); SetCash(status.nowPlayer.allPacketJetton, false); }
        /// <summary>
        /// Stops both jackpot coroutines; StopCor is the one that also nulls their fields. Any
        /// flash in the mJappyTween slots is killed with completion and its slot cleared. Then
        /// every row mask and the JP label are made transparent.
        /// </summary>
        private void StopJappyTween()
        {
            if (mJappyAniCor != null)
            {
                StopCoroutine(mJappyAniCor);
            }

            if (mJpTextAniCor != null)
            {
                StopCoroutine(mJpTextAniCor);
            }

            if (mJappyTween != null)
            {
                for (int i = 0; i < mJappyTween.Length; i++)
                {
                    if (mJappyTween[i] != null)
                    {
                        mJappyTween[i].Kill(true);
                        mJappyTween[i] = null;
                    }
                }
            }

            HideAllChipsMask();
            // Alpha 0 hides the JP label but keeps its RGB, which the next flash fades back in.
            mJappyPointText.color = new Color(mJappyPointText.color.r, mJappyPointText.color.g, mJappyPointText.color.b, 0f);
        }
        /// <summary>
        /// 发送筹码前设置上局影子全带
        /// </summary>
        /// <param name="value"></param>
        public float EndShadowWin(long value) {
            // Shows the shadow value, counts it down to zero and adds the same amount to credit.
            // OnlyWinTextJump's duration depends only on the size of the change, so both counts
            // take equally long; e.g. 2,500 takes 7 s on each. The returned time lets the caller
            // wait for the transfer.
            float time = 0;
            SetShadowBonusValue(value);

            time = OnlyWinTextJump(0, mBonusShadowText, false);
            SetTFCrditValue(value, true, true, true, 0, time, true);

            return time;
        }
        /// <summary>
        /// 设置CASH显示值(isJump为true时从当前值跳转到目标值，否则直接显示目标值)
        /// </summary>
        /// <param name="cash"></param>
        /// <param name="isJump"></param>
        public void SetCash(long cash, bool isJump) { SetPlayerCash(cash, isJump); }

        /// <summary>
        /// 设置大头奖显示值(isJump为true时从当前值跳转到目标值，否则直接显示目标值)
        /// </summary>
        /// <param name="bonusCount"></param>
        /// <param name="isJump"></param>
        /// <param name="delayTime"></param>
        public void SetBonus(int bonusCount, bool isJump, float delayTime) { SetBonusText(bonusCount, isJump, delayTime); }

        /// <summary>
        /// 播放jappy中奖动画
        /// </summary>
        /// <param name="startType"></param>
        /// <param name="jappyType"></param>
        /// <param name="jappyCount"></param>
        /// <param name="soundAction"></param>
        public void PlayJappyBonus(enJoppyType startType, enJoppyType jappyType, long jappyCount, Action soundAction) { PlayJappyBonusAnimation(startType, jappyType, jappyCount, soundAction); }
        private void StopCor() {
            if (mJappyAniCor != null) {
                StopCoroutine(mJappyAniCor);
                mJappyAniCor = null;
            }

            if (mJpTextAniCor != null) {
                StopCoroutine(mJpTextAniCor);
                mJpTextAniCor = null;
            }

            if (FullAniCor != null)
            {
                StopCoroutine(FullAniCor);
                FullAniCor = null;
            }
        }
        public float SetChipsPrizeWin(long winValue, int index) {
            // The chip count text must hold a number, with commas allowed, or long.Parse throws.
            // The count drops by winValue and is floored at 0; e.g. 300 with a win of 500 counts
            // to 0. The duration of the count is returned.
            long value = long.Parse(mChipsCountTexts[index].text.Replace(",", ""));
            value = (value - winValue) < 0 ? 0 : (value - winValue);
            mTFCrditText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_TEXT_CRDIT);
            return OnlyWinTextJump(value, mChipsCountTexts[index], true);
        }
        /// <summary>
        /// 设置JappyPoint显示值为红色
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void SetValueRed(int index, long value) { index = index == 10 ? 9 : index; mJappyValueTexts[index].color = Color.red; SetTextFormat(value, mJappyValueTexts[index], true); }
        /// <summary>
        /// Works like SetChipsPrizeWin but on a payout value text, which also turns red. The index
        /// must be 0 to 9, so callers fold 10 onto 9.
        /// </summary>
        public float SetJappyWin(long winValue, int index) {
            long value = long.Parse(mJappyValueTexts[index].text.Replace(",", ""));
            value = (value - winValue) < 0 ? 0 : (value - winValue);
            mTFCrditText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_TEXT_CRDIT);
            mJappyValueTexts[index].color = Color.red;
            return OnlyWinTextJump(value, mJappyValueTexts[index], true);
        }

        public void ShowCash() { mCashText.gameObject.SetActive(true); }

        public void HideCash() { mCashText.gameObject.SetActive(false); }

        /// <summary>
        /// Resets the panel for a new round. StopCor runs before StopTweens, so StopJappyTween
        /// finds the coroutine fields already null, and then the masks and JP label are hidden.
        /// With isInit, the no-start state clears the chip values and the bonus and shows the
        /// payout table at the bare rate list, with a multiplier of 1. ResetColor runs last and
        /// restores the chip, FUL and bonus colors.
        /// </summary>
        public void Init(bool isInit = true) {
            mCurBonusCount = 0;
            mDefaultBlind = 0;

            StopCor();
            StopTweens();
            HideAllChipsMask();
            mJappyPointText.color = new Color(mJappyPointText.color.r, mJappyPointText.color.g, mJappyPointText.color.b, 0f);

            if (isInit) {
                SetChipsCount(Poker7GameState.enGameState_noStart, false, null);
            }

            ResetColor();
        }
        /// <summary>
        /// Each child of mJackPotRoot must have a Mask child with an Image, or this throws. Alpha 0
        /// hides the highlight without disabling the image.
        /// </summary>
        private void HideAllChipsMask() {
            for (int i = 0; i < mJackPotRoot.transform.childCount; i++) {
                mJackPotRoot.transform.GetChild(i).Find("Mask").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }

        /// <summary>
        /// 设置FullWin奖励并闪烁
        /// </summary>
        /// <param name="fullWin"></param>
        public void SetFullWin(long fullWin) { SetTextFormat(fullWin, mBonusCountText, true); ControlTextFlashing(mTFFULText); ControlTextFlashing(mBonusCountText); }
        /// <summary>
        /// 设置目标文本左值下带冒号
        /// </summary>
        /// <param name="strs"></param>
        /// <param name="targetText"></param>
        /// <param name="value"></param>
        private void SetTargetTextLetfValue(string[] strs, Text targetText, string value) {
            // SetTextFormat passes the value already formatted: zero-padded to nine digits,
            // comma-formatted or plain, in that order of priority. strs is the old text split on
            // ':'. With a label, every piece but the last is joined back, dropping any colons
            // inside the label, and ": " plus the value is appended; e.g. ["CASH", " 500"] with
            // "1,000" gives "CASH: 1,000". A single piece means there is no label, so only the
            // value is written.
            if (strs.Length != 1) {
                targetText.text = string.Empty;
                for (int i = 0; i < strs.Length - 1; i++) {
                    targetText.text += strs[i];
                }
                targetText.text = targetText.text + ": " + value;
            } else {
                targetText.text = value;
            }
        }
        /// <summary>
        /// 设置大头奖显示值(奖池设置倍率后，SC奖池模块下发的或者还原奖池界面的)
        /// </summary>
        /// <param name="jappyCount">设置的值。</param>
        /// <param name="jappySerailCount">数组的索引：全带头奖0-全带尾奖，ab尾1-A；</param>
        public void SetOnlyWin(long jappyCount, int jappySerailCount) { if (10 - jappySerailCount >= 0 && 10 - jappySerailCount <= 9) { SetCardType((enJoppyType)(10 - jappySerailCount), jappyCount); } }
        /// <summary>
        /// 设置FullWIn奖励并配合跳动，配合实例化动画
        /// </summary>
        /// <param name="fullWin"></param>
        public void SetFulWinAni(long fullWin) {
            // The bonus text must be numeric or long.Parse throws. It counts down by fullWin,
            // floored at 0, after a one-second delay.
            long start = long.Parse(mBonusCountText.text.Replace(",", ""));
            start = start - fullWin < 0L ? 0L : start - fullWin;
            OnlyWinTextJump(start, mBonusCountText, true, false, null, 1.0f);
        }
        /// <summary>
        /// 找出胜利值
        /// </summary>
        /// <param name="winValue"></param>
        /// <param name="textCount"></param>
        /// <param name="bonusValue"></param>
        /// <returns></returns>
        public float EndMurinWin(long winValue, int textCount, long bonusValue) {
            // textCount selects slot 10 - textCount in both the chip counts and the payout texts;
            // e.g. 10 selects slot 0. The chip count shrinks by the win while credit grows by it
            // over the same time.
            float start = 0;
            print("murni win" + winValue);
            start = SetChipsPrizeWin(winValue, 10 - textCount);
            SetTFCrditValue(winValue, true, true, true, 0, start, true);

            // GetComponentsInParent lists the object itself first, so [0] is the payout value text
            // and [1] is the nearest Text on an ancestor. That ancestor text turns red when the
            // value equals half of bonusValue under integer division, e.g. 250 for a bonusValue of
            // 500 or 501.
            long value = long.Parse(mJappyValueTexts[10 - textCount].GetComponentsInParent<Text>()[0].text.Replace(",", ""));
            // bonus change red
            if (value == bonusValue / 2) { mJappyValueTexts[10 - textCount].GetComponentsInParent<Text>()[1].color = Color.red; } ControlTextFlashing(mChipsCountTexts[10 - textCount]);
            return start;
        }

        /// <summary>
        /// 显示影子全带
        /// </summary>
        /// <param name="value"></param>
        public void SetShadowWin(long value) { print("shadow bonus win"); SetShadowBonusValue(value); }

        /// <summary>
        /// Yields one 1.5 s wait after setting the value, so a caller that yields on it resumes
        /// after that pause.
        /// </summary>
        private IEnumerator ENShadowWin(long value) {
            SetShadowBonusValue(value);

            yield return new WaitForSeconds(1.5f);
        }
        /// <summary>
        /// 突出重围动画
        /// </summary>
        /// <param name="startType"></param>
        /// <param name="jappyType"></param>
        /// <param name="jappyCount"></param>
        public float EndJappyWin(enJoppyType startType, enJoppyType jappyType, long jappyCount) {
            // The start row first takes the landing row's value text and then jappyCount, and
            // turns red. The landing row is half-masked and its label flashes. A count runs only
            // if the first child text of the start row parses.
            float time = 0;
            var textA = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            var textB = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();

            mJappyValueTexts[(int)startType].text = mJappyValueTexts[(int)jappyType].text;
            mJappyValueTexts[(int)startType].color = Color.red;

            mJackPotRoot.transform.GetChild((int)jappyType).transform.Find("Mask").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
            ControlTextFlashing(textB);

            SetTextFormat(jappyCount, mJappyValueTexts[(int)startType], true);
            long value = jappyCount;
            if (long.TryParse(mJackPotRoot.transform.GetChild((int)startType).GetChild(0).GetComponent<Text>().text.Replace(",", ""), out value)) {
                Text jappytext = textA.transform.GetChild(0).GetComponent<Text>();
                Color tempcolor = jappytext.color;
                jappytext.color = Color.red;

                // The target is the parsed number minus jappyCount, or 0 when the number is not
                // larger; e.g. 5,000 and 2,000 move the value text from 2,000 to 3,000. Credit
                // grows by jappyCount, and the time of the row count is returned.
                time = OnlyWinTextJump(value > jappyCount ? (value - jappyCount) : 0, mJappyValueTexts[(int)startType], true);
                SetTFCrditValue(jappyCount, true, true, true, 0, time, true);

                jappytext.color = tempcolor;
            }

            return time;
        }
        private void DestroyText()
        {
            mBonusShadowText = null;
            mCashText = null;
            mBonusCountText = null;
        }
        /// <summary>
        /// 设置金额TF-金币值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="isJump"></param>
        /// <param name="isShow"></param>
        /// <param name="isAdd"></param>
        /// <param name="delayTime"></param>
        /// <param name="time"></param>
        /// <param name="isOnlyWin"></param>
        public void SetTFCrditValue(long value, bool isJump, bool isShow, bool isAdd = false, float delayTime = 0f, float time = -1f, bool isOnlyWin = false) {
            // The number sits in a child of the credit label. GetComponentsInChildren includes the
            // object itself first, so [0] is the label and [1] the number. With isAdd, the current
            // number is parsed and added, and Int64.Parse throws on an empty or non-numeric text;
            // e.g. 1,000 shown plus 250 gives a target of 1,250, which the count-up reaches from
            // 1,000.
            if (isAdd) {
                value += Int64.Parse(mTFCrditText.GetComponentsInChildren<Text>()[1].text.Replace(",", ""));
            }
            mTFCrditText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_TEXT_CRDIT);
            // When isShow is false only the number is blanked; the label is still rewritten.
            if (isShow) {
                if (isJump) {
                    // isOnlyWin picks OnlyWinTextJump, which is timed by the size of the change.
                    // Otherwise LetNumberJump runs for time, or for TWEEN_PLAY_TIME when time is
                    // -1.
                    if (isOnlyWin) {
                        OnlyWinTextJump(value, mTFCrditText.GetComponentsInChildren<Text>()[1], true, false, null, delayTime, time);
                    } else {
                        LetNumberJump(value, mTFCrditText.GetComponentsInChildren<Text>()[1], true, false, null, delayTime, time);
                    }
                } else {
                    SetTextFormat(value, mTFCrditText.GetComponentsInChildren<Text>()[1], true);
                }
            } else {
                mTFCrditText.GetComponentsInChildren<Text>()[1].text = string.Empty;
            }
        }
        /// <summary>
        ///         设置押注TF-押注值 
        /// </summary>
        /// <param name="betValue"></param>
        public void SetTFBetValue(string betValue) { mTFBetText.text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KET_GAME6_TEXT_BET); mTFBetText.GetComponentsInChildren<Text>()[1].text = string.IsNullOrEmpty(betValue) ? "error" : betValue + "X"; }
        /// <summary>
        /// mChipsValueTexts must be at least as long as mChipsCountTexts, because one loop indexes
        /// both. Each color has alpha 1, which also ends any faded state a killed flash left
        /// behind.
        /// </summary>
        private void ResetColor() {
            for (int i = 0; i < mChipsCountTexts.Length; i++) {
                mChipsCountTexts[i].color = new Color(0f, 0.93333334f, 0f, 1f);
                mChipsValueTexts[i].color = new Color(0.9137255f, 0.7019608f, 0.019607844f, 1f);
            }
            mTFFULText.color = Color.white;
            mBonusCountText.color = Color.red;
        }
        /// <summary>
        /// 文本闪烁
        /// </summary>
        /// <param name="targetText"></param>
        /// <param name="isLoop"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private Tween ControlTextFlashing(Text targetText, bool isLoop = true, float time = -1) {
            // Created lazily because StopTweens nulls the list.
            if (mTextFlashingTweenLst == null) {
                mTextFlashingTweenLst = new List<Tween>();
            }

            // -1 stands for the configured default duration.
            time = time == -1 ? UIGame6Config.TWEEN_FLASHING_TIME_TEXT : time;

            // The original color is captured before alpha drops to 0, so the completion handler
            // restores the same RGB at full alpha.
            Color tempColor = targetText.GetComponent<Text>().color;
            targetText.GetComponent<Text>().color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);
            // Declared before assignment so the completion lambda can refer to this tween and
            // remove it from the list.
            Tween flashTween = null;
            // With Yoyo loops the text fades in and then out. isLoop gives -1, an endless loop
            // that ends only when killed; otherwise there is a single fade-in that completes and
            // cleans up after itself.
            flashTween = DOTween.ToAlpha(() => targetText.GetComponent<Text>().color, x => targetText.GetComponent<Text>().color = x, 1f, time).SetLoops(isLoop ? -1 : 1, LoopType.Yoyo)
                .OnComplete(
                    delegate () {
                        targetText.GetComponent<Text>().color = new Color(tempColor.r, tempColor.g, tempColor.b, 1);
                        // The Contains check covers a list that StopTweens has already cleared or
                        // replaced.
                        if (mTextFlashingTweenLst != null && mTextFlashingTweenLst.Contains(flashTween)) {
                            mTextFlashingTweenLst.Remove(flashTween);
                            flashTween = null;
                        }
                    }
                );
            mTextFlashingTweenLst.Add(flashTween);

            return flashTween;
        }
        /// <summary>
        /// 设置全带显示
        /// </summary>
        /// <param name="fulValue"></param>
        public void SetFulShow(int fulValue) { string n = (fulValue % 13).ToString(); switch (n) { case "1": n = "A"; break; case "11": n = "J"; break; case "12": n = "Q"; break; case "0": n = "K"; break; default: break; } SetTFFulValue(n); }
        /// <summary>
        /// StopJappyTween runs first, so a new run does not overlap an earlier coroutine, its
        /// flashes or its masks. The JP label then flashes while the coroutine runs.
        /// </summary>
        public void PlayJappyBonusAnimation(enJoppyType startType, enJoppyType jappyType, long jappyCount, Action soundAction)
        {
            StopJappyTween();

            mJappyAniCor = StartCoroutine(JappyBonusAnimation(startType, jappyType, jappyCount, soundAction));

            OnlyJPTextFlash();
        }

        private void OnlyJPTextFlash()
        {
            if (mJappyTween == null)
            {
                // Five slots, as described on mJappyTween; only slot 0 is set here.
                mJappyTween = new Tween[5];
            }

            mJappyTween[0] = ControlTextFlashing(mJappyPointText, true, UIGame6Config.TWEEN_JPTEXT_TIME);
        }
        /// <summary>
        /// 显示加减
        /// </summary>
        /// <param name="targetCount"></param>
        /// <param name="targetText"></param>
        /// <param name="isAddComma"></param>
        /// <param name="isAddLeftZero"></param>
        /// <param name="onCountJumpEvent"></param>
        /// <param name="delayTime"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private float OnlyWinTextJump(long targetCount, Text targetText, bool isAddComma, bool isAddLeftZero = false, UIGame6Config.CountJumpDelegate onCountJumpEvent = null, float delayTime = 0f, float time = -1f)
        {
            // Plays the chip sound, then parses the number after the last colon. If the parse
            // fails, nothing else happens and 0 is returned.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CHIPS_MOVETO_TABLE));
            float totalTime = 0;
            long curCount = -1;           
            string[] strs = targetText.text.Split(':');     //拆分非显示值
            if (long.TryParse(strs[strs.Length - 1].Replace(",", ""), out curCount))
            {
                // Only the size of the change counts, so counting up or down by the same amount
                // takes the same time.
                long tempCount = (curCount - targetCount) > 0 ? curCount - targetCount : targetCount - curCount;
                List<float> tempList = new List<float>();
                // Each pass takes up to three digits at the current scale as a count at 100 per
                // second, removes them and divides by 10, so entry k counts in units of 10^k.
                // Below 100, the next thousand is borrowed when there is one; e.g. 1,050 becomes a
                // single 10.5 s entry. Without one, the entry is 0. Trace 2,500: 500 gives 5.0,
                // leaving 200, which gives 2.0, for 7 s in all.
                while (tempCount > 0)
                {
                    long temp = tempCount % 1000;
                    if (temp < 100)
                    {
                        temp = tempCount >= 1000 ? 1000 + temp : 0;
                    }
                    totalTime += (temp / 100.0f);
                    tempList.Add(temp / 100.0f);

                    tempCount -= temp;
                    tempCount /= 10;
                }

                //目标值赋显示值
                if (tempList.Count <= 0)
                {
                    SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs);
                    return 0;
                }

                print("all time is " + totalTime);
                if (mCountJumpTweenLst == null)
                {
                    mCountJumpTweenLst = new List<Tween>();
                }

                // Rebuilt on every tween step from x, the seconds elapsed, by walking tempList.
                long nowCurCount = 0;
                //计时器，跳动改变字符值
                Tween tempTween = DOTween.To((x) =>
                {
                    // The first entry counts at 100 per second, and entry index counts at 100 ×
                    // 10^index per second. With [5.0, 2.0], x = 6 gives 500 + 1 × 1,000 = 1,500.
                    float remain = x;
                    if (remain <= tempList[0])
                    {
                        nowCurCount = (long)(remain * 100f);
                    }
                    else
                    {
                        remain -= tempList[0];
                        nowCurCount = (long)(tempList[0] * 100f);
                        int index = 1;
                        while (remain > 0f && index < tempList.Count)
                        {
                            if (tempList[index] - remain > 0f)
                            {
                                nowCurCount += (long)(remain * Mathf.Pow(10f, index) * 100f);
                            }
                            else
                            {
                                nowCurCount += (long)(tempList[index] * Mathf.Pow(10f, index) * 100f);
                            }
                            remain -= tempList[index];
                            index++;
                        }
                    }

                    // The offset is applied toward the target and clamped, so the shown number
                    // never passes the target.
                    if (curCount > targetCount)
                    {
                        nowCurCount = curCount - nowCurCount;
                        if (nowCurCount < targetCount)
                        {
                            nowCurCount = targetCount;
                        }
                    }
                    else if (curCount < targetCount)
                    {
                        nowCurCount = curCount + nowCurCount;
                        if (nowCurCount > targetCount)
                        {
                            nowCurCount = targetCount;
                        }
                    }

                    SetTextFormat(nowCurCount, targetText, isAddComma, isAddLeftZero, strs);
                    if (onCountJumpEvent != null)
                    {
                        onCountJumpEvent.Invoke();
                    }

                }, 0, totalTime, totalTime).SetDelay(delayTime).SetEase(Ease.Linear).OnComplete
                (
               () =>
               {
                   // The exact target is written at the end, then SoundManager's OtherSEStop_Stop
                   // is called.
                   SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs);

                   RenteZo<SoundManager>.GetInstance().OtherSEStop_Stop();
               }
                );
                // Kept so that StopTweens can complete it.
                mCountJumpTweenLst.Add(tempTween);
                
            }

            // The returned time does not include delayTime.
            return totalTime;
        }

        /// <summary>
        /// 格式化数值并设置文本
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetText"></param>
        /// <param name="isAddComma"></param>
        /// <param name="isAddLeftZero"></param>
        /// <param name="strs"></param>
        private void SetTextFormat(long value, Text targetText, bool isAddComma, bool isAddLeftZero = false, string[] strs = null) { string aaa = string.Empty; if (isAddLeftZero) { aaa = value.ToString().PadLeft(9, '0'); } else if (isAddComma) { aaa = NumberFormatter.Format(value); } else { aaa = value.ToString(); }if (strs != null && strs.Length != 0) { SetTargetTextLetfValue(strs, targetText, aaa); } else { targetText.text = aaa; } }
        /// <summary>
        /// 设置中奖筹码索引的值与奖池
        /// </summary>
        /// <param name="chips"></param>
        public void SetChipsPrize(params int[] chips) { int[] newChips = new int[chips.Length]; for (int i = 0; i < newChips.Length; i++) { newChips[newChips.Length - 1 - i] = chips[i]; } SetChipsShow(newChips, mChipsCountTexts, false); }

        /// <summary>
        /// StopTweens must run before DestroyGameObject, because StopJappyTween walks the children
        /// of mJackPotRoot to hide their masks.
        /// </summary>
        private void OnDestroy() {
            StopTweens();
            DestroyText();
            DestroyGameObject();
            StopCor();
        }

        /// <summary>
        /// 根据游戏状态设置筹码、大头奖与奖池显示
        /// </summary>
        /// <param name="gameState"></param>
        /// <param name="isJump"></param>
        /// <param name="chips"></param>
        public void SetChipsCount(Poker7GameState gameState, bool isJump, int[] chips)
        {
            // bonus is ten times the sum of chips, and blind ends as the last chip; e.g. [5, 10,
            // 20] gives 350 and 20. In the dealing and betting states the table becomes RateList ×
            // chips.Length × blind (3 × 20 = 60 here), so chips must not be null there. The table
            // array has RateList's length, so RateList needs at least eleven entries for
            // SetJappyText.
            int bonus = 0;
            int blind = 0;
            if (chips != null)
            {
                for (int i = 0; i < chips.Length; i++)
                {
                    bonus += chips[i];
                    blind = chips[i];
                }
            }
            bonus *= 10;

            switch (gameState)
            {
                case Poker7GameState.enGameState_sendCard_1:
                case Poker7GameState.enGameState_waitBet_2:
                    {
                        SetChipsShow(chips, mChipsValueTexts, true);
                        SetBonus(bonus, isJump, 0f);
                        SetJappyValue(chips.Length, enJoppyType.FourOfKind, isJump, blind);
                        break;
                    }
                case Poker7GameState.enGameState_sendCard_2:
                case Poker7GameState.enGameState_waitBet_3:
                    {
                        SetChipsShow(chips, mChipsValueTexts, true);
                        SetBonus(bonus, isJump, 0f);
                        SetJappyValue(chips.Length, enJoppyType.FullHouse, isJump, blind);
                        break;
                    }
                case Poker7GameState.enGameState_sendCard_3:
                case Poker7GameState.enGameState_waitBet_4:
                    {
                        SetChipsShow(chips, mChipsValueTexts, true);
                        SetBonus(bonus, isJump, 0f);
                        SetJappyValue(chips.Length, enJoppyType.FullHouse, isJump, blind);
                        break;
                    }
                case Poker7GameState.enGameState_sendCard_4:
                case Poker7GameState.enGameState_waitCompareCard:
                    {
                        SetChipsShow(chips, mChipsValueTexts, true);
                        SetBonus(bonus, isJump, 0f);
                        SetJappyValue(chips.Length, enJoppyType.FullHouse, isJump, blind);
                        break;
                    }
                default:
                    {
                        // -1 makes SetJappyValue use a multiplier of 1. A null chips array clears
                        // the chip values, and -1 clears the bonus.
                        SetJappyValue(-1, enJoppyType.FullHouse, isJump, 1);
                        SetChipsShow(chips, mChipsValueTexts, true);
                        SetBonus(-1, false, 0f);
                        break;
                    }
            }
        }
        /// <summary>
        /// 动画加jappy值
        /// </summary>
        private void SetJappyTextWithAni(int[] jappyValue) {
            // Recolors only the value texts, not the row labels. The mapping is reversed as in
            // SetJappyText. Each row counts from its current number, and a row whose text does not
            // parse keeps its old text.
            for (int i = 0; i < mJappyValueTexts.Length; i++) {
                if (i % 2 == 0) {
                    mJappyValueTexts[i].color = TextColor_Yellow;
                } else {
                    mJappyValueTexts[i].color = Color.white;
                }
            }

            LetNumberJump(jappyValue[10], mJappyValueTexts[0], true);
            LetNumberJump(jappyValue[9], mJappyValueTexts[1], true);
            LetNumberJump(jappyValue[8], mJappyValueTexts[2], true);
            LetNumberJump(jappyValue[7], mJappyValueTexts[3], true);
            LetNumberJump(jappyValue[6], mJappyValueTexts[4], true);
            LetNumberJump(jappyValue[5], mJappyValueTexts[5], true);
            LetNumberJump(jappyValue[4], mJappyValueTexts[6], true);
            LetNumberJump(jappyValue[3], mJappyValueTexts[7], true);
            LetNumberJump(jappyValue[2], mJappyValueTexts[8], true);
            LetNumberJump(jappyValue[1], mJappyValueTexts[9], true);
        }
        /// <summary>
        /// 设置jappy奖池倍率值
        /// </summary>
        /// <param name="chipsCount"></param>
        /// <param name="jappyType"></param>
        /// <param name="isJump"></param>
        /// <param name="blind"></param>
        public void SetJappyValue(int chipsCount, enJoppyType jappyType, bool isJump, int blind) { int[] jappyValue = new int[UIGame6Root.GetInstance().RateList.Length]; int realValue = chipsCount == -1 ? 1 : (blind * chipsCount); for (int i = 0; i < jappyValue.Length; i++) { jappyValue[i] = UIGame6Root.GetInstance().RateList[i] * realValue; } if (isJump) { SetJappyTextWithAni(jappyValue); } else { SetJappyText(jappyValue); } }
        /// <summary>
        /// Counts from the parsed current number to the target over time, or TWEEN_PLAY_TIME when
        /// time is -1, after delayTime. Each step floors the float value and keeps any label before
        /// the colon, and completion writes the exact target. If the current text does not parse,
        /// no tween starts.
        /// </summary>
        private void LetNumberJump(long targetCount, Text targetText, bool isAddComma, bool isAddLeftZero = false, UIGame6Config.CountJumpDelegate onCountJumpEvent = null, float delayTime = 0f, float time = -1) {
            if (time == -1) {
                time = UIGame6Config.TWEEN_PLAY_TIME;
            }

            long curCount = -1;

            string[] strs = targetText.text.Split(':');     //拆分非显示值

            if (long.TryParse(strs[strs.Length - 1].Replace(",", ""), out curCount)) {
                if (mCountJumpTweenLst == null) {
                    mCountJumpTweenLst = new List<Tween>();
                }
                Tween tempTween = DOTween.To(x => { long vvv = (long)Mathf.Floor((float)x); long tempValue = vvv; SetTextFormat(tempValue, targetText, isAddComma, isAddLeftZero, strs); if (onCountJumpEvent != null) { onCountJumpEvent.Invoke(); } }, curCount, targetCount, time).SetDelay(delayTime).OnComplete(() => { SetTextFormat(targetCount, targetText, isAddComma, isAddLeftZero, strs); });
                mCountJumpTweenLst.Add(tempTween);
            }
        }

        private void Start()
        {

        }
        /// <summary>
        /// Enables the row's Mask image and yoyos its alpha up from 0. Two loops (isHide) go 0→1→0,
        /// and three end at 1. OnKill, which DOTween also runs when a finished tween is
        /// auto-killed, pins the final alpha.
        /// </summary>
        private void ControlImageFlashing(GameObject target, bool isHide = false)
        {
            if (mImgFlashingTweenLst == null)
                mImgFlashingTweenLst = new List<Tween>();

            var targetImg = target.transform.Find("Mask").GetComponent<Image>();
            targetImg.enabled = true;
            Color tempColor = targetImg.color;
            targetImg.color = new Color(tempColor.r, tempColor.g, tempColor.b, 0);

            Tween tempTween = null;

            tempTween = DOTween.ToAlpha(() => targetImg.color, x => targetImg.color = x, 1f, UIGame6Config.TWEEN_FLASHING_TIME_IMG).
                SetLoops(isHide ? 2 : 3, LoopType.Yoyo).OnKill(() =>
                {
                    targetImg.color = new Color(targetImg.color.r, targetImg.color.g, targetImg.color.b, isHide ? 0 : 1);
                    mImgFlashingTweenLst.Remove(tempTween);
                    tempTween = null;
                });
        }
        /// <summary>
        /// 找出胜利值
        /// </summary>
        /// <param name="winValue"></param>
        /// <param name="textCount"></param>
        /// <param name="bonusValue"></param>
        public void SetMurinWin(long winValue, int textCount, long bonusValue) {
            // The same red-label check and chip flash as EndMurinWin, without the count-down or
            // the credit change.
            print("murni win" + winValue);
            long value = long.Parse(mJappyValueTexts[10 - textCount].GetComponentsInParent<Text>()[0].text.Replace(",", ""));
            // bonus change red
            if (value == bonusValue / 2) {
                mJappyValueTexts[10 - textCount].GetComponentsInParent<Text>()[1].color = Color.red;
            }
            ControlTextFlashing(mChipsCountTexts[10 - textCount]);
        }
        /// <summary>
        /// 设置jappy赢值,显示+闪烁
        /// </summary>
        /// <param name="index"></param>
        public void SetJappyValue(int index)
        {
            // Index 10 is folded onto 9 because there are only ten value texts.
            OnlyJPTextFlash();
            index = index == 10 ? 9 : index;
            mJappyValueTexts[index].color = Color.red;
        }

        /// <summary>
        /// 播放jappy中奖动画
        /// </summary>
        /// <param name="startType"></param>
        /// <param name="jappyType"></param>
        /// <param name="jappyCount"></param>
        /// <param name="soundAction"></param>
        private IEnumerator JappyBonusAnimation(enJoppyType startType, enJoppyType jappyType, long jappyCount, Action soundAction)
        {            
            // Each highlight step lasts TWEEN_JAPPY_TIME_ALL divided by ten steps for each of
            // TWEEN_JAPPY_COUNT laps, plus (10 - startType) + jappyType.
            float everyTweenTime = UIGame6Config.TWEEN_JAPPY_TIME_ALL / (10f * UIGame6Config.TWEEN_JAPPY_COUNT + (10 - (int)startType) + (int)jappyType);

            if (mJappyTween == null)
            {
                mJappyTween = new Tween[5];
            }

            // The labels of the start and landing rows. The start row's label and value flash
            // during the run.
            Text textColor1 = mJackPotRoot.transform.GetChild((int)startType).GetComponent<Text>();
            Text textColor2 = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();

            mJappyTween[1] = ControlTextFlashing(textColor1, true);
            mJappyTween[2] = ControlTextFlashing(textColor1.transform.GetChild(0).GetComponent<Text>(), true);

            mJappyTween[3] = null;
            mJappyTween[4] = null;

            RenteZo<SoundManager>.GetInstance().Play_SE_second(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_JIPPY_LOOP));

            bool isBreak = false;
            // The highlight moves from startType toward lower indices and wraps from RoyalFlush to
            // AcePair. Each of the first TWEEN_JAPPY_COUNT laps stops at the row just past
            // startType in that order, so it covers all ten rows. The last lap stops on jappyType.
            // E.g. start Flush (5) and landing Straight (6): each lap visits 5, 4, …, 0, 9, 8, 7,
            // 6. When landing equals start, the last lap ends after one step.
            for (int i = 0; i <= UIGame6Config.TWEEN_JAPPY_COUNT; i++)
            {
                //如果当前个数在最后，直接弹出
                isBreak = (i == UIGame6Config.TWEEN_JAPPY_COUNT);
                enJoppyType jt = startType;
                do
                {
                    // Each row is half-masked for one step and then cleared before the highlight
                    // moves on.
                    mJackPotRoot.transform.GetChild((int)jt).transform.Find("Mask").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
                    yield return new WaitForSeconds(everyTweenTime);
                    mJackPotRoot.transform.GetChild((int)jt).transform.Find("Mask").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0);

                    if (isBreak)
                    {
                        if (jt == jappyType)
                        {
                            // The landing row keeps its half mask.
                            mJackPotRoot.transform.GetChild((int)jt).transform.Find("Mask").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);

                            // The landing row's label and value also flash, unless it is the start
                            // row, which is already flashing.
                            if(textColor1 != textColor2)
                            {
                                mJappyTween[3] = ControlTextFlashing(textColor2,true);
                                mJappyTween[4] = ControlTextFlashing(textColor2.transform.GetChild(0).GetComponent<Text>(), true);
                            }

                            break;
                        }
                    }
                    else if (jt == (startType == enJoppyType.AcePair ? enJoppyType.RoyalFlush : startType + 1))
                    {
                        break;
                    }
                    jt = (jt == enJoppyType.RoyalFlush ? enJoppyType.AcePair : jt - 1);
                } while (true);
                if (isBreak)
                    break;
            }

            // The start row's flashes are killed with completion, removed from the list and set
            // back to full alpha.
            if (mJappyTween[1] != null)
            {
                mJappyTween[1].Kill(true);
                mTextFlashingTweenLst.Remove(mJappyTween[1]);
                textColor1.color = new Color(textColor1.color.r, textColor1.color.g, textColor1.color.b, 1f);
            }

            if (mJappyTween[2] != null)
            {
                mJappyTween[2].Kill(true);
                mTextFlashingTweenLst.Remove(mJappyTween[2]);
                textColor1.transform.GetChild(0).GetComponent<Text>().color = new Color(textColor1.transform.GetChild(0).GetComponent<Text>().color.r, textColor1.transform.GetChild(0).GetComponent<Text>().color.g, textColor1.transform.GetChild(0).GetComponent<Text>().color.b, 1f);
            }

            //color end
            mJappyTween[1] = null;
            mJappyTween[2] = null;

            long value = 0;
            // Only when the landing row's value child parses does the start row's value child turn
            // red and count to jappyCount. After that the win sound plays and soundAction runs.
            if (long.TryParse(mJackPotRoot.transform.GetChild((int)jappyType).GetChild(0).GetComponent<Text>().text.Replace(",", ""),out value))
            {

                Text jappytext = textColor1.transform.GetChild(0).GetComponent<Text>();
                Color tempcolor = jappytext.color;
                jappytext.color = Color.red;

                LetNumberJump(jappyCount, jappytext, true);
                RenteZo<SoundManager>.GetInstance().Play_SE_second(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_JIPPY_WIN));

                if (soundAction != null)
                {
                    soundAction.Invoke();
                }
            }

            // ShowSaveButton runs whether or not the parse succeeded.
            UIGame6Root.GetInstance().ShowSaveButton();
        }

        /// <summary>
        /// 设置大头奖倍率后的差值值+闪烁
        /// </summary>
        /// <param name="jappyCount"></param>
        /// <param name="jappySerailCount"></param>
        public float EndOnlyWin(long jappyCount, int jappySerailCount) {
            // jappySerailCount 1 to 10 selects row 10 - n (1 → AcePair, 10 → RoyalFlush).
            // SetCardType writes jappyCount there, so SetJappyWin parses that same number and
            // counts it to 0 while credit rises by it, and both finish together. The time is
            // returned.
            if (10 - jappySerailCount >= 0 && 10 - jappySerailCount <= 9) {
                SetCardType((enJoppyType)(10 - jappySerailCount), jappyCount);
            }

            float start = SetJappyWin(jappyCount, 10 - jappySerailCount == 10 ? 9 : 10 - jappySerailCount);
            SetTFCrditValue(jappyCount, true, true, true, 0, start, true);

            return start;
        }

        /// <summary>
        /// 设置牌型对应的奖池值并闪烁
        /// </summary>
        /// <param name="jappyType"></param>
        /// <param name="value"></param>
        public void SetCardType(enJoppyType jappyType, long value)
        {
            // The enum value indexes both the child of mJackPotRoot and the value text, so it must
            // be 0 to 9.
            Text cardTypeText = mJackPotRoot.transform.GetChild((int)jappyType).GetComponent<Text>();
            SetTextFormat(value, mJappyValueTexts[(int)jappyType], true);
            mJappyValueTexts[(int)jappyType].color = Color.red;
            ControlTextFlashing(cardTypeText);
        }

        /// <summary>
        /// 设置FullWin奖励并跳动结算到金额
        /// </summary>
        /// <param name="fullWin"></param>
        /// <returns></returns>
        public float EndFullWIn(long fullWin)
        {
            // fullWin is written and parsed straight back, so the count runs from fullWin to 0
            // while credit rises by fullWin over the same time. Trace 1,200: entries of 2.0 s
            // (200) and 1.0 s (1,000), 3 s in all.
            SetTextFormat(fullWin, mBonusCountText, true);
            float time = 0;
            ControlTextFlashing(mBonusCountText);
            long start = long.Parse(mBonusCountText.text.Replace(",", ""));
            start = start - fullWin < 0L ? 0L : start - fullWin;
            time = OnlyWinTextJump(start, mBonusCountText, true);
            SetTFCrditValue(fullWin, true, true, true, 0, time, true);

            return time;
        }

        /// <summary>
        /// The values are the row indices shared by the children of mJackPotRoot and by
        /// mJappyValueTexts. JappyBonusAnimation's wrap relies on RoyalFlush being 0 and AcePair
        /// being the last value.
        /// </summary>
        public enum enJoppyType
        {
            RoyalFlush,
            FiveOfKind,
            StraightFlush,
            FourOfKind,
            FullHouse,
            Flush,
            Straight,
            ThreeOfKind,
            TwoPair,
            AcePair,
        }
    }
}
