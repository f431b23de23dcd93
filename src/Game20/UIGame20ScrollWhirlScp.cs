/*
 * Animates three reel columns, each mirrored in a second ScrollRect set, and plays the win
 * presentation once all three have stopped. MyStart or InitWhirl must run first: they build the
 * per-reel tween lists, the random source and the start and end scroll positions, and subscribe to
 * the reel animator m_NewAniForScroll2. StartSpin or StartWhirl marks every reel Scrolling and
 * hands the spin to that animator. Its ScrollEnd reports, or the DOTween stop tweens built here,
 * raise _curStopScrollCount until the third stop calls OnAllScrollsStopped. That sets every reel
 * to Settlement, runs PlayWinEffect when pay lines are stored, and ends in FinishWin, which
 * returns the statuses to None and raises onScrollWinEvent; StopAll and the skip buttons cut this
 * short by killing the tweens and coroutines.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
    internal sealed class UIGame20ScrollWhirlScp : MonoBehaviour
    {
        /// <summary>
        /// Receives the combined status from GetWhirlStatus each time the reels start, reach
        /// settlement or finish.
        /// </summary>
        internal delegate void ScrollStatusChangeHandler(WhirlStatus status);
        /// <summary>
        /// FinishWin passes the stored total win as both arguments.
        /// </summary>
        internal delegate void ScrollWinHandler(long totalWin, long showWin);
        internal delegate bool PlayScrollAniHandler(int index, UIGame20FrameAnimation.AniType aniType);
        /// <summary>
        /// loop defaults to false; StartSpin and StartWhirl pass true for the spin start sound.
        /// </summary>
        internal delegate void SoundHandler(SDDeluxeSoundId sound, bool loop = false);

        internal ScrollStatusChangeHandler onScrollStatusChangeEvent;
        internal ScrollWinHandler onScrollWinEvent;
        internal PlayScrollAniHandler onPlayScrollAniEvent;
        internal SoundHandler onPlaySound;
        internal SoundHandler onStopSound;
        internal Action onStopFrameAniEvent;
        internal Action onBigWinAniPlay;
        internal Action onBigWinAniStop;

        [Header("Resource")]
        [SerializeField]
        private Sprite[] m_BothScrollIcon;

        [Header("Scroll")]
        [SerializeField]
        private ScrollRect[] m_Scroll = new ScrollRect[3];
        [SerializeField]
        private ScrollRect[] m_ScrollV = new ScrollRect[3];

        //新增滚轮动画监听滚动动画
        [Header("New Scroll Listener")]
        [SerializeField]
        private UIGame20SpecialAniForScroll m_NewAniForScroll;
        /// <summary>
        /// Reel animator that runs the spins: StartSpin calls DoBegin, the stop methods call
        /// DoStop, and its onStatusChange reports feed OnScrollStatusChange. PlayWinEffect and
        /// ResetScrollView also read the winning items from it through GetWinTypeRoot.
        /// </summary>
        [SerializeField]
        private UIGame20ScrollReal m_NewAniForScroll2;

        [Header("Win Ani")]
        [SerializeField]
        private GameObject m_WinRoot;

        [SerializeField]
        private Game18.UIGame18ImageNumberText m_WinText;

        [SerializeField]
        private UnityEngine.UI.Button m_WinSkipButton;
        [SerializeField]
        private GameObject m_WinRootV;

        [SerializeField]
        private Game18.UIGame18ImageNumberText m_WinTextV;

        [SerializeField]
        private UnityEngine.UI.Button m_WinSkipButtonV;

        [Header("Config")]
        [SerializeField]
        private float m_ItemScale = 1f;
        [SerializeField]
        private float m_ItemScaleV = 1f;
        /// <summary>
        /// FlickerItem fades win items to the hide colour and back to the show colour, while the
        /// win-type images go the other way and end hidden.
        /// </summary>
        [SerializeField]
        private Color m_ItemFLickShowCol = Color.white;
        [SerializeField]
        private Color m_ItemFlickHideCol = new Color(1f, 1f, 1f, 0f);

        [Tooltip("Index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private Image[] m_WinTypeFlickImg;

        /// <summary>
        /// Indexed by _iCurWinType like m_WinTypeFlickImg; a win type past the array length is
        /// skipped.
        /// </summary>
        [SerializeField]
        private Image[] m_WinTypeFlickImgV;

        // Dic<ScrollIndex, DID Name>
        private Dictionary<int, string[]> _scrollSymbolDic;

        // Random
        private System.Random _rdmNum;
        /// <summary>
        /// Winning symbol grid passed on to m_NewAniForScroll2; OnAllScrollsStopped starts the
        /// settlement only when this is not null.
        /// </summary>
        private int[][] _curWinSymbol;
        /// <summary>
        /// Pay line list from SetWinInfo or UpdateWinInfo; null or empty means the reels settle
        /// straight into FinishWin without the win effect.
        /// </summary>
        private int[] _curWinPayLineInfo;
        private long _lCurTotalWin;
        /// <summary>
        /// Chooses the big-win branch in PlayWinEffect and serves as the index into both win-type
        /// flicker image arrays.
        /// </summary>
        private int _iCurWinType;
        private int _iWindCount;

        // 当前滚轮的运作状态
        internal enum WhirlStatus
        {
            None = 0,
            Scrolling,
            ScrollEnd,
            Settlement,
        }
        /// <summary>
        /// Status per reel, indexed 0 to 2. The combined status is the largest of the three, so the
        /// declaration order of WhirlStatus matters.
        /// </summary>
        private WhirlStatus[] _enCurWhirlStatus = new WhirlStatus[3];

        /// <summary>
        /// Written every frame by Update with the current vertical positions of the three m_Scroll
        /// reels.
        /// </summary>
        public float v1;
        public float v2;
        public float v3;

        /// <summary>
        /// Only roll1 has an initializer; roll0 starts at 0 unless set in the Inspector.
        /// StartScrollRoll tweens toward roll1 and StartScrollLoop loops from roll0 to roll1.
        /// </summary>
        public float roll0, roll1 = 1.005f;
        public float down0 = 0.005f;
        /// <summary>
        /// StartScrollStop jumps the reel to down0 and then to down1 before tweening from down1 to
        /// the reel's end value.
        /// </summary>
        public float down1 = 0.005f;
        public float downAxisY = -120f;
        /// <summary>
        /// Base roll duration per reel, added to the delay in StartScrollRoll and StartScrollLoop.
        /// </summary>
        public float[] timeRoll = new float[] { 9f, 9f, 9f };
        /// <summary>
        /// Rebound budget: StartScrollStop subtracts the elapsed time it is given from this to get
        /// the length of the stop tween.
        /// </summary>
        public float timeRebound = 1.3f;
        public float timeClip = 0.5f;
        /// <summary>
        /// Divides the roll duration into loops and caps the loop count in StartScrollRoll; with 1,
        /// a single loop covers the whole roll time.
        /// </summary>
        public int quanshu = 1;

        // 滚动
        public float raise0;
        public float raise1;
        public float timeRaise;
        public float timeDown;
        /// <summary>
        /// Normalized position each reel settles at after a stop; StartScrollStop copies it into
        /// _scrollStartValue so the next roll and any reset begin where the reel came to rest.
        /// </summary>
        public float[] _scrollEndValue;
        public float[] _scrollStartValue;

        //临时动画加速用
        List<DG.Tweening.Tweener> _curTweenerList;

        //滚条存储列表
        List<Tweener>[] _tweenerForScrollLst;

        /// <summary>
        /// Handle of the running PlayWinEffect coroutine, stopped before a new one starts and by
        /// StopAll.
        /// </summary>
        private Coroutine _doThingsForWinCor;

        // 每个滚轮旋转时间
        public float _eachWhirlTime = 12f;
        // 延迟多久开始下一个滚轮
        public float _eachDelayTime = 0.4f;
        /// <summary>
        /// One flash in FlickerImage fades over _cubeFlickerTime, holds _cubeFlickerTimeDelay and
        /// fades back over _cubeFlickerTime, 0.2 seconds in all with these values; PlayWinEffect
        /// repeats it _cubeFlickerTimes times, _cubeFlickerWaiteTime apart, so each flash ends
        /// before the next begins.
        /// </summary>
        private float _cubeFlickerTime = 0.02f;
        private float _cubeFlickerTimeDelay = 0.16f;
        private float _cubeFlickerWaiteTime = 0.5f;
        private int _cubeFlickerTimes = 5;

        // 滚轮每次停止的个数
        public int _curStopScrollCount;
        /// <summary>
        /// Handle of AutoStopNextScroll; each StopScrolls or StopScrollsAt call stops and restarts
        /// it.
        /// </summary>
        private Coroutine _autoStopCor;

        // 每次加速滚动以后的图案
        private int[][] _reelSymbolData = new int[][]
        {
            new int[] { 7, 13, 23, 3 },
            new int[] { 6, 14, 22, 4 },
            new int[] { 8, 15, 20, 2 },
        };
        // 滚动动画假图案数量，前3个为固定图案，故数量应大于3
        public int _reelMaxFakeCount = 15;

        // 回弹动画缓动效果
        public DG.Tweening.Ease _reallEase = DG.Tweening.Ease.InCubic;

        // 每个滚轮区间停顿时间
        private float _eachScrollStopClipTime = 3f;

        /// <summary>
        /// 下注多少倍
        /// </summary>
        private string _whrilingStatusText = "Playing 243 ways with a bet multiplier of {0}...";

        /// <summary>
        /// Game Over
        /// </summary>
        private string _whrilingOverText = "Game Over";

        /// <summary>
        /// Good Luck
        /// </summary>
        private string _whrilingLuckText = "Good Luck";

        /// <summary>
        /// {0}-图案倍率 {1}-图案数量 {2}-下注倍数
        /// </summary>
        private string _whrilingSymbolThreeText = "Symbol_Win Pays {0} x {1} x {2}";

        /// <summary>
        ///  {0}-图案倍率 {1}-下注倍数
        /// </summary>
        private string _whrilingSymbolTwoText = "Symbol_Win Pays {0} x {1}";

        /// <summary>
        /// Free Spin 
        /// </summary>
        private string _whrilingSpinText = "Free Spin Pays {0}";

        /// <summary>
        /// 按按钮开始bonus
        /// </summary>
        private string _whrilingStartText = "PRESS BUTTON TO START THE BONUS!";

        /// <summary>
        /// Example: statuses {ScrollEnd, Scrolling, None} give ScrollEnd, because ScrollEnd ranks
        /// above Scrolling; the result reads Scrolling only while some reel scrolls and none has
        /// reached ScrollEnd or Settlement.
        /// </summary>
        internal WhirlStatus GetWhirlStatus()
        {
            return (WhirlStatus)Mathf.Max((int)_enCurWhirlStatus[0], (int)_enCurWhirlStatus[1], (int)_enCurWhirlStatus[2]);
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// index counts from the last child: with five children, index 0 scales child 4 and index 4
        /// scales child 0. The scale goes on that child's first child, and an index at or past the
        /// child count is ignored.
        /// </summary>
        private void SetItemScale(ScrollRect scroll, int index, Vector2 scale)
        {
            if (scroll == null || index >= scroll.content.childCount)
            {
                return;
            }


            var childIndex = scroll.content.childCount - index - 1;
            scroll.content.GetChild(childIndex).GetChild(0).localScale = scale;

        }

        internal string GetTotalWinText(string text)
        {
            var result = string.Empty;
            return result;
        }

        internal void SetWinSymbol(int[][] symbols)
        {
            _curWinSymbol = symbols;

            // _curWinSymbol is kept even when no animator is assigned, so OnAllScrollsStopped
            // still sees the grid.
            if (m_NewAniForScroll2 != null)
                m_NewAniForScroll2.SetWinAni(_curWinSymbol);
        }

        /// <summary>
        /// 这里存着获得的赢的钱
        /// </summary>
        internal void SetWinInfo(int[] payLineInfo, long totalWin, int winType)
        {
            _curWinPayLineInfo = payLineInfo;
            _lCurTotalWin = totalWin;
            _iCurWinType = winType;
        }
        internal void UpdateWinSymbol(int[][] symbols)
        {
            _curWinSymbol = symbols;

            if (m_NewAniForScroll2 != null)
                m_NewAniForScroll2.SetWinAni(_curWinSymbol);
        }

        /// <summary>
        /// Fills slots 3 to count - 1 with symbols 1 to 4, activating the matching items and
        /// clearing their sprites. Each pick repeats the previous symbol with a 20 percent chance
        /// and otherwise draws a different one. Every draw spends one from a copy of symbolCounts
        /// and is kept only while that count stays above zero, so a budget of 3 places a symbol at
        /// most twice. Slots 0 to 2 and the last three of the count + 3 slots stay 0.
        /// </summary>
        private int[] BuildFakeSymbols(UIGame20ScrollWhirlItem[] items, UIGame20ScrollWhirlItem[] itemsV, int count, int[] symbolCounts)
        {
            var leftCounts = symbolCounts.Clone() as int[];
            int[] symbols = new int[count + 3];
            // lastSymbol starts as a random 1 to 4 so the first pick has a symbol to differ from
            // or repeat.
            int lastSymbol = _rdmNum.Next(1, 5);
            for (int i = 3; i < count; i++)
            {
                items[i].gameObject.SetActive(true);
                itemsV[i].gameObject.SetActive(true);
                int chance;
                do
                {
                    chance = _rdmNum.Next(0, 100);
                    if (chance < 80)
                    {
                        do
                        {
                            symbols[i] = _rdmNum.Next(1, 5);
                        } while (symbols[i] == lastSymbol);
                    }
                    else
                    {
                        symbols[i] = lastSymbol;
                    }
                } while (0 >= --leftCounts[symbols[i] - 1]);
                lastSymbol = symbols[i];
                items[i].sprite = null;
                itemsV[i].sprite = null;
            }
            return symbols;
        }

        internal void SkipWin()
        {
            OnWinSkip();
        }

        /// <summary>
        /// Tweens, sounds and coroutines are stopped before the reels are put back at their start
        /// positions.
        /// </summary>
        internal void ResetAll()
        {
            StopAll();
            ResetScrollView();
        }

        /// <summary>
        /// Ends one reel's spin with a tween to its end value. The passed reboundTime is only used
        /// for the sound check; it is then recomputed as timeRebound minus reboundElapsed, floored
        /// at 0 and forced to 0 when reboundElapsed is not positive. With timeRebound 1.3, an
        /// elapsed 0.5 gives 0.8 seconds, while 2 or 0 gives an instant stop.
        /// </summary>
        private void StartScrollStop(int index, ScrollRect scroll, float reboundTime, float reboundElapsed, DG.Tweening.TweenCallback callback = null)
        {
            if (onPlaySound != null)
                onPlaySound(SDDeluxeSoundId.SDDELUXE_WHIRL_END);

            // With two reels already counted this is the last one, so the looping start sound is
            // stopped here.
            if (_curStopScrollCount >= 2 && reboundTime >= 0f)
            {
                if (onStopSound != null)
                    onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_START);
            }
            _enCurWhirlStatus[index] = WhirlStatus.ScrollEnd;
            scroll.verticalNormalizedPosition = down0;
            float contentY = scroll.content.anchoredPosition.y;
            float targetY = contentY + downAxisY;
            reboundTime = reboundElapsed < timeRebound ? timeRebound - reboundElapsed : 0f;
            reboundTime = reboundElapsed <= 0f ? 0f : reboundTime;

            scroll.verticalNormalizedPosition = down1;
            Tweener stopTweener = null;
            // Killing this tween with Kill(false) skips OnComplete, so a killed stop never
            // advances _curStopScrollCount.
            stopTweener =
 DG.Tweening.DOTween.To((float value) => scroll.verticalNormalizedPosition = value, down1, _scrollEndValue[index], reboundTime).SetLoops(1).SetEase(DG.Tweening.Ease.OutCubic).OnComplete(delegate
 {
     scroll.verticalNormalizedPosition = _scrollEndValue[index];
     // Storing the end as the next start lets ResetScrollView and the next roll begin from the
     // resting position instead of jumping.
     _scrollStartValue[index] = _scrollEndValue[index];
     OnScrollStopped(index);

     if (_tweenerForScrollLst[index].Contains(stopTweener))
     {
         _tweenerForScrollLst[index].Remove(stopTweener);
     }
     // The third completed stop in a spin starts the settlement.
     _curStopScrollCount++;
     if (_curStopScrollCount >= 3)
     {
         OnAllScrollsStopped();
     }

     if (callback != null)
     {
         callback();
     }


 });

            // Registered so StopScrolls and StopAll can kill it mid-flight.
            _tweenerForScrollLst[index].Add(stopTweener);
        }
        /// <summary>
        /// 随机3列滚动图案和停止图案
        /// 先播放最后一个图案在停止
        /// </summary>
        /// <param name="symbols"></param>
        private void InitScrollEndValue(int[][] symbols)
        {
            // Mutates symbols: when a reel's entry 1 is 0 it copies entry 0 into it and sets the
            // end just above zero, 1/21 × 0.15 ≈ 0.0071 with _reelMaxFakeCount 15; any other value
            // sets the end to 0. MyStart and InitWhirl draw every entry from 1 to 4, so from there
            // all three ends become 0.
            for (int i = 0; i < _scrollEndValue.Length; i++)
            {

                if (symbols[i][1] == 0)
                {
                    symbols[i][1] = symbols[i][0];
                    _scrollEndValue[i] = (1f / (_reelMaxFakeCount + 6)) * 0.15f;
                }
                else
                {
                    _scrollEndValue[i] = 0f;
                }
            }
        }
        /// <summary>
        /// Moves the reel to its start value, then sets the sprites of the first three
        /// UIGame20ScrollWhirlItem children; with fewer than three items the index error is caught
        /// and logged with the reel's name.
        /// </summary>
        private void SetTopSprites(int index, ScrollRect scroll, Sprite first = null, Sprite second = null, Sprite third = null, bool flag = false)
        {
            int step = 0;
            try
            {
                var items = scroll.content.GetComponentsInChildren<UIGame20ScrollWhirlItem>();

                scroll.verticalNormalizedPosition = _scrollStartValue[index];

                items[0].sprite = first;
                items[1].sprite = second;
                items[2].sprite = third;
            }
            catch (Exception ex)
            {
                Debug.Log(GameDefine.ColorText(4, ex.Message + " " + step + " " + scroll.name));
            }
        }

        /// <summary>
        /// Does nothing until a win symbol grid has been set. Statuses become Settlement before the
        /// event so listeners read Settlement from GetWhirlStatus. Without pay lines the spin
        /// finishes at once; otherwise any earlier PlayWinEffect is stopped first so a single win
        /// presentation runs.
        /// </summary>
        private void OnAllScrollsStopped()
        {
            if (_curWinSymbol != null)
            {
                for (int i = 0; i < _enCurWhirlStatus.Length; i++)
                {
                    _enCurWhirlStatus[i] = WhirlStatus.Settlement;
                }
                // result event
                if (onScrollStatusChangeEvent != null)
                {
                    onScrollStatusChangeEvent(GetWhirlStatus());
                }

                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    FinishWin();
                    return;
                }

                if (_doThingsForWinCor != null)
                    StopCoroutine(_doThingsForWinCor);


                _doThingsForWinCor = StartCoroutine(PlayWinEffect());
            }
        }

        private void OnScrollStopped(int index)
        {
        }

        /// <summary>
        /// Timeline: 0.5 s, the sound (plus the big-win callback when the win type is 5), 0.5 s,
        /// then the panels appear and the count-up starts, followed by _cubeFlickerTimes rounds of
        /// flashes _cubeFlickerWaiteTime apart. dWin tracks the count-up time the flashes have not
        /// covered: with a ScoreTweenTime of 3 and five rounds of 0.5 s it ends at 0.5, which is
        /// waited out before FinishWin.
        /// </summary>
        private IEnumerator PlayWinEffect()
        {
            yield return new WaitForSeconds(0.5f);

            if (_iCurWinType == 5)
            {
                if (onBigWinAniPlay != null)
                {
                    onBigWinAniPlay();
                }
                if (onPlaySound != null)
                    onPlaySound(SDDeluxeSoundId.SDDELUXE_WIN_WILD);
            }
            else
            {
                if (onPlaySound != null)
                    onPlaySound(SDDeluxeSoundId.SDDELUXE_WIN_LINE);
            }

            yield return new WaitForSeconds(0.5f);

            if (m_WinRoot != null)
                m_WinRoot.SetActive(true);

            if (m_WinRootV != null)
                m_WinRootV.SetActive(true);
            if (m_WinText != null)
                m_WinText.text = "0";

            if (m_WinTextV != null)
                m_WinTextV.text = "0";

            //启动数值跳动
            float dWin = 0;
            // Without m_WinText there is no count-up and dWin goes negative in the loop, so no
            // extra wait follows the flashes.
            if (m_WinText != null)
            {
                // The displayed win is the total divided by the value from mRoomtype. This is integer
                // division on long, so any remainder is dropped before the count-up.
                var totleWin = ScoreTool.GetShowScore(_lCurTotalWin / UIGame20Root.Instance.mRoomtype);
                _curTweenerList.Add(ScoreTool.DoScoreTween(m_WinText, 0L, totleWin, ScoreTool.ScoreTweenTime));
                if (m_WinTextV != null)
                    _curTweenerList.Add(ScoreTool.DoScoreTween(m_WinTextV, 0L, totleWin, ScoreTool.ScoreTweenTime));
                dWin += ScoreTool.ScoreTweenTime;
            }

            //中奖图片闪烁
            var winItems = m_NewAniForScroll2.GetWinTypeRoot();

            // Each round flashes every item in both GetWinTypeRoot groups plus the win-type image
            // of each orientation; a null group or a null result is skipped.
            for (int i = 0; i < _cubeFlickerTimes; i++)
            {
                if (winItems != null)
                {
                    if (winItems[0] != null)
                    {
                        for (int m = 0; m < winItems[0].Length; m++)
                        {
                            _curTweenerList.Add(FlickerItem(winItems[0][m], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }
                    if (winItems[1] != null)
                    {
                        for (int n = 0; n < winItems[1].Length; n++)
                        {
                            _curTweenerList.Add(FlickerItem(winItems[1][n], m_ItemFlickHideCol, m_ItemFLickShowCol));
                        }
                    }

                    // The length check keeps _iCurWinType inside the image array.
                    if (m_WinTypeFlickImg != null && m_WinTypeFlickImg.Length > _iCurWinType)
                    {

                        _curTweenerList.Add(FlickerImage(m_WinTypeFlickImg[_iCurWinType], m_ItemFLickShowCol, m_ItemFlickHideCol));
                    }

                    if (m_WinTypeFlickImgV != null && m_WinTypeFlickImgV.Length > _iCurWinType)
                    {

                        _curTweenerList.Add(FlickerImage(m_WinTypeFlickImgV[_iCurWinType], m_ItemFLickShowCol, m_ItemFlickHideCol));
                    }
                }

                dWin = dWin - _cubeFlickerWaiteTime;
                yield return new WaitForSeconds(_cubeFlickerWaiteTime);
            }

            if (dWin > 0f)
                yield return new WaitForSeconds(dWin);

            // FinishWin reports the result before the panel is hidden. The count-up text stays
            // visible for one more ScoreTool.ScoreTweenTime period.
            FinishWin();

            yield return new WaitForSeconds(ScoreTool.ScoreTweenTime);

            if (m_WinText != null)
                m_WinText.text = "0";

            if (m_WinTextV != null)
                m_WinTextV.text = "0";

            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            if (m_WinRootV != null)
                m_WinRootV.SetActive(false);
        }

        /// <summary>
        /// Flashes the Image on item; without an Image no tween is made and null is returned.
        /// </summary>
        private Tweener FlickerItem(GameObject item, Color from, Color to)
        {
            Image image = item.GetComponent<Image>();
            return FlickerImage(image, from, to);
        }

        /// <summary>
        /// The returned tweener is the first leg; the second leg, to `to` after
        /// _cubeFlickerTimeDelay, is created in its completion and ends by setting the colour
        /// exactly to `to`.
        /// </summary>
        private Tweener FlickerImage(Image image, Color from, Color to)
        {
            Tweener tweener = null;
            if (image != null)
            {
                tweener = image.DOColor(from, _cubeFlickerTime).OnComplete(delegate
                {
                    image.DOColor(to, _cubeFlickerTime).OnComplete(delegate
                    {
                        image.color = to;
                    }).SetDelay(_cubeFlickerTimeDelay);
                });
            }
            return tweener;
        }

        /// <summary>
        /// Moves only the m_Scroll reel, with the horizontal position set to 0.
        /// </summary>
        internal void JumpScrollPosition(int index, float value)
        {
            m_Scroll[index].normalizedPosition = new Vector2(0f, value);
        }

        /// <summary>
        /// Resetting first stops the tweens and the win coroutine before FinishWin reports, so that
        /// coroutine cannot finish the same win a second time.
        /// </summary>
        private void OnWinSkip()
        {
            StopAndReset();
            FinishWin();
        }

        /// <summary>
        /// Handler for status reports from m_NewAniForScroll2, with index naming the reel.
        /// </summary>
        private void OnScrollStatusChange(int index, UIGame20ScrollReal.ReelStatus status)
        {
            switch (status)
            {
                case UIGame20ScrollReal.ReelStatus.Default:
                    break;
                case UIGame20ScrollReal.ReelStatus.StartAccelerate:
                    break;
                case UIGame20ScrollReal.ReelStatus.FullSpeed:
                    break;
                case UIGame20ScrollReal.ReelStatus.StartSlowdown:
                    // When two reels have already stopped, this slowing reel is the last one, so
                    // the spin loop sound is stopped along with playing the stop sound.
                    if (onPlaySound != null)
                        onPlaySound(SDDeluxeSoundId.SDDELUXE_WHIRL_END);

                    if (_curStopScrollCount >= 2)
                    {
                        if (onStopSound != null)
                            onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_START);
                    }
                    break;
                case UIGame20ScrollReal.ReelStatus.ScrollEnd:
                    // Each ScrollEnd report counts one reel; the third in a spin starts
                    // settlement.
                    _enCurWhirlStatus[index] = WhirlStatus.ScrollEnd;
                    _curStopScrollCount++;
                    if (_curStopScrollCount >= 3)
                    {
                        OnAllScrollsStopped();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 点击以后，停止滚轮
        /// </summary>
        internal void StopScrolls(params int[] scrollIndex)
        {
            if (scrollIndex == null) { return; }

            if (_autoStopCor != null)
                StopCoroutine(_autoStopCor);

            // The count restarts from the listed reels that are no longer Scrolling; scrolling
            // ones are counted later through their ScrollEnd report. Example: StopScrolls(0, 1, 2)
            // with reel 0 already stopped starts at 1 and reaches 3 after reels 1 and 2 report.
            // Indices must be 0 to 2.
            _curStopScrollCount = 0;
            int index = -1;
            for (int i = 0; i < scrollIndex.Length; ++i)
            {
                index = scrollIndex[i];
                if (_enCurWhirlStatus[index] == WhirlStatus.Scrolling)
                {
                    // The reel's own tweens are killed without completion callbacks before the
                    // animator takes over the stop.
                    _tweenerForScrollLst[index].ForEach(KillScrollTween);

                    m_NewAniForScroll2.DoStop(index);
                }
                else
                {
                    _curStopScrollCount++;
                }
            }
            _autoStopCor = StartCoroutine(AutoStopNextScroll());
        }

        /// <summary>
        /// After _eachScrollStopClipTime, asks UIGame20Root to send a hold for the lowest-index
        /// reel still Scrolling, one reel per run; nothing is sent once all reels have stopped.
        /// </summary>
        private IEnumerator AutoStopNextScroll()
        {
            yield return new WaitForSeconds(_eachScrollStopClipTime);

            for (int i = 0; i < 3; ++i)
            {
                if (_enCurWhirlStatus[i] == WhirlStatus.Scrolling)
                {
                    UIGame20Root.Instance.OnHoldMessageSend(i);
                    break;
                }
            }
            _autoStopCor = null;
        }

        internal void SkipWinAni()
        {
            OnWinSkip();
        }

        private int GetReelFakeCount()
        {
            return _reelMaxFakeCount;
        }

        /// <summary>
        /// Fits the roll loops into the whirl time. passTime is 0 while totalTime exceeds
        /// delayTime, otherwise _eachWhirlTime minus that difference; the loop count is the
        /// shortfall of remaining time against roll time, rounded up and capped at quanshu, and a
        /// count of zero also zeroes loopTime. With field defaults (timeRoll 9, quanshu 1,
        /// timeRaise 0, _eachWhirlTime 12), totalTime 0.4 and delayTime 0.4 give passTime 12,
        /// rollTime 9.4 and one 9.4-second loop.
        /// </summary>
        private void StartScrollRoll(int index, ScrollRect scroll, float totalTime, float delayTime, DG.Tweening.TweenCallback callback = null)
        {
            _enCurWhirlStatus[index] = WhirlStatus.Scrolling;

            float remainTime = totalTime - delayTime;
            float rollTime = delayTime;

            var passTime = 0f;
            if (remainTime > 0f)
            {
                passTime = 0f;
            }
            else
            {
                passTime = _eachWhirlTime - remainTime;
            }
            float leftTime = _eachWhirlTime - passTime;
            float waitTime = leftTime > timeRaise ? 0f : timeRaise - leftTime;
            leftTime = leftTime - timeRaise;
            rollTime = timeRoll[index] + rollTime;
            float loopTime = rollTime / quanshu;
            waitTime = leftTime > rollTime ? 0f : rollTime - leftTime;
            int loops = Mathf.CeilToInt(waitTime / loopTime);
            loops = loops > quanshu ? quanshu : loops;
            loopTime = loops <= 0 ? 0f : loopTime;

            scroll.verticalNormalizedPosition = raise1;

            var startValue = _scrollStartValue[index];


            Tweener rollTweener = null;

            rollTweener =

 DG.Tweening.DOTween.To((float value) => scroll.verticalNormalizedPosition = value, startValue, roll1, loopTime).SetEase(_reallEase).SetLoops(loops).OnComplete(delegate
 {
     if (_tweenerForScrollLst[index].Contains(rollTweener))
     {
         _tweenerForScrollLst[index].Remove(rollTweener);
     }
     leftTime = leftTime - rollTime;
     waitTime = leftTime > timeDown ? 0f : timeDown - passTime;
     leftTime = leftTime <= 0f ? 0f : leftTime;
     // The reel jumps to down0, then StartScrollStop receives waitTime as its rebound time and
     // passTime as its elapsed time.
     scroll.verticalNormalizedPosition = down0;
     OnScrollStopped(index);
     StartScrollStop(index, scroll, waitTime, passTime, callback);
 });

            _tweenerForScrollLst[index].Add(rollTweener);
        }

        internal void ClearWinDisplay()
        {
        }
        /// <summary>
        /// Moves only the m_Scroll reel; ResetScrollView also moves the matching m_ScrollV reel.
        /// </summary>
        private void ResetScrollPosition(int index)
        {
            m_Scroll[index].verticalNormalizedPosition = _scrollStartValue[index];
        }


        /// <summary>
        /// Same result as GetWhirlStatus.
        /// </summary>
        internal WhirlStatus GetCurrentStatus()
        {
            return (WhirlStatus)Mathf.Max((int)_enCurWhirlStatus[0], (int)_enCurWhirlStatus[1], (int)_enCurWhirlStatus[2]);
        }

        /// <summary>
        /// Rolls a reel in two tweens: from its current position to roll1 over firstTime, then one
        /// pass from roll0 to roll1 over loopTime, shortened to the time left when that is smaller,
        /// before StartScrollStop. The reel is marked ScrollEnd when the first tween completes.
        /// StartScrollStop gets timeDown + timeRebound as elapsed time, which with a non-negative
        /// timeDown is at least timeRebound, so the stop tween has zero duration.
        /// </summary>
        private void StartScrollLoop(int index, ScrollRect scroll, float rollTime, DG.Tweening.TweenCallback callback = null)
        {
            float loopTime = (timeRoll[index] + rollTime) / quanshu;
            float startValue = scroll.verticalNormalizedPosition;
            float firstTime = (1f - startValue) * loopTime * 0f;
            Tweener firstTweener = null;
            firstTweener = DG.Tweening.DOTween.To((float value) => scroll.verticalNormalizedPosition = value, startValue, roll1, firstTime).SetEase(DG.Tweening.Ease.Linear).OnComplete(delegate
            {
                _enCurWhirlStatus[index] = WhirlStatus.ScrollEnd;
                if (_tweenerForScrollLst[index].Contains(firstTweener))
                {
                    _tweenerForScrollLst[index].Remove(firstTweener);
                }
                firstTweener = null;
                float leftTime = rollTime - firstTime;
                leftTime = leftTime <= 0f ? 0f : leftTime;
                int loops = 1;
                if (leftTime < loopTime)
                {
                    loopTime = leftTime;
                }
                Tweener loopTweener = null;

                loopTweener =

 DG.Tweening.DOTween.To((float value) => scroll.verticalNormalizedPosition = value, roll0, roll1, loopTime).SetEase(DG.Tweening.Ease.Linear).SetLoops(loops).OnComplete(delegate
 {
     if (_tweenerForScrollLst[index].Contains(loopTweener))
     {
         _tweenerForScrollLst[index].Remove(loopTweener);
     }
     loopTweener = null;
     scroll.verticalNormalizedPosition = down0;
     OnScrollStopped(index);
     leftTime = timeDown;
     StartScrollStop(index, scroll, leftTime, timeDown + timeRebound, callback);
 });

                _tweenerForScrollLst[index].Add(loopTweener);

            });

            _tweenerForScrollLst[index].Add(firstTweener);
        }

        /// <summary>
        /// Kill(false) stops the tween without running OnComplete, so no stop step or count
        /// follows.
        /// </summary>
        private static void KillScrollTween(Tweener tweener)
        {
            tweener.Kill(false);
        }

        /// <summary>
        /// Unsubscribing keeps the animator from calling into a destroyed component;
        /// RemoveAllListeners also drops any other listeners on the two skip buttons.
        /// </summary>
        private void OnDestroy()
        {
            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.onStatusChange -= OnScrollStatusChange;
            }

            if (m_WinSkipButton != null)
            {
                m_WinSkipButton.onClick.RemoveAllListeners();
            }
            if (m_WinSkipButtonV != null)
            {
                m_WinSkipButtonV.onClick.RemoveAllListeners();
            }

            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Needs all three m_Scroll entries assigned, since they are read every frame.
        /// </summary>
        private void Update()
        {
            v1 = m_Scroll[0].verticalNormalizedPosition;
            v2 = m_Scroll[1].verticalNormalizedPosition;
            v3 = m_Scroll[2].verticalNormalizedPosition;
        }
        /// <summary>
        /// Grows items to count by cloning the first item under the same parent, resetting scale
        /// and rotation and moving each copy to sibling index 4. Example: five items and count 8
        /// make three copies, each inserted at index 4 so later copies push earlier ones down. When
        /// count is not above the length, the array is returned as it is.
        /// </summary>
        private UIGame20ScrollWhirlItem[] ExpandItems(UIGame20ScrollWhirlItem[] items, int count)
        {
            if (count > items.Length)
            {
                var expanded = new UIGame20ScrollWhirlItem[count];
                items.CopyTo(expanded, 0);
                for (int i = items.Length; i < count; i++)
                {
                    var source = expanded[0].gameObject;
                    var copy = Instantiate(source, source.transform.parent);
                    copy.transform.localScale = Vector3.one;
                    copy.transform.rotation = Quaternion.Euler(Vector3.zero);
                    copy.transform.SetSiblingIndex(4);
                    expanded[i] = copy.GetComponent<UIGame20ScrollWhirlItem>();
                }
                items = expanded.Clone() as UIGame20ScrollWhirlItem[];
            }
            return items;
        }
        /// <summary>
        /// Same steps as StopScrolls, taking a plain array instead of params.
        /// </summary>
        internal void StopScrollsAt(int[] scrollIndex)
        {
            if (scrollIndex == null) { return; }

            if (_autoStopCor != null)
                StopCoroutine(_autoStopCor);

            _curStopScrollCount = 0;
            int index = -1;
            for (int i = 0; i < scrollIndex.Length; ++i)
            {
                index = scrollIndex[i];
                if (_enCurWhirlStatus[index] == WhirlStatus.Scrolling)
                {
                    _tweenerForScrollLst[index].ForEach(KillScrollTween);

                    m_NewAniForScroll2.DoStop(index);
                }
                else
                {
                    _curStopScrollCount++;
                }
            }
            _autoStopCor = StartCoroutine(AutoStopNextScroll());
        }

        /// <summary>
        /// Stops both spin sounds, returns every reel to None, then raises the status event, now
        /// None, and onScrollWinEvent with the stored total. It runs from PlayWinEffect, from
        /// OnAllScrollsStopped when there are no pay lines, and from OnWinSkip.
        /// </summary>
        private void FinishWin()
        {
            onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_START);
            onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_END);

            ClearWinDisplay();
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }
            // result event
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(GetWhirlStatus());
            }
            if (onScrollWinEvent != null)
            {
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
            }
        }

        /// <summary>
        /// Killing first matters: running tweens would otherwise move the reels off their start
        /// values again after the reset.
        /// </summary>
        internal void StopAndReset()
        {
            StopAll();
            ResetScrollView();
        }

        /// <summary>
        /// Clamps multiplier to 0 to 10 and builds the pay text and amount: with count 0 or less,
        /// pay × multiplier; otherwise pay × multiplier × count. Example: pay 50, count 3 and
        /// multiplier 12, clamped to 10, give "Symbol_Win Pays 50 x 3 x 10" and 1500.
        /// </summary>
        internal void ShowSymbolWin(long pay, int count, int multiplier)
        {
            multiplier = Mathf.Clamp(multiplier, 0, 10);
            var text = string.Empty;
            var win = 0L;
            if (count <= 0)
            {
                text = string.Format(_whrilingSymbolTwoText, pay.ToString(), multiplier.ToString());
                win = pay * multiplier;
            }
            else
            {
                text = string.Format(_whrilingSymbolThreeText, pay.ToString(), count.ToString(), multiplier.ToString());
                win = pay * multiplier * count;
            }
        }


        internal string GetWinText(string text)
        {
            var result = string.Empty;
            return result;
        }

        internal void RefreshScrollView()
        {
        }

        internal void SetScrollPosition(int index, float value)
        {
            m_Scroll[index].normalizedPosition = new Vector2(0f, value);
        }

        /// <summary>
        /// Same computation as ShowSymbolWin.
        /// </summary>
        internal void ShowSymbolWinText(long pay, int count, int multiplier)
        {
            multiplier = Mathf.Clamp(multiplier, 0, 10);
            var text = string.Empty;
            var win = 0L;
            if (count <= 0)
            {
                text = string.Format(_whrilingSymbolTwoText, pay.ToString(), multiplier.ToString());
                win = pay * multiplier;
            }
            else
            {
                text = string.Format(_whrilingSymbolThreeText, pay.ToString(), count.ToString(), multiplier.ToString());
                win = pay * multiplier * count;
            }
        }

        /// <summary>
        /// Same as SetWinInfo; OnAllScrollsStopped, PlayWinEffect and FinishWin read these values.
        /// </summary>
        internal void UpdateWinInfo(int[] payLineInfo, long totalWin, int winType)
        {
            _curWinPayLineInfo = payLineInfo;
            _lCurTotalWin = totalWin;
            _iCurWinType = winType;
        }

        internal void ClearWinView()
        {
        }
        /// <summary>
        /// Starts the looping start sound, then marks every reel Scrolling and resets the stop
        /// count before raising the status event, so listeners see Scrolling and later stop reports
        /// count from zero.
        /// </summary>
        internal void StartSpin(long betValue)
        {
            long totalValue = UIGame20Root.Instance.mLastServerTimestamp;
            // The value sent to the reel animator is the total from mLastServerTimestamp minus the bet, converted
            // to float.
            float scrollValue = totalValue - betValue;
            if (onPlaySound != null) onPlaySound(SDDeluxeSoundId.SDDELUXE_WHIRL_START, true);
            PrepareSpin();
            _iWindCount = 0;
            m_NewAniForScroll2.DoBegin(scrollValue);
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.Scrolling;
            }
            _curStopScrollCount = 0;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(GetWhirlStatus());
            }
        }
        /// <summary>
        /// Same sequence as StartSpin.
        /// </summary>
        internal void StartWhirl(long betValue)
        {
            long totalValue = UIGame20Root.Instance.mLastServerTimestamp;
            float scrollValue = totalValue - betValue;
            if (onPlaySound != null) onPlaySound(SDDeluxeSoundId.SDDELUXE_WHIRL_START, true);
            PrepareSpin();
            _iWindCount = 0;
            m_NewAniForScroll2.DoBegin(scrollValue);
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.Scrolling;
            }
            _curStopScrollCount = 0;
            if (onScrollStatusChangeEvent != null)
            {
                onScrollStatusChangeEvent(GetWhirlStatus());
            }
        }

        /// <summary>
        /// Must run before any spin or stop call, since it creates the tween lists, the random
        /// source and the position arrays. Each call subscribes OnScrollStatusChange and the skip
        /// listeners again; InitWhirl repeats the same setup.
        /// </summary>
        internal void MyStart()
        {
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }
            _tweenerForScrollLst = new List<Tweener>[]
            {
                new List<Tweener>(),
                new List<Tweener>(),
                new List<Tweener>(),
            };

            // 初始化Random
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            // Seeded from the first four bytes of a new GUID, so each run draws a different
            // sequence.
            _rdmNum = new System.Random(seed);

            _scrollStartValue = new float[3];
            _scrollEndValue = new float[3] { 1f, 1f, 1f };

            _scrollSymbolDic = new Dictionary<int, string[]>();
            _curTweenerList = new List<Tweener>();


            var symbols = new int[][] { new int[3], new int[3], new int[3] };
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    symbols[i][j] = _rdmNum.Next(1, 5);
                }
            }

            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.MyStart();
                m_NewAniForScroll2.onStatusChange += OnScrollStatusChange;
            }

            // InitScrollEndValue runs before the clone so every reel starts exactly at its end
            // value.
            InitScrollEndValue(symbols);
            _scrollStartValue = _scrollEndValue.Clone() as float[];

            ResetScrollPosition(0);
            ResetScrollPosition(1);
            ResetScrollPosition(2);

            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            if (m_WinRootV != null)
                m_WinRootV.SetActive(false);

            if (m_WinSkipButton != null)
                m_WinSkipButton.onClick.AddListener(OnWinSkip);
            if (m_WinSkipButtonV != null)
                m_WinSkipButtonV.onClick.AddListener(OnWinSkip);
        }

        /// <summary>
        /// Stops the five sounds, kills every reel and effect tween, stops both coroutines and the
        /// big-win animation, then kills tweens whose id equals this object's name. Needs MyStart
        /// or InitWhirl to have run, because _curTweenerList is created there.
        /// </summary>
        internal void StopAllEffects()
        {
            if (onStopSound != null)
            {
                onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_START);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_END);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WIN_WILD);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WIN_LINE);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WIN_COIN_FLY);
            }
            if (_tweenerForScrollLst != null)
            {
                for (int i = 0; i < _tweenerForScrollLst.Length; i++)
                {
                    _tweenerForScrollLst[i].ForEach(KillWhirlTween);
                }
            }
            if (_autoStopCor != null)
                StopCoroutine(_autoStopCor);

            if (_doThingsForWinCor != null)
                StopCoroutine(_doThingsForWinCor);

            _curTweenerList.ForEach(KillEffectTween);
            _curTweenerList.Clear();

            if (onBigWinAniStop != null)
            {
                onBigWinAniStop();
            }
            DOTween.Kill(this.gameObject.name);
        }

        private static void KillWhirlTween(Tweener tweener)
        {
            tweener.Kill(false);
        }

        private static void KillEffectTween(Tweener tweener)
        {
            tweener.Kill(false);
        }

        internal void RefreshScroll()
        {
        }

        /// <summary>
        /// Same steps as StopAllEffects.
        /// </summary>
        internal void StopAll()
        {
            if (onStopSound != null)
            {
                onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_START);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WHIRL_END);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WIN_WILD);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WIN_LINE);
                onStopSound(SDDeluxeSoundId.SDDELUXE_WIN_COIN_FLY);
            }
            if (_tweenerForScrollLst != null)
            {
                for (int i = 0; i < _tweenerForScrollLst.Length; i++)
                {
                    _tweenerForScrollLst[i].ForEach(KillWhirlTween);
                }
            }
            if (_autoStopCor != null)
                StopCoroutine(_autoStopCor);

            if (_doThingsForWinCor != null)
                StopCoroutine(_doThingsForWinCor);

            _curTweenerList.ForEach(KillEffectTween);
            _curTweenerList.Clear();

            if (onBigWinAniStop != null)
            {
                onBigWinAniStop();
            }
            DOTween.Kill(this.gameObject.name);
        }

        internal void PrepareSpin()
        {
        }

        internal void PrepareSpinView()
        {
        }

        /// <summary>
        /// Same setup as MyStart.
        /// </summary>
        internal void InitWhirl()
        {
            for (int i = 0; i < _enCurWhirlStatus.Length; i++)
            {
                _enCurWhirlStatus[i] = WhirlStatus.None;
            }
            _tweenerForScrollLst = new List<Tweener>[]
            {
                new List<Tweener>(),
                new List<Tweener>(),
                new List<Tweener>(),
            };

            // 初始化Random
            int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            _rdmNum = new System.Random(seed);

            _scrollStartValue = new float[3];
            _scrollEndValue = new float[3] { 1f, 1f, 1f };

            _scrollSymbolDic = new Dictionary<int, string[]>();
            _curTweenerList = new List<Tweener>();


            var symbols = new int[][] { new int[3], new int[3], new int[3] };
            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    symbols[i][j] = _rdmNum.Next(1, 5);
                }
            }

            if (m_NewAniForScroll2 != null)
            {
                m_NewAniForScroll2.MyStart();
                m_NewAniForScroll2.onStatusChange += OnScrollStatusChange;
            }

            InitScrollEndValue(symbols);
            _scrollStartValue = _scrollEndValue.Clone() as float[];

            ResetScrollPosition(0);
            ResetScrollPosition(1);
            ResetScrollPosition(2);

            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            if (m_WinRootV != null)
                m_WinRootV.SetActive(false);

            if (m_WinSkipButton != null)
                m_WinSkipButton.onClick.AddListener(OnWinSkip);
            if (m_WinSkipButtonV != null)
                m_WinSkipButtonV.onClick.AddListener(OnWinSkip);
        }

        /// <summary>
        /// Returns both reel sets to their start values, hides the win panels, restores the scale
        /// of the winning items and sets the win-type images from index 1 up to the hide colour;
        /// the image at index 0 keeps its colour.
        /// </summary>
        private void ResetScrollView()
        {
            for (int i = 0; i < m_Scroll.Length; ++i)
            {
                if (m_Scroll[i] != null)
                    m_Scroll[i].verticalNormalizedPosition = _scrollStartValue[i];
            }
            for (int i = 0; i < m_ScrollV.Length; ++i)
            {
                if (m_ScrollV[i] != null)
                    m_ScrollV[i].verticalNormalizedPosition = _scrollStartValue[i];
            }

            ClearWinDisplay();

            if (m_WinRoot != null)
                m_WinRoot.gameObject.SetActive(false);
            if (m_WinRootV != null)
                m_WinRootV.gameObject.SetActive(false);

            var winItems = m_NewAniForScroll2.GetWinTypeRoot();

            if (winItems != null)
            {
                if (winItems[0] != null)
                {
                    for (int i = 0; i < winItems[0].Length; i++)
                    {
                        winItems[0][i].transform.localScale = Vector3.one * m_ItemScale;
                    }
                }

                if (winItems[1] != null)
                {
                    for (int i = 0; i < winItems[1].Length; i++)
                    {
                        winItems[1][i].transform.localScale = Vector3.one * m_ItemScaleV;
                    }
                }
            }

            if (m_WinTypeFlickImg != null)
            {
                for (int i = 1; i < m_WinTypeFlickImg.Length; i++)
                {
                    m_WinTypeFlickImg[i].color = m_ItemFlickHideCol;
                }
            }

            if (m_WinTypeFlickImgV != null)
            {
                for (int i = 1; i < m_WinTypeFlickImgV.Length; i++)
                {
                    m_WinTypeFlickImgV[i].color = m_ItemFlickHideCol;
                }
            }
        }
        /// <summary>
        /// row counts from the third-last item of each reel: with 21 items, rows 0, 1 and 2 hide
        /// items 18, 19 and 20 in both reel sets. Any index or null error is caught and logged.
        /// </summary>
        private void HideSpecialItem(int index, int row)
        {
            try
            {
                var scroll = m_Scroll[index];
                var items = scroll.content.GetComponentsInChildren<UIGame20ScrollWhirlItem>();
                items[items.Length - 3 + row].HideIcon();

                scroll = m_ScrollV[index];
                items = scroll.content.GetComponentsInChildren<UIGame20ScrollWhirlItem>();
                items[items.Length - 3 + row].HideIcon();

            }
            catch (Exception ex)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + ex.Message);
            }
        }
    }
}
