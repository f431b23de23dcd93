/*
 * Plays out a hand's result over time. Init stores the server result and either refreshes the
 * players' cards at once or, for a big win, skips that step, then arms a timer. Update then raises
 * one pot callback every waitTime seconds. After the last pot it raises the end callbacks, passes
 * the local player's jackpot entry to OnShowJackPotWin and pushes the final chip amounts. Callers
 * work only through the public delegate fields, and an unassigned delegate just skips its step;
 * Stop cuts the sequence short but still pushes the final chips.
 */
using DominoProto;
using UnityEngine;

namespace Game5
{
    /// <summary>
    /// UI游戏5 结果界面。
    /// </summary>
    public class UIGame5ResultControl : MonoBehaviour
    {
        #region 公有字段

        /// <summary>
        /// Raised from Init with the whole result, only when the first pot's winNoticeType is not
        /// 0.
        /// </summary>
        public delegate void ShowPlayerCard(SC_SUBS_COMP_CARDS_RES obj);

        /// <summary>
        /// 显示玩家牌ACTION事件。
        /// </summary>
        public ShowPlayerCard OnShowPlayerCard;

        /// <summary>
        /// lastShow is true only for the final entry of GameResult, so a receiver can tell the last
        /// pot apart.
        /// </summary>
        public delegate void ShowPot(PotCmpRes obj, bool lastShow);

        public ShowPot OnShowPot;

        public delegate void End();

        /// <summary>
        /// Invoked once after all pots; ProcessJactPotWin and the final chip push in Update run
        /// only when this is assigned.
        /// </summary>
        public End OnEnd;

        public delegate void ShowJackPotWin(JackpotRes jackpotWin);

        public ShowJackPotWin OnShowJackPotWin;

        /// <summary>
        /// Receives AllPlayerCmpRes, either at the end of the sequence or from Stop while the
        /// sequence is still running.
        /// </summary>
        public delegate void SetFinalJetton(CmpPlayer[] jackpotWin);

        public SetFinalJetton OnSetFinalJetton;

        #endregion

        #region 私用字段

        /// <summary>
        /// 结果数据。
        /// </summary>
        private SC_SUBS_COMP_CARDS_RES resultData;

        /// <summary>
        /// UI游戏5控制器。
        /// </summary>
        private UIGame5Root uiGame5;

        /// <summary>
        /// 运行不。
        /// </summary>
        private bool runStep;

        /// <summary>
        /// 运行计时器。
        /// </summary>
        private float runTimer = -1;

        /// <summary>
        /// JACKPOT值。
        /// </summary>
        private long resultJoker = 100000;

        /// <summary>
        /// 提前等待时间
        /// </summary>
        private float preTime = 1.5f;

        /// <summary>
        /// 当前等待时间
        /// </summary>
        private float waitTime = 4f;

        /// <summary>
        /// 计数器。
        /// </summary>
        private int potIndex;

        #endregion

        #region 方法

        /// <summary>
        /// A first pot with winNoticeType 0 counts as a big win and skips the player-card refresh;
        /// an empty GameResult counts as no big win.
        /// </summary>
        public void Init(SC_SUBS_COMP_CARDS_RES resultData, UIGame5Root uiGame5)
        {
            this.resultData = resultData;
            this.uiGame5 = uiGame5;

            bool isBigWin = false;
            if (resultData.GameResult.Length > 0 && resultData.GameResult[0].winNoticeType == 0)
            {
                isBigWin = true;
            }

            potIndex = 0;

            if (isBigWin)
            {
                potIndex = 0;
                runTimer = Time.time + preTime;
            }
            else
            {
                //刷新玩家的牌色
                if (OnShowPlayerCard != null)
                {
                    OnShowPlayerCard(this.resultData);
                }
            }

            // This assignment sets the delay used for the first step whichever branch ran above,
            // so the first pot appears about 4 s after Init.
            runTimer = Time.time + waitTime;
            runStep = true;
        }
        
        /// <summary>
        /// 停止动画
        /// </summary>
        public void Stop()
        {
            // Only pushes chips while the sequence is still running, because Update pushes them
            // itself when it ends; OnEnd and the jackpot step are not raised here.
            if (runStep && OnSetFinalJetton != null)
            {
                OnSetFinalJetton(resultData.AllPlayerCmpRes);
            }
            runStep = false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void Update()
        {
            if (runStep)
            {
                {
                    // Each elapsed check advances potIndex once and re-arms for another waitTime,
                    // so with 2 pots: pot 0 at about 4 s, pot 1 (lastShow true) at 8 s, end step
                    // at 12 s.
                    if (runTimer < Time.time)
                    {
                        potIndex++;

                        runTimer = Time.time + waitTime;
                        if ((potIndex - 1) < resultData.GameResult.Length)
                        {
                            if (OnShowPot != null)
                            {
                                // The win sound plays once, with the first pot, and only when
                                // OnShowPot is assigned.
                                if (potIndex - 1 == 0)
                                {
                                    //播放大赢家的音乐
                                    PlayWinEffect();
                                }

                                OnShowPot(resultData.GameResult[potIndex - 1],
                                    (potIndex - 1 == resultData.GameResult.Length - 1));
                            }
                        }
                        else
                        {
                            if (OnEnd != null)
                            {
                                OnEnd();

                                ProcessJactPotWin();

                                //设置结束的筹码
                                if (OnSetFinalJetton != null)
                                {
                                    OnSetFinalJetton(resultData.AllPlayerCmpRes);
                                }
                            }

                            // Cleared whether or not OnEnd is assigned, so Update goes idle and
                            // Stop no longer pushes chips.
                            runStep = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 播放赢分音效
        /// </summary>
        private void PlayWinEffect()
        {
            // Big-win sound only when an entry with the local CharId is worth at least resultJoker
            // (100000): 120000 plays the big sound, 90000 the normal win sound.
            bool isMyBigWin = false;
            if (resultData.AllJackpotWinRes != null)
            foreach (var item in resultData.AllJackpotWinRes)
            {
                if (item.CharId == LobbyManager.GetInstance().GetCharId() && item.winJetton >= resultJoker)
                {
                    isMyBigWin = true;

                    break;
                }
            }

            if (isMyBigWin)
            {
                //如果自己赢奖池播放大赢
                SoundManager.GetInstance()
                    .Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_BIG_WIN));
            }
            else
            {
                //如果自己没有赢奖池播放普通的音乐
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_WIN));
            }
        }

        /// <summary>
        /// 处理jackpot 胜利数据。
        /// </summary>
        private void ProcessJactPotWin()
        {
            Debug.LogError("processJactPotWin" + this.resultData.AllJackpotWinRes);
            if (this.resultData.AllJackpotWinRes != null)
            {
                // Matching uses the player's chair, as PlayWinEffect does. Only the first
                // matching entry is shown.
                int selfPlayerId = LobbyManager.GetInstance().GetCharId();

                // No minimum amount applies here, unlike PlayWinEffect: the first entry whose
                // CharId equals the local player's is passed on and the search stops.
                for (int i = 0; i < this.resultData.AllJackpotWinRes.Length; i++)
                {
                    if (selfPlayerId == this.resultData.AllJackpotWinRes[i].CharId)
                    {
                        //自己赢得了JACKPOT数据
                        if (OnShowJackPotWin != null)
                        {
                            OnShowJackPotWin(this.resultData.AllJackpotWinRes[i]);
                        }

                        break;
                    }
                }
            }
        }
        
        #endregion
    }
}
