/*
 * Animates a five-reel, three-row slot display built from Unity ScrollRects and DOTween tweens,
 * then plays the win presentation for the result. MyStart builds the symbol, sprite and
 * random-number state that everything else reads, so it runs first; StartPlayNoOtherResult and
 * SetWinData store the result grid (_curWinSymbol, indexed [reel, row]) and the paylines, and
 * SetEndValue starts a spin. Each reel runs a chain of tweens (raise, looping roll, drop and
 * rebound) staggered by timeClip; when reel one finishes rolling, ShowNormalSymbol writes the
 * result into the bottom three items of all reels, and reel five's callback ScrollEnd5 moves to
 * settlement. Settlement either reports the win at once or runs coroutines that animate symbols,
 * highlight cells and cycle payline values, while reel tweens are tracked in _curTweenerList so
 * StopFrameAnimationAndSilince can kill them mid-spin.
 */
using DG.Tweening;
using Dragons5Proto;
using FenbeNex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game17New
{
    using SoundEnum = FiveDragonNewSoundId;
    using Game17NewGameState = Dragons5Proto.GameState;
    /// <summary>
    /// Owns the five reel ScrollRects and all spin and win-display state; outside code drives it
    /// through the internal methods and listens through the delegate fields below, and the public
    /// float fields are timing and position settings read when tweens are built.
    /// </summary>
    internal sealed class UIGame17NewScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Phases reported through onScrollStatusChangeEvent: SetEndValue sets Scrolling,
        /// RealScrollEnd sets ScrollEnd for each stopping reel without raising the event,
        /// ScrollEnd5 sets Settlement, and ShowWin and MyStart set None.
        /// </summary>
        internal enum WhirlStatus
        {
            None = 0,
            Scrolling = 1,
            ScrollEnd = 2,
            Settlement = 3,
        }

        /// <summary>
        /// Kinds of stop effect a symbol produced; ShowLinesAndValue keeps the largest integer
        /// value seen with Mathf.Max, so the declared order acts as a priority, with Dragon
        /// outranking Coin, Frame, Flicker and None when PlayStopSound picks the single sound to
        /// play.
        /// </summary>
        private enum FrameType
        {
            None = 0,
            Flicker = 1,
            Frame = 2,
            Coin = 3,
            Dragon = 4,
        }

        /// <summary>
        /// Sprite names for one symbol id in each display mode, read from columns 1 to 8 of the
        /// symbol data row in MyStart; GetSprite picks one name by game state and small-game level,
        /// and GetReplaceSymbolString returns sRePlaceSymbol.
        /// </summary>
        private struct SymbolData
        {
            internal string sCommonSptName;
            internal string sBlessSptName;
            internal string s5CannonSptName;
            internal string s10CannonSptName;
            internal string s50CannonSptName;
            internal string s100CannonSptName;
            internal string s500CannonSptName;
            internal string sRePlaceSymbol;
        }

        /// <summary>
        /// Remaining filler counts of one symbol for each of the five reels, one array for the main
        /// game and one for the free game, indexed by the integer value of a ReelProbabilityKey.
        /// Arrays are reference types, so a copy of this struct taken from the dictionary still
        /// writes into the shared arrays when ShowNormalSoundSymbol decrements them.
        /// </summary>
        private struct SymbolData2
        {
            internal int[] mainGame;
            internal int[] freeGame;
        }

        internal delegate void ScrollStatusChangeDelegate(UIGame17NewScrollWhirlScp.WhirlStatus newStatus);
        internal delegate void ScrollWinDelegate(long totalWin, long roundWin);
        internal delegate void RedBagFlyDelegate(int[][] positions);
        internal delegate void RechargedAniDelegate(int reel_x, int reel_y);
        /// <summary>
        /// The handler returns whether it played the symbol animation; StopFrameAnimation hides the
        /// static reel symbol only when it returns true.
        /// </summary>
        internal delegate bool PlayScrollAniDelegate(int index, UIGame17NewFrameAnimation.SymbolType emSymbol);
        internal delegate void PlaySoundDelegate(SoundEnum emSound, bool bCover = false);

        /// <summary>
        /// Callbacks supplied by the owning view; the ones invoked in this class are null-checked
        /// first, so leaving one unset only skips that notification.
        /// </summary>
        internal UIGame17NewScrollWhirlScp.ScrollStatusChangeDelegate onScrollStatusChangeEvent;
        internal UIGame17NewScrollWhirlScp.ScrollWinDelegate onScrollWinEvent;
        internal UIGame17NewScrollWhirlScp.RedBagFlyDelegate onRedBagFlyEvent;
        internal UIGame17NewScrollWhirlScp.RechargedAniDelegate onPlayRechargedEvent;
        internal UIGame17NewScrollWhirlScp.PlayScrollAniDelegate onPlayScrollAniEvent;
        internal UIGame17NewScrollWhirlScp.PlaySoundDelegate onPlaySound;
        internal Action<bool> onPlayLianhuaEvent;
        internal Action onStopFrameAniEvent;
        internal Action onScatterWinEvent;
        internal Action<int, char> onSetLianhuaValueEvent;
        /// <summary>
        /// Sprites are keyed by their asset name in MyStart, so the names must match the
        /// sprite-name columns of the symbol data for GetSprite to resolve them; two sprites with
        /// the same name make Dictionary.Add throw.
        /// </summary>
        [SerializeField]
        private Sprite[] m_BothScrollIcon;
        [SerializeField]
        private ScrollRect m_ScrollOne;
        [SerializeField]
        private ScrollRect m_ScrollTwo;
        [SerializeField]
        private ScrollRect m_ScrollThree;
        [SerializeField]
        private ScrollRect m_ScrollFour;
        [SerializeField]
        private ScrollRect m_ScrollFive;
        /// <summary>
        /// Per-row value labels, indexed by a payline's row value on the first reel; MyStart writes
        /// indices 0 to 2, so at least three are required.
        /// </summary>
        [SerializeField]
        private Text[] m_WinValueText;
        [SerializeField]
        private Button m_SkipButton;
        /// <summary>
        /// Line segments laid out as a 5 by 3 grid and addressed by reel * 3 + payline row value in
        /// ShowLineNumValue, so the last reel's segments sit at 12 to 14.
        /// </summary>
        [SerializeField]
        private UIGame17WinLineItem[] m_WinLineItem;
        private UIGame17NewScrollWhirlScp.WhirlStatus _enCurWhirlStatus;
        private Dictionary<string, UIGame17NewScrollWhirlScp.SymbolData> _symbolToIconDataDic;
        private Dictionary<string, Sprite> _scrollIconDic;
        private Dictionary<string, UIGame17NewScrollWhirlScp.SymbolData2> _symbolPoolDataDic;
        private string[] _symbolSortName;
        private System.Random _rdmNum;
        /// <summary>
        /// Result symbol ids indexed [reel, row] with reels 0 to 4 and rows 0 to 2; code that
        /// follows a payline converts its row value r to the grid row 2 - r.
        /// </summary>
        private string[,] _curWinSymbol;
        private Dragons5Proto.PayLineData[] _curWinPayLineInfo;
        private long _lCurTotalWin;
        private long _lCurRoundWin;
        private bool _bIsHaveRedBag;
        /// <summary>
        /// Start and end normalized positions of the looping roll tween; raise0 and raise1 bound
        /// the first (raise) tween, and all of them are read only when ShowScatterSymbol or
        /// QuickScrollEnd builds its tweens.
        /// </summary>
        public float roll1 = 1f;
        /// <summary>
        /// Reel and row of a chosen coin (scatter) cell, or {-1, -1} when none was found; the Find
        /// methods replace it with a new array each call.
        /// </summary>
        private int[] _coinHavePS = new int[] { -1, -1 };
        public float raise0;
        public float raise1;
        public float roll0;
        /// <summary>
        /// _eachWhirlTime is the remaining time given to a reel whose delayStopTime does not exceed
        /// its stagger delay; otherwise ShowScatterSymbol derives it from _eachDelayTime.
        /// SetEndValue's clamp upper bound is _eachWhirlTime + 5 * _eachDelayTime, which is 6 + 5 *
        /// 0.4 = 8 with these defaults.
        /// </summary>
        public float _eachWhirlTime = 6f;
        public float _eachDelayTime = 0.4f;
        private float _cubeFlickerTime = 0.02f;
        private float _cubeFlickerTimeDelay = 0.16f;
        /// <summary>
        /// Number of passes ResultWin makes over the winning lines.
        /// </summary>
        private int _cubeFlickerTimes = 3;
        private string _sPhoenix = string.Empty;
        private string _sFish = string.Empty;
        private string _sKirin = string.Empty;
        private string _sRedEnvelope = string.Empty;
        private string _sTurtle = string.Empty;
        private string _sScatter = string.Empty;
        private string _sWildStr = string.Empty;
        /// <summary>
        /// Reel tweens that are still running: each tween adds itself when created and removes
        /// itself in its OnComplete, so whatever remains here is mid-flight when
        /// StopFrameAnimationAndSilince kills it.
        /// </summary>
        private List<DG.Tweening.Tweener> _curTweenerList;
        /// <summary>
        /// Fully transparent white, used to hide cell highlight frames while leaving their Image
        /// enabled.
        /// </summary>
        private Color _boxHideCol = new Color(1f, 1f, 1f, 0f);
        private int _coinSymbolCount;
        /// <summary>
        /// Flattened cell indexes (reel * 3 + row) of coin symbols whose animation played; cleared
        /// at each SetEndValue, and a repeated index is not added twice.
        /// </summary>
        private List<int> _coinWinIndex = new List<int>();
        /// <summary>
        /// Handles to the running win coroutines, kept so StopFrameAnimationAndSilince can stop
        /// them; _doForWinCor holds either ShowLinesAndValue or ShowWinLines, whichever started
        /// last.
        /// </summary>
        private Coroutine _doForWinCor;
        private Coroutine _doForLineCor;
        public float timeRaise;
        /// <summary>
        /// Update copies each reel's normalized scroll position into v1 to v5 every frame.
        /// </summary>
        public float v1;
        public float v2;
        public float v3;
        public float v4;
        public float v5;
        public float down0 = 1f;
        public float down1 = 1.1f;
        /// <summary>
        /// Content offset of the stop overshoot: RealScrollEnd moves the content by this much over
        /// the drop time, then back over up to timeRebound.
        /// </summary>
        public float downAxisY = -120f;
        /// <summary>
        /// timeRoll is reel one's base rolling time; each later reel adds its stagger delay (reel
        /// index * timeClip), and quanshu splits that total into equal loop lengths. With the
        /// defaults reel three rolls 2.5 + 2 * 0.5 = 3.5 seconds in loops of 3.5 / 3, about 1.17
        /// seconds.
        /// </summary>
        public float timeRoll = 2.5f;
        public float timeDown = 0.18f;
        public float timeRebound = 0.32f;
        public float timeClip = 0.5f;
        public int quanshu = 3;

        /// <summary>
        /// Returns the field itself rather than a copy; the Find methods assign a new array to the
        /// field before filling it.
        /// </summary>
        internal int[] CoinHavePs
        {
            get
            {
                return this._coinHavePS;
            }
        }

        internal UIGame17NewScrollWhirlScp.WhirlStatus CurStatus
        {
            get
            {
                return this._enCurWhirlStatus;
            }
        }

        /// <summary>
        /// Starts a spin: clears the coin indexes, reports Scrolling, and refills every reel with
        /// fresh filler symbols. With bIsBuLa set the reels skip the normal roll and go straight to
        /// the quick stop in Click2SuspendAction; otherwise each reel runs the full tween chain.
        /// ScrollEnd5 does nothing unless StartPlayNoOtherResult stored a result grid beforehand.
        /// </summary>
        internal void SetEndValue(long winValue, bool bIsBuLa)
        {
            this._coinWinIndex.Clear();
            this._enCurWhirlStatus = UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling;
            if (this.onScrollStatusChangeEvent != null)
            {
                this.onScrollStatusChangeEvent(this._enCurWhirlStatus);
            }
            this.ResetScrollWhirl();
            if (bIsBuLa)
            {
                this.Click2SuspendAction();
            }
            else
            {
                // The elapsed value is the root's last server timestamp minus winValue; it is
                // clamped to 0 through 8 with the default timings and handed to every reel as
                // delayStopTime, where a value past a reel's stagger delay sharply cuts that
                // reel's remaining time (see ShowScatterSymbol).
                long num = UIGame17NewRoot.Instance.LastServerTimestamp;
                float num2 = (float)(num - winValue);
                float delayStopTime = this._eachWhirlTime + 5f * this._eachDelayTime;
                num2 = Mathf.Clamp(num2, 0f, delayStopTime);
                if (this.onPlaySound != null)
                {
                    // The start sound differs in the small game; RealScrollEnd picks the matching
                    // end sound the same way.
                    if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_SmallGame)
                    {
                        this.onPlaySound(SoundEnum.WHIRL_START_FREE, true);
                    }
                    else
                    {
                        this.onPlaySound(SoundEnum.FIVEDRAGON_WHIRL_START, true);
                    }
                }
                this._coinSymbolCount = 0;
                // Each reel gets the same elapsed value but a delay of index * timeClip, 0, 0.5,
                // 1.0, 1.5 and 2.0 seconds by default, which lengthens its roll and makes the
                // reels stop left to right; only ScrollEnd5 on the last reel drives settlement.
                this.ShowScatterSymbol(this.m_ScrollOne, num2, 0f * this.timeClip, new TweenCallback(this.ScrollEnd1));
                this.ShowScatterSymbol(this.m_ScrollTwo, num2, 1f * this.timeClip, new TweenCallback(this.ScrollEnd2));
                this.ShowScatterSymbol(this.m_ScrollThree, num2, 2f * this.timeClip, new TweenCallback(this.ScrollEnd3));
                this.ShowScatterSymbol(this.m_ScrollFour, num2, 3f * this.timeClip, new TweenCallback(this.ScrollEnd4));
                this.ShowScatterSymbol(this.m_ScrollFive, num2, 4f * this.timeClip, new TweenCallback(this.ScrollEnd5));
            }
        }

        internal void RequestSuspendAction()
        {
        }

        /// <summary>
        /// Writes the whole result grid into the bottom three items of every reel at once; it is
        /// called when reel one finishes rolling, so reels two to five already hold their result
        /// while still spinning. The post-increment in each call's third argument moves to the next
        /// reel after that reel's rows 0 to 2 are read, and row 0 lands on the third item from the
        /// end.
        /// </summary>
        private void ShowNormalSymbol()
        {
            if (this._curWinSymbol == null)
            {
                return;
            }
            int num = 0;
            int num2 = 0;
            try
            {
                this.ShowICScrollWhirlIcon(this.m_ScrollOne, this.GetSprite(this._curWinSymbol[num, num2]), this.GetSprite(this._curWinSymbol[num, num2 + 1]), this.GetSprite(this._curWinSymbol[num++, num2 + 2]), false);
                this.ShowICScrollWhirlIcon(this.m_ScrollTwo, this.GetSprite(this._curWinSymbol[num, num2]), this.GetSprite(this._curWinSymbol[num, num2 + 1]), this.GetSprite(this._curWinSymbol[num++, num2 + 2]), false);
                this.ShowICScrollWhirlIcon(this.m_ScrollThree, this.GetSprite(this._curWinSymbol[num, num2]), this.GetSprite(this._curWinSymbol[num, num2 + 1]), this.GetSprite(this._curWinSymbol[num++, num2 + 2]), false);
                this.ShowICScrollWhirlIcon(this.m_ScrollFour, this.GetSprite(this._curWinSymbol[num, num2]), this.GetSprite(this._curWinSymbol[num, num2 + 1]), this.GetSprite(this._curWinSymbol[num++, num2 + 2]), false);
                this.ShowICScrollWhirlIcon(this.m_ScrollFive, this.GetSprite(this._curWinSymbol[num, num2]), this.GetSprite(this._curWinSymbol[num, num2 + 1]), this.GetSprite(this._curWinSymbol[num++, num2 + 2]), false);
            }
            catch (Exception ex)
            {
                // On a reel with too few items or an undersized grid the exception is logged with
                // the reel counter reached, and the reels after it keep their old symbols.
                Debug.Log(num.ToString() + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Snaps the reel back to its start position and sets its last three items, the same items
        /// HideReelSymbol and SetWinNowValue address; fewer than three items gives a negative
        /// index, which is caught and logged with the item count.
        /// </summary>
        private void ShowICScrollWhirlIcon(ScrollRect target, Sprite yi, Sprite er, Sprite san, bool bAni = false)
        {
            int num = 0;
            try
            {
                UIGame17NewScrollWhirlItem[] componentsInChildren = target.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                num = componentsInChildren.Length;
                target.verticalNormalizedPosition = 0f;
                target.content.anchoredPosition = Vector2.zero;
                componentsInChildren[num - 3].sprite = yi;
                componentsInChildren[num - 2].sprite = er;
                componentsInChildren[num - 1].sprite = san;
            }
            catch (Exception ex)
            {
                Debug.Log(DragonTigerUtility.Format(4, string.Concat(new object[]
                {
                    ex.Message,
                    " ",
                    num,
                    " ",
                    target.name
                })));
            }
        }

        /// <summary>
        /// Fast stop for every reel: silences and kills whatever is running, then gives each reel a
        /// short final roll staggered by timeClip; only the last reel gets ScrollEnd5, so
        /// settlement waits for the longest-delayed reel.
        /// </summary>
        internal void Click2SuspendAction()
        {
            this.StopFrameAnimationAndSilince();
            this.QuickScrollEnd(this.m_ScrollOne, 0f * this.timeClip, null);
            this.QuickScrollEnd(this.m_ScrollTwo, 1f * this.timeClip, null);
            this.QuickScrollEnd(this.m_ScrollThree, 2f * this.timeClip, null);
            this.QuickScrollEnd(this.m_ScrollFour, 3f * this.timeClip, null);
            this.QuickScrollEnd(this.m_ScrollFive, 4f * this.timeClip, new TweenCallback(this.ScrollEnd5));
        }

        /// <summary>
        /// Maps a symbol id to its sprite for the current display mode: the common name in the init
        /// and common states, one of five level-specific names in the small game chosen by
        /// comparing GetCurSmallLevel with FiveDargonLevelName entries 0 to 4, and the bless name
        /// in the TURNOVER_DRAGON state. A null or empty id returns null; an unknown id or
        /// unhandled state leaves the name empty before the icon lookup, and a name with no entry
        /// in _scrollIconDic is logged and gives null.
        /// </summary>
        private Sprite GetSprite(string sOriSymbol)
        {
            if (string.IsNullOrEmpty(sOriSymbol))
            {
                return null;
            }
            string sptname = string.Empty;
            if (this._symbolToIconDataDic.ContainsKey(sOriSymbol))
            {
                Game17NewGameState curSceneState = UIGame17NewRoot.Instance.CurGameStatus;
                switch (curSceneState)
                {
                    case Game17NewGameState.enGameState_Init:
                    case Game17NewGameState.enGameState_In_CommonGame:
                        sptname = this._symbolToIconDataDic[sOriSymbol].sCommonSptName;
                        break;
                    case Game17NewGameState.enGameState_In_SmallGame:
                        if (UIGame17NewRoot.Instance.GetCurSmallLevel().Equals(Game17NewDefine.FiveDargonLevelName[0]))
                        {
                            sptname = this._symbolToIconDataDic[sOriSymbol].s5CannonSptName;
                        }
                        else if (UIGame17NewRoot.Instance.GetCurSmallLevel().Equals(Game17NewDefine.FiveDargonLevelName[1]))
                        {
                            sptname = this._symbolToIconDataDic[sOriSymbol].s10CannonSptName;
                        }
                        else if (UIGame17NewRoot.Instance.GetCurSmallLevel().Equals(Game17NewDefine.FiveDargonLevelName[2]))
                        {
                            sptname = this._symbolToIconDataDic[sOriSymbol].s50CannonSptName;
                        }
                        else if (UIGame17NewRoot.Instance.GetCurSmallLevel().Equals(Game17NewDefine.FiveDargonLevelName[3]))
                        {
                            sptname = this._symbolToIconDataDic[sOriSymbol].s100CannonSptName;
                        }
                        else if (UIGame17NewRoot.Instance.GetCurSmallLevel().Equals(Game17NewDefine.FiveDargonLevelName[4]))
                        {
                            sptname = this._symbolToIconDataDic[sOriSymbol].s500CannonSptName;
                        }
                        else
                        {
                            Debug.LogError("load dragon symbol icon error !!!!");
                        }
                        break;
                    case Game17NewGameState.enGameState_In_TURNOVER_DRAGON:
                        sptname = this._symbolToIconDataDic[sOriSymbol].sBlessSptName;
                        break;
                    default:
                        Debug.LogError("error to load get symbol icon at unuseful scene !!!!");
                        break;
                }
            }
            if (this._scrollIconDic.ContainsKey(sptname))
            {
                return this._scrollIconDic[sptname];
            }
            Debug.Log("sptname " + sptname + " is null!!!!!!!!!" + sOriSymbol);
            return null;
        }

        /// <summary>
        /// Stops everything audible or visible from the current spin: the four whirl sounds and
        /// other effects, both win coroutines, the value labels, every tracked reel tween, and any
        /// tween whose id is this GameObject's name, the tag ShowLinesAndValue gives its sequence.
        /// Tweens are killed without completing, so their OnComplete callbacks, including the
        /// reel-stop and ScrollEnd callbacks, do not run.
        /// </summary>
        internal void StopFrameAnimationAndSilince()
        {
            RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum<SoundEnum>(SoundEnum.FIVEDRAGON_WHIRL_START);
            RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum<SoundEnum>(SoundEnum.FIVEDRAGON_WHIRL_END);
            RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum<SoundEnum>(SoundEnum.WHIRL_START_FREE);
            RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum<SoundEnum>(SoundEnum.WHIRL_END_FREE);
            RenteZo<SoundManager>.GetInstance().OtherSEStop_Stop();
            if (this._doForWinCor != null)
            {
                base.StopCoroutine(this._doForWinCor);
            }
            if (this._doForLineCor != null)
            {
                base.StopCoroutine(this._doForLineCor);
            }
            for (int i = 0; i < this.m_WinValueText.Length; i++)
            {
                this.m_WinValueText[i].text = string.Empty;
            }
            // Every entry is killed before Clear; the list is not changed during ForEach because
            // killing without completion skips the OnComplete handlers that would remove entries.
            this._curTweenerList.ForEach(KillTweener);
            this._curTweenerList.Clear();
            DOTween.Kill(base.gameObject.name, false);
        }

        /// <summary>
        /// Stops the presentation, then returns every reel and line segment to its resting look
        /// through SetWinNowValue.
        /// </summary>
        internal void StopAndResetWinShow()
        {
            this.StopFrameAnimationAndSilince();
            this.SetWinNowValue();
        }

        private static void KillTweener(DG.Tweening.Tweener t)
        {
            t.Kill(false);
        }

        /// <summary>
        /// Runs when the last reel finishes its stop; it returns at once if no result grid was
        /// stored, leaving the status at ScrollEnd as RealScrollEnd set it.
        /// </summary>
        private void ScrollEnd5()
        {
            if (this._curWinSymbol == null)
            {
                return;
            }
            this._enCurWhirlStatus = UIGame17NewScrollWhirlScp.WhirlStatus.Settlement;
            if (this.onScrollStatusChangeEvent != null)
            {
                this.onScrollStatusChangeEvent(this._enCurWhirlStatus);
            }
            this.OnReelStop(4);
            // Red envelopes are announced before the line display; ShowLinesAndValue adds a
            // half-second pause in this case.
            if (this._bIsHaveRedBag)
            {
                if (this.onPlayLianhuaEvent != null)
                {
                    this.onPlayLianhuaEvent(false);
                }
                this.SetRedbagEnvelope();
            }
            // With no paylines the win is reported immediately; otherwise the coroutine animates
            // the lines and calls ShowWin when it is done.
            if (this._curWinPayLineInfo == null || this._curWinPayLineInfo.Length == 0)
            {
                this.ShowWin();
            }
            else
            {
                this._doForWinCor = base.StartCoroutine(this.ShowLinesAndValue());
            }
        }

        private void OnReelStop(int index)
        {
        }

        private void Update()
        {
            this.v1 = this.m_ScrollOne.verticalNormalizedPosition;
            this.v2 = this.m_ScrollTwo.verticalNormalizedPosition;
            this.v3 = this.m_ScrollThree.verticalNormalizedPosition;
            this.v4 = this.m_ScrollFour.verticalNormalizedPosition;
            this.v5 = this.m_ScrollFive.verticalNormalizedPosition;
        }

        private void OnDestroy()
        {
            if (this.m_SkipButton)
            {
                this.m_SkipButton.onClick.RemoveAllListeners();
            }
            this.onScrollStatusChangeEvent = null;
            this.onScrollWinEvent = null;
        }

        /// <summary>
        /// Returns the replacement symbol id configured for sOriSymbol, or an empty string for an
        /// id not in the symbol table; a null id makes ContainsKey throw.
        /// </summary>
        internal string GetReplaceSymbolString(string sOriSymbol)
        {
            string result = string.Empty;
            if (this._symbolToIconDataDic.ContainsKey(sOriSymbol))
            {
                result = this._symbolToIconDataDic[sOriSymbol].sRePlaceSymbol;
            }
            return result;
        }

        /// <summary>
        /// Maps the strongest stop effect to one sound, with None and Flicker sharing the plain
        /// win-line sound. For example, a result whose lines produced Frame and Coin effects plays
        /// the scatter sound, because Coin has the larger value.
        /// </summary>
        private void PlayStopSound(UIGame17NewScrollWhirlScp.FrameType frameType)
        {
            SoundEnum type = SoundEnum.FIVEDRAGON_NONE;
            switch (frameType)
            {
                case UIGame17NewScrollWhirlScp.FrameType.None:
                case UIGame17NewScrollWhirlScp.FrameType.Flicker:
                    type = SoundEnum.FIVEDRAGON_WIN_LINE;
                    break;
                case UIGame17NewScrollWhirlScp.FrameType.Frame:
                    type = SoundEnum.FIVEDRAGON_WIN_MEDIUM;
                    break;
                case UIGame17NewScrollWhirlScp.FrameType.Dragon:
                    type = SoundEnum.FIVEDRAGON_WIN_WILD_FREEGAME;
                    break;
                case UIGame17NewScrollWhirlScp.FrameType.Coin:
                    type = SoundEnum.FIVEDRAGON_SCATTER_HAVE;
                    break;
            }
            if (this.onPlaySound != null)
            {
                this.onPlaySound(type, false);
            }
        }

        /// <summary>
        /// Fills one reel with random filler symbols between its top three and bottom three items,
        /// which hold result symbols. It decides how many filler items to show from the reel's
        /// probability row, grows the item list by cloning if needed, picks symbols from the
        /// remaining pool counts, sometimes in stacks of two or three, and hides unused items.
        /// Nothing happens when the probability row is null.
        /// </summary>
        private void ShowNormalSoundSymbol(ScrollRect whirlTarget, ReelProbabilityKey reelKey)
        {
            FenbeNex.Dragon_ReelProbabilityNewItem probability = RenteZo<LocManager>.GetInstance().GetLocManager<Game17NewManager>().GetReelProbabilityDatasByFreeGameMax(reelKey);
            if (probability != null)
            {
                UIGame17NewScrollWhirlItem[] array = whirlTarget.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>(true);
                if (array == null)
                {
                    Debug.LogError("get reel child error !!!!!!!!! " + whirlTarget.name);
                    return;
                }
                // Draws 0 to 99 against cumulative thresholds: probabilities 0.5, 0.3 and 0.2 give
                // 50, 80 and 100, so a draw of 65 picks mFakeSymbol1. A draw at or above the
                // summed threshold repeats the loop, so the three probabilities must sum above
                // zero for it to end.
                int num = -1;
                while (num == -1)
                {
                    int num2 = this._rdmNum.Next(0, 100);
                    float num3 = probability.mProbability0 * 100f;
                    float num4 = (probability.mProbability0 + probability.mProbability1) * 100f;
                    float num5 = (probability.mProbability0 + probability.mProbability1 + probability.mProbability2) * 100f;
                    if (0 <= num2 && (float)num2 < num3)
                    {
                        num = probability.mFakeSymbol0;
                    }
                    else if (num3 <= (float)num2 && (float)num2 < num4)
                    {
                        num = probability.mFakeSymbol1;
                    }
                    else if (num4 <= (float)num2 && (float)num2 < num5)
                    {
                        num = probability.mFakeSymbol2;
                    }
                    else
                    {
                        num = -1;
                    }
                }
                // Adds the three top and three bottom items to the filler count. For example, 10
                // filler items need 16 items; with 12 on the reel, four clones of item 0 are
                // inserted at sibling index 4 and appended to the end of the array.
                num += 6;
                if (num > array.Length)
                {
                    UIGame17NewScrollWhirlItem[] array2 = new UIGame17NewScrollWhirlItem[num];
                    array.CopyTo(array2, 0);
                    for (int i = array.Length; i < num; i++)
                    {
                        GameObject gameObject = array2[0].gameObject;
                        GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(gameObject, gameObject.transform.parent);
                        gameObject2.transform.localScale = Vector3.one;
                        gameObject2.transform.rotation = Quaternion.Euler(Vector3.zero);
                        gameObject2.transform.SetSiblingIndex(4);
                        array2[i] = gameObject2.GetComponent<UIGame17NewScrollWhirlItem>();
                    }
                    array = ((array2.Clone() as UIGame17NewScrollWhirlItem[]));
                }
                // Filler occupies items 3 up to num - 1; with 10 filler items that is items 3 to
                // 12.
                num -= 3;
                for (int j = 3; j < num; j++)
                {
                    array[j].gameObject.SetActive(true);
                    string text = string.Empty;
                    int num6 = -1;
                    int num7 = 0;
                    // text starts empty, so at least one symbol is drawn for each item; drawing
                    // repeats while the sprite equals the previous item's, so neighbouring filler
                    // differs except inside a deliberate stack.
                    while (array[j].sprite == array[j - 1].sprite || string.IsNullOrEmpty(text))
                    {
                        num6 = -1;
                        // Accepts only a symbol whose remaining count for this reel in the current
                        // mode is positive. Outside the common and small game states every
                        // candidate is rejected, so this must run only in those states, and at
                        // least one symbol must still have a positive count.
                        while (num6 <= 0)
                        {
                            // The random index is bounded by GetSymbolDatasCount, so
                            // _symbolSortName needs at least that many entries.
                            int num8 = this._rdmNum.Next(0, RenteZo<LocManager>.GetInstance().GetLocManager<Game17NewManager>().GetSymbolDatasCount());
                            text = this._symbolSortName[num8];
                            if (this._symbolPoolDataDic.ContainsKey(text))
                            {
                                if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_CommonGame)
                                {
                                    num6 = this._symbolPoolDataDic[text].mainGame[(int)reelKey];
                                }
                                else if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_SmallGame)
                                {
                                    num6 = this._symbolPoolDataDic[text].freeGame[(int)reelKey];
                                }
                                else
                                {
                                    num6 = -1;
                                }
                            }
                            else
                            {
                                num6 = -1;
                            }
                        }
                        array[j].sprite = this.GetSprite(text);
                        num7 = 1;
                        if (array[j].sprite == null)
                        {
                            Debug.Log(DragonTigerUtility.Format(5, "Will show symbol is " + text));
                        }
                    }
                    // A stack needs room before num and enough remaining count. Example: j = 5,
                    // num = 13, mThreeSameSymbol 0.1, a draw of 7 and a count of 4 fill items 5, 6
                    // and 7 with one sprite, move j to 7 (8 after the loop step) and leave the
                    // count at 1.
                    int num9 = this._rdmNum.Next(0, 100);
                    if (num - j >= 3 && (float)num9 < probability.mThreeSameSymbol * 100f && num6 >= 3)
                    {
                        array[j + 1].sprite = array[j].sprite;
                        array[j + 2].sprite = array[j].sprite;
                        j += 2;
                        num7 = 3;
                    }
                    else if (num - j >= 2 && (float)num9 < probability.mTwoSameSymbol * 100f && num6 >= 2)
                    {
                        array[j + 1].sprite = array[j].sprite;
                        j++;
                        num7 = 2;
                    }
                    // Subtracts the number of items just filled (1, 2 or 3) from this reel's
                    // count; value is a struct copy, but its array is the one stored in the
                    // dictionary, so the change holds until SetScrollWhirlData rebuilds it.
                    if (this._symbolPoolDataDic.ContainsKey(text))
                    {
                        if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_CommonGame)
                        {
                            UIGame17NewScrollWhirlScp.SymbolData2 value = this._symbolPoolDataDic[text];
                            value.mainGame[(int)reelKey] -= num7;
                        }
                        else if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_SmallGame)
                        {
                            UIGame17NewScrollWhirlScp.SymbolData2 value2 = this._symbolPoolDataDic[text];
                            value2.freeGame[(int)reelKey] -= num7;
                        }
                    }
                }
                // Items from num up to the fourth from last are hidden, while the last three stay
                // as the bottom result rows; with 20 items and num 13, items 13 to 16 are hidden.
                for (int k = num; k < array.Length - 3; k++)
                {
                    array[k].gameObject.SetActive(false);
                }
            }
        }

        private void ScrollEnd4()
        {
            this.OnReelStop(3);
        }

        /// <summary>
        /// Rebuilds the filler counts from the pool data before every spin, because
        /// ShowNormalSoundSymbol consumes them; a repeated mSymbol makes Dictionary.Add throw, and
        /// a null pool array leaves the dictionary empty.
        /// </summary>
        private void SetScrollWhirlData()
        {
            this._symbolPoolDataDic.Clear();
            Dragon_SymbolPoolNewItem[] array = RenteZo<LocManager>.GetInstance().GetLocManager<Game17NewManager>().GetSymbolPoolDatas();
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    UIGame17NewScrollWhirlScp.SymbolData2 value;
                    value = default(UIGame17NewScrollWhirlScp.SymbolData2);
                    value.mainGame = new int[5];
                    value.mainGame[0] = array[i].mMainReel1;
                    value.mainGame[1] = array[i].mMainReel2;
                    value.mainGame[2] = array[i].mMainReel3;
                    value.mainGame[3] = array[i].mMainReel4;
                    value.mainGame[4] = array[i].mMainReel5;
                    value.freeGame = new int[5];
                    value.freeGame[0] = array[i].mFreeReel1;
                    value.freeGame[1] = array[i].mFreeReel2;
                    value.freeGame[2] = array[i].mFreeReel3;
                    value.freeGame[3] = array[i].mFreeReel4;
                    value.freeGame[4] = array[i].mFreeReel5;
                    this._symbolPoolDataDic.Add(array[i].mSymbol, value);
                }
            }
            else
            {
                Debug.LogError("Get symbol pool error !!!!!");
            }
        }

        /// <summary>
        /// The counts must be rebuilt before the five reels are filled; each reel reads and
        /// decrements only its own column of every symbol's counts.
        /// </summary>
        private void ResetScrollWhirl()
        {
            this.SetScrollWhirlData();
            this.ShowNormalSoundSymbol(this.m_ScrollOne, ReelProbabilityKey.KEY_REEL1);
            this.ShowNormalSoundSymbol(this.m_ScrollTwo, ReelProbabilityKey.KEY_REEL2);
            this.ShowNormalSoundSymbol(this.m_ScrollThree, ReelProbabilityKey.KEY_REEL3);
            this.ShowNormalSoundSymbol(this.m_ScrollFour, ReelProbabilityKey.KEY_REEL4);
            this.ShowNormalSoundSymbol(this.m_ScrollFive, ReelProbabilityKey.KEY_REEL5);
            this.SetWinNowValue();
        }

        /// <summary>
        /// Looks for coin (scatter) symbols in every row of the three middle reels and stores one
        /// found cell as {reel, row}. No stored grid, a null cell or no match leaves {-1, -1};
        /// exceptions are caught and give the same result.
        /// </summary>
        internal int[] FindCoinSymbolPsToGoJackpot()
        {
            this._coinHavePS = new int[] { -1, -1 };
            try
            {
                string text = this._sScatter;
                List<int[]> list = new List<int[]>();
                for (int i = 1; i <= 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (this._curWinSymbol[i, j].Equals(text))
                        {
                            int[] ps = new int[]
                            {
                                i,
                                j
                            };
                            list.Add(ps);
                        }
                    }
                }
                if (list.Count > 0)
                {
                    int index = UnityEngine.Random.Range(0, list.Count - 1);
                    this._coinHavePS = list[index];
                }
            }
            catch (Exception ex)
            {
                Debug.Log("find mid three coin error ! " + ex.Message);
                this._coinHavePS = new int[] { -1, -1 };
            }
            return this._coinHavePS;
        }

        /// <summary>
        /// Copy of the coin cell indexes recorded by StopFrameAnimation during the last settlement.
        /// </summary>
        internal int[] FindCoinIndex()
        {
            return this._coinWinIndex.ToArray();
        }

        /// <summary>
        /// Finds the cell where a scatter payline reaches its third consecutive scatter, counted
        /// from reel 0 along the line. For a line with row value 1 on reels 0 to 2, grid row 2 - 1
        /// = 1 is checked, and scatters there return {2, 1}; the first non-scatter cell ends that
        /// line's walk, and a hit ends the search by pushing i past the last line.
        /// </summary>
        internal int[] FindCoinSymbolPsForBonusGame()
        {
            this._coinHavePS = new int[] { -1, -1 };
            try
            {
                if (this._curWinPayLineInfo != null)
                {
                    string text = this._sScatter;
                    for (int i = 0; i < this._curWinPayLineInfo.Length; i++)
                    {
                        if (this._curWinPayLineInfo[i].WinSymbol.Equals(text))
                        {
                            int[] array = Game17NewDefine.PayLinePs[this._curWinPayLineInfo[i].iLineNum];
                            int num = 0;
                            for (int j = 0; j < array.Length; j++)
                            {
                                int num2 = j;
                                int num3 = 2 - array[j];
                                if (this._curWinSymbol[num2, num3].Equals(text))
                                {
                                    num++;
                                    if (num == 3)
                                    {
                                        this._coinHavePS[0] = num2;
                                        this._coinHavePS[1] = num3;
                                        i = this._curWinPayLineInfo.Length;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Log("find coin ps for jackpot error ! " + ex.Message);
                this._coinHavePS = new int[] { -1, -1 };
            }
            return this._coinHavePS;
        }

        /// <summary>
        /// Shows the highlight frame of one cell by counting index from the last child: index 0 is
        /// the last child, index 2 the third from last. An index at or past the child count is
        /// ignored.
        /// </summary>
        private void ReplayWinFitTarget(ScrollRect target, int index, Color flickerCol)
        {
            if (target == null || index >= target.content.childCount)
            {
                return;
            }
            int num = target.content.childCount - index - 1;
            Image component = target.content.GetChild(num).GetComponent<Image>();
            component.enabled = true;
            component.color = flickerCol;
        }

        /// <summary>
        /// Collects red envelope cells on the first and last reels only and passes them as {reel,
        /// row} pairs; the event fires even when none are found, with an empty array.
        /// </summary>
        private void SetRedbagEnvelope()
        {
            string text = this._sRedEnvelope;
            List<int[]> list = new List<int[]>();
            for (int i = 0; i < 5; i++)
            {
                if (i == 0 || i == 4)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (text.Equals(this._curWinSymbol[i, j]))
                        {
                            list.Add(new int[]
                            {
                                i,
                                j
                            });
                        }
                    }
                }
            }
            if (this.onRedBagFlyEvent != null)
            {
                this.onRedBagFlyEvent(list.ToArray());
            }
        }

        /// <summary>
        /// Restores the resting look each time the object is enabled; SetWinNowValue reads only
        /// serialized fields and _boxHideCol, so this also works before MyStart has run.
        /// </summary>
        private void OnEnable()
        {
            this.SetWinNowValue();
        }

        /// <summary>
        /// Sets the scale of the first child of a cell, counted from the last child as in
        /// ReplayWinFitTarget; the Vector2 converts to a Vector3 with z set to 0.
        /// </summary>
        private void ShowWinNowValue(ScrollRect target, int showIndex, Vector2 vecWinYiShow)
        {
            if (target == null || showIndex >= target.content.childCount)
            {
                return;
            }
            int num = target.content.childCount - showIndex - 1;
            target.content.GetChild(num).GetChild(0).localScale = vecWinYiShow;
        }

        /// <summary>
        /// Ends the spin cycle: status goes back to None, then the totals stored by SetWinData are
        /// reported.
        /// </summary>
        private void ShowWin()
        {
            if (this.m_SkipButton)
            {
                this.m_SkipButton.gameObject.SetActive(false);
            }
            this._enCurWhirlStatus = UIGame17NewScrollWhirlScp.WhirlStatus.None;
            if (this.onScrollStatusChangeEvent != null)
            {
                this.onScrollStatusChangeEvent(this._enCurWhirlStatus);
            }
            if (this.onScrollWinEvent != null)
            {
                this.onScrollWinEvent(this._lCurTotalWin, this._lCurRoundWin);
            }
        }

        private void ScrollEnd3()
        {
            this.OnReelStop(2);
        }

        /// <summary>
        /// Stores the result grid and red-bag flag that ShowNormalSymbol, ScrollEnd5 and the win
        /// code read, and shows the result in the first three items of each reel. The grid must be
        /// at least 5 by 3, and an exception here is not caught.
        /// </summary>
        internal void StartPlayNoOtherResult(string[,] iRefreshSymbol, bool bHaveRedBag)
        {
            int num = 0;
            int num2 = 0;
            this._curWinSymbol = iRefreshSymbol;
            this._bIsHaveRedBag = bHaveRedBag;
            this.ShowNormalScrollIcon(this.m_ScrollOne, this.GetSprite(iRefreshSymbol[num, num2]), this.GetSprite(iRefreshSymbol[num, num2 + 1]), this.GetSprite(iRefreshSymbol[num++, num2 + 2]), false);
            this.ShowNormalScrollIcon(this.m_ScrollTwo, this.GetSprite(iRefreshSymbol[num, num2]), this.GetSprite(iRefreshSymbol[num, num2 + 1]), this.GetSprite(iRefreshSymbol[num++, num2 + 2]), false);
            this.ShowNormalScrollIcon(this.m_ScrollThree, this.GetSprite(iRefreshSymbol[num, num2]), this.GetSprite(iRefreshSymbol[num, num2 + 1]), this.GetSprite(iRefreshSymbol[num++, num2 + 2]), false);
            this.ShowNormalScrollIcon(this.m_ScrollFour, this.GetSprite(iRefreshSymbol[num, num2]), this.GetSprite(iRefreshSymbol[num, num2 + 1]), this.GetSprite(iRefreshSymbol[num++, num2 + 2]), false);
            this.ShowNormalScrollIcon(this.m_ScrollFive, this.GetSprite(iRefreshSymbol[num, num2]), this.GetSprite(iRefreshSymbol[num, num2 + 1]), this.GetSprite(iRefreshSymbol[num++, num2 + 2]), false);
        }

        private void ScrollEnd2()
        {
            this.OnReelStop(1);
        }

        /// <summary>
        /// Same reset as ShowICScrollWhirlIcon but for the first three items, which
        /// ShowNormalSoundSymbol leaves alone because filler starts at item 3.
        /// </summary>
        private void ShowNormalScrollIcon(ScrollRect target, Sprite yi, Sprite er, Sprite san, bool bAni = false)
        {
            int num = 0;
            try
            {
                UIGame17NewScrollWhirlItem[] componentsInChildren = target.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                target.verticalNormalizedPosition = 0f;
                target.content.anchoredPosition = Vector2.zero;
                componentsInChildren[0].sprite = yi;
                componentsInChildren[1].sprite = er;
                componentsInChildren[2].sprite = san;
            }
            catch (Exception ex)
            {
                Debug.Log(DragonTigerUtility.Format(4, string.Concat(new object[]
                {
                    ex.Message,
                    " ",
                    num,
                    " ",
                    target.name
                })));
            }
        }

        private void ScrollEnd1()
        {
            this.OnReelStop(0);
        }

        /// <summary>
        /// One-time setup that must run before any spin: seeds the filler random generator, loads
        /// the symbol table and sprites, clears the value labels, shows random symbols, and caches
        /// the special symbol ids the win code compares against.
        /// </summary>
        internal void MyStart()
        {
            if (this.m_SkipButton != null)
            {
                this.m_SkipButton.gameObject.SetActive(false);
                this.m_SkipButton = null;
            }
            this._enCurWhirlStatus = UIGame17NewScrollWhirlScp.WhirlStatus.None;
            // Seeds from the first four bytes of a new Guid, so the seed is not a fixed value.
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            this._rdmNum = new System.Random(seed);
            Game17NewManager jsonSystem = RenteZo<LocManager>.GetInstance().GetLocManager<Game17NewManager>();
            this._symbolSortName = jsonSystem.GetSymbolDatasShunhand();
            this._symbolToIconDataDic = new Dictionary<string, UIGame17NewScrollWhirlScp.SymbolData>();
            this._symbolPoolDataDic = new Dictionary<string, UIGame17NewScrollWhirlScp.SymbolData2>();
            this._scrollIconDic = new Dictionary<string, Sprite>();
            this._curTweenerList = new List<DG.Tweening.Tweener>();
            // Rows are read by counting up from KEY_Phoenix, which relies on the SymbolKey values
            // from there being consecutive for GetSymbolDatasCount entries. Column 0 is the symbol
            // id and columns 1 to 8 the names stored in SymbolData; a row that throws is logged
            // and skipped.
            SymbolKey firstKey = SymbolKey.KEY_Phoenix;
            int num = jsonSystem.GetSymbolDatasCount();
            for (int i = 0; i < num; i++)
            {
                try
                {
                    UIGame17NewScrollWhirlScp.SymbolData value;
                    value = default(UIGame17NewScrollWhirlScp.SymbolData);
                    string[] array = jsonSystem.GetSymbolDatas((SymbolKey)((int)firstKey + i));
                    value.sCommonSptName = array[1];
                    value.sBlessSptName = array[2];
                    value.s5CannonSptName = array[3];
                    value.s10CannonSptName = array[4];
                    value.s50CannonSptName = array[5];
                    value.s100CannonSptName = array[6];
                    value.s500CannonSptName = array[7];
                    value.sRePlaceSymbol = array[8];
                    this._symbolToIconDataDic.Add(array[0], value);
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Concat(new object[]
                    {
                        "Load data error. ",
                        i,
                        " ",
                        ex.Message
                    }));
                }
            }
            for (int j = 0; j < this.m_BothScrollIcon.Length; j++)
            {
                this._scrollIconDic.Add(this.m_BothScrollIcon[j].name, this.m_BothScrollIcon[j]);
            }
            this.m_WinValueText[0].text = string.Empty;
            this.m_WinValueText[1].text = string.Empty;
            this.m_WinValueText[2].text = string.Empty;
            // Fifteen indexes, three per reel, each below the symbol-name count; reel r uses
            // indexes 3r to 3r + 2.
            int[] array2 = new int[15];
            for (int k = 0; k < 15; k++)
            {
                array2[k] = this._rdmNum.Next(0, this._symbolSortName.Length);
            }
            this.ShowICScrollWhirlIcon(this.m_ScrollOne, this.GetSprite(this._symbolSortName[array2[0]]), this.GetSprite(this._symbolSortName[array2[1]]), this.GetSprite(this._symbolSortName[array2[2]]), false);
            this.ShowICScrollWhirlIcon(this.m_ScrollTwo, this.GetSprite(this._symbolSortName[array2[3]]), this.GetSprite(this._symbolSortName[array2[4]]), this.GetSprite(this._symbolSortName[array2[5]]), false);
            this.ShowICScrollWhirlIcon(this.m_ScrollThree, this.GetSprite(this._symbolSortName[array2[6]]), this.GetSprite(this._symbolSortName[array2[7]]), this.GetSprite(this._symbolSortName[array2[8]]), false);
            this.ShowICScrollWhirlIcon(this.m_ScrollFour, this.GetSprite(this._symbolSortName[array2[9]]), this.GetSprite(this._symbolSortName[array2[10]]), this.GetSprite(this._symbolSortName[array2[11]]), false);
            this.ShowICScrollWhirlIcon(this.m_ScrollFive, this.GetSprite(this._symbolSortName[array2[12]]), this.GetSprite(this._symbolSortName[array2[13]]), this.GetSprite(this._symbolSortName[array2[14]]), false);
            if (this.m_SkipButton)
            {
                this.m_SkipButton.onClick.AddListener(new UnityAction(this.ResultWin));
                this.m_SkipButton.gameObject.SetActive(false);
            }
            // Column 0 of these rows gives the ids that StopFrameAnimation, the coin finders,
            // SetRedbagEnvelope and the line code compare grid cells against.
            this._sPhoenix = jsonSystem.GetSymbolDatas(SymbolKey.KEY_Phoenix)[0];
            this._sFish = jsonSystem.GetSymbolDatas(SymbolKey.KEY_Fish)[0];
            this._sKirin = jsonSystem.GetSymbolDatas(SymbolKey.KEY_Kirin)[0];
            this._sTurtle = jsonSystem.GetSymbolDatas(SymbolKey.KEY_Turtle)[0];
            this._sScatter = jsonSystem.GetSymbolDatas(SymbolKey.KEY_Scatter)[0];
            this._sRedEnvelope = jsonSystem.GetSymbolDatas(SymbolKey.KEY_RedEnvelope)[0];
            this._sWildStr = jsonSystem.GetSymbolDatas(SymbolKey.KEY_Wild)[0];
        }

        /// <summary>
        /// Stores the paylines and totals read at settlement; they must be in place before reel
        /// five stops, since ScrollEnd5 chooses between ShowWin and the line coroutine from them.
        /// </summary>
        internal void SetWinData(Dragons5Proto.PayLineData[] runWinPayLineInfo, long totalScore, long roundloveScore)
        {
            this._curWinPayLineInfo = runWinPayLineInfo;
            this._lCurTotalWin = totalScore;
            this._lCurRoundWin = roundloveScore;
        }

        /// <summary>
        /// Entry point for the owner to jump straight to the final win display through ResultWin.
        /// </summary>
        internal void HandlerScrollWin()
        {
            this.ResultWin();
        }

        /// <summary>
        /// Draws one payline across the segment grid, stopping where the run of matching symbols
        /// breaks. The first reel's segment is drawn unconditionally; each later reel j continues
        /// only while its cell holds the win symbol or the wild. A matched reel gets a long segment
        /// with angle 3 + delta, where delta is the row change from the previous reel, and the
        /// previous segment is redrawn with angle 8 - delta and its number shown.
        /// </summary>
        internal void ShowLineNumValue(Dragons5Proto.PayLineData curWinData, Color color)
        {
            try
            {
                if (this.m_WinLineItem != null)
                {
                    for (int i = 0; i < this.m_WinLineItem.Length; i++)
                    {
                        this.m_WinLineItem[i].HideLine();
                    }
                }
                int[] array = Game17NewDefine.PayLinePs[curWinData.iLineNum];
                bool flag = true;
                this.m_WinLineItem[array[0]].ShowLine(color, UIGame17WinLineItem.LineType.LongLine, UIGame17WinLineItem.AngleType.LeftMid, -1);
                UIGame17WinLineItem.AngleType angleType = UIGame17WinLineItem.AngleType.None;
                UIGame17WinLineItem.LineType lineType = UIGame17WinLineItem.LineType.None;
                UIGame17WinLineItem.LineType lineType2 = UIGame17WinLineItem.LineType.None;
                for (int j = 1; j < array.Length; j++)
                {
                    // Example: rows [1, 1, 0, ...] at j = 2 give num = 6, num2 = 4 and delta -1,
                    // so the current segment gets angle 2 and the previous one angle 9.
                    int num = j * 3 + array[j];
                    int num2 = (j - 1) * 3 + array[j - 1];
                    int num3 = array[j] - array[j - 1];
                    angleType = (UIGame17WinLineItem.AngleType)(3 + num3);
                    bool flag2 = false;
                    if (flag)
                    {
                        flag2 = this._curWinSymbol[j, 2 - array[j]].Equals(curWinData.WinSymbol);
                        string text = this._sWildStr;
                        if (this._curWinSymbol[j, 2 - array[j]].Equals(text))
                        {
                            flag2 = true;
                        }
                        flag = flag2;
                    }
                    else
                    {
                        flag2 = false;
                    }
                    // A mismatch closes the previous segment with RightMid and the line number,
                    // then returns; the closing step after the loop runs only when reels 1 to 4
                    // all match.
                    if (flag2)
                    {
                        lineType = UIGame17WinLineItem.LineType.LongLine;
                        this.m_WinLineItem[num].ShowLine(color, lineType, angleType, -1);
                        lineType2 = this.m_WinLineItem[num2].GetLineType();
                        this.m_WinLineItem[num2].ShowLine(color, lineType2, (UIGame17WinLineItem.AngleType)(8 - num3), -1);
                        this.m_WinLineItem[num2].ShowNumberValue();
                    }
                    else
                    {
                        this.m_WinLineItem[num2].ShowLine(color, lineType, UIGame17WinLineItem.AngleType.RightMid, curWinData.iLineNum);
                        return;
                    }
                }
                // Closes a full-length line on the last reel's segment, row value + 12; this
                // assumes the payline has five entries.
                this.m_WinLineItem[array[4] + 12].ShowLine(color, lineType, UIGame17WinLineItem.AngleType.RightMid, curWinData.iLineNum);
            }
            catch (Exception ex)
            {
                Debug.Log("Show win line error !!" + ex.Message);
            }
        }

        /// <summary>
        /// Returns every reel to its resting look: clears value labels, hides the bottom three
        /// highlight frames, restores value scale, calls ShowChildImage on the last three items,
        /// snaps scroll and content back to the start, and hides every line segment. A reel whose
        /// reference is null is skipped.
        /// </summary>
        private void SetWinNowValue()
        {
            if (this.m_WinValueText != null)
            {
                for (int i = 0; i < this.m_WinValueText.Length; i++)
                {
                    this.m_WinValueText[i].text = string.Empty;
                }
            }
            if (this.m_ScrollOne != null)
            {
                this.ReplayWinFitTarget(this.m_ScrollOne, 0, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollOne, 1, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollOne, 2, this._boxHideCol);
                this.ShowWinNowValue(this.m_ScrollOne, 0, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollOne, 1, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollOne, 2, Vector2.one);
                UIGame17NewScrollWhirlItem[] componentsInChildren = this.m_ScrollOne.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                if (componentsInChildren != null)
                {
                    componentsInChildren[componentsInChildren.Length - 1].ShowChildImage();
                    componentsInChildren[componentsInChildren.Length - 2].ShowChildImage();
                    componentsInChildren[componentsInChildren.Length - 3].ShowChildImage();
                }
                this.m_ScrollOne.verticalNormalizedPosition = 0f;
                this.m_ScrollOne.content.anchoredPosition = Vector2.zero;
            }
            if (this.m_ScrollTwo != null)
            {
                this.ReplayWinFitTarget(this.m_ScrollTwo, 0, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollTwo, 1, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollTwo, 2, this._boxHideCol);
                this.ShowWinNowValue(this.m_ScrollTwo, 0, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollTwo, 1, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollTwo, 2, Vector2.one);
                UIGame17NewScrollWhirlItem[] componentsInChildren2 = this.m_ScrollTwo.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                if (componentsInChildren2 != null)
                {
                    componentsInChildren2[componentsInChildren2.Length - 1].ShowChildImage();
                    componentsInChildren2[componentsInChildren2.Length - 2].ShowChildImage();
                    componentsInChildren2[componentsInChildren2.Length - 3].ShowChildImage();
                }
                this.m_ScrollTwo.verticalNormalizedPosition = 0f;
                this.m_ScrollTwo.content.anchoredPosition = Vector2.zero;
            }
            if (this.m_ScrollThree != null)
            {
                this.ReplayWinFitTarget(this.m_ScrollThree, 0, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollThree, 1, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollThree, 2, this._boxHideCol);
                this.ShowWinNowValue(this.m_ScrollThree, 0, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollThree, 1, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollThree, 2, Vector2.one);
                UIGame17NewScrollWhirlItem[] componentsInChildren3 = this.m_ScrollThree.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                if (componentsInChildren3 != null)
                {
                    componentsInChildren3[componentsInChildren3.Length - 1].ShowChildImage();
                    componentsInChildren3[componentsInChildren3.Length - 2].ShowChildImage();
                    componentsInChildren3[componentsInChildren3.Length - 3].ShowChildImage();
                }
                this.m_ScrollThree.verticalNormalizedPosition = 0f;
                this.m_ScrollThree.content.anchoredPosition = Vector2.zero;
            }
            if (this.m_ScrollFour != null)
            {
                this.ReplayWinFitTarget(this.m_ScrollFour, 0, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollFour, 1, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollFour, 2, this._boxHideCol);
                this.ShowWinNowValue(this.m_ScrollFour, 0, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollFour, 1, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollFour, 2, Vector2.one);
                UIGame17NewScrollWhirlItem[] componentsInChildren4 = this.m_ScrollFour.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                if (componentsInChildren4 != null)
                {
                    componentsInChildren4[componentsInChildren4.Length - 1].ShowChildImage();
                    componentsInChildren4[componentsInChildren4.Length - 2].ShowChildImage();
                    componentsInChildren4[componentsInChildren4.Length - 3].ShowChildImage();
                }
                this.m_ScrollFour.verticalNormalizedPosition = 0f;
                this.m_ScrollFour.content.anchoredPosition = Vector2.zero;
            }
            if (this.m_ScrollFive != null)
            {
                this.ReplayWinFitTarget(this.m_ScrollFive, 0, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollFive, 1, this._boxHideCol);
                this.ReplayWinFitTarget(this.m_ScrollFive, 2, this._boxHideCol);
                this.ShowWinNowValue(this.m_ScrollFive, 0, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollFive, 1, Vector2.one);
                this.ShowWinNowValue(this.m_ScrollFive, 2, Vector2.one);
                UIGame17NewScrollWhirlItem[] componentsInChildren5 = this.m_ScrollFive.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                if (componentsInChildren5 != null)
                {
                    componentsInChildren5[componentsInChildren5.Length - 1].ShowChildImage();
                    componentsInChildren5[componentsInChildren5.Length - 2].ShowChildImage();
                    componentsInChildren5[componentsInChildren5.Length - 3].ShowChildImage();
                }
                this.m_ScrollFive.verticalNormalizedPosition = 0f;
                this.m_ScrollFive.content.anchoredPosition = Vector2.zero;
            }
            if (this.m_WinLineItem != null)
            {
                for (int j = 0; j < this.m_WinLineItem.Length; j++)
                {
                    this.m_WinLineItem[j].HideLine();
                }
            }
        }

        /// <summary>
        /// Runs the full stop sequence for one reel as chained tweens: a raise from raise0 to
        /// raise1, a looping roll from roll0 to roll1, then RealScrollEnd's drop and rebound, which
        /// calls cFinishCallback. remainTime is captured by the nested callbacks and reduced by
        /// each phase's nominal time, so later phases shrink or drop to zero once it runs out.
        /// </summary>
        private void ShowScatterSymbol(ScrollRect target, float delayStopTime, float delay, TweenCallback cFinishCallback = null)
        {
            // Worked case with defaults and delayStopTime 0: num is 0 or less for every reel, so
            // remainTime is 6. For reel two (delay 0.5) the raise takes 0 seconds because
            // timeRaise is 0; the roll gets timeRollMax = 3.0, loopTime = 1.0 and 3 loops;
            // remainTime falls to 3, so the drop takes timeDown 0.18 and RealScrollEnd gets
            // rebackTime 3 and a full 0.32-second rebound.
            float num = delayStopTime - delay;
            float remainTime = 0f;
            if (num > 0f)
            {
                // When delayStopTime exceeds the stagger delay, only what is left of
                // _eachDelayTime remains: num 0.1 leaves 0.3, and num 0.4 or more leaves 0, which
                // gives every later phase a duration of 0.
                remainTime = Mathf.Clamp(this._eachDelayTime - num, 0f, this._eachDelayTime);
            }
            else
            {
                remainTime = this._eachWhirlTime;
            }
            Tweener tweener = null;
            // Each phase gets its full time when remainTime covers it, otherwise the shortfall,
            // and 0 when nothing remains.
            float duration = (remainTime < this.timeRaise) ? (this.timeRaise - remainTime) : this.timeRaise;
            duration = ((remainTime <= 0f) ? 0f : duration);
            // tweener is declared first so the OnComplete lambda can find and remove this tween
            // from _curTweenerList.
            tweener = DOTween.To(delegate (float value)
            {
                target.verticalNormalizedPosition = value;
            }, this.raise0, this.raise1, duration).SetEase(Ease.InOutCubic).OnComplete(delegate
            {
                if (this._curTweenerList.Contains(tweener))
                {
                    this._curTweenerList.Remove(tweener);
                }
                remainTime -= this.timeRaise;
                float timeRollMax = this.timeRoll + delay;
                float loopTime = timeRollMax / (float)this.quanshu;
                duration = ((remainTime < timeRollMax) ? (timeRollMax - remainTime) : timeRollMax);
                duration = ((remainTime <= 0f) ? 0f : duration);
                // Loops are rounded up, so the roll can run longer than its duration: duration 3.0
                // or 2.5 with loopTime 1.0 both give 3 loops.
                int loops = Mathf.CeilToInt(duration / loopTime);
                target.verticalNormalizedPosition = this.raise1;
                Tweener tweener2 = null;
                tweener2 = DOTween.To(delegate (float value)
                {
                    target.verticalNormalizedPosition = value;
                }, this.roll0, this.roll1, loopTime).SetEase(Ease.Linear).SetLoops(loops).OnComplete(delegate
                {
                    if (this._curTweenerList.Contains(tweener2))
                    {
                        this._curTweenerList.Remove(tweener2);
                    }
                    remainTime -= timeRollMax;
                    duration = ((remainTime < this.timeDown) ? (this.timeDown - remainTime) : this.timeDown);
                    duration = ((remainTime <= 0f) ? 0f : duration);
                    // Reel one finishing its roll is the moment the start sound stops and the
                    // result is written into every reel.
                    if (target == this.m_ScrollOne)
                    {
                        RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum<SoundEnum>(SoundEnum.FIVEDRAGON_WHIRL_START);
                        this.ShowNormalSymbol();
                    }
                    target.verticalNormalizedPosition = 0f;
                    this.RealScrollEnd(target, duration, remainTime, cFinishCallback);
                });
                this._curTweenerList.Add(tweener2);
            });
            // Only the first tween is added here; the nested tweens add themselves from inside the
            // callbacks as they are created.
            this._curTweenerList.Add(tweener);
        }

        /// <summary>
        /// Quick stop for one reel: firstTime is multiplied by 0, so the first tween takes 0
        /// seconds and the reel jumps from its current position to roll1; then one roll pass
        /// lasting min(loopTime, delay), then RealScrollEnd. With defaults reel two (delay 0.5)
        /// gets loopTime (2.5 + 0.5) / 3 = 1.0, cut to 0.5, and reel one gets 0.
        /// </summary>
        private void QuickScrollEnd(ScrollRect target, float delay, TweenCallback cFinishCallback = null)
        {
            float loopTime = (this.timeRoll + delay) / (float)this.quanshu;
            float startValue = target.verticalNormalizedPosition;
            float firstTime = (1f - startValue) * loopTime * 0f;
            Tweener tweener = null;
            tweener = DOTween.To(delegate (float value)
            {
                target.verticalNormalizedPosition = value;
            }, startValue, this.roll1, firstTime).SetEase(Ease.Linear).OnComplete(delegate
            {
                if (this._curTweenerList.Contains(tweener))
                {
                    this._curTweenerList.Remove(tweener);
                }
                tweener = null;
                float remainTime = delay - firstTime;
                remainTime = ((remainTime <= 0f) ? 0f : remainTime);
                int loops = 1;
                if (remainTime < loopTime)
                {
                    loopTime = remainTime;
                }
                Tweener tweener2 = null;
                tweener2 = DOTween.To(delegate (float value)
                {
                    target.verticalNormalizedPosition = value;
                }, this.roll0, this.roll1, loopTime).SetEase(Ease.Linear).SetLoops(loops).OnComplete(delegate
                {
                    if (this._curTweenerList.Contains(tweener2))
                    {
                        this._curTweenerList.Remove(tweener2);
                    }
                    tweener2 = null;
                    target.verticalNormalizedPosition = 0f;
                    if (target == this.m_ScrollOne)
                    {
                        this.ShowNormalSymbol();
                    }
                    this.RealScrollEnd(target, this.timeDown, this.timeDown + this.timeRebound, cFinishCallback);
                });
                this._curTweenerList.Add(tweener2);
            });
            this._curTweenerList.Add(tweener);
        }

        /// <summary>
        /// Final stop motion for one reel: moves the content by downAxisY over preTime, then back
        /// to its starting y, resets the scroll and calls cFinishCallback. Only reel one plays the
        /// end sound, and the status becomes ScrollEnd without raising onScrollStatusChangeEvent.
        /// </summary>
        private void RealScrollEnd(ScrollRect target, float preTime, float rebackTime, TweenCallback cFinishCallback = null)
        {
            if (target == this.m_ScrollOne && preTime >= 0f && this.onPlaySound != null)
            {
                if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_SmallGame)
                {
                    this.onPlaySound(SoundEnum.WHIRL_END_FREE, false);
                }
                else
                {
                    this.onPlaySound(SoundEnum.FIVEDRAGON_WHIRL_END, false);
                }
            }
            this._enCurWhirlStatus = UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd;
            float currTargetPosY = target.content.anchoredPosition.y;
            float endValue = currTargetPosY + this.downAxisY;
            Tweener tweener = null;
            tweener = target.content.DOAnchorPosY(endValue, preTime, false).SetEase(Ease.OutCubic).OnComplete(delegate
            {
                // The rebound gets the full timeRebound when rebackTime still covers it after the
                // drop, the shortfall when it does not, and 0 when nothing is left; rebackTime 3
                // gives 3 - 0.18 = 2.82, so the full 0.32.
                rebackTime -= this.timeDown;
                float num2 = (rebackTime < this.timeRebound) ? (this.timeRebound - rebackTime) : this.timeRebound;
                num2 = ((rebackTime <= 0f) ? 0f : num2);
                if (this._curTweenerList.Contains(tweener))
                {
                    this._curTweenerList.Remove(tweener);
                }
                Tweener tweener2 = null;
                tweener2 = target.content.DOAnchorPosY(currTargetPosY, num2, false).SetEase(Ease.OutCubic).OnComplete(delegate
                {
                    target.verticalNormalizedPosition = 0f;
                    target.content.anchoredPosition = Vector2.zero;
                    if (this._curTweenerList.Contains(tweener2))
                    {
                        this._curTweenerList.Remove(tweener2);
                    }
                    if (cFinishCallback != null)
                    {
                        cFinishCallback();
                    }
                });
                this._curTweenerList.Add(tweener2);
            });
            this._curTweenerList.Add(tweener);
        }

        /// <summary>
        /// Plays the stop animation for one cell through onPlayScrollAniEvent with the flattened
        /// index 3 * reel + row, and hides the static symbol when the handler accepts. Cells are
        /// compared with the cached ids by string value: _sPhoenix, _sFish, _sKirin and _sTurtle
        /// give Frame when played; the red envelope gives Flicker whether or not it played; the
        /// scatter gives Coin when played, records the cell in _coinWinIndex and raises
        /// onPlayRechargedEvent on reels 1 to 3; the wild gives Dragon in the small game and None
        /// elsewhere. Without a handler the result is None.
        /// </summary>
        private UIGame17NewScrollWhirlScp.FrameType StopFrameAnimation(int reel_x, int reel_y)
        {
            UIGame17NewScrollWhirlScp.FrameType result = UIGame17NewScrollWhirlScp.FrameType.None;
            if (this.onPlayScrollAniEvent != null)
            {
                int num = 3 * reel_x + reel_y;
                if (this._curWinSymbol[reel_x, reel_y] == this._sPhoenix)
                {
                    if (this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.Bird))
                    {
                        this.HideReelSymbol(reel_x, reel_y);
                        result = UIGame17NewScrollWhirlScp.FrameType.Frame;
                    }
                }
                else if (this._curWinSymbol[reel_x, reel_y] == this._sFish)
                {
                    if (this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.Fish))
                    {
                        this.HideReelSymbol(reel_x, reel_y);
                        result = UIGame17NewScrollWhirlScp.FrameType.Frame;
                    }
                }
                else if (this._curWinSymbol[reel_x, reel_y] == this._sKirin)
                {
                    if (this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.Lion))
                    {
                        this.HideReelSymbol(reel_x, reel_y);
                        result = UIGame17NewScrollWhirlScp.FrameType.Frame;
                    }
                }
                else if (this._curWinSymbol[reel_x, reel_y] == this._sRedEnvelope)
                {
                    if (this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.RedBag))
                    {
                        this.HideReelSymbol(reel_x, reel_y);
                    }
                    result = UIGame17NewScrollWhirlScp.FrameType.Flicker;
                }
                else if (this._curWinSymbol[reel_x, reel_y] == this._sTurtle)
                {
                    if (this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.Tortoise))
                    {
                        this.HideReelSymbol(reel_x, reel_y);
                        result = UIGame17NewScrollWhirlScp.FrameType.Frame;
                    }
                }
                else if (this._curWinSymbol[reel_x, reel_y] == this._sScatter)
                {
                    if (this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.Coin))
                    {
                        this.HideReelSymbol(reel_x, reel_y);
                        if (reel_x > 0 && reel_x < 4 && this.onPlayRechargedEvent != null)
                        {
                            this.onPlayRechargedEvent(reel_x, reel_y);
                        }
                        result = UIGame17NewScrollWhirlScp.FrameType.Coin;
                        int item = reel_x * 3 + reel_y;
                        if (!this._coinWinIndex.Contains(item))
                        {
                            this._coinWinIndex.Add(item);
                        }
                    }
                }
                else if (this._curWinSymbol[reel_x, reel_y] == this._sWildStr && this.onPlayScrollAniEvent(num, UIGame17NewFrameAnimation.SymbolType.Dragon))
                {
                    this.HideReelSymbol(reel_x, reel_y);
                    if (UIGame17NewRoot.Instance.CurGameStatus == Game17NewGameState.enGameState_In_SmallGame)
                    {
                        result = UIGame17NewScrollWhirlScp.FrameType.Dragon;
                    }
                    else
                    {
                        result = UIGame17NewScrollWhirlScp.FrameType.None;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hides one result cell's symbol image; row y maps to item Length - 3 + y, matching where
        /// ShowNormalSymbol wrote it. A reel index outside 0 to 4 leaves target null, and the
        /// resulting exception is caught and logged.
        /// </summary>
        private void HideReelSymbol(int reel_x, int reel_y)
        {
            try
            {
                ScrollRect target = null;
                switch (reel_x)
                {
                    case 0:
                        target = this.m_ScrollOne;
                        break;
                    case 1:
                        target = this.m_ScrollTwo;
                        break;
                    case 2:
                        target = this.m_ScrollThree;
                        break;
                    case 3:
                        target = this.m_ScrollFour;
                        break;
                    case 4:
                        target = this.m_ScrollFive;
                        break;
                }
                UIGame17NewScrollWhirlItem[] componentsInChildren = target.content.GetComponentsInChildren<UIGame17NewScrollWhirlItem>();
                componentsInChildren[componentsInChildren.Length - 3 + reel_y].ClearChildColor();
            }
            catch (Exception ex)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + ex.Message);
            }
        }

        /// <summary>
        /// Jumps to the final win display: resets the reels, raises onPlayLianhuaEvent(true) for
        /// each line with wilds and a multiplier above 1 on each of the _cubeFlickerTimes passes
        /// (three times per such line by default), starts the repeating line cycle and reports the
        /// win at once. The line loop stops at the first line numbered 0 or less or beyond the
        /// PayLinePs table, and after MaxLinePerResult lines; _curWinPayLineInfo must not be null
        /// here.
        /// </summary>
        private void ResultWin()
        {
            this.StopAndResetWinShow();
            bool[,] array = new bool[5, 3];
            for (int i = 0; i < this._cubeFlickerTimes; i++)
            {
                for (int j = 0; j < this._curWinPayLineInfo.Length && 0 < this._curWinPayLineInfo[j].iLineNum && this._curWinPayLineInfo[j].iLineNum < Game17NewDefine.PayLinePs.Length && j < Game17NewDefine.MaxLinePerResult; j++)
                {
                    int[] array2 = Game17NewDefine.PayLinePs[this._curWinPayLineInfo[j].iLineNum];
                    for (int k = 0; k < array2.Length; k++)
                    {
                        array[k, 2 - array2[k]] = true;
                    }
                    if (this._curWinPayLineInfo[j].WildCnt > 0 && this._curWinPayLineInfo[j].SelectMultiplier > 1 && this.onPlayLianhuaEvent != null)
                    {
                        this.onPlayLianhuaEvent(true);
                    }
                }
            }
            this._doForWinCor = base.StartCoroutine(this.ShowWinLines());
            this.ShowWin();
            if (this.m_SkipButton)
            {
                this.m_SkipButton.gameObject.SetActive(false);
            }
        }

        private void HideEveryLine()
        {
            if (this.m_WinLineItem != null)
            {
                for (int i = 0; i < this.m_WinLineItem.Length; i++)
                {
                    this.m_WinLineItem[i].HideLine();
                }
            }
        }

        /// <summary>
        /// Scales the line's base score by its multiplier, the bet count and the room type; for
        /// example winScore 5, multiplier 2, bet count 10 and room type 1 give 100.
        /// </summary>
        private long GetLineWinScore(Dragons5Proto.PayLineData lineData)
        {
            return Convert.ToInt64(lineData.winScore * lineData.SelectMultiplier * UIGame17NewRoot.Instance.getBetCount() * UIGame17NewRoot.Instance.getRoomType());
        }

        /// <summary>
        /// Settlement coroutine when there are paylines: plays symbol animations along each winning
        /// run, plays one stop sound, waits LianHuaShowTime when a line qualifies, starts the
        /// per-line value animation, waits one second per line, optionally shows the big win page,
        /// then reports the win.
        /// </summary>
        private IEnumerator ShowLinesAndValue()
        {
            if (this._bIsHaveRedBag)
            {
                yield return new WaitForSeconds(0.5f);
            }
            // At most MaxLinePerResult lines are shown; yWinValueSelect holds, for each line and
            // reel, the payline row value of a cell inside the winning run or -1 past it, and rows
            // for lines the loop does not reach keep the default 0.
            int winLen = Mathf.Min(this._curWinPayLineInfo.Length, Game17NewDefine.MaxLinePerResult);
            bool[,] hasShow = new bool[5, 3];
            int[,] yWinValueSelect = new int[winLen, 5];
            string v1 = this._sWildStr;
            // Kills any earlier tween carrying this GameObject's name as id;
            // StopFrameAnimationAndSilince kills by the same id.
            string uniqueTag = base.gameObject.name;
            DOTween.Kill(uniqueTag, false);
            Sequence seq = DOTween.Sequence();
            seq.SetId(uniqueTag);
            UIGame17NewScrollWhirlScp.FrameType emFrame = UIGame17NewScrollWhirlScp.FrameType.None;
            // Example: a line with row value 1 on every reel checks grid row 1; with symbols A, A,
            // wild, B, A and win symbol A it stores 1, 1, 1, -1, -1 and animates the first three
            // cells only. The first mismatch clears bVerify, so a later match still gets -1.
            for (int i = 0; i < winLen && 0 < this._curWinPayLineInfo[i].iLineNum && this._curWinPayLineInfo[i].iLineNum < Game17NewDefine.PayLinePs.Length; i++)
            {
                int[] linePs = Game17NewDefine.PayLinePs[this._curWinPayLineInfo[i].iLineNum];
                bool bVerify = true;
                for (int j = 0; j < linePs.Length; j++)
                {
                    try
                    {
                        int index = 2 - linePs[j];
                        if (this._curWinSymbol[j, index].Equals(this._curWinPayLineInfo[i].WinSymbol) || this._curWinSymbol[j, index].Equals(v1))
                        {
                            if (bVerify)
                            {
                                yWinValueSelect[i, j] = linePs[j];
                                emFrame = (UIGame17NewScrollWhirlScp.FrameType)Mathf.Max((int)emFrame, (int)this.StopFrameAnimation(j, index));
                            }
                            else
                            {
                                yWinValueSelect[i, j] = -1;
                            }
                        }
                        else
                        {
                            yWinValueSelect[i, j] = -1;
                            bVerify = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Log("!!!!!! Error at will play ani !!!!!!!" + j.ToString() + ex.Message);
                    }
                }
            }
            this.PlayStopSound(emFrame);
            bool haveLianHua = false;
            // This check covers every payline, including those past MaxLinePerResult.
            for (int m = 0; m < this._curWinPayLineInfo.Length; m++)
            {
                if (this._curWinPayLineInfo[m].WildCnt > 0 && this._curWinPayLineInfo[m].SelectMultiplier > 1)
                {
                    haveLianHua = true;
                    break;
                }
            }
            if (haveLianHua)
            {
                if (this.onPlayLianhuaEvent != null)
                {
                    this.onPlayLianhuaEvent(false);
                }
                yield return new WaitForSeconds(Game17NewDefine.LianHuaShowTime);
            }
            this._doForLineCor = base.StartCoroutine(this.ShowWinLinesNumberAni(yWinValueSelect, winLen));
            // Waits one second per shown line while ShowWinLinesNumberAni keeps cycling; that
            // coroutine runs until StopFrameAnimationAndSilince stops _doForLineCor.
            yield return new WaitForSeconds((float)winLen);
            // The big win page needs both conditions: the round win divided by the bet count and
            // then by the level score value above BigWinSocreVale2, and a GameObject name ending
            // in 'h'; the coroutine then waits for the page's animation before ShowWin.
            if (this._lCurRoundWin / UIGame17NewRoot.Instance.getBetCount() / UIGame17NewRoot.Instance.GetLevelScoreValue() > Game17NewDefine.BigWinSocreVale2 && base.gameObject.name.EndsWith("h"))
            {
                UIGame17NewBigWinPage.ShowBigWinFiveDragon(this._lCurRoundWin);
                yield return UIGame17NewBigWinPage.GetAniWaitTime();
            }
            this.ShowWin();
        }

        /// <summary>
        /// Colors the highlight frames of one line's winning cells on each reel, skipping -1
        /// entries; the stored row value is used as the index counted from the last child.
        /// </summary>
        private void ReplayLineWinFit(int[,] yPs, int line, Color color)
        {
            ScrollRect[] scrolls = new ScrollRect[] { this.m_ScrollOne, this.m_ScrollTwo, this.m_ScrollThree, this.m_ScrollFour, this.m_ScrollFive };
            for (int reel = 0; reel < scrolls.Length; reel++)
            {
                if (yPs[line, reel] != -1)
                {
                    this.ReplayWinFitTarget(scrolls[reel], yPs[line, reel], color);
                }
            }
        }

        /// <summary>
        /// Scales the value child of one line's winning cells, skipping -1 entries;
        /// ShowWinLinesNumberAni switches between zero and one scale to blink them.
        /// </summary>
        private void ShowLineWinNowValue(int[,] yPs, int line, Vector2 scale)
        {
            ScrollRect[] scrolls = new ScrollRect[] { this.m_ScrollOne, this.m_ScrollTwo, this.m_ScrollThree, this.m_ScrollFour, this.m_ScrollFive };
            for (int reel = 0; reel < scrolls.Length; reel++)
            {
                if (yPs[line, reel] != -1)
                {
                    this.ShowWinNowValue(scrolls[reel], yPs[line, reel], scale);
                }
            }
        }

        /// <summary>
        /// Endless cycle over the shown lines at 0.8 seconds each: value label at the first reel's
        /// row value, frames colored for 0.2 s, cell values shrunk to zero for 0.4 s, restored for
        /// 0.2 s, then frames hidden. Colors repeat by line index modulo the color table length,
        /// and the loop ends only when stopped from outside.
        /// </summary>
        private IEnumerator ShowWinLinesNumberAni(int[,] yPs, int winLen)
        {
            while (true)
            {
                for (int i = 0; i < winLen; i++)
                {
                    this.m_WinValueText[yPs[i, 0]].gameObject.SetActive(true);
                    // Shows the scaled score from GetLineWinScore, whereas ShowWinLines shows the
                    // line's raw winScore.
                    this.m_WinValueText[yPs[i, 0]].text = WelrovoUtils.CountByDot(this.GetLineWinScore(this._curWinPayLineInfo[i]));
                    Color color = Game17NewDefine.ConfigLineBgColor[i % Game17NewDefine.ConfigLineBgColor.Length];
                    this.ReplayLineWinFit(yPs, i, color);
                    yield return new WaitForSeconds(0.2f);
                    this.ShowLineWinNowValue(yPs, i, Vector2.zero);
                    yield return new WaitForSeconds(0.4f);
                    this.ShowLineWinNowValue(yPs, i, Vector2.one);
                    yield return new WaitForSeconds(0.2f);
                    this.ReplayLineWinFit(yPs, i, this._boxHideCol);
                    this.m_WinValueText[yPs[i, 0]].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Endless cycle started by ResultWin: draws each valid line with its raw winScore on the
        /// label for its first-reel row, sends the multiplier to onSetLianhuaValueEvent for lines
        /// with wilds and a multiplier above 1, and spends 1 second per line (0.7 shown, 0.3
        /// cleared). Like ResultWin it stops at the first invalid line number; if the first line is
        /// invalid the coroutine ends, which keeps the outer while from looping with no yield.
        /// </summary>
        private IEnumerator ShowWinLines()
        {
            int colorIndex = 0;
            while (true)
            {
                colorIndex = 0;
                int lineIndex = 0;
                while (lineIndex < this._curWinPayLineInfo.Length && 0 < this._curWinPayLineInfo[lineIndex].iLineNum && this._curWinPayLineInfo[lineIndex].iLineNum < Game17NewDefine.PayLinePs.Length && lineIndex < Game17NewDefine.MaxLinePerResult)
                {
                    int[] linePs = Game17NewDefine.PayLinePs[this._curWinPayLineInfo[lineIndex].iLineNum];
                    Color color = Game17NewDefine.ConfigLineBgColor[colorIndex];
                    if (this._curWinPayLineInfo[lineIndex] != null && this.m_WinValueText != null && 0 <= linePs[0] && linePs[0] < this.m_WinValueText.Length)
                    {
                        this.m_WinValueText[linePs[0]].gameObject.SetActive(true);
                        this.m_WinValueText[linePs[0]].text = WelrovoUtils.CountByDot(this._curWinPayLineInfo[lineIndex].winScore);
                        this.ShowLineNumValue(this._curWinPayLineInfo[lineIndex], color);
                        if (this._curWinPayLineInfo[lineIndex].WildCnt > 0 && this._curWinPayLineInfo[lineIndex].SelectMultiplier > 1 && this.onSetLianhuaValueEvent != null)
                        {
                            this.onSetLianhuaValueEvent(this._curWinPayLineInfo[lineIndex].SelectMultiplier, 'x');
                        }
                    }
                    yield return new WaitForSeconds(0.7f);
                    this.m_WinValueText[linePs[0]].text = string.Empty;
                    this.HideEveryLine();
                    // The color index wraps to 0 at the end of ConfigLineBgColor and also restarts
                    // at 0 on each full cycle.
                    colorIndex = (++colorIndex >= Game17NewDefine.ConfigLineBgColor.Length) ? 0 : colorIndex;
                    yield return new WaitForSeconds(0.3f);
                    lineIndex++;
                }
                if (lineIndex == 0)
                {
                    yield break;
                }
            }
        }
    }
}
