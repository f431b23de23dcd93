/*
 * Plays back the end-of-hand result of a Texas poker round from a server result message, one step
 * at a time, by calling the delegates that the owner assigns. InitResultView or ResetResultView
 * stores the message, optionally reveals the players' cards, and starts a timer. Update then shows
 * one pot result every 4 seconds through OnShowPot, playing a sound on the first pot and flagging
 * the last one. After the last pot it calls OnEnd, shows a jackpot win if the local character has
 * one, and reports the final chip totals. SkipView or Stop ends the playback early and reports the
 * totals at once.
 */
using UnityEngine;

public class UIGameResultControl : MonoBehaviour
{
    /// <summary>
    /// Result message for the current hand. Every later step reads the pots, players and jackpot
    /// winners from it.
    /// </summary>
    TexaspokerProto.SC_SUBS_COMP_CARDS_RES mRes;
    UIGame4Root mUIGame4RootL;

    /// <summary>
    /// If the first pot result has winNoticeType 0, that pot appears after 1.5 s. Otherwise
    /// OnShowPlayerCard reveals the cards first and the first pot waits 4 s. An empty GameResult
    /// takes the card-reveal path.
    /// </summary>
    public void InitResultView(TexaspokerProto.SC_SUBS_COMP_CARDS_RES res, UIGame4Root uIGame4RootL=null)
    {
        mRes = res;
        mUIGame4RootL = uIGame4RootL;
        bool showed = false;
        if (res.GameResult.Length > 0)
        {
            if (res.GameResult[0].winNoticeType == 0)
            {
                showed = true;
            }
        }

        mResPotIndex = 0;
        if (showed)
        {
            mResPotIndex = 0;
            mDieTimer = Time.time + 1.5f;
        }
        else
        {
            if (OnShowPlayerCard != null)
            {
                OnShowPlayerCard(mRes);
            }
            mDieTimer = Time.time + 4;
        }
        
        
        isRunning = true;
    }

    public void ResetResultView(TexaspokerProto.SC_SUBS_COMP_CARDS_RES res, UIGame4Root uIGame4RootL = null)
    {
        mRes = res;
        mUIGame4RootL = uIGame4RootL;
        // Makes the same decision as InitResultView in one expression. The && short-circuit keeps
        // an empty GameResult from being indexed.
        bool showed = res.GameResult.Length > 0 && res.GameResult[0].winNoticeType == 0;
        mResPotIndex = 0;
        if (!showed && OnShowPlayerCard != null)
        {
            OnShowPlayerCard(mRes);
        }
        mDieTimer = Time.time + (showed ? 1.5f : 4f);
        isRunning = true;
    }

    /// <summary>
    /// Looks up the local character id from LobbyManager, first among the jackpot winners and then
    /// among the compared players, to get its totalJetton. Only the first match is used. It returns
    /// true only when OnShowJackPotWin was assigned and called.
    /// </summary>
    private bool processJactPotWin()
    {
        Debug.LogError("processJactPotWin:"+(mRes.AllJackpotWinRes != null ? mRes.AllJackpotWinRes.Length : 0));
        if (mRes.AllJackpotWinRes != null)
        {
            int charid = LobbyManager.GetInstance().GetCharId();
            for(int i= 0; i< mRes.AllJackpotWinRes.Length;i++)
            {
                if (charid == mRes.AllJackpotWinRes[i].CharId)
                {
                    for(int j =0;j< mRes.AllPlayerCmpRes.Length; j++)
                    {
                        if (mRes.AllPlayerCmpRes[j].CharId == charid)
                        {
                            if (OnShowJackPotWin != null)
                            {
                                OnShowJackPotWin(mRes.AllJackpotWinRes[i],mRes.AllPlayerCmpRes[j].totalJetton);
                                return true;
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }
        return false;
    }
    
    bool processSkipJactPotWin()
    {
        Debug.LogError("processJactPotWin:"+(mRes.AllJackpotWinRes != null ? mRes.AllJackpotWinRes.Length : 0));
        if (mRes.AllJackpotWinRes != null)
        {
            int charid = LobbyManager.GetInstance().GetCharId();
            for(int i= 0; i< mRes.AllJackpotWinRes.Length;i++)
            {
                if (charid == mRes.AllJackpotWinRes[i].CharId)
                {
                    for(int j =0;j< mRes.AllPlayerCmpRes.Length; j++)
                    {
                        if (mRes.AllPlayerCmpRes[j].CharId == charid)
                        {
                            if (OnShowJackPotWin != null)
                            {
                                OnShowJackPotWin(mRes.AllJackpotWinRes[i],mRes.AllPlayerCmpRes[j].totalJetton);
                                return true;
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reports the final chips with isNeedReward true, and only if playback was still running.
    /// Repeated calls do nothing further. Stop behaves the same way.
    /// </summary>
    public void SkipView()
    {
        if (isRunning)
        {
            if (OnSetFinalJetton != null)
            {
                OnSetFinalJetton(mRes.AllPlayerCmpRes, true);
            }
        }

        isRunning = false;
    }

    public void Stop()
    {
        if (isRunning && OnSetFinalJetton != null)
        {
            OnSetFinalJetton(mRes.AllPlayerCmpRes, true);
        }
        isRunning = false;
    }
    

    // Update is called once per frame
    void Update()
    {
        if (isRunning)
        {
            // Trace with two pots on the 1.5 s path: at 1.5 s pot 0 is shown with the sound and
            // isLast false. At 5.5 s pot 1 is shown with isLast true. At 9.5 s the index reaches
            // 3, so 2 < 2 fails and playback ends.
            if (mDieTimer<Time.time)
            {
                // mResPotIndex is one past the pot being shown, so mResPotIndex-1 is the
                // GameResult index. The deadline still advances when OnShowPot is unassigned.
                mResPotIndex++;
                mDieTimer = Time.time + 4;
                if (mResPotIndex-1 < mRes.GameResult.Length)
                {
                    if (OnShowPot != null)
                    {
                        if (mResPotIndex-1==0)
                        {
                            Debug.LogError("playWin:Texas_game_win");
                            // 音效
                            SoundManager.GetInstance().Play_SE("Texas_game_win");
                        }
                        
                        // isLast is true only for the final GameResult entry.
                        OnShowPot(mRes.GameResult[mResPotIndex-1],(mResPotIndex-1==mRes.GameResult.Length-1)?true:false);
                    }
                }
                else
                {
                    if (OnEnd != null)
                    {
                        // The jackpot check and the final chip report run only when OnEnd is
                        // assigned. isRunning is cleared either way.
                        OnEnd();
                       bool isShowJackPot =  processJactPotWin();
                       Debug.LogError("isShowJackPot:"+isShowJackPot);
                       if (OnSetFinalJetton != null)
                       {
                           // When the jackpot win was shown, isNeedReward is passed as false.
                           OnSetFinalJetton(mRes.AllPlayerCmpRes, !isShowJackPot);
                       }
                    }
                    isRunning = false;
                }
            }
        }
    }

    /// <summary>
    /// Performs the same timed step as Update, written with early returns.
    /// </summary>
    void UpdateResult()
    {
        if (!isRunning || !(mDieTimer < Time.time))
        {
            return;
        }

        mResPotIndex++;
        mDieTimer = Time.time + 4;
        int potIndex = mResPotIndex - 1;
        if (potIndex < mRes.GameResult.Length)
        {
            if (OnShowPot == null)
            {
                return;
            }
            if (potIndex == 0)
            {
                Debug.LogError("playWin:Texas_game_win");
                SoundManager.GetInstance().Play_SE("Texas_game_win");
            }
            OnShowPot(mRes.GameResult[potIndex], potIndex == mRes.GameResult.Length - 1);
            return;
        }

        if (OnEnd != null)
        {
            OnEnd();
            bool isShowJackPot = processJactPotWin();
            Debug.LogError("isShowJackPot:" + isShowJackPot);
            if (OnSetFinalJetton != null)
            {
                OnSetFinalJetton(mRes.AllPlayerCmpRes, !isShowJackPot);
            }
        }
        isRunning = false;
    }

    public delegate void delegater_ShowPlayerCard(TexaspokerProto.SC_SUBS_COMP_CARDS_RES emParam);

    public delegate void delegate_ShowPot(TexaspokerProto.PotCmpRes emParam, bool isLast);

    public delegate void delegate_ShowJackPotWin(TexaspokerProto.JackpotRes emParam,long jackpotWin);

    public delegate void delegate_SetFinalJetton(TexaspokerProto.CmpPlayer[] AllPlayerCmpRes, bool isNeedReward);

    public delegate void delegaet_End();

    /// <summary>
    /// Deadline for the next step on the scaled Time.time clock. The starting value of -1 has no
    /// effect until isRunning is set.
    /// </summary>
    float mDieTimer = -1;
    bool isRunning = false;

    /// <summary>
    /// Counts the steps taken so far in the current playback. Both start methods reset it to zero.
    /// </summary>
    int mResPotIndex = 0;

    public delegater_ShowPlayerCard OnShowPlayerCard;
    public delegate_ShowPot OnShowPot;
    public delegaet_End OnEnd;

    public delegate_ShowJackPotWin OnShowJackPotWin;
    public delegate_SetFinalJetton OnSetFinalJetton;

}
