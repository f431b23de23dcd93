using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

namespace Evrolia
{
    using enGameState = Dragons5Proto.GameState;

    /// <summary>
    /// MonoBehaviour that holds inspector-assigned labels and no game data apart from the live
    /// tweens. The text a label shows is the only record of its last value, and the count-up
    /// methods parse that text back to choose where a new count starts.
    /// </summary>
    internal sealed class UIGame17Text : MonoBehaviour
    {
        // Stores DoTween objects' references
        private List<Tweener> _tweenerLst = new List<Tweener>();

        /// <summary>
        /// Free-form win caption. The mask below is sized to its width, and only
        /// UpdateSpecialWinText and SetSpecialWinText write it.
        /// </summary>
        [SerializeField]
        private Text m_SpecialTextForShowWin = null;
        /// <summary>
        /// Resized to the caption's preferred width plus 10 each time the caption changes, with a
        /// height delta of zero.
        /// </summary>
        [SerializeField]
        private RectTransform m_SpecialTextMask = null;

        /// <summary>
        /// V counterpart of the caption and mask above, written from the same input string.
        /// </summary>
        [SerializeField]
        private Text m_SpecialTextForShowWinV = null;
        [SerializeField]
        private RectTransform m_SpecialTextMaskV = null;

        /// <summary>
        /// Labels used during normal play: four pool values shown as image-number labels, plus id,
        /// room, bet and win labels. Every field here has a V twin in the block after the Space.
        /// </summary>
        [Header("Universal")]
        [SerializeField]
        private UIGame17ImageNumberText m_GameGrandImageText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_GameMajorImageText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_GameMinorImageText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_GameMiniImageText = null;
        [SerializeField]
        private Text m_GameUniqueIdText = null;
        /// <summary>
        /// Shows a localized room label followed by the room id. Its V twin copies this label's
        /// finished text.
        /// </summary>
        [SerializeField]
        private Text m_GameRoomIDText = null;
        /// <summary>
        /// Holds the total bet as formatted by WelrovoUtils.CountByDot. The V twin copies this text
        /// instead of formatting the number again.
        /// </summary>
        [SerializeField]
        private Text m_GameTotalBetText = null;
        /// <summary>
        /// Besides being written, this text is parsed back as the starting number for the count in
        /// AnimateGameTotalWin and PlayGameTotalWin, so it must hold digits, commas allowed.
        /// </summary>
        [SerializeField]
        private Text m_GameTotalWinText = null;
        /// <summary>
        /// Per-line bet, written through float.ToString with no thousands formatting.
        /// </summary>
        [SerializeField]
        private Text m_GameOneBetText = null;

        /// <summary>
        /// V twins of the Universal labels, always written with the same values as the fields
        /// above.
        /// </summary>
        [Space(5)]

        [SerializeField]
        private UIGame17ImageNumberText m_GameGrandImageTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_GameMajorImageTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_GameMinorImageTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_GameMiniImageTextV = null;
        [SerializeField]
        private Text m_GameUniqueIdTextV = null;
        [SerializeField]
        private Text m_GameRoomIDTextV = null;
        [SerializeField]
        private Text m_GameTotalBetTextV = null;
        [SerializeField]
        private Text m_GameTotalWinTextV = null;
        [SerializeField]
        private Text m_GameOneBetTextV = null;

        /// <summary>
        /// Main-game line count label and its V twin, written as plain digits.
        /// </summary>
        [Space(10)]

        [Header("Main Game")]
        [SerializeField]
        private Text m_LineCountText = null;

        [Space(5)]

        [SerializeField]
        private Text m_LineCountTextV = null;

        /// <summary>
        /// Free-game counters and total win. The counter fields are image-number labels that get
        /// plain int text.
        /// </summary>
        [Space(10)]

        [Header("Free Game")]
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameCurTimesText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameTotalTimesText = null;
        /// <summary>
        /// Deactivated through SetActive(false) when the allowed count is zero or below.
        /// </summary>
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameAllowTimeText = null;
        /// <summary>
        /// Hidden by scaling to zero rather than by deactivation when its count is 1 or less.
        /// </summary>
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameFreeGameEnvelopeTimes = null;
        /// <summary>
        /// Counted up from zero and then pulsed in scale by AnimateFreeGameTotalWin and
        /// PlayFreeGameTotalWin.
        /// </summary>
        [SerializeField]
        private Text m_FreeGameTotalWinText = null;

        [Space(5)]
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameCurTimesTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameTotalTimesTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameAllowTimeTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_FreeGameFreeGameEnvelopeTimesV = null;
        [SerializeField]
        private Text m_FreeGameTotalWinTextV = null;

        /// <summary>
        /// Jackpot screen labels: its own four pool values, id, total bet, total win, and the
        /// single win value whose background is resized to fit.
        /// </summary>
        [Space(10)]

        [Header("Jackpot")]
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotGrandImageText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotMajorImageText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotMinorImageText = null;
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotMiniImageText = null;
        [SerializeField]
        private Text m_JackpotUniqueIdText = null;
        [SerializeField]
        private Text m_JackpotTotalBetText = null;
        /// <summary>
        /// Unlike the game total win, this label always counts up from its own parsed text, with no
        /// check of the game state.
        /// </summary>
        [SerializeField]
        private Text m_JackpotTotalWinText = null;
        /// <summary>
        /// Its parent is expected to have a child named image_text_bkg, which is resized to fit
        /// this text whenever the value is set directly.
        /// </summary>
        [SerializeField]
        private Text m_JackpotWinValueText = null;

        [Space(5)]

        [SerializeField]
        private UIGame17ImageNumberText m_JackpotGrandImageTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotMajorImageTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotMinorImageTextV = null;
        [SerializeField]
        private UIGame17ImageNumberText m_JackpotMiniImageTextV = null;
        [SerializeField]
        private Text m_JackpotUniqueIdTextV = null;
        [SerializeField]
        private Text m_JackpotTotalBetTextV = null;
        [SerializeField]
        private Text m_JackpotTotalWinTextV = null;
        [SerializeField]
        private Text m_JackpotWinValueTextV = null;

        /// <summary>
        /// Shows the four game pool values on both sets. Without animate, each present label gets
        /// the number's plain ToString digits at once. With animate, each label counts from its
        /// current number to the new one through TweenImageNumber.
        /// </summary>
        internal void UpdateGamePoolValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (!animate)
            {
                // Unity's overloaded bool test treats unassigned and destroyed objects as false,
                // so a missing label is skipped rather than throwing.
                if (m_GameGrandImageText)
                {
                    m_GameGrandImageText.text = grand.ToString();
                }
                if (m_GameMajorImageText)
                {
                    m_GameMajorImageText.text = major.ToString();
                }
                if (m_GameMinorImageText)
                {
                    m_GameMinorImageText.text = minor.ToString();
                }
                if (m_GameMiniImageText)
                {
                    m_GameMiniImageText.text = mini.ToString();
                }

                if (m_GameGrandImageTextV)
                {
                    m_GameGrandImageTextV.text = grand.ToString();
                }
                if (m_GameMajorImageTextV)
                {
                    m_GameMajorImageTextV.text = major.ToString();
                }
                if (m_GameMinorImageTextV)
                {
                    m_GameMinorImageTextV.text = minor.ToString();
                }
                if (m_GameMiniImageTextV)
                {
                    m_GameMiniImageTextV.text = mini.ToString();
                }
            }
            else
            {
                // TweenImageNumber returns null for an unassigned label, so null entries can enter
                // the list. ClearAllTweens and KillAllTweens skip them.
                _tweenerLst.Add(TweenImageNumber(m_GameGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumber(m_GameMajorImageText, major));
                _tweenerLst.Add(TweenImageNumber(m_GameMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumber(m_GameMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumber(m_GameGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumber(m_GameMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumber(m_GameMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumber(m_GameMiniImageTextV, mini));
            }
        }

        /// <summary>
        /// Formats once with CountByDot into the main label, then copies that text to the V label,
        /// so both show the same string.
        /// </summary>
        internal void UpdateGameTotalBet(long value)
        {
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_GameTotalBetTextV)
            {
                // Copies the main label's text, so the main label is expected to be assigned
                // whenever the V label is.
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        /// <summary>
        /// Same format-then-copy pattern as UpdateGameTotalBet, applied to the jackpot screen's
        /// total bet.
        /// </summary>
        internal void UpdateJackpotTotalBet(long value)
        {
            if (m_JackpotTotalBetText)
            {
                m_JackpotTotalBetText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_JackpotTotalBetTextV)
            {
                m_JackpotTotalBetTextV.text = m_JackpotTotalBetText.text;
            }
        }

        /// <summary>
        /// Sets the game total win at once with the format-then-copy pattern. No tween is started
        /// or stopped here.
        /// </summary>
        internal void UpdateGameTotalWin(long value)
        {
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        /// <summary>
        /// Counts the game total win up to value. ETCFunction.formatDoubleForShow turns the double
        /// into a long, the start is read back from the main label, and both labels count from that
        /// same start after delay seconds.
        /// </summary>
        internal void AnimateGameTotalWin(double value, float delay = 0, bool continueFromCurrent = false)
        {
            long money = ETCFunction.formatDoubleForShow(value);
            if (m_GameTotalWinText)
            {
                long curValue = 0;
                // Commas are removed before parsing, so "1,500" gives 1500. Text that still fails
                // to parse leaves curValue at 0, because long.TryParse writes 0 on failure.
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out curValue);

                // In the common game a new count starts from 0 unless the caller asks to continue;
                // in any other state it continues from the shown value. Example: the label shows
                // 1,500 and the amount is 2000. In the common game it counts 0 to 2000, otherwise
                // 1500 to 2000.
                if (UIGame17Root.Instance().GetGameState() == enGameState.enGameState_In_CommonGame && !continueFromCurrent)
                {
                    curValue = 0;
                }

                // Declared before it is assigned so that the completion lambda can capture the
                // variable and remove exactly this tween from the list.
                Tweener tween = null;
                tween = m_GameTotalWinText.TweenTextNumber(curValue, money, false).OnComplete(() => {
                    // On completion the final amount is written through CountByDot, so the label
                    // ends on the formatted total whatever the count showed along the way.
                    m_GameTotalWinText.text = WelrovoUtils.CountByDot(money);
                    _tweenerLst.Remove(tween);
                }).SetDelay(delay);
                _tweenerLst.Add(tween);

                // The V label is animated only when the main label exists. It starts from the main
                // label's parsed value, not from its own text.
                if (m_GameTotalWinTextV)
                {
                    Tweener tweenV = null;
                    // Same captured-variable pattern as the main tween, so the V tween removes
                    // only itself when it completes.
                    tweenV = m_GameTotalWinTextV.TweenTextNumber(curValue, money, false).OnComplete(() => {
                        m_GameTotalWinTextV.text = WelrovoUtils.CountByDot(money);
                        _tweenerLst.Remove(tweenV);
                    }).SetDelay(delay);
                    _tweenerLst.Add(tweenV);
                }
            }
        }

        /// <summary>
        /// Sets the jackpot total win at once, formatting into the main label and copying to the V
        /// label.
        /// </summary>
        internal void UpdateJackpotTotalWin(long value)
        {
            if (m_JackpotTotalWinText)
            {
                m_JackpotTotalWinText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_JackpotTotalWinTextV)
            {
                m_JackpotTotalWinTextV.text = m_JackpotTotalWinText.text;
            }
        }

        /// <summary>
        /// Counts the jackpot total win from each label's current text up to value. There is no
        /// delay and no reset to zero based on the game state.
        /// </summary>
        internal void AnimateJackpotTotalWin(double value)
        {
            if (m_JackpotTotalWinText)
            {
                long curValue = 0;
                // Commas are stripped as in the game total win. Unparseable text makes this label
                // count from 0.
                long.TryParse(m_JackpotTotalWinText.text.Replace(",", string.Empty), out curValue);
                long money = ETCFunction.formatDoubleForShow(value);

                Tweener tween = null;
                tween = m_JackpotTotalWinText.TweenTextNumber(curValue, money, true).OnComplete(() => {
                    m_JackpotTotalWinText.text = WelrovoUtils.CountByDot(money);
                    if (_tweenerLst.Contains(tween))
                    {
                        _tweenerLst.Remove(tween);
                    }
                });
                _tweenerLst.Add(tween);
            }

            // The V label parses its own text, so if the two labels ever show different numbers,
            // each counts from its own start.
            if (m_JackpotTotalWinTextV)
            {
                long curValue = 0;
                long.TryParse(m_JackpotTotalWinTextV.text.Replace(",", string.Empty), out curValue);
                long money = ETCFunction.formatDoubleForShow(value);

                Tweener tween = null;
                tween = m_JackpotTotalWinTextV.TweenTextNumber(curValue, money, true).OnComplete(() => {
                    m_JackpotTotalWinTextV.text = WelrovoUtils.CountByDot(money);
                    if (_tweenerLst.Contains(tween))
                    {
                        _tweenerLst.Remove(tween);
                    }
                });
                _tweenerLst.Add(tween);
            }
        }

        /// <summary>
        /// Counts the free-game total win from 0 to value. When the count ends, it writes the
        /// formatted value, pulses the label's scale with PulseTextScale(1.5f) and then resets the
        /// scale to one. Each label runs its own independent chain.
        /// </summary>
        internal void AnimateFreeGameTotalWin(long value)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                numberTween = m_FreeGameTotalWinText
                    .TweenTextNumber(0, value)
                    .OnComplete(() => 
                    {
                        m_FreeGameTotalWinText.text = WelrovoUtils.CountByDot(value);
                        // The pulse is created inside the count's completion callback, so it
                        // starts only after the count has finished.
                        scaleTween = m_FreeGameTotalWinText
                            .PulseTextScale(1.5f)
                            .OnComplete(() => 
                            {
                                // The pulse's callback removes both the count and the pulse
                                // entries, so the count's entry stays listed until the pulse ends.
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                // Scale is forced back to exactly one after the pulse, so the next
                                // call starts from normal size.
                                m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }
            
            if (m_FreeGameTotalWinTextV)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                numberTween = m_FreeGameTotalWinTextV
                    .TweenTextNumber(0, value)
                    .OnComplete(() => 
                    {
                        m_FreeGameTotalWinTextV.text = WelrovoUtils.CountByDot(value);
                        scaleTween = m_FreeGameTotalWinTextV
                            .PulseTextScale(1.5f)
                            .OnComplete(() => 
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }
        }

        /// <summary>
        /// Writes the envelope count to both labels and hides them by scaling to zero when the
        /// count is 1 or less: times 1 gives scale 0, times 2 gives scale 1. The text is written
        /// even while hidden, so it is correct when shown again.
        /// </summary>
        internal void UpdateFreeGameEnvelopeTimes(int times)
        {
            if (m_FreeGameFreeGameEnvelopeTimes)
            {
                m_FreeGameFreeGameEnvelopeTimes.text = times.ToString();

                if (times <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.one;
                }
            }
            
            if (m_FreeGameFreeGameEnvelopeTimesV)
            {
                m_FreeGameFreeGameEnvelopeTimesV.text = times.ToString();

                if (times <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Writes oneBet with float.ToString on both labels; a value like 2.5 follows the current
        /// culture's decimal format. Only oneBet is displayed.
        /// </summary>
        internal void UpdateOneBet(float oneBet, long totalBet)
        {
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = oneBet.ToString();
            }

            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = oneBet.ToString();
            }
        }

        /// <summary>
        /// Writes the caption to both sets and widens each mask to the caption's preferredWidth
        /// plus 10. For example, a caption 240 wide gives a mask width of 250. A y delta of 0 makes
        /// the mask's height equal the distance between its vertical anchors.
        /// </summary>
        internal void UpdateSpecialWinText(string text)
        {
            // Comparing with null also goes through Unity's overloaded equality, so this behaves
            // like the bool checks used elsewhere.
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;

                if (m_SpecialTextMask != null)
                {
                    // preferredWidth is read after the new text is assigned. Unity's Text computes
                    // it from the current text, so the mask matches the new caption.
                    m_SpecialTextMask.sizeDelta = new Vector2(10 + m_SpecialTextForShowWin.preferredWidth, 0);
                }
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;

                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10 + m_SpecialTextForShowWinV.preferredWidth, 0);
                }
            }
        }

        /// <summary>
        /// Sets the jackpot win value on both labels and resizes each sibling image_text_bkg to the
        /// text's preferred size, adding 100 to the width only. For example, preferred 300 by 60
        /// gives 400 by 60.
        /// </summary>
        internal void UpdateJackpotWinValue(long value)
        {
            if (m_JackpotWinValueText)
            {
                m_JackpotWinValueText.text = WelrovoUtils.CountByDot(value);

                // If the parent has no image_text_bkg child, the exception is caught and logged.
                // The text above has already been written by then.
                try
                {
                    m_JackpotWinValueText.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(m_JackpotWinValueText.preferredWidth + 100, m_JackpotWinValueText.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }

            // The V label has its own parent and its own image_text_bkg, resized from the V text's
            // preferred size.
            if (m_JackpotWinValueTextV)
            {
                m_JackpotWinValueTextV.text = WelrovoUtils.CountByDot(value);

                try
                {
                    m_JackpotWinValueTextV.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(m_JackpotWinValueTextV.preferredWidth + 100, m_JackpotWinValueTextV.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }
        }

        /// <summary>
        /// Counts the jackpot win value from 0 to the converted amount, writes the formatted
        /// amount, pulses the scale by 1.5 and then resets it. The background is not resized here.
        /// </summary>
        internal void AnimateJackpotWinValue(double value)
        {
            if (m_JackpotWinValueText)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                // The amount is converted once per label and captured by both callbacks, so the
                // final write matches what was counted to.
                long money = ETCFunction.formatDoubleForShow(value);
                numberTween = m_JackpotWinValueText
                    .TweenTextNumber(0, money)
                    .OnComplete(() =>
                    {
                        m_JackpotWinValueText.text = WelrovoUtils.CountByDot(money);

                        // Started only from the count's completion callback, so the pulse follows
                        // the finished count.
                        scaleTween = m_JackpotWinValueText
                            .PulseTextScale(1.5f)
                            .OnComplete(() => 
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                // Restores normal scale after the pulse so repeated wins don't
                                // compound the scaling.
                                m_JackpotWinValueText.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }

            if (m_JackpotWinValueTextV)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                long money = ETCFunction.formatDoubleForShow(value);
                numberTween = m_JackpotWinValueTextV
                    .TweenTextNumber(0, money)
                    .OnComplete(() =>
                    {
                        m_JackpotWinValueTextV.text = WelrovoUtils.CountByDot(money);

                        scaleTween = m_JackpotWinValueTextV
                            .PulseTextScale(1.5f)
                            .OnComplete(() => 
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                m_JackpotWinValueTextV.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }

        }

        /// <summary>
        /// Kills every recorded tween and empties the list. DOTween's Kill with default arguments
        /// does not run OnComplete, so the labels keep their last counted text and the callbacks
        /// that remove entries or reset scale never run. The Clear call below does the removal
        /// instead.
        /// </summary>
        internal void ClearAllTweens()
        {
            for (int i = 0; i < _tweenerLst.Count; i++)
            {
                // Null entries come from TweenImageNumber calls on unassigned labels.
                if (_tweenerLst[i] != null)
                {
                    _tweenerLst[i].Kill();
                }

            }

            // Emptied after the loop, because removing entries during the loop would shift the
            // indices being walked.
            _tweenerLst.Clear();
        }

        /// <summary>
        /// Builds a count-up tween for one image-number label, or returns null when the label is
        /// unassigned. The caller adds the result to _tweenerLst, and the tween removes itself on
        /// completion.
        /// </summary>
        private Tweener TweenImageNumber(UIGame17ImageNumberText target, long value)
        {
            if (target == null)
            {
                return null;
            }

            long curValue = 0;
            // No commas are stripped here, since the pool setters write plain ToString digits.
            // Text that doesn't parse makes the count start from 0.
            long.TryParse(target.text, out curValue);

            Tweener newTW = null;
            newTW = DOTween.To(x =>
            {
                // Each step floors the tweened float to a whole number, so 1234.7 shows as 1234.
                // The count runs for ETCFunction.NumberTweenDuration.
                target.text = ((long)Mathf.Floor(x)).ToString();
            }, curValue, value, ETCFunction.NumberTweenDuration).OnComplete(()=> 
            {
                // The entry exists only once the caller has added the returned tween, which
                // happens before the tween can complete.
                if( _tweenerLst.Contains(newTW) )
                {
                    _tweenerLst.Remove(newTW);
                }
            });
            
            return newTW;
        }

        /// <summary>
        /// Jackpot version of UpdateGamePoolValues with the branches swapped. With animate, both
        /// label sets count through TweenImageNumber; otherwise they get plain digits at once.
        /// </summary>
        internal void UpdateJackpotPoolValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (animate)
            {
                _tweenerLst.Add(TweenImageNumber(m_JackpotGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMajorImageText, major));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumber(m_JackpotGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMiniImageTextV, mini));
            }
            else
            {
                if (m_JackpotGrandImageText)
                {
                    m_JackpotGrandImageText.text = grand.ToString();
                }
                if (m_JackpotMajorImageText)
                {
                    m_JackpotMajorImageText.text = major.ToString();
                }
                if (m_JackpotMinorImageText)
                {
                    m_JackpotMinorImageText.text = minor.ToString();
                }
                if (m_JackpotMiniImageText)
                {
                    m_JackpotMiniImageText.text = mini.ToString();
                }

                if (m_JackpotGrandImageTextV)
                {
                    m_JackpotGrandImageTextV.text = grand.ToString();
                }
                if (m_JackpotMajorImageTextV)
                {
                    m_JackpotMajorImageTextV.text = major.ToString();
                }
                if (m_JackpotMinorImageTextV)
                {
                    m_JackpotMinorImageTextV.text = minor.ToString();
                }
                if (m_JackpotMiniImageTextV)
                {
                    m_JackpotMiniImageTextV.text = mini.ToString();
                }
            }
        }

        /// <summary>
        /// Builds the room text from the localized label for KEY_EVROLIA_TEXT_ROOMID, a space and
        /// the id, then copies the result to the V label. For id 42 the text is that label, a
        /// space, then 42.
        /// </summary>
        internal void UpdateRoomId(string roomId)
        {
            if (m_GameRoomIDText != null)
            {
                m_GameRoomIDText.text = LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TEXT_ROOMID) + " " + roomId;
            }

            if (m_GameRoomIDTextV != null)
            {
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        /// <summary>
        /// Prefixes the id with "P:" on both jackpot labels, so id 7788 shows as "P:7788".
        /// </summary>
        internal void UpdateJackpotUniqueId(string uniqueId)
        {
            if (m_JackpotUniqueIdText)
            {
                m_JackpotUniqueIdText.text = "P:" + uniqueId;
            }

            if (m_JackpotUniqueIdTextV)
            {
                m_JackpotUniqueIdTextV.text = "P:" + uniqueId;
            }
        }

        /// <summary>
        /// Same "P:" prefix for the game screen's id labels.
        /// </summary>
        internal void UpdateGameUniqueId(string uniqueId)
        {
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
        /// Writes the line count as plain digits to both labels.
        /// </summary>
        internal void UpdateLineCount(int lineCount)
        {
            if(m_LineCountText)
            {
                m_LineCountText.text = lineCount.ToString();
            }

            if(m_LineCountTextV)
            {
                m_LineCountTextV.text = lineCount.ToString();
            }
        }

        /// <summary>
        /// Writes the current and total free-game counts as plain digits. Each of the four labels
        /// is checked on its own, so any subset can be assigned.
        /// </summary>
        internal void UpdateFreeGameTimes(int curTimes, int totalTimes)
        {
            if(m_FreeGameCurTimesText)
            {
                m_FreeGameCurTimesText.text = curTimes.ToString();
            }

            if(m_FreeGameCurTimesTextV)
            {
                m_FreeGameCurTimesTextV.text = curTimes.ToString();
            }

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
        /// Hides both allowed-count labels when times is 0 or negative and shows them otherwise.
        /// The text is set either way, so a later positive value both activates and updates them.
        /// </summary>
        internal void UpdateFreeGameAllowTimes(int times)
        {
            if (m_FreeGameAllowTimeText)
            {
                m_FreeGameAllowTimeText.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeText.text = times.ToString();
            }

            if (m_FreeGameAllowTimeTextV)
            {
                m_FreeGameAllowTimeTextV.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeTextV.text = times.ToString();
            }
        }

        /// <summary>
        /// Same behaviour as AnimateJackpotTotalWin. Each label counts from its own parsed text to
        /// the amount and removes its tween on completion.
        /// </summary>
        internal void PlayJackpotTotalWin(double value)
        {
            if (m_JackpotTotalWinText)
            {
                long curValue = 0;
                long.TryParse(m_JackpotTotalWinText.text.Replace(",", string.Empty), out curValue);
                long money = ETCFunction.formatDoubleForShow(value);

                Tweener tween = null;
                tween = m_JackpotTotalWinText.TweenTextNumber(curValue, money, true).OnComplete(() => {
                    m_JackpotTotalWinText.text = WelrovoUtils.CountByDot(money);
                    if (_tweenerLst.Contains(tween))
                    {
                        _tweenerLst.Remove(tween);
                    }
                });
                _tweenerLst.Add(tween);
            }

            if (m_JackpotTotalWinTextV)
            {
                long curValue = 0;
                long.TryParse(m_JackpotTotalWinTextV.text.Replace(",", string.Empty), out curValue);
                long money = ETCFunction.formatDoubleForShow(value);

                Tweener tween = null;
                tween = m_JackpotTotalWinTextV.TweenTextNumber(curValue, money, true).OnComplete(() => {
                    m_JackpotTotalWinTextV.text = WelrovoUtils.CountByDot(money);
                    if (_tweenerLst.Contains(tween))
                    {
                        _tweenerLst.Remove(tween);
                    }
                });
                _tweenerLst.Add(tween);
            }
        }

        /// <summary>
        /// Same count-up as AnimateGameTotalWin, including the reset to 0 in the common game unless
        /// continueFromCurrent is set, and the shared start for both labels.
        /// </summary>
        internal void PlayGameTotalWin(double value, float delay = 0, bool continueFromCurrent = false)
        {
            long money = ETCFunction.formatDoubleForShow(value);
            if (m_GameTotalWinText)
            {
                long curValue = 0;
                long.TryParse(m_GameTotalWinText.text.Replace(",", string.Empty), out curValue);

                // Reads the current state from UIGame17Root each call, so the same amount can
                // start from 0 or from the shown value depending on the screen's state.
                if (UIGame17Root.Instance().GetGameState() == enGameState.enGameState_In_CommonGame && !continueFromCurrent)
                {
                    curValue = 0;
                }

                Tweener tween = null;
                tween = m_GameTotalWinText.TweenTextNumber(curValue, money, false).OnComplete(() => {
                    m_GameTotalWinText.text = WelrovoUtils.CountByDot(money);
                    _tweenerLst.Remove(tween);
                }).SetDelay(delay);
                _tweenerLst.Add(tween);

                if (m_GameTotalWinTextV)
                {
                    Tweener tweenV = null;
                    tweenV = m_GameTotalWinTextV.TweenTextNumber(curValue, money, false).OnComplete(() => {
                        m_GameTotalWinTextV.text = WelrovoUtils.CountByDot(money);
                        _tweenerLst.Remove(tweenV);
                    }).SetDelay(delay);
                    _tweenerLst.Add(tweenV);
                }
            }
        }

        /// <summary>
        /// Same effect as UpdateJackpotWinValue: formatted text on both labels plus resizing of
        /// each image_text_bkg sibling.
        /// </summary>
        internal void SetJackpotWinValue(long value)
        {
            if (m_JackpotWinValueText)
            {
                m_JackpotWinValueText.text = WelrovoUtils.CountByDot(value);

                try
                {
                    m_JackpotWinValueText.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(m_JackpotWinValueText.preferredWidth + 100, m_JackpotWinValueText.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }

            if (m_JackpotWinValueTextV)
            {
                m_JackpotWinValueTextV.text = WelrovoUtils.CountByDot(value);

                try
                {
                    m_JackpotWinValueTextV.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(m_JackpotWinValueTextV.preferredWidth + 100, m_JackpotWinValueTextV.preferredHeight);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Can't find free game total win text parent. " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same chain as AnimateJackpotWinValue: count from 0, write the final formatted value,
        /// pulse by 1.5, then reset the scale to one.
        /// </summary>
        internal void PlayJackpotWinValue(double value)
        {
            if (m_JackpotWinValueText)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                long money = ETCFunction.formatDoubleForShow(value);
                numberTween = m_JackpotWinValueText
                    .TweenTextNumber(0, money)
                    .OnComplete(() =>
                    {
                        m_JackpotWinValueText.text = WelrovoUtils.CountByDot(money);

                        scaleTween = m_JackpotWinValueText
                            .PulseTextScale(1.5f)
                            .OnComplete(() =>
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                m_JackpotWinValueText.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }

            if (m_JackpotWinValueTextV)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                long money = ETCFunction.formatDoubleForShow(value);
                numberTween = m_JackpotWinValueTextV
                    .TweenTextNumber(0, money)
                    .OnComplete(() =>
                    {
                        m_JackpotWinValueTextV.text = WelrovoUtils.CountByDot(money);

                        scaleTween = m_JackpotWinValueTextV
                            .PulseTextScale(1.5f)
                            .OnComplete(() =>
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                m_JackpotWinValueTextV.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }
        }

        /// <summary>
        /// Same as UpdateFreeGameAllowTimes: active only for a positive count, with the text
        /// written in every case.
        /// </summary>
        internal void SetFreeGameAllowTimes(int times)
        {
            if (m_FreeGameAllowTimeText)
            {
                m_FreeGameAllowTimeText.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeText.text = times.ToString();
            }

            if (m_FreeGameAllowTimeTextV)
            {
                m_FreeGameAllowTimeTextV.gameObject.SetActive(times > 0);
                m_FreeGameAllowTimeTextV.text = times.ToString();
            }
        }

        /// <summary>
        /// Same as UpdateFreeGameEnvelopeTimes: zero scale for counts of 1 or less, normal scale
        /// otherwise.
        /// </summary>
        internal void SetFreeGameEnvelopeTimes(int times)
        {
            if (m_FreeGameFreeGameEnvelopeTimes)
            {
                m_FreeGameFreeGameEnvelopeTimes.text = times.ToString();

                if (times <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimes.transform.localScale = Vector3.one;
                }
            }

            if (m_FreeGameFreeGameEnvelopeTimesV)
            {
                m_FreeGameFreeGameEnvelopeTimesV.text = times.ToString();

                if (times <= 1)
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.zero;
                }
                else
                {
                    m_FreeGameFreeGameEnvelopeTimesV.transform.localScale = Vector3.one;
                }
            }
        }

        /// <summary>
        /// Same as AnimateFreeGameTotalWin. The value is already a long, so it is counted and
        /// formatted without formatDoubleForShow.
        /// </summary>
        internal void PlayFreeGameTotalWin(long value)
        {
            if (m_FreeGameTotalWinText)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                numberTween = m_FreeGameTotalWinText
                    .TweenTextNumber(0, value)
                    .OnComplete(() =>
                    {
                        m_FreeGameTotalWinText.text = WelrovoUtils.CountByDot(value);
                        scaleTween = m_FreeGameTotalWinText
                            .PulseTextScale(1.5f)
                            .OnComplete(() =>
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                m_FreeGameTotalWinText.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }

            if (m_FreeGameTotalWinTextV)
            {
                Tweener numberTween = null;
                Tweener scaleTween = null;
                numberTween = m_FreeGameTotalWinTextV
                    .TweenTextNumber(0, value)
                    .OnComplete(() =>
                    {
                        m_FreeGameTotalWinTextV.text = WelrovoUtils.CountByDot(value);
                        scaleTween = m_FreeGameTotalWinTextV
                            .PulseTextScale(1.5f)
                            .OnComplete(() =>
                            {
                                if (_tweenerLst.Contains(numberTween))
                                {
                                    _tweenerLst.Remove(numberTween);
                                }
                                if (_tweenerLst.Contains(scaleTween))
                                {
                                    _tweenerLst.Remove(scaleTween);
                                }
                                m_FreeGameTotalWinTextV.transform.localScale = Vector3.one;
                            });
                    });
                _tweenerLst.Add(numberTween);
                _tweenerLst.Add(scaleTween);
            }
        }

        /// <summary>
        /// Same as UpdateOneBet: only oneBet is written, through float.ToString.
        /// </summary>
        internal void SetOneBet(float oneBet, long totalBet)
        {
            if (m_GameOneBetText)
            {
                m_GameOneBetText.text = oneBet.ToString();
            }

            if (m_GameOneBetTextV)
            {
                m_GameOneBetTextV.text = oneBet.ToString();
            }
        }

        /// <summary>
        /// Same as UpdateSpecialWinText, including the plus-10 mask width.
        /// </summary>
        internal void SetSpecialWinText(string text)
        {
            if (m_SpecialTextForShowWin != null)
            {
                m_SpecialTextForShowWin.text = text;

                if (m_SpecialTextMask != null)
                {
                    m_SpecialTextMask.sizeDelta = new Vector2(10 + m_SpecialTextForShowWin.preferredWidth, 0);
                }
            }

            if (m_SpecialTextForShowWinV != null)
            {
                m_SpecialTextForShowWinV.text = text;

                if (m_SpecialTextMaskV != null)
                {
                    m_SpecialTextMaskV.sizeDelta = new Vector2(10 + m_SpecialTextForShowWinV.preferredWidth, 0);
                }
            }
        }

        /// <summary>
        /// Same as ClearAllTweens. Either method stops every tween this component started,
        /// whichever family of methods started it.
        /// </summary>
        internal void KillAllTweens()
        {
            for (int i = 0; i < _tweenerLst.Count; i++)
            {
                if (_tweenerLst[i] != null)
                {
                    _tweenerLst[i].Kill();
                }

            }

            _tweenerLst.Clear();
        }

        /// <summary>
        /// Same as UpdateGamePoolValues, with plain digits at once or TweenImageNumber counts when
        /// animate is set.
        /// </summary>
        internal void SetGamePoolValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (!animate)
            {
                if (m_GameGrandImageText)
                {
                    m_GameGrandImageText.text = grand.ToString();
                }
                if (m_GameMajorImageText)
                {
                    m_GameMajorImageText.text = major.ToString();
                }
                if (m_GameMinorImageText)
                {
                    m_GameMinorImageText.text = minor.ToString();
                }
                if (m_GameMiniImageText)
                {
                    m_GameMiniImageText.text = mini.ToString();
                }

                if (m_GameGrandImageTextV)
                {
                    m_GameGrandImageTextV.text = grand.ToString();
                }
                if (m_GameMajorImageTextV)
                {
                    m_GameMajorImageTextV.text = major.ToString();
                }
                if (m_GameMinorImageTextV)
                {
                    m_GameMinorImageTextV.text = minor.ToString();
                }
                if (m_GameMiniImageTextV)
                {
                    m_GameMiniImageTextV.text = mini.ToString();
                }
            }
            else
            {
                _tweenerLst.Add(TweenImageNumber(m_GameGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumber(m_GameMajorImageText, major));
                _tweenerLst.Add(TweenImageNumber(m_GameMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumber(m_GameMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumber(m_GameGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumber(m_GameMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumber(m_GameMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumber(m_GameMiniImageTextV, mini));
            }
        }

        /// <summary>
        /// Same as UpdateJackpotPoolValues.
        /// </summary>
        internal void SetJackpotPoolValues(long grand, long major, long minor, long mini, bool animate = false)
        {
            if (animate)
            {
                _tweenerLst.Add(TweenImageNumber(m_JackpotGrandImageText, grand));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMajorImageText, major));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMinorImageText, minor));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMiniImageText, mini));

                _tweenerLst.Add(TweenImageNumber(m_JackpotGrandImageTextV, grand));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMajorImageTextV, major));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMinorImageTextV, minor));
                _tweenerLst.Add(TweenImageNumber(m_JackpotMiniImageTextV, mini));
            }
            else
            {
                if (m_JackpotGrandImageText)
                {
                    m_JackpotGrandImageText.text = grand.ToString();
                }
                if (m_JackpotMajorImageText)
                {
                    m_JackpotMajorImageText.text = major.ToString();
                }
                if (m_JackpotMinorImageText)
                {
                    m_JackpotMinorImageText.text = minor.ToString();
                }
                if (m_JackpotMiniImageText)
                {
                    m_JackpotMiniImageText.text = mini.ToString();
                }

                if (m_JackpotGrandImageTextV)
                {
                    m_JackpotGrandImageTextV.text = grand.ToString();
                }
                if (m_JackpotMajorImageTextV)
                {
                    m_JackpotMajorImageTextV.text = major.ToString();
                }
                if (m_JackpotMinorImageTextV)
                {
                    m_JackpotMinorImageTextV.text = minor.ToString();
                }
                if (m_JackpotMiniImageTextV)
                {
                    m_JackpotMiniImageTextV.text = mini.ToString();
                }
            }
        }

        /// <summary>
        /// Same as UpdateGameUniqueId, using the "P:" prefix.
        /// </summary>
        internal void SetGameUniqueId(string uniqueId)
        {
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
        /// Same as UpdateRoomId: the localized label, a space and the id, copied to the V label.
        /// </summary>
        internal void SetRoomId(string roomId)
        {
            if (m_GameRoomIDText != null)
            {
                m_GameRoomIDText.text = LocManager.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TEXT_ROOMID) + " " + roomId;
            }

            if (m_GameRoomIDTextV != null)
            {
                m_GameRoomIDTextV.text = m_GameRoomIDText.text;
            }
        }

        /// <summary>
        /// Same as UpdateJackpotUniqueId.
        /// </summary>
        internal void SetJackpotUniqueId(string uniqueId)
        {
            if (m_JackpotUniqueIdText)
            {
                m_JackpotUniqueIdText.text = "P:" + uniqueId;
            }

            if (m_JackpotUniqueIdTextV)
            {
                m_JackpotUniqueIdTextV.text = "P:" + uniqueId;
            }
        }

        /// <summary>
        /// Same as UpdateGameTotalBet: format into the main label, then copy to the V label.
        /// </summary>
        internal void SetGameTotalBet(long value)
        {
            if (m_GameTotalBetText)
            {
                m_GameTotalBetText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_GameTotalBetTextV)
            {
                m_GameTotalBetTextV.text = m_GameTotalBetText.text;
            }
        }

        /// <summary>
        /// Same as UpdateJackpotTotalBet.
        /// </summary>
        internal void SetJackpotTotalBet(long value)
        {
            if (m_JackpotTotalBetText)
            {
                m_JackpotTotalBetText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_JackpotTotalBetTextV)
            {
                m_JackpotTotalBetTextV.text = m_JackpotTotalBetText.text;
            }
        }

        /// <summary>
        /// Same as UpdateGameTotalWin. The text written here becomes the start of the next
        /// non-reset count-up.
        /// </summary>
        internal void SetGameTotalWin(long value)
        {
            if (m_GameTotalWinText)
            {
                m_GameTotalWinText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_GameTotalWinTextV)
            {
                m_GameTotalWinTextV.text = m_GameTotalWinText.text;
            }
        }

        /// <summary>
        /// Same as UpdateJackpotTotalWin. Later jackpot count-ups start from the number written
        /// here.
        /// </summary>
        internal void SetJackpotTotalWin(long value)
        {
            if (m_JackpotTotalWinText)
            {
                m_JackpotTotalWinText.text = WelrovoUtils.CountByDot(value);
            }

            if (m_JackpotTotalWinTextV)
            {
                m_JackpotTotalWinTextV.text = m_JackpotTotalWinText.text;
            }
        }

        /// <summary>
        /// Same as UpdateLineCount.
        /// </summary>
        internal void SetLineCount(int lineCount)
        {
            if (m_LineCountText)
            {
                m_LineCountText.text = lineCount.ToString();
            }

            if (m_LineCountTextV)
            {
                m_LineCountTextV.text = lineCount.ToString();
            }
        }

        /// <summary>
        /// Same as UpdateFreeGameTimes, writing the current and total counts as plain digits.
        /// </summary>
        internal void SetFreeGameTimes(int curTimes, int totalTimes)
        {
            if (m_FreeGameCurTimesText)
            {
                m_FreeGameCurTimesText.text = curTimes.ToString();
            }

            if (m_FreeGameCurTimesTextV)
            {
                m_FreeGameCurTimesTextV.text = curTimes.ToString();
            }

            if (m_FreeGameTotalTimesText)
            {
                m_FreeGameTotalTimesText.text = totalTimes.ToString();
            }

            if (m_FreeGameTotalTimesTextV)
            {
                m_FreeGameTotalTimesTextV.text = totalTimes.ToString();
            }
        }
    }
}
