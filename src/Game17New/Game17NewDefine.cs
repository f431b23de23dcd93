using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game17New
{
    /// <summary>
    /// The new five-dragon slot's fixed data: its pay lines, dragon levels, colours, the timings of
    /// its shows and the number texts that count up.
    /// </summary>
    internal static class Game17NewDefine
    {
        /// <summary>
        /// The five dragons a free game is played with (the names the server takes and sends back,
        /// SelectWildName), in the order of the symbol table's dragon columns.
        /// </summary>
        internal static readonly string[] FiveDargonLevelName = new string[] { "White", "Red", "Black", "Blue", "Yellow" };

        /// <summary>
        /// The pay lines by number (line 0 is not a line): one row per reel, 0 the bottom row, 1 the
        /// middle and 2 the top.
        /// </summary>
        internal static readonly int[][] PayLinePs = new int[][]
        {
            new int[] { 1, 1, 1, 1, 1 },
            new int[] { 1, 1, 1, 1, 1 },
            new int[] { 2, 2, 2, 2, 2 },
            new int[] { 0, 0, 0, 0, 0 },
            new int[] { 2, 1, 0, 1, 2 },
            new int[] { 0, 1, 2, 1, 0 },
            new int[] { 1, 2, 2, 2, 1 },
            new int[] { 1, 0, 0, 0, 1 },
            new int[] { 2, 2, 1, 0, 0 },
            new int[] { 0, 0, 1, 2, 2 },
            new int[] { 1, 0, 1, 2, 1 },
            new int[] { 1, 2, 1, 0, 1 },
            new int[] { 2, 1, 1, 1, 2 },
            new int[] { 0, 1, 1, 1, 0 },
            new int[] { 2, 1, 2, 1, 2 },
            new int[] { 0, 1, 0, 1, 0 },
            new int[] { 1, 1, 2, 1, 1 },
            new int[] { 1, 1, 0, 1, 1 },
            new int[] { 2, 2, 0, 2, 2 },
            new int[] { 0, 0, 2, 0, 0 },
            new int[] { 2, 0, 0, 0, 2 },
            new int[] { 0, 2, 2, 2, 0 },
            new int[] { 1, 2, 0, 2, 1 },
            new int[] { 1, 0, 2, 0, 1 },
            new int[] { 2, 0, 2, 0, 2 },
            new int[] { 0, 2, 0, 2, 0 },
        };

        /// <summary>
        /// At most this many winning lines are drawn one after the other after a spin.
        /// </summary>
        internal const int MaxLinePerResult = 3;

        /// <summary>
        /// A round's win above this many times the total bet shows the big-win page.
        /// </summary>
        internal const long BigWinSocreVale2 = 20;

        internal const float LianHuaShowTime = 1.5f;

        internal static readonly Color[] ConfigLineBgColor = new Color[] { Color.yellow, Color.green, new Color(0f, 1f, 1f, 1f), new Color(1f, 0f, 1f, 1f), Color.red };

        /// <summary>
        /// By jackpot: 0 the cards' own colour, then grand, major, minor and mini.
        /// </summary>
        internal static readonly Color[] JackpotColors = new Color[] { Color.white, Color.red, new Color(1f, 0.5f, 0f, 1f), Color.blue, Color.green };

        /// <summary>
        /// Seconds between two asks for the jackpot pools, and the longest wait for a spin's reply.
        /// </summary>
        internal const float UPDATE_JACKPOT_POOL_GAP = 5f;

        /// <summary>
        /// Seconds from showing the pools to asking for them again.
        /// </summary>
        internal const float STATIC_UPDATEJACKPOT_TIME = 5f;

        /// <summary>
        /// Seconds between two spins of auto play.
        /// </summary>
        internal const float STATIC_AUTO_NEXT_TIME_PRIOD = 0.5f;

        /// <summary>
        /// Seconds the lotus multiplier waits before it shows again.
        /// </summary>
        internal const float RuleFrameDelay = 1f;

        // The shows' waits in seconds: bwl a number's count, bwm the gamble idle before it is left, bvx before the
        // free game or its win, bvz and bwb the free win's stay, bwc and bvp the jackpot's trigger,
        // bwe and bwg the jackpot's win, bwo and bwk the gamble's collect.
        internal const float bwl = 0.3f;
        internal const float bwm = 30f;
        internal const float bvx = 1f;
        internal const float bvz = 1f;
        internal const float bwb = 2f;
        internal const float bwc = 1f;
        internal const float bvp = 2f;
        internal const float bwe = 1f;
        internal const float bwg = 2f;
        internal const float bwo = 1f;
        internal const float bwk = 1f;

        /// <summary>
        /// A coin amount in whole coins.
        /// </summary>
        internal static long ConvertToLong(double value)
        {
            return (long)System.Math.Round(value);
        }

        /// <summary>
        /// Counts the text from one amount to another, written with thousands separators.
        /// </summary>
        internal static Tweener isq(Text text, long from, long to, bool fast = false)
        {
            return DOTween.To(() => (float)from, v => text.text = WelrovoUtils.CountByDot((long)v), to, fast ? 0.2f : bwl * 2f);
        }

        internal static Tweener isr(Text text, long from, long to)
        {
            return isq(text, from, to, false);
        }

        /// <summary>
        /// Swells the text to the scale and back.
        /// </summary>
        internal static Tweener iss(Text text, float scale)
        {
            return text.transform.DOScale(new Vector3(scale, scale, 1f), 0.2f).SetLoops(2, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// The symbols by their rows in the symbol table (DragonNewSymbols).
    /// </summary>
    internal enum SymbolKey
    {
        KEY_Phoenix = 0,
        KEY_Fish = 1,
        KEY_Kirin = 2,
        KEY_Turtle = 3,
        KEY_Scatter = 4,
        KEY_RedEnvelope = 5,
        KEY_Wild = 6,
    }

    /// <summary>
    /// The reels by their rows in the reel probability table (DragonNewReelProbability).
    /// </summary>
    internal enum ReelProbabilityKey
    {
        KEY_REEL1 = 0,
        KEY_REEL2 = 1,
        KEY_REEL3 = 2,
        KEY_REEL4 = 3,
        KEY_REEL5 = 4,
    }

    /// <summary>
    /// What a gamble guess names: the colour (pays twice) or the suit (pays four times) of the next
    /// card.
    /// </summary>
    internal enum EmGambleColor
    {
        enCardSelect_RED = 0,
        enCardSelect_BLACK = 1,
        enCardSelect_HONGXIN = 2,
        enCardSelect_FANGKUAI = 3,
        enCardSelect_MEIHUA = 4,
        enCardSelect_HEITAO = 5,
    }

    /// <summary>
    /// The game messages' sub-commands as the server sends them.
    /// </summary>
    internal enum GameSubCmd
    {
        SUBS_GAME_START = 1,
        SUBS_GAME_SMALLGAME_START = 2,
        SUBS_UPDATE_JACKPOT_POOL = 3,
        SUBS_GAME_START_JACKPOT = 4,
        SUBS_GAME_JACKPOT_TURNOVER_DRAGON = 5,
        SUBS_GAME_SMALLGAME_SELECT_DRAGON = 6,
        SUBS_LEAVE = 7,
        SUBS_GAME_SMALLGAME_END = 8,
        SUBS_BROAD_CHANGE_BET = 10,
        SUBS_BROAD_CHANGE_LINE = 11,
        SUBS_GAMBLE_SELECT_START = 12,
        SUBS_GAMBLE_SELECT = 13,
        SUBS_GAMBLE_SELECT_CLOSE_WINDOW = 14,
        SUBS_SET_AUTO_TIMES = 15,
        SUBS_REFRESH_BALANCE = 18,
    }
}
