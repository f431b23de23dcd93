using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// The table's numbers: the win of the turn, the total bet, the bet a line, the lines, the
    /// free spins and dragon picks, the four jackpot pools, the round and room numbers and the wins
    /// of the jackpot and free game. Coin amounts are written with thousands separators.
    /// </summary>
    internal sealed class UIGame17NewText : MonoBehaviour
    {
        [SerializeField]
        private Text m_WinText;
        [SerializeField]
        private Text m_TotalBetText;
        [SerializeField]
        private Text m_BetText;
        [SerializeField]
        private Text m_LineText;
        [SerializeField]
        private Text m_FreeTimesText;
        [SerializeField]
        private Text m_DragonTimesText;
        [SerializeField]
        private Text m_RedEnvelopeText;
        [SerializeField]
        private Text m_GrandText;
        [SerializeField]
        private Text m_MajorText;
        [SerializeField]
        private Text m_MinorText;
        [SerializeField]
        private Text m_MiniText;
        [SerializeField]
        private Text m_PeriodText;
        [SerializeField]
        private Text m_SpinPanelText;
        [SerializeField]
        private Text m_RoomIdText;
        [SerializeField]
        private Text m_TestInfoText;
        [SerializeField]
        private Text m_JackpotBetText;
        [SerializeField]
        private Text m_JackpotWinText;
        [SerializeField]
        private Text m_JackpotScoreText;
        [SerializeField]
        private Text m_FreeWinText;

        private long _lCurWin;
        private Tweener _winTweener;

        private static void SetCoin(Text text, long value)
        {
            if (text != null)
            {
                text.text = WelrovoUtils.CountByDot(value);
            }
        }

        private static void SetString(Text text, string value)
        {
            if (text != null)
            {
                text.text = value;
            }
        }

        /// <summary>
        /// The win of the turn, at once.
        /// </summary>
        internal void _SetCurWinTotalScore(long value)
        {
            _StopFreeTrigger();
            _lCurWin = value;
            SetCoin(m_WinText, value);
        }

        /// <summary>
        /// The win of the turn, counted up from the shown one after the delay; at once when
        /// immediately is set.
        /// </summary>
        internal void _CountUpCurWinTotalScore(double value, float delay, bool immediately)
        {
            long target = Game17NewDefine.ConvertToLong(value);
            if (immediately || m_WinText == null)
            {
                _SetCurWinTotalScore(target);
                return;
            }
            _StopFreeTrigger();
            _winTweener = Game17NewDefine.isq(m_WinText, _lCurWin, target).SetDelay(delay);
            _lCurWin = target;
        }

        /// <summary>
        /// Stops the win's count and shows where it goes.
        /// </summary>
        internal void _StopFreeTrigger()
        {
            if (_winTweener != null)
            {
                _winTweener.Kill(false);
                _winTweener = null;
                SetCoin(m_WinText, _lCurWin);
            }
        }

        internal void _SetCenterTotalCredit(long totalBet)
        {
            SetCoin(m_TotalBetText, totalBet);
        }

        internal void setBetValue(float bet, int lineCount)
        {
            SetString(m_BetText, bet.ToString());
        }

        internal void _SetPayLineNum(int lines)
        {
            SetString(m_LineText, lines.ToString());
        }

        internal void _SetFreeAddTrigger(int used, int total)
        {
            SetString(m_FreeTimesText, used + "/" + total);
        }

        internal void _SetLRemainTriggerTime(int picks)
        {
            SetString(m_DragonTimesText, picks.ToString());
        }

        internal void _SetWinRedEnvelope(int times)
        {
            SetString(m_RedEnvelopeText, times.ToString());
        }

        internal void SetJackPotValue(long grand, long major, long minor, long mini, bool immediately)
        {
            SetCoin(m_GrandText, grand);
            SetCoin(m_MajorText, major);
            SetCoin(m_MinorText, minor);
            SetCoin(m_MiniText, mini);
        }

        /// <summary>
        /// The pools as the jackpot stage shows them (the same texts).
        /// </summary>
        internal void SetShowJackPotValue(long grand, long major, long minor, long mini, bool immediately)
        {
            SetJackPotValue(grand, major, minor, mini, immediately);
        }

        internal void _SetPeriodNumber(string periode)
        {
            SetString(m_PeriodText, periode);
        }

        internal void _SetSpinPanelVale(string periode)
        {
            SetString(m_SpinPanelText, periode);
        }

        internal void _SetRoomId(string roomId)
        {
            SetString(m_RoomIdText, roomId);
        }

        /// <summary>
        /// The winning lines of the last spin, line by line (the info panel).
        /// </summary>
        internal void _ShowUITestInfo(string info)
        {
            SetString(m_TestInfoText, info);
        }

        /// <summary>
        /// The total bet the jackpot stage was won with.
        /// </summary>
        internal void _SetJackpotTotalBet(long totalBet)
        {
            SetCoin(m_JackpotBetText, totalBet);
        }

        /// <summary>
        /// The jackpot stage's win, cleared as it starts.
        /// </summary>
        internal void _SetJackpotStageWin(long win)
        {
            SetCoin(m_JackpotWinText, win);
        }

        internal void _SetJackpotWin(long jackpotWin)
        {
            SetCoin(m_JackpotWinText, jackpotWin);
        }

        internal void _SetJackpotScoreWin(long scoreWin)
        {
            SetCoin(m_JackpotScoreText, scoreWin);
        }

        /// <summary>
        /// The total the free game won.
        /// </summary>
        internal void _SetFreeGameTotalWin(long freeWin)
        {
            SetCoin(m_FreeWinText, freeWin);
        }
    }
}
