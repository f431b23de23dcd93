/*
 * Drives a five-reel slot display built from UI ScrollRects whose content children are symbol
 * cells. MyStart must run first: it builds the symbol-to-icon and sprite lookups and seeds each
 * reel's last three cells with random symbols. StartScrollWhirl refills every reel from the pool
 * tables and chains DOTween tweens per reel (raise, looping roll, drop, rebound), staggered by
 * timeClip. SetResult puts the outcome into each reel's first three cells and, once reel one
 * finishes rolling, into its last three. When reel five lands with a result set, settlement
 * animates wins, cycles pay lines and returns to idle through the public callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
    using en_SceneState = Dragons5Proto.GameState;

    /// <summary>
    /// 鼓声朵朵转轮界面脚本
    /// </summary>
    sealed class UIGame17ScrollWhirlScp : UnityEngine.MonoBehaviour
    {
        #region delegate
        /// <summary>
        /// Receives the new reel state; it is raised on entering Scrolling, Settlement and None,
        /// but not on ScrollEnd, which _DoForDown sets silently.
        /// </summary>
        public delegate void OnScrollStatusChangeEvent(EnScrollData_Status status);

        /// <summary>
        /// Raised only from _ResetRollToIdle, with the stored total win passed as both arguments.
        /// </summary>
        public delegate void OnScrollWinEvent(long value, long winNum);

        /// <summary>
        /// Each element is a {reel, row} pair; _PlayRedBagFly collects pairs only from reels 0 and
        /// 4, and the array may be empty.
        /// </summary>
        public delegate void OnRedBagFlyEvent(int[][] position);

        /// <summary>
        /// Invoked for a scatter cell on reels 1 to 3 once its coin animation has started.
        /// </summary>
        public delegate void OnPlayRechargedEvent(int reelIndex, int symbolIndex);

        /// <summary>
        /// reelIndex here is the cell index 3 × reel + row; the return value tells _PlaySymbolAni
        /// whether an animation started, which decides the status that cell earns.
        /// </summary>
        public delegate bool OnPlayScrollAniEvent(int reelIndex, UIGame17FrameAnimation.en_symbol_type status);

        /// <summary>
        /// isLoop is true only for the spin-start sound; every other call passes false.
        /// </summary>
        public delegate void OnPlaySound(FiveDragonSoundId audio, bool isLoop = false);
        /// <summary>
        /// 滚动状态变化
        /// </summary>
        public OnScrollStatusChangeEvent onScrollStatusChangeEvent;
        /// <summary>
        /// 玩家赢钱结束自动清分
        /// </summary>
        public OnScrollWinEvent onScrollWinEvent;
        /// <summary>
        /// 红包飞闪
        /// </summary>
        public OnRedBagFlyEvent onRedBagFlyEvent;
        //充值满九元特效的播放事件
        public OnPlayRechargedEvent onPlayRechargedEvent;
        /// <summary>
        /// 播放捞月亮动画
        /// </summary>
        public OnPlayScrollAniEvent onPlayScrollAniEvent;
        /// <summary>
        /// 播放音效
        /// </summary>
        public OnPlaySound onPlaySound;
        /// <summary>
        /// 播放连花紫色框
        /// </summary>
        public Action<bool> onPlayLianhuaEvent;
        /// <summary>
        /// 结束帧动画事件
        /// </summary>
        public Action onStopFrameAniEvent;
        /// <summary>
        /// 获得优先级最高的夺宝中奖事件
        /// </summary>
        public Action onScatterWinEvent;
        /// <summary>
        /// 设置左上角连花的value
        /// </summary>
        public Action<int, char> onSetLianhuaValueEvent;
        #endregion

        #region 枚举
        /// <summary>
        /// Reel cycle: None → Scrolling (StartScrollWhirl) → ScrollEnd (each _DoForDown) →
        /// Settlement (_PlayNote5) → None (_ResetRollToIdle).
        /// </summary>
        public enum EnScrollData_Status
        {
            //默认状态,没有转动
            None,
            //滚动中
            Scrolling,
            //滚动结束
            ScrollEnd,
            //结算中
            Settlement,
        }
        /// <summary>
        /// Declaration order is a priority: _DoForWinShow keeps the highest value across all
        /// animated cells by integer comparison and _PlayWinSound picks the sound from it, so
        /// reordering the members changes which sound plays.
        /// </summary>
        private enum EnCubeIcon_ScatterHave_Status
        {
            None,     //默认状态
            Flicker,  //闪动
            Frame,    //框闪
            Coin,     //元宝
            Dragon,   //神龙
        }
        #endregion

        #region 变量
        #region 公开变量

        [UnityEngine.SerializeField]
        private UnityEngine.Sprite m_CubeDefaultBgIcon; //方格转动的时候默认的icon
        [UnityEngine.SerializeField]
        private UnityEngine.Sprite m_CubeIconBgIcon; //可研究的图片
        /// <summary>
        /// Loaded into _scrollIconDic by sprite name in MyStart; every sprite name any symbol
        /// variant refers to must be here once, because Dictionary.Add throws on a duplicate name.
        /// </summary>
        [UnityEngine.SerializeField]
        private UnityEngine.Sprite[] m_BothScrollIcon; // 两侧转轮上面的icon
        /// <summary>
        /// The five reels are addressed as indices 0–4 elsewhere (result arrays, pool slots, cell
        /// index 3 × reel + row) in this field order.
        /// </summary>
        [UnityEngine.SerializeField]
        private UnityEngine.UI.ScrollRect m_ScrollOne; // 第一个转轮
        [UnityEngine.SerializeField]
        private UnityEngine.UI.ScrollRect m_ScrollTwo; // 第二个转轮
        [UnityEngine.SerializeField]
        private UnityEngine.UI.ScrollRect m_ScrollThree; // 第三个转轮
        [UnityEngine.SerializeField]
        private UnityEngine.UI.ScrollRect m_ScrollFour; // 第四个转轮
        [UnityEngine.SerializeField]
        private UnityEngine.UI.ScrollRect m_ScrollFive; // 第五个转轮
        /// <summary>
        /// Needs at least three entries: MyStart clears indices 0–2 directly, and _DoForLineShow
        /// indexes it by a line's first point value.
        /// </summary>
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text[] m_WinValueText; //赢的数值
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Button m_SkipButton; //跳过按钮
        /// <summary>
        /// ShowWinLine addresses these pieces as reel × 3 + line point value, so reel four uses
        /// indices 12 to 14 when point values run 0–2.
        /// </summary>
        [UnityEngine.SerializeField]
        private UIGame17WinLineItem[] m_WinLineItem; //赢得线条

        //当前转轮状态
        private EnScrollData_Status _enCurWhirlStatus = EnScrollData_Status.None;

        /// <summary>
        /// 符号转icon信息 key：符号名称 value：符号icon名称和特殊图标
        /// </summary>
        private Dictionary<string, IconDataBase> _symbolToIconDataDic;
        /// <summary>
        /// 转轮上面的icon key icon路径  value Sprite
        /// </summary>
        private Dictionary<string, Sprite> _scrollIconDic;
        /// <summary>
        /// sprite池 key符号 value每个转轮的数量
        /// </summary>
        private Dictionary<string, SymbolPoolDataBase> _symbolPoolDataDic;
        /// <summary>
        /// table 里面sort的符号名称数组
        /// </summary>
        private string[] _symbolSortName;
        /// <summary>
        /// 随机数
        /// </summary>
        private System.Random _rdmNum;
        /// <summary>
        /// 当前中奖信息
        /// </summary>
        private string[,] _curWinSymbol;
        /// <summary>
        /// 赢得线信息
        /// </summary>
        private Dragons5Proto.PayLineData[] _curWinPayLineInfo;
        /// <summary>
        /// 当前中奖总钱数
        /// </summary>
        private long _lCurTotalWin;
        /// <summary>
        /// 是否有红包
        /// </summary>
        private bool _bIsHaveRedBag;
        ///每个格子从0-1的滚动
        public float raise0 = 0.0f;
        ///每个格子从1-1，带回弹的滚动
        public float raise1;
        //每个格子从1-1.1，带回弹的滚动，弹回目标值
        public float roll0;
        ///每个格子每次滚动的时间100
        public float timeRaise;
        /// <summary>
        /// Copies of each reel's verticalNormalizedPosition, refreshed every frame by Update.
        /// </summary>
        public float v1, v2, v3, v4, v5;
        /// <summary>
        /// roll0 and roll1 are the start and end of every looping roll tween; after the roll the
        /// reel is snapped back to 0 before the drop.
        /// </summary>
        public float roll1 = 1;
        public float down0 = 1;
        public float down1 = 1.1f;
        /// <summary>
        /// Offset added to the content's anchored y for the landing drop; _DoForDown moves down by
        /// this amount and then rebounds to the starting y.
        /// </summary>
        public float downAxisY = -120.0f;
        /// <summary>
        /// In _DoForSpin a reel's roll time is timeRoll plus its stagger, split over quanshu loops:
        /// reel three (stagger 1.0) rolls 3.5 s as loops of 3.5 / 3 s.
        /// </summary>
        public float timeRoll = 2.5f; //每滚一圈的时间给2.5s
        public float timeDown = 0.18f; //下拉的时间给0.18s
        public float timeRebound = 0.32f; //弹回的时间给0.32s
        /// <summary>
        /// Per-reel stagger: reel k (0–4) gets k × timeClip added to its roll, so with 0.5 the
        /// reels land 0.5 s apart; SkipToResult uses the same offsets.
        /// </summary>
        public float timeClip = 0.50f; //每缩短一秒给0.50s
        /// <summary>
        /// Divisor for the roll loop length in _DoForSpin and _SetScrollRectEndPosition, so it must
        /// not be zero.
        /// </summary>
        public int quanshu = 3;   //转3圈
        /// <summary>
        /// 所有转轮一次转动的时间
        /// </summary>
        public float _eachWhirlTime = 6.0f;
        /// <summary>
        /// 每个转动停止的时间间隔
        /// </summary>
        public float _eachDelayTime = 0.40f;
        #endregion

        #region 保护变量
        /// <summary>
        /// 每个快速闪动次数
        /// </summary>
        private float _cubeFlickerTime = 0.02f;
        /// <summary>
        /// 每闪动一次方格的时候需要延时
        /// </summary>
        private float _cubeFlickerTimeDelay = 0.16f;
        /// <summary>
        /// 闪动的次数
        /// </summary>
        private int _cubeFlickerTimes = 3;
        /// <summary>
        /// 处理过当前转轮应该所有移动的tweener
        /// </summary>
        private List<DG.Tweening.Tweener> _curTweenerList;
        /// <summary>
        /// 判断这次转轮滚动里有几个夺宝符号，初始的时候设置为零
        /// </summary>
        private int _coinSymbolCount = 0;
        /// <summary>
        /// 判定夺宝的符号
        /// </summary>
        private string _coinSymbolStr = string.Empty;
        /// <summary>
        /// 找有夺宝的坐标
        /// </summary>
        private int[] _coinHavePS = new int[2] { -1, -1 };
        /// <summary>
        /// 输出的灯变化协程
        /// </summary>
        private Coroutine _doForWinCor;
        /// <summary>
        /// 线连线协程
        /// </summary>
        private Coroutine _doForLineCor;
        /// <summary>
        /// Holds one symbol's sprite names per context: _GetScrollIcon reads scrollIconName in the
        /// init and common-game states, one of the five wild* names in the small game according to
        /// the current dragon location, and resultIconName in the turnover state.
        /// </summary>
        public struct IconDataBase
        {
            /// <summary>
            /// 随机摇奖Icon
            /// </summary>
            public string scrollIconName;
            /// <summary>
            /// 转盘滚结束的icon
            /// </summary>
            public string resultIconName;
            /// <summary>
            /// 主游戏遇到万能雀
            /// </summary>
            public string wildPheonix;
            /// <summary>
            /// 主游戏遇到夺宝鱼
            /// </summary>
            public string wildFish;
            /// <summary>
            /// 主游戏遇到猴王麒麟
            /// </summary>
            public string wildKirin;
            /// <summary>
            /// 主游戏遇到烏龜
            /// </summary>
            public string wildTurtle;
            /// <summary>
            /// 主游戏遇到神龙
            /// </summary>
            public string wildDragon;
            /// <summary>
            /// Returned by GetSpecialCubeImageName; filled from index 8 of the localized symbol
            /// entry.
            /// </summary>
            public string scrollSpecial;
        }

        /// <summary>
        /// Per-symbol remaining counts, one slot per reel; the arrays are reference types, so
        /// decrementing an element through a dictionary lookup changes the stored counts even
        /// though the struct itself is copied.
        /// </summary>
        public struct SymbolPoolDataBase
        {
            /// <summary>
            /// 主游戏随机符号池
            /// </summary>
            public int[] iMainPool;
            /// <summary>
            /// 小游戏的随机符号池
            /// </summary>
            public int[] iSmallPool;
        }
        #endregion
        #endregion

        #region 函数
        /// <summary>
        /// 当前转轮状态
        /// </summary>
        public EnScrollData_Status CurWhirlStatus
        {
            get { return _enCurWhirlStatus; }
        }

        /// <summary>
        /// 夺宝的坐标
        /// </summary>
        public int[] CoinHavePS
        {
            // Returns the array produced by the last GetCoinPSForJackpot or GetMidThreeCoinPS
            // call; both assign a new array rather than overwrite it, so a reference taken earlier
            // keeps its old values.
            get { return _coinHavePS; }
        }

        /// <summary>
        /// 初始化状态
        /// </summary>
        public void MyStart()
        { 
            //隐藏opt side key 
            if (m_SkipButton != null)
            {
                // Hides the skip button and drops the reference, so the later m_SkipButton checks
                // in this class (listener hookup, hiding) see null from here on.
                m_SkipButton.gameObject.SetActive(false);
                m_SkipButton = null;
            }
            _enCurWhirlStatus = EnScrollData_Status.None;  //默认状态
            //导致伪随机
            int guid = System.BitConverter.ToInt32(
            System.Guid.NewGuid().ToByteArray(), 0);
            // Seeds from the first four bytes of a new Guid rather than the default time-based
            // seed; this generator drives every reel fill.
            _rdmNum = new System.Random(guid);
            //获取符号名称列表
            _symbolSortName = RenteZo<LocManager>.GetInstance().GetDragonSymbolNames();
            //处理符号转icon的数据
            _symbolToIconDataDic = new Dictionary<string, IconDataBase>();
            //处理转盘符号池
            _symbolPoolDataDic = new Dictionary<string, SymbolPoolDataBase>();
            _scrollIconDic = new Dictionary<string, Sprite>();
            _curTweenerList = new List<Tweener>();
            // Symbol ids are read as KEY_Phoenix + i, so the DragonSymbolId values for all
            // iSymCount symbols must be consecutive starting at KEY_Phoenix.
            DragonSymbolId refKeystart = DragonSymbolId.KEY_Phoenix;  //0th Local语言字典

            int iSymCount = RenteZo<LocManager>.GetInstance().GetDragonSymbolCount();
            for (int i = 0; i < iSymCount; i++) 
            {
                // Each entry must hold at least nine strings: index 0 is the dictionary key and
                // 1–8 fill the fields; a short entry or a duplicate key throws, is logged with its
                // index, and that symbol is skipped.
                try 
                {
                    IconDataBase iconDataInfo = new IconDataBase();
                    string[] strKeyNames = RenteZo<LocManager>.GetInstance().GetDragonSymbol((DragonSymbolId)(refKeystart + i)); //刷新各个序号的Symbol
                    iconDataInfo.scrollIconName = strKeyNames[1]; //旋转图标名
                    iconDataInfo.resultIconName = strKeyNames[2]; //结果图标名
                    iconDataInfo.wildPheonix = strKeyNames[3]; //凤凰
                    iconDataInfo.wildFish = strKeyNames[4]; //Fish
                    iconDataInfo.wildKirin = strKeyNames[5]; //kirin
                    iconDataInfo.wildTurtle = strKeyNames[6]; //乌龟
                    iconDataInfo.wildDragon = strKeyNames[7]; //神龙
                    iconDataInfo.scrollSpecial = strKeyNames[8]; //特殊图标
                    _symbolToIconDataDic.Add(strKeyNames[0], iconDataInfo);
                } catch (System.Exception e) 
                {
                    UnityEngine.Debug.LogError("Load data error. " + i + " " + e.Message);
                }
            }
            // This loop is not guarded, so a duplicate sprite name ends MyStart with an exception.
            for (int i = 0; i < m_BothScrollIcon.Length; i++)
            {
                _scrollIconDic.Add(m_BothScrollIcon[i].name, m_BothScrollIcon[i]);
            }
            m_WinValueText[0].text = string.Empty;
            m_WinValueText[1].text = string.Empty;
            m_WinValueText[2].text = string.Empty;

            //刷新转动条
            int[] randomNum = new int[15];
            // Fifteen random indices, three per reel, give each reel random result cells before
            // the first spin; Next excludes its upper bound, so every index is valid for
            // _symbolSortName.
            for (int i = 0; i < 15; i++)
            {
                randomNum[i] = _rdmNum.Next(0, _symbolSortName.Length);
            }
            _SetScrollIcon(m_ScrollOne, _GetScrollIcon(_symbolSortName[randomNum[0]]), _GetScrollIcon(_symbolSortName[randomNum[1]]), _GetScrollIcon(_symbolSortName[randomNum[2]]), false);
            _SetScrollIcon(m_ScrollTwo, _GetScrollIcon(_symbolSortName[randomNum[3]]), _GetScrollIcon(_symbolSortName[randomNum[4]]), _GetScrollIcon(_symbolSortName[randomNum[5]]), false);
            _SetScrollIcon(m_ScrollThree, _GetScrollIcon(_symbolSortName[randomNum[6]]), _GetScrollIcon(_symbolSortName[randomNum[7]]), _GetScrollIcon(_symbolSortName[randomNum[8]]), false);
            _SetScrollIcon(m_ScrollFour, _GetScrollIcon(_symbolSortName[randomNum[9]]), _GetScrollIcon(_symbolSortName[randomNum[10]]), _GetScrollIcon(_symbolSortName[randomNum[11]]), false);
            _SetScrollIcon(m_ScrollFive, _GetScrollIcon(_symbolSortName[randomNum[12]]), _GetScrollIcon(_symbolSortName[randomNum[13]]), _GetScrollIcon(_symbolSortName[randomNum[14]]), false);
            if (m_SkipButton)
            {
                m_SkipButton.onClick.AddListener(_PlayWinFlicker);
                m_SkipButton.gameObject.SetActive(false);
            }
            // Stores the scatter symbol's key name, index 0 of its localized entry.
            _coinSymbolStr = RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Scatter)[0];  //得到Scatter的结果图标名
        }
        /// <summary>
        /// Resets cell scales, result-cell specials, positions and win texts whenever the object
        /// becomes active; this uses only serialized references, not the lookups MyStart builds.
        /// </summary>
        void OnEnable()
        {
            _ResetCell();
        }

        /// <summary>
        /// Only the status and win callbacks are cleared here; the other delegates keep their
        /// subscribers.
        /// </summary>
        void OnDestroy()
        {
            if (m_SkipButton)
                m_SkipButton.onClick.RemoveAllListeners();
            onScrollStatusChangeEvent = null;
            onScrollWinEvent = null;
        }

        /// <summary>
        /// Mirrors each reel's position into v1–v5 every frame.
        /// </summary>
        private void Update()
        {
            v1 = m_ScrollOne.verticalNormalizedPosition;
            v2 = m_ScrollTwo.verticalNormalizedPosition;
            v3 = m_ScrollThree.verticalNormalizedPosition;
            v4 = m_ScrollFour.verticalNormalizedPosition;
            v5 = m_ScrollFive.verticalNormalizedPosition;
        }
        /// <summary>
        /// 获取特殊格子的图片名称
        /// </summary>
        /// <returns>The special cube image name.</returns>
        /// <param name="symbol">Symbol.</param>
        public string GetSpecialCubeImageName(string symbol)
        {
            // Returns the empty string for a symbol that MyStart did not load.
            string result = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                result = _symbolToIconDataDic[symbol].scrollSpecial;
            }
            return result;
        }
        /// <summary>
        /// 转轮开始转的方法
        /// </summary>
        /// <param name="lMSendTime">服务器发送的时间</param> 
        public void StartScrollWhirl(long lMSendTime)
        {
            // Order matters: the state event fires and the reels are refilled and reset before any
            // tween starts, so the random strip is in place when the roll begins.
            _enCurWhirlStatus = EnScrollData_Status.Scrolling;
            if (null != onScrollStatusChangeEvent)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            //刷新随机转轮
            _RefreshAllReels();

            //播放所有音效
            long lClientTime = UIGame17Root.Instance().GetServerTime();
            float fTimePass = lClientTime - lMSendTime;
            float fTimeNeedRoll = _eachWhirlTime + 5.0f * _eachDelayTime;
            // The elapsed time since lMSendTime is clamped to 0 … _eachWhirlTime + 5 ×
            // _eachDelayTime, which is 8 with the defaults; a negative difference becomes 0 and a
            // late start shortens the spin instead of overrunning it.
            fTimePass = Mathf.Clamp(fTimePass, 0, fTimeNeedRoll);
            if (null != onPlaySound)
            {
                onPlaySound(FiveDragonSoundId.FIVEDRAGON_WHIRL_START, true);
            }
            _coinSymbolCount = 0; //在转动开始的时候将夺宝个数初始化

            // All five reels start together and their stop order comes from the k × timeClip extra
            // roll time; each reel has its own completion callback, and only the fifth
            // (_PlayNote5) leads to settlement.
            _DoForSpin(m_ScrollOne, fTimePass, 0 * timeClip, _PlayNote1);
            _DoForSpin(m_ScrollTwo, fTimePass, 1 * timeClip, _PlayNote2);
            _DoForSpin(m_ScrollThree, fTimePass, 2 * timeClip, _PlayNote3);
            _DoForSpin(m_ScrollFour, fTimePass, 3 * timeClip, _PlayNote4);
            _DoForSpin(m_ScrollFive, fTimePass, 4 * timeClip, _PlayNote5);
        }

        /// <summary>
        /// 刚进入的时候如果结果不为无则调用该方法
        /// </summary>
        /// <param name="winPay">Win pay.</param>
        /// <param name="lCurTotalWin">Hit icons.</param>
        public void EnterRoll(Dragons5Proto.PayLineData[] winPay, long lCurTotalWin)
        {
            // Pay lines and total win stored here are read at settlement, by the flicker and line
            // coroutines and by _ResetRollToIdle, so this must be set before reel five lands.
            _curWinPayLineInfo = winPay;
            _lCurTotalWin = lCurTotalWin;
        }

        /// <summary>
        /// 设置转轮结果
        /// </summary>
        /// <param name="winSymbol">结果符号</param>
        /// <param name="isHaveRedBag">是否有红包</param>
        public void SetResult(string[,] winSymbol, bool isHaveRedBag)
        {
            // winSymbol is indexed [reel, row] with 5 × 3 entries; the post-increment in each
            // third argument moves to the next reel after row 2 is read.
            int i = 0;
            int j = 0;
            _curWinSymbol = winSymbol;
            _bIsHaveRedBag = isHaveRedBag;
            // Results go into the first three cells, the top of the content, which come into view
            // as the roll tween reaches position 1; _RefreshCurScrollWheelIcon later copies them
            // into the last three cells so the snap back to position 0 shows the same symbols.
            _SetScrollTopIcon(m_ScrollOne, _GetScrollIcon(winSymbol[i, j]), _GetScrollIcon(winSymbol[i, j + 1]), _GetScrollIcon(winSymbol[i++, j + 2]), false);
            _SetScrollTopIcon(m_ScrollTwo, _GetScrollIcon(winSymbol[i, j]), _GetScrollIcon(winSymbol[i, j + 1]), _GetScrollIcon(winSymbol[i++, j + 2]), false);
            _SetScrollTopIcon(m_ScrollThree, _GetScrollIcon(winSymbol[i, j]), _GetScrollIcon(winSymbol[i, j + 1]), _GetScrollIcon(winSymbol[i++, j + 2]), false);
            _SetScrollTopIcon(m_ScrollFour, _GetScrollIcon(winSymbol[i, j]), _GetScrollIcon(winSymbol[i, j + 1]), _GetScrollIcon(winSymbol[i++, j + 2]), false);
            _SetScrollTopIcon(m_ScrollFive, _GetScrollIcon(winSymbol[i, j]), _GetScrollIcon(winSymbol[i, j + 1]), _GetScrollIcon(winSymbol[i++, j + 2]), false);
        }

        /// <summary>
        /// 快速停止转轮到结果
        /// </summary>
        public void SkipToResult()
        {
            // Kills the running spin first so the rebuilt tweens are the only ones driving
            // verticalNormalizedPosition.
            StopTwelveMove();
            // Keeps the same k × timeClip stagger as StartScrollWhirl; only reel five gets
            // _PlayNote5, so settlement still follows the last landing.
            _SetScrollRectEndPosition(m_ScrollOne, 0 * timeClip, null);
            _SetScrollRectEndPosition(m_ScrollTwo, 1 * timeClip, null);
            _SetScrollRectEndPosition(m_ScrollThree, 2 * timeClip, null);
            _SetScrollRectEndPosition(m_ScrollFour, 3 * timeClip, null);
            _SetScrollRectEndPosition(m_ScrollFive, 4 * timeClip, _PlayNote5);
        }

        /// <summary>
        /// 停止所有移动并重置方格
        /// </summary>
        public void StopAndResetWhirl()
        {
            // Killing tweens before _ResetCell keeps an unfinished tween from moving a reel again
            // after it has been reset.
            StopTwelveMove();
            _ResetCell();
        }

        /// <summary>
        /// 播放赢钱闪烁
        /// </summary>
        public void ShowWinFlicker()
        {
            _PlayWinFlicker();
        }

        public void ClearWin()
        {
        }

        /// <summary>
        /// 闪烁牌赢钱的信息
        /// </summary>
        private void _PlayWinFlicker()
        {
            //隐藏所有winvalue
            StopAndResetWhirl();
            // Requires _curWinPayLineInfo to be non-null, since its Length is read without a
            // check; the inner loop stops at the first line whose iLineNum is not between 1 and
            // LINE_POINT_COUNT.Length − 1, or after WIN_REM_LINE_LIMIT lines.
            bool[,] result2P = new bool[5, 3];
            for (int i = 0; i < _cubeFlickerTimes; i++)
            {
                for (int j = 0; j < _curWinPayLineInfo.Length && 0 < _curWinPayLineInfo[j].iLineNum && _curWinPayLineInfo[j].iLineNum < MiscTableDataManager.LINE_POINT_COUNT.Length && j < MiscTableDataManager.WIN_REM_LINE_LIMIT; j++)
                {
                    int[] lineScore = MiscTableDataManager.LINE_POINT_COUNT[_curWinPayLineInfo[j].iLineNum];

                    for (int k = 0; k < lineScore.Length; k++)
                    {
                        // A line point value v marks row 2 − v, the same mapping the other line
                        // methods use.
                        result2P[k, 2 - lineScore[k]] = true;
                    }
                    // The Lianhua event fires once per qualifying line on each of the
                    // _cubeFlickerTimes passes.
                    if (_curWinPayLineInfo[j].WildCnt > 0 && _curWinPayLineInfo[j].SelectMultiplier > 1)
                        if (null != onPlayLianhuaEvent)
                            onPlayLianhuaEvent.Invoke(true);
                }
            }
            // The endless line cycle is stored in _doForWinCor here, which StopTwelveMove also
            // stops; the reel state then goes straight to idle while the lines keep cycling.
            _doForWinCor = StartCoroutine(_DoForLineShow());
            _ResetRollToIdle();
            if (m_SkipButton)
            {
                //隐藏skip的按钮
                m_SkipButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 找到中奖线上连续三个夺宝的坐标
        /// </summary>
        public int[] GetCoinPSForJackpot()
        {
            // Starts from {-1, -1}, which is what the caller gets when no scatter line has three
            // scatters in a row from reel 0, or when anything throws.
            _coinHavePS = new int[] { -1, -1 };
            try
            {
                if (_curWinPayLineInfo != null)
                {
                    string scatter = RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Scatter)[0];
                    for (int i = 0; i < _curWinPayLineInfo.Length; i++)
                    {
                        // Only pay lines whose winning symbol is the scatter are examined.
                        if (_curWinPayLineInfo[i].WinSymbol.Equals(scatter))
                        {
                            int[] linePoints = MiscTableDataManager.LINE_POINT_COUNT[_curWinPayLineInfo[i].iLineNum];
                            int coinCount = 0;
                            // Walks the line from reel 0 and stops at the first non-scatter cell;
                            // on the third consecutive scatter it records that cell and sets i
                            // past the end to leave the outer loop too. Example: points
                            // {1,1,1,0,2} with scatters on reels 0–2 in row 1 gives {2, 1}.
                            for (int j = 0; j < linePoints.Length; j++)
                            {
                                int reel = j;
                                int row = 2 - linePoints[j];
                                if (_curWinSymbol[reel, row].Equals(scatter))
                                {
                                    coinCount++;
                                    if (coinCount == 3)
                                    {
                                        _coinHavePS[0] = reel;
                                        _coinHavePS[1] = row;
                                        i = _curWinPayLineInfo.Length;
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
            catch (System.Exception e)
            {
                Debug.Log("find coin ps for jackpot error ! " + e.Message);
                _coinHavePS = new int[] { -1, -1 };
            }
            return _coinHavePS;
        }

        /// <summary>
        /// 在中间三个转轮里随机找一个夺宝的坐标
        /// </summary>
        public int[] GetMidThreeCoinPS()
        {
            // Collects every scatter cell on reels 1–3 as {reel, row} and chooses one entry by
            // Unity's random range; with none found, or when the scan throws (for example before
            // SetResult), it returns {-1, -1}.
            _coinHavePS = new int[] { -1, -1 };
            try
            {
                string scatter = RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Scatter)[0];
                List<int[]> coinList = new List<int[]>();
                for (int i = 1; i <= 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (_curWinSymbol[i, j].Equals(scatter))
                        {
                            int[] ps = new int[2];
                            ps[0] = i;
                            ps[1] = j;
                            coinList.Add(ps);
                        }
                    }
                }
                if (coinList.Count > 0)
                {
                    int index = UnityEngine.Random.Range(0, coinList.Count - 1);
                    _coinHavePS = coinList[index];
                }
            }
            catch (System.Exception e)
            {
                Debug.Log("find mid three coin error ! " + e.Message);
                _coinHavePS = new int[] { -1, -1 };
            }
            return _coinHavePS;
        }

        /// <summary>
        /// Ends a spin: state None with its event, then the win event with _lCurTotalWin for both
        /// values; it stops neither the coroutines nor the line cycle.
        /// </summary>
        void _ResetRollToIdle()
        {
            if (m_SkipButton)
            {
                //隐藏skip的按钮
                m_SkipButton.gameObject.SetActive(false);
            }
            _enCurWhirlStatus = EnScrollData_Status.None;
            if (null != onScrollStatusChangeEvent)
            {
                onScrollStatusChangeEvent(_enCurWhirlStatus);
            }
            if (null != onScrollWinEvent)
                onScrollWinEvent(_lCurTotalWin, _lCurTotalWin);
        }
        /// <summary>
        /// 每个线路的消失和出现动画
        /// </summary>
        private Tween _doForCell(UnityEngine.UI.ScrollRect target, int index, int rectCount, Color win, Dragons5Proto.PayLineData info = null)
        {
            // Builds a flicker tween for one cell: index counts from the end of the content
            // (childCount 30, index 2 → child 27), the cell's first child shrinks to 0 over
            // _cubeFlickerTime and grows back to 1 after _cubeFlickerTimeDelay. With info,
            // starting writes the win value into m_WinValueText[index] and draws the line;
            // finishing clears that text and all lines. The tween is returned, not added to
            // _curTweenerList.
            Tween tween = null;
            int downRectCount = Mathf.Clamp(target.content.childCount - index - 1, 0, target.content.childCount);
            tween = target.content.GetChild(downRectCount).GetChild(0).DOScale(0, _cubeFlickerTime).OnStart(() =>
            {
                if (info != null && this.m_WinValueText != null && 0 <= index && index < this.m_WinValueText.Length)
                {
                    this.m_WinValueText[index].text = WelrovoUtils.CountByDot(info.winScore);

                    ShowWinLine(info, win);
                }
                Debug.Log(target.name + " Start now " + Time.time);
            }).OnComplete(() =>
            {
                target.content.GetChild(downRectCount).GetChild(0).DOScale(1, _cubeFlickerTime).OnComplete(() =>
                {
                    this.m_WinValueText[index].text = string.Empty;
                    target.content.GetChild(downRectCount).GetChild(0).localScale = Vector3.one;
                    _HideWinLine();
                    Debug.Log(target.name + " End now " + Time.time);
                }).SetDelay(_cubeFlickerTimeDelay);
            });

            return tween;
        }

        /// <summary>
        /// 显示赢得线
        /// </summary>
        /// <param name="info">赢得线信息</param>
        /// <param name="color">线的颜色</param>
        public void ShowWinLine(Dragons5Proto.PayLineData info, Color color)
        {
            // Draws one pay line as a chain of pieces addressed as reel × 3 + point value: the
            // first cell gets a LeftMid entry, each following cell matching WinSymbol or wild gets
            // a long segment, and the chain ends with a RightMid cap carrying iLineNum on the last
            // matching cell. An exception is logged and leaves the line partly drawn.
            try
            {
                _HideWinLine();
                int[] linePoints = MiscTableDataManager.LINE_POINT_COUNT[info.iLineNum];
                bool isContinue = true;
                m_WinLineItem[linePoints[0]].ShowLine(color, UIGame17WinLineItem.LineType.LongLine, UIGame17WinLineItem.AngleType.LeftMid, -1);
                UIGame17WinLineItem.AngleType direction = UIGame17WinLineItem.AngleType.None;
                UIGame17WinLineItem.LineType lineType = UIGame17WinLineItem.LineType.None;
                UIGame17WinLineItem.LineType lastLineType = UIGame17WinLineItem.LineType.None;
                for (int i = 1; i < linePoints.Length; i++)
                {
                    // Example: points {1, 2, …} at i = 1 give curIndex 5, lastIndex 1, offset 1,
                    // incoming angle 4 on the current cell and outgoing angle 7 on the previous
                    // one.
                    int curIndex = i * 3 + linePoints[i];
                    int lastIndex = (i - 1) * 3 + linePoints[i - 1];
                    int offset = linePoints[i] - linePoints[i - 1];
                    direction = (UIGame17WinLineItem.AngleType)(3 + offset);
                    bool isSame = false;
                    if (isContinue)
                    {
                        // _curWinSymbol is indexed by row, which is 2 − point value.
                        isSame = _curWinSymbol[i, 2 - linePoints[i]].Equals(info.WinSymbol);
                        string wildSymbol = RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Wild)[0];
                        if (_curWinSymbol[i, 2 - linePoints[i]].Equals(wildSymbol))
                        {
                            isSame = true;
                        }
                        isContinue = isSame;
                    }
                    else
                    {
                        isSame = false;
                    }
                    if (isSame)
                    {
                        lineType = UIGame17WinLineItem.LineType.LongLine;
                        m_WinLineItem[curIndex].ShowLine(color, lineType, direction, -1);
                        lastLineType = m_WinLineItem[lastIndex].GetLineType();
                        m_WinLineItem[lastIndex].ShowLine(color, lastLineType, (UIGame17WinLineItem.AngleType)(8 - offset), -1);
                        m_WinLineItem[lastIndex].ShowNumberValue();
                    }
                    else
                    {
                        // First mismatch: the previous cell gets the end cap with the current
                        // lineType, which is still None if reel 1 already fails, and the method
                        // returns.
                        m_WinLineItem[lastIndex].ShowLine(color, lineType, UIGame17WinLineItem.AngleType.RightMid, info.iLineNum);
                        return;
                    }
                }
                // All five matched: reel four's piece (12 + point value) gets the end cap.
                m_WinLineItem[linePoints[4] + 12].ShowLine(color, lineType, UIGame17WinLineItem.AngleType.RightMid, info.iLineNum);
            }
            catch (System.Exception e)
            {
                Debug.Log("Show win line error !!" + e.Message);
            }
        }

        /// <summary>
        /// 隐藏所有赢得线
        /// </summary>
        private void _HideWinLine()
        {
            if (m_WinLineItem != null)
            {
                for (int i = 0; i < m_WinLineItem.Length; i++)
                {
                    m_WinLineItem[i].HideLine();
                }
            }
        }

        /// <summary>
        /// 设置某个方格的缩放
        /// </summary>
        private void _SetCellScale(UnityEngine.UI.ScrollRect target, int index, Vector2 scale)
        {
            // Ignores a null reel or an index at or beyond the child count; index 0 is the last
            // child, and the scale goes to that cell's first child, not the cell itself.
            if (target == null || index >= target.content.childCount)
            {
                return;
            }
            int childIndex = target.content.childCount - index - 1;
            target.content.GetChild(childIndex).GetChild(0).localScale = scale;
        }

        /// <summary>
        /// 重置所有方格
        /// </summary>
        private void _ResetCell()
        {
            // Each reel must have at least three children and three active UIGame17ScrollWhirlItem
            // components, or the indexing below throws.
            if (m_WinValueText != null)
            {
                for (int i = 0; i < m_WinValueText.Length; i++)
                {
                    m_WinValueText[i].text = string.Empty;
                }
            }
            UnityEngine.UI.ScrollRect[] scrolls = new UnityEngine.UI.ScrollRect[] { m_ScrollOne, m_ScrollTwo, m_ScrollThree, m_ScrollFour, m_ScrollFive };
            for (int i = 0; i < scrolls.Length; i++)
            {
                UnityEngine.UI.ScrollRect target = scrolls[i];
                if (target != null)
                {
                    // Restores the first three children's scale, shows the special overlay on the
                    // three last items (the result cells), then snaps the reel back to the bottom.
                    target.content.GetChild(0).localScale = Vector3.one;
                    target.content.GetChild(1).localScale = Vector3.one;
                    target.content.GetChild(2).localScale = Vector3.one;
                    UIGame17ScrollWhirlItem[] items = target.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                    if (items != null)
                    {
                        items[items.Length - 1].ShowSpecial();
                        items[items.Length - 2].ShowSpecial();
                        items[items.Length - 3].ShowSpecial();
                    }
                    target.verticalNormalizedPosition = 0;
                    target.content.anchoredPosition = Vector2.zero;
                }
            }
            _HideWinLine();
        }

        /// <summary>
        /// 刷新转轮符号并重置方格
        /// </summary>
        private void _RefreshAllReels()
        {
            // Pools are rebuilt once per spin and each reel then draws from its own slot, so
            // counts used by one reel do not affect another.
            _ResetSymbolPool();
            _RefreshSymbolPoolItem(m_ScrollOne, DragonProbabilityId.KEY_REEL1);
            _RefreshSymbolPoolItem(m_ScrollTwo, DragonProbabilityId.KEY_REEL2);
            _RefreshSymbolPoolItem(m_ScrollThree, DragonProbabilityId.KEY_REEL3);
            _RefreshSymbolPoolItem(m_ScrollFour, DragonProbabilityId.KEY_REEL4);
            _RefreshSymbolPoolItem(m_ScrollFive, DragonProbabilityId.KEY_REEL5);
            _ResetCell();
        }

        /// <summary>
        /// Reels one to four call _OnReelStop with their zero-based index when their rebound
        /// finishes.
        /// </summary>
        private void _PlayNote1()
        {
            _OnReelStop(0);
        }

        private void _PlayNote2()
        {
            _OnReelStop(1);
        }

        private void _PlayNote3()
        {
            _OnReelStop(2);
        }

        private void _PlayNote4()
        {
            _OnReelStop(3);
        }

        /// <summary>
        /// 最后一个转轮停止后进入结算
        /// </summary>
        private void _PlayNote5()
        {
            // Without a result from SetResult, reel five's landing leaves the state at ScrollEnd
            // and no settlement or idle transition follows.
            if (_curWinSymbol != null)
            {
                _enCurWhirlStatus = EnScrollData_Status.Settlement;
                if (null != onScrollStatusChangeEvent)
                {
                    onScrollStatusChangeEvent(_enCurWhirlStatus);
                }
                _OnReelStop(4);
                // With red envelopes, the Lianhua frame event is sent false before the fly event.
                if (_bIsHaveRedBag)
                {
                    if (null != onPlayLianhuaEvent)
                    {
                        onPlayLianhuaEvent.Invoke(false);
                    }
                    _PlayRedBagFly();
                }
                // No pay lines goes straight to idle; otherwise the win coroutine reaches idle
                // itself after the flicker and one pass of line display.
                if (_curWinPayLineInfo == null || _curWinPayLineInfo.Length == 0)
                {
                    _ResetRollToIdle();
                }
                else
                {
                    _doForWinCor = StartCoroutine(_DoForWinShow());
                }
            }
        }

        private void _OnReelStop(int reelIndex)
        {
        }

        /// <summary>
        /// 红包飞闪
        /// </summary>
        private void _PlayRedBagFly()
        {
            // Only the two outer reels (0 and 4) are scanned, all three rows each; positions are
            // {reel, row} in scan order.
            string redBagSymbol = RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_RedEnvelope)[0];
            List<int[]> positions = new List<int[]>();
            for (int i = 0; i < 5; i++)
            {
                if (i == 0 || i == 4)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        if (redBagSymbol.Equals(_curWinSymbol[i, j]))
                        {
                            positions.Add(new int[] { i, j });
                        }
                    }
                }
            }
            if (null != onRedBagFlyEvent)
            {
                onRedBagFlyEvent(positions.ToArray());
            }
        }

        /// <summary>
        /// 播放符号的动画
        /// </summary>
        /// <param name="reelIndex">转轮</param>
        /// <param name="posIndex">位置</param>
        private EnCubeIcon_ScatterHave_Status _PlaySymbolAni(int reelIndex, int posIndex)
        {
            // Without an animation callback every cell counts as None; cubeIndex is 3 × reel +
            // row, so reel 2, row 1 gives 7.
            EnCubeIcon_ScatterHave_Status status = EnCubeIcon_ScatterHave_Status.None;
            if (onPlayScrollAniEvent == null)
            {
                return status;
            }
            int cubeIndex = 3 * reelIndex + posIndex;
            string symbol = _curWinSymbol[reelIndex, posIndex];
            if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Phoenix)[0]))
            {
                if (onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.Bird))
                {
                    _HideSpcialSymbolBySituation(reelIndex, posIndex);
                    status = EnCubeIcon_ScatterHave_Status.Frame;
                }
            }
            else if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Fish)[0]))
            {
                if (onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.Fish))
                {
                    _HideSpcialSymbolBySituation(reelIndex, posIndex);
                    status = EnCubeIcon_ScatterHave_Status.Frame;
                }
            }
            else if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Kirin)[0]))
            {
                if (onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.Lion))
                {
                    _HideSpcialSymbolBySituation(reelIndex, posIndex);
                    status = EnCubeIcon_ScatterHave_Status.Frame;
                }
            }
            else if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_RedEnvelope)[0]))
            {
                if (onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.RedBag))
                {
                    _HideSpcialSymbolBySituation(reelIndex, posIndex);
                }
                // A red envelope counts as Flicker whether or not its animation started; the other
                // symbols earn a status only when the callback returns true.
                status = EnCubeIcon_ScatterHave_Status.Flicker;
            }
            else if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Turtle)[0]))
            {
                if (onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.Tortoise))
                {
                    _HideSpcialSymbolBySituation(reelIndex, posIndex);
                    status = EnCubeIcon_ScatterHave_Status.Frame;
                }
            }
            else if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Scatter)[0]))
            {
                if (onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.Coin))
                {
                    _HideSpcialSymbolBySituation(reelIndex, posIndex);
                    // Scatters on reels 1–3 also raise the recharge event with reel and row.
                    if (0 < reelIndex && reelIndex < 4 && onPlayRechargedEvent != null)
                    {
                        onPlayRechargedEvent(reelIndex, posIndex);
                    }
                    status = EnCubeIcon_ScatterHave_Status.Coin;
                }
            }
            else if (symbol.Equals(RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Wild)[0]) && onPlayScrollAniEvent(cubeIndex, UIGame17FrameAnimation.en_symbol_type.Dragon))
            {
                _HideSpcialSymbolBySituation(reelIndex, posIndex);
                // A wild ranks as Dragon only during the small game; elsewhere its animation still
                // plays but it stays None.
                if (UIGame17Root.Instance().GetGameState() == en_SceneState.enGameState_In_SmallGame)
                {
                    status = EnCubeIcon_ScatterHave_Status.Dragon;
                }
                else
                {
                    status = EnCubeIcon_ScatterHave_Status.None;
                }
            }
            return status;
        }

        /// <summary>
        /// 播放中奖音效
        /// </summary>
        private void _PlayWinSound(EnCubeIcon_ScatterHave_Status status)
        {
            FiveDragonSoundId audio = FiveDragonSoundId.FIVEDRAGON_NONE;
            switch (status)
            {
                // None and Flicker share the line-win sound; the chosen sound is always sent
                // non-looping.
                case EnCubeIcon_ScatterHave_Status.None:
                case EnCubeIcon_ScatterHave_Status.Flicker:
                    audio = FiveDragonSoundId.FIVEDRAGON_WIN_LINE;
                    break;
                case EnCubeIcon_ScatterHave_Status.Frame:
                    audio = FiveDragonSoundId.FIVEDRAGON_WIN_MEDIUM;
                    break;
                case EnCubeIcon_ScatterHave_Status.Dragon:
                    audio = FiveDragonSoundId.FIVEDRAGON_WIN_WILD_FREEGAME;
                    break;
                case EnCubeIcon_ScatterHave_Status.Coin:
                    audio = FiveDragonSoundId.FIVEDRAGON_SCATTER_HAVE;
                    break;
                default:
                    break;
            }
            if (null != onPlaySound)
            {
                onPlaySound(audio, false);
            }
        }

        /// <summary>
        /// 中奖方格闪动
        /// </summary>
        private IEnumerator _DoForWinShow()
        {
            // With red envelopes it waits 0.5 s before any cell animation starts.
            if (_bIsHaveRedBag)
            {
                yield return new WaitForSeconds(0.5f);
            }
            // Only the first WIN_REM_LINE_LIMIT lines are used; lineCells[line, reel] will hold
            // the line's point value for cells in the leading run of matches and −1 elsewhere.
            int lineCount = Mathf.Min(_curWinPayLineInfo.Length, MiscTableDataManager.WIN_REM_LINE_LIMIT);
            int[,] lineCells = new int[lineCount, 5];
            string wildSymbol = RenteZo<LocManager>.GetInstance().GetDragonSymbol(DragonSymbolId.KEY_Wild)[0];
            string tweenId = gameObject.name;
            // Kills any sequence tagged with this object's name before creating a new one under
            // the same id; StopTwelveMove kills by that id too.
            DOTween.Kill(tweenId);
            Sequence sequence = DOTween.Sequence();
            sequence.SetId(tweenId);
            EnCubeIcon_ScatterHave_Status maxStatus = EnCubeIcon_ScatterHave_Status.None;
            // Like the other line loops, this stops at the first line with an out-of-range
            // iLineNum.
            for (int i = 0; i < lineCount && 0 < _curWinPayLineInfo[i].iLineNum && _curWinPayLineInfo[i].iLineNum < MiscTableDataManager.LINE_POINT_COUNT.Length; i++)
            {
                int[] linePoints = MiscTableDataManager.LINE_POINT_COUNT[_curWinPayLineInfo[i].iLineNum];
                bool isContinue = true;
                for (int j = 0; j < linePoints.Length; j++)
                {
                    try
                    {
                        int row = 2 - linePoints[j];
                        // A cell matches on the line's winning symbol or on wild; after the first
                        // mismatch isContinue stays false and later matches are recorded as −1.
                        // Each cell in the leading run plays its animation, and the highest status
                        // seen is kept.
                        if (_curWinSymbol[j, row].Equals(_curWinPayLineInfo[i].WinSymbol) || _curWinSymbol[j, row].Equals(wildSymbol))
                        {
                            if (isContinue)
                            {
                                lineCells[i, j] = linePoints[j];
                                // Example: a Frame cell (2) and then a Coin cell (3) leave
                                // maxStatus at Coin.
                                maxStatus = (EnCubeIcon_ScatterHave_Status)Mathf.Max((int)maxStatus, (int)_PlaySymbolAni(j, row));
                            }
                            else
                            {
                                lineCells[i, j] = -1;
                            }
                        }
                        else
                        {
                            lineCells[i, j] = -1;
                            isContinue = false;
                        }
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log("!!!!!! Error at will play ani !!!!!!!" + j.ToString() + e.Message);
                    }
                }
            }
            // One sound for the whole win, chosen by the highest-priority status.
            _PlayWinSound(maxStatus);
            UnityEngine.UI.ScrollRect[] scrolls = new UnityEngine.UI.ScrollRect[] { m_ScrollOne, m_ScrollTwo, m_ScrollThree, m_ScrollFour, m_ScrollFive };
            // Each pass blinks every line's cells off for _cubeFlickerTimeDelay and on again for
            // the same time: with 3 passes, 2 lines and 0.16 s this takes 3 × 2 × 0.32 = 1.92 s.
            for (int times = 0; times < _cubeFlickerTimes; times++)
            {
                for (int line = 0; line < lineCount; line++)
                {
                    for (int k = 0; k < scrolls.Length; k++)
                    {
                        if (lineCells[line, k] != -1)
                        {
                            _SetCellScale(scrolls[k], lineCells[line, k], Vector2.zero);
                        }
                    }
                    yield return new WaitForSeconds(_cubeFlickerTimeDelay);
                    for (int k = 0; k < scrolls.Length; k++)
                    {
                        if (lineCells[line, k] != -1)
                        {
                            _SetCellScale(scrolls[k], lineCells[line, k], Vector2.one);
                        }
                    }
                    yield return new WaitForSeconds(_cubeFlickerTimeDelay);
                }
            }
            // Frame animations stop and cells are reset before the Lianhua frame and the line
            // cycle.
            if (null != onStopFrameAniEvent)
            {
                onStopFrameAniEvent();
            }
            _ResetCell();
            // LIANHUA_SHOW_TIME is waited only when some line has wilds and a multiplier above 1.
            bool isHaveLianhua = false;
            for (int i = 0; i < _curWinPayLineInfo.Length; i++)
            {
                if (_curWinPayLineInfo[i].WildCnt > 0 && _curWinPayLineInfo[i].SelectMultiplier > 1)
                {
                    isHaveLianhua = true;
                    break;
                }
            }
            if (isHaveLianhua)
            {
                if (null != onPlayLianhuaEvent)
                {
                    onPlayLianhuaEvent.Invoke(false);
                }
                yield return new WaitForSeconds(MiscTableDataManager.LIANHUA_SHOW_TIME);
            }
            // _DoForLineShow spends 1 s per line (0.7 s shown, 0.3 s gap), so waiting lineCount
            // seconds covers about one pass before going idle; the cycle itself keeps running
            // until StopTwelveMove.
            _doForLineCor = StartCoroutine(_DoForLineShow());
            yield return new WaitForSeconds((float)lineCount);
            _ResetRollToIdle();
        }

        /// <summary>
        /// 循环显示每条赢得线
        /// </summary>
        private IEnumerator _DoForLineShow()
        {
            // Loops over the stored pay lines one at a time and ends only when a pass shows no
            // line (empty array or the first line out of range); otherwise only StopCoroutine ends
            // it.
            int colorIndex = 0;
            while (true)
            {
                colorIndex = 0;
                bool isLineShown = false;
                for (int i = 0; i < _curWinPayLineInfo.Length && 0 < _curWinPayLineInfo[i].iLineNum && _curWinPayLineInfo[i].iLineNum < MiscTableDataManager.LINE_POINT_COUNT.Length && i < MiscTableDataManager.WIN_REM_LINE_LIMIT; i++)
                {
                    isLineShown = true;
                    int[] linePoints = MiscTableDataManager.LINE_POINT_COUNT[_curWinPayLineInfo[i].iLineNum];
                    // Colors restart at index 0 on every pass and wrap: with three colors the
                    // index goes 0, 1, 2, 0.
                    Color lineColor = MiscTableDataManager.WIN_LINE_COLORS[colorIndex];
                    // The label slot is the line's first point value, while this guard compares
                    // the loop position i with the label count; a line failing it is not drawn but
                    // still takes its 1 s.
                    if (_curWinPayLineInfo[i] != null && m_WinValueText != null && 0 <= i && i < m_WinValueText.Length)
                    {
                        m_WinValueText[linePoints[0]].gameObject.SetActive(true);
                        m_WinValueText[linePoints[0]].text = WelrovoUtils.CountByDot(_curWinPayLineInfo[i].winScore);
                        ShowWinLine(_curWinPayLineInfo[i], lineColor);
                        // Lines with wilds and a multiplier above 1 also send the multiplier with
                        // 'x' to the Lianhua value display.
                        if (_curWinPayLineInfo[i].WildCnt > 0 && _curWinPayLineInfo[i].SelectMultiplier > 1 && null != onSetLianhuaValueEvent)
                        {
                            onSetLianhuaValueEvent(_curWinPayLineInfo[i].SelectMultiplier, 'x');
                        }
                    }
                    yield return new WaitForSeconds(0.7f);
                    m_WinValueText[linePoints[0]].text = string.Empty;
                    _HideWinLine();
                    colorIndex = ++colorIndex >= MiscTableDataManager.WIN_LINE_COLORS.Length ? 0 : colorIndex;
                    yield return new WaitForSeconds(0.3f);
                }
                if (!isLineShown)
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// 用结果刷新转轮方格
        /// </summary>
        private void _RefreshCurScrollWheelIcon()
        {
            //设置方格的数值
            if (_curWinSymbol == null)
            {
                // Does nothing until SetResult has run; afterwards it writes each reel's rows 0–2
                // into its last three active cells, the ones visible at position 0, and logs a
                // failure with the reel index reached.
                return;
            }
            int i = 0;
            int j = 0;
            try
            {
                _SetScrollIcon(m_ScrollOne, _GetScrollIcon(_curWinSymbol[i, j]), _GetScrollIcon(_curWinSymbol[i, j + 1]), _GetScrollIcon(_curWinSymbol[i++, j + 2]), false);
                _SetScrollIcon(m_ScrollTwo, _GetScrollIcon(_curWinSymbol[i, j]), _GetScrollIcon(_curWinSymbol[i, j + 1]), _GetScrollIcon(_curWinSymbol[i++, j + 2]), false);
                _SetScrollIcon(m_ScrollThree, _GetScrollIcon(_curWinSymbol[i, j]), _GetScrollIcon(_curWinSymbol[i, j + 1]), _GetScrollIcon(_curWinSymbol[i++, j + 2]), false);
                _SetScrollIcon(m_ScrollFour, _GetScrollIcon(_curWinSymbol[i, j]), _GetScrollIcon(_curWinSymbol[i, j + 1]), _GetScrollIcon(_curWinSymbol[i++, j + 2]), false);
                _SetScrollIcon(m_ScrollFive, _GetScrollIcon(_curWinSymbol[i, j]), _GetScrollIcon(_curWinSymbol[i, j + 1]), _GetScrollIcon(_curWinSymbol[i++, j + 2]), false);
            }
            catch (System.Exception e)
            {
                Debug.Log(i + "  " + e.Message);
            }
        }

        /// <summary>
        /// 快速转到结果位置
        /// </summary>
        private void _SetScrollRectEndPosition(UnityEngine.UI.ScrollRect target, float beformoveTime, DG.Tweening.TweenCallback onComplete = null)
        {
            // Fast landing for SkipToResult: the first tween has zero length because needWhirlTime
            // is multiplied by 0, so it only sets the reel to roll1; then one roll loop runs for
            // the smaller of (timeRoll + beformoveTime) / quanshu and beformoveTime, followed by
            // the normal drop and rebound.
            float everyDuration = (timeRoll + beformoveTime) / quanshu;
            float startPosition = target.verticalNormalizedPosition;
            float needWhirlTime = (1 - startPosition) * everyDuration * 0f;
            Tweener tweener = null;
            tweener = DOTween.To((x) =>
            {
                target.verticalNormalizedPosition = x;
            }, startPosition, roll1, needWhirlTime).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (_curTweenerList.Contains(tweener))
                {
                    _curTweenerList.Remove(tweener);
                }
                tweener = null;
                // Examples with defaults: reel 0 (0 s) rolls for 0 s; reel 2 (1.0 s) rolls 1.0 s
                // because 3.5 / 3 is longer; reel 4 (2.0 s) rolls 4.5 / 3 = 1.5 s.
                float myDuration = beformoveTime - needWhirlTime;
                myDuration = myDuration <= 0 ? 0 : myDuration;
                int quanshu1 = 1; //转几圈
                if (myDuration < everyDuration)
                {
                    everyDuration = myDuration;
                }
                Tweener r = null;
                r = DOTween.To((x) =>
                {
                    target.verticalNormalizedPosition = x;
                }, roll0, roll1, everyDuration).SetEase(Ease.Linear).SetLoops(quanshu1).OnComplete(() =>
                {
                    if (_curTweenerList.Contains(r))
                    {
                        _curTweenerList.Remove(r);
                    }
                    r = null;
                    target.verticalNormalizedPosition = 0;
                    // Reel one refreshes the result cells of all reels when it finishes, before
                    // the others snap back to 0.
                    if (target == m_ScrollOne)
                    {
                        _RefreshCurScrollWheelIcon();
                    }
                    float downTime = timeDown;
                    // Passes timeDown + timeRebound as the remaining time, so _DoForDown runs the
                    // full 0.18 s drop and 0.32 s rebound.
                    _DoForDown(target, downTime, timeDown + timeRebound, onComplete);
                });
                _curTweenerList.Add(r);
            });
            _curTweenerList.Add(tweener);
        }

        /// <summary>
        /// Maps a symbol to its sprite for the current game state; null or empty input returns
        /// null, and an unknown symbol, an unhandled state or a name missing from _scrollIconDic
        /// logs and returns null.
        /// </summary>
        private UnityEngine.Sprite _GetScrollIcon(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }
            string iconName = string.Empty;
            if (_symbolToIconDataDic.ContainsKey(symbol))
            {
                switch (UIGame17Root.Instance().GetGameState())
                {
                    case en_SceneState.enGameState_Init:
                    case en_SceneState.enGameState_In_CommonGame:
                        iconName = _symbolToIconDataDic[symbol].scrollIconName;
                        break;
                    case en_SceneState.enGameState_In_SmallGame:
                        // In the small game the current dragon location selects one of the five
                        // wild variants by matching DRAGON_LOCATION[0] to [4] in order.
                        if (UIGame17Root.Instance().GetCurDragonLocation().Equals(MiscTableDataManager.DRAGON_LOCATION[0]))
                        {
                            iconName = _symbolToIconDataDic[symbol].wildPheonix;
                        }
                        else if (UIGame17Root.Instance().GetCurDragonLocation().Equals(MiscTableDataManager.DRAGON_LOCATION[1]))
                        {
                            iconName = _symbolToIconDataDic[symbol].wildFish;
                        }
                        else if (UIGame17Root.Instance().GetCurDragonLocation().Equals(MiscTableDataManager.DRAGON_LOCATION[2]))
                        {
                            iconName = _symbolToIconDataDic[symbol].wildKirin;
                        }
                        else if (UIGame17Root.Instance().GetCurDragonLocation().Equals(MiscTableDataManager.DRAGON_LOCATION[3]))
                        {
                            iconName = _symbolToIconDataDic[symbol].wildTurtle;
                        }
                        else if (UIGame17Root.Instance().GetCurDragonLocation().Equals(MiscTableDataManager.DRAGON_LOCATION[4]))
                        {
                            iconName = _symbolToIconDataDic[symbol].wildDragon;
                        }
                        else
                        {
                            Debug.LogError("load dragon symbol icon error !!!!");
                        }
                        break;
                    case en_SceneState.enGameState_In_TURNOVER_DRAGON:
                        iconName = _symbolToIconDataDic[symbol].resultIconName;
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

        #region ScrollWhirl封装方法
        /// <summary>
        /// 将符号池数据全面刷新
        /// </summary>
        private void _ResetSymbolPool()
        {
            //重置池子
            _symbolPoolDataDic.Clear();
            // Rebuilds counts from the table on every spin, so decrements made while filling reels
            // never carry over; duplicate mSymbol values make Add throw, and a null table leaves
            // the pool empty and logs an error.
            FenbeNex.Dragon_SymbolPoolItem[] items = RenteZo<LocManager>.GetInstance().GetDragonSymbolPool();
            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    SymbolPoolDataBase poolData = new SymbolPoolDataBase();
                    poolData.iMainPool = new int[5];
                    poolData.iMainPool[0] = items[i].mMainReel1;
                    poolData.iMainPool[1] = items[i].mMainReel2;
                    poolData.iMainPool[2] = items[i].mMainReel3;
                    poolData.iMainPool[3] = items[i].mMainReel4;
                    poolData.iMainPool[4] = items[i].mMainReel5;

                    poolData.iSmallPool = new int[5];
                    poolData.iSmallPool[0] = items[i].mFreeReel1;
                    poolData.iSmallPool[1] = items[i].mFreeReel2;
                    poolData.iSmallPool[2] = items[i].mFreeReel3;
                    poolData.iSmallPool[3] = items[i].mFreeReel4;
                    poolData.iSmallPool[4] = items[i].mFreeReel5;

                    _symbolPoolDataDic.Add(items[i].mSymbol, poolData);
                }
            }
            else
                Debug.LogError("Get symbol pool error !!!!!");
        }

        /// <summary>
        /// 开始转轮动
        /// </summary>
        /// <param name="target">Target.</param>
        /// <param name="beformoveTime">Beformove time.</param>
        /// <param name="duration">Duration.</param>
        /// <param name="onComplete">On complete.</param>
        private void _DoForSpin(UnityEngine.UI.ScrollRect target, float beformoveTime, float duration, DG.Tweening.TweenCallback onComplete = null)
        {
            // beformoveTime is the clamped elapsed time and duration the reel's k × timeClip
            // stagger. realroll0 is the time budget: a start not past the stagger gets
            // _eachWhirlTime, a later one gets _eachDelayTime minus the overrun, clamped to 0 …
            // _eachDelayTime. Each stage subtracts its own time from the budget, and a budget at
            // or below 0 gives zero-length stages.
            float beginMoveDelayTime = beformoveTime - duration;
            float realroll0 = 0;
            if (beginMoveDelayTime > 0)
            {
                //启动小转
                realroll0 = Mathf.Clamp(_eachDelayTime - beginMoveDelayTime, 0, _eachDelayTime);
            }
            else
            {
                //启动正常转
                realroll0 = _eachWhirlTime;
            }
            Tweener tweener = null;
            // The raise lasts timeRaise, or timeRaise − realroll0 when the budget is smaller, and
            // 0 when the budget is 0.
            float atCurMoveTime = (realroll0) < timeRaise ? timeRaise - (realroll0) : timeRaise;
            //这个数据只是在切换状态的时候切换不播动画
            atCurMoveTime = (realroll0) <= 0 ? 0 : atCurMoveTime;
            tweener = DOTween.To((x) => { target.verticalNormalizedPosition = x; }, raise0, raise1, atCurMoveTime)
                .SetEase(Ease.InOutCubic)
                .OnComplete(() =>
                {
                    if (_curTweenerList.Contains(tweener))
                    {
                        _curTweenerList.Remove(tweener);
                    }
                    // Example, defaults and reel three with no delay: the budget is 6 − timeRaise;
                    // lastRoll = 2.5 + 1.0 = 3.5, and while the budget is at least 3.5 the roll
                    // gets 3.5 s, with num counting the loops of 3.5 / 3 s needed to fill it.
                    realroll0 = realroll0 - timeRaise;
                    float lastRoll = timeRoll + duration;
                    float everyDuration2 = lastRoll / quanshu;
                    atCurMoveTime = (realroll0) < lastRoll ? (lastRoll - (realroll0)) : lastRoll;
                    atCurMoveTime = (realroll0) <= 0 ? 0 : atCurMoveTime;
                    int num = Mathf.CeilToInt(atCurMoveTime / everyDuration2);
                    target.verticalNormalizedPosition = raise1;
                    Tweener refTweenAfter = null;
                    refTweenAfter = DOTween.To((x) => { target.verticalNormalizedPosition = x; }, roll0, roll1, everyDuration2).SetEase(Ease.Linear).SetLoops(num).OnComplete(() =>
                        {
                            if (_curTweenerList.Contains(refTweenAfter))
                            {
                                _curTweenerList.Remove(refTweenAfter);
                            }
                            realroll0 = realroll0 - lastRoll;
                            atCurMoveTime = realroll0 < timeDown ? timeDown - realroll0 : timeDown;
                            atCurMoveTime = realroll0 <= 0 ? 0 : atCurMoveTime;
                            // When reel one finishes rolling it stops the looping spin sound and
                            // writes the results into every reel's last cells.
                            if (target == m_ScrollOne)
                            {
                                RenteZo<SoundManager>.GetInstance().Stop_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_WHIRL_START));
                                //显示scrollone的中间应该出现的图片
                                _RefreshCurScrollWheelIcon();
                            }
                            target.verticalNormalizedPosition = 0;
                            // The rest of the budget goes to _DoForDown: the drop gets timeDown
                            // (less when less remains) and the rebound is sized from what is left
                            // after that.
                            _DoForDown(target, atCurMoveTime, realroll0, onComplete);
                        });
                    _curTweenerList.Add(refTweenAfter);
                });
            _curTweenerList.Add(tweener);
        }

        /// <summary>
        /// 刷新符号池
        /// </summary>
        /// <param name="target">Target.</param>
        private void _RefreshSymbolPoolItem(UnityEngine.UI.ScrollRect target, DragonProbabilityId reelType)
        {
            // Fills one reel with a random strip: draws how many filler symbols it gets, grows the
            // reel by cloning cells when needed, fills cells from index 3 up with pool-limited
            // symbols (no adjacent repeats except deliberate runs of two or three), and hides the
            // unused tail. The first three and last three cells are left for SetResult and
            // _RefreshCurScrollWheelIcon.
            FenbeNex.Dragon_ReelProbabilityItem item = RenteZo<LocManager>.GetInstance().GetDragonProbability(reelType);
            if (item != null)
            {
                UIGame17ScrollWhirlItem[] reelChilds = target.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>(true);
                if (reelChilds == null)
                {
                    Debug.LogError("get reel child error !!!!!!!!! " + target.name);
                    return;
                }
                int symbolCount = -1;
                // Draws 0–99 against cumulative percentages: with probabilities 0.5, 0.3 and 0.2
                // the bands are 0–49, 50–79 and 80–99; a draw above the last band, possible when
                // they sum below 1, is retried.
                while (symbolCount == -1)
                {
                    //获取符号的数量
                    int randomNum = _rdmNum.Next(0, 100);
                    float symbol0 = item.mProbability0 * 100, symbol1 = (item.mProbability0 + item.mProbability1) * 100, symbol2 = (item.mProbability0 + item.mProbability1 + item.mProbability2) * 100;
                    if (0 <= randomNum && randomNum < symbol0)
                    {
                        //设置第一种数量
                        symbolCount = item.mFakeSymbol0;
                    }
                    else if (symbol0 <= randomNum && randomNum < symbol1)
                    {
                        //设置第二种数量
                        symbolCount = item.mFakeSymbol1;
                    }
                    else if (symbol1 <= randomNum && randomNum < symbol2)
                    {
                        //设置第三种数量
                        symbolCount = item.mFakeSymbol2;
                    }
                    else
                    {
                        symbolCount = -1;
                    }
                }
                //这里默认加上6个，因为前端会有但是数据没有的图标
                symbolCount += 6;
                // symbolCount now includes six fixed cells, three at each end; if the reel is
                // shorter, copies of the first cell are made under the same parent at sibling
                // index 4 and the array is extended, so 20 fillers need 26 cells.
                if (symbolCount > reelChilds.Length)
                {
                    UIGame17ScrollWhirlItem[] newChilds = new UIGame17ScrollWhirlItem[symbolCount];
                    reelChilds.CopyTo(newChilds, 0);
                    for (int i = reelChilds.Length; i < symbolCount; i++)
                    {
                        GameObject whirlPrefab = newChilds[0].gameObject;
                        GameObject copy = GameObject.Instantiate(whirlPrefab, whirlPrefab.transform.parent);
                        copy.transform.localScale = Vector3.one;
                        copy.transform.rotation = Quaternion.Euler(Vector3.zero);
                        copy.transform.SetSiblingIndex(4);
                        newChilds[i] = copy.GetComponent<UIGame17ScrollWhirlItem>();
                    }
                    reelChilds = newChilds.Clone() as UIGame17ScrollWhirlItem[];
                }
                //去除无效的default icon的数量
                symbolCount -= 3;
                // After three are removed from the total, filler cells run from 3 to symbolCount −
                // 1; with 20 fillers that is cells 3–22.
                for (int i = 3; i < symbolCount; i++)
                {
                    reelChilds[i].gameObject.SetActive(true);
                    string randomSymbol = string.Empty;
                    int initSymbol = -1;
                    int meetSymbolCount = 0;
                    // Redraws until the cell's sprite differs from the previous cell's; the empty
                    // initial randomSymbol forces at least one draw.
                    while (reelChilds[i].sprite == reelChilds[i - 1].sprite || string.IsNullOrEmpty(randomSymbol))
                    {
                        initSymbol = -1;
                        // Keeps picking symbols until one still has a positive count for this reel
                        // in the current mode: the main pool in the common game, the small-game
                        // pool in the small game.
                        while (initSymbol <= 0)
                        {
                            int refSeedN = _rdmNum.Next(0, RenteZo<LocManager>.GetInstance().GetDragonSymbolCount());  //当前符号池数量数范围内刷新随机种子
                            randomSymbol = _symbolSortName[refSeedN];  //得到识符种子名
                            // reelType is used as the pool index, so KEY_REEL1 to KEY_REEL5 must
                            // have integer values 0 to 4 to fit the five-slot arrays.
                            if (_symbolPoolDataDic.ContainsKey(randomSymbol))
                            {
                                //判断当前转轮种类
                                if (UIGame17Root.Instance().GetGameState() == en_SceneState.enGameState_In_CommonGame)
                                {
                                    //读取主游戏数值
                                    initSymbol = _symbolPoolDataDic[randomSymbol].iMainPool[(int)reelType];
                                }
                                else if (UIGame17Root.Instance().GetGameState() == en_SceneState.enGameState_In_SmallGame)
                                {
                                    //读取小游戏数值
                                    initSymbol = _symbolPoolDataDic[randomSymbol].iSmallPool[(int)reelType];
                                }
                                else
                                {
                                    initSymbol = -1;
                                }
                            }
                            else
                            {
                                initSymbol = -1;
                            }
                        }

                        //设置sprite的时候扣除池子里的数量
                        reelChilds[i].sprite = _GetScrollIcon(randomSymbol);
                        meetSymbolCount = 1;
                        if (reelChilds[i].sprite == null)
                        {
                            Debug.Log(GameSceneId.ColorText(5, "Will show symbol is " + randomSymbol));
                        }
                    }
                    //随机是否是转动停下来的方格数t
                    int ischangedRandomNum = _rdmNum.Next(0, 100);
                    // With chance mThreeSameSymbol, at least three left in the pool and room for
                    // two more cells, the next two cells copy this sprite and i skips them;
                    // otherwise with chance mTwoSameSymbol one copy is made. Both tests use the
                    // same 0–99 draw, and the three-cell run is tried first.
                    if (symbolCount - i >= 3 && ischangedRandomNum < item.mThreeSameSymbol * 100 && initSymbol >= 3)
                    {
                        reelChilds[i + 1].sprite = reelChilds[i].sprite;
                        reelChilds[i + 2].sprite = reelChilds[i].sprite;
                        i += 2;
                        meetSymbolCount = 3;
                    }
                    else if (symbolCount - i >= 2 && ischangedRandomNum < item.mTwoSameSymbol * 100 && initSymbol >= 2)
                    {
                        reelChilds[i + 1].sprite = reelChilds[i].sprite;
                        i++;
                        meetSymbolCount = 2;
                    }
                    // Removes the cells just placed from this symbol's count for this reel.
                    if (_symbolPoolDataDic.ContainsKey(randomSymbol))
                    {
                        //判断当前转轮种类
                        if (UIGame17Root.Instance().GetGameState() == en_SceneState.enGameState_In_CommonGame)
                        {
                            //读取主游戏数值
                            _symbolPoolDataDic[randomSymbol].iMainPool[(int)reelType] -= meetSymbolCount;
                        }
                        else if (UIGame17Root.Instance().GetGameState() == en_SceneState.enGameState_In_SmallGame)
                        {
                            //读取小游戏数值
                            _symbolPoolDataDic[randomSymbol].iSmallPool[(int)reelType] -= meetSymbolCount;
                        }
                    }
                }
                // Hides cells from symbolCount up to the fourth-last child; the last three stay
                // active as result cells.
                for (int i = symbolCount; i < reelChilds.Length - 3; i++)
                {
                    reelChilds[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 设置转轮的ICON
        /// </summary>
        /// <param name="target">滚动图标的组件</param>
        /// <param name="iconOne">第一个图.</param>
        /// <param name="iconTwo">第二个图.</param>
        /// <param name="iconThr">第三个图.</param>
        /// <param name="isDefaultBG">If set to <c>true</c> 是否当前状态转动为默认状态.</param>
        private void _SetScrollIcon(ScrollRect target, Sprite iconOne, Sprite iconTwo, Sprite iconThr, bool isDefaultBG = false)
        {
            // Snaps the reel to the bottom and writes the three icons into its last three active
            // items (rows 0, 1, 2 in that order); an error is logged with the item count.
            int i = 0;
            try
            {
                UIGame17ScrollWhirlItem[] allScrollItem = target.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                i = allScrollItem.Length;
                target.verticalNormalizedPosition = 0;
                target.content.anchoredPosition = Vector2.zero;
                allScrollItem[i - 3].sprite = iconOne;
                allScrollItem[i - 2].sprite = iconTwo;
                allScrollItem[i - 1].sprite = iconThr;
            }
            catch (System.Exception ex)
            {
                Debug.Log(GameSceneId.ColorText(4, ex.Message + " " + i + " " + target.name));
            }
        }
        /// <summary>
        /// 设置转轮顶部的ICON
        /// </summary>
        /// <param name="target">滚动图标的组件</param>
        /// <param name="iconOne">第一个图.</param>
        /// <param name="iconTwo">第二个图.</param>
        /// <param name="iconThr">第三个图.</param>
        /// <param name="isDefaultBG">If set to <c>true</c> 是否当前状态转动为默认状态.</param>
        private void _SetScrollTopIcon(ScrollRect target, Sprite iconOne, Sprite iconTwo, Sprite iconThr, bool isDefaultBG = false)
        {
            // Like _SetScrollIcon, but writes the first three items, the top of the content, which
            // the roll shows near position 1.
            int i = 0;
            try
            {
                UIGame17ScrollWhirlItem[] allScrollItem = target.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                target.verticalNormalizedPosition = 0;
                target.content.anchoredPosition = Vector2.zero;
                allScrollItem[0].sprite = iconOne;
                allScrollItem[1].sprite = iconTwo;
                allScrollItem[2].sprite = iconThr;
            }
            catch (System.Exception ex)
            {
                Debug.Log(GameSceneId.ColorText(4, ex.Message + " " + i + " " + target.name));
            }
        }
        /// <summary>
        /// 每个转轮的下降
        /// </summary>
        /// <param name="target"></param>
        /// <param name="time2">下降的时间</param>
        /// <param name="duration2">剩余的时间</param>
        /// <param name="onComplete"></param>
        private void _DoForDown(UnityEngine.UI.ScrollRect target, float time2, float duration2, DG.Tweening.TweenCallback onComplete = null)
        {
            // Plays the landing sound for reel one and sets ScrollEnd without raising the status
            // event, then tweens the content down by downAxisY over time2 and back to its starting
            // y over the rebound time.
            if (target == m_ScrollOne && time2 >= 0 && null != onPlaySound)
            {
                onPlaySound(FiveDragonSoundId.FIVEDRAGON_WHIRL_END, false);
            }
            _enCurWhirlStatus = EnScrollData_Status.ScrollEnd;
            //往下走一段距离
            float downAxisTop = target.content.anchoredPosition.y;
            float downAxisBom = downAxisTop + downAxisY;
            Tweener tweener1 = null;
            tweener1 = target.content.DOAnchorPosY(downAxisBom, time2, false).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                // duration2 is the remaining budget: after timeDown is subtracted, the rebound
                // gets timeRebound, timeRebound − remaining when less remains, and 0 when nothing
                // remains. Example: 0.5 remaining leaves 0.32, which is not below 0.32, so the
                // rebound gets the full 0.32 s.
                duration2 = duration2 - timeDown;
                float reboundTime = duration2 < timeRebound ? timeRebound - duration2 : timeRebound;
                reboundTime = duration2 <= 0 ? 0 : reboundTime;
                if (_curTweenerList.Contains(tweener1))
                {
                    _curTweenerList.Remove(tweener1);
                }
                //回复原来位置
                Tweener tweener2 = null;
                tweener2 = target.content.DOAnchorPosY(downAxisTop, reboundTime, false).SetEase(Ease.OutCubic).OnComplete(() =>
                {
                    // Once landed the reel is snapped to position 0 and anchor zero before the
                    // reel's callback runs.
                    target.verticalNormalizedPosition = 0;
                    target.content.anchoredPosition = Vector2.zero;
                    if (_curTweenerList.Contains(tweener2))
                    {
                        _curTweenerList.Remove(tweener2);
                    }
                    if (onComplete != null)
                    {
                        onComplete.Invoke();
                    }
                });
                _curTweenerList.Add(tweener2);
            });
            _curTweenerList.Add(tweener1);
        }

        /// <summary>
        /// 隐藏某一个区域的特殊显示
        /// </summary>
        /// <param name="reelIndex">哪一边</param>
        /// <param name="posIndex">位置</param>
        private void _HideSpcialSymbolBySituation(int reelIndex, int posIndex)
        {
            try
            {
                // Maps the reel index to its reel and hides the special overlay of result cell
                // posIndex, counted within the last three active items (posIndex 1 → second-last);
                // an index outside 0–4 leaves target null, and the exception is caught and logged.
                UnityEngine.UI.ScrollRect target = null;
                switch (reelIndex)
                {
                    case 0:
                        target = m_ScrollOne;
                        break;
                    case 1:
                        target = m_ScrollTwo;
                        break;
                    case 2:
                        target = m_ScrollThree;
                        break;
                    case 3:
                        target = m_ScrollFour;
                        break;
                    case 4:
                        target = m_ScrollFive;
                        break;
                    default:
                        break;
                }
                UIGame17ScrollWhirlItem[] items = target.content.GetComponentsInChildren<UIGame17ScrollWhirlItem>();
                items[items.Length - 3 + posIndex].HideSpecial();
            }
            catch (System.Exception e)
            {
                Debug.Log("Hide spcial count error!!!!!!!" + e.Message);
            }
        }

        /// <summary>
        /// kill all Tweeners
        /// </summary>
        public void StopTwelveMove()
        {
            // Stops both spin sounds and the second sound channel, both coroutine handles, every
            // tracked tween and any DOTween sequence tagged with this object's name.
            RenteZo<SoundManager>.GetInstance().Stop_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_WHIRL_START));
            RenteZo<SoundManager>.GetInstance().Stop_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_WHIRL_END));
            RenteZo<SoundManager>.GetInstance().Play_SE_second_Stop();
            if (_doForWinCor != null)
            {
                StopCoroutine(_doForWinCor);
            }
            if (_doForLineCor != null)
            {
                StopCoroutine(_doForLineCor);
            }
            // Tweens remove themselves from the list when they complete, so only unfinished ones
            // are killed here, and a killed tween does not run its OnComplete, so no reel callback
            // fires afterwards.
            _curTweenerList.ForEach((a) => { a.Kill(); });
            _curTweenerList.Clear();
            DOTween.Kill(this.gameObject.name);
        }
        #endregion
        #endregion
    }
}
