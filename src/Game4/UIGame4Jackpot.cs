/*
 * Animates a jackpot counter as a row of rolling digit labels. SetJumpValue records the target and
 * restarts JumpRoutine. JumpRoutine pads the old and new values to at least nine digits. Every
 * mJumpTime seconds it advances each unsettled digit by one, with 9 wrapping to 0 and no carry,
 * until each digit has made a full turn and stopped on its target digit. Each step goes to OnRoll,
 * which either writes the digits straight into the labels or slides paired labels through MoveTo,
 * swapping the two lists' entries as the new digit takes the center.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using ClientProto;


namespace Game4
{
    internal sealed class UIGame4Jackpot : MonoBehaviour
    {


        /// <summary>
        /// Labels shown at rest, indexed from the ones digit upward; OnRoll swaps entries with
        /// mOtherText, so an index keeps its digit position but not its Text object.
        /// </summary>
        [SerializeField] private List<Text> mCenterText;
        /// <summary>
        /// Spare label per digit that slides in with the next value; it needs at least as many
        /// entries as mCenterText, since OnRoll indexes it up to mCenterText.Count.
        /// </summary>
        [SerializeField] private List<Text> mOtherText;

        public long mCurJumpValue;
        public long mToJumpValue;

        public float mAllJumpTime = 1.3f;
        public float mJumpTime = 0.1f;
        public float mJumpDelay = 0.02f;
        /// <summary>
        /// True settles digits from the most significant unsettled one and animates with tweens;
        /// false checks every digit each step and writes the text directly.
        /// </summary>
        public bool mJumpTemp = true;
        public int mStopChar = 5;

        /// <summary>
        /// +1 when the new target is above the old value, -1 otherwise, including when they are
        /// equal; it only decides which side new digits slide in from.
        /// </summary>
        private int mJumpSpeed;

        private Coroutine mJumpCor;
        private List<Tweener> mJumpTweenerLst = new List<Tweener>();

        internal void SetJumpValue(long toValue)
        {
            mToJumpValue = toValue;
            var value = this.mToJumpValue - this.mCurJumpValue;
            mJumpSpeed = (value > 0 ? 1 : -1);

            // Only one roll runs at a time; a new target abandons the current one mid-animation.
            if (mJumpCor != null)
            {
                this.StopCoroutine(mJumpCor);
            }
            mJumpCor = StartCoroutine(JumpRoutine());
            // StartCoroutine runs JumpRoutine up to its first yield before returning, so the
            // routine has already captured the old value as its start; setting the target here
            // makes a later call start from it even while this roll is still running.
            mCurJumpValue = toValue;
        }

        private IEnumerator JumpRoutine()
        {
            long curNum = mCurJumpValue;
            // At least nine digits always roll, so 123 becomes 000000123 and the zeros above the
            // value spin too.
            int width = Math.Max(9, Math.Max(mToJumpValue.ToString().Length, mCurJumpValue.ToString().Length));
            char[] toArr = mToJumpValue.ToString().PadLeft(width, '0').ToCharArray();
            char[] curArr = mCurJumpValue.ToString().PadLeft(width, '0').ToCharArray();

            int quickJumpCount = 0;
            // Per digit: 0 means still on its first pass, 1 means it has come back round to its
            // start digit, 2 means settled on its target.
            int[] toJumpFlag = new int[toArr.Length];
            // Leading digits that already match the target never roll; the scan stops at the first
            // mismatch, and a start value of 0 makes every digit roll. For 123 to 125, indexes 0
            // to 7 are settled and quickJumpCount is 8.
            for (int i = 0; i < toJumpFlag.Length; i++)
            {
                if ((curNum == 0) || (toArr[i] != curArr[i]))
                    break;
                toJumpFlag[i] = 2;
                quickJumpCount++;
            }

            long tplCurNum;
            // In both modes quickJumpCount equals the number of settled digits, so the loop ends
            // once each digit is settled.
            while (quickJumpCount < toArr.Length)
            {
                tplCurNum = curNum;
                // Digits are rebuilt from curNum each step and each is incremented alone, so
                // nothing carries between them.
                char[] tplToArr = tplCurNum.ToString().PadLeft(width, '0').ToCharArray();


                if (mJumpTemp == true)
                {
                    for (int i = 0; i < tplToArr.Length; i++)
                    {
                        if (toJumpFlag[i] != 2)
                        {
                            // Incrementing the char and mapping anything past '9' to '0' wraps 9
                            // round to 0.
                            tplToArr[i]++;
                            tplToArr[i] = ((tplToArr[i] > '9' || tplToArr[i] < '0') ? '0' : tplToArr[i]);
                        }

                        // Only the leftmost unsettled digit is checked; when it settles,
                        // quickJumpCount becomes i + 1, which this same pass checks next. A digit
                        // reaches flag 1 only after ten steps bring it back to its start. For a
                        // last digit of 3 going to 5: 4, 5, … 9, 0, 1, 2, 3 (step 10, flag 1), 4,
                        // 5 (step 12, settled), which takes 1.2 s at mJumpTime 0.1.
                        if (i == quickJumpCount)
                        {
                            if ((tplToArr[i] == curArr[i]) && (toJumpFlag[i] == 0))
                                toJumpFlag[i] = 1;

                            if ((tplToArr[i] == toArr[i]) && (toJumpFlag[i] == 1))
                            {
                                toJumpFlag[i] = 2; quickJumpCount++;
                            }

                        }
                    }
                }

                else
                {
                    // Each digit is checked on its own every step, so digits settle in any order,
                    // each still after a full turn.
                    for (int i = 0; i < tplToArr.Length; i++)
                    {
                        int tplI = i;


                        if (toJumpFlag[tplI] != 2)
                        {
                            tplToArr[i]++;
                            tplToArr[i] = ((tplToArr[i] > '9' || tplToArr[i] < '0') ? '0' : tplToArr[i]);

                            if ((57 - tplToArr[i] + toArr[i] > mStopChar) && toJumpFlag[tplI] == 2)
                            {
                                tplToArr[i]++;
                                tplToArr[i] = ((tplToArr[i] > 57 || tplToArr[i] < 48) ? (char)48 : tplToArr[i]);
                            }
                        }

                        if (tplToArr[tplI] == curArr[tplI] && toJumpFlag[tplI] == 0)
                            toJumpFlag[tplI] = 1;

                        if (tplToArr[tplI] == toArr[tplI] && toJumpFlag[tplI] == 1)
                        {
                            toJumpFlag[tplI] = 2; quickJumpCount++;
                        }
                    }
                }

                // OnRoll receives the digits most significant first.
                OnRoll(tplToArr, mJumpTemp);

                // Parsing the padded string back gives the start value for the next step.
                curNum = long.Parse(new string(tplToArr));
                yield return new WaitForSeconds(mJumpTime);
            }
            mCurJumpValue = mToJumpValue;
            mJumpCor = null;
        }


        #region
        private void OnRoll(char[] a, bool b)
        {
            char[] cs = new char[a.Length];a.CopyTo(cs, 0);
            // After the reverse, index 0 is the ones digit; labels beyond the digit count show 0.
            System.Array.Reverse(cs);
            string value = new string(cs);

            if (b == false)
            {
                for (int i = 0; i < mCenterText.Count; i++)
                {
                    if (i < value.Length)
                        mCenterText[i].text = value[i] + string.Empty;
                    else
                        mCenterText[i].text = "0";
                }
            }
            else
            {
                // Completing the previous step's tweens snaps their labels to their end positions
                // before this step resets them, so an unfinished tween cannot keep moving a reused
                // label; the list shrinks each pass, so the loop ends when it is empty.
                for (int j = 0; j < mJumpTweenerLst.Count;)
                {
                    Tween tplCT = mJumpTweenerLst[0];
                    mJumpTweenerLst.RemoveAt(0);
                    tplCT.Complete();
                }

                // The slide distance is the height of the first center label.
                float offsetY = (mCenterText[0].rectTransform.sizeDelta.y);
                for (int i = 0; i < mCenterText.Count; i++)
                {
                    if (i < value.Length)
                        mOtherText[i].text = value[i] + string.Empty;
                    else
                        mOtherText[i].text = "0";



                    mCenterText[i].rectTransform.anchoredPosition =
                        new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, 0);
                    // The incoming label sits one slide distance above for a rising value and
                    // below otherwise, at the center label's x.
                    mOtherText[i].rectTransform.anchoredPosition =
                        new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * offsetY);

                    // Unchanged digits do not move. For a changed one, the old label slides out
                    // the opposite side and the new one to 0, then the references swap so the
                    // label now at rest is the center one next step.
                    if (mCenterText[i].text != mOtherText[i].text)
                    {
                        MoveTo(mCenterText[i], (mJumpSpeed > 0 ? -1 : 1) * offsetY, mJumpDelay * i);
                        MoveTo(mOtherText[i], 0, mJumpDelay * i);

                        Text tplText = mCenterText[i];
                        mCenterText[i] = mOtherText[i];
                        mOtherText[i] = tplText;
                    }
                }
            }
        }

        /// <summary>
        /// Tweens only the y of anchoredPosition, keeping the current x, over mJumpTime so a slide
        /// lasts one roll step; the tween is recorded so the next OnRoll can complete it.
        /// </summary>
        private Tween MoveTo(Text target, float end, float delay)
        {
            Tweener tweener = DOTween.To(() => target.rectTransform.anchoredPosition,
                (val) => target.rectTransform.anchoredPosition = val,
                new Vector2(target.rectTransform.anchoredPosition.x, end), mJumpTime);
            mJumpTweenerLst.Add(tweener);
            return tweener;
        }


        #endregion
    }
}
