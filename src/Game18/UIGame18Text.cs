/*
 * Keeps a slot game's on-screen texts (IDs, bets, wins and free-game counters) in step across two
 * parallel sets of UI components: a main set and a second set whose fields end in V. Most setters
 * write the same value to both sets and skip any reference left unassigned in the Inspector. Money
 * amounts go through WelrovoUtils.CountByDot, IDs get a prefix, and free-game counters go to
 * image-number components. Win amounts can be animated with DOTween: a tween counts the number up,
 * and its OnComplete writes the exact final text. Every started tweener is recorded in the shared
 * _tweenerLst so that ClearTweens or KillTweens can stop them all at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace Game18
{
    /// <summary>
    ///  这是一个处理所有UI文本显示的脚本.
    /// 现在所有的SetBla函数只是设置了UI文本的值, 这样对于以后如果会出现(比如showWin的数字动画表现)
    /// 就可以方便的进行处理,而不影响其他使用代码.
    /// </summary>
    sealed class UIGame18Text : MonoBehaviour
    {
        [SerializeField] private Text m_SpecialTextForShowWin;      //ComSpecial数字后的提示文本
        [SerializeField] private RectTransform m_SpecialTextMask;   //Special Text的Mask
        /// <summary>
        /// Second copy of the special-hint pair above. The special-win setters write the same
        /// string here and size this mask the same way.
        /// </summary>
        [SerializeField] private Text m_SpecialTextForShowWinV;     //ComSpecial数字后的提示文本
        [SerializeField] private RectTransform m_SpecialTextMaskV;  //Special Text的Mask


        [Header("Universal")]
        [SerializeField] private Text m_GameUniqueIdText;   //Players Unique ID.
        [SerializeField] private Text m_GameRoomIDText;     //Room ID
        [SerializeField] private Text m_GameTotalBetText;   //Current total bet.
        [SerializeField] private Text m_GameTotalWinText;   //Current total win.
        [SerializeField] private Text m_GameOneBetText;     //Current per line bet.

        [Space(5f)]
        [SerializeField] private Text m_GameUniqueIdTextV;   //Players Unique ID.
        [SerializeField] private Text m_GameRoomIDTextV;     //Room ID
        [SerializeField] private Text m_GameTotalBetTextV;   //Current total bet.
        [SerializeField] private Text m_GameTotalWinTextV;   //Current total win.
        [SerializeField] private Text m_GameOneBetTextV;     //Current per line bet.

        [Space(10f)]
        [Header("Free Game")]
        
        [SerializeField] private Evrolia.UIGame17ImageNumberText m_FreeGameCurTimesText;     //Current times .
        [SerializeField] private Evrolia.UIGame17ImageNumberText m_FreeGameTotalTimesText;   //Current total times.
        [SerializeField] private Text m_FreeGameTotalWinText;                               //Free game total win.

        [Space(5f)]
        [SerializeField] private Evrolia.UIGame17ImageNumberText m_FreeGameCurTimesTextV;     //Current times .
        [SerializeField] private Evrolia.UIGame17ImageNumberText m_FreeGameTotalTimesTextV;   //Current total times.
        [SerializeField] private Text m_FreeGameTotalWinTextV;                               //Free game total win.

        //Tweener列表
        private List<DG.Tweening.Tweener> _tweenerLst = new List<DG.Tweening.Tweener>();

        /// <summary>
        /// 设置免费总赢钱
        /// </summary>
        /// <param name="freeWin"></param>
        internal void PlayFreeWinDelayed(long freeWin)
        {
            // Counts the free-game win text up from 0 to freeWin with the short number tween. When
            // that finishes, it writes the formatted amount and starts a 1.5 scale pulse. The
            // pulse's own completion removes both tweeners from _tweenerLst and restores the
            // scale. Example: freeWin 12500 counts 0→12500, then shows CountByDot(12500) while
            // pulsing. The Unity bool check is false for a null or destroyed component.
            if (m_FreeGameTotalWinText)
            {
                // Declared as null before assignment so the completion lambdas can capture the
                // variables and see the tweeners assigned to them later.
                DG.Tweening.Tweener tweener = null;
                DG.Tweening.Tweener delayTerminateTweener = null;
                long totalWin = freeWin;
                tweener = UiAnimationHelpers.TweenTextNumberShort(m_FreeGameTotalWinText, 0, totalWin).OnComplete(
                    () =>
                    {
                        // Writes the exact amount in the same format used by the static setters
                        // once the counting ends.
                        m_FreeGameTotalWinText.text = WelrovoUtils.CountByDot(totalWin); //设置最终值
                                                                                                                                                                                                                                                        //延迟后终止终止放大动画
                        delayTerminateTweener = UiAnimationHelpers.PulseTextScale(m_FreeGameTotalWinText, 1.5f).OnComplete(
                            () =>
                            {
                                //停止变大变小动画
                                if (_tweenerLst.Contains(tweener))
                                    _tweenerLst.Remove(tweener);
                                // The Contains checks keep the removal harmless if ClearTweens has
                                // already emptied the list.
                                if (_tweenerLst.Contains(delayTerminateTweener))
                                    _tweenerLst.Remove(delayTerminateTweener);
                                // The pulse tween changes localScale, so scale is put back to one
                                // only after the pulse has finished.
                                m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                            });
                    });
                // Registering the count tween lets ClearTweens or KillTweens stop it if the
                // display is interrupted.
                _tweenerLst.Add(tweener);
                _tweenerLst.Add(delayTerminateTweener);
            }
            // Same sequence for the V text, with its own tweeners and closures, so each side's
            // cleanup removes only its own tweens.
            if (m_FreeGameTotalWinTextV)
            {
                DG.Tweening.Tweener tweener = null;
                DG.Tweening.Tweener delayTerminateTweener = null;
                long totalWin = freeWin;
                tweener = UiAnimationHelpers.TweenTextNumberShort(m_FreeGameTotalWinTextV, 0, totalWin).OnComplete(
                    () =>
                    {
                        m_FreeGameTotalWinTextV.text = WelrovoUtils.CountByDot(totalWin); //设置最终值
                                                                                                                                                                                                                                                         //延迟后终止终止放大动画
                        delayTerminateTweener = UiAnimationHelpers.PulseTextScale(m_FreeGameTotalWinTextV, 1.5f).OnComplete(
                            () =>
                            {
                                //停止变大变小动画
                                if (_tweenerLst.Contains(tweener))
                                    _tweenerLst.Remove(tweener);
                                if (_tweenerLst.Contains(delayTerminateTweener))
                                    _tweenerLst.Remove(delayTerminateTweener);
                                m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add( tweener);
                _tweenerLst.Add(delayTerminateTweener);
            }
        }
        /// <summary>
        /// 设置总赢钱的最终值
        /// </summary>
        /// <param name="totalWin"></param>
        internal void SetTotalWinText(long totalWin)
        {
            // Formats the win with CountByDot and writes it directly, with no animation and no
            // tween touched.
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = WelrovoUtils.CountByDot(totalWin); //设置最终值
            }
            if (m_GameTotalWinTextV)
            {
                // Copies the main string that was just formatted, so both texts show an identical
                // amount.
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }
        /// <summary>
        /// Builds the localized room-ID label from LocManager, then a space, then roomId. For
        /// example, the label plus " " plus "1024". The V text copies the finished string.
        /// </summary>
        internal void SetRoomIdText(string roomId) { if (m_GameRoomIDText != null) m_GameRoomIDText.text = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TEXT_ROOMID) + " " + roomId; if (m_GameRoomIDTextV != null) m_GameRoomIDTextV.text = m_GameRoomIDText.text; }
        /// <summary>
        /// Same steps and result as SetRoomIdText.
        /// </summary>
        internal void SetRoomIdValue(string roomId) { if (m_GameRoomIDText != null) m_GameRoomIDText.text = RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TEXT_ROOMID) + " " + roomId; if (m_GameRoomIDTextV != null) m_GameRoomIDTextV.text = m_GameRoomIDText.text; }
        /// <summary>
        /// 设置玩家的唯一ID
        /// </summary>
        /// <param name="uniqueId"></param>
        internal void SetUniqueIdText(string uniqueId)
        {
            // Prefixes the ID with "P:", so "abc" shows as "P:abc". A null uniqueId concatenates
            // as empty and shows just "P:".
            if (m_GameUniqueIdText)
            {
                m_GameUniqueIdText.text = "P:" + uniqueId;
            }
            if (m_GameUniqueIdTextV)
            {
                m_GameUniqueIdTextV.text = "P:" + uniqueId;
            }
        }
        /// <summary>
        /// Same steps and result as SetUniqueIdText.
        /// </summary>
        internal void SetUniqueIdValue(string uniqueId) { if (m_GameUniqueIdText) m_GameUniqueIdText.text = "P:" + uniqueId; if (m_GameUniqueIdTextV) m_GameUniqueIdTextV.text = "P:" + uniqueId; }
        /// <summary>
        /// 设置免费当前游戏次数
        /// </summary>
        /// <param name="curTimes"></param>
        /// <param name="totalTimes">总的次数.</param>
        internal void SetFreeGameTimes(int curTimes, int totalTimes)
        {
            // Counters are written as plain decimal strings with no thousands grouping. For
            // example, round 3 of 10 gives "3" and "10".
            if (m_FreeGameCurTimesText)
            {
                m_FreeGameCurTimesText.text = curTimes.ToString();
            }
            if (m_FreeGameCurTimesTextV)
            {
                m_FreeGameCurTimesTextV.text = curTimes.ToString();
            }
            //设置免费当前游戏总次数
            if (m_FreeGameTotalTimesText)
            {
                m_FreeGameTotalTimesText.text = totalTimes.ToString();
            }
            if (m_FreeGameTotalTimesTextV)
            {
                m_FreeGameTotalTimesTextV.text = totalTimes.ToString();
            }
        }
        /// <summary>
        /// Same steps and result as SetFreeGameTimes.
        /// </summary>
        internal void SetFreeGameCounts(int curTimes, int totalTimes) { if (m_FreeGameCurTimesText) m_FreeGameCurTimesText.text = curTimes.ToString(); if (m_FreeGameCurTimesTextV) m_FreeGameCurTimesTextV.text = curTimes.ToString(); if (m_FreeGameTotalTimesText) m_FreeGameTotalTimesText.text = totalTimes.ToString(); if (m_FreeGameTotalTimesTextV) m_FreeGameTotalTimesTextV.text = totalTimes.ToString(); }
        internal void AnimateTotalWin(double win, float delay = 0, bool keepOrigin = false)
        {
            // The double win is turned into the long that the count tween and CountByDot work
            // with. The conversion rule lives in UiAnimationHelpers.ToLongValue.
            long dWin = UiAnimationHelpers.ToLongValue(win);
            if (m_GameTotalWinText)
            {
                DG.Tweening.Tweener tweener = null;
                DG.Tweening.Tweener tweenerV = null;
                long originNum = 0;
                // Takes the start value from the number on screen after removing commas. For
                // example, "1,250" becomes 1250. If the text is not a plain integer, TryParse
                // leaves originNum at 0, so counting starts from zero.
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out originNum);
                // In the common-game state, unless keepOrigin is set, the count restarts from 0.
                // In other states it continues from the amount already shown, so a running total
                // climbs rather than resetting.
                if (UIGame18Root.Instance.curGameStatus == GameStatus.enGameState_In_CommonGame && !keepOrigin) originNum = 0;
                // SetDelay holds the start back by delay seconds. On completion the tween writes
                // the exact formatted value and removes itself from _tweenerLst.
                tweener = UiAnimationHelpers.TweenTextNumber(m_GameTotalWinText, originNum, dWin, false).OnComplete(
                    () =>
                    {
                        m_GameTotalWinText.text = WelrovoUtils.CountByDot(dWin); //设置最终值
                        _tweenerLst.Remove(tweener);
                    }).SetDelay(delay);
                _tweenerLst.Add(tweener);

                // The V tween reuses originNum read from the main text, so both displays count
                // over the same range with the same delay.
                tweenerV = UiAnimationHelpers.TweenTextNumber(m_GameTotalWinTextV, originNum, dWin, false).OnComplete(
                    () =>
                    {
                        m_GameTotalWinTextV.text = WelrovoUtils.CountByDot(dWin); //设置最终值
                        _tweenerLst.Remove(tweenerV);
                    }).SetDelay(delay);
                _tweenerLst.Add(tweenerV);
            }
        }

        /// <summary>
        /// Same steps and result as PlayFreeWinDelayed.
        /// </summary>
        internal void PlayFreeWin(long freeWin) { if (m_FreeGameTotalWinText) { DG.Tweening.Tweener tweener = null; DG.Tweening.Tweener delayTerminateTweener = null; long totalWin = freeWin; tweener = UiAnimationHelpers.TweenTextNumberShort(m_FreeGameTotalWinText, 0, totalWin).OnComplete(() => { m_FreeGameTotalWinText.text = WelrovoUtils.CountByDot(totalWin); delayTerminateTweener = UiAnimationHelpers.PulseTextScale(m_FreeGameTotalWinText, 1.5f).OnComplete(() => { if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener); if (_tweenerLst.Contains(delayTerminateTweener))
                            _tweenerLst.Remove(delayTerminateTweener); m_FreeGameTotalWinText.transform.localScale = Vector3.one; }); }); _tweenerLst.Add(tweener); _tweenerLst.Add(delayTerminateTweener); } if (m_FreeGameTotalWinTextV) { DG.Tweening.Tweener tweener = null; DG.Tweening.Tweener delayTerminateTweener = null; long totalWin = freeWin; tweener = UiAnimationHelpers.TweenTextNumberShort(m_FreeGameTotalWinTextV, 0, totalWin).OnComplete(() => { m_FreeGameTotalWinTextV.text = WelrovoUtils.CountByDot(totalWin); delayTerminateTweener = UiAnimationHelpers.PulseTextScale(m_FreeGameTotalWinTextV, 1.5f).OnComplete(() => { if (_tweenerLst.Contains(tweener))
                            _tweenerLst.Remove(tweener); if (_tweenerLst.Contains(delayTerminateTweener))
                            _tweenerLst.Remove(delayTerminateTweener); m_FreeGameTotalWinTextV.transform.localScale = Vector3.one; }); }); _tweenerLst.Add(tweener); _tweenerLst.Add(delayTerminateTweener); } }
        /// <summary>
        /// 设置每条线的下注金额
        /// </summary>
        /// <param name="bet"></param>
        /// <param name="totalBet"></param>
        internal void SetOneBetText(float bet, long totalBet)
        {
            // The per-line bet is shown with float.ToString, which follows the current culture,
            // rather than CountByDot. For example, 0.5 becomes "0.5" under a culture that uses a
            // dot.
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = bet.ToString();
            }
            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = bet.ToString();
            }
        }
        /// <summary>
        /// Same steps and result as SetOneBetText.
        /// </summary>
        internal void SetOneBetValue(float bet, long totalBet) { if (m_GameOneBetText) m_GameOneBetText.text = bet.ToString(); if (m_GameOneBetTextV) m_GameOneBetTextV.text = bet.ToString(); }
        /// <summary>
        /// 设置总的下注金额
        /// </summary>
        internal void SetTotalBetValue(long totalBet)
        {
            // Total bet is grouped with CountByDot, and the V text copies the formatted main
            // string.
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = WelrovoUtils.CountByDot(totalBet);
            }
            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }
        /// <summary>
        /// Same steps and result as SetTotalBetValue.
        /// </summary>
        internal void SetTotalBetText(long totalBet) { if (m_GameTotalBetText) m_GameTotalBetText.text = WelrovoUtils.CountByDot(totalBet); if (m_GameTotalBetTextV) m_GameTotalBetTextV.text = m_GameTotalBetText.text; }
        internal void ResetRoundIndex(int index) { }
        internal void ResetFreeGameIndex(int index) { }
        /// <summary>
        /// 设置总赢钱
        /// </summary>
        /// <param name="win"></param>
        internal void AnimateTotalWinDelayed(double win, float delay = 0, bool keepOrigin = false)
        {
            // Same steps as AnimateTotalWin: it parses the shown start value, resets to 0 in the
            // common game unless keepOrigin is set, then runs two delayed count tweens.
            long dWin = UiAnimationHelpers.ToLongValue(win);
            if (m_GameTotalWinText)
            {
                DG.Tweening.Tweener tweener = null;
                DG.Tweening.Tweener tweenerV = null;
                long originNum = 0;
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out originNum);
                if (UIGame18Root.Instance.curGameStatus == GameStatus.enGameState_In_CommonGame && !keepOrigin) originNum = 0;
                tweener = UiAnimationHelpers.TweenTextNumber(m_GameTotalWinText, originNum, dWin, false).OnComplete(
                    () =>
                    {
                        m_GameTotalWinText.text = WelrovoUtils.CountByDot(dWin); //设置最终值
                        _tweenerLst.Remove(tweener);
                    }).SetDelay(delay);
                _tweenerLst.Add(tweener);

                tweenerV = UiAnimationHelpers.TweenTextNumber(m_GameTotalWinTextV, originNum, dWin, false).OnComplete(
                    () =>
                    {
                        m_GameTotalWinTextV.text = WelrovoUtils.CountByDot(dWin); //设置最终值
                        _tweenerLst.Remove(tweenerV);
                    }).SetDelay(delay);
                _tweenerLst.Add(tweenerV);
            }
        }
        /// <summary>
        /// Same steps and result as SetTotalWinText.
        /// </summary>
        internal void SetTotalWinValue(long totalWin) {if (m_GameTotalWinText) {m_GameTotalWinText.text = WelrovoUtils.CountByDot(totalWin); } if (m_GameTotalWinTextV) {m_GameTotalWinTextV.text = m_GameTotalWinText.text;} }
        /// <summary>
        /// 设置ComSpecial数字后的提示文本，例如"+1"
        /// </summary>
        /// <param name="value"></param>
        internal void SetSpecialWinMessage(string value)
        {
            // Sets the hint text and gives its mask a sizeDelta of (200, 0). The mask is resized
            // only when the matching text component is assigned.
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = value;
                if (m_SpecialTextMask != null)
                    m_SpecialTextMask.sizeDelta = new Vector2(200, 0);
            }
            if(m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = value;
                if (m_SpecialTextMaskV != null)
                    m_SpecialTextMaskV.sizeDelta = new Vector2(200, 0);
            }
        }
        /// <summary>
        /// Same steps and result as SetSpecialWinMessage.
        /// </summary>
        internal void SetSpecialWinText(string value) { if (m_SpecialTextForShowWin != null) { m_SpecialTextForShowWin.text = value; if (m_SpecialTextMask != null) m_SpecialTextMask.sizeDelta = new Vector2(200, 0); } if (m_SpecialTextForShowWinV != null) { m_SpecialTextForShowWinV.text = value; if (m_SpecialTextMaskV != null) m_SpecialTextMaskV.sizeDelta = new Vector2(200, 0); } }
        /// <summary>
        /// Kill(false) stops each tween without jumping to its end, so OnComplete callbacks do not
        /// run. Texts keep whatever value was showing, and a pulsing text keeps its current scale.
        /// Null entries are skipped, then the list is emptied.
        /// </summary>
        internal void ClearTweens() { for (int i = 0; i < _tweenerLst.Count; ++i) { if (_tweenerLst[i] != null) _tweenerLst[i].Kill(false); } _tweenerLst.Clear(); }
        /// <summary>
        /// Same steps and result as ClearTweens.
        /// </summary>
        internal void KillTweens() { for (int i = 0; i < _tweenerLst.Count; ++i) { if (_tweenerLst[i] != null) _tweenerLst[i].Kill(false); } _tweenerLst.Clear(); }

        /// <summary>
        /// Only a single debug text exists; it has no V copy.
        /// </summary>
        [SerializeField] private Text m_DebugText;   //The last result as the server told it.

        /// <summary>
        /// 设置结果日志文字: periode, winning symbols, bet and odds of each win.
        /// </summary>
        internal void SetDebugText(string text)
        {
            // Writes the text as given, with no prefix or formatting, and only when the component
            // is assigned.
            if (m_DebugText != null)
            {
                m_DebugText.text = text;
            }
        }
    }
}
