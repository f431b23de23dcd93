/*
 * Steps through a card-comparison result one pot at a time on a timer and hands each step to
 * listeners through the public delegates. Result (or its wrapper ShowResult) stores the response,
 * may fire OnShowPlayerCard at once, arms a four-second deadline and sets mShowingResult. Update
 * then advances mTexiaoTime each time the deadline passes. Each step either fires OnShowPot for
 * the next pot or, past the last pot, finishes with OnEnd, the local player's jackpot and
 * OnSetFinalJetton. Stop cuts the sequence short but still delivers the final chip totals.
 */
using System;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace PointGame
{
    public class UIPointResultControl : MonoBehaviour
    {
        public delegate void OnShowPlayerCardDelegate(SC_SUBS_COMP_CARDS_RES obj);

        public delegate void OnShowPotDelegate(PotCmpRes objPot, bool objLastOne);

        public delegate void OnShowJackpotWinDelegate(JackpotRes objJackpotWin);

        public delegate void OnSetFinalJettonDelegate(CmpPlayer[] objFinalArr);

        private float mTimeSave = -1f;

        /// <summary>
        /// Win amount at or above which ProcWinMusic picks the big-win sound over the normal win
        /// sound, compared against winJetton of the local player's jackpot entry.
        /// </summary>
        private long mWinThreshHold = 100000;

        /// <summary>
        /// Response stored by Result and read by every later step; the timed steps assume it is set
        /// before mShowingResult becomes true.
        /// </summary>
        private SC_SUBS_COMP_CARDS_RES mCmpRes;
        private RootForPointGame mTargetRoot;

        public OnShowPlayerCardDelegate OnShowPlayerCard;

        public OnShowPotDelegate OnShowPot;


        public void Result(SC_SUBS_COMP_CARDS_RES a, RootForPointGame b)
        {
            mCmpRes = a;
            mTargetRoot = b;
            // 是否显示牌型
            bool IsShowCard = false;

            // Only the first pot's winNoticeType decides the branch. An empty GameResult leaves
            // IsShowCard false, so OnShowPlayerCard fires immediately and the first timed step
            // goes straight to the end step.
            if (a.GameResult.Length > 0)
            {
                if (a.GameResult[0].winNoticeType == 0)
                {
                    IsShowCard = true;
                }
            }

            // Counts steps already taken; resetting it makes the first timed step show
            // GameResult[0].
            mTexiaoTime = 0;
            if (IsShowCard)
            {
                mTexiaoTime = 0;
                mTimeSave = Time.time + 1.5f;
            }
            else
            {
                if (OnShowPlayerCard != null)
                {
                    OnShowPlayerCard(mCmpRes);
                }
            }

            // Replaces the 1.5-second value set above, so the first pot appears about four seconds
            // after this call in either branch.
            mTimeSave = Time.time + 4f;
            mShowingResult = true;
        }

        public void ShowResult(SC_SUBS_COMP_CARDS_RES result, RootForPointGame root)
        {
            Result(result, root);
        }

        public OnShowJackpotWinDelegate OnShowJackPotWin;
        public delegate void OnEndDelegate();

        public OnEndDelegate OnEnd;
        private bool mShowingResult = false;
        private int mTexiaoTime;
        public OnSetFinalJettonDelegate OnSetFinalJetton;

        private void UpdateResult()
        {
            if (mShowingResult && mTimeSave < Time.time)
            {
                mTexiaoTime++;
                mTimeSave = Time.time + 4f;

                if ((mTexiaoTime - 1) < mCmpRes.GameResult.Length)
                {
                    if (OnShowPot != null)
                    {
                        if (mTexiaoTime - 1 == 0)
                        {
                            ProcWinMusic();
                        }

                        OnShowPot(mCmpRes.GameResult[mTexiaoTime - 1],
                            (mTexiaoTime - 1) == mCmpRes.GameResult.Length - 1);
                    }
                }
                else
                {
                    if (OnEnd != null)
                    {
                        OnEnd();
                        ProcJactPotWin();
                        if (OnSetFinalJetton != null)
                        {
                            OnSetFinalJetton(mCmpRes.AllPlayerCmpRes);
                        }
                    }

                    mShowingResult = false;
                }
            }
        }


        /// <summary>
        /// Big-win sound only if some jackpot entry belongs to the local character with winJetton
        /// of at least mWinThreshHold: 150000 gives big, 99999 gives normal. A null jackpot list
        /// gives the normal sound.
        /// </summary>
        void ProcWinMusic()
        {
            bool isAmount = false;
            if (this.mCmpRes.AllJackpotWinRes != null)
            foreach (var jack in this.mCmpRes.AllJackpotWinRes)
            {
                if (jack.CharId == RenteZo<LobbyManager>.GetInstance().GetCharId() && jack.winJetton >= mWinThreshHold)
                {
                    isAmount = true;
                }
            }

            if (isAmount)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_BIG_WIN));
            }
            else
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_WIN));
            }
        }

        /// <summary>
        /// Fires OnShowJackPotWin for the first jackpot entry whose CharId matches the local
        /// character and stops searching; with no match or a null list nothing is shown.
        /// </summary>
        void ProcJactPotWin()
        {
            Debug.LogError("processJactPotWin" + this.mCmpRes.AllJackpotWinRes);
            if (mCmpRes.AllJackpotWinRes != null)
            {
                int selfCharID = RenteZo<LobbyManager>.GetInstance().GetCharId();
                for (int i = 0; i < mCmpRes.AllJackpotWinRes.Length; i++)
                {
                    if (selfCharID == mCmpRes.AllJackpotWinRes[i].CharId
                    )
                    {
                        if (OnShowJackPotWin != null)
                        {
                            OnShowJackPotWin(mCmpRes.AllJackpotWinRes[i]);
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// If the sequence was still running, listeners get the final chip totals through
        /// OnSetFinalJetton, but OnEnd and the jackpot display are skipped.
        /// </summary>
        public void Stop()
        {
            if (mShowingResult)
            {
                if (OnSetFinalJetton != null)
                {
                    OnSetFinalJetton(mCmpRes.AllPlayerCmpRes);
                }
            }

            mShowingResult = false;
        }

        public void Finish()
        {
            Stop();
        }

        /// <summary>
        /// Runs one step each time the deadline passes, then re-arms it four seconds later. With
        /// two pots: step 1 shows GameResult[0] (not last) and plays win music, step 2 shows
        /// GameResult[1] marked last, step 3 finishes.
        /// </summary>
        void Update()
        {
            if (mShowingResult && mTimeSave < Time.time)
            {
                mTexiaoTime++;
                mTimeSave = Time.time + 4f;
                if ((mTexiaoTime - 1) < mCmpRes.GameResult.Length)
                {
                    // If OnShowPot is unassigned the step still advances, but neither the pot nor
                    // the win music is shown.
                    if (OnShowPot != null)
                    {
                        if (mTexiaoTime - 1 == 0)
                        {
                            ProcWinMusic();
                        }

                        OnShowPot(mCmpRes.GameResult[mTexiaoTime - 1],
                            (mTexiaoTime - 1) == mCmpRes.GameResult.Length - 1);
                    }
                }
                else
                {
                    // Jackpot display and final chip totals happen only when OnEnd is assigned;
                    // mShowingResult clears regardless, ending the sequence.
                    if (OnEnd != null)
                    {
                        OnEnd();
                        ProcJactPotWin();
                        if (OnSetFinalJetton != null)
                        {
                            OnSetFinalJetton(mCmpRes.AllPlayerCmpRes);
                        }
                    }

                    mShowingResult = false;
                }
            }
        }
    }
}
