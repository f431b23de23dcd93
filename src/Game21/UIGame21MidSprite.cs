/*
 * Animates the middle board of a falling-symbol game: it fills a grid of symbol images from
 * per-column data, drops them in from above, plays eliminations with refills and a closing
 * explosion sweep, and drives falling leaves plus right-side and big-win score displays. Visual
 * changes are made on a main set of objects and repeated with the same values on a parallel set
 * whose fields end in V. Init must run first, since it allocates the tween arrays and precomputed
 * row positions; UpdateMidSpriteDrop then loads the board, and StartSpriteDrop runs the drop,
 * settlement and score coroutine chain. Progress goes out through onDropStatusChange,
 * onSpriteExplosion and finally onDropOver.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game18;


namespace Game21 {
    /// <summary>
    /// Holds one board of cells, its leaves and its win panels; most methods read the shared board
    /// cache and the per-cell tween arrays, so Init has to be called before any of them.
    /// </summary>
    internal class UIGame21MidSprite : MonoBehaviour {
        [SerializeField]
        private RectTransform m_LeavesRootRt;

        [SerializeField]
        private RectTransform m_LeavesRootRtV;

        [SerializeField]
        private Image[] m_SpriteImg = new Image[36];

        [SerializeField]
        private Image[] m_SpriteImgV = new Image[36];

        [SerializeField]
        private UISpriteAnimation[] m_SpriteFrameAniScp = new UISpriteAnimation[67];

        [SerializeField]
        private UISpriteAnimation[] m_SpriteFrameAniScpV = new UISpriteAnimation[67];

        [Header("Right Win")]
        [SerializeField]
        private GameObject m_RightWinRoot;

        [SerializeField]
        private Image m_RightWinSpriteImg;

        [SerializeField]
        private Text m_RightWinCountText;

        [SerializeField]
        private Text m_RightWinScoreText;

        [SerializeField]
        private GameObject m_RightWinRootV;

        [SerializeField]
        private Image m_RightWinSpriteImgV;

        [SerializeField]
        private Text m_RightWinCountTextV;

        [SerializeField]
        private Text m_RightWinScoreTextV;

        [Header("Big Win")]
        [SerializeField]
        private GameObject m_BigWinRootGo;

        [SerializeField]
        private RectTransform m_BigWinTitleRT;

        [SerializeField]
        private UIGame18ImageNumberText m_BigWinText;

        [SerializeField]
        private GameObject m_BigWinRootGoV;

        [SerializeField]
        private RectTransform m_BigWinTitleRTV;

        [SerializeField]
        private UIGame18ImageNumberText m_BigWinTextV;

        [Header("Resource")]
        [SerializeField]
        private Sprite[] m_SpriteRes;

        [SerializeField]
        private Sprite[] m_CloverRes;

        /// <summary>
        /// Big-win tweens: slot 0 and 2 scale the two titles, slot 1 and 3 count up the two score
        /// texts.
        /// </summary>
        private DG.Tweening.Tweener[] _bigwinTw;

        [SerializeField]
        private List<Sprite> m_FrameAniEliminateSpts;

        [SerializeField]
        private List<Sprite> m_FrameAniExplosionSpts;

        [SerializeField]
        private List<Sprite> m_FrameAniTreeGreen;

        [SerializeField]
        private List<Sprite> m_FrameAniTreeYellow;

        [SerializeField]
        private List<Sprite> m_FrameAniTreeBlue;

        [SerializeField]
        private List<Sprite> m_FrameAniRightWin;

        #region - Fields -
        [Header("Config")]
        [SerializeField]
        private float m_SpriteStartYPst = 0f;

        private float m_SpriteHalfHeight;

        [SerializeField]
        private float m_SpriteSpaceYPst = 80f;

        [SerializeField]
        private float m_SpriteDropDistanceYPst = 512f;

        [SerializeField]
        private Vector3 m_SpriteScaleDefualt = Vector3.one;

        [SerializeField]
        private Vector3 m_SpriteScaleDrop = new Vector3(1f, 0.8f, 1f);

        [SerializeField]
        private float m_SpriteDropTime = 0.5f;

        [SerializeField]
        private float m_SpriteDropScaleTime = 0.1f;

        [SerializeField]
        private float m_SpriteDropScaleDelayTime = 0.5f;

        [SerializeField]
        private float m_SpriteDropSpaceTime = 0.2f;

        [SerializeField]
        private float m_SpriteEliminateTime = 0.1f;

        [SerializeField]
        private float m_SpriteDropAfterEliminateTime = 0.2f;

        [SerializeField]
        private float m_SpriteExplosionTime = 0.4f;

        [SerializeField]
        private float m_SpriteExplosionSpaceTime = 0.05f;

        [SerializeField]
        private float m_SpriteDropAfterExplosionDelayTime = 0.2f;

        [SerializeField]
        private float m_LeavesDropSpaceTime = 0.2f;

        [SerializeField]
        private float m_LeavesDropFromTopTime = 0.5f;

        [SerializeField]
        private float m_SpriteRotateMax = 90f;

        [SerializeField]
        private float m_BigWinTitleChangeTime = 1f;

        [SerializeField]
        private float m_BigWinTextJumpTime = 1.5f;

        [SerializeField]
        private float m_BigWinShowTime = 2f;

        [SerializeField]
        private int m_SpriteHorizontalMax = 6;

        [SerializeField]
        private int m_SpriteVerticalMax = 6;

        [SerializeField]
        private int m_FrameFPSEliminate = 15;

        [SerializeField]
        private int m_FrameFPSExplosion = 15;

        [SerializeField]
        private int m_FrameFPSTree = 15;

        [SerializeField]
        private int m_FrameFPSRightWin = 16;

        [SerializeField]
        private int m_LeavesMaxCount = 30;

        /// <summary>
        /// Number of leaf row positions; leaves i and i + m_LeavesHalfCount share the same vertical
        /// slot.
        /// </summary>
        private int m_LeavesHalfCount = 15;

        /// <summary>
        /// Per-cell tween handles indexed like m_SpriteImg; each OnComplete clears its own slot, so
        /// SpriteDropTween_Kill only kills tweens still running.
        /// </summary>
        private DG.Tweening.Tweener[] _spriteMoveTw;
        private DG.Tweening.Tweener[] _spriteRotateTw;
        private DG.Tweening.Tweener[] _spriteScaleTw;
        private DG.Tweening.Tweener[] _spriteMoveTwV;
        private DG.Tweening.Tweener[] _spriteRotateTwV;
        private DG.Tweening.Tweener[] _spriteScaleTwV;
        private DG.Tweening.Tweener[] _leavesRootDropFromTopTw;
        private DG.Tweening.Tweener[] _leavesRootDropFromTopTwV;
        private Coroutine _startDropCor;
        private Coroutine _bigwinCor;
        /// <summary>
        /// Per-cell coroutine slots that SpriteDropTween_Kill stops before a cell is animated
        /// again.
        /// </summary>
        private Coroutine[] _spriteDropCor;
        private Coroutine _explosionCor;
        /// <summary>
        /// Resting y and fall-start y of each row, filled once by Init from the config values.
        /// </summary>
        private float[] _spriteRTFDefaultPstY;
        private float[] _spriteRTFWillDropPstY;
        /// <summary>
        /// Resting y and fall-start y of each leaf slot, 600 apart, filled by Init.
        /// </summary>
        private float[] _leavesRTDefaultPstY;
        private float[] _leavesRTWillDropPstY;

        [SerializeField]
        private Vector2 m_LeaveRootDefaultPst = new Vector2(0f, 16f);

        [SerializeField]
        private Vector2 m_LeaveRootDefaultPstV = new Vector2(0f, 16f);

        /// <summary>
        /// Board size taken from the number of columns in UpdateMidSpriteDrop; used as both column
        /// and row limit for drops and eliminations.
        /// </summary>
        private int _sideMax = 0;
        private int _curGameSymbol = 0;
        private long _curTotalWin = 0L;
        /// <summary>
        /// Running win shown during eliminations: starts at the value passed to StartSpriteDrop and
        /// grows by each group's winScore.
        /// </summary>
        private long _curHavenWin = 0L;
        private long _curRoundWin = 0L;
        /// <summary>
        /// Highest winScore / bet ratio of the round, in integer division; compared with the
        /// big-win threshold after settlement.
        /// </summary>
        private long _curRoundWinOdds = 0L;
        private long _curBetCount = 0L;

        /// <summary>Sprite Index = side * MAX_SPRITE_VERTICAL + vertical. </summary>
        private List<int>[] _curShowDataCache;
        /// <summary>
        /// Elimination groups of the current round, copied from StartSpriteDrop; the settlement
        /// coroutine reads them but does not shrink this list.
        /// </summary>
        private List<BirdsPartyProto.DelSymbolList> _curDelDataCache;
        /// <summary>[side, vertical] = index</summary>
        private int[,] _indexCacheForExplosion;
        /// <summary>
        /// Raised once a round has fully finished, after the big-win display if there is one.
        /// </summary>
        internal Action onDropOver;

        /// <summary>
        /// Raised for each eliminated group with the running total win, the symbol of the group's
        /// lowest point and the number of cells cleared.
        /// </summary>
        internal Action<long, int, int> onSpriteExplosion;
        /// <summary>
        /// Raised at each status change: Drop, then Explosion, then Settlement, then Default.
        /// </summary>
        internal Action<UIGame21MidSprite.Status> onDropStatusChange;

        private Status _curSpriteStatus = Status.Default;
        #endregion
        #region - Enum -
        /// <summary>
        /// Power-of-two values, though the code only ever holds one of them at a time.
        /// </summary>
        internal enum Status { Default = 1, Drop = 2, Explosion = 4, Settlement = 8 };

        /// <summary>
        /// Values are powers of two so that 1 &lt;&lt; symbol or 1 &lt;&lt; leaveType maps a number
        /// straight onto a member: 1 gives Level1ForGreen, 2 Level2ForYellow, 4 Level4ForBlue.
        /// </summary>
        internal enum FrameAni { Level1ForGreen = 2, Level2ForYellow = 4, Level3ForNone = 8, Level4ForBlue = 16, Eliminate = 32, Explosion = 64, RightWin = 128, };
        #endregion

        #region - Coroutine -
        /// <summary> Tween Destory. </summary>
        internal void StopWinDetailUI()
        {
            // Cancels everything in flight in a fixed order: the drop coroutine, each cell's
            // tweens, the cell, leaf and right-win frame animations, the explosion sweep, the leaf
            // fall (snapping leaves to rest), and finally the big-win coroutine and panels.
            if (_startDropCor != null)
            {
                StopCoroutine(_startDropCor);
                _startDropCor = null;
            }
            for (int i = 0; i < _spriteMoveTw.Length; i++)
            {
                SpriteDropTween_Kill(i);
            }
            ResetAllLeavesAndRightWin();
            if (_explosionCor != null)
            {
                StopCoroutine(_explosionCor);
                _explosionCor = null;
            }
            LeavesDropTween_Kill();
            DropTween_Kill(true);
        }
        /// <summary> 檢查是否超過場上美術盤面的上限值 </summary>
        private bool CheckAvailable(int x, int y)
        {
            // Checks against the full art grid, not the loaded board, so a cell can pass here yet
            // lie outside _sideMax.
            if (0 <= x && x < m_SpriteHorizontalMax && 0 <= y && y < m_SpriteVerticalMax)
                return true;
            return false;
        }
        /// <summary> 美術盤面上所有Sprite爆炸 </summary>
        /// <returns>回傳Explosion Total Time</returns>
        internal float SpriteExplosionMove()
        {
            // Only the coroutine is stopped here; its handle is replaced just below when the new
            // sweep starts.
            if (_explosionCor != null)
                StopCoroutine(_explosionCor);
            int index = 0;
            float posX = 0;
            for (int vertical = m_SpriteVerticalMax - 1; vertical >= 0; vertical--)
            {
                // Walks one row across all columns: index starts at the row number and steps by
                // m_SpriteVerticalMax, so with 6 rows row 2 visits 2, 8, 14, 20, 26, 32.
                index = vertical;
                for (int hori = m_SpriteHorizontalMax - 1; hori >= 0; hori--)
                {
                    if (m_SpriteImg[index].gameObject.activeSelf)
                    {
                        SpriteDropTween_Kill(index);
                        // Keeps the column's x and snaps the cell to its row's resting y with
                        // default scale and no rotation before the sweep shrinks it; the V copy is
                        // given the main copy's x.
                        posX = m_SpriteImg[index].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition.x;
                        m_SpriteImg[index].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition =
                            new Vector2(posX, _spriteRTFDefaultPstY[vertical] + m_SpriteHalfHeight);
                        m_SpriteImg[index].rectTransform.parent.localScale = m_SpriteScaleDefualt;
                        m_SpriteImg[index].rectTransform.localScale = m_SpriteScaleDefualt;
                        m_SpriteImg[index].rectTransform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_SpriteImgV[index].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition =
                            new Vector2(posX, _spriteRTFDefaultPstY[vertical] + m_SpriteHalfHeight);
                        m_SpriteImgV[index].rectTransform.parent.localScale = m_SpriteScaleDefualt;
                        m_SpriteImgV[index].rectTransform.localScale = m_SpriteScaleDefualt;
                        m_SpriteImgV[index].rectTransform.localRotation = Quaternion.Euler(Vector3.zero);
                    }
                    index += m_SpriteVerticalMax;
                }
            }
            // The sweep runs on in the coroutine; the returned value is just the explosion time
            // plus one spacing step, not the length of the whole staggered sweep.
            _explosionCor = StartCoroutine(SpriteExplosionMoveAni());
            return m_SpriteExplosionTime + m_SpriteExplosionSpaceTime;
        }
        /// <summary>重置Sprite的Transform並依盤面資料刷新Sprite</summary>
        internal void SpriteExplosionReset()
        {
            // Rebuilds the board after an explosion or settlement: each cell takes its image from
            // the board cache (or is hidden outside _sideMax) and gets its row's resting y and
            // unit scale.
            int index = 0;
            Vector2 tmpPst = Vector2.zero;
            Vector3 defaultScale = Vector3.one;
            Quaternion defaultRotate = new Quaternion(0f, 0f, 0f, 0f);
            for (int hori = 0; hori < m_SpriteHorizontalMax; hori++)
            {
                // The x of a column's bottom cell is read once and given to every cell in that
                // column.
                tmpPst = m_SpriteImg[index].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition;
                for (int vertical = 0; vertical < m_SpriteVerticalMax; vertical++)
                {
                    UpdateSpriteImage(index, hori, vertical);
                    tmpPst.y = _spriteRTFDefaultPstY[vertical];
                    m_SpriteImg[index].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition = tmpPst;
                    m_SpriteImgV[index].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition = tmpPst;
                    m_SpriteImg[index].rectTransform.localRotation = defaultRotate;
                    m_SpriteImgV[index].rectTransform.localRotation = defaultRotate;
                    m_SpriteImg[index].rectTransform.parent.localScale = defaultScale;
                    m_SpriteImgV[index].rectTransform.parent.localScale = defaultScale;
                    m_SpriteImg[index].rectTransform.localScale = defaultScale;
                    m_SpriteImgV[index].rectTransform.localScale = defaultScale;
                    index++;
                }
            }
        }
        /// <summary> 顯示Explosion動畫 </summary>
        private IEnumerator SpriteExplosionMoveAni()
        {
            // Sweeps rows from top to bottom in a zigzag: odd rows run right to left, even rows
            // left to right, so with 6 rows row 5 goes 5..0 and row 4 goes 0..5.
            int Hori = m_SpriteHorizontalMax - 1;
            int dirx = 0;
            int dira = 0;
            int index = 0;
            for (int vertical = m_SpriteVerticalMax - 1; vertical >= 0; vertical--)
            {
                if ((vertical % 2) == 0)
                {
                    dirx = 0;
                    dira = 1;
                }
                else
                {
                    dirx = Hori;
                    dira = -1;
                }
                for (int hori = m_SpriteHorizontalMax - 1; hori >= 0; hori--)
                {
                    // Cells are picked through _indexCacheForExplosion, whose column order is
                    // shifted by one (see Init), not through x * rows + y.
                    index = _indexCacheForExplosion[dirx, vertical];
                    if (m_SpriteImg[index].gameObject.activeSelf)
                    {
                        _spriteScaleTw[index] = m_SpriteImg[index].rectTransform.DOScale(0f, m_SpriteExplosionTime);
                        _spriteScaleTwV[index] = m_SpriteImgV[index].rectTransform.DOScale(0f, m_SpriteExplosionTime);
                        SpriteFrameAni_Play(index, FrameAni.Explosion);
                        // The pause only follows visible cells, so hidden cells do not stretch the
                        // sweep.
                        yield return new WaitForSeconds(m_SpriteExplosionSpaceTime);
                    }
                    dirx += dira;
                }
            }
            _explosionCor = null;
        }
        /// <summary> 依據DelSymbolList顯示MidSprite動畫 </summary>
        internal void StartSpriteDrop(BirdsPartyProto.DelSymbolList[] delList, long TotalWin, int gameSymbol, long havenWin, long betCount)
        {
            // Replaces the previous round's groups and resets the round odds; the passed win
            // totals become the starting values for settlement.
            _curDelDataCache.Clear();
            _curDelDataCache.AddRange(delList);
            _curRoundWinOdds = 0L;
            _curTotalWin = TotalWin;
            _curHavenWin = havenWin;
            _curGameSymbol = gameSymbol;
            _curBetCount = betCount;
            _curSpriteStatus = Status.Drop;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);
            if (_startDropCor != null)
                StopCoroutine(_startDropCor);
            // Restarts the round from the beginning if a previous drop coroutine is still running.
            _startDropCor = StartCoroutine(SpriteDrop());
        }
        /// <summary> Sprite Drop from Top coroutine callback. </summary>
        private IEnumerator SpriteDrop()
        {
            float totalTime = 0f, tmpTime = 0f;
            // Drops every board cell from its row's fall-start height; within a column the stagger
            // accumulates upward, so the bottom cell lands first and each higher cell a little
            // later.
            for (int hori = 0; hori < _sideMax; hori++)
            {
                tmpTime = 0f;
                for (int vertical = 0; vertical < _sideMax; vertical++)
                {
                    // Adds a random 0 to m_SpriteDropSpaceTime per row, so a column of 6 with
                    // default config gets delays below 1.2 s.
                    tmpTime += UnityEngine.Random.Range(0f, m_SpriteDropSpaceTime);
                    SpriteDrop(hori, vertical, _spriteRTFWillDropPstY[vertical], tmpTime, true);
                }
                totalTime = Mathf.Max(tmpTime, totalTime);
            }
            // Waits for the slowest column: with a largest stagger of 0.6 s and default config
            // this is 0.6 + 0.5 + 0.5 = 1.6 s.
            yield return new WaitForSeconds(totalTime + m_SpriteDropTime + m_SpriteDropScaleDelayTime);
            // After Init this list is never null, so settlement runs even when it holds no groups;
            // with none it ends at once.
            if (_curDelDataCache != null)
            {
                _curSpriteStatus = Status.Explosion;
                if (onDropStatusChange != null)
                    onDropStatusChange(_curSpriteStatus);
                yield return SpriteDropSettlementCor();
            }
            // Hands over to the score display, which also resets the board and ends with
            // onDropOver.
            UseImportanceAniAndScore();
            _startDropCor = null;
        }

        /// <summary> 計算下一次掉落時，所需等待時間 (UIGame21MidSprite Only) </summary>
        private float SpriteNextTowDropTime(int x, int y, int[] indexs)
        {
            // Refills column x from row y upward after eliminations and returns the delay of the
            // last refill, which the caller adds to its wait. indexs holds the column's surviving
            // symbols in their new order.
            if (!CheckAvailable(x, y))
                return 0;
            // startY is the offset from the row being filled to the cell that will fall into it;
            // it starts one above.
            int startY = 1;
            int nextIndex = y + x * m_SpriteVerticalMax;
            float yPst = 0f;
            bool isWillDrop = false;
            float tmpTime = m_SpriteDropAfterExplosionDelayTime;
            // Example with 6 rows and only row 2 cleared: rows 2, 3 and 4 take the cells resting
            // at rows 3, 4 and 5; for row 5 the offset runs past the board, so it switches to top
            // mode and row 5 falls from the first fall-start height.
            while (y < _sideMax)
            {
                if (!isWillDrop)
                {
                    if (startY + y >= _sideMax)
                    {
                        isWillDrop = true;
                        startY = 0;
                        continue;
                    }
                    else if (m_SpriteImg[nextIndex + startY].transform.parent.localScale != m_SpriteScaleDefualt)
                    {
                        startY++;
                        continue;
                    }
                    yPst = _spriteRTFDefaultPstY[startY + y] + m_SpriteHalfHeight;
                }
                else
                {
                    // In top mode, new cells start stacked at successive fall-start heights, from
                    // the lowest one upward.
                    yPst = _spriteRTFWillDropPstY[startY] + m_SpriteHalfHeight;
                    startY++;
                }
                // The target cell takes its new symbol now, before it visibly falls from its
                // source position.
                m_SpriteImg[nextIndex].sprite = GetGameSymbolSprite(indexs[y]);
                m_SpriteImgV[nextIndex].sprite = GetGameSymbolSprite(indexs[y]);
                nextIndex++;
                // Only cells coming from the top get the random starting tilt.
                SpriteDrop(x, y, yPst, tmpTime, isWillDrop);
                y++;
                tmpTime += UnityEngine.Random.Range(0f, m_SpriteDropSpaceTime);
            }
            // With default config the first refill starts after 0.2 s and each later one adds up
            // to 0.2 s more.
            return tmpTime;
        }
        /// <summary> 執行Sprite掉落動畫 (UIGame21MidSprite Only)</summary>
        private void SpriteDrop(int x, int y, float startPosY, float afterDelayTime, bool isFromTop)
        {
            if (!CheckAvailable(x, y))
                return;
            // Same column-major index as m_SpriteImg; earlier tweens on the cell are killed first
            // so they cannot fight the new ones.
            int spriteIndex = x * m_SpriteVerticalMax + y;
            SpriteDropTween_Kill(spriteIndex);
            float destPosY = m_SpriteStartYPst + m_SpriteSpaceYPst * y + m_SpriteHalfHeight,
                  tmpPosX = m_SpriteImg[spriteIndex].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition.x;
            // A random tilt of up to ±m_SpriteRotateMax degrees, 90 by default, that the drop
            // tween straightens out.
            var startAngle = isFromTop ?
                Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(-m_SpriteRotateMax, m_SpriteRotateMax)) :
                Quaternion.Euler(Vector3.zero);

            m_SpriteImg[spriteIndex].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(tmpPosX, startPosY);
            m_SpriteImg[spriteIndex].rectTransform.parent.localScale = m_SpriteScaleDefualt;
            m_SpriteImg[spriteIndex].rectTransform.localScale = m_SpriteScaleDefualt;
            m_SpriteImg[spriteIndex].rectTransform.localRotation = startAngle;
            m_SpriteImgV[spriteIndex].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(tmpPosX, startPosY);
            m_SpriteImgV[spriteIndex].rectTransform.parent.localScale = m_SpriteScaleDefualt;
            m_SpriteImgV[spriteIndex].rectTransform.localScale = m_SpriteScaleDefualt;
            m_SpriteImgV[spriteIndex].rectTransform.localRotation = startAngle;
            // The landing position is computed here from the config, while the stored row resting
            // y is passed along but not read by SpriteDropMove.
            SpriteDropMove(spriteIndex, destPosY, afterDelayTime, _spriteRTFDefaultPstY[y]);
        }
        private void SpriteDropMove(int spriteIndex, float destPosY, float delayTime, float orignalPosterY)
        {
            // The parent falls with an accelerating ease while the image rotates back to upright
            // over the same time and delay.
            _spriteMoveTw[spriteIndex] = m_SpriteImg[spriteIndex].rectTransform.parent.GetComponent<RectTransform>()
                .DOAnchorPosY(destPosY, m_SpriteDropTime)
                .SetEase(Ease.InQuad)
                .SetDelay(delayTime)
                .OnComplete(() => _spriteMoveTw[spriteIndex] = null);
            _spriteRotateTw[spriteIndex] = m_SpriteImg[spriteIndex].rectTransform
                .DORotate(Vector3.zero, m_SpriteDropTime)
                .SetEase(Ease.InQuad)
                .SetDelay(delayTime)
                .OnComplete(() => _spriteRotateTw[spriteIndex] = null);
            _spriteMoveTwV[spriteIndex] = m_SpriteImgV[spriteIndex].rectTransform.parent.GetComponent<RectTransform>()
                .DOAnchorPosY(destPosY, m_SpriteDropTime)
                .SetEase(Ease.InQuad)
                .SetDelay(delayTime)
                .OnComplete(() => _spriteMoveTwV[spriteIndex] = null);
            _spriteRotateTwV[spriteIndex] = m_SpriteImgV[spriteIndex].rectTransform
                .DORotate(Vector3.zero, m_SpriteDropTime)
                .SetEase(Ease.InQuad)
                .SetDelay(delayTime)
                .OnComplete(() => _spriteRotateTwV[spriteIndex] = null);

            // The landing squash starts when the fall ends and, through one yoyo, goes to
            // m_SpriteScaleDrop and back: with defaults it runs 0.1 s down and 0.1 s up after
            // delay + 0.5 s.
            _spriteScaleTw[spriteIndex] = m_SpriteImg[spriteIndex].rectTransform.parent.DOScale(m_SpriteScaleDrop, m_SpriteDropScaleTime)
                .SetLoops(2, LoopType.Yoyo)
                .SetDelay(m_SpriteDropTime + delayTime)
                .OnComplete(() => _spriteScaleTw[spriteIndex] = null);
            _spriteScaleTwV[spriteIndex] = m_SpriteImgV[spriteIndex].rectTransform.parent.DOScale(m_SpriteScaleDrop, m_SpriteDropScaleTime)
                .SetLoops(2, LoopType.Yoyo)
                .SetDelay(m_SpriteDropTime + delayTime)
                .OnComplete(() => _spriteScaleTwV[spriteIndex] = null);
        }
        /// <summary> 執行掉落後結算的動畫 </summary>
        private IEnumerator SpriteDropSettlementCor()
        {
            // Plays each elimination group in turn: explodes its on-board cells, refills the
            // affected columns, moves points above the board down, pays its score and shows the
            // right-win panel, then starts scanning the groups again from the first.
            var delListDic = new Dictionary<int, int>();
            int _DropCount = 0;
            float tmpDropTime = 0;
            int indexX;
            _curRoundWin = 0;
            int countByStatus = 0;
            int loopCount = 0;
            var delListData = new List<BirdsPartyProto.SymbolInfo>[_curDelDataCache.Count];
            // Convert SymbolInfo[] to List.
            for (int i = 0; i < _curDelDataCache.Count; i++)
            {
                // Sorting by row puts each group's on-board points (row below _sideMax) ahead of
                // those above the board; later steps depend on this order.
                Array.Sort(_curDelDataCache[i].allPoint, (a, b) => a.posy.CompareTo(b.posy));
                delListData[i] = new List<BirdsPartyProto.SymbolInfo>();
                delListData[i].AddRange(_curDelDataCache[i].allPoint);
            }
            // The cache itself is never emptied here, so the loop stops at the 300-pass limit;
            // passes in which every group is skipped end without yielding.
            while (_curDelDataCache.Count != 0 && loopCount < 300)
            {
                loopCount++;
                int i = 0;
                while (i < _curDelDataCache.Count)
                {
                    delListDic.Clear();
                    _DropCount = 0;
                    // A group is skipped when it is used up, or when its symbol is below 5 and its
                    // highest point still lies above the board.
                    indexX = delListData[i].Count - 1;
                    //For上層消除的不需要爆炸連線
                    if (indexX < 0 || (delListData[i][indexX].symbol < 5 && delListData[i][indexX].posy >= _sideMax))
                    {
                        i++;
                        continue;
                    }

                    // Only points on the board explode; each leaves a -1 in the board cache and is
                    // counted per column.
                    foreach (var data in delListData[i])
                    {
                        if (data.posy < _sideMax)
                        {
                            SpriteExplosion(data.posx, data.posy);
                            _curShowDataCache[data.posx][data.posy] = -1;
                            if (delListDic.ContainsKey(data.posx))
                                delListDic[data.posx]++;
                            else
                                delListDic.Add(data.posx, 1);
                            _DropCount++;
                        }
                    }
                    // A group with all its points still above the board waits for a later pass,
                    // after eliminations below have moved them down.
                    if (_DropCount == 0)
                    {
                        i++;
                        continue;
                    }

                    foreach (var col in delListDic)
                    {
                        // The lowest cleared row of the column is where the refill starts;
                        // removing the -1 markers slides the survivors and any extra column
                        // entries down to fill the gap.
                        indexX = _curShowDataCache[col.Key].IndexOf(-1);
                        countByStatus = col.Value;
                        _curShowDataCache[col.Key].RemoveAll(_ => _ == -1);
                        try
                        {
                            // GetRange throws when the column holds fewer than _sideMax entries
                            // after removal; the catch only logs it, so that column does not
                            // refill and the wait keeps its earlier value. tmpDropTime is a
                            // running maximum and is not reset between groups.
                            tmpDropTime = Mathf.Max(
                            tmpDropTime,
                            SpriteNextTowDropTime(col.Key, indexX, _curShowDataCache[col.Key].GetRange(0, _sideMax).ToArray())
                            );
                        }
                        catch (Exception e)
                        {
                            Debug.Log("-----------error" + e.Message);
                        }

                        // 同欄位中有高層的次數
                        foreach (var d in delListData)
                        {
                            // Only groups whose lowest point has a symbol above 5 are moved;
                            // symbol 5 falls in neither this nor the skip rule above.
                            if (d.Count > 0 && d[0].symbol > 5)
                            {
                                foreach (var item in d)
                                {
                                    if (item.posy >= _sideMax && item.posx == col.Key)
                                    {
                                        // Each above-board point in this column moves down by the
                                        // number of cells cleared in it; a point at row 7 with 2
                                        // cleared ends at row 5 and can now explode on the board.
                                        // SymbolInfo must be a reference type for this assignment
                                        // in a foreach to compile, so the objects in allPoint
                                        // change too.
                                        item.posy -= delListDic[col.Key];
                                    }
                                }
                                // 處理完要重新排序!!
                                d.Sort((a, b) => a.posy.CompareTo(b.posy));
                            }
                        }
                    }

                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_ELIMINATE));
                    _curRoundWin += _curDelDataCache[i].winScore;
                    // Integer division, so a 250 win on a 100 bet gives odds 2.
                    _curRoundWinOdds = Math.Max(_curRoundWinOdds, _curDelDataCache[i].winScore / _curBetCount);
                    _curHavenWin += _curDelDataCache[i].winScore;
                    // allPoint was sorted by row above, so [0] is the group's lowest point.
                    if (onSpriteExplosion != null) 
                        onSpriteExplosion(_curHavenWin, _curDelDataCache[i].allPoint[0].symbol, _DropCount);
                    ShowRightWin(_curDelDataCache[i].allPoint[0].symbol, _DropCount, _curDelDataCache[i].winScore);
                    // Waits for the refills plus the fall and squash time before hiding the panel.
                    yield return new WaitForSeconds(tmpDropTime + m_SpriteDropTime + m_SpriteDropScaleDelayTime);
                    m_RightWinRoot.SetActive(false);
                    m_RightWinRootV.SetActive(false);
                    // Drops exactly the points exploded in this pass; the sort keeps them at the
                    // front.
                    delListData[i].RemoveRange(0, _DropCount);
                    // Restarts from the first group, because moved points may have brought earlier
                    // groups onto the board.
                    i = 0;
                }
            }
        }
        /// <summary> 執行樹葉從上掉落的動畫 </summary>
        internal IEnumerator LeavesRootDropFromTop()
        {
            // Leaves use the frame-animation slots after the cells; each falls from its slot's
            // start height to its resting height with a random stagger, then all are snapped to
            // rest.
            float tmpTime = 0f;
            int index = m_SpriteImg.Length;
            int halfCount = 0;
            RectTransform rt = null;
            Vector2 pst = Vector2.zero;
            for (int i = 0; i < m_LeavesMaxCount; i++)
            {
                // At each new half the stagger restarts, so the two waves fall at the same time:
                // with 30 leaves and 15 slots, leaves 0 and 15 share slot 0.
                if (halfCount == m_LeavesHalfCount)
                {
                    halfCount = 0;
                    tmpTime = 0;
                }
                if (_leavesRootDropFromTopTw[i] != null)
                {
                    _leavesRootDropFromTopTw[i].Kill();
                    _leavesRootDropFromTopTw[i] = null;
                }
                if (_leavesRootDropFromTopTwV[i] != null)
                {
                    _leavesRootDropFromTopTwV[i].Kill();
                    _leavesRootDropFromTopTwV[i] = null;
                }

                rt = m_SpriteFrameAniScp[index].gameObject.GetComponent<RectTransform>();
                // x alternates between 2 for even leaves and 1 for odd ones, set the same way when
                // the leaves are snapped to rest.
                pst.x = i % 2 == 0 ? 2 : 1;
                // Slot 3 starts at -150 + 600 = 450 and ends at -150 with the values set in Init.
                pst.y = _leavesRTWillDropPstY[halfCount];
                rt.anchoredPosition = pst;
                tmpTime += UnityEngine.Random.Range(0f, m_LeavesDropSpaceTime);
                rt.gameObject.SetActive(true);
                _leavesRootDropFromTopTw[i] = rt.DOAnchorPosY(_leavesRTDefaultPstY[halfCount], m_LeavesDropFromTopTime)
                    .SetDelay(tmpTime);

                // The mirrored leaf starts from the same position above as the main leaf.
                rt = m_SpriteFrameAniScpV[index].gameObject.GetComponent<RectTransform>();
                rt.anchoredPosition = pst;
                rt.gameObject.SetActive(true);
                _leavesRootDropFromTopTwV[i] = rt.DOAnchorPosY(_leavesRTDefaultPstY[halfCount], m_LeavesDropFromTopTime)
                    .SetDelay(tmpTime);
                index++;
                halfCount++;
            }
            // The wait uses the stagger built by the last wave only, before LeavesDropTween_Kill
            // snaps all leaves to their rest positions.
            yield return new WaitForSeconds(tmpTime + m_LeavesDropFromTopTime);
            LeavesDropTween_Kill();
        }
        #endregion
        #region - Initial -
        /// <summary> Init. </summary>
        internal void Init()
        {
            // Must run before any other member: the tween, coroutine and position arrays used
            // everywhere else are created here, sized from the image array and the config.
            int totalCount = m_SpriteImg.Length;
            _bigwinTw = new DG.Tweening.Tweener[4];
            _spriteMoveTw = new DG.Tweening.Tweener[totalCount];
            _spriteRotateTw = new DG.Tweening.Tweener[totalCount];
            _spriteScaleTw = new DG.Tweening.Tweener[totalCount];

            _spriteMoveTwV = new DG.Tweening.Tweener[totalCount];
            _spriteRotateTwV = new DG.Tweening.Tweener[totalCount];
            _spriteScaleTwV = new DG.Tweening.Tweener[totalCount];

            _spriteDropCor = new Coroutine[totalCount];
            _spriteRTFDefaultPstY = new float[m_SpriteVerticalMax];
            _spriteRTFWillDropPstY = new float[m_SpriteVerticalMax];
            _leavesRTDefaultPstY = new float[m_LeavesHalfCount];
            _leavesRTWillDropPstY = new float[m_LeavesHalfCount];
            _leavesRootDropFromTopTw = new DG.Tweening.Tweener[m_LeavesMaxCount];
            _leavesRootDropFromTopTwV = new DG.Tweening.Tweener[m_LeavesMaxCount];

            _curDelDataCache = new List<BirdsPartyProto.DelSymbolList>();
            _curSpriteStatus = Status.Default;

            // Row y rests at start + y * spacing, so defaults give 0, 80, 160, …, 400 for six
            // rows; the fall-start heights are each 512 higher.
            float tmpStartPstY = m_SpriteStartYPst;
            for (int vertical = 0; vertical < m_SpriteVerticalMax; vertical++)
            {
                _spriteRTFDefaultPstY[vertical] = tmpStartPstY;
                _spriteRTFWillDropPstY[vertical] = tmpStartPstY + m_SpriteDropDistanceYPst + m_SpriteHalfHeight;
                tmpStartPstY += m_SpriteSpaceYPst;
            }
            int halfCount = 0;
            // Leaf slots rest at -240, -210, … up to 180 for 15 slots, and start their fall 600
            // higher.
            tmpStartPstY = -240f;
            for (halfCount = 0; halfCount < m_LeavesHalfCount; halfCount++)
            {
                _leavesRTDefaultPstY[halfCount] = tmpStartPstY;
                _leavesRTWillDropPstY[halfCount] = tmpStartPstY + 600f;
                tmpStartPstY += 30f;
            }
            _indexCacheForExplosion = new int[m_SpriteHorizontalMax, m_SpriteVerticalMax];
            // Builds the explosion lookup with columns shifted by one: on a 6 by 6 board [1, v]
            // maps to v, [5, 5] to 29, and column 0 takes the last indices, so [0, 2] maps to 32.
            int h = 1, v = 0, count = 0;
            for (; h < m_SpriteHorizontalMax; h++)
            {
                for (v = 0; v < m_SpriteVerticalMax; v++)
                {
                    _indexCacheForExplosion[h, v] = count++;
                }
            }
            h = 0;
            for (v = 0; v < m_SpriteVerticalMax; v++)
            {
                _indexCacheForExplosion[h, v] = count++;
            }

            // The reset calls rely on the arrays created above, so they have to come last.
            ResetAllSpriteAndTw();
            ResetAllLeavesAndRightWin();
        }

        /// <summary> Close sprite object (Status, Sprite, FrameAni, TW). </summary>
        internal void ResetAllSpriteAndTw()
        {
            // Returns to idle: cancels all running work and hides each cell by shrinking its
            // parent to zero scale, leaving the objects active.
            _curSpriteStatus = Status.Default;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);
            if (m_SpriteImg != null)
            {
                StopWinDetailUI();
                for (int i = 0; i < m_SpriteImg.Length; i++)
                {
                    // A zero parent scale also marks a cell as gone for the refill search in
                    // SpriteNextTowDropTime.
                    m_SpriteImg[i].rectTransform.parent.localScale = Vector3.zero;
                }
            }
            if (m_SpriteImgV != null)
            {
                StopWinDetailUI();
                for (int i = 0; i < m_SpriteImgV.Length; i++)
                {
                    m_SpriteImgV[i].rectTransform.parent.localScale = Vector3.zero;
                }
            }
        }
        /// <summary> Delete TW and FrameAni. </summary>
        internal void ResetAllLeavesAndRightWin()
        {
            // Each cell animation is hidden; leaf and right-win animations are stopped and hidden
            // only while playing (see SpriteFrameAni_ExplosionFromOutside).
            if (m_SpriteFrameAniScp != null)
            {
                for (int i = 0; i < m_SpriteFrameAniScp.Length; i++)
                {
                    SpriteFrameAni_ExplosionFromOutside(i);
                }
            }
            m_RightWinRoot.SetActive(false);
            m_RightWinRootV.SetActive(false);
        }
        #endregion

        #region - Private -

        /// <summary> Eliminate Sprite </summary>
        private void SpriteExplosion(int x, int y)
        {
            // Snaps the cell to its resting row, then shrinks its parent from slightly under the
            // default scale (0.95 for a unit default) to zero while the eliminate frame animation
            // plays.
            if (!CheckAvailable(x, y))
                return;
            int spriteIndex = x * m_SpriteVerticalMax + y;
            SpriteDropTween_Kill(spriteIndex);
            SpriteFrameAni_ExplosionFromOutside(spriteIndex);
            float posY = m_SpriteStartYPst + m_SpriteSpaceYPst * y + m_SpriteHalfHeight,
                  posX = m_SpriteImg[spriteIndex].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition.x;
            m_SpriteImg[spriteIndex].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);
            // Taking the scale off the default here is what makes SpriteNextTowDropTime treat this
            // cell as cleared.
            m_SpriteImg[spriteIndex].rectTransform.parent.localScale = m_SpriteScaleDefualt - new Vector3(0.05f, 0.05f, 0.05f);
            _spriteScaleTw[spriteIndex] = m_SpriteImg[spriteIndex].rectTransform.parent.DOScale(Vector3.zero, m_SpriteEliminateTime)
                .SetEase(Ease.InExpo);
            m_SpriteImgV[spriteIndex].rectTransform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);
            m_SpriteImgV[spriteIndex].rectTransform.parent.localScale = m_SpriteScaleDefualt - new Vector3(0.05f, 0.05f, 0.05f);
            _spriteScaleTwV[spriteIndex] = m_SpriteImgV[spriteIndex].rectTransform.parent.DOScale(Vector3.zero, m_SpriteEliminateTime)
                .SetEase(Ease.InExpo);
            SpriteFrameAni_Play(spriteIndex, FrameAni.Eliminate);
        }
        /// <summary> Show the sprite from the board data, or hide it when out of the board. </summary>
        private void UpdateSpriteImage(int index, int x, int y)
        {
            // Only cells inside the loaded _sideMax by _sideMax board are shown; the rest are
            // hidden and lose their image.
            if (x < _sideMax && y < _sideMax)
            {
                m_SpriteImg[index].sprite = GetGameSymbolSprite(_curShowDataCache[x][y]);
                m_SpriteImg[index].gameObject.SetActive(true);
                m_SpriteImgV[index].sprite = m_SpriteImg[index].sprite;
                m_SpriteImgV[index].gameObject.SetActive(true);
            }
            else
            {
                m_SpriteImg[index].sprite = null;
                m_SpriteImg[index].gameObject.SetActive(false);
                m_SpriteImgV[index].sprite = null;
                m_SpriteImgV[index].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Shows the big win: plays its sound, pops the titles in from zero scale, counts the score
        /// text up from 0 to the round's win, holds it, then finishes the round. The big-win panels
        /// stay active until DropTween_Kill hides them.
        /// </summary>
        IEnumerator leavesDropShowRunwayAndBigwin()
        {
            // Play bigwin sound.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_WIN_BIG));
            m_BigWinRootGo.SetActive(true);
            m_BigWinRootGoV.SetActive(true);
            m_BigWinTitleRT.localScale = Vector3.zero;
            m_BigWinTitleRTV.localScale = Vector3.zero;
            m_BigWinText.gameObject.SetActive(false);
            m_BigWinTextV.gameObject.SetActive(false);

            // Only the main title tween is awaited; the V tween has the same length.
            _bigwinTw[0] = m_BigWinTitleRT.DOScale(Vector3.one, m_BigWinTitleChangeTime).SetEase(Ease.OutBack);
            _bigwinTw[2] = m_BigWinTitleRTV.DOScale(Vector3.one, m_BigWinTitleChangeTime).SetEase(Ease.OutBack);

            yield return _bigwinTw[0].WaitForCompletion();
            _bigwinTw[0] = null;
            _bigwinTw[2] = null;
            m_BigWinText.gameObject.SetActive(true);
            m_BigWinTextV.gameObject.SetActive(true);
            m_BigWinText.text = "0";
            m_BigWinTextV.text = "0";
            // The counter starts only after the title has finished, and its length is
            // m_BigWinTextJumpTime.
            _bigwinTw[1] = ScoreTool.DoScoreTween(m_BigWinText, 0L, _curRoundWin, m_BigWinTextJumpTime);
            _bigwinTw[3] = ScoreTool.DoScoreTween(m_BigWinTextV, 0L, _curRoundWin, m_BigWinTextJumpTime);

            yield return _bigwinTw[1].WaitForCompletion();
            _bigwinTw[1] = null;
            _bigwinTw[3] = null;
            // The handle is cleared before finishing so DropTween_Kill does not stop a coroutine
            // that has already ended.
            yield return new WaitForSeconds(m_BigWinShowTime);
            _bigwinCor = null;
            CheckIsBigWinAndDropOver();
        }

        /// <summary> Play Sprite Eliminate FrameAni. </summary>
        private void SpriteFrameAni_Play(int index, FrameAni type)
        {
            // Loads a frame set, rate and non-looping mode into both copies of slot index, then
            // shows them if the set has frames; an unknown type, such as Level3ForNone, keeps the
            // set already loaded.
            if (m_SpriteFrameAniScp == null || m_SpriteFrameAniScp.Length <= index)
                return;
            switch (type)
            {
                case FrameAni.Eliminate:
                    m_SpriteFrameAniScp[index].SpriteFrames = m_FrameAniEliminateSpts;
                    m_SpriteFrameAniScp[index].FPS = m_FrameFPSEliminate;
                    m_SpriteFrameAniScp[index].Loop = false;
                    m_SpriteFrameAniScpV[index].SpriteFrames = m_FrameAniEliminateSpts;
                    m_SpriteFrameAniScpV[index].FPS = m_FrameFPSEliminate;
                    m_SpriteFrameAniScpV[index].Loop = false;
                    break;
                case FrameAni.Explosion:
                    m_SpriteFrameAniScp[index].SpriteFrames = m_FrameAniExplosionSpts;
                    m_SpriteFrameAniScp[index].FPS = m_FrameFPSExplosion;
                    m_SpriteFrameAniScp[index].Loop = false;
                    m_SpriteFrameAniScpV[index].SpriteFrames = m_FrameAniExplosionSpts;
                    m_SpriteFrameAniScpV[index].FPS = m_FrameFPSExplosion;
                    m_SpriteFrameAniScpV[index].Loop = false;
                    break;
                case FrameAni.Level1ForGreen:
                    m_SpriteFrameAniScp[index].SpriteFrames = m_FrameAniTreeGreen;
                    m_SpriteFrameAniScp[index].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScp[index].Loop = false;
                    m_SpriteFrameAniScpV[index].SpriteFrames = m_FrameAniTreeGreen;
                    m_SpriteFrameAniScpV[index].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScpV[index].Loop = false;
                    break;
                case FrameAni.Level2ForYellow:
                    m_SpriteFrameAniScp[index].SpriteFrames = m_FrameAniTreeYellow;
                    m_SpriteFrameAniScp[index].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScp[index].Loop = false;
                    m_SpriteFrameAniScpV[index].SpriteFrames = m_FrameAniTreeYellow;
                    m_SpriteFrameAniScpV[index].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScpV[index].Loop = false;
                    break;
                case FrameAni.Level4ForBlue:
                    m_SpriteFrameAniScp[index].SpriteFrames = m_FrameAniTreeBlue;
                    m_SpriteFrameAniScp[index].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScp[index].Loop = false;
                    m_SpriteFrameAniScpV[index].SpriteFrames = m_FrameAniTreeBlue;
                    m_SpriteFrameAniScpV[index].FPS = m_FrameFPSTree;
                    m_SpriteFrameAniScpV[index].Loop = false;
                    break;
                case FrameAni.RightWin:
                    m_SpriteFrameAniScp[index].SpriteFrames = m_FrameAniRightWin;
                    m_SpriteFrameAniScp[index].FPS = m_FrameFPSRightWin;
                    m_SpriteFrameAniScp[index].Loop = false;
                    m_SpriteFrameAniScpV[index].SpriteFrames = m_FrameAniRightWin;
                    m_SpriteFrameAniScpV[index].FPS = m_FrameFPSRightWin;
                    m_SpriteFrameAniScpV[index].Loop = false;
                    break;
                default:
                    break;
            }
            // Only the main copy's frame count is checked, and the V copy is shown with it.
            if (m_SpriteFrameAniScp[index].SpriteFrames.Count > 0)
            {
                m_SpriteFrameAniScp[index].gameObject.SetActive(true);
                m_SpriteFrameAniScp[index].SetSize(false);
                m_SpriteFrameAniScpV[index].gameObject.SetActive(true);
                m_SpriteFrameAniScpV[index].SetSize(false);
            }
        }
        /// <summary> 顯示右上最大連線動畫 </summary>
        private void ShowRightWin(int maxSymbol, int count, long score)
        {
            // Panel is shown for symbols 5 and below only; higher symbols leave it hidden.
            if (maxSymbol > 5)
                return;
            m_RightWinSpriteImg.sprite = GetGameSymbolSprite(maxSymbol);
            m_RightWinSpriteImgV.sprite = m_RightWinSpriteImg.sprite;
            m_RightWinCountText.text = "x" + count.ToString();
            m_RightWinCountTextV.text = m_RightWinCountText.text;
            m_RightWinScoreText.text = WelrovoUtils.CountByDot(score);
            m_RightWinScoreTextV.text = m_RightWinScoreText.text;
            m_RightWinRoot.SetActive(true);
            m_RightWinRootV.SetActive(true);
            // The right-win animation is the slot just after the last leaf.
            SpriteFrameAni_Play(m_SpriteImg.Length + m_LeavesMaxCount, FrameAni.RightWin);
        }

        /// <summary> 顯示Big Win跟重置中盤資訊 </summary>
        private void UseImportanceAniAndScore()
        {
            // Stopping everything and rebuilding the board from the cache comes before the status
            // change, so listeners see a settled board.
            StopWinDetailUI();
            SpriteExplosionReset();
            _curSpriteStatus = Status.Settlement;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);
            UnityEngine.Debug.Log(GameDefine.ColorText(11, " --------------- Odds is " + _curRoundWinOdds.ToString()));
            // Odds at or above the threshold run the big-win coroutine, which ends the round
            // itself; otherwise the round ends at once.
            if (_curRoundWinOdds >= BirdsPartyDataManager.BIRDSPARTY_BIGWIN_ODDS)
            {
                // The coroutine is kept in _bigwinCor, so DropTween_Kill can stop it.
                _bigwinCor = StartCoroutine(leavesDropShowRunwayAndBigwin());
            }
            else
            {
                CheckIsBigWinAndDropOver();
            }
        }
        /// <summary> 檢查結束，發送相關事件 </summary>
        private void CheckIsBigWinAndDropOver()
        {
            // Final step of a round: back to Default, then onDropOver.
            _curSpriteStatus = Status.Default;
            if (onDropStatusChange != null)
                onDropStatusChange(_curSpriteStatus);
            if (onDropOver != null)
                onDropOver();
        }
        internal Status CurSpriteStatus { get { return _curSpriteStatus; } }
        /// <summary>
        /// Symbol ids are one-based: id 1 gives m_SpriteRes[0], id 3 gives m_SpriteRes[2]; 0, the
        /// -1 marker and ids past the end fall back to m_SpriteRes[0].
        /// </summary>
        Sprite GetGameSymbolSprite(int _idx)
        {
            _idx--;
            if (0 <= _idx && _idx < m_SpriteRes.Length)
                return m_SpriteRes[_idx];
            return m_SpriteRes[0];
        }
        /// <summary>
        /// Returns the leaf images for a symbol: [0] the tree animation's first frame, [1] its last
        /// frame, [2] the matching clover.
        /// </summary>
        Sprite[] GetSymbolData(int _symbol)
        {
            Sprite[] ret = new Sprite[3];
            // Symbol 4 gives 16 (blue) and symbol 2 gives 4 (yellow); any other symbol, 1 and 3
            // included, uses green.
            switch ((FrameAni)(1 << _symbol))
            {
                case FrameAni.Level4ForBlue:
                    ret[0] = m_FrameAniTreeBlue[0];
                    ret[1] = m_FrameAniTreeBlue[m_FrameAniTreeBlue.Count - 1];
                    ret[2] = m_CloverRes[2];
                    break;
                case FrameAni.Level2ForYellow:
                    ret[0] = m_FrameAniTreeYellow[0];
                    ret[1] = m_FrameAniTreeYellow[m_FrameAniTreeYellow.Count - 1];
                    ret[2] = m_CloverRes[1];
                    break;
                default:
                    ret[0] = m_FrameAniTreeGreen[0];
                    ret[1] = m_FrameAniTreeGreen[m_FrameAniTreeGreen.Count - 1];
                    ret[2] = m_CloverRes[0];
                    break;
            }
            return ret;
        }

        /// <summary> 用在掉落後，提示使用者需要呼叫重置樹葉動畫。 </summary>
        private void LeavesDropTween_Kill()
        {
            // Kills the leaf fall tweens and snaps each leaf to its resting slot with the same x
            // alternation as LeavesRootDropFromTop.
            int startCount = m_SpriteImg.Length;
            int halfCount = 0;
            Vector2 tmpPst = Vector2.zero;
            for (int i = 0; i < m_LeavesMaxCount; i++)
            {
                if (halfCount == m_LeavesHalfCount)
                    halfCount = 0;
                if (_leavesRootDropFromTopTw[i] != null)
                {
                    _leavesRootDropFromTopTw[i].Kill();
                    _leavesRootDropFromTopTw[i] = null;
                }
                if (_leavesRootDropFromTopTwV[i] != null)
                {
                    _leavesRootDropFromTopTwV[i].Kill();
                    _leavesRootDropFromTopTwV[i] = null;
                }

                tmpPst.x = i % 2 == 0 ? 2 : 1;
                tmpPst.y = _leavesRTDefaultPstY[halfCount];
                m_SpriteFrameAniScp[startCount].transform.GetComponent<RectTransform>().anchoredPosition = tmpPst;
                m_SpriteFrameAniScpV[startCount].transform.GetComponent<RectTransform>().anchoredPosition = tmpPst;

                startCount++;
                halfCount++;
            }
        }
        /// <summary>用在開始消除之前，以及本輪動畫結束後</summary>
        private void DropTween_Kill(bool isStopCoroutine = true)
        {
            // The big-win coroutine is stopped before its tweens are killed, so it cannot resume
            // waiting on a dead tween.
            if (_bigwinCor != null)
            {
                StopCoroutine(_bigwinCor);
                _bigwinCor = null;
            }
            for (int i = 0; i < _bigwinTw.Length; i++)
            {
                if (_bigwinTw[i] != null)
                {
                    _bigwinTw[i].Kill();
                    _bigwinTw[i] = null;
                }
            }
            // Panels are hidden only when the flag is set; all current callers use the default
            // true.
            if (isStopCoroutine)
            {
                m_BigWinRootGo.gameObject.SetActive(false);
                m_BigWinRootGoV.gameObject.SetActive(false);
            }
        }
        /// <summary> 用在掉落時重製TW </summary>
        private void SpriteDropTween_Kill(int index)
        {
            // Stops a cell's coroutine and all six of its tweens, both copies, leaving the cell
            // where it is.
            if (_spriteDropCor[index] != null)
            {
                StopCoroutine(_spriteDropCor[index]);
                _spriteDropCor[index] = null;
            }
            if (_spriteMoveTw[index] != null)
            {
                _spriteMoveTw[index].Kill();
                _spriteMoveTw[index] = null;
            }
            if (_spriteMoveTwV[index] != null)
            {
                _spriteMoveTwV[index].Kill();
                _spriteMoveTwV[index] = null;
            }
            if (_spriteScaleTw[index] != null)
            {
                _spriteScaleTw[index].Kill();
                _spriteScaleTw[index] = null;
            }
            if (_spriteScaleTwV[index] != null)
            {
                _spriteScaleTwV[index].Kill();
                _spriteScaleTwV[index] = null;
            }
            if (_spriteRotateTw[index] != null)
            {
                _spriteRotateTw[index].Kill();
                _spriteRotateTw[index] = null;
            }
            if (_spriteRotateTwV[index] != null)
            {
                _spriteRotateTwV[index].Kill();
                _spriteRotateTwV[index] = null;
            }
        }
        /// <summary> Close a FrameAni at Index.</summary>
        private void SpriteFrameAni_ExplosionFromOutside(int index)
        {
            // Indexes past the array are ignored.
            if (m_SpriteFrameAniScp != null && m_SpriteFrameAniScp.Length > index)
            {
                if (m_SpriteFrameAniScp[index].SpriteFrames != null && m_SpriteFrameAniScp[index].SpriteFramesCount > 0)
                {
                    // Leaf and right-win slots are hidden here only while playing, so finished
                    // leaves stay visible on their last frame.
                    if (m_SpriteFrameAniScp[index].IsPlaying || m_SpriteFrameAniScpV[index].IsPlaying)
                    {
                        m_SpriteFrameAniScp[index].Stop();
                        m_SpriteFrameAniScpV[index].Stop();
                        m_SpriteFrameAniScp[index].gameObject.SetActive(false);
                        m_SpriteFrameAniScpV[index].gameObject.SetActive(false);
                    }
                }
                // Cell slots are hidden whether or not they are playing.
                if (index < m_SpriteImg.Length)
                {
                    m_SpriteFrameAniScp[index].gameObject.SetActive(false);
                    m_SpriteFrameAniScpV[index].gameObject.SetActive(false);
                }
            }
        }
        /// <summary> Play the frame animation of one leaf. </summary>
        internal void LeavesPlayFrameAni(int leaveIndex, int leaveType)
        {
            // leaveIndex counts leaves from 0; it is moved into the leaf range of the
            // frame-animation array below.
            if (leaveIndex < 0 || leaveIndex > m_LeavesMaxCount)
                return;
            leaveIndex += m_SpriteImg.Length;
            SpriteFrameAni_ExplosionFromOutside(leaveIndex);
            // leaveType picks the animation by bit: 1 green, 2 yellow, 4 blue.
            SpriteFrameAni_Play(leaveIndex, (FrameAni)(1 << leaveType));
            // The first child holds the clover overlay set by LeavesRootResetRightLeaves; it is
            // hidden while the leaf animates.
            if (m_SpriteFrameAniScp[leaveIndex].transform.childCount > 0)
            {
                m_SpriteFrameAniScp[leaveIndex].transform.GetChild(0).gameObject.SetActive(false);
                m_SpriteFrameAniScpV[leaveIndex].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        /// <summary> 刷新樹葉數量 </summary>
        internal int LeavesRootResetRightLeaves(int leaveCount, int leaveType)
        {
            // Shows leaveCount leaves with the first tree frame and their clover, and every later
            // slot with the last tree frame and no clover.
            leaveCount = Mathf.Clamp(leaveCount, 0, m_LeavesMaxCount);
            // Values below 0 become 0 and above m_LeavesMaxCount are capped, so 40 leaves become
            // 30.
            Sprite[] spts = GetSymbolData(leaveType);
            int startCount = m_SpriteImg.Length;
            int maxCount = startCount + leaveCount;
            // Frames are cleared so a later stop check does not treat these slots as animations.
            for (int i = startCount; i < maxCount; i++)
            {
                SpriteFrameAni_ExplosionFromOutside(i);
                m_SpriteFrameAniScp[i].SpriteFrames = null;
                m_SpriteFrameAniScpV[i].SpriteFrames = null;
                m_SpriteFrameAniScp[i].GetComponent<Image>().sprite = spts[0];
                m_SpriteFrameAniScpV[i].GetComponent<Image>().sprite = spts[0];
                if (m_SpriteFrameAniScp[i].transform.childCount > 0)
                {
                    m_SpriteFrameAniScp[i].transform.GetChild(0).gameObject.SetActive(true);
                    m_SpriteFrameAniScp[i].transform.GetChild(0).GetComponent<Image>().sprite = spts[2];
                    m_SpriteFrameAniScpV[i].transform.GetChild(0).gameObject.SetActive(true);
                    m_SpriteFrameAniScpV[i].transform.GetChild(0).GetComponent<Image>().sprite = spts[2];
                }
            }
            // This loop runs to the end of the array, so the slots after the leaves are set the
            // same way.
            for (int i = maxCount; i < m_SpriteFrameAniScp.Length; i++)
            {
                SpriteFrameAni_ExplosionFromOutside(i);
                m_SpriteFrameAniScp[i].SpriteFrames = null;
                m_SpriteFrameAniScpV[i].SpriteFrames = null;
                m_SpriteFrameAniScp[i].GetComponent<Image>().sprite = spts[1];
                m_SpriteFrameAniScpV[i].GetComponent<Image>().sprite = spts[1];
                if (m_SpriteFrameAniScp[i].transform.childCount > 0)
                {
                    m_SpriteFrameAniScp[i].transform.GetChild(0).gameObject.SetActive(false);
                    m_SpriteFrameAniScpV[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            // Returns an absolute slot index, m_SpriteImg.Length + leaveCount, not the count: 36
            // cells and 30 leaves give 66.
            return maxCount;
        }
        /// <summary>
        /// 獲取登入遊戲後，流程結束的要設定的盤面資訊    
        /// Tuple<Vector3,Vector3>原生介面座標,轉換成世界座標是-5
        /// </summary>
        internal Tuple<Vector3, Vector3> ResetSettleProcess()
        {
            // Picks the cell holding symbol 9: the first column that contains one, at its lowest
            // position, hides both copies and returns their world positions. The board data is
            // expected to contain a 9.
            int index = -1;
            for (int i = 0; i < _curShowDataCache.Length; i++)
            {
                index = _curShowDataCache[i].IndexOf(9);
                if (index != -1)
                {
                    // Column-major index: a 9 at position 2 of column 3 on a 6-row grid is cell
                    // 20.
                    index = i * m_SpriteVerticalMax + index;
                    break;
                }
            }
            m_SpriteImg[index].gameObject.SetActive(false);
            m_SpriteImgV[index].gameObject.SetActive(false);
            Vector3 offset = new Vector3(0, 0, 0);
            return new Tuple<Vector3, Vector3>(m_SpriteImg[index].transform.position + offset, m_SpriteImgV[index].transform.position + offset);
        }
        /// <summary> Drop MidSprite. (Without LeavesLevel) </summary>
        internal void UpdateMidSpriteDrop(int[][] vals)
        {
            // Loads a new board: each inner array is one column listed bottom row first, and the
            // number of columns sets the square board size _sideMax.
            if (vals == null)
                return;
            _sideMax = vals.Length;
            _curShowDataCache = new List<int>[_sideMax];
            for (int i = 0; i < _sideMax; i++)
            {
                _curShowDataCache[i] = new List<int>();
                // The lists are copies, so settlement can mark and remove entries without touching
                // vals; entries past _sideMax feed later refills.
                _curShowDataCache[i].AddRange(vals[i]);
            }
            int spriteIndex = 0;
            // Walks the whole art grid so cells outside the new board are hidden; loading 5
            // columns hides every cell in column or row 5.
            for (int h = 0; h < m_SpriteHorizontalMax; h++)
            {
                for (int v = 0; v < m_SpriteVerticalMax; v++)
                {
                    UpdateSpriteImage(spriteIndex, h, v);
                    spriteIndex++;
                }
            }
        }
        #endregion
    }

}
