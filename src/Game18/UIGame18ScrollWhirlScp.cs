/*
 * Drives a five-column slot reel display drawn twice: once in the landscape reels m_Scroll and
 * once in the portrait reels m_ScrollV, which are fed the same sprites and the same tween timings.
 * InitReels builds the symbol and sprite lookups and must run before any spin. A spin then goes
 * through StartWhirl and PrepareReels, which refills each reel's filler strip from the symbol
 * pool, then a raise, roll, drop and rebound tween chain per reel, and finally OnScrollAllStopped
 * on the last landscape reel. The caller hands over the result grid through SetResultSymbols and
 * the payout through SetWinData, and these are read when reel 0 ends its roll and when the last
 * reel lands. The win coroutine DoThingsForWin flashes the paying cells and can show the massive
 * or big win banner. Every tween and the coroutine are tracked so KillScrollMoving can halt a spin
 * at any point, and FinishWhirl reports the end through the delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game18
{
    /// <summary>
    /// Index i in m_Scroll and in m_ScrollV is the same column of the result grid, so every
    /// per-reel call below is made once for each layout with the same arguments.
    /// </summary>
    internal sealed class UIGame18ScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Raised with Scrolling in StartWhirl, with Settlement in OnScrollAllStopped and with
        /// Stopped in FinishWhirl. The ScrollEnd value that DropScroll sets is never announced
        /// through it.
        /// </summary>
        internal ScrollStatusChangeDelegate onScrollStatusChangeEvent;

        /// <summary>
        /// Raised only from FinishWhirl, with _lCurTotalWin and _lCurRoundWin. After a big or
        /// massive banner, the round value is the scaled one that the banner method stored.
        /// </summary>
        internal ScrollWinDelegate onScrollWinEvent;

        /// <summary>
        /// Receives a cell index of 3 x column + row. For example, column 2 row 1 gives 7. When the
        /// handler returns true from PlaySymbolAnimation, the static icon of that cell is hidden.
        /// </summary>
        internal PlayScrollAniDelegate onPlayScrollAniEvent;

        /// <summary>
        /// Every call to this delegate here is guarded by a null check, and only the whirl start
        /// sound is requested with loop set to true.
        /// </summary>
        internal PlaySoundDelegate onPlaySound;

        /// <summary>
        /// Silences the whirl, win and massive sounds in KillScrollMoving, and the whirl sounds in
        /// FinishWhirl. Every call here passes false as the second argument.
        /// </summary>
        internal PlaySoundDelegate onStopSound;

        /// <summary>
        /// Invoked at the end of DoThingsForWin, after the flashing and any banner hold, and before
        /// the reels are reset.
        /// </summary>
        internal Action onStopFrameAniEvent;

        internal Action onScatterWinEvent;

        [Header("Resource")] [SerializeField]
        private Sprite[] m_BothScrollIcon;

        /// <summary>
        /// Landscape reels, one per column. StartWhirl and StopAllScrolls attach OnScrollAllStopped
        /// only to index 4. Reel 0 drives the result swap and the whirl sounds.
        /// </summary>
        [Header("Scroll")] [SerializeField] private ScrollRect[] m_Scroll = new ScrollRect[5];

        /// <summary>
        /// Portrait reels for the same five columns. They get the same tweens and sprites, but no
        /// completion callback.
        /// </summary>
        [SerializeField] private ScrollRect[] m_ScrollV = new ScrollRect[5];

        [Header("Special Text for show win info")] [SerializeField]
        private Text m_SymbolWinText;

        [SerializeField] private Text m_FreeSpinText;

        [SerializeField] private Text m_GameStatusText;

        /// <summary>
        /// Shows the bet line while spinning (ShowWhirlingText) and the start prompt when idle
        /// (ShowStartText). It is emptied while a line win is shown.
        /// </summary>
        [SerializeField] private Text m_DefeatText;

        [SerializeField] private Text m_SymbolWinTextV;

        [SerializeField] private Text m_FreeSpinTextV;

        [SerializeField] private Text m_GameStatusTextV;

        [SerializeField] private Text m_DefeatTextV;

        /// <summary>
        /// Use to achieve massive win.
        /// </summary>
        [Header("Massive win")] [SerializeField]
        private GameObject m_MassiveWinRoot;

        [SerializeField] private Transform m_MassiveWinTopTextTF;

        [SerializeField] private Transform m_MassiveWinValueBgTF;

        [SerializeField] private Transform m_BigWinTopTextTF;

        /// <summary>
        /// The banner methods count this up from 0 with a tween. SkipMassiveWin writes the final
        /// value as text directly.
        /// </summary>
        [SerializeField] private UIGame18ImageNumberText m_MassiveWinValueText;

        /// <summary>
        /// Both this button and its portrait twin call SkipMassiveWin. The listeners are added in
        /// InitReels and removed in OnDestroy.
        /// </summary>
        [SerializeField] private Button m_MassiveOverButton;

        [SerializeField] private GameObject m_MassiveWinRootV;

        [SerializeField] private Transform m_MassiveWinTopTextTFV;

        [SerializeField] private Transform m_MassiveWinValueBgTFV;

        [SerializeField] private Transform m_BigWinTopTextTFV;

        [SerializeField] private UIGame18ImageNumberText m_MassiveWinValueTextV;

        [SerializeField] private Button m_MassiveOverButtonV;

        /// <summary>
        /// Current whirl status.
        /// </summary>
        private ReelStatus _enCurWhirlStatus;

        /// <summary>
        /// Keyed by the symbol id string, which is field 0 of each LocManager symbol entry.
        /// GetSymbolSprite goes from symbol to iconName here, then from iconName to Sprite in
        /// _scrollIconDic.
        /// </summary>
        private Dictionary<string, SymbolIconData> _symbolToIconDataDic;

        /// <summary>
        /// Maps sprite name to sprite. It is built from m_BothScrollIcon in InitReels.
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;

        /// <summary>
        /// Use to maintain symbol pool num.
        /// </summary>
        private Dictionary<string, SymbolPoolData> _symbolPoolDataDic;

        /// <summary>
        /// Symbol ids from LocManager. Random indices into this array pick the idle and filler
        /// symbols.
        /// </summary>
        private string[] _symbolSortName;

        /// <summary>
        /// Seeded once in InitReels. The idle picks, the filler lengths, the filler symbols and the
        /// stacking rolls all share this one sequence.
        /// </summary>
        private System.Random _rdmNum;

        /// <summary>
        /// The result grid, indexed [column, row]; the code reads 5 columns of 3 rows. It is null
        /// until SetResultSymbols runs, and while it is null, ShowResultSymbols and
        /// OnScrollAllStopped do nothing. Once set, it stays until the next SetResultSymbols call.
        /// </summary>
        private string[,] _curWinSymbol;

        /// <summary>
        /// A null or empty array makes OnScrollAllStopped finish at once, with no flashing and no
        /// banner.
        /// </summary>
        private CashCoveProto.winPayLine[] _curWinPayLineInfo;

        private long _lCurTotalWin;

        /// <summary>
        /// Set by SetWinData, and overwritten with the scaled banner value by ShowMassiveWin or
        /// ShowBigWin. FinishWhirl reports whichever value was written last.
        /// </summary>
        private long _lCurRoundWin;

        /// <summary>
        /// Item scale restored by ResetScrolls on the head cells and used as the flicker scale for
        /// landscape cells. m_ItemScaleV is the portrait equivalent.
        /// </summary>
        [Header("Config")] [SerializeField] private float m_ItemScale = 1f;

        [SerializeField] private float m_ItemScaleV = 0.7f;

        /// <summary>
        /// Multiplier from SetWinData, from 1 to 10. It is passed to ShowSymbolWinText for every
        /// flashed line.
        /// </summary>
        private int _iTimes = 1;

        /// <summary>
        /// roll0 to roll1 is the normalized range that each roll loop sweeps. With the defaults 0
        /// to 1, one loop covers the whole strip.
        /// </summary>
        public float roll1 = 1f;

        /// <summary>
        /// raise0 to raise1 are the normalized positions for the raise tween before the roll. With
        /// timeRaise at 0, that tween has zero length.
        /// </summary>
        public float raise0;

        public float raise1;

        public float roll0;

        public float down0 = 1f;

        public float down1 = 1.1f;

        /// <summary>
        /// Added to the content's anchored y for the landing dip. -120 moves the content 120 units
        /// down before the rebound brings it back.
        /// </summary>
        public float downAxisY = -120f;

        /// <summary>
        /// Base roll length. Each reel adds its delay to it, so reel 4 rolls 2.5 + 4 x 0.5 = 4.5 s
        /// by default.
        /// </summary>
        public float timeRoll = 2.5f;

        public float timeRaise;

        /// <summary>
        /// Drop length, and the amount DropScroll subtracts from the remaining time budget before
        /// it sizes the rebound.
        /// </summary>
        public float timeDown = 0.18f;

        public float timeRebound = 0.32f;

        /// <summary>
        /// Per-column stagger: reel i gets i x timeClip extra roll time, which is 0, 0.5, 1, 1.5
        /// and 2 s by default, so the reels stop left to right.
        /// </summary>
        public float timeClip = 0.5f;

        /// <summary>
        /// The roll is split into this many loops: rollTime / quanshu is one loop's length, about
        /// 2.5 / 3 = 0.83 s for reel 0.
        /// </summary>
        public int quanshu = 3;

        /// <summary>
        /// Used in the lag clamp in StartWhirl. It is also the whole time budget a reel starts with
        /// when it has no lag to make up.
        /// </summary>
        public float _eachWhirlTime = 6f;

        /// <summary>
        /// Part of the lag clamp in StartWhirl. In RaiseAndRollScroll it is the window inside which
        /// lag shrinks a reel's time budget.
        /// </summary>
        public float _eachDelayTime = 0.4f;

        /// <summary>
        /// Flicker timing: each cell's frame stays on for about _cubeFlickerTime +
        /// _cubeFlickerTimeDelay + _cubeFlickerTime, 0.74 s by default, and DoThingsForWin repeats
        /// the pass _cubeFlickerTimes times.
        /// </summary>
        private float _cubeFlickerTime = 0.02f;

        private float _cubeFlickerTimeDelay = 0.7f;

        private int _cubeFlickerTimes = 3;

        /// <summary>
        /// The special symbol ids. They are filled in InitReels and compared against pay line
        /// symbols in DoThingsForWin.
        /// </summary>
        private string _sGoldenFish = string.Empty;

        private string _sGreenFish = string.Empty;

        private string _sBlueFish = string.Empty;

        private string _sPurpleFish = string.Empty;

        private string _sScatter = string.Empty;

        private string _sWind = string.Empty;

        /// <summary>
        /// Format strings. The end of InitReels replaces these defaults with localized texts, so
        /// the localized strings need the same placeholders as the arguments passed in
        /// ShowWhirlingText and ShowSymbolWinText.
        /// </summary>
        private string _whrilingStatusText = "Playing 243 ways with a bet multiplier of {0}...";

        private string _whrilingOverText = "Game Over";

        private string _whrilingLuckText = "Good Luck";

        private string _whrilingSymbolThreeText = "Symbol_Win Pays {0} x {1} x {2}";

        private string _whrilingSymbolTwoText = "Symbol_Win Pays {0} x {1}";

        private string _whrilingSpinText = "Free Spin Pays {0}";

        private string _whrilingStartText = "PRESS BUTTON TO START THE BONUS!";

        private string _whrilingStartFreeText = "WAIT FOR FREE GAME START!";

        /// <summary>
        /// Tweeners for current scroll gaming, and kill it when next start or leave.
        /// </summary>
        private List<Tweener> _curTweenerList;

        /// <summary>
        /// Coroutine call of win things to do.
        /// </summary>
        private Coroutine _doThingsForWinCor;

        /// <summary>
        /// Banner tweens only. They are kept apart from _curTweenerList so SkipMassiveWin and
        /// HideMassiveWin can stop the banner without touching the reels.
        /// </summary>
        private List<Tweener> _massiveWinTwLst;

        private int _iWindCount;

        /// <summary>
        /// A spin moves Stopped to Scrolling, then ScrollEnd as reels land, then Settlement once a
        /// result grid exists, then back to Stopped in FinishWhirl.
        /// </summary>
        internal enum ReelStatus
        {
            Stopped,
            Scrolling,
            ScrollEnd,
            Settlement
        }

        /// <summary>
        /// InitReels sets iconName from field 1 and scrollSpriteName from field 2 of each
        /// LocManager symbol entry.
        /// </summary>
        private struct SymbolIconData
        {
            internal string iconName;

            internal string coinName;

            internal string soundName;

            internal string effectName;

            internal string changeSymbolName;

            internal string addPointName;

            internal string winAnimationName;

            internal string scrollSpriteName;
        }

        /// <summary>
        /// Every scroll group has free symbol item for game reel item bonus.
        /// </summary>
        private struct SymbolPoolData
        {
            /// <summary>
            /// Main game.
            /// </summary>
            internal int[] mainGameCounts;

            /// <summary>
            /// Free spin game.
            /// </summary>
            internal int[] freeGameCounts;
        }

        internal delegate void ScrollStatusChangeDelegate(ReelStatus status);

        internal delegate void ScrollWinDelegate(long totalWin, long roundWin);

        /// <summary>
        /// The return value tells the caller whether an animation was started for the cell. True
        /// makes PlaySymbolAnimation hide the static icon under it.
        /// </summary>
        internal delegate bool PlayScrollAniDelegate(int index, UIGame18FrameAnimation.WinType animation);

        internal delegate void PlaySoundDelegate(CashCoveSoundId sound, bool loop = false);

        /// <summary>
        /// Setup entry point. InitReels must run before any spin, because every dictionary and list used
        /// below is created there.
        /// </summary>
        internal void MyStart()
        {
            InitReels();
        }

        /// <summary>
        /// Builds every lookup and list, fills the tail cells with random idle symbols and caches
        /// the special symbol ids. It then wires the skip buttons and loads the localized texts. A
        /// second call replaces the dictionaries and lists but adds another SkipMassiveWin listener
        /// to each button.
        /// </summary>
        internal void InitReels()
        {
            _enCurWhirlStatus = ReelStatus.Stopped;
            // The seed is the first four bytes of a new Guid, so each instance draws a different
            // sequence.
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(seed);
            _symbolSortName = RenteZo<LocManager>.GetInstance().GetCashCoveSymbolNames();
            _symbolToIconDataDic = new Dictionary<string, SymbolIconData>();
            _symbolPoolDataDic = new Dictionary<string, SymbolPoolData>();
            _scrollIconDic = new Dictionary<string, Sprite>();
            _curTweenerList = new List<Tweener>();
            _massiveWinTwLst = new List<Tweener>();
            CashCoveSymbolId wIndex = CashCoveSymbolId.KEY_GOLDENFISH;
            // Symbol ids are read as consecutive enum values starting at KEY_GOLDENFISH, one for
            // each entry in the symbol count.
            for (int i1 = RenteZo<LocManager>.GetInstance().GetCashCoveSymbolCount(), i = 0; i < i1; i++)
            {
                // A bad entry, such as a short array or a repeated id, is logged and skipped, so
                // the other symbols still load.
                try
                {
                    SymbolIconData cVar;
                    cVar = new SymbolIconData();
                    string[] sList = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(wIndex + i);
                    // Entry layout: field 0 is the symbol id, field 1 is the sprite name used on
                    // the reels, and field 2 is the name GetSymbolIconName returns.
                    cVar.iconName = sList[1];
                    cVar.scrollSpriteName = sList[2];
                    _symbolToIconDataDic.Add(sList[0], cVar);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Load data error. " + i + " " + ex.Message);
                }
            }

            for (int i = 0; i < m_BothScrollIcon.Length; i++)
            {
                _scrollIconDic.Add(m_BothScrollIcon[i].name, m_BothScrollIcon[i]);
            }

            // Fifteen random picks, three per reel. Landscape and portrait reels get the same
            // picks, so both layouts show the same idle screen.
            int[] symbolIndex = new int[15];
            for (int i = 0; i < 15; i++)
            {
                symbolIndex[i] = _rdmNum.Next(0, _symbolSortName.Length);
            }

            SetScrollTailSprites(m_Scroll[0], GetSymbolSprite(_symbolSortName[symbolIndex[0]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[1]]), GetSymbolSprite(_symbolSortName[symbolIndex[2]]));
            SetScrollTailSprites(m_Scroll[1], GetSymbolSprite(_symbolSortName[symbolIndex[3]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[4]]), GetSymbolSprite(_symbolSortName[symbolIndex[5]]));
            SetScrollTailSprites(m_Scroll[2], GetSymbolSprite(_symbolSortName[symbolIndex[6]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[7]]), GetSymbolSprite(_symbolSortName[symbolIndex[8]]));
            SetScrollTailSprites(m_Scroll[3], GetSymbolSprite(_symbolSortName[symbolIndex[9]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[10]]), GetSymbolSprite(_symbolSortName[symbolIndex[11]]));
            SetScrollTailSprites(m_Scroll[4], GetSymbolSprite(_symbolSortName[symbolIndex[12]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[13]]), GetSymbolSprite(_symbolSortName[symbolIndex[14]]));

            SetScrollTailSprites(m_ScrollV[0], GetSymbolSprite(_symbolSortName[symbolIndex[0]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[1]]), GetSymbolSprite(_symbolSortName[symbolIndex[2]]));
            SetScrollTailSprites(m_ScrollV[1], GetSymbolSprite(_symbolSortName[symbolIndex[3]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[4]]), GetSymbolSprite(_symbolSortName[symbolIndex[5]]));
            SetScrollTailSprites(m_ScrollV[2], GetSymbolSprite(_symbolSortName[symbolIndex[6]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[7]]), GetSymbolSprite(_symbolSortName[symbolIndex[8]]));
            SetScrollTailSprites(m_ScrollV[3], GetSymbolSprite(_symbolSortName[symbolIndex[9]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[10]]), GetSymbolSprite(_symbolSortName[symbolIndex[11]]));
            SetScrollTailSprites(m_ScrollV[4], GetSymbolSprite(_symbolSortName[symbolIndex[12]]),
                GetSymbolSprite(_symbolSortName[symbolIndex[13]]), GetSymbolSprite(_symbolSortName[symbolIndex[14]]));

            // Field 0 of each special entry is cached, so DoThingsForWin compares strings without
            // calling LocManager again.
            _sGoldenFish = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_GOLDENFISH)[0];
            _sGreenFish = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_GREENFISH)[0];
            _sBlueFish = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_BLUEFISH)[0];
            _sPurpleFish = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_PURPLEFISH)[0];
            _sScatter = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_SCATTER)[0];
            _sWind = RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_WIND)[0];

            // Both skip buttons are optional, and a missing one is left unwired.
            if (m_MassiveOverButton != null)
            {
                m_MassiveOverButton.onClick.AddListener(SkipMassiveWin);
            }

            if (m_MassiveOverButtonV != null)
            {
                m_MassiveOverButtonV.onClick.AddListener(SkipMassiveWin);
            }

            // These localized texts replace the field defaults, which are only used if a text
            // method runs before InitReels.
            _whrilingStatusText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_STATUS);
            _whrilingOverText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_OVER);
            _whrilingLuckText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_LUCK);
            _whrilingSymbolThreeText =
                RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_SYMBOL_THREE);
            _whrilingSymbolTwoText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_SYMBOL_TWO);
            _whrilingSpinText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_SPINE);
            _whrilingStartText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_START);
            _whrilingStartFreeText = RenteZo<LocManager>.GetInstance().GetText(CashCoveTextId.KEY_GAME18_TEXT_WHIRL_START_FREE);
        }

        private void OnEnable()
        {
            // Runs on every activation, which can happen before MyStart. ResetScrolls touches only
            // the serialized references, the texts and UIGame18Root, not the dictionaries built in
            // InitReels.
            ResetScrolls();
        }

        private void OnDestroy()
        {
            // The same handler is removed from both buttons, matching the listeners added in
            // InitReels.
            if (m_MassiveOverButton != null)
            {
                m_MassiveOverButton.onClick.RemoveListener(SkipMassiveWin);
            }

            if (m_MassiveOverButtonV != null)
            {
                m_MassiveOverButtonV.onClick.RemoveListener(SkipMassiveWin);
            }

            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Get symbol icon name.
        /// </summary>
        internal string GetSymbolIconName(string symbol)
        {
            // Returns scrollSpriteName, not iconName. An unknown symbol gives string.Empty.
            string iconName = string.Empty;

            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                iconName = _symbolToIconDataDic[symbol].scrollSpriteName;
            }

            return iconName;
        }

        internal string GetScrollIconName(string symbol)
        {
            // Forwards to GetSymbolIconName, so both names give the same result.
            return GetSymbolIconName(symbol);
        }

        /// <summary>
        /// The current whirl status.
        /// </summary>
        internal ReelStatus GetCurWhirlStatus()
        {
            return _enCurWhirlStatus;
        }

        internal ReelStatus GetReelStatus()
        {
            return GetCurWhirlStatus();
        }

        /// <summary>
        /// Set current win symbol and coin.
        /// </summary>
        internal void SetWinData(CashCoveProto.winPayLine[] payLines, long totalWin, long roundWin, int times)
        {
            // Only stores the values, which are read when the reels stop and during
            // DoThingsForWin. Example: times 0 becomes 1, and times 15 becomes 10.
            _curWinPayLineInfo = payLines;
            _lCurTotalWin = totalWin;
            _lCurRoundWin = roundWin;
            _iTimes = Mathf.Clamp(times, 1, 10);
        }

        /// <summary>
        /// Forwards to SetWinData. Nothing is shown until the reels land.
        /// </summary>
        internal void AddWinScoreToControlerAndText(CashCoveProto.winPayLine[] payLines, long totalWin, long roundWin, int times)
        {
            SetWinData(payLines, totalWin, roundWin, times);
        }

        /// <summary>
        /// Writes the result into the three head cells of both layouts: column i of the grid goes
        /// to reel i, rows 0 to 2 in order. The tail cells get the same symbols later from
        /// ShowResultSymbols, when reel 0 finishes rolling.
        /// </summary>
        internal void SetResultSymbols(string[,] symbols)
        {
            int column = 0;
            // row stays 0, so each reel takes rows 0, 1 and 2 of its column.
            int row = 0;
            _curWinSymbol = symbols;

            for (int i = 0; i < m_Scroll.Length; i++)
            {
                SetScrollHeadSprites(m_Scroll[i], GetSymbolSprite(symbols[column, row]), GetSymbolSprite(symbols[column, row + 1]),
                    GetSymbolSprite(symbols[column, row + 2]));
                SetScrollHeadSprites(m_ScrollV[i], GetSymbolSprite(symbols[column, row]), GetSymbolSprite(symbols[column, row + 1]),
                    GetSymbolSprite(symbols[column, row + 2]));
                column++;
            }
        }

        internal void SetReelIcations(string[,] symbols)
        {
            SetResultSymbols(symbols);
        }

        /// <summary>
        /// Starts a spin. startTime is the round start time on the server's clock. The gap to the
        /// server's current time is clamped between 0 and one full round, _eachWhirlTime + 5 x
        /// _eachDelayTime, which is 6 + 5 x 0.4 = 8 s by default.
        /// </summary>
        internal void StartWhirl(long startTime)
        {
            // The status is set and announced before any tween exists, so listeners see Scrolling
            // right away.
            _enCurWhirlStatus = ReelStatus.Scrolling;

            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent.Invoke(_enCurWhirlStatus);
            }

            // PrepareReels ends in ResetScrolls, which writes the start prompt and hides the
            // banners, so ShowWhirlingText has to come after it.
            PrepareReels();

            // lLastSyncTime minus startTime is how far the round has already run. A late joiner's
            // reels use that lag to skip ahead, and the result is clamped as described above.
            long serveLackRaiseTime = UIGame18Root.Instance.lLastSyncTime;
            float realLackRaiseTime = serveLackRaiseTime - startTime;
            float forntEachRoundMaxTime = _eachWhirlTime + 5 * _eachDelayTime;
            realLackRaiseTime = Mathf.Clamp(realLackRaiseTime, 0, forntEachRoundMaxTime);

            if (onPlaySound != null)
            {
                onPlaySound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_START, true);
            }

            ShowWhirlingText();

            _iWindCount = 0;

            // The delays of 0 to 4 x timeClip lengthen each reel's roll rather than delaying its
            // start, so all reels start together and stop one after another. Only the last
            // landscape reel carries OnScrollAllStopped.
            RaiseAndRollScroll(m_Scroll[0], realLackRaiseTime, 0 * timeClip);
            RaiseAndRollScroll(m_Scroll[1], realLackRaiseTime, 1 * timeClip);
            RaiseAndRollScroll(m_Scroll[2], realLackRaiseTime, 2 * timeClip);
            RaiseAndRollScroll(m_Scroll[3], realLackRaiseTime, 3 * timeClip);
            RaiseAndRollScroll(m_Scroll[4], realLackRaiseTime, 4 * timeClip, OnScrollAllStopped);
            RaiseAndRollScroll(m_ScrollV[0], realLackRaiseTime, 0 * timeClip);
            RaiseAndRollScroll(m_ScrollV[1], realLackRaiseTime, 1 * timeClip);
            RaiseAndRollScroll(m_ScrollV[2], realLackRaiseTime, 2 * timeClip);
            RaiseAndRollScroll(m_ScrollV[3], realLackRaiseTime, 3 * timeClip);
            RaiseAndRollScroll(m_ScrollV[4], realLackRaiseTime, 4 * timeClip);
        }

        /// <summary>
        /// Same as StartWhirl, including the lag handling for startTime.
        /// </summary>
        internal void ReverceStartWinScroll(long startTime)
        {
            StartWhirl(startTime);
        }

        internal void StopAllScrolls()
        {
            // Killing first drops the running chain. DOTween's Kill does not fire OnComplete by
            // default, so the old OnScrollAllStopped cannot also run. Each reel then lands through
            // QuickStopScroll.
            KillScrollMoving();

            QuickStopScroll(m_Scroll[0], 0 * timeClip);
            QuickStopScroll(m_Scroll[1], 1 * timeClip);
            QuickStopScroll(m_Scroll[2], 2 * timeClip);
            QuickStopScroll(m_Scroll[3], 3 * timeClip);
            QuickStopScroll(m_Scroll[4], 4 * timeClip, OnScrollAllStopped);
            QuickStopScroll(m_ScrollV[0], 0 * timeClip);
            QuickStopScroll(m_ScrollV[1], 1 * timeClip);
            QuickStopScroll(m_ScrollV[2], 2 * timeClip);
            QuickStopScroll(m_ScrollV[3], 3 * timeClip);
            QuickStopScroll(m_ScrollV[4], 4 * timeClip);
        }

        /// <summary>
        /// Forwards to StopAllScrolls, so the reels still land and settle normally.
        /// </summary>
        internal void StopScroll()
        {
            StopAllScrolls();
        }

        internal void KillAndResetScrolls()
        {
            // Leaves the reels at rest: tweens, sounds and the win coroutine are stopped, then
            // positions, icons, texts and banners are reset. No status event is raised.
            KillScrollMoving();
            ResetScrolls();
        }

        internal void ResetScroll()
        {
            KillAndResetScrolls();
        }

        /// <summary>
        /// Forwards to StopAndFinish.
        /// </summary>
        internal void FinishSettlement()
        {
            StopAndFinish();
        }

        internal void StopSettlement()
        {
            StopAndFinish();
        }

        internal void HideVerticalAllButtonObjAndUnLock()
        {
        }

        internal void QuickStopScrollEnd()
        {
        }

        private void StopAndFinish()
        {
            // Ends the spin without the win presentation: tweens and the coroutine are dropped,
            // then FinishWhirl still reports Stopped and the stored win.
            KillAndResetScrolls();
            FinishWhirl();
        }

        /// <summary>
        /// Kill scroll moving.
        /// </summary>
        internal void KillScrollMoving()
        {
            // Silences every sound this class can start, whether or not it is playing.
            if (onStopSound != null)
            {
                onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_START, false);
                onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_END, false);
                onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WIN_MASSIVE, false);
                onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WIN_FISH, false);
                onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WIN_LINE, false);
            }

            // Stopping the coroutine halts the flashing and any pending banner hold before
            // FinishWhirl is reached.
            if (_doThingsForWinCor != null)
            {
                StopCoroutine(_doThingsForWinCor);
            }

            // Tweens killed here do not run their OnComplete, so a reel stops mid-chain until
            // ResetScrolls puts its content back at zero.
            _curTweenerList.ForEach(tweener =>
            {
                tweener.Kill();
            });

            _curTweenerList.Clear();
            _massiveWinTwLst.ForEach(tweener =>
            {
                tweener.Kill();
            });
            _massiveWinTwLst.Clear();
            // Pairs with PlayLoopAni, which both banner methods start.
            UIGame18Root.Instance.StopLoopAni();
            DOTween.Kill(base.gameObject.name);
        }

        internal void StopScrollMoving()
        {
            KillScrollMoving();
        }

        internal void ShowMassiveWin(long win)
        {
            // Returns early with no banner and no stored value when the landscape root is not
            // assigned.
            if (m_MassiveWinRoot == null)
            {
                return;
            }

            // The raw win is divided by the value from RoomType and formatted through UiAnimationHelpers.ToLongValue before it
            // is shown and kept. Integer division drops any remainder. SkipMassiveWin later shows this stored
            // value.
            win = UiAnimationHelpers.ToLongValue(win / UIGame18Root.Instance.RoomType);
            // Overwriting _lCurRoundWin means FinishWhirl later reports this scaled value, and
            // SkipMassiveWin shows it as the final text.
            _lCurRoundWin = win;
            m_MassiveWinRoot.SetActive(true);
            m_MassiveWinRootV.SetActive(true);
            // Old banner tweens are killed first, so a second call restarts the animation from its
            // starting scale.
            _massiveWinTwLst.ForEach(tweener => { tweener.Kill(); });
            _massiveWinTwLst.Clear();
            // Only one of the two titles is visible: this method shows the massive title and hides
            // the big title.
            m_BigWinTopTextTF.gameObject.SetActive(false);
            m_BigWinTopTextTFV.gameObject.SetActive(false);
            m_MassiveWinTopTextTF.gameObject.SetActive(true);
            m_MassiveWinTopTextTFV.gameObject.SetActive(true);

            // Every tween started here goes into _massiveWinTwLst. SkipMassiveWin, HideMassiveWin and KillScrollMoving can then kill
            // them before the banner is reused.
            if (m_MassiveWinTopTextTF != null)
            {
                // The titles start at half size and pulse toward full size. Three yoyo loops go
                // up, down and up again, so each title ends at full size.
                m_MassiveWinTopTextTF.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_MassiveWinTopTextTF.DOScale(1f, UiAnimationHelpers.ScalePulseDuration).SetLoops(3, LoopType.Yoyo));
                m_MassiveWinTopTextTFV.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_MassiveWinTopTextTFV.DOScale(1f, UiAnimationHelpers.ScalePulseDuration).SetLoops(3, LoopType.Yoyo));
            }

            if (m_MassiveWinValueText != null)
            {
                // The value counts up from 0 while it pops from zero scale to full size.
                _massiveWinTwLst.Add(UiAnimationHelpers.TweenImageNumber(m_MassiveWinValueText, 0L, win, UiAnimationHelpers.CountUpDuration));
                m_MassiveWinValueText.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueText.transform.DOScale(1f, UiAnimationHelpers.PopDuration));

                _massiveWinTwLst.Add(UiAnimationHelpers.TweenImageNumber(m_MassiveWinValueTextV, 0L, win, UiAnimationHelpers.CountUpDuration));
                m_MassiveWinValueTextV.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueTextV.transform.DOScale(1f, UiAnimationHelpers.PopDuration));
            }


            if (m_MassiveWinValueBgTF != null)
            {
                // The background is reset to 0 degrees, then turned to 180 degrees three times
                // with linear easing. Each loop restarts from 0.
                m_MassiveWinValueBgTF.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTF
                    .DOLocalRotate(new Vector3(0, 0, 180), UiAnimationHelpers.TurnTime, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));

                m_MassiveWinValueBgTFV.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTFV
                    .DOLocalRotate(new Vector3(0, 0, 180), UiAnimationHelpers.TurnTime, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));
            }

            // KillScrollMoving stops this loop animation through StopLoopAni.
            UIGame18Root.Instance.PlayLoopAni();
        }

        internal void ShowMassiveWinBanner(long win)
        {
            ShowMassiveWin(win);
        }

        /// <summary>
        /// This is the same as ShowMassiveWin, except the big win title shows in place of the massive win
        /// title.
        /// </summary>
        internal void ShowBigWin(long win)
        {
            if (m_MassiveWinRoot == null)
            {
                return;
            }

            // The same scaling as ShowMassiveWin applies, and the scaled value becomes
            // _lCurRoundWin.
            win = UiAnimationHelpers.ToLongValue(win / UIGame18Root.Instance.RoomType);
            _lCurRoundWin = win;
            m_MassiveWinRoot.SetActive(true);
            m_MassiveWinRootV.SetActive(true);
            _massiveWinTwLst.ForEach(tweener => { tweener.Kill(); });
            _massiveWinTwLst.Clear();
            // This is the title swap: the big title is shown and the massive title is hidden,
            // which is the reverse of ShowMassiveWin.
            m_BigWinTopTextTF.gameObject.SetActive(true);
            m_BigWinTopTextTFV.gameObject.SetActive(true);
            m_MassiveWinTopTextTF.gameObject.SetActive(false);
            m_MassiveWinTopTextTFV.gameObject.SetActive(false);

            if (m_BigWinTopTextTF != null)
            {
                m_BigWinTopTextTF.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_BigWinTopTextTF.DOScale(1f, UiAnimationHelpers.ScalePulseDuration).SetLoops(3, LoopType.Yoyo));
                m_BigWinTopTextTFV.localScale = Vector3.one * 0.5f;
                _massiveWinTwLst.Add(m_BigWinTopTextTFV.DOScale(1f, UiAnimationHelpers.ScalePulseDuration).SetLoops(3, LoopType.Yoyo));
            }

            if (m_MassiveWinValueText != null)
            {
                _massiveWinTwLst.Add(UiAnimationHelpers.TweenImageNumber(m_MassiveWinValueText, 0L, win, UiAnimationHelpers.CountUpDuration));
                m_MassiveWinValueText.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueText.transform.DOScale(1f, UiAnimationHelpers.PopDuration));

                _massiveWinTwLst.Add(UiAnimationHelpers.TweenImageNumber(m_MassiveWinValueTextV, 0L, win, UiAnimationHelpers.CountUpDuration));
                m_MassiveWinValueTextV.transform.localScale = Vector3.zero;
                _massiveWinTwLst.Add(m_MassiveWinValueTextV.transform.DOScale(1f, UiAnimationHelpers.PopDuration));
            }

            if (m_MassiveWinValueBgTF != null)
            {
                m_MassiveWinValueBgTF.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTF
                    .DOLocalRotate(new Vector3(0, 0, 180), UiAnimationHelpers.TurnTime, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));

                m_MassiveWinValueBgTFV.localRotation = Quaternion.Euler(0, 0, 0);
                _massiveWinTwLst.Add(m_MassiveWinValueBgTFV
                    .DOLocalRotate(new Vector3(0, 0, 180), UiAnimationHelpers.TurnTime, RotateMode.Fast).SetLoops(3).SetEase(Ease.Linear));
            }

            UIGame18Root.Instance.PlayLoopAni();
        }

        /// <summary>
        /// Shows the free game total under the big win title through ShowBigWin, with the same
        /// scaling and the same stored round value.
        /// </summary>
        internal void ShowFreeGameTotalWin(long win)
        {
            ShowBigWin(win);
        }

        internal void SkipMassiveWin()
        {
            // Jumps every banner element to its end state: scales to one, rotation to zero, and
            // the final value written as text. The banner stays visible; DoThingsForWin or
            // HideMassiveWin hides it.
            _massiveWinTwLst.ForEach(tweener => { tweener.Kill(); });
            _massiveWinTwLst.Clear();
            m_BigWinTopTextTF.localScale = Vector3.one;
            m_BigWinTopTextTFV.localScale = Vector3.one;
            m_MassiveWinTopTextTF.localScale = Vector3.one;
            m_MassiveWinTopTextTFV.localScale = Vector3.one;
            m_MassiveWinValueText.transform.localScale = Vector3.one;
            m_MassiveWinValueTextV.transform.localScale = Vector3.one;
            m_MassiveWinValueBgTF.localRotation = Quaternion.Euler(0, 0, 0);
            m_MassiveWinValueBgTFV.localRotation = Quaternion.Euler(0, 0, 0);
            // _lCurRoundWin here is the value already scaled by the last banner call, which is the
            // number the count-up tween was heading for.
            m_MassiveWinValueText.text = _lCurRoundWin.ToString();
            m_MassiveWinValueTextV.text = _lCurRoundWin.ToString();
        }

        /// <summary>
        /// Forwards to SkipMassiveWin, so a running banner snaps to its end state but stays
        /// visible.
        /// </summary>
        internal void AddEndSettleResult()
        {
            SkipMassiveWin();
        }

        internal void HideMassiveWin()
        {
            // The banner tweens are killed before the roots are hidden, so nothing keeps animating
            // an inactive object.
            _massiveWinTwLst.ForEach(tweener => { tweener.Kill(); });
            _massiveWinTwLst.Clear();
            m_MassiveWinRoot.SetActive(false);
            m_MassiveWinRootV.SetActive(false);
        }

        /// <summary>
        /// Forwards to HideMassiveWin.
        /// </summary>
        internal void CloseMassiveWin()
        {
            HideMassiveWin();
        }

        internal void ShowWhirlingText()
        {
            // Text shown while spinning: the win lines are cleared, the status shows the luck
            // text, and the bet line shows the multiplier.
            if (m_SymbolWinText != null)
            {
                m_SymbolWinText.text = string.Empty;
            }

            if (m_SymbolWinTextV != null)
            {
                m_SymbolWinTextV.text = string.Empty;
            }

            if (m_FreeSpinText != null)
            {
                m_FreeSpinText.text = string.Empty;
            }

            if (m_FreeSpinTextV != null)
            {
                m_FreeSpinTextV.text = string.Empty;
            }

            if (m_GameStatusText != null)
            {
                m_GameStatusText.text = _whrilingLuckText;
            }

            if (m_GameStatusTextV != null)
            {
                m_GameStatusTextV.text = _whrilingLuckText;
            }

            // The displayed multiplier is the bet from CurBet divided by _betMultiple, with the
            // fraction cut off before formatting.
            float betMultiple = (int)(UIGame18Root.Instance.CurBet / UIGame18Root._betMultiple);

            if (m_DefeatText != null)
            {
                // Example: a CurBet of 300 with _betMultiple at 100 gives 3 as the {0} argument.
                m_DefeatText.text = string.Format(_whrilingStatusText, betMultiple);
            }

            if (m_DefeatTextV != null)
            {
                m_DefeatTextV.text = string.Format(_whrilingStatusText, betMultiple);
            }
        }

        /// <summary>
        /// Forwards to ShowWhirlingText.
        /// </summary>
        internal void ShowSpinText()
        {
            ShowWhirlingText();
        }

        internal void ShowStartText()
        {
            // The idle screen: the win lines and status are cleared, and only the prompt line
            // below shows text.
            if (m_SymbolWinText != null)
            {
                m_SymbolWinText.text = string.Empty;
            }

            if (m_SymbolWinTextV != null)
            {
                m_SymbolWinTextV.text = string.Empty;
            }

            if (m_FreeSpinText != null)
            {
                m_FreeSpinText.text = string.Empty;
            }

            if (m_FreeSpinTextV != null)
            {
                m_FreeSpinTextV.text = string.Empty;
            }

            if (m_GameStatusText != null)
            {
                m_GameStatusText.text = string.Empty;
            }

            if (m_GameStatusTextV != null)
            {
                m_GameStatusTextV.text = string.Empty;
            }

            string startText = string.Empty;

            // Outside the small game, the start prompt is shown. Inside it, the text stays empty
            // when FreeTimes is 0.
            if (UIGame18Root.Instance.curGameStatus != GameStatus.enGameState_In_SmallGame)
            {
                startText = _whrilingStartText;
            }
            else
            {
                startText = UIGame18Root.Instance.FreeTimes == 0 ? string.Empty : _whrilingStartFreeText;
            }

            if (m_DefeatText != null)
            {
                m_DefeatText.text = startText;
            }

            if (m_DefeatTextV != null)
            {
                m_DefeatTextV.text = startText;
            }
        }

        /// <summary>
        /// Forwards to ShowStartText.
        /// </summary>
        internal void ShowStartPrompt()
        {
            ShowStartText();
        }

        /// <summary>
        /// multiple is not used in the text. times is clamped to between 0 and 10 here, while SetWinData
        /// clamps to between 1 and 10.
        /// </summary>
        internal void ShowSymbolWinText(long symbolWin, int multiple, int times)
        {
            // Example: times -2 becomes 0, which makes freeSpinWin 0.
            times = Mathf.Clamp(times, 0, 10);

            if (m_DefeatText != null)
            {
                m_DefeatText.text = string.Empty;
            }

            if (m_DefeatTextV != null)
            {
                m_DefeatTextV.text = string.Empty;
            }

            string symbolText = string.Empty;
            string statusText = string.Empty;
            long freeSpinWin = 0L;
            // Same multiplier as ShowWhirlingText, cast to int for the text and the product below.
            int betMultiple = (int)(UIGame18Root.Instance.CurBet / UIGame18Root._betMultiple);

            // Outside the small game, the two-factor text and the over status are shown. Inside
            // it, the three-factor text with times is shown and the status is empty.
            if (UIGame18Root.Instance.curGameStatus != GameStatus.enGameState_In_SmallGame)
            {
                symbolText = string.Format(_whrilingSymbolTwoText, symbolWin.ToString(), betMultiple.ToString());
                statusText = _whrilingOverText;
            }
            else
            {
                symbolText = string.Format(_whrilingSymbolThreeText, symbolWin.ToString(), betMultiple.ToString(),
                    times.ToString());
                statusText = string.Empty;
            }

            // Example: a symbolWin of 50 with times 2 and betMultiple 3 gives 300, which is shown
            // in the free spin line in either state.
            freeSpinWin = symbolWin * times * betMultiple;

            if (m_SymbolWinText != null)
            {
                m_SymbolWinText.text = symbolText;
            }

            if (m_SymbolWinTextV != null)
            {
                m_SymbolWinTextV.text = symbolText;
            }

            if (m_FreeSpinText != null)
            {
                m_FreeSpinText.text = string.Format(_whrilingSpinText, freeSpinWin);
            }

            if (m_FreeSpinTextV != null)
            {
                m_FreeSpinTextV.text = string.Format(_whrilingSpinText, freeSpinWin);
            }

            if (m_GameStatusText != null)
            {
                m_GameStatusText.text = statusText;
            }

            if (m_GameStatusTextV != null)
            {
                m_GameStatusTextV.text = statusText;
            }
        }

        internal void ShowLineWinText(long symbolWin, int multiple, int times)
        {
            // Forwards to ShowSymbolWinText with the same clamping of times.
            ShowSymbolWinText(symbolWin, multiple, times);
        }

        /// <summary>
        /// Two lookups: symbol id to iconName, then iconName to sprite. A null or empty symbol, or
        /// a sprite name missing from _scrollIconDic, returns null, and the cell then gets a null
        /// sprite.
        /// </summary>
        private Sprite GetSymbolSprite(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }

            string iconName = string.Empty;

            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                // Init, common game and small game all read iconName. Any other state logs an
                // error and leaves iconName unset.
                switch (UIGame18Root.Instance.curGameStatus)
                {
                    case GameStatus.enGameState_Init:
                    case GameStatus.enGameState_In_CommonGame:
                        iconName = _symbolToIconDataDic[symbol].iconName;
                        break;
                    case GameStatus.enGameState_In_SmallGame:
                        iconName = _symbolToIconDataDic[symbol].iconName;
                        break;
                    default:
                        Debug.LogError("error to load get symbol icon at unuseful scene !!!!");
                        break;
                }
            }

            if (_scrollIconDic.ContainsKey(iconName))
            {
                return _scrollIconDic[iconName];
            }

            Debug.Log("sptname " + iconName + " is null!!!!!!!!!" + symbol);
            return null;
        }

        /// <summary>
        /// Reloads the pool on each spin, so the per-reel counts used up by FillReelItems start
        /// full again. It then refills reels 0 to 4 from their probability entries and resets
        /// positions, icons and texts.
        /// </summary>
        private void PrepareReels()
        {
            LoadSymbolPool();
            SetupReel(0, CashCoveProbabilityId.KEY_REEL1);
            SetupReel(1, CashCoveProbabilityId.KEY_REEL2);
            SetupReel(2, CashCoveProbabilityId.KEY_REEL3);
            SetupReel(3, CashCoveProbabilityId.KEY_REEL4);
            SetupReel(4, CashCoveProbabilityId.KEY_REEL5);
            ResetScrolls();
        }

        private void LoadSymbolPool()
        {
            // Clearing first means counts never carry over from the previous spin.
            _symbolPoolDataDic.Clear();
            FenbeNex.Dragon_SymbolPoolItem[] poolItems = RenteZo<LocManager>.GetInstance().GetDragonSymbolPool();

            // With a null pool, the dictionary stays empty. FillReelItems then finds no symbol
            // with a count, logs, and leaves the filler sprites as they were.
            if (poolItems != null)
            {
                for (int i = 0; i < poolItems.Length; i++)
                {
                    SymbolPoolData poolData;
                    poolData = new SymbolPoolData();
                    // Five counts per game mode, one per reel. FillReelItems indexes them with the
                    // reel id cast to int.
                    poolData.mainGameCounts = new int[5];
                    poolData.mainGameCounts[0] = poolItems[i].mMainReel1;
                    poolData.mainGameCounts[1] = poolItems[i].mMainReel2;
                    poolData.mainGameCounts[2] = poolItems[i].mMainReel3;
                    poolData.mainGameCounts[3] = poolItems[i].mMainReel4;
                    poolData.mainGameCounts[4] = poolItems[i].mMainReel5;
                    poolData.freeGameCounts = new int[5];
                    poolData.freeGameCounts[0] = poolItems[i].mFreeReel1;
                    poolData.freeGameCounts[1] = poolItems[i].mFreeReel2;
                    poolData.freeGameCounts[2] = poolItems[i].mFreeReel3;
                    poolData.freeGameCounts[3] = poolItems[i].mFreeReel4;
                    poolData.freeGameCounts[4] = poolItems[i].mFreeReel5;
                    // A repeated mSymbol makes Add throw, and nothing here catches it.
                    _symbolPoolDataDic.Add(poolItems[i].mSymbol, poolData);
                }
            }
            else
            {
                Debug.LogError("Get symbol pool error !!!!!");
            }
        }

        /// <summary>
        /// Item layout on each reel: the first 3 items are the head cells set by SetResultSymbols, then the
        /// filler items, then the last 3 result cells set by SetScrollTailSprites. childCount + 6
        /// makes room for both groups of three around the filler.
        /// </summary>
        private void SetupReel(int reelIndex, CashCoveProbabilityId reelId)
        {
            // A null probability entry leaves this reel's strip as it was from the last spin.
            FenbeNex.CashCove_ReelProbabilityItem probability = RenteZo<LocManager>.GetInstance().GetCashCoveProbability(reelId);

            if (probability != null)
            {
                // Passing true includes inactive items, so items hidden on an earlier spin are
                // reused before any new clone is made.
                UIGame18ScrollWhirlItem[] scrollWhirlGroupChild =
                    m_Scroll[reelIndex].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>(true);
                UIGame18ScrollWhirlItem[] scrollWhirlGroupChildV =
                    m_ScrollV[reelIndex].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>(true);

                if (scrollWhirlGroupChild == null)
                {
                    Debug.LogError("get reel child error !!!!!!!!! " + m_Scroll[reelIndex].name);
                    return;
                }
                int childCount = GetFakeSymbolCount(probability);

                // Every roll in GetFakeSymbolCount missed its bands, so the reel keeps its
                // previous strip.
                if (childCount == -1)
                {
                    Debug.LogError("will child count error");
                    return;
                }

                // Example: 10 filler symbols need 16 items, so a reel with 12 items gets 4 clones.
                // childCount then becomes 13, and FillReelItems fills indices 3 to 12. If the reel
                // already had 20 items, the loop below hides indices 13 to 16, and 17 to 19 stay
                // as the tail.
                childCount += 6;
                ExpandReelItems(ref scrollWhirlGroupChild, childCount);
                ExpandReelItems(ref scrollWhirlGroupChildV, childCount);
                childCount -= 3;
                FillReelItems(scrollWhirlGroupChild, scrollWhirlGroupChildV, childCount, probability, reelId);

                // On the landscape reel, hidden items drop out of the later
                // GetComponentsInChildren calls that omit true. The last three active items are
                // then the tail cells that SetScrollTailSprites, HideSpecialCount and ResetScrolls
                // address.
                for (int i = childCount; i < scrollWhirlGroupChild.Length - 3; i++)
                {
                    scrollWhirlGroupChild[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Picks one of three filler lengths. A roll of 0 to 99 falls into the cumulative
        /// probability bands, in percent. Example: probabilities 0.5, 0.3, 0.2 give bands 0-49,
        /// 50-79 and 80-99. A roll outside all bands is retried up to UiAnimationHelpers.RetryLimit times, and -1 comes
        /// back if every try misses.
        /// </summary>
        private int GetFakeSymbolCount(FenbeNex.CashCove_ReelProbabilityItem probability)
        {
            // Stays -1 only when every try misses; a hit breaks out with that band's filler count.
            int count = -1;

            for (int i = 0; i < UiAnimationHelpers.RetryLimit; i++)
            {
                int randomValue = _rdmNum.Next(0, 100);
                // If the three probabilities add up to less than 1, rolls above thirdLimit miss
                // and are retried. For example, 0.5, 0.3 and 0.1 make rolls of 90 to 99 miss.
                float firstLimit = probability.mProbability0 * 100f;
                float secondLimit = (probability.mProbability0 + probability.mProbability1) * 100f;
                float thirdLimit = (probability.mProbability0 + probability.mProbability1 + probability.mProbability2) * 100f;

                if (0 <= randomValue && randomValue < firstLimit)
                {
                    count = probability.mFakeSymbol0;
                    break;
                }

                if (firstLimit <= randomValue && randomValue < secondLimit)
                {
                    count = probability.mFakeSymbol1;
                    break;
                }

                if (secondLimit <= randomValue && randomValue < thirdLimit)
                {
                    count = probability.mFakeSymbol2;
                    break;
                }

                count = -1;
            }

            return count;
        }

        private void ExpandReelItems(ref UIGame18ScrollWhirlItem[] items, int count)
        {
            // An array already long enough is left unchanged, so items are never removed, only
            // added.
            if (count > items.Length)
            {
                UIGame18ScrollWhirlItem[] expanded = new UIGame18ScrollWhirlItem[count];
                items.CopyTo(expanded, 0);

                for (int i = items.Length; i < count; i++)
                {
                    // expanded[0] is the first head cell, so each clone starts with that cell's
                    // sprite until FillReelItems overwrites it.
                    GameObject template = expanded[0].gameObject;
                    GameObject clone = Instantiate(template, template.transform.parent);
                    // Scale and rotation are reset on the clone rather than taken from the
                    // template.
                    clone.transform.localScale = Vector3.one;
                    clone.transform.rotation = Quaternion.Euler(Vector3.zero);
                    // Sibling index 4 puts the clone after the first four children, inside the
                    // filler part of the strip. The head cells stay at 0 to 2 and the tail cells
                    // stay at the end.
                    clone.transform.SetSiblingIndex(4);
                    expanded[i] = clone.GetComponent<UIGame18ScrollWhirlItem>();
                }

                items = expanded.Clone() as UIGame18ScrollWhirlItem[];
            }
        }

        /// <summary>
        /// Fills items 3 to count - 1 with symbols that still have pool count for this reel and
        /// game state, sometimes stacking 2, 3 or 4 equal symbols. It charges each symbol's count
        /// for the cells it covers. Portrait items always get the landscape sprite.
        /// </summary>
        private void FillReelItems(UIGame18ScrollWhirlItem[] items, UIGame18ScrollWhirlItem[] itemsV, int count,
            FenbeNex.CashCove_ReelProbabilityItem probability, CashCoveProbabilityId reel)
        {
            for (int index = 3; index < count; index++)
            {
                items[index].gameObject.SetActive(true);
                itemsV[index].gameObject.SetActive(true);
                string symbol = string.Empty;
                int poolCount = -1;
                int usedCount = 0;

                // The outer retries aim for a sprite that differs from the previous cell's, so
                // single picks do not repeat. After RetryLimit tries, the last pick is kept even
                // if it repeats.
                for (int tryTimes = 0; tryTimes < UiAnimationHelpers.RetryLimit; tryTimes++)
                {
                    poolCount = -1;

                    // The symbol is picked again until its remaining count for this reel and game
                    // state is positive, up to UiAnimationHelpers.RetryLimit tries. Outside the common and small game
                    // states, no symbol qualifies.
                    for (int pickTimes = 0; pickTimes < UiAnimationHelpers.RetryLimit && poolCount <= 0; pickTimes++)
                    {
                        int symbolIndex = _rdmNum.Next(0, RenteZo<LocManager>.GetInstance().GetCashCoveSymbolCount());
                        symbol = _symbolSortName[symbolIndex];

                        if (_symbolPoolDataDic.ContainsKey(symbol))
                        {
                            if (UIGame18Root.Instance.curGameStatus == GameStatus.enGameState_In_CommonGame)
                            {
                                poolCount = _symbolPoolDataDic[symbol].mainGameCounts[(int)reel];
                            }
                            else if (UIGame18Root.Instance.curGameStatus == GameStatus.enGameState_In_SmallGame)
                            {
                                poolCount = _symbolPoolDataDic[symbol].freeGameCounts[(int)reel];
                            }
                            else
                            {
                                poolCount = -1;
                            }
                        }
                        else
                        {
                            poolCount = -1;
                        }
                    }

                    // Only -1 aborts the fill. The remaining filler cells keep whatever sprites
                    // they already had.
                    if (poolCount == -1)
                    {
                        Debug.LogError("fill texture error !!!");
                        return;
                    }

                    items[index].sprite = GetSymbolSprite(symbol);
                    itemsV[index].sprite = items[index].sprite;
                    usedCount = 1;

                    if (items[index].sprite == items[index - 1].sprite || string.IsNullOrEmpty(symbol))
                    {
                        continue;
                    }

                    break;
                }

                // One roll of 0 to 99 decides the stack size against the four, three and two
                // same-symbol percentages. A stack also needs room before count and enough pool
                // count. Example: with mFourSameSymbol 0.1 and mThreeSameSymbol 0.2, a roll of 15
                // with poolCount 5 and 6 cells left turns this cell and the next two into the same
                // symbol.
                int chance = _rdmNum.Next(0, 100);

                if (count - index >= 4 && chance < probability.mFourSameSymbol * 100f && poolCount >= 4)
                {
                    items[index + 1].sprite = items[index].sprite;
                    items[index + 2].sprite = items[index].sprite;
                    items[index + 3].sprite = items[index].sprite;
                    itemsV[index + 1].sprite = items[index].sprite;
                    itemsV[index + 2].sprite = items[index].sprite;
                    itemsV[index + 3].sprite = items[index].sprite;
                    index += 3;
                    usedCount = 4;
                }

                if (count - index >= 3 && chance < probability.mThreeSameSymbol * 100f && poolCount >= 3)
                {
                    items[index + 1].sprite = items[index].sprite;
                    items[index + 2].sprite = items[index].sprite;
                    itemsV[index + 1].sprite = items[index].sprite;
                    itemsV[index + 2].sprite = items[index].sprite;
                    index += 2;
                    usedCount = 3;
                }
                else if (count - index >= 2 && chance < probability.mTwoSameSymbol * 100f && poolCount >= 2)
                {
                    items[index + 1].sprite = items[index].sprite;
                    itemsV[index + 1].sprite = items[index].sprite;
                    index++;
                    usedCount = 2;
                }

                // The charge goes straight into the stored arrays. SymbolPoolData is a struct, but
                // its arrays are reference objects, so indexing through the dictionary still
                // changes the shared counts, and later cells on this reel see the reduced count.
                if (_symbolPoolDataDic.ContainsKey(symbol))
                {
                    if (UIGame18Root.Instance.curGameStatus == GameStatus.enGameState_In_CommonGame)
                    {
                        _symbolPoolDataDic[symbol].mainGameCounts[(int)reel] -= usedCount;
                    }
                    else if (UIGame18Root.Instance.curGameStatus == GameStatus.enGameState_In_SmallGame)
                    {
                        _symbolPoolDataDic[symbol].freeGameCounts[(int)reel] -= usedCount;
                    }
                }
            }
        }

        /// <summary>
        /// Chains the raise, the roll loops and then DropScroll for one reel. realRaiseTime starts
        /// as the time budget left for this reel, and each phase subtracts its own length, so a
        /// reel that is behind gets shorter or zero-length phases. The lambdas share realRaiseTime
        /// and stepTime, so each callback sees what the previous phase left.
        /// </summary>
        private void RaiseAndRollScroll(ScrollRect scroll, float lackTime, float delay, TweenCallback onComplete = null)
        {
            // Example with no lag: lackTime 0 and delay 0 give timeRollLeft 0, so the budget is
            // _eachWhirlTime, 6 s, and every phase runs at full length.
            float timeRollLeft = lackTime - delay;
            float realRaiseTime = 0;

            if (timeRollLeft > 0)
            {
                // Lag beyond this reel's delay eats into _eachDelayTime. Example: lackTime 1 with
                // delay 0 gives clamp(0.4 - 1, 0, 0.4) = 0, so the raise and the drop get zero
                // length, round becomes 0, and the rebound is 0 s.
                realRaiseTime = Mathf.Clamp(_eachDelayTime - timeRollLeft, 0, _eachDelayTime);
            }
            else
            {
                realRaiseTime = _eachWhirlTime;
            }

            Tweener tweener = null;
            // With the default timeRaise of 0, stepTime is 0 in every case, so the raise tween
            // finishes at once.
            float stepTime = realRaiseTime < timeRaise ? timeRaise - realRaiseTime : timeRaise;
            stepTime = realRaiseTime <= 0 ? 0 : stepTime;
            // The OnComplete of each phase starts the next one, so killing any tween in the chain
            // stops every later phase, including the drop and the onComplete callback.
            tweener = DOTween.To(value => { scroll.verticalNormalizedPosition = value; }, raise0, raise1, stepTime)
                .SetEase(Ease.InOutCubic).OnComplete(() =>
                {
                    // Finished tweens remove themselves from the list. What is left is only live
                    // tweens, which KillScrollMoving kills on stop.
                    if (_curTweenerList.Contains(tweener))
                    {
                        _curTweenerList.Remove(tweener);
                    }

                    realRaiseTime = realRaiseTime - timeRaise;
                    // Example with no lag on reel 4: rollTime is 2.5 + 2 = 4.5 s, one loop is 4.5
                    // / 3 = 1.5 s, stepTime is 4.5, and round = ceil(4.5 / 1.5) = 3. With a full
                    // budget, round equals quanshu.
                    float rollTime = timeRoll + delay;
                    float temperAxisDis = rollTime / quanshu;
                    stepTime = realRaiseTime < rollTime ? rollTime - realRaiseTime : rollTime;
                    stepTime = realRaiseTime <= 0 ? 0 : stepTime;
                    int round = Mathf.CeilToInt(stepTime / temperAxisDis);
                    // Starts the roll from the end of the raise range, whatever the raise tween
                    // reached.
                    scroll.verticalNormalizedPosition = raise1;

                    Tweener tweenerTemperSharp = null;
                    tweenerTemperSharp = DOTween
                        .To(value => { scroll.verticalNormalizedPosition = value; }, roll0, roll1, temperAxisDis)
                        .SetEase(Ease.Linear).SetLoops(round).OnComplete(() =>
                        {
                            if (_curTweenerList.Contains(tweenerTemperSharp))
                            {
                                _curTweenerList.Remove(tweenerTemperSharp);
                            }

                            realRaiseTime = realRaiseTime - rollTime;
                            stepTime = realRaiseTime < timeDown ? timeDown - realRaiseTime : timeDown;
                            stepTime = realRaiseTime <= 0 ? 0 : stepTime;

                            // Reel 0 has the shortest roll. When it finishes, it stops the looping
                            // start sound and swaps the result into the tail cells of every reel
                            // while the others are still looping.
                            if (scroll == m_Scroll[0])
                            {
                                if (onStopSound != null)
                                {
                                    onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_START, false);
                                }

                                ShowResultSymbols();
                            }

                            // The roll ends at position 0, the same position ResetScrolls and the
                            // sprite setters use for a reel at rest.
                            scroll.verticalNormalizedPosition = 0;
                            DropScroll(scroll, stepTime, realRaiseTime, onComplete);
                        });

                    _curTweenerList.Add(tweenerTemperSharp);
                });

            // Registered before any callback can run, so KillScrollMoving can find it from the
            // first frame.
            _curTweenerList.Add(tweener);
        }

        /// <summary>
        /// Fast landing for StopAllScrolls: one short roll loop from the current position, then the
        /// usual drop and rebound. catchUpTime works out to 0, so the first tween only moves the
        /// position to roll1 before the loop starts.
        /// </summary>
        private void QuickStopScroll(ScrollRect scroll, float delay, TweenCallback onComplete = null)
        {
            Tweener tweener = null;
            float temperAxisDis = (timeRoll + delay) / quanshu;
            float sharpBackValue = scroll.verticalNormalizedPosition;
            float catchUpTime = (1 - sharpBackValue) * temperAxisDis * 0;
            tweener = DOTween.To(value =>
                {
                    scroll.verticalNormalizedPosition = value;
                }, sharpBackValue, roll1, catchUpTime).SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (_curTweenerList.Contains(tweener))
                    {
                        _curTweenerList.Remove(tweener);
                    }

                    tweener = null;
                    // The loop lasts for the reel's delay, capped at one normal loop length. Reel
                    // 0 has delay 0 and lands at once. Reel 2 has delay 1 against a loop of (2.5 +
                    // 1) / 3 = 1.17 s, so it loops for 1 s. Reel 4 has delay 2 against 1.5 s, so
                    // it loops for 1.5 s.
                    float rollTime = delay - catchUpTime;
                    rollTime = rollTime <= 0 ? 0 : rollTime;
                    int roundMove = 1;

                    if (rollTime < temperAxisDis)
                    {
                        temperAxisDis = rollTime;
                    }

                    Tweener tweenerTemperSharp = null;

                    tweenerTemperSharp = DOTween
                        .To(value => { scroll.verticalNormalizedPosition = value; }, roll0, roll1, temperAxisDis)
                        .SetEase(Ease.Linear).SetLoops(roundMove).OnComplete(() =>
                        {
                            if (_curTweenerList.Contains(tweenerTemperSharp))
                            {
                                _curTweenerList.Remove(tweenerTemperSharp);
                            }

                            tweenerTemperSharp = null;
                            scroll.verticalNormalizedPosition = 0;

                            // As in a normal spin, only reel 0 pushes the result into every reel's
                            // tail cells.
                            if (scroll == m_Scroll[0])
                            {
                                ShowResultSymbols();
                            }

                            float temperTime = timeDown;
                            // A passedTime of timeDown + timeRebound makes DropScroll compute a
                            // rebound of exactly timeRebound, so a quick stop always lands at full
                            // length.
                            DropScroll(scroll, temperTime, timeDown + timeRebound, onComplete);
                        });

                    _curTweenerList.Add(tweenerTemperSharp);
                });

            _curTweenerList.Add(tweener);
        }

        /// <summary>
        /// Dips the content by downAxisY over downTime, springs it back to its start y, then zeroes
        /// the position and runs onComplete. passedTime is the budget left: after timeDown is
        /// subtracted, a value at or below 0 makes the rebound instant. Example: 0.4 - 0.18 = 0.22,
        /// which is below 0.32, so the rebound lasts 0.32 - 0.22 = 0.10 s.
        /// </summary>
        private void DropScroll(ScrollRect scroll, float downTime, float passedTime, TweenCallback onComplete = null)
        {
            // Only reel 0 plays the landing sound, once per spin.
            if (scroll == m_Scroll[0] && downTime >= 0f && onPlaySound != null)
            {
                onPlaySound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_END, false);
            }

            // Each reel sets ScrollEnd when it starts landing; no event is raised for it.
            _enCurWhirlStatus = ReelStatus.ScrollEnd;
            // startY is read at landing time, so the rebound returns to wherever the content was
            // when the dip began.
            float startY = scroll.content.anchoredPosition.y;
            float downY = startY + downAxisY;
            Tweener tweener = null;
            tweener = scroll.content.DOAnchorPosY(downY, downTime, false).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                passedTime = passedTime - timeDown;
                float reboundTime = passedTime < timeRebound ? timeRebound - passedTime : timeRebound;
                reboundTime = passedTime <= 0f ? 0f : reboundTime;

                if (_curTweenerList.Contains(tweener))
                {
                    _curTweenerList.Remove(tweener);
                }

                Tweener reboundTweener = null;
                reboundTweener = scroll.content.DOAnchorPosY(startY, reboundTime, false).SetEase(Ease.OutCubic)
                    .OnComplete(() =>
                    {
                        // Both the normalized position and the anchored position are zeroed, so
                        // the next spin starts from the resting layout.
                        scroll.verticalNormalizedPosition = 0f;
                        scroll.content.anchoredPosition = Vector2.zero;

                        if (_curTweenerList.Contains(reboundTweener))
                        {
                            _curTweenerList.Remove(reboundTweener);
                        }

                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    });

                _curTweenerList.Add(reboundTweener);
            });

            _curTweenerList.Add(tweener);
        }

        /// <summary>
        /// This is passed only to the last landscape reel, in a normal spin and in a quick stop, so
        /// it runs once after every reel has landed.
        /// </summary>
        private void OnScrollAllStopped()
        {
            // Without a result grid from SetResultSymbols, the reels stop and nothing is settled.
            if (_curWinSymbol != null)
            {
                _enCurWhirlStatus = ReelStatus.Settlement;

                if (onScrollStatusChangeEvent != null)
                {
                    onScrollStatusChangeEvent.Invoke(_enCurWhirlStatus);
                }

                // With no pay lines, control goes straight to FinishWhirl, which reports Stopped
                // and the stored win.
                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    FinishWhirl();
                }
                else
                {
                    // A previous win coroutine is stopped first, so only one presentation runs.
                    if (_doThingsForWinCor != null)
                    {
                        StopCoroutine(_doThingsForWinCor);
                    }

                    _doThingsForWinCor = StartCoroutine(DoThingsForWin());
                }
            }
        }

        /// <summary>
        /// Copies the result grid into the tail cells of both layouts. An exception, such as a grid
        /// with fewer than 5 columns or 3 rows, is logged with the column reached, and the later
        /// reels are left unchanged.
        /// </summary>
        private void ShowResultSymbols()
        {
            if (_curWinSymbol == null)
            {
                return;
            }

            int column = 0;
            int row = 0;

            try
            {
                for (int i = 0; i < m_Scroll.Length; i++)
                {
                    SetScrollTailSprites(m_Scroll[i], GetSymbolSprite(_curWinSymbol[column, row]),
                        GetSymbolSprite(_curWinSymbol[column, row + 1]), GetSymbolSprite(_curWinSymbol[column, row + 2]));
                    SetScrollTailSprites(m_ScrollV[i], GetSymbolSprite(_curWinSymbol[column, row]),
                        GetSymbolSprite(_curWinSymbol[column, row + 1]), GetSymbolSprite(_curWinSymbol[column, row + 2]));
                    column++;
                }
            }
            catch (Exception ex)
            {
                Debug.Log(column.ToString() + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Set true scroll ground sprite by symbol.
        /// </summary>
        private void SetScrollTailSprites(ScrollRect scroll, Sprite first, Sprite second, Sprite third, bool e = false)
        {
            // Writes the last three active items and parks the scroll at position 0 with its
            // content at zero. A reel with fewer than three active items throws, and the exception
            // is only logged.
            int row = 0;

            try
            {
                UIGame18ScrollWhirlItem[] scrollWhirlGroupChild =
                    scroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                row = scrollWhirlGroupChild.Length;
                scroll.verticalNormalizedPosition = 0;
                scroll.content.anchoredPosition = Vector2.zero;
                scrollWhirlGroupChild[row - 3].sprite = first;
                scrollWhirlGroupChild[row - 2].sprite = second;
                scrollWhirlGroupChild[row - 1].sprite = third;
            }
            catch (Exception ex)
            {
                Debug.Log(GameSceneId.ColorText(4, ex.Message + " " + row + " " + scroll.name));
            }
        }

        /// <summary>
        /// Set scroll ground sprite by symbol.
        /// </summary>
        private void SetScrollHeadSprites(ScrollRect scroll, Sprite first, Sprite second, Sprite third, bool e = false)
        {
            // Writes the first three items, so each reel needs at least three children.
            int row = 0;

            try
            {
                UIGame18ScrollWhirlItem[] scrollWhirlGroupChild =
                    scroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                scroll.verticalNormalizedPosition = 0;
                scroll.content.anchoredPosition = Vector2.zero;
                scrollWhirlGroupChild[0].sprite = first;
                scrollWhirlGroupChild[1].sprite = second;
                scrollWhirlGroupChild[2].sprite = third;
            }
            catch (Exception ex)
            {
                Debug.Log(GameSceneId.ColorText(4, ex.Message + " " + row + " " + scroll.name));
            }
        }

        /// <summary>
        /// Matches the result cell against each special symbol, reading the ids from LocManager
        /// again, and asks for that symbol's animation. When the handler returns true,
        /// HideSpecialCount hides the tail cell's static icon so only the animation shows. Cells
        /// with any other symbol get nothing.
        /// </summary>
        private void PlaySymbolAnimation(int column, int row)
        {
            // Example: column 2 row 1 gives index 7, the same scheme the scatter calls use with
            // posX * 3 + posY.
            int index = 3 * column + row;

            if (_curWinSymbol[column, row].Equals(RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_GOLDENFISH)[0]))
            {
                if (onPlayScrollAniEvent.Invoke(index, UIGame18FrameAnimation.WinType.GoldnFish))
                {
                    HideSpecialCount(column, row);
                }
            }
            else if (_curWinSymbol[column, row].Equals(RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_PURPLEFISH)[0]))
            {
                if (onPlayScrollAniEvent.Invoke(index, UIGame18FrameAnimation.WinType.PurpleFish))
                {
                    HideSpecialCount(column, row);
                }
            }
            else if (_curWinSymbol[column, row].Equals(RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_BLUEFISH)[0]))
            {
                if (onPlayScrollAniEvent.Invoke(index, UIGame18FrameAnimation.WinType.BlueFish))
                {
                    HideSpecialCount(column, row);
                }
            }
            else if (_curWinSymbol[column, row].Equals(RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_GREENFISH)[0]))
            {
                if (onPlayScrollAniEvent.Invoke(index, UIGame18FrameAnimation.WinType.GreenFish))
                {
                    HideSpecialCount(column, row);
                }
            }
            else if (_curWinSymbol[column, row].Equals(RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_SCATTER)[0]))
            {
                if (onPlayScrollAniEvent.Invoke(index, UIGame18FrameAnimation.WinType.Television))
                {
                    HideSpecialCount(column, row);
                }
            }
            else if (_curWinSymbol[column, row].Equals(RenteZo<LocManager>.GetInstance().GetCashCoveSymbol(CashCoveSymbolId.KEY_WIND)[0]) &&
                     onPlayScrollAniEvent.Invoke(index, UIGame18FrameAnimation.WinType.MoveText))
            {
                HideSpecialCount(column, row);
            }
        }

        private void HideSpecialCount(int column, int row)
        {
            try
            {
                ScrollRect scroll = m_Scroll[column];
                UIGame18ScrollWhirlItem[] items = scroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                // items.Length - 3 + row picks the tail cell: with 16 active items, row 0 is 13
                // and row 2 is 15. ResetScrolls shows the icon again with ShowIcon.
                items[items.Length - 3 + row].HideIcon();
                scroll = m_ScrollV[column];
                items = scroll.content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();
                items[items.Length - 3 + row].HideIcon();
            }
            catch (Exception ex)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + ex.Message);
            }
        }

        /// <summary>
        /// Set movie played strategy.
        /// </summary>
        private IEnumerator DoThingsForWin()
        {
            // Summarizes the pay lines, animates the fish, wind and scatter cells, picks the
            // banner or the win sound, and flashes every winning path. It then waits out any
            // banner time, resets the reels and calls FinishWhirl. columnCounts holds one slot per
            // column plus a running total in slot 5.
            int[] lineMultiples = new int[_curWinPayLineInfo.Length];
            int[] columnCounts = new int[6];
            bool[,] fishCells = new bool[5, 3];
            bool hasFish = false;
            int maxWinScore = 0;
            List<CashCoveProto.SymbolInfo> scatters = new List<CashCoveProto.SymbolInfo>();

            for (int line = 0; line < _curWinPayLineInfo.Length; line++)
            {
                foreach (CashCoveProto.SymbolInfo symbol in _curWinPayLineInfo[line].symbolList)
                {
                    // Wind counts the same as the four fish for multiples, animations and the fish
                    // sound.
                    if (symbol.Symbol.Equals(_sWind) ||
                        symbol.Symbol.Equals(_sGoldenFish) ||
                        symbol.Symbol.Equals(_sPurpleFish) ||
                        symbol.Symbol.Equals(_sGreenFish) ||
                        symbol.Symbol.Equals(_sBlueFish))
                    {
                        columnCounts[symbol.posX]++;
                        columnCounts[5]++;
                        fishCells[symbol.posX, symbol.posY] = true;
                        hasFish = true;
                    }
                    else if (symbol.Symbol.Equals(_sScatter))
                    {
                        // Scatters are gathered over all lines, so a scatter that appears in two
                        // lines counts twice toward the three needed.
                        scatters.Add(symbol);
                    }
                }

                // A line with no fish or wind gets multiple 0 and does not count toward
                // maxWinScore.
                if (columnCounts[5] == 0)
                {
                    lineMultiples[line] = 0;
                }
                else
                {
                    lineMultiples[line] = 1;

                    // The multiple is the product of the non-zero per-column counts. Example: one
                    // fish in column 0, two in column 1 and one in column 2 give 1 x 2 x 1 = 2.
                    // The counts reset for the next line.
                    for (int column = 0; column < columnCounts.Length - 1; column++)
                    {
                        if (columnCounts[column] > 0)
                        {
                            lineMultiples[line] *= columnCounts[column];
                        }

                        columnCounts[column] = 0;
                    }

                    columnCounts[5] = 0;
                    maxWinScore = Mathf.Max(maxWinScore, _curWinPayLineInfo[line].winScore);
                }
            }

            // Each fish or wind cell on any paying line is animated once, even when several lines
            // share it.
            for (int column = 0; column < 5; column++)
            {
                for (int row = 0; row < 3; row++)
                {
                    if (fishCells[column, row])
                    {
                        PlaySymbolAnimation(column, row);
                    }
                }
            }

            if (scatters.Count >= 3)
            {
                foreach (CashCoveProto.SymbolInfo scatter in scatters)
                {
                    if (onPlayScrollAniEvent != null)
                    {
                        onPlayScrollAniEvent.Invoke(scatter.posX * 3 + scatter.posY,
                            UIGame18FrameAnimation.WinType.Television);
                    }
                }
            }

            float massiveWaitTime = 0f;

            // The massive banner needs both the round win and the best fish line score to reach
            // their UiAnimationHelpers limits, plus an assigned root. Otherwise one sound plays:
            // the fish sound if any paying line held fish or wind, else the line sound.
            if (_lCurRoundWin >= UiAnimationHelpers.ScoreCap && maxWinScore >= UiAnimationHelpers.MaxPercent && m_MassiveWinRoot != null)
            {
                if (onPlaySound != null)
                {
                    onPlaySound.Invoke(CashCoveSoundId.CASHCOVE_WIN_MASSIVE, false);
                }

                ShowMassiveWin(_lCurRoundWin);
                // HoldSeconds is the banner's total time. Each path flashed below subtracts 1 s,
                // and any time left is waited out after the flashing.
                massiveWaitTime = UiAnimationHelpers.HoldSeconds;
            }
            else if (hasFish)
            {
                if (onPlaySound != null)
                {
                    onPlaySound.Invoke(CashCoveSoundId.CASHCOVE_WIN_FISH, false);
                }
            }
            else if (onPlaySound != null)
            {
                onPlaySound.Invoke(CashCoveSoundId.CASHCOVE_WIN_LINE, false);
            }

            if (_curWinPayLineInfo != null && _curWinPayLineInfo.Length > 0)
            {
                List<List<int>>[] linePaths = new List<List<int>>[_curWinPayLineInfo.Length];

                for (int line = 0; line < _curWinPayLineInfo.Length; line++)
                {
                    // Paths are built once per line and reused on every flicker pass.
                    linePaths[line] = BuildWinPaths(_curWinPayLineInfo[line].symbolList);
                }

                // Each flicker pass walks the lines, capped at UiAnimationHelpers.ItemsPerRow lines. For each line it
                // flashes every path one column cell per reel and waits one second per path. Total
                // time is about flickers x paths x 1 s.
                for (int flicker = 0; flicker < _cubeFlickerTimes; flicker++)
                {
                    for (int line = 0; line < _curWinPayLineInfo.Length && line < UiAnimationHelpers.ItemsPerRow; line++)
                    {
                        // The win text is refreshed for the line now being flashed. _iTimes is the
                        // multiplier kept by SetWinData.
                        ShowSymbolWinText(_curWinPayLineInfo[line].winScore, lineMultiples[line], _iTimes);
                        List<List<int>> paths = linePaths[line];

                        for (int path = 0; path < paths.Count; path++)
                        {
                            for (int column = 0; column < paths[path].Count; column++)
                            {
                                int row = paths[path][column];
                                // The tweens go into _curTweenerList so KillScrollMoving can stop
                                // them. Portrait cells use m_ItemScaleV.
                                _curTweenerList.Add(CreateFlickerTween(column, row, m_Scroll[column], m_ItemScale));
                                _curTweenerList.Add(CreateFlickerTween(column, row, m_ScrollV[column], m_ItemScaleV));
                            }

                            // One second per path. With 3 flicker passes and 3 paths in total, the
                            // flashing takes about 9 s.
                            yield return new WaitForSeconds(1f);

                            massiveWaitTime = massiveWaitTime - 1f;
                        }
                    }
                }
            }

            // If HoldSeconds was more than the number of paths flashed, the remaining time is
            // waited here before the banner closes.
            if (massiveWaitTime > 0f)
            {
                yield return new WaitForSeconds(massiveWaitTime);

                // SkipMassiveWin snaps the banner to its final state before it is hidden.
                SkipMassiveWin();
                m_MassiveWinRoot.SetActive(false);
                m_MassiveWinRootV.SetActive(false);
            }

            if (onStopFrameAniEvent != null)
            {
                onStopFrameAniEvent.Invoke();
            }

            // ResetScrolls restores icons hidden by HideSpecialCount and the head item scales,
            // then FinishWhirl reports the result.
            ResetScrolls();
            FinishWhirl();
        }

        /// <summary>
        /// Turns one line's symbols into every row combination across its columns, one row per
        /// column. Example: column 0 rows {1}, column 1 rows {0, 2} and column 2 rows {1} give [1,
        /// 0, 1] and [1, 2, 1]. The number of paths is the product of the row counts per column.
        /// </summary>
        private List<List<int>> BuildWinPaths(CashCoveProto.SymbolInfo[] symbols)
        {
            List<List<int>> result = new List<List<int>>();
            Dictionary<int, List<int>> columnRows = new Dictionary<int, List<int>>();

            if (symbols != null)
            {
                for (int i = 0; i < symbols.Length; i++)
                {
                    if (!columnRows.ContainsKey(symbols[i].posX))
                    {
                        columnRows.Add(symbols[i].posX, new List<int>());
                    }

                    columnRows[symbols[i].posX].Add(symbols[i].posY);
                }
            }

            List<List<int>> nextPaths = new List<List<int>>();
            List<List<int>> paths = new List<List<int>>();
            List<int> path;
            // Columns are taken to be 0 up to the number of distinct posX values minus 1. The walk
            // starts at the last column, appends earlier columns, and the final Reverse puts each
            // path in column order.
            int column = columnRows.Keys.Count - 1;

            for (int i = 0; i < columnRows[column].Count; i++)
            {
                path = new List<int>();
                path.Add(columnRows[column][i]);
                paths.Add(path);
            }

            column--;

            for (; column >= 0; column--)
            {
                nextPaths = new List<List<int>>();

                for (int rowIndex = 0; rowIndex < columnRows[column].Count; rowIndex++)
                {
                    // Every existing path is extended by each row of this column, so a column with
                    // two rows doubles the number of paths.
                    for (int pathIndex = 0; pathIndex < paths.Count; pathIndex++)
                    {
                        path = new List<int>(paths[pathIndex]);
                        path.Add(columnRows[column][rowIndex]);
                        nextPaths.Add(path);
                    }
                }

                paths = nextPaths;
            }

            result = paths;
            result.ForEach(item => { item.Reverse(); });
            return result;
        }

        /// <summary>
        /// Turns on the cell's Image frame when the first scale tween starts. A second tween,
        /// delayed by _cubeFlickerTimeDelay, then sets the icon to scale and turns the frame off
        /// again.
        /// </summary>
        private Tweener CreateFlickerTween(int column, int row, ScrollRect scroll, float scale)
        {
            Tweener tweener = null;
            // Example: 20 children and row 1 give 20 - 2 + 1 - 1 = 18, the middle tail cell; rows
            // 0 and 2 give 17 and 19. The landscape reel's child count is used for both layouts.
            int childIndex = Mathf.Clamp(m_Scroll[column].content.childCount - 2 + row - 1, 0,
                scroll.content.childCount);
            Transform item = scroll.content.GetChild(childIndex);
            Transform icon = item.GetChild(0);
            Image frame = item.GetComponent<Image>();
            tweener = icon.DOScale(scale, _cubeFlickerTime).OnStart(() =>
            {
                if (frame != null)
                {
                    frame.enabled = true;
                }
            }).OnComplete(() =>
            {
                icon.DOScale(scale, _cubeFlickerTime).OnComplete(() =>
                {
                    icon.localScale = new Vector3(scale, scale, scale);

                    if (frame != null)
                    {
                        frame.enabled = false;
                    }
                }).SetDelay(_cubeFlickerTimeDelay);
            });
            return tweener;
        }

        /// <summary>
        /// Returns the first three children to their item scale and calls ShowIcon on the three result
        /// cells. It also zeroes the scroll positions, clears the texts and hides both banners.
        /// OnEnable calls it too.
        /// </summary>
        private void ResetScrolls()
        {
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                if (m_Scroll[i] != null)
                {
                    // Children 0 to 2 are the head cells, and their scale goes back to the
                    // layout's item scale.
                    m_Scroll[i].content.GetChild(0).localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale);
                    m_Scroll[i].content.GetChild(1).localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale);
                    m_Scroll[i].content.GetChild(2).localScale = new Vector3(m_ItemScale, m_ItemScale, m_ItemScale);
                    UIGame18ScrollWhirlItem[] items = m_Scroll[i].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();

                    if (items != null)
                    {
                        // ShowIcon on the last three items restores icons that HideSpecialCount
                        // hid.
                        items[items.Length - 1].ShowIcon();
                        items[items.Length - 2].ShowIcon();
                        items[items.Length - 3].ShowIcon();
                    }

                    m_Scroll[i].verticalNormalizedPosition = 0f;
                    m_Scroll[i].content.anchoredPosition = Vector2.zero;
                }
            }

            for (int i = 0; i < m_ScrollV.Length; i++)
            {
                if (m_ScrollV[i] != null)
                {
                    m_ScrollV[i].content.GetChild(0).localScale = new Vector3(m_ItemScaleV, m_ItemScaleV, m_ItemScaleV);
                    m_ScrollV[i].content.GetChild(1).localScale = new Vector3(m_ItemScaleV, m_ItemScaleV, m_ItemScaleV);
                    m_ScrollV[i].content.GetChild(2).localScale = new Vector3(m_ItemScaleV, m_ItemScaleV, m_ItemScaleV);
                    UIGame18ScrollWhirlItem[] items = m_ScrollV[i].content.GetComponentsInChildren<UIGame18ScrollWhirlItem>();

                    if (items != null)
                    {
                        items[items.Length - 1].ShowIcon();
                        items[items.Length - 2].ShowIcon();
                        items[items.Length - 3].ShowIcon();
                    }

                    m_ScrollV[i].verticalNormalizedPosition = 0f;
                    m_ScrollV[i].content.anchoredPosition = Vector2.zero;
                }
            }

            // Leaves the idle prompt showing, which is why StartWhirl writes its spin texts only
            // after this has run.
            ShowStartText();

            if (m_MassiveWinRoot != null)
            {
                m_MassiveWinRoot.SetActive(false);
            }

            if (m_MassiveWinRootV != null)
            {
                m_MassiveWinRootV.SetActive(false);
            }
        }

        /// <summary>
        /// onStopSound is invoked without a null check here. The win event is passed
        /// _lCurTotalWin and _lCurRoundWin.
        /// </summary>
        private void FinishWhirl()
        {
            onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_START, false);
            onStopSound.Invoke(CashCoveSoundId.CASHCOVE_WHIRL_END, false);
            // Ends a spin: stops the whirl sounds, shows the start prompt, sets Stopped, and
            // raises the status event and then the win event, in that order, so status listeners
            // see Stopped before the win arrives.
            ShowStartText();
            _enCurWhirlStatus = ReelStatus.Stopped;

            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent.Invoke(_enCurWhirlStatus);
            }

            if (onScrollWinEvent != null)
            {
                onScrollWinEvent.Invoke(_lCurTotalWin, _lCurRoundWin);
            }
        }
    }
}
