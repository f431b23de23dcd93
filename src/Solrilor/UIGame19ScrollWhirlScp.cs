/*
 * Runs the three reel scroll views of a slot-style bonus screen and the win presentation that
 * follows a spin. A UIGame19ScrollReal component moves the reels, and its status callbacks drive a
 * per-reel WhirlStatus array. The combined status is the lowest of the three reel statuses. When a
 * third reel reports ScrollEnd, ShowWinAni either returns everything to idle or starts a coroutine
 * that counts up the win, flickers win-type frames and then resets. MyStart/InitData must run
 * before anything else because it creates the tweener lists, the random generator and the scroll
 * start/end values. Results must be stored through SetWinSymbol and GetScrollResult before the
 * reels stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Game18;
using UnityEngine;
using UnityEngine.UI;

namespace Solrilor
{

    internal sealed class UIGame19ScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Scale written back onto each object in the first array returned by GetWinTypeRoot when
        /// win animations are cleared.
        /// </summary>
        [Header("Config")]
        [SerializeField]
        private float m_ItemScale = 1f;

        /// <summary>
        /// Counterpart of m_ItemScale for the second array returned by GetWinTypeRoot.
        /// </summary>
        [SerializeField]
        private float m_ItemScaleV = 1f;

        /// <summary>
        /// DoThingsForWin passes this as the final colour of each flicker, so frames end on it
        /// after every flicker round.
        /// </summary>
        [SerializeField]
        private Color m_ItemFLickShowCol = Color.white;

        /// <summary>
        /// Passed as the first flicker target, so each frame fades to this colour before returning
        /// to the show colour. The default is fully transparent white.
        /// </summary>
        [SerializeField]
        private Color m_ItemFlickHideCol = new Color(1f, 1f, 1f, 0f);

        /// <summary>
        /// Status of reels 0, 1 and 2 in that order. The combined status reads only these three
        /// entries.
        /// </summary>
        private WhirlStatus[] _enCurWhirlStatus = new WhirlStatus[3];

        /// <summary>
        /// End value of the roll tweens in DoScrollDown and DoScrollRoll, as a normalized vertical
        /// scroll position.
        /// </summary>
        public float roll1 = 1.005f;

        /// <summary>
        /// Position snapped to when a roll tween completes, just before the rebound phase starts.
        /// </summary>
        public float down0 = 0.005f;

        /// <summary>
        /// Start value of the rebound tween in DoScrollUpState. It runs from here to the reel's end
        /// value.
        /// </summary>
        public float down1 = 0.005f;

        public float downAxisY = -120f;

        /// <summary>
        /// Base roll duration per reel, indexed by reel number, so it needs one entry for each of
        /// the three reels.
        /// </summary>
        public float[] timeRoll = { 9, 9, 9, };

        /// <summary>
        /// Rebound budget: DoScrollUpState gives the rebound timeRebound minus the time already
        /// passed, and never less than zero.
        /// </summary>
        public float timeRebound = 1.3f;

        public float timeClip = 0.5f;

        /// <summary>
        /// Number of loops a roll is split into. Roll time is divided by it, so it must not be
        /// zero.
        /// </summary>
        public int quanshu = 1;

        /// <summary>
        /// Copies of the three reel positions, refreshed every frame by Update so they can be
        /// watched in the inspector.
        /// </summary>
        public float v1, v2, v3;

        public float raise0;

        /// <summary>
        /// DoScrollDown snaps the reel here before its roll tween takes over the position.
        /// </summary>
        public float raise1;

        /// <summary>
        /// Start value of the second roll tween in DoScrollRoll.
        /// </summary>
        public float roll0;

        /// <summary>
        /// Total time budget of one spin in DoScrollDown. Wait, raise and roll times are all carved
        /// out of it.
        /// </summary>
        public float _eachWhirlTime = 12f;

        public float _eachDelayTime = 0.4f;

        /// <summary>
        /// Raise time subtracted from the remaining budget in DoScrollDown before the roll is
        /// timed.
        /// </summary>
        public float timeRaise;

        /// <summary>
        /// Rebound time DoScrollRoll hands to DoScrollUp, and the threshold DoScrollDown compares
        /// the leftover budget against.
        /// </summary>
        public float timeDown;

        /// <summary>
        /// Raised with the combined status whenever all reels are set together: at spin start, at
        /// settlement and on return to idle.
        /// </summary>
        internal ScrollStatusChangeHandler onScrollStatusChangeEvent = null;

        /// <summary>
        /// Raised by DoBackStateForAllScroll with the stored total win passed as both arguments.
        /// </summary>
        internal ScrollWinHandler onScrollWinEvent = null;

        /// <summary>
        /// Raised by SetPlayEffect2 with the win type as index and the Fire animation. Its bool
        /// result is ignored.
        /// </summary>
        internal PlayScrollAniHandler onPlayScrollAniEvent = null;

        internal SoundHandler onPlaySound = null;

        /// <summary>
        /// Invoked without a null check in DoBackStateForAllScroll, so it must be assigned before
        /// any reset or settlement.
        /// </summary>
        internal SoundHandler onStopSound = null;

        /// <summary>
        /// Raised at the end of DoStopWinTypeAni, after the win-type roots have been scaled back.
        /// </summary>
        internal Action onStopFrameAniEvent = null;

        /// <summary>
        /// Raised from DoThingsForWin only when the stored win type is 1.
        /// </summary>
        internal Action onBigWinAniPlay = null;

        /// <summary>
        /// Raised by DoForceStop, so every reset path also ends a running big-win animation.
        /// </summary>
        internal Action onBigWinAniStop = null;

        /// <summary>
        /// Order matters: the combined status takes the numeric minimum, so a reel in an earlier
        /// state holds the whole set back.
        /// </summary>
        internal enum WhirlStatus
        {
            None = 0, Scrolling, ScrollEnd, Settlement
        }

        internal delegate void ScrollStatusChangeHandler(WhirlStatus status);

        internal delegate void ScrollWinHandler(long curWin, long totalWin);

        /// <summary>
        /// The returned bool is not read by this class.
        /// </summary>
        internal delegate bool PlayScrollAniHandler(int index, UIGame19FrameAnimation.AniType aniType);

        internal delegate void SoundHandler(SuperDragonSoundId sound, bool loop = false);

        #region EditorCol

        [Header("Resource")]
        [SerializeField]
        private Sprite[] m_BothScrollIcon = null;

        #endregion

        /// <summary>
        /// Scale DoStopWinTypeAni restores on every win-type root.
        /// </summary>
        private Vector3 _cubeFilkDefeatSize = Vector3.one;
        /// <summary>
        /// Enlarged scale SetPlayEffect2 applies to the root of the current win type.
        /// </summary>
        private Vector3 _cubeFickPlaySize = new Vector3(1.1f, 1.1f, 1.1f);
        /// <summary>
        /// Duration of each colour step of a flicker. A full flicker is 0.02 + 0.16 delay + 0.02 =
        /// 0.2 s, which fits inside the 0.5 s wait between rounds.
        /// </summary>
        private float _cubeFlickerTime = 0.02f;
        private float _cubeFlickerTimeDelay = 0.16f;
        /// <summary>
        /// Wait between flicker rounds in DoThingsForWin. Each round also subtracts it from the
        /// remaining display time.
        /// </summary>
        private float _cubeFlickerWaiteTime = 0.5f;
        /// <summary>
        /// Number of flicker rounds. With a 0.5 s wait, the rounds take 2.5 s before the remaining
        /// score time is awaited.
        /// </summary>
        private int _cubeFlickerTimes = 5;

        private int[][] _reelSymbolData = new[]
        {
            new [] { 7, 13, 23, 3, },
            new [] { 6, 14, 22, 4, },
            new [] { 8, 15, 20, 2, },
        };

        private Dictionary<int, string[]> _scrollSymbolDic;

        /// <summary>
        /// Used by ChangeMaxFake: a reel whose middle result is 0 ends at 0.15 / (15 + 6) ≈
        /// 0.00714.
        /// </summary>
        private int _reelMaxFakeCount = 15;

        /// <summary>
        /// Ease of the roll tween in DoScrollDown. DoScrollRoll uses Linear instead.
        /// </summary>
        public Ease _reallEase = Ease.InCubic;

        /// <summary>
        /// Seeded in InitData from the first four bytes of a new GUID. Both InitData and
        /// GetFakeSymbols draw from it.
        /// </summary>
        private System.Random _rdmNum;
        [Header("Scroll")]
        [SerializeField]
        private ScrollRect[] m_Scroll = new ScrollRect[3];
        
        [SerializeField]
        private ScrollRect[] m_ScrollV = new ScrollRect[3];
        /// <summary>
        /// Result grid forwarded to m_NewAniForScroll2. ShowWinAni does nothing while it is null.
        /// </summary>
        private int[][] _curWinSymbol = null;
        /// <summary>
        /// A null or empty array means the spin has no win, and settlement returns straight to
        /// idle.
        /// </summary>
        private int[] _curWinPayLineInfo = null;
        /// <summary>
        /// 当局总赢分
        /// </summary>
        private long _lCurTotalWin = 0;
        /// <summary>
        /// Value 1 selects the big-win sound and event. It also indexes m_WinTypeRoot and
        /// m_WinTypeRootV.
        /// </summary>
        private int _iCurWinType = 0;
        /// <summary>
        /// 滚动条初始值
        /// </summary>
        public float[] _scrollStartValue = null;
        /// <summary>
        /// 滚动条结束值
        /// </summary>
        public float[] _scrollEndValue = null;
        /// <summary>
        /// Holds the score and flicker tweens of the win sequence so DoForceStop can kill them and
        /// clear the list.
        /// </summary>
        private List<Tweener> _curTweenerList = null;
        /// <summary>
        /// One list per reel, created in InitData. Each tween removes itself on completion, and
        /// DoStop/DoForceStop kill what remains.
        /// </summary>
        private List<Tweener>[] _tweenerForScrollLst = null;
        /// <summary>
        /// Running win sequence. ShowWinAni and DoForceStop stop it before a new one starts or on
        /// reset.
        /// </summary>
        private Coroutine _doThingsForWinCor = null;
        /// <summary>
        /// Delay before DoThingsForScroll asks the root to hold the first reel that is still
        /// scrolling.
        /// </summary>
        private float _eachScrollStopClipTime = 3f;
        [Header("New Scroll Listener")]
        [SerializeField]
        private UIGame19SpecialAniForScroll m_NewAniForScroll = null;
        
        /// <summary>
        /// Performs the actual reel motion and reports status changes. DoStartScroll2, DoStop and
        /// the win code use it without a null check.
        /// </summary>
        [SerializeField]
        private UIGame19ScrollReal m_NewAniForScroll2 = null;

        private int _iWindCount = 0;
        /// <summary>
        /// Reels counted as stopped in the current spin. At 2 the looping start sound is stopped,
        /// and at 3 or more settlement begins.
        /// </summary>
        public int _curStopScrollCount = 0;
        /// <summary>
        /// Auto-stop coroutine. DoStop stops any previous one and starts a fresh one, and
        /// DoForceStop stops it.
        /// </summary>
        private Coroutine _autoStopCor = null;
        [Header("Win Ani")]
        [SerializeField]
        private GameObject m_WinRoot = null;
        [SerializeField]
        private UIGame18ImageNumberText m_WinText = null;
        [SerializeField]
        private Button m_WinSkipButton = null;

        [SerializeField]
        private GameObject m_WinRootV = null;
        [SerializeField]
        private UIGame18ImageNumberText m_WinTextV = null;
        [SerializeField]
        private Button m_WinSkipButtonV = null;
        /// <summary>
        /// Indexed by win type, so entry n must be the root for win type n.
        /// </summary>
        [Tooltip("Index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private GameObject[] m_WinTypeRoot = null;

        [SerializeField]
        private GameObject[] m_WinTypeRootV = null;

        private string _whrilingStatusText = "Playing 243 ways with a bet multiplier of {0}...";
        private string _whrilingOverText = "Game Over";
        private string _whrilingLuckText = "Good Luck";
        /// <summary>
        /// Format string with three placeholders, used by ShowSymbolWinText when a third count is
        /// given.
        /// </summary>
        private string _whrilingSymbolThreeText = "Symbol_Win Pays {0} x {1} x {2}";
        private string _whrilingSymbolTwoText = "Symbol_Win Pays {0} x {1}";
        private string _whrilingSpinText = "Free Spin Pays {0}";
        private string _whrilingStartText = "PRESS BUTTON TO START THE BONUS!";

        /// <summary>
        /// Stores the result grid and forwards it to the reel animator. A non-null grid is what
        /// lets ShowWinAni run after the third reel stops.
        /// </summary>
        internal void SetWinSymbol(int[][] winSymbol)
        {
            _curWinSymbol = winSymbol;
            if (null != m_NewAniForScroll2)
            {
                m_NewAniForScroll2.SetWinAni(_curWinSymbol);
            }
        }

        /// <summary>
        /// Pass-through to AddIfNotEnough.
        /// </summary>
        private UIGame19ScrollWhirlItem[] AddIfNotEnough2(UIGame19ScrollWhirlItem[] items, int count)
        {
            return AddIfNotEnough(items, count);
        }

        /// <summary>
        /// Stops every sound the spin and win can play, then kills per-reel tweens, the auto-stop
        /// and win coroutines, and the win tweens. It ends with the big-win and win-type
        /// animations. InitData must have run first, since _curTweenerList is used without a null
        /// check.
        /// </summary>
        internal void DoForceStop()
        {
            if (null != onStopSound)
            {
                onStopSound(SuperDragonSoundId.SUPERDRAGON_REELSTART);
                onStopSound(SuperDragonSoundId.SUPERDRAGON_REELSTOP);
                onStopSound(SuperDragonSoundId.SUPERDRAGON_WIN);
                onStopSound(SuperDragonSoundId.SUPERDRAGON_WINBIG);
                onStopSound(SuperDragonSoundId.SUPERDRAGON_COINFLY);
            }
            if (null != _tweenerForScrollLst)
            {
                for (int i = 0; i < _tweenerForScrollLst.Length; i++)
                {
                    // Per-reel lists are null until InitData, hence the guard. Each remaining
                    // tweener is killed.
                    _tweenerForScrollLst[i].ForEach(_KillScrollTweener);
                }
            }
            if (null != _autoStopCor)
            {
                StopCoroutine(_autoStopCor);
            }
            if (null != _doThingsForWinCor)
            {
                StopCoroutine(_doThingsForWinCor);
            }
            _curTweenerList.ForEach(_KillCurTweener);
            _curTweenerList.Clear();
            if (null != onBigWinAniStop)
            {
                onBigWinAniStop();
            }
            // Kills only DOTween tweens whose id equals this GameObject's name.
            DOTween.Kill(gameObject.name);
            DoStopWinTypeAni();
        }

        /// <summary>
        /// Resets the reel to its start value and assigns up to three sprites to the first three
        /// items under its content. Errors, such as fewer than three items or a bad index, are
        /// logged instead of thrown.
        /// </summary>
        private void SetScrollSprite(int index, ScrollRect scroll, Sprite first = null, Sprite second = null, Sprite third = null, bool force = false)
        {
            int tempIndex = 0;
            try
            {
                UIGame19ScrollWhirlItem[] temp = scroll.content.GetComponentsInChildren<UIGame19ScrollWhirlItem>();
                scroll.verticalNormalizedPosition = _scrollStartValue[index];
                temp[0].sprite = first;
                temp[1].sprite = second;
                temp[2].sprite = third;
            }
            catch (Exception ex)
            {
                Debug.Log(GameDefine.ColorText(4, ex.Message + " " + tempIndex + " " + scroll.name));
            }
        }

        /// <summary>
        /// Returns an array of at least count items. Missing slots are filled with copies of the
        /// first item under the same parent. For example, 3 items and count 5 give clones in slots
        /// 3 and 4, while count 3 or less returns the input unchanged. Growing needs at least one
        /// existing item to copy.
        /// </summary>
        private UIGame19ScrollWhirlItem[] AddIfNotEnough(UIGame19ScrollWhirlItem[] items, int count)
        {
            if (count > items.Length)
            {
                UIGame19ScrollWhirlItem[] tempUIGameItem = new UIGame19ScrollWhirlItem[count];

                items.CopyTo(tempUIGameItem, 0);
                for (int i = items.Length; i < count; i++)
                {
                    GameObject root = tempUIGameItem[0].gameObject;
                    GameObject iTemp = Instantiate(root, root.transform.parent);
                    iTemp.transform.localScale = Vector3.one;
                    iTemp.transform.rotation = Quaternion.Euler(Vector3.zero);
                    // Each clone is placed at sibling position 4, or last if the parent has fewer
                    // children.
                    iTemp.transform.SetSiblingIndex(4);
                    tempUIGameItem[i] = iTemp.GetComponent<UIGame19ScrollWhirlItem>();
                }
                // Returns a shallow copy of the grown array, so callers hold a new array object.
                items = tempUIGameItem.Clone() as UIGame19ScrollWhirlItem[];
            }
            return items;
        }

        /// <summary>
        /// 滚动条转动
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="scroll">滚动条</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="passTime">运行了的时间</param>
        /// <param name="callback">回调处理</param>
        private void DoScrollDown(int index, ScrollRect scroll, float startTime, float passTime, TweenCallback callback = null)
        {
            _enCurWhirlStatus[index] = WhirlStatus.Scrolling;
            float tempUsedTime = startTime - passTime;
            float tempAddTime = passTime;
            float tempWaitTime = 0f;
            // Once the elapsed time reaches the budget, there is no wait left and the full budget
            // counts as used.
            if (tempUsedTime >= _eachWhirlTime)
            {
                tempWaitTime = 0f;
            }
            else
            {
                tempWaitTime = _eachWhirlTime - tempUsedTime;
            }
            float tempLeftTime = _eachWhirlTime - tempWaitTime;
            float tempDownTime = tempLeftTime > timeRaise ? 0f : timeRaise - tempLeftTime;
            tempLeftTime = tempLeftTime - timeRaise;
            float tempRollTime = timeRoll[index] + tempAddTime;
            float tempEachTime = tempRollTime / quanshu;
            tempDownTime = tempLeftTime > tempRollTime ? 0f : tempRollTime - tempLeftTime;
            // Loops are capped at quanshu. Zero loops also set the loop duration to 0, so the roll
            // ends at once.
            int tempLoops = Mathf.CeilToInt(tempDownTime / tempEachTime);
            tempLoops = tempLoops > quanshu ? quanshu : tempLoops;
            tempEachTime = tempLoops <= 0 ? 0f : tempEachTime;
            scroll.verticalNormalizedPosition = raise1;
            float tempStartValue = _scrollStartValue[index];
            Tweener tempTweener = null;
            // Starts from the reel's last end value, so the raise1 snap above only shows until the
            // first tween update.
            tempTweener = DOTween.To((float x) => scroll.verticalNormalizedPosition = x, tempStartValue, roll1, tempEachTime)
                .SetEase(_reallEase)
                .SetLoops(tempLoops)
                .OnComplete(() =>
                {
                    // Removes itself from the reel's list so later kills only touch tweens that
                    // are still running.
                    if (_tweenerForScrollLst[index].Contains(tempTweener))
                    {
                        _tweenerForScrollLst[index].Remove(tempTweener);
                    }
                    tempLeftTime = tempLeftTime - tempRollTime;
                    // A negative result here makes DoScrollUpState skip stopping the reel-start
                    // sound.
                    tempDownTime = tempLeftTime > timeDown ? 0f : timeDown - tempWaitTime;
                    tempLeftTime = tempLeftTime <= 0f ? 0f : tempLeftTime;
                    scroll.verticalNormalizedPosition = down0;
                    SetScrollStopEffect(index);
                    DoScrollUp(index, scroll, tempDownTime, tempLeftTime, callback);
                });
            _tweenerForScrollLst[index].Add(tempTweener);
        }

        internal void NowStatus()
        {
        }

        /// <summary>
        /// Full reset followed by a return to idle.
        /// </summary>
        private void DoLose()
        {
            SetScrollbarToReset();
            DoBackStateForAllScroll();
        }

        
        /// <summary>
        /// Stores the payline info, total win and win type that settlement reads. This does the
        /// same as GetScrollResult.
        /// </summary>
        internal void TotalHis(int[] payLineInfo, long totalWin, int winType)
        {
            _curWinPayLineInfo = payLineInfo;
            _lCurTotalWin = totalWin;
            _iCurWinType = winType;
        }

        private void ChangeMaxFake2(int[][] result)
        {
            ChangeMaxFake(result);
        }

        /// <summary>
        /// After the stop delay, asks the root to hold only the first reel, in index order, that is
        /// still Scrolling, then clears its own handle.
        /// </summary>
        private IEnumerator DoThingsForScroll()
        {
            yield return new WaitForSeconds(_eachScrollStopClipTime);
            for (int i = 0; i < 3; i++)
            {
                if (_enCurWhirlStatus[i] == WhirlStatus.Scrolling)
                {
                    UIGame19Root.Instance.RequestHoldReel(i, false);
                    break;
                }
            }
            _autoStopCor = null;
        }

        /// <summary>
        /// 获取滚动次数
        /// </summary>
        /// <returns>滚动次数</returns>
        private int getRoolTime()
        {
            int temp = _reelMaxFakeCount;
            return temp;
        }

        /// <summary>
        /// 自动停止线程
        /// </summary>
        /// <returns></returns>
        private IEnumerator DoThingsForAutoStop()
        {
            return DoThingsForScroll();
        }

        private void OnEnable()
        {
        }
        
        /// <summary>
        /// 事件 动画发生变化
        /// </summary>
        /// <param name="index"></param>
        /// <param name="status"></param>
        private void OnScrollStatusChange(int index, UIGame19ScrollReal.ReelStatus status)
        {
            switch (status)
            {
                case UIGame19ScrollReal.ReelStatus.Default:
                    break;
                case UIGame19ScrollReal.ReelStatus.StartAccelerate:
                    break;
                case UIGame19ScrollReal.ReelStatus.FullSpeed:
                    break;
                case UIGame19ScrollReal.ReelStatus.StartSlowdown:
                    if (null != onPlaySound)
                        onPlaySound(SuperDragonSoundId.SUPERDRAGON_REELSTOP);
                    if (_curStopScrollCount >= 2)
                    {
                        if (null != onStopSound)
                            onStopSound(SuperDragonSoundId.SUPERDRAGON_REELSTART);
                    }
                    break;
                case UIGame19ScrollReal.ReelStatus.ScrollEnd:
                    _enCurWhirlStatus[index] = WhirlStatus.ScrollEnd;
                    ++_curStopScrollCount;
                    if (_curStopScrollCount >= 3)
                    {
                        ShowWinAni();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 实际的滚动条状态
        /// </summary>
        internal WhirlStatus _enCurScrllStatus
        {
            get
            {
                return (WhirlStatus)Mathf.Min((int)_enCurWhirlStatus[0],
                    (int)_enCurWhirlStatus[1],
                    (int)_enCurWhirlStatus[2]
                    );
            }
        }

        private void DoProcessingBeforeScrolling()
        {
        }

        /// <summary>
        /// Static helper usable as a ForEach action over tweener lists.
        /// </summary>
        private static void _Kill(Tweener ruv)
        {
            ruv.Kill();
        }

        /// <param name="index">索引</param>
        /// <param name="scroll">滚动条</param>
        /// <param name="downTime">时间缓冲</param>
        /// <param name="passTime">加速时间</param>
        /// <param name="callback">回调处理</param>
        private void DoScrollUp(int index, ScrollRect scroll, float downTime, float passTime, TweenCallback callback = null)
        {
            DoScrollUpState(index, scroll, downTime, passTime, callback);
        }


        /// <summary>
        /// Returns the machine to idle. It stops both reel sounds, marks every reel None, reports
        /// None, and reports the stored total win as both the current and total amounts.
        /// </summary>
        private void DoBackStateForAllScroll()
        {
            onStopSound(SuperDragonSoundId.SUPERDRAGON_REELSTART);
            onStopSound(SuperDragonSoundId.SUPERDRAGON_REELSTOP);
            ResetWinAni();
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }

            if (null != onScrollStatusChangeEvent)
            {
                onScrollStatusChangeEvent(_enCurScrllStatus);
            }
            if (null != onScrollWinEvent)
            {
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
            }
        }

        /// <summary>
        /// Stops the given reels. Indexes must be 0 to 2, and a null array does nothing. Scrolling
        /// reels have their tweens killed and are handed to the animator to stop, while others
        /// count as already stopped. The count is reset first, so an empty call leaves it at 0 and
        /// only restarts the auto-stop timer.
        /// </summary>
        internal void DoStop(params int[] scrollIndex)
        {
            if (null == scrollIndex)
            {
                return;
            }
            if (null != _autoStopCor)
            {
                StopCoroutine(_autoStopCor);
            }
            _curStopScrollCount = 0;
            int tempIndex = -1;
            for (int i = 0; i < scrollIndex.Length; i++)
            {
                tempIndex = scrollIndex[i];
                if (_enCurWhirlStatus[tempIndex] == WhirlStatus.Scrolling)
                {
                    _tweenerForScrollLst[tempIndex].ForEach(_KillStopTweener);
                    m_NewAniForScroll2.DoStop(tempIndex);
                }
                else
                {
                    ++_curStopScrollCount;
                }
            }
            _autoStopCor = StartCoroutine(DoThingsForScroll());
        }

        /// <summary>
        /// Returns the fake item count, 15 by default.
        /// </summary>
        private int GetRoolTimes2()
        {
            int temp = _reelMaxFakeCount;
            return temp;
        }

        internal void DoForceStop2()
        {
            DoForceStop();
        }

        /// <summary>
        /// Sets the reel's normalized position with x fixed at 0 and y set to value. The index must
        /// be 0 to 2.
        /// </summary>
        internal void SetScrollPosition(int index, float value)
        {
            m_Scroll[index].normalizedPosition = new Vector2(0f, value);
        }

        /// <summary>
        /// 单个闪烁框架
        /// </summary>
        /// <param name="img"></param>
        /// <param name="showCol"></param>
        /// <param name="hideCol"></param>
        /// <returns></returns>
        private Tweener DoFlicker2(Image img, Color showCol, Color hideCol)
        {
            Tweener tempRst = null;
            if (null != img)
            {
                tempRst = img.DOColor(showCol, _cubeFlickerTime).OnComplete(() =>
                {
                    img.DOColor(hideCol, _cubeFlickerTime).OnComplete(() =>
                    {
                        img.color = hideCol;
                    }).SetDelay(_cubeFlickerTimeDelay);
                });
            }
            return tempRst;
        }

        private void SetScrollStopEffect(int index)
        {
        }

        /// <summary>
        /// Settlement entry, called once three reels have stopped. Without a result grid it does
        /// nothing. Otherwise every reel goes to Settlement and the status is reported. No payline
        /// data returns to idle, and any payline data restarts the win sequence.
        /// </summary>
        private void ShowWinAni()
        {
            if (null != _curWinSymbol)
            {
                for (int i = 0; i < _enCurWhirlStatus.Length; i++)
                {
                    _enCurWhirlStatus[i] = WhirlStatus.Settlement;
                }
                if (null != onScrollStatusChangeEvent)
                {
                    onScrollStatusChangeEvent(_enCurScrllStatus);
                }
                if (null == _curWinPayLineInfo || _curWinPayLineInfo.Length == 0)
                {
                    DoBackStateForAllScroll();
                }
                else
                {
                    if (null != _doThingsForWinCor)
                    {
                        StopCoroutine(_doThingsForWinCor);
                    }
                    _doThingsForWinCor = StartCoroutine(DoThingsForWin());
                }
            }
        }

        /// <summary>
        /// Mirrors the three reel positions into v1 to v3 every frame.
        /// </summary>
        private void Update()
        {
            v1 = m_Scroll[0].verticalNormalizedPosition;
            v2 = m_Scroll[1].verticalNormalizedPosition;
            v3 = m_Scroll[2].verticalNormalizedPosition;
        }

        private void OnScrollStatusChange2(int index, UIGame19ScrollReal.ReelStatus status)
        {
            OnScrollStatusChange(index, status);
        }

        /// <summary>
        /// Two-stage roll. The first tween's duration is multiplied by 0, so it always completes at
        /// once and marks the reel ScrollEnd. The second tween runs from roll0 to roll1 for the
        /// smaller of one loop time and addTime. For example, timeRoll 9, addTime 2 and quanshu 1
        /// give 11 s per loop, cut to 2 s. The rebound is then given passTime timeDown +
        /// timeRebound, which with defaults yields a zero-length rebound.
        /// </summary>
        private void DoScrollRoll(int index, ScrollRect scroll, float addTime, TweenCallback callback = null)
        {
            float tempEachTime = (timeRoll[index] + addTime) / quanshu;
            float tempStartValue = 0.2f;
            float tempRollTime = (1f - tempStartValue) * tempEachTime * 0f;
            Tweener tempTweener = null;
            tempTweener = DOTween.To((float x) => scroll.verticalNormalizedPosition = x, tempStartValue, roll1, tempRollTime)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    _enCurWhirlStatus[index] = WhirlStatus.ScrollEnd;
                    if (_tweenerForScrollLst[index].Contains(tempTweener))
                    {
                        _tweenerForScrollLst[index].Remove(tempTweener);
                    }
                    tempTweener = null;
                    float tempDownTime = addTime - tempRollTime;
                    tempDownTime = tempDownTime <= 0f ? 0f : tempDownTime;
                    int tempLoops = 1;
                    if (tempDownTime < tempEachTime)
                    {
                        tempEachTime = tempDownTime;
                    }
                    Tweener tempRollTweener = null;
                    tempRollTweener = DOTween.To((float x) => scroll.verticalNormalizedPosition = x, roll0, roll1, tempEachTime)
                        .SetEase(Ease.Linear)
                        .SetLoops(tempLoops)
                        .OnComplete(() =>
                        {
                            if (_tweenerForScrollLst[index].Contains(tempRollTweener))
                            {
                                _tweenerForScrollLst[index].Remove(tempRollTweener);
                            }
                            tempRollTweener = null;
                            scroll.verticalNormalizedPosition = down0;
                            SetScrollStopEffect(index);
                            tempDownTime = timeDown;
                            DoScrollUp(index, scroll, tempDownTime, timeDown + timeRebound, callback);
                        });
                    _tweenerForScrollLst[index].Add(tempRollTweener);
                });
            _tweenerForScrollLst[index].Add(tempTweener);
        }

        /// <summary>
        /// Returns each reel to its start value, hides both win panels, and restores the scale of
        /// win-type objects from the reel animator. Every entry in those arrays must be non-null.
        /// </summary>
        private void DoStopWinAniForAllScroll()
        {
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                if (null != m_Scroll[i])
                {
                    m_Scroll[i].verticalNormalizedPosition = _scrollStartValue[i];
                }
            }
            ResetWinAni();
            if (null != m_WinRoot)
            {
                m_WinRoot.gameObject.SetActive(false);
            }
            if (null != m_WinRootV)
            {
                m_WinRootV.gameObject.SetActive(false);
            }

            GameObject[][] tempWinTypeRt = m_NewAniForScroll2.GetWinTypeRoot();
            if (null != tempWinTypeRt)
            {
                if (null != tempWinTypeRt[0])
                {
                    for (int i = 0; i < tempWinTypeRt[0].Length; i++)
                    {
                        tempWinTypeRt[0][i].transform.localScale = Vector3.one * m_ItemScale;
                    }
                }
                if (null != tempWinTypeRt[1])
                {
                    for (int i = 0; i < tempWinTypeRt[1].Length; i++)
                    {
                        tempWinTypeRt[1][i].transform.localScale = Vector3.one * m_ItemScaleV;
                    }
                }
            }
        }

        /// <summary>
        /// Same reset as SetScrollStartScrollbarState.
        /// </summary>
        private void SetScrollStartScrollbarState2(int index)
        {
            m_Scroll[index].verticalNormalizedPosition = _scrollStartValue[index];
        }

        /// <summary>
        /// Does the same as SetWinSymbol: stores the grid and forwards it to the reel animator.
        /// </summary>
        internal void SetPlayerScrollResult(int[][] winSymbol)
        {
            _curWinSymbol = winSymbol;
            if (null != m_NewAniForScroll2)
            {
                m_NewAniForScroll2.SetWinAni(_curWinSymbol);
            }
        }

        /// <summary>
        ///  开始滚动2
        /// </summary>
        /// <param name="lastCredit"></param>
        internal void DoStartScroll2(long lastCredit)
        {
            long nowCredit = UIGame19Root.Instance.LastServerTimestamp;
            float changeValue = nowCredit - lastCredit;

            if (null != onPlaySound)
                onPlaySound(SuperDragonSoundId.SUPERDRAGON_REELSTART, true);

            DoDefultWinAni();
            _iWindCount = 0;
            m_NewAniForScroll2.DoBegin(changeValue);
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.Scrolling;
            }
            _curStopScrollCount = 0;
            if (null != onScrollStatusChangeEvent)
            {
                onScrollStatusChangeEvent(_enCurScrllStatus);
            }
        }

        private void DoWindDanceCoroutineCallback1()
        {
        }

        /// <summary>
        /// Enlarges the root of the given win type in both layouts and moves it to the last
        /// sibling. Setting the sibling index to childCount clamps to the end, so it draws on top.
        /// It then requests the Fire frame animation for that win type.
        /// </summary>
        private void SetPlayEffect2(int winType)
        {
            int tempIndex = 0;
            if (null != m_WinTypeRoot && m_WinTypeRoot.Length > winType && null != m_WinTypeRoot[winType])
            {
                m_WinTypeRoot[winType].transform.localScale = _cubeFickPlaySize;
                tempIndex = m_WinTypeRoot[winType].transform.parent.childCount;
                m_WinTypeRoot[winType].transform.SetSiblingIndex(tempIndex);
            }
            if (null != m_WinTypeRootV && m_WinTypeRootV.Length > winType && null != m_WinTypeRootV[winType])
            {
                m_WinTypeRootV[winType].transform.localScale = _cubeFickPlaySize;
                tempIndex = m_WinTypeRootV[winType].transform.parent.childCount;
                m_WinTypeRootV[winType].transform.SetSiblingIndex(tempIndex);
            }

            if (null != onPlayScrollAniEvent)
            {
                onPlayScrollAniEvent(winType, UIGame19FrameAnimation.AniType.Fire);
            }
        }

        private void SetScrollStartScrollbarState(int index)
        {
            m_Scroll[index].verticalNormalizedPosition = _scrollStartValue[index];
        }

        /// <summary>
        /// Kills everything running first, then restores reel positions and hides the win visuals.
        /// Running it the other way round could let a running tween move the reels again.
        /// </summary>
        internal void SetScrollbarToReset()
        {
            DoForceStop();
            DoStopWinAniForAllScroll();
        }
        
        /// <summary>
        /// Counts children from the end: index 0 scales the last child's first child. For example,
        /// with 5 children, index 1 targets child 3. An index at or beyond the child count is
        /// ignored.
        /// </summary>
        private void DoChildrenCubicOfTheScrollOn(ScrollRect scroll, int index, Vector2 scale)        //更改内容的样式
        {
            if (scroll == null || index >= scroll.content.childCount)
            {
                return;
            }
            int count = scroll.content.childCount - index - 1;
            scroll.content.GetChild(count).GetChild(0).localScale = scale;
        }

        internal void GetSettleprocess1()
        {
        }

        /// <summary>
        /// Always returns an empty string, whatever value is passed.
        /// </summary>
        internal string Time(string value)
        {
            string str = string.Empty;
            return str;
        }

        internal void ResetWinAni()
        {
        }

        /// <summary>
        /// Counts from the last three items: for example, with 8 items, itemIndex 0 hits item 5 and
        /// itemIndex 2 hits item 7. Errors are logged, not thrown.
        /// </summary>
        private void ScrollTimeOut(int index, int itemIndex)
        {
            try
            {
                ScrollRect tempScroll = m_Scroll[index];
                UIGame19ScrollWhirlItem[] temp = tempScroll.content.GetComponentsInChildren<UIGame19ScrollWhirlItem>();
                temp[temp.Length - 3 + itemIndex].LuckRainbow();
            }
            catch (Exception ex)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + ex.Message);
            }
        }

        /// <summary>
        /// Static kill helper used by DoForceStop on each reel's tween list.
        /// </summary>
        private static void _KillScrollTweener(Tweener tweener)
        {
            tweener.Kill();
        }

        internal void ChiBang()
        {
        }

        private void SetScrollStopEffect2(int index)
        {
        }

        /// <summary>
        /// 获取当前滚动条状态
        /// </summary>
        internal WhirlStatus ScrollStatus
        {
            get
            {
                return (WhirlStatus)Mathf.Min((int)_enCurWhirlStatus[0],
                (int)_enCurWhirlStatus[1],
                (int)_enCurWhirlStatus[2]
                );
            }
        }

        /// <summary>
        /// Must run before any spin. It resets statuses and creates the per-reel lists, the seeded
        /// generator and the start/end arrays. It also hooks the animator and both skip buttons.
        /// </summary>
        internal void InitData()
        {
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }
            _tweenerForScrollLst = new List<Tweener>[] { new List<Tweener>(), new List<Tweener>(), new List<Tweener>() };
            int rdmSeed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(rdmSeed);
            _scrollStartValue = new float[3];
            _scrollEndValue = new float[3] { 1f, 1f, 1f };
            _scrollSymbolDic = new Dictionary<int, string[]>();
            _curTweenerList = new List<Tweener>();

            int[][] tempResult = new int[][] { new int[3], new int[3], new int[3], };

            for(int i =0; i < 3; i++)
            {
                for(int j = 0; j < 3; j++)
                {
                    // Next(1, 4) yields 1 to 3 and never 0, so ChangeMaxFake below sets every end
                    // value to 0 and all reels start at position 0.
                    tempResult[i][j] = _rdmNum.Next(1, 4);
                }
            }

            if (null != m_NewAniForScroll2)
            {
                m_NewAniForScroll2.MyStart();
                m_NewAniForScroll2.onStatusChange += OnScrollStatusChange;
            }
            ChangeMaxFake(tempResult);
            // Start values copy the end values, so the first spin begins where the reels are shown
            // at rest.
            _scrollStartValue = _scrollEndValue.Clone() as float[];
            SetScrollStartScrollbarState(0);
            SetScrollStartScrollbarState(1);
            SetScrollStartScrollbarState(2);
            if (null != m_WinRoot)
            {
                m_WinRoot.gameObject.SetActive(false);
            }
            if (null != m_WinRootV)
            {
                m_WinRootV.gameObject.SetActive(false);
            }
            if (null != m_WinSkipButton)
            {
                // Both skip buttons run the same full reset. Each InitData call adds another
                // listener.
                m_WinSkipButton.onClick.AddListener(ClickForDoResult);
            }
            if (null != m_WinSkipButtonV)
            {
                m_WinSkipButtonV.onClick.AddListener(ClickForDoResult);
            }
        }

        /// <summary>
        /// Undoes InitData's subscriptions and clears the two status/win events. The sound and
        /// animation delegates stay assigned.
        /// </summary>
        private void DeInitData()
        {
            if (null != m_NewAniForScroll2)
            {
                m_NewAniForScroll2.onStatusChange -= OnScrollStatusChange;
            }
            if (null != m_WinSkipButton)
            {
                m_WinSkipButton.onClick.RemoveAllListeners();
            }
            if (null != m_WinSkipButtonV)
            {
                m_WinSkipButtonV.onClick.RemoveAllListeners();
            }
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Stores the payline info, total win and win type that settlement reads.
        /// </summary>
        internal void GetScrollResult(int[] payLineInfo, long totalWin, int winType)
        {
            _curWinPayLineInfo = payLineInfo;
            _lCurTotalWin = totalWin;
            _iCurWinType = winType;
        }

        private void DoProcessingBeforeScrolling2()
        {
        }

        /// <summary>
        /// 滚动条回弹停止
        /// </summary>
        /// <param name="index"></param>
        /// <param name="scroll"></param>
        /// <param name="downTime"></param>
        /// <param name="passTime"></param>
        /// <param name="callback"></param>
        private void DoScrollUpState(int index, ScrollRect scroll, float downTime, float passTime, TweenCallback callback = null)
        {
            if (null != onPlaySound)
                onPlaySound(SuperDragonSoundId.SUPERDRAGON_REELSTOP);
            if (_curStopScrollCount >= 2)
            {
                if (downTime < 0f)
                {

                }
                else if (null != onStopSound)
                    onStopSound(SuperDragonSoundId.SUPERDRAGON_REELSTART);
            }

            _enCurWhirlStatus[index] = WhirlStatus.ScrollEnd;
            scroll.verticalNormalizedPosition = down0;
            float tempCurValue = scroll.content.anchoredPosition.y;
            float tempEndValue = tempCurValue + downAxisY;
            downTime = passTime < timeRebound ? timeRebound - passTime : 0f;
            downTime = passTime <= 0f ? 0f : downTime;
            scroll.verticalNormalizedPosition = down1;
            Tweener tempTweener = null;
            tempTweener = DOTween.To((float x) => scroll.verticalNormalizedPosition = x, down1, _scrollEndValue[index], downTime)
                .SetLoops(1)
                .SetEase(Ease.OutCubic)
                .OnComplete(() =>
                {
                    scroll.verticalNormalizedPosition = _scrollEndValue[index];
                    // Carrying the end value into the start value lets the next DoScrollDown roll
                    // from where this reel came to rest.
                    _scrollStartValue[index] = _scrollEndValue[index];
                    SetScrollStopEffect(index);
                    if (_tweenerForScrollLst[index].Contains(tempTweener))
                    {
                        _tweenerForScrollLst[index].Remove(tempTweener);
                    }
                    ++_curStopScrollCount;
                    if (_curStopScrollCount >= 3)
                    {
                        ShowWinAni();
                    }
                    if (null != callback)
                    {
                        callback();
                    }
                });
            _tweenerForScrollLst[index].Add(tempTweener);
        }

        /// <summary>
        /// Same full reset as the skip buttons.
        /// </summary>
        internal void RestRuleAniOut()
        {
            ClickForDoResult();
        }

        /// <summary>
        /// Mirrors DeInitData so handlers do not outlive this object.
        /// </summary>
        void OnDestroy()
        {
            if (null != m_NewAniForScroll2)
            {
                m_NewAniForScroll2.onStatusChange -= OnScrollStatusChange;
            }
            if (null != m_WinSkipButton)
            {
                m_WinSkipButton.onClick.RemoveAllListeners();
            }
            if (null != m_WinSkipButtonV)
            {
                m_WinSkipButtonV.onClick.RemoveAllListeners();
            }
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Same per-frame mirroring as Update, for callers outside the frame loop.
        /// </summary>
        private void UpdateScrollValue()
        {
            v1 = m_Scroll[0].verticalNormalizedPosition;
            v2 = m_Scroll[1].verticalNormalizedPosition;
            v3 = m_Scroll[2].verticalNormalizedPosition;
        }

        /// <summary>
        /// Win timeline. After 0.5 s it plays the big-win or normal sound, shows both panels, and
        /// counts the score up from 0 to the total divided by the root's RoomType. It then runs
        /// five flicker rounds 0.5 s apart and waits out whatever score time remains. For example,
        /// a 4 s score tween leaves 4 − 2.5 = 1.5 s. It returns to idle, waits one more score
        /// duration, then clears the text and hides the panels and win-type highlight.
        /// </summary>
        private IEnumerator DoThingsForWin()
        {
            yield return new WaitForSeconds(0.5f);
            if (_iCurWinType == 1)
            {
                if (null != onBigWinAniPlay)
                {
                    onBigWinAniPlay();
                }
                if (null != onPlaySound)
                {
                    onPlaySound(SuperDragonSoundId.SUPERDRAGON_WINBIG);
                }
            }
            else if (null != onPlaySound)
            {
                onPlaySound(SuperDragonSoundId.SUPERDRAGON_WIN);
            }
            if (null != m_WinRoot)
            {
                m_WinRoot.SetActive(true);
            }
            if (null != m_WinRootV)
            {
                m_WinRootV.SetActive(true);
            }
            if (null != m_WinText)
            {
                m_WinText.text = "0";
            }
            if (null != m_WinTextV)
            {
                m_WinTextV.text = "0";
            }
            float tempLeftTime = 0f;
            if (null != m_WinText)
            {
                // Integer division of the long total by RoomType, then converted to display form
                // by ScoreTool.
                long tempShowWin = ScoreTool.GetShowScore(_lCurTotalWin / UIGame19Root.Instance.RoomType);
                _curTweenerList.Add(ScoreTool.DoScoreTween(m_WinText, 0L, tempShowWin, ScoreTool.ScoreTweenTime));
                // The second text is only tweened when the first text exists, because it sits
                // inside that check.
                if (null != m_WinTextV)
                {
                    _curTweenerList.Add(ScoreTool.DoScoreTween(m_WinTextV, 0L, tempShowWin, ScoreTool.ScoreTweenTime));
                }
                tempLeftTime = tempLeftTime + ScoreTool.ScoreTweenTime;
            }
            GameObject[][] tempWinTypeRt = m_NewAniForScroll2.GetWinTypeRoot();
            SetPlayEffect2(_iCurWinType);
            for (int i = 0; i < _cubeFlickerTimes; i++)
            {
                if (null != tempWinTypeRt)
                {
                    if (null != tempWinTypeRt[0])
                    {
                        for (int j = 0; j < tempWinTypeRt[0].Length; j++)
                        {
                            // Hide colour goes first, so each frame fades out and comes back to
                            // the show colour.
                            _curTweenerList.Add(DoFlicker(tempWinTypeRt[0][j], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }
                    if (null != tempWinTypeRt[1])
                    {
                        for (int j = 0; j < tempWinTypeRt[1].Length; j++)
                        {
                            _curTweenerList.Add(DoFlicker(tempWinTypeRt[1][j], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }
                }
                tempLeftTime = tempLeftTime - _cubeFlickerWaiteTime;
                yield return new WaitForSeconds(_cubeFlickerWaiteTime);
            }
            // The flicker rounds already used part of the score time. Only the positive remainder
            // is waited out here.
            if (tempLeftTime > 0f)
            {
                yield return new WaitForSeconds(tempLeftTime);
            }
            DoBackStateForAllScroll();
            yield return new WaitForSeconds(ScoreTool.ScoreTweenTime);
            if (null != m_WinText)
            {
                m_WinText.text = "0";
            }
            if (null != m_WinTextV)
            {
                m_WinTextV.text = "0";
            }
            if (null != m_WinRoot)
            {
                m_WinRoot.SetActive(false);
            }
            if (null != m_WinRootV)
            {
                m_WinRootV.SetActive(false);
            }
            DoStopWinTypeAni();
        }

        /// <summary>
        /// Pass-through to DoFlicker2.
        /// </summary>
        private Tweener DoFlicker3(Image img, Color showCol, Color hideCol)
        {
            return DoFlicker2(img, showCol, hideCol);
        }

        /// <summary>
        /// Array form of DoStop with the same rules: reel indexes 0 to 2, and null does nothing.
        /// </summary>
        internal void DoStop2(int[] scrollIndex)
        {
            DoStop(scrollIndex);
        }

        private void SetScrollSprite2(int index, ScrollRect scroll, Sprite first = null, Sprite second = null, Sprite third = null, bool force = false)
        {
            SetScrollSprite(index, scroll, first, second, third, force);
        }

        internal void RestRuleAniOut2()
        {
            ClickForDoResult();
        }

        private void ShowWinAni2()
        {
            ShowWinAni();
        }

        /// <summary>
        /// Flickers the Image on the object. If it has no Image, no tween starts and null is
        /// returned.
        /// </summary>
        private Tweener DoFlicker(GameObject obj, Color showCol, Color hideCol)
        {
            Image tempBgImg = obj.GetComponent<Image>();
            return DoFlicker2(tempBgImg, showCol, hideCol);
        }

        /// <summary>
        /// 取消显示
        /// </summary>
        private void DoStopWinTypeAni()
        {
            if (null != m_WinTypeRoot)
            {
                for (int i = 0; i < m_WinTypeRoot.Length; i++)
                {
                    if (null != m_WinTypeRoot[i])
                    {
                        m_WinTypeRoot[i].transform.localScale = _cubeFilkDefeatSize;
                    }
                }
            }
            if (null != m_WinTypeRootV)
            {
                for (int i = 0; i < m_WinTypeRootV.Length; i++)
                {
                    if (null != m_WinTypeRootV[i])
                    {
                        m_WinTypeRootV[i].transform.localScale = _cubeFilkDefeatSize;
                    }
                }
            }
            if (null != onStopFrameAniEvent)
            {
                onStopFrameAniEvent();
            }
        }

        private void DoBackStateForAllScroll2()
        {
            DoBackStateForAllScroll();
        }

        /// <summary>
        /// Same reset as DoStopWinAniForAllScroll.
        /// </summary>
        private void DoStopWinAniForAllScroll2()
        {
            for (int i = 0; i < m_Scroll.Length; i++)
            {
                if (null != m_Scroll[i])
                {
                    m_Scroll[i].verticalNormalizedPosition = _scrollStartValue[i];
                }
            }
            ResetWinAni();
            if (null != m_WinRoot)
            {
                m_WinRoot.gameObject.SetActive(false);
            }
            if (null != m_WinRootV)
            {
                m_WinRootV.gameObject.SetActive(false);
            }

            GameObject[][] tempWinTypeRt = m_NewAniForScroll2.GetWinTypeRoot();
            if (null != tempWinTypeRt)
            {
                if (null != tempWinTypeRt[0])
                {
                    for (int i = 0; i < tempWinTypeRt[0].Length; i++)
                    {
                        tempWinTypeRt[0][i].transform.localScale = Vector3.one * m_ItemScale;
                    }
                }
                if (null != tempWinTypeRt[1])
                {
                    for (int i = 0; i < tempWinTypeRt[1].Length; i++)
                    {
                        tempWinTypeRt[1][i].transform.localScale = Vector3.one * m_ItemScaleV;
                    }
                }
            }
        }

        /// <summary>
        /// Called at the start of every spin and does nothing.
        /// </summary>
        internal void DoDefultWinAni()
        {


        }

        internal void DoStartScroll(long lastCredit)
        {
            DoStartScroll2(lastCredit);
        }

        private void RefreshScrollItems(int index)
        {
        }

        /// <summary>
        /// Entry point owners call once before using the reels. It runs InitData.
        /// </summary>
        internal void MyStart()
        {
            InitData();
        }

        internal void ShowSymbolWinText2(long symbolScore, int thirdCount, int multiple)
        {
            ShowSymbolWinText(symbolScore, thirdCount, multiple);
        }

        private int[] GetFakeSymbols2(UIGame19ScrollWhirlItem[] items, UIGame19ScrollWhirlItem[] otherItems, int count, int[] symbolCounts)
        {
            return GetFakeSymbols(items, otherItems, count, symbolCounts);
        }

        private void SetPlayEffect(int winType)
        {
            SetPlayEffect2(winType);
        }

        internal void SetScrollPosition2(int index, float value)
        {
            SetScrollPosition(index, value);
        }

        /// <summary>
        /// Clamps the multiple to 0 to 10 and builds the pay text and win. For example, score 50,
        /// thirdCount 3 and multiple 12 clamp to 10 and give 50 × 10 × 3 = 1500. A thirdCount of 0
        /// or less uses the two-value text and gives 50 × 10 = 500.
        /// </summary>
        internal void ShowSymbolWinText(long symbolScore, int thirdCount, int multiple)
        {
            multiple = Mathf.Clamp(multiple, 0, 10);
            string tempText = string.Empty;
            long tempWin = 0L;
            if (thirdCount <= 0)
            {
                tempText = string.Format(_whrilingSymbolTwoText, symbolScore.ToString(), multiple.ToString());
                tempWin = symbolScore * multiple;
            }
            else
            {
                tempText = string.Format(_whrilingSymbolThreeText, symbolScore.ToString(), thirdCount.ToString(), multiple.ToString());
                tempWin = symbolScore * multiple * thirdCount;
            }
        }

        /// <summary>
        /// Sets each reel's end value from its result row and changes the rows in place. A middle
        /// entry of 0 copies the first entry into it and ends the reel at 0.15 / 21 ≈ 0.00714. Any
        /// other middle value ends at 0. result needs a row with at least two entries for each of
        /// the three reels.
        /// </summary>
        private void ChangeMaxFake(int[][] result)
        {
            for (int i = 0; i < _scrollEndValue.Length; i++)
            {
                if (result[i][1] == 0)
                {
                    result[i][1] = result[i][0];
                    _scrollEndValue[i] = 1f / (_reelMaxFakeCount + 6) * 0.15f;
                }
                else
                {
                    _scrollEndValue[i] = 0f;
                }
            }
        }

        private void DoChildrenCubicOfTheScrollOn2(ScrollRect scroll, int index, Vector2 scale)
        {
            DoChildrenCubicOfTheScrollOn(scroll, index, scale);
        }

        private void DoScrollRoll2(int index, ScrollRect scroll, float addTime, TweenCallback callback = null)
        {
            DoScrollRoll(index, scroll, addTime, callback);
        }

        internal void SetScrollbarToReset2()
        {
            SetScrollbarToReset();
        }

        private void ScrollTimeOut2(int index, int itemIndex)
        {
            ScrollTimeOut(index, itemIndex);
        }

        /// <summary>
        /// Bound to both skip buttons: a full reset, then a return to idle that reports the total
        /// win.
        /// </summary>
        private void ClickForDoResult()
        {
            SetScrollbarToReset();
            DoBackStateForAllScroll();
        }

        private void DoStopWinTypeAni2()
        {
            DoStopWinTypeAni();
        }

        private void RefreshScrollItems2(int index)
        {
        }

        internal string Time2(string value)
        {
            string str = string.Empty;
            return str;
        }

        private Tweener DoFlicker4(GameObject obj, Color showCol, Color hideCol)
        {
            Image tempBgImg = obj.GetComponent<Image>();
            return DoFlicker2(tempBgImg, showCol, hideCol);
        }

        private IEnumerator DoThingsForWin2()
        {
            return DoThingsForWin();
        }

        internal void NowStatus2()
        {
        }

        /// <summary>
        /// Builds a fake symbol strip of length count + 3. Only indexes 3 to count − 1 are filled,
        /// and the rest stay 0. Each pick is 1 to 3: an 80% draw picks a symbol different from the
        /// previous one, and a 20% draw repeats it. Every pick, accepted or not, lowers that
        /// symbol's count in a copy of symbolCounts. A pick is kept only if its count stays above
        /// zero, so the loop runs until one does. For example, count 6 fills indexes 3, 4 and 5 of
        /// a 9-entry array.
        /// </summary>
        private int[] GetFakeSymbols(UIGame19ScrollWhirlItem[] items, UIGame19ScrollWhirlItem[] otherItems, int count, int[] symbolCounts)
        {
            int[] tempLeftCounts = symbolCounts.Clone() as int[];
            int[] tempRst = new int[count + 3];
            int tempLast = _rdmNum.Next(1, 4);
            for (int i = 3; i < count; i++)
            {
                // Items from index 3 up to count − 1 are switched on and cleared, so items needs
                // at least count entries.
                items[i].gameObject.SetActive(true);
                int tempLeft;
                do
                {
                    int tempRdm = _rdmNum.Next(0, 100);
                    if (tempRdm < 80)
                    {
                        do
                        {
                            tempRst[i] = _rdmNum.Next(1, 4);
                        } while (tempRst[i] == tempLast);
                    }
                    else
                    {
                        tempRst[i] = tempLast;
                    }
                    tempLeft = --tempLeftCounts[tempRst[i] - 1];
                } while (tempLeft <= 0);
                tempLast = tempRst[i];
                items[i].sprite = null;
            }
            return tempRst;
        }

        /// <summary>
        /// Static kill helper used by DoForceStop on the win tween list.
        /// </summary>
        private static void _KillCurTweener(Tweener tweener)
        {
            tweener.Kill();
        }

        /// <summary>
        /// Static kill helper used by DoStop on each stopped reel's tween list.
        /// </summary>
        private static void _KillStopTweener(Tweener tweener)
        {
            tweener.Kill();
        }

        private static void _Kill2(Tweener tweener)
        {
            tweener.Kill();
        }

        /// <summary>
        /// Pass-through to DoScrollDown with the same timing rules.
        /// </summary>
        private void DoScrollDown2(int index, ScrollRect scroll, float startTime, float passTime, TweenCallback callback = null)
        {
            DoScrollDown(index, scroll, startTime, passTime, callback);
        }

        private static void _Kill3(Tweener tweener)
        {
            tweener.Kill();
        }
    }
}
