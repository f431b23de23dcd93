/*
 * Plays out a card-comparison result one step at a time. SetResultData stores the server message,
 * starts any card tween on the game root and sets a timer, and Update runs one step each time that
 * timer expires. Steps follow a fixed order: reveal the cards if they were tweened, then jackpot,
 * full, murni, shadow and plain wins. Each raises its delegate and zeroes the amount it reported,
 * so the next expiry falls through to the next kind. The final step calls ResultOnly when
 * something was won without a jackpot step, or plays the lose sound when the total is zero or
 * less, then ends the sequence.
 */
using Poker7Proto;
using UnityEngine;

namespace Game6
{
    public class UIGame6ResultControl : MonoBehaviour
    {
        public delegate void VoidDelegate();
        public delegate void WinDelegate(long a);
        public delegate void MurniDelegate(long a, int b, long c);
        public delegate void JappyDelegate(int a, int b, long c);
        public delegate void ShowDelegate(int[] a, int[] b);
        public delegate void OnlyWDelegate(long a, int b);


        public ShowDelegate OnShowCard;
        public MurniDelegate mMurniWin;
        public JappyDelegate mJpWin;
        public WinDelegate mFullWin;
        public OnlyWDelegate mOnlyWin;
        public WinDelegate mShadowWin;
        SC_SUBS_COMP_CARDS_RES mResultData;
        /// <summary>
        /// Time at which Update runs the next step; -1 until SetResultData sets it.
        /// </summary>
        float mNextToThingTime = -1;
        UIGame6Root mGameRoot;
        /// <summary>
        /// Gates Update: true from SetResultData until a final step runs.
        /// </summary>
        bool mIsDoTing = false;
        /// <summary>
        /// Set by the jackpot step, where it stops the later ResultOnly call.
        /// </summary>
        bool mIsJappyWin = false;
        int mStepIndex = 0;
        long mBigWinCount = 100000;
        private long AllWin;
        private long JattenWin;
        /// <summary>
        /// False while cards are still tweening, so the first step reveals them instead of
        /// reporting a win.
        /// </summary>
        private bool isDirectWin = true;
        private bool IsNotWait = false;
        public void SetResultData(SC_SUBS_COMP_CARDS_RES msg, UIGame6Root root, bool IsChange = false)
        {
            mResultData = msg;
            mGameRoot = root;
            IsNotWait = false;
            isDirectWin = true;
            // Total of the five win kinds, taken before Update zeroes them; used at the end to
            // choose between ResultOnly and the lose sound. For example, winJetton 50 and jpWin
            // 200 give 250.
            AllWin = msg.nowPlayer.winJetton + msg.nowPlayer.fullWin + msg.nowPlayer.jpWin + msg.nowPlayer.murniWin + msg.nowPlayer.shadowWin;
            JattenWin = msg.nowPlayer.winJetton;
            mStepIndex = 0;
            // With no cards shown yet, the whole list is tweened and the wait is one
            // TWEEN_SHOWCARD_TIME per card.
            if(root.CurCard == null )
            {
                if (msg.cardList != null)
                {
                    print("执行1");
                    isDirectWin = false;
                    root.TweenCardByCount(6, msg .cardList);
                    mNextToThingTime = Time.time + msg.cardList.Length * UIGame6Config.TWEEN_SHOWCARD_TIME;
                }
            }else if (msg.cardList != null && msg.cardList.Length > root.CurCard.Length)
            {
                print("执行2" + Time.time);
                // Only the extra cards are waited for: 3 cards shown and 5 received wait 2 ×
                // TWEEN_SHOWCARD_TIME.
                mNextToThingTime = Time.time + (msg.cardList.Length - root.CurCard.Length) * UIGame6Config.TWEEN_SHOWCARD_TIME;
                isDirectWin = false;
                root.TweenCardByCount(6, msg.cardList);
            }
            // No tween was started, either because no list arrived or because it is no longer than
            // the current one, so the cards are shown now and the first win step comes one second
            // later.
            if(isDirectWin)
            {
                if (OnShowCard != null)
                {
                    print("执行3");
                    OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                }
                mStepIndex = 0;
                mNextToThingTime = Time.time + 1.0f;
            }
            mIsDoTing = true;
            mIsJappyWin = false;
            // IsChange forces a zero timer, so the next Update runs a step at once instead of
            // waiting for the tween or the one-second pause.
            mNextToThingTime = IsChange ? 0 : mNextToThingTime;
        }

        public void ResetData()
        {

        }

        public void Stop()
        {

        }

        private void Update()
        {
            if (!mIsDoTing)
            {
                return ;
            }

            // Every step first pushes the timer one second ahead, so steps run one second apart.
            if (mNextToThingTime < Time.time)
            {
                mStepIndex++;
                mNextToThingTime = Time.time + 1;
                if(!isDirectWin)
                {
                    isDirectWin = true;
                    if(OnShowCard != null)
                    {
                        OnShowCard(mResultData.cardList, mResultData.ShowKeyCard);
                    }
                    mStepIndex = 0;
                    print("select" + Time.time);
                }
                else if (mResultData.nowPlayer.jpWin > 0)
                {
                    if (mJpWin != null)
                    {
                        // The jackpot amount is reported together with the plain winJetton, and
                        // both are zeroed so the plain-win step cannot report it again.
                        mJpWin(mResultData.cardType, mResultData.jPCardType, mResultData.nowPlayer.jpWin + mResultData.nowPlayer.winJetton);
                    }
                    mResultData.nowPlayer.jpWin = 0;
                    mResultData.nowPlayer.winJetton = 0;//默认值金额清除
                    mIsJappyWin = true;
                }
                else if (mResultData.nowPlayer.fullWin > 0)
                {
                    if (mFullWin != null)
                    {
                        mFullWin(mResultData.nowPlayer.fullWin);
                    }
                    mResultData.nowPlayer.fullWin = 0;
                }
                else if (mResultData.nowPlayer.murniWin > 0)
                {
                    if (mMurniWin != null)
                    {
                        // winJetton is only passed along here, not cleared, so the plain-win step
                        // still runs afterwards.
                        mMurniWin(mResultData.nowPlayer.murniWin, mResultData.cardType, mResultData.nowPlayer.winJetton);
                    }
                    mResultData.nowPlayer.murniWin = 0;
                }
                else if(mResultData.nowPlayer.shadowWin > 0)
                {
                    if(mShadowWin != null)
                    {
                        mShadowWin(mResultData.nowPlayer.shadowWin);
                    }
                    mResultData.nowPlayer.shadowWin = 0;
                    mNextToThingTime = Time.time + 1.0f;
                }
                else if (mResultData.nowPlayer.winJetton > 0)
                {
                    if (mOnlyWin != null)
                    {
                        print("only win");
                        mOnlyWin(mResultData.nowPlayer.winJetton, mResultData.cardType);
                    }
                    // ResultOnly is called only when some win was recorded and no jackpot step
                    // ran.
                    if(AllWin > 0 && !mIsJappyWin)
                    {
                        mGameRoot.ResultOnly();
                    }
                    mIsDoTing = false;
                }
                else
                {
                    
                    // Reached when no amount is left: after a jackpot step AllWin is positive but
                    // ResultOnly is skipped, and a total of zero or less plays the lose sound.
                    if(AllWin > 0)
                    {
                        if(!mIsJappyWin)
                        {
                            mGameRoot.ResultOnly();
                        }
                    }else
                    {
                        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_LOSE));
                    }
                    print("not win");
                    mIsDoTing = false;
                }
                mNextToThingTime = IsNotWait ? 0 : mNextToThingTime;
            }
        }
    }
}
