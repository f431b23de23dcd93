using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// A round of the new five-dragon slot as the history keeps it: pe the player, gi the game, tp
    /// the time (seconds since 1970), we the round's win; be the base spin, ft the free spins, go the
    /// gamble's guesses and jn the jackpot, each the JSON of its record.
    /// </summary>
    [Serializable]
    public class GameRecord
    {
        public string pe;
        public string gi;
        public long tp;
        public long we;
        public string be;
        public string[] ft;
        public string[] go;
        public string jn;
    }

    /// <summary>
    /// The base spin: bet (tenths a line), pm the lines, sy the 15 symbols (reel by reel, top row
    /// first), w the win, hsg a free game won, hj a jackpot won.
    /// </summary>
    [Serializable]
    public class BaseGameRecord
    {
        public int bet;
        public int pm;
        public string[] sy;
        public long w;
        public bool hsg;
        public bool hj;
    }

    /// <summary>
    /// A free spin: cft the free spins it was played among, tcfs the free game's win so far, sy its
    /// symbols and w its win.
    /// </summary>
    [Serializable]
    public class FreeGameRecord
    {
        public int cft;
        public long tcfs;
        public string[] sy;
        public long w;
    }

    /// <summary>
    /// A gamble guess: c the card turned, s the guess (EmGambleColor), w what it won.
    /// </summary>
    [Serializable]
    public class GambolRecord
    {
        public int c;
        public int s;
        public long w;
    }

    /// <summary>
    /// A card of the jackpot stage: x its place, e the jackpot it showed.
    /// </summary>
    [Serializable]
    public class DragonUnit
    {
        public int x;
        public int e;
    }

    /// <summary>
    /// The jackpot stage: sq the cards turned, e the jackpot won, w the win.
    /// </summary>
    [Serializable]
    public class JackPotWinRecord
    {
        public DragonUnit[] sq;
        public int e;
        public long w;
    }

    /// <summary>
    /// The GlobalEventNotify events of the game's pages.
    /// </summary>
    internal enum MessageId
    {
        /// <summary>
        /// An answer to a query sent through the lobby (cmd 302), as a NotifySubGameMsg.
        /// </summary>
        CSNotifySubGameMsg = 34,
    }

    /// <summary>
    /// An answer to a query sent through the lobby: notifyId the query (Dragons5Proto.NotifyCmd).
    /// </summary>
    internal sealed class NotifySubGameMsg
    {
        internal int notifyId;
        internal Dragons5Proto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL message;
    }

    /// <summary>
    /// One row of a round's record page: the base spin, a free spin, the jackpot or a gamble guess.
    /// </summary>
    internal sealed class UIGame17NewRecordPageItem : MonoBehaviour
    {
        [SerializeField]
        private Image[] m_SymbolImages;
        [SerializeField]
        private Text m_WinText;
        [SerializeField]
        private Text m_InfoText;
        [SerializeField]
        private Text m_FreeGameTotalText;
        [SerializeField]
        private Text m_GambleTotalText;
        [SerializeField]
        private Text m_JackpotWinText;
        [SerializeField]
        private Image m_CardImage;

        private static void SetText(Text text, string value)
        {
            if (text != null)
            {
                text.text = value;
            }
        }

        private void SetSymbols(string[] symbols, Dictionary<string, Sprite> icons)
        {
            if (m_SymbolImages == null || symbols == null)
            {
                return;
            }
            for (int i = 0; i < m_SymbolImages.Length && i < symbols.Length; i++)
            {
                Sprite sprite;
                if (icons != null && icons.TryGetValue(symbols[i], out sprite))
                {
                    m_SymbolImages[i].sprite = sprite;
                }
            }
        }

        internal void Reset()
        {
            SetText(m_WinText, string.Empty);
            SetText(m_InfoText, string.Empty);
            SetText(m_FreeGameTotalText, string.Empty);
            SetText(m_GambleTotalText, string.Empty);
            SetText(m_JackpotWinText, string.Empty);
            gameObject.SetActive(false);
        }

        internal void ShowBase()
        {
            gameObject.SetActive(true);
        }

        internal void UpdateBaseGameDetal(float bet, BaseGameRecord record, Dictionary<string, Sprite> icons)
        {
            SetSymbols(record.sy, icons);
            SetText(m_InfoText, bet + " x " + record.pm);
            SetText(m_WinText, WelrovoUtils.CountByDot(record.w));
        }

        /// <summary>
        /// Fills the row with a free spin; gives back its win.
        /// </summary>
        internal long UpdateFreeGameDetal(float bet, FreeGameRecord record, Dictionary<string, Sprite> icons)
        {
            SetSymbols(record.sy, icons);
            SetText(m_InfoText, record.cft.ToString());
            SetText(m_WinText, WelrovoUtils.CountByDot(record.w));
            return record.w;
        }

        internal void RefreshFreegameTotal(long freeWin, long bonusWin)
        {
            SetText(m_FreeGameTotalText, WelrovoUtils.CountByDot(freeWin + bonusWin));
        }

        internal void UpdateJackpotDetal(JackPotWinRecord record, Sprite[] sprites, Color[] colors, bool[] lights)
        {
            gameObject.SetActive(true);
            for (int i = 0; m_SymbolImages != null && i < m_SymbolImages.Length && i < sprites.Length; i++)
            {
                m_SymbolImages[i].sprite = sprites[i];
                m_SymbolImages[i].color = colors[i];
                m_SymbolImages[i].enabled = true;
            }
            SetText(m_WinText, WelrovoUtils.CountByDot(record.w));
        }

        internal void UpdateJackpotWinWin(long win)
        {
            SetText(m_JackpotWinText, WelrovoUtils.CountByDot(win));
        }

        internal void UpdateGambleDetal(GambolRecord record, Sprite card)
        {
            if (m_CardImage != null)
            {
                m_CardImage.sprite = card;
            }
            SetText(m_InfoText, ((EmGambleColor)record.s).ToString());
            SetText(m_WinText, WelrovoUtils.CountByDot(record.w));
        }

        internal void RefreshGambleTotal(long win)
        {
            SetText(m_GambleTotalText, WelrovoUtils.CountByDot(win));
        }
    }
}
