/*
 * Drives the card objects of one seat in a 3D point game with DOTween. It deals them along arcs,
 * flips them face up or face down, swaps cards, runs a timed peek of slot 3 and gathers them into
 * a hidden stack. Init must run first: it captures each card's starting local position and creates
 * the per-slot tween arrays that nearly every other method indexes. Each public action begins with
 * KillAllTweens, which stops running tweens and coroutines. _cardHandCache, _cardFakeIndex and
 * _curSendedCard carry state between calls. Card counts are reported to Point3DController through
 * AddSentCards and ReturnCards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG;
using DG.Tweening;
using Random = UnityEngine.Random;
using System.Collections;

namespace PointGame
{
    internal sealed class Point3DCard : MonoBehaviour
    {
        /// <summary>
        /// Per-slot stagger: card i starts its move after 0.2 * i seconds, so in a full range card
        /// 3 starts at 0.6s.
        /// </summary>
        static float _CARD_TURN_DELAYTIME_ = 0.2f;
        static float _CARD_TURN_TIME_ = 0.25f;
        static float _CARD_FLY_TIME_ = 0.5f;

        /// <summary>
        /// These build the fixed arc point for a flip. X is added to the card's origin x, while y
        /// and z are absolute values, so the card swings through the same height for every slot.
        /// </summary>
        static float _CARD_TURN_AXIS_X_ = -0.06f;
        static float _CARD_TURN_AXIS_Y_ = -0.06f;
        static float _CARD_TURN_AXIS_Z_ = -0.06f;



        /// <summary>
        /// Stacking step: card i of seat _index is placed at z + -0.0023 * (_index * 4 + i). For
        /// example, seat 2, card 1 is 9 steps in, which is -0.0207.
        /// </summary>
        static float _CARD_OFFSET_AXIS_Z_ = -0.0023f;
        /// <summary>
        /// Doubled wherever it is used, so a flying card's arc midpoint is pushed -0.7 along z.
        /// </summary>
        static float _CARD_FLY_OFFSET_AXIS_Z_ = -0.35f;
        /// <summary>
        /// During the sort animation, slot i is offset by -0.02 * i along z so the cards overlap in
        /// order.
        /// </summary>
        static float _CARD_SORT_OFFSET_AXIS_Z_ = -0.02f;
        /// <summary>
        /// Number of back-and-forth passes in _addCardXipai.
        /// </summary>
        static float _CARD_XIPAI_COUNT_ = 4f;


        /// <summary>
        /// Init subscribes cardocClick to its onClick; OpenCard and CloseCard bracket the drag
        /// window during the slot 3 peek.
        /// </summary>
        [SerializeField] private UIPointDragCard m_CardDragScp;//抽牌管理器
        [HeaderAttribute("CardPoint")]
        [SerializeField] GameObject m_CircleRootGo;//牛几点，父节点
        [SerializeField] TextMesh m_CircleLeftText;
        [SerializeField] TextMesh m_CircleRightText;
        [HeaderAttribute("Card")]
        [SerializeField] GameObject[] m_Cards;
        [SerializeField] Vector3 m_CardOpenRotation = new Vector3(0, 0, 0);//牌打开时Y轴旋转角度
        [SerializeField] Vector3 m_CardClosRotation = new Vector3(0, -180f, 0);//牌关闭时Y轴旋转角度
        [SerializeField] Vector3 m_CardXipaiOffsetPst = Vector3.zero;//洗牌时牌的偏移
        [SerializeField] float m_CardXipaiTime = 1f;//洗牌单次交换时间
        [HeaderAttribute("CardPeek")] 
        [SerializeField] Transform m_CardFourthFlyToMeTf; //第四张牌飞到自己手前最终位置
        [SerializeField] Transform m_CardFourthFlyToMeCloseTf; //第四张牌飞到自己手前临时位置1
        [SerializeField] Transform m_CardFourthFlyBackTf; //第四张牌飞回去的临时位置
        [SerializeField] Transform m_CardFourthFlyOtherPlayerTf;//第四张牌飞到其他玩家的手前的临时位置
        [SerializeField] bool m_bIsPlayer;
        [HeaderAttribute("CardEffect")]
        [SerializeField] ParticleSystem m_CardFlyTableEffect;//第四张牌飞回去桌面时出现的特效
        /// <summary>
        /// -1 means Init has not run yet. The value is also part of the stacking z offset, so seats
        /// do not overlap when gathered.
        /// </summary>
        private int _index = -1;    //管理器的顺序位置
        /// <summary>
        /// Count of dealt cards. Most dealing methods set it to sd + count; GatherCards resets it
        /// to 0.
        /// </summary>
        private int _curSendedCard;  //当前发出的牌数量
        /// <summary>
        /// Copy of the card values for this seat. Null means no hand is known. In that case
        /// ReorderCardsToHand shuffles randomly and the point labels stay hidden.
        /// </summary>
        private int[] _cardHandCache; //牌手缓存
        /// <summary>
        /// Permutation built by ReorderCardsToHand. Entry i says which card value slot i shows and
        /// which origin it sorts to.
        /// </summary>
        private int[] _cardFakeIndex; //用于洗牌的索引
        /// <summary>
        /// Set by SendCardsWithDelay and cleared only when its send finishes. TryGatherCard uses it
        /// to detect an interrupted deal.
        /// </summary>
        private bool _bIsSendingCardNow;    //是否正在发牌中
        private Point3DController _3Dctr;
        private Vector3[] _cardOriginPosition;  //该精灵的牌的初始位置
        /// <summary>
        /// Indexed by card slot. _addCardTransformDOAni overwrites an entry without killing the
        /// tween already there, so callers run KillAllTweens first.
        /// </summary>
        private Tweener[] _cardTurnTWs; //ID的Tween牌翻转
        private Tweener[] _cardJumpTWs; //IDTween牌弹跳
        private Tweener[] _cardJumpDelayTWs; //延迟执行(翻回去)
        /// <summary>
        /// Handle of the single coroutine for slot 3, either the peek or the table show. It is
        /// stopped before a new one starts.
        /// </summary>
        private Coroutine _cardFourthCor;
            static float _CARD_FOURTH_FLY_CACHE_TIME_ = 0.2f;    //牌发到第四张（自己的）时,前延迟时间
            static float _CARD_FOURTH_FLY_FACE_TIME_ = 0.5f;     //第四张牌（自己手前）飞的时间
            /// <summary>
            /// Length of the window in which OpenCard is active for the player.
            /// </summary>
            static float _CARD_FOURTH_WAIT_CLICK_TIME_ = 2f;     //第四张在玩家手前等待玩家发声的时间
            static float _CARD_FOURTH_WAIT_FOR_FLY_TIME_ = 0.3f; //等待第四张牌飞回桌面的时间
            static float _CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_ = 0.1f;//第四张牌飞去桌面时间
            static float _CARD_FOURTH_CLICK_SHOW_IN_TABLE_TIME_ = 1f;//第四张在桌面展示时间
            static float _CARD_FOURTH_CLICK_FLY_BACK_TIME_ = 0.5f; //第四张牌飞回去时间
        /// <summary>
        /// Set by cardocClick. When it is true at the end of the wait, _addCardFlyAnim leaves card
        /// 3 in front of the player instead of flying it back.
        /// </summary>
        bool _bIsDragCardClick;   //是否已经拖牌
        private Tweener[] _cardXipaiTWs; //洗牌的Tween
        private Coroutine _cardXipaiCor;


        /// <summary>
        /// 把该精灵牌组件打开
        /// </summary> 
        internal void RevealAllCards() 
        {
            // Only activates the objects; meshes, poses and labels are left as they were.
            if (m_Cards != null) 
            {
                for (int i = 0; i < m_Cards.Length; i++)
                {
                    m_Cards[i].SetActive(true);
                }
            }
        }
        /// <summary>
        /// 点一下牌让它排列好
        /// </summary>
        void _addCardSort()
        {
            // Completion step of _addCardSortAnim. It reapplies the meshes in hand order and snaps
            // slots 0.._cardFakeIndex.Length-1 back to their origins face up, so both arrays must
            // be non-null.
            _addCardShow(_cardHandCache);
            _addCardShow(0, _cardFakeIndex.Length);
        }
        //点击牌时触发
        void cardocClick()
        {
            // Stopping the coroutine here ends the peek before its own CloseCard and fly-back run.
            // The handle field itself is left set.
            _bIsDragCardClick = true;
            if (_cardFourthCor!=null)
            {
                StopCoroutine(_cardFourthCor);
            }
            _3Dctr.PlayClickSound();
        }

        /// <summary>
        /// 设置不可见
        /// </summary>
        internal void DeactivateObject()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置可见
        /// </summary>
        internal void ActivateObject()
        {
            gameObject.SetActive(true);
        }
        /// <summary>
        /// 理牌
        /// </summary>
        internal void DealHandCards(int[] orign, bool bCardOpen)
        {
            // Cloning detaches the cache from the caller's array. Later changes to orign do not
            // alter the meshes or point labels.
            KillAllTweens();
            _cardHandCache = orign.Clone() as int[];
            _addCardShow(_cardHandCache);
            // bShowEffect false keeps DealCards on the plain flip path for the whole range.
            DealCards(0, _cardHandCache.Length, bCardOpen, false);
        }
        /// <summary>
        /// 隐藏牌符
        /// </summary>
        void _cardCircleNoShow()
        {
            if (m_CircleRootGo != null)
                m_CircleRootGo.SetActive(false);
        }
        /// <summary>
        /// 把该精灵牌组件关闭
        /// </summary>
        internal void HideAllCards()
        {
            if (m_Cards != null)
            {
                for (int i = 0; i < m_Cards.Length; i++)
                {
                    m_Cards[i].SetActive(false);
                }
            }
        }


        /// <summary>
        /// 把该精灵的牌收到指定位置；front控制是否播放飞行动画
        /// </summary>
        internal void GatherCards(int index, Vector3 targetPos, bool front)
        {
            KillAllTweens();
            _cardFakeIndex = null;
            _cardHandCache = null;
            

            // The world target is converted into the local space of card 0's parent. All later
            // positions here are local to that parent.
            Transform parentTransform = m_Cards[0].transform.parent;
            Vector3 targetPosition = parentTransform.InverseTransformPoint(targetPos);
            Vector3 targetOrignalAngle = parentTransform.localRotation.eulerAngles;
            targetOrignalAngle.y = m_CardClosRotation.y;//案例目前需求是周围玩家的牌，牌背面是朝玩家显示，不能转180
            //动画效果飞过去
            if (front)
            {
                Vector3 curPos = targetPosition;
                Tweener tweenLast = null;
                Tweener tween = null;
                // The loop runs backwards, so tweenLast keeps the first tween created. That is the
                // highest moving slot, with the largest delay (0.2 * i) and the same 0.5s
                // duration, so it finishes last.
                for (int i = m_Cards.Length - 1; i >= 0; i--)
                {
                    curPos = targetPosition;
                    // Same z formula as _addCardStack, so animated and instant gathers end at
                    // identical positions.
                    curPos.z += _CARD_OFFSET_AXIS_Z_ * (_index * 4 + i);
                    Vector3 curArc = m_Cards[i].transform.localPosition - curPos;//获取卡牌飞行弧度高度
                    // A card already within 0.0357 of its stack spot snaps there and gets no
                    // tween. If no card moves, tweenLast stays null.
                    if (Vector3.Distance(m_Cards[i].transform.localPosition, curPos) > 0.0357f)
                    {
                        // The arc point is the midpoint of the start and the stack spot, raised by
                        // -0.7 in z, so the card travels over the table.
                        curArc = (m_Cards[i].transform.localPosition + curPos) / 2f;
                        curArc.z += _CARD_FLY_OFFSET_AXIS_Z_ * 2f;
                    }
                    else
                    {
                        m_Cards[i].transform.localPosition = curPos;
                        continue;
                    }
                    //真正播转动和移动动画的函数
                    float turnCardDelayTime = _CARD_TURN_DELAYTIME_ * i;
                    tween = _addCardTransformDOAni(i, true, curArc, curPos, targetOrignalAngle, _CARD_FLY_TIME_, turnCardDelayTime, DominoSoundId.DOMINO_NONE);
                    if (tweenLast == null)
                    {
                        tweenLast = tween;
                    }
                }
                if (tweenLast != null)
                {
                    tweenLast.OnComplete(()=> 
                    {
                        _addCardStack(index, targetPosition, targetOrignalAngle);
                    });
                }
                else
                {
                    // Nothing needed to fly, so the stack is applied at once.
                    _addCardStack(index, targetPosition, targetOrignalAngle);
                }
                       }
                       //瞬间到位
                       else
                       {
                           _addCardStack(index, targetPosition, targetOrignalAngle);
                       }
                       // This runs right after scheduling. With front set, the stack callback is
                       // still pending at this point.
                       _curSendedCard = 0;
                       _cardHandCache = null;
        }
        /// <summary>
        /// 牌叠放到指定位置并隐藏
        /// </summary>
        void _addCardStack(int index, Vector3 targetPosition, Vector3 targetAngle)
        {
            // Final state of a gather: every card sits at its z-stepped spot with the closed y
            // rotation and is deactivated. A seat whose name ends in "0" returns to scale 1 from
            // the 1.3 used while dealt.
            Vector3 curPos = targetPosition;
            for (int i = m_Cards.Length - 1; i >= 0; i--)
            {
                curPos = targetPosition;
                curPos.z += _CARD_OFFSET_AXIS_Z_ * (_index * 4 + i);
                m_Cards[i].transform.localPosition = curPos;
                m_Cards[i].transform.localRotation = Quaternion.Euler(targetAngle);
                if (this.gameObject.name.EndsWith("0"))
                {
                    m_Cards[i].transform.localScale = Vector3.one;
                }
                m_Cards[i].SetActive(false);
            }
            // ReturnCards(4) is called with the cards already stacked and hidden.
            _3Dctr.ReturnCards(4);
            _cardCircleNoShow();
        }
        /// <summary>
        /// 把cards对应的数据显示出来
        /// </summary>
        /// <param name="cards"></param>
        void _addCardShow(int[] cards)
        {
            // Only swaps meshes; poses and activity are untouched. cards must not be longer than
            // m_Cards, and slots past cards.Length keep their old mesh.
            for (int i = 0; i < cards.Length; i++)
            {
                m_Cards[i].GetComponent<MeshFilter>().mesh = _3Dctr.GetCardMesh(cards[i]);
            }
        }

        /// <summary>
        /// 把该精灵牌组件打开 
        /// </summary>
        void _addCardShow(int sd, int count)
        {
            // Puts slots sd..sd+count-1 face up at their Init origin. It then refreshes the point
            // labels, which happens whenever at least three values are cached.
            if (m_Cards != null)
            {
                for (int i = sd; i < sd + count; i++)
                {
                    m_Cards[i].SetActive(true);
                    m_Cards[i].GetComponent<Transform>().localRotation = Quaternion.Euler(m_CardOpenRotation);
                    m_Cards[i].GetComponent<Transform>().localPosition = _cardOriginPosition[i];
                    if (this.gameObject.name.EndsWith("0"))
                    {
                        // Seat objects named with a trailing "0" show their cards at 1.3 scale;
                        // other seats keep their scale.
                        m_Cards[i].GetComponent<Transform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    }

                }
                _addCardShowPeek();
            }
        }

        /// <summary>
        /// 把牌翻回背面
        /// </summary>
        internal void FlipRangeFaceDown(int sd, int count, bool front)
        {
            // _curSendedCard takes the requested count before clamping. Clamping then keeps the
            // range inside m_Cards; with four cards, sd 5 becomes 3 and count 4 becomes 1.
            KillAllTweens();
            _curSendedCard = count;
            sd = Mathf.Clamp(sd, 0, m_Cards.Length - 1);
            count = Mathf.Clamp(count, 0, m_Cards.Length - sd);
            if (front)
            {
                Tweener tw = null;
                for (int i = sd; i < sd + count; i++)
                {
                    // Arc point for the flip: the card lifts to a fixed y/z and a small x shift
                    // from its own origin, then returns to that origin.
                    Vector3 curArc = new Vector3(_cardOriginPosition[i].x + _CARD_TURN_AXIS_X_, _CARD_TURN_AXIS_Y_, _CARD_TURN_AXIS_Z_);
                    float turnCardDelayTime = _CARD_TURN_DELAYTIME_ * i;
                    tw = _addCardTransformDOAni(i, true, curArc, _cardOriginPosition[i], m_CardClosRotation, _CARD_TURN_TIME_, turnCardDelayTime, DominoSoundId.DOMINO_NONE);
                }
                // tw belongs to the highest slot, which has the largest delay and the same 0.25s
                // turn, so the callback runs after every card has turned.
                tw.OnComplete(()=> 
                {
                    // Snaps the range to its exact face-down pose and hides the point labels.
                    _addCardHide(sd, count);
                });
            }
            else
            {
                _addCardHide(sd, count);
            }
        }

        /// <summary>
        /// 翻开牌
        /// </summary>
        /// <param name="sd"></param>
        /// <param name="count"></param>
        /// <param name="front"></param>
        /// <param name="bShowEffect">是否显示效果（显示、飞回去）此时是玩家自己的牌不需要效果，其他玩家的才显示</param>
        internal void DealCards(int sd, int count, bool front, bool bShowEffect=false)
        {
            KillAllTweens();
            sd = Mathf.Clamp(sd, 0, m_Cards.Length - 1);
            count = Mathf.Clamp(count, 0, m_Cards.Length - sd);
            // Counts every slot up to the end of the range. For example, DealCards(3, 1, ...)
            // records 4.
            _curSendedCard = sd + count;
            if (front)
            {
                // The plain flip runs when the range starts at slot 0 or no effect is asked for.
                // The slot 3 peek is used only for a later range with bShowEffect set, as
                // SendCardsWithDelay can pass.
                if (sd == 0 || !bShowEffect)
                {
                    // One flip sound for the whole batch, played before any card moves.
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_FLIPPING_CARDS));
                
                    Tweener tw = null;
                    for (int i = sd; i < sd + count; i++)
                    {
                        Vector3 curArc = new Vector3(_cardOriginPosition[i].x + _CARD_TURN_AXIS_X_, _CARD_TURN_AXIS_Y_, _CARD_TURN_AXIS_Z_);
                        float turnCardDelayTime = _CARD_TURN_DELAYTIME_ * i;
                        tw = _addCardTransformDOAni(i, true, curArc, _cardOriginPosition[i], m_CardOpenRotation, _CARD_TURN_TIME_, turnCardDelayTime, DominoSoundId.DOMINO_NONE);
                    }
                    // After the last flip, the range is snapped open and the cards animate into
                    // the _cardFakeIndex order, if one exists.
                    tw.OnComplete(()=> 
                    {
                        _addCardShow(sd, count);
                        _addCardSortAnim();
                    });
                    return;
                }

                //第4张牌（自己的））
                if (_cardFourthCor != null)
                {
                    StopCoroutine(_cardFourthCor);
                }
                // No card is flipped here; the coroutine moves slot 3 to the player and handles
                // the click window.
                _cardFourthCor = StartCoroutine(_addCardFlyAnim());//播放拖动计时
            }
            else
            {
                // Without animation the range is shown face up at once.
                _addCardShow(sd,count);
            }
        }
        /// <summary>
        /// 按洗牌索引把牌排列好
        /// </summary>
        void _addCardSortAnim()
        {
            // Does nothing until ReorderCardsToHand has built a permutation.
            if (_cardFakeIndex == null)
                return;
            Vector3 curPos = Vector3.zero;
            Tweener tw = null;
            for (int i = 0; i < _cardFakeIndex.Length; i++)
            {
                // Slot i heads to the origin of slot _cardFakeIndex[i]. For [2,0,1,3], slot 0 goes
                // to slot 2's spot at z + 0, and slot 1 goes to slot 0's spot at z - 0.02.
                curPos = _cardOriginPosition[_cardFakeIndex[i]];
                curPos.z += _CARD_SORT_OFFSET_AXIS_Z_ * i;
                // The arc equals the target, so each card makes a single straight move, and the
                // rotation tween is returned.
                tw = _addCardTransformDOAni(i, true, curPos, curPos, m_CardOpenRotation, _CARD_FLY_TIME_, 0f, DominoSoundId.DOMINO_NONE);
            }
            // The move is visual only: _addCardSort then snaps every slot back to its own origin
            // with meshes in hand order.
            tw.OnComplete(_addCardSort);
        }
        /// <summary>
        /// 处理飞行动画
        /// </summary>
        /// <returns></returns>
        IEnumerator _addCardFlyAnim()
        {
            // Gives the deal a short pause before card 3 lifts.
            yield return new WaitForSeconds(_CARD_FOURTH_FLY_CACHE_TIME_);

            // The peek runs only when m_CardFourthFlyToMeTf is assigned; otherwise the coroutine
            // just clears its handle.
            if (m_CardFourthFlyToMeTf !=null)
            {
                // Arc equals target, so this is one 0.5s move and turn to the close point; the
                // next step waits exactly that long.
                _addCardTransformDOAni(3, true, m_CardFourthFlyToMeCloseTf.localPosition, m_CardFourthFlyToMeCloseTf.localPosition
                    , m_CardFourthFlyToMeCloseTf.localRotation.eulerAngles, _CARD_FOURTH_FLY_FACE_TIME_);

                yield return new WaitForSeconds(_CARD_FOURTH_FLY_FACE_TIME_);

                // Zero duration: card 3 jumps to its final spot in front of the player.
                _addCardTransformDOAni(3, true, m_CardFourthFlyToMeTf.localPosition, m_CardFourthFlyToMeTf.localPosition
                    , m_CardFourthFlyToMeTf.localRotation.eulerAngles, 0f);

                if (m_CardDragScp!=null)//播放拖动计时
                {
                    m_CardDragScp.OpenCard();
                }
                yield return new WaitForSeconds(_CARD_FOURTH_WAIT_CLICK_TIME_);

                if (m_CardDragScp!=null)
                {
                    m_CardDragScp.CloseCard();
                }
                // Reached only if the wait was not cut short. Without a recorded click, card 3
                // returns to the table and the sort runs.
                if (!_bIsDragCardClick)
                {
                    yield return _addCardFlyBackAnim();
                }
            }
            _cardFourthCor = null;
        }

        /// <summary>
        /// Table show for slot 3: a throw sound, a quick move to the fly-back point, the table
        /// effect, a hold, and then the same return used by the peek.
        /// </summary>
        IEnumerator _addCardFourthClickShow()
        {
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_);

            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_THROW_CARD));

            // The midpoint of the current pose and the fly-back point serves as the arc, so the
            // card travels straight rather than lifting.
            Vector3 curPos = (m_CardFourthFlyBackTf.localPosition + m_Cards[3].transform.localPosition) / 2;
            _addCardTransformDOAni(3, true, curPos, m_CardFourthFlyBackTf.localPosition, m_CardFourthFlyBackTf.localRotation.eulerAngles, _CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_);

            //播放飞行动画
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_FLY_TO_TABLE_TIME_ - 0.4f);
            if (m_CardFlyTableEffect !=null)
            {
                m_CardFlyTableEffect.Play();
            }

            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.gameObject.SetActive(true);
            }

            yield return new WaitForSeconds(0.4f);

            // The card stays on the table this long before the effect is stopped.
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_SHOW_IN_TABLE_TIME_);

            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.Stop();
                m_CardFlyTableEffect.gameObject.SetActive(false);
            }
            yield return _addCardFlyBackAnim();
            _cardFourthCor = null;
        }

        IEnumerator _addCardFlyBackAnim()
        {
            // Card 3 returns to its Init origin via the midpoint toward the fly-back point,
            // turning to zero rotation.
            Vector3 curPos = (m_CardFourthFlyBackTf.localPosition + m_Cards[3].transform.localPosition) / 2;
            _addCardTransformDOAni(3, true, curPos, _cardOriginPosition[3], Vector3.zero, _CARD_FOURTH_CLICK_FLY_BACK_TIME_);
            //播放飞回动画
            yield return new WaitForSeconds(_CARD_FOURTH_CLICK_FLY_BACK_TIME_);
            // Snaps slot 3 face up at its origin, refreshing labels, then replays the sort if a
            // permutation exists.
            _addCardShow(3, 1);
            _addCardSortAnim();
        }
        /// <summary>
        /// 查看第4张牌
        /// </summary>
        /// <param name="cardFakeShowOnTable">模拟玩家看牌的牌点</param>
        /// <param name="front"></param>
        /// <param name="bShowEffect">是否显示效果（显示、飞回去）此时是玩家自己的牌不需要效果，其他玩家的才显示</param>
        /// <param name="cardFakeShowOnTable_bPlayer">是否为玩家自己</param>
        internal void RevealFourthCard(int cardFakeShowOnTable, bool front, bool bShowEffect, bool cardFakeShowOnTable_bPlayer)
        {
            // With no cached hand, only slot 3 receives the given value. Slots 0–2 get GetCardMesh(0).
            if (_cardHandCache == null || _cardHandCache.Length == 0)
            {
                int[] orign = new int[4];
                orign[3] = cardFakeShowOnTable;
                // The temporary array is not stored, so _cardHandCache stays null and the point
                // labels remain hidden.
                _addCardShow(orign);
            }
            // Effect path: any drag timer is closed and the click flag is reset, so the new show
            // cannot be cancelled by an earlier click.
            if (bShowEffect)
            {
                if (m_CardDragScp !=null)
                {
                    m_CardDragScp.CloseCard();
                }

                _bIsDragCardClick = false;
                if (_cardFourthCor != null)
                {
                    StopCoroutine(_cardFourthCor);
                }

                // For other seats, card 3 first jumps to the other-player start pose, so the throw
                // to the table starts from that seat.
                if (!cardFakeShowOnTable_bPlayer)
                {
                    m_Cards[3].transform.localPosition = m_CardFourthFlyOtherPlayerTf.localPosition;
                    m_Cards[3].transform.localRotation = m_CardFourthFlyOtherPlayerTf.localRotation;
                }

                _cardFourthCor = StartCoroutine(_addCardFourthClickShow());//播放拖动计时
            }
            else
            {
                // With bShowEffect false, DealCards takes the plain flip path for slot 3 alone.
                DealCards(3, 1, front, false);
            }
        }
        /// <summary>
        /// 发牌中途收牌：已发出牌则直接归位，否则收到指定位置
        /// </summary>
        /// <param name="index"></param>
        /// <param name="strPos">收牌的位置</param>
        internal bool TryGatherCard(int index, Vector3 strPos)
        {
            // Returns true only when the cards were gathered. While no send is running, nothing
            // changes.
            if (_bIsSendingCardNow)
            {
                KillAllTweens();
                // Cards were already counted out, so the seat is restored in place instead.
                // _curSendedCard already equals the count, so no further AddSentCards call is
                // made.
                if (_curSendedCard > 0)
                {
                    ApplyHandState(_cardHandCache,_curSendedCard);
                    return false;
                }
                // Instant gather, with no flight animation.
                GatherCards(index, strPos, false);
                return true;
            }
            return false;
        }


        /// <summary>
        /// 设置索引
        /// </summary>
        /// <param name="index"></param>
        internal void SetIndex(int index)
        {
            // Sets the index without Init's one-time guard. It changes where GatherCards stacks
            // this seat.
            this._index = index;
        }


        /// <summary>
        /// 停止所有状态
        /// </summary>
        internal void KillAllTweens()
        {
            // Clearing the drag flag and stopping the drag timer (CloseCard) here means a reset mid-peek
            // also drops the peek state.
            _bIsDragCardClick = false;
            if (m_CardDragScp != null)
            {
                m_CardDragScp.CloseCard();
            }

            if (_cardFourthCor != null)
            {
                StopCoroutine(_cardFourthCor);
                _cardFourthCor = null;
            }

            if (_cardTurnTWs != null)
            {
                for (int i = 0; i < _cardTurnTWs.Length; i++)
                {
                    if (_cardTurnTWs[i] != null)
                    {
                        // Kill(false) drops a tween without completing it, so its OnComplete never
                        // runs. That is why an interrupted send leaves _bIsSendingCardNow set for
                        // TryGatherCard to see.
                        _cardTurnTWs[i].Kill(false);
                        _cardTurnTWs[i] = null;
                    }
                }
            }

            if (_cardJumpTWs != null)
            {
                for (int i = 0; i < _cardJumpTWs.Length; i++)
                {
                    if (_cardJumpTWs[i] != null)
                    {
                        _cardJumpTWs[i].Kill(false);
                        _cardJumpTWs[i] = null;
                    }
                }
            }

            if (_cardJumpDelayTWs != null)
            {
                for (int i = 0; i < _cardJumpDelayTWs.Length; i++)
                {
                    if (_cardJumpDelayTWs[i] != null)
                    {
                        _cardJumpDelayTWs[i].Kill(false);
                        _cardJumpDelayTWs[i] = null;
                    }
                }
            }

            if (_cardXipaiCor != null)
            {
                StopCoroutine(_cardXipaiCor);
                _cardXipaiCor = null;
            }

            if (_cardXipaiTWs != null)
            {
                for (int i = 0; i < _cardXipaiTWs.Length; i++)
                {
                    if (_cardXipaiTWs[i] != null)
                    {
                        _cardXipaiTWs[i].Kill(false);
                        _cardXipaiTWs[i] = null;
                    }
                }
            }

            // Stops and hides the table effect, so a cancelled table show does not leave it
            // running.
            if (m_CardFlyTableEffect != null)
            {
                m_CardFlyTableEffect.Stop();
                m_CardFlyTableEffect.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="index"></param>
        /// <param name="ctr"></param>
        internal void Init(int index, Point3DController ctr)
        {
            // Init takes effect once per instance; later calls, even with another controller, are
            // ignored.
            if (this._index !=-1)
            {
                return;
            }
            this._index = index;

            _cardOriginPosition = new Vector3[m_Cards.Length];
            _cardTurnTWs = new Tweener[m_Cards.Length];
            _cardJumpTWs = new Tweener[m_Cards.Length];
            _cardJumpDelayTWs = new Tweener[m_Cards.Length];
            _curSendedCard = 0;
            _3Dctr = ctr;

            for (int i = 0; i < _cardOriginPosition.Length; i++)
            {
                // Origins come from the scene layout at Init time. Every later return-to-place
                // uses these stored values.
                _cardOriginPosition[i] = m_Cards[i].transform.localPosition;
            }

            if (m_CardDragScp != null)
            {
                m_CardDragScp.CloseCard();
                // Clearing before subscribing leaves cardocClick as the only handler, even if the
                // delegate already had subscribers.
                m_CardDragScp.onClick = null;
                m_CardDragScp.onClick += cardocClick;
            }

            _bIsDragCardClick = false;
        }


        /// <summary>
        /// 将单张牌的动画效果加入Tween序列
        /// </summary>
        Tweener _addCardTransformDOAni(int count, bool ani, Vector3 curArc, Vector3 toPos, Vector3 toRot, float useTime, float delayTime = 0f, DominoSoundId effectType = DominoSoundId.DOMINO_NONE)
        {
            // Copies captured by the OnStart lambda.
            bool bWho = ani;
            int i = count;
            DominoSoundId ty = effectType;

            // A move has two legs of half the time each, while the turn spans the full time. With
            // useTime 0.25 and delay 0.4, the turn runs 0.4–0.65s, leg one 0.4–0.525s and leg two
            // 0.525–0.65s.
            float halfTime = useTime / 2f;
            var ease = Ease.InQuad;
            m_Cards[i].SetActive(true);
            _cardTurnTWs[i] = m_Cards[i].transform.DOLocalRotate(toRot, useTime).SetEase(ease).SetDelay(delayTime);

            // OnStart fires when the delay ends, so scaling and the sound happen as the card
            // starts moving.
            _cardJumpTWs[i] = m_Cards[i].transform.DOLocalMove(curArc, halfTime).SetEase(ease).SetDelay(delayTime).OnStart(() =>
            {
                //正确的点数决定最终正确牌的位置的放大
                if (bWho) 
                {
                    if ( this.gameObject.name.EndsWith("0"))
                    {
                        m_Cards[i].transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    }
                }
                if (ty!=DominoSoundId.DOMINO_NONE)
                    RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(ty));

            });

            //弧度的弹跳效果
            if (curArc != toPos)
            {
                _cardJumpDelayTWs[i] = m_Cards[i].transform.DOLocalMove(toPos, halfTime).SetEase(ease).SetDelay(delayTime + halfTime);
                // Returns the tween that ends last, so callers can chain OnComplete onto it.
                return _cardJumpDelayTWs[i];
            }
            return _cardTurnTWs[i];
        }

        /// <summary>
        /// Needs at least three cached values. The left label sums slots 0–1 and the right label
        /// sums slot 2 onward.
        /// </summary>
        void _addCardShowPeek()
        {
            if (_cardHandCache == null || _cardHandCache.Length < 3)
                return;
            //亮牌数据处理
            if (m_CircleRootGo != null)
                m_CircleRootGo.SetActive(true);
            int tempPoint = 0;
            //左
            if (m_CircleLeftText != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    // A card's point value is its tens digit plus its units digit, and each half's
                    // total is taken mod 10. For example, cards 12 and 35 give (1+2)+(3+5) = 11,
                    // which shows as 1. The result is always 0–9, and that value also picks the
                    // material from GetPointMaterial.
                    tempPoint += (_cardHandCache[i] / 10) + (_cardHandCache[i] % 10);
                }
                tempPoint %= 10;
                // The point selects a material for the renderer on the label's parent object.
                m_CircleLeftText.gameObject.transform.parent.GetComponent<MeshRenderer>().material = _3Dctr.GetPointMaterial(tempPoint);
                m_CircleLeftText.text = tempPoint.ToString();
            }
            //右
            tempPoint = 0;
            if (m_CircleRightText != null)
            {
                // With four cached values this adds slots 2 and 3; with three, only slot 2.
                for (int i = 2; i < _cardHandCache.Length; i++)
                {
                    tempPoint += (_cardHandCache[i] / 10) + (_cardHandCache[i] % 10);
                }
                tempPoint %= 10;
                m_CircleRightText.gameObject.transform.parent.GetComponent<MeshRenderer>().material = _3Dctr.GetPointMaterial(tempPoint);
                m_CircleRightText.text = tempPoint.ToString();
            }
        }


        /// <summary>
        /// Swap animation: all four cards are shown, then after 3s (0.5 * 6) slots 0 and 3 trade
        /// places several times before the seat is emptied.
        /// </summary>
        IEnumerator _addCardXipai()
        {
            for (int i = 0; i < 4; i++)
            {
                m_Cards[i].SetActive(true);
            }
            yield return new WaitForSeconds(_CARD_FLY_TIME_*6);

            // The starting poses of slots 0 and 3 are cached; every pass animates toward them and
            // snaps back to them.
            Vector3 cacheRot0 = m_Cards[0].transform.localRotation.eulerAngles;
            Vector3 cacheRot3 = m_Cards[3].transform.localRotation.eulerAngles;
            Vector3 cachePos0 = m_Cards[0].transform.localPosition;
            Vector3 cachePos3 = m_Cards[3].transform.localPosition;
            yield return new WaitForSeconds(0.1f);

            // Opposite offsets give the two cards separate arc points so they pass each other.
            var temp0 = cachePos0 + m_CardXipaiOffsetPst;
            var temp3 = cachePos3 - m_CardXipaiOffsetPst;
            // Each of the four passes moves 0 to 3's spot and 3 to 0's spot without changing
            // rotation, then snaps both back, so the cards end where they began.
            for (int i = 0; i < _CARD_XIPAI_COUNT_; i++)
            {
                _addCardTransformDOAni(0, false, temp0, cachePos3, cacheRot0, m_CardXipaiTime);
                _addCardTransformDOAni(3, false, temp3, cachePos0, cacheRot3, m_CardXipaiTime);
                yield return new WaitForSeconds(m_CardXipaiTime );
                m_Cards[0].transform.localRotation = Quaternion.Euler(cacheRot0);
                m_Cards[3].transform.localRotation = Quaternion.Euler(cacheRot3);
                m_Cards[0].transform.localPosition = cachePos0;
                m_Cards[3].transform.localPosition = cachePos3;
            }

            // Hides all four and reports four cards back to the controller.
            for (int i = 0; i < 4; i++)
            {
                m_Cards[i].SetActive(false);
            }
        _3Dctr.ReturnCards(4);
        }
        /// <summary>
        /// 播放洗牌动画
        /// </summary>
        internal void BeginXipai()
        {
            // Runs only with exactly four cards, because slots 0–3 are addressed directly.
            if (m_Cards == null || m_Cards.Length != 4)
            {
                return;
            }

            KillAllTweens();

            // Unity cannot start a coroutine on an inactive object, so nothing plays when the seat
            // is inactive.
            if (this.gameObject.activeSelf)
            {
                _cardXipaiCor = StartCoroutine(_addCardXipai());
            }
        }
        /// <summary>
        /// 根据手牌生成洗牌索引并显示
        /// </summary>
        internal void ReorderCardsToHand(int[] cards)
        {
            int count = cards.Length;
            _cardFakeIndex = new int[count];
            for (int i = 0; i < count; i++)
            {
                _cardFakeIndex[i] = i;
            }
            // With no cached hand, each position swaps with a random one, giving a random display
            // order.
            if (_cardHandCache == null)
            {
                int randomIndex = 0;
                int temp = 0;
                for (int i = 0; i < count; i++)
                {
                    randomIndex = Random.Range(0, count);
                    temp = _cardFakeIndex[randomIndex];
                    _cardFakeIndex[randomIndex] = _cardFakeIndex[i];
                    _cardFakeIndex[i] = temp;
                }
            }
            else
            {
                // With a cached hand, each incoming card is looked up among the old values and its
                // index swapped. For cache [5,7,9] and cards [7,5,9], fake goes [1,0,2], then back
                // to [0,1,2], so the display is [7,5,9].
                int temp = 0;
                for (int i = 0; i < count; i++)
                {
                    for (int j = 0; j < _cardHandCache.Length; j++)
                    {
                        if (_cardHandCache[j] == cards[i])
                        {
                            temp = _cardFakeIndex[i];
                            _cardFakeIndex[i] = _cardFakeIndex[j];
                            _cardFakeIndex[j] = temp;
                            break;
                        }
                    }
                }
            }
            // Slot i displays cards[_cardFakeIndex[i]]. The cache then takes the new cards in
            // their given order, unpermuted.
            int[] showCards = new int[count];
            for (int i = 0; i < count; i++)
            {
                showCards[i] = cards[_cardFakeIndex[i]];
            }
            _addCardShow(showCards);
            _cardHandCache = cards.Clone() as int[];
        }
        /// <summary>
        /// 恢复手牌状态，sendCount为已发出的牌数
        /// </summary> 
        internal void ApplyHandState(int[] orign, int sendCount)
        {
            // sendCount is clamped to 0..Length. AddSentCards is called only when the count actually
            // changes.
            sendCount = Mathf.Clamp(sendCount, 0, m_Cards.Length);
            if (_curSendedCard != sendCount)
            {
                _3Dctr.AddSentCards(sendCount);
                _curSendedCard = sendCount;
            }
            // With no new hand, the first sendCount slots show the cached values face up, or face
            // down if nothing is cached.
            if (orign == null)
            {
                if (_cardHandCache != null)
                {
                    _addCardShow(_cardHandCache);
                    _addCardShow(0, sendCount);
                }
                else 
                {
                    _addCardHide(0,sendCount);
                }
            }
            else
            {
                // A given hand replaces the cache, and all its slots open, whatever sendCount is.
                _cardHandCache = orign.Clone() as int[];
                _addCardShow(orign);
                _addCardShow(0, orign.Length);
            }
        }
        /// <summary>
        /// 把该精灵牌组件关闭
        /// </summary>
        void _addCardHide(int sd, int count)
        {
            // Face down means the card stays active with the closed rotation at its origin; the
            // point labels are hidden.
            if (m_Cards != null)
            {
                for (int i = sd; i < sd + count; i++)
                {
                    m_Cards[i].SetActive(true);
                    m_Cards[i].GetComponent<Transform>().localRotation = Quaternion.Euler(m_CardClosRotation);
                    m_Cards[i].GetComponent<Transform>().localPosition = _cardOriginPosition[i];
                    if (this.gameObject.name.EndsWith("0"))
                    {
                        m_Cards[i].GetComponent<Transform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    }
                }
                _cardCircleNoShow();
            }
        }

        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="withoutClear">是否不先归位手牌</param>
        /// <param name="delayTime">第一张牌的延迟</param>
        /// <param name="intervalTime">每张牌之间的间隔</param>
        /// <param name="bOpen">发完后是否翻开</param>
        internal void SendCardsWithDelay(bool withoutClear, int sd, int count, bool ani, float delayTime, float intervalTime, bool bOpen = false, bool bShowEffect = false)
        {
            //如果在抽牌，必须断开抽牌，然后牌归位
            KillAllTweens();
            // Unless withoutClear is set, the seat is first reset to three sent cards, face up if
            // a hand is cached.
            if (!withoutClear)
            {
                ApplyHandState(_cardHandCache, 3);
            }
            _bIsSendingCardNow = true;
            sd = Mathf.Clamp(sd, 0, m_Cards.Length - 1);
            count = Mathf.Clamp(count, 0, m_Cards.Length - sd);
            // Recorded before any animation, so an interruption sees the full count.
            _curSendedCard = sd + count;
            if (ani)
            {
                float cardOrder = 0f;
                Tweener tw = null;
                Vector3 curArc = Vector3.zero;
                for (int i = sd; i < sd + count; i++)
                {
                    // Each card flies from where it is now, through the raised midpoint, to its
                    // Init origin.
                    curArc = (m_Cards[i].gameObject.transform.localPosition + _cardOriginPosition[i]) / 2;
                    curArc.z += _CARD_FLY_OFFSET_AXIS_Z_ * 2f;
                    // Delays step by intervalTime from delayTime. With 0.5 and 0.1, three cards
                    // start at 0.5, 0.6 and 0.7s.
                    float curTurnCardDelayTime = intervalTime * cardOrder + delayTime;
                    // The controller is told one card at a time, as each slot is scheduled rather
                    // than when it lands.
                    _3Dctr.AddSentCards(1);
                    tw = _addCardTransformDOAni(i, true, curArc, _cardOriginPosition[i], m_CardClosRotation, _CARD_TURN_TIME_, curTurnCardDelayTime, DominoSoundId.DOMINO_SEND_CARD);
                    cardOrder += 1f;
                }

                // With a non-negative interval the last card scheduled ends last, so this callback
                // runs after the whole deal.
                tw.OnComplete(()=>
                {
                    // The follow-up range ignores count: a send starting at slot 3 continues with
                    // slot 3 alone, and any other send continues with slots 0–2.
                    if (sd != 3)
                    {
                        sd = 0;
                        count = 3;
                    }
                    else
                    {
                        sd = 3;
                        count = 1;
                    }
                    if (bOpen)
                    {
                        DealCards(sd, count, ani, bShowEffect);
                    }
                    else
                    {
                        _addCardHide(sd, count);
                    }
                    // Cleared only when the deal completes. A killed deal leaves it set.
                    _bIsSendingCardNow = false;
                });
            }
            else
            {
                // Without animation all cards are counted in one call and shown in their final
                // state at once.
                _3Dctr.AddSentCards(count);//拿到这些牌了
                if (bOpen)
                {
                    _addCardShow(sd, count);
                }
                else
                {
                    _addCardHide(sd, count);
                }
                _bIsSendingCardNow = false;
            }
        }
    }
}
