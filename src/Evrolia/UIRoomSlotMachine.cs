/*
 * Drives a slot-machine lobby page with two DOTween-driven components. UIRoomSlotMachineItem shows
 * or hides one game's panel from a ClientProto.SoltUnitInfo. It also animates two jackpot
 * counters, either as an endless random walk when the fake flag is set or as a half-second count
 * to amounts parsed from the unit's JSON private data. ViewForDragons pages a horizontal
 * ScrollRect and needs MyStart called first to cache the scroll rect, build page positions and
 * spawn point buttons. After that, drags, arrow buttons, point buttons and item clicks only set
 * _curIndex and _isDragEnd, and Update eases the scroll position onto that page; clicking the
 * already-centred item asks the UIRoomSlotMachine singleton to start that game.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace Evrolia
{
    internal sealed class UIRoomSlotMachineItem : MonoBehaviour
    {
        /// <summary>
        /// Shown when a game is present; IsHaveGame toggles this and the next two roots together,
        /// with m_NoGameAndHideRoot always the opposite.
        /// </summary>
        [SerializeField] private GameObject m_HaveGameAndShowRoot;
        [SerializeField] private GameObject m_NoGameAndHideRoot;
        [SerializeField] private GameObject m_HaveGamePSRootGo;
        [SerializeField] private UIGame17ImageNumberText m_TopImgText;
        [SerializeField] private UIGame17ImageNumberText m_BotImgText;
        [SerializeField] private Text m_TotalPlayerText;

        /// <summary>
        /// When true, OnEnable starts the random-walk counters and UpdatePlayerJackpot ignores real
        /// jackpot values.
        /// </summary>
        [SerializeField] private bool m_IsNeedUseFake = false;

        [SerializeField] private string m_CurGameId = "-1";
        internal string CurGameId { get { return m_CurGameId; } }

        private Tweener _topTextTweener;
        private Tweener _botTextTweener;

        /// <summary>
        /// Live random-walk tweens; null means the walk is stopped, and JumpNumber checks it so a
        /// pending chain ends instead of rescheduling.
        /// </summary>
        private List<Tween> _countJumpTweenLst;

        #region Unity Event

        /// <summary>
        /// Kill runs without completing, so the OnComplete callbacks that would remove entries and
        /// start the next step do not fire while the list is iterated.
        /// </summary>
        private void OnDisable()
        {
            if (_countJumpTweenLst != null)
            {
                foreach (Tween item in _countJumpTweenLst)
                {
                    item.Kill();
                }
                _countJumpTweenLst = null;
            }
        }

        private void OnEnable()
        {
            if (m_IsNeedUseFake)
            {
                // The list must exist before JumpNumber runs, since JumpNumber returns at once
                // when it is null.
                _countJumpTweenLst = new List<Tween>();
                if (m_TopImgText != null)
                {
                    // Text is seeded first because JumpNumber reads its start value back by
                    // parsing the label.
                    m_TopImgText.text = 876354290.ToString();
                    JumpNumber(m_TopImgText, 876354290);
                }
                if (m_BotImgText != null)
                {
                    m_BotImgText.text = 53214795.ToString();
                    JumpNumber(m_BotImgText, 53214795);
                }
            }
        }

        #endregion

        /// <summary>
        /// Each call animates one 0.5 s linear step from the label's current value after a random
        /// 0–1 s delay, and its completion calls JumpNumber again, so the counter keeps moving
        /// until OnDisable clears the list.
        /// </summary>
        private void JumpNumber(UIGame17ImageNumberText resultLbl, int resultNumber)
        {
            if (_countJumpTweenLst == null)
            {
                return;
            }
            int curNumber;
            // A label that fails to parse leaves curNumber at 0.
            int.TryParse(resultLbl.text, out curNumber);
            int maxJumpCount = 7777777;
            int direction = 0;
            int delta = UnityEngine.Random.Range(1, maxJumpCount);
            float endDel = UnityEngine.Random.Range(0.0f, 1.0f);

            // Far from the target the step heads toward it; for example, from 0 with target
            // 53,214,795 the gap exceeds 7,777,777, so delta stays positive (1 to 7,777,776, as
            // the int Range excludes its max).
            if (Mathf.Abs(curNumber - resultNumber) > maxJumpCount)
            {
                delta *= (curNumber - resultNumber > 0) ? -1 : 1;
            }
            else
            {
                // Integer Range gives -3..6, and seven of those ten values map to +1, so near the
                // target a step goes up about 70% of the time.
                direction = UnityEngine.Random.Range(-3, 7);
                direction = direction >= 0 ? 1 : -1;
                delta *= direction;
            }

            int stepValue = curNumber + delta;
            // Declared before assignment so the completion closure can refer to its own tween when
            // removing it.
            Tween tweenTemp = null;
            tweenTemp = DOTween.To(
                value =>
                {
                    resultLbl.text = Mathf.RoundToInt(value).ToString();
                },
                curNumber,
                stepValue,
                0.5f).SetEase(Ease.Linear).SetDelay(endDel).OnComplete(() => {
                    resultLbl.text = Mathf.RoundToInt(stepValue).ToString();

                    _countJumpTweenLst.Remove(tweenTemp);
                    // The next step starts from the callback rather than a nested call, so the
                    // stack does not grow.
                    JumpNumber(resultLbl, resultNumber);
                });
            _countJumpTweenLst.Add(tweenTemp);
        }

        /// <summary>
        /// Kills the previous tweener, then counts from the label's parsed value (0 if unparsable)
        /// to newValue over 0.5 s. The value runs through a float, so large jackpots may show
        /// rounded intermediate frames, but OnComplete writes the exact newValue. The caller must
        /// store the returned tweener so the next call can kill it.
        /// </summary>
        private Tweener TweenCountJump(UIGame17ImageNumberText target, long newValue, Tweener tweenerTemp)
        {
            if (tweenerTemp != null)
            {
                tweenerTemp.Kill();
                tweenerTemp = null;
            }

            long oldValue = 0;
            long.TryParse(target.text, out oldValue);
            tweenerTemp = DOTween.To(value => {
                long vlas = (long)Mathf.Floor(value);
                target.text = vlas.ToString();
            }, oldValue, newValue, 0.5f).OnComplete(() => {
                target.text = newValue.ToString();
                tweenerTemp = null;
            });
            return tweenerTemp;
        }

        #region Tools

        private void IsHaveGame(bool isHaveGame)
        {
            if (m_NoGameAndHideRoot != null)
            {
                m_NoGameAndHideRoot.SetActive(!isHaveGame);
            }
            if (m_HaveGameAndShowRoot != null)
            {
                m_HaveGameAndShowRoot.SetActive(isHaveGame);
            }
            if (m_HaveGamePSRootGo != null)
            {
                m_HaveGamePSRootGo.SetActive(isHaveGame);
            }
        }

        #endregion

        #region Public Func

        /// <summary>
        /// Null data means no game in this slot; otherwise the panel is shown, the player count
        /// written, and jackpots updated only for the dragon game id.
        /// </summary>
        internal void UpdatePlayerNum(ClientProto.SoltUnitInfo _data)
        {
            if (_data == null)
            {
                IsHaveGame(false);
                return;
            }
            IsHaveGame(true);

            if (m_TotalPlayerText != null)
            {
                m_TotalPlayerText.text = _data.playerCnt.ToString();
            }
            if (_data.gameId.CompareTo(UIRoomSlotMachine.GameDragonId) == 0)
            {
                UpdatePlayerJackpot(_data.privateData);
            }
        }

        internal void ShowPlayerGame()
        {
            IsHaveGame(true);
        }

        internal void HidePlayerGame()
        {
            IsHaveGame(false);
        }

        /// <summary>
        /// Parses the JSON private data even when the fake flag is on; the parsed values are
        /// applied only when it is off.
        /// </summary>
        private void UpdatePlayerJackpot(string privateDataString)
        {
            ClientProto.Dragon5SoltInfo tempData = JsonUtility.FromJson<ClientProto.Dragon5SoltInfo>(privateDataString);
            if (!m_IsNeedUseFake)
            {
                if (m_TopImgText != null)
                {
                    _topTextTweener = TweenCountJump(m_TopImgText, tempData.grandJackpot, _topTextTweener);
                }
                if (m_BotImgText != null)
                {
                    _botTextTweener = TweenCountJump(m_BotImgText, tempData.majorJackPot, _botTextTweener);
                }
            }
        }
        #endregion
    }

    [RequireComponent(typeof(ScrollRect))]
    internal sealed class ViewForDragons : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        [SerializeField] private Button m_LeftPageButton;
        [SerializeField] private Button m_RightPageButton;
        [SerializeField] private GameObject m_PointBtnPrefab;

        private ScrollRect _scrollRect;
        private RectTransform _scrollContent;

        private float _startX;

        /// <summary>
        /// Used as the content height when Init resizes the scroll content.
        /// </summary>
        [SerializeField] private float m_ContenHeight = 500;
        [SerializeField] private bool m_IsOpenRoomPage = true;

        /// <summary>
        /// Target page that Update snaps to; _willIndex is the page MyStart opens on.
        /// </summary>
        public int _curIndex = 0;
        public int _willIndex = 0;
        /// <summary>
        /// While true, Update eases the scroll position toward _curIndex; OnBeginDrag clears it so
        /// the user's drag is not fought.
        /// </summary>
        private bool _isDragEnd;

        /// <summary>
        /// A leftover drag beyond this fraction of one page turns one more page in OnEndDrag.
        /// </summary>
        private float _nextPageCount = 0.33f;

        private int _totalCount;
        private float _recoverSpeed = 4;
        private ViewForDragonsItem[] _items;
        private Button[] _pointBtns;

        private float[] _normalizedForPage;
        private float _normalizedForOneOffset;

        #region Unity Event

        private void OnDestroy()
        {
            if (_scrollRect != null)
            {
                _scrollRect.onValueChanged.RemoveListener(OnValueChanged);
                _scrollRect = null;
            }

            if (_pointBtns != null)
            {
                for (int i = 0; i < _pointBtns.Length; i++)
                {
                    _pointBtns[i].onClick.RemoveAllListeners();
                }
                _pointBtns = null;
            }
        }

        /// <summary>
        /// Listeners are added on each enable and all removed on disable, so enable/disable cycles
        /// do not stack handlers; clamping keeps the target on a valid page.
        /// </summary>
        private void OnEnable()
        {
            if (m_LeftPageButton != null)
            {
                m_LeftPageButton.onClick.AddListener(() =>
                {
                    _curIndex--;
                    _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
                    _isDragEnd = true;
                });
            }
            if (m_RightPageButton != null)
            {
                m_RightPageButton.onClick.AddListener(() =>
                {
                    _curIndex++;
                    _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
                    _isDragEnd = true;
                });
            }
        }

        private void OnDisable()
        {
            if (m_LeftPageButton != null)
            {
                m_LeftPageButton.onClick.RemoveAllListeners();
            }
            if (m_RightPageButton != null)
            {
                m_RightPageButton.onClick.RemoveAllListeners();
            }
        }

        private void Update()
        {
            if (_isDragEnd)
            {
                _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
                // Lerp with speed 4 moves about 6.4% of the remaining distance per frame at 60
                // fps; within 0.00375 of the page it snaps exactly and stops.
                float curPos = Mathf.Lerp(_scrollRect.horizontalNormalizedPosition, _normalizedForPage[_curIndex], _recoverSpeed * Time.deltaTime);
                _scrollRect.horizontalNormalizedPosition = curPos;
                if (Mathf.Abs(curPos - _normalizedForPage[_curIndex]) <= 0.00375f)
                {
                    _isDragEnd = false;
                    _scrollRect.horizontalNormalizedPosition = _normalizedForPage[_curIndex];
                }
            }
        }

        #endregion

        /// <summary>
        /// Sizes the content to item count times the first item's width and spreads page positions
        /// evenly over 0..1; with 5 items the pages sit at 0, 0.25, 0.5, 0.75 and 1.
        /// </summary>
        private void Init()
        {
            _items = _scrollContent.GetComponentsInChildren<ViewForDragonsItem>(false);
            if (_items == null)
            {
                return;
            }
            _totalCount = _items.Length;

            float aextraX = _items[0].gameObject.GetComponent<RectTransform>().sizeDelta.x;
            _scrollContent.sizeDelta = new Vector2(_totalCount * aextraX, m_ContenHeight);

            _normalizedForOneOffset = 1.0f / (_totalCount - 1.0f);
            _normalizedForPage = new float[_items.Length];
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].Init(i, OnClick);
                _normalizedForPage[i] = (_normalizedForOneOffset * i);
            }

            _scrollRect.normalizedPosition = new Vector2(_normalizedForPage[0], 0);
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].UpdateTransform(0, 0);
            }

            if (m_PointBtnPrefab != null)
            {
                _pointBtns = new Button[_totalCount];
                for (int i = 0; i < _totalCount; i++)
                {
                    // Clones sit beside the prefab under its parent; each clone's name holds its
                    // page index, which OnClickForPoint parses back.
                    GameObject itemTemp = Instantiate(m_PointBtnPrefab, m_PointBtnPrefab.transform.parent);
                    itemTemp.transform.localScale = Vector3.one;
                    itemTemp.SetActive(true);
                    itemTemp.name = i.ToString();
                    _pointBtns[i] = itemTemp.GetComponent<Button>();
                    _pointBtns[i].GetComponent<Button>().onClick.AddListener(() => {
                        OnClickForPoint(itemTemp.name);
                    });
                }
                SelectLight(0);
            }
        }

        /// <summary>
        /// Finds the pair of pages around the scroll position and how far past the left one it is,
        /// in pages; items are transformed with that progress. With 5 pages and x = 0.4, the
        /// interval is 0.25–0.5, progress is 0.6, and since 0.6 ≥ 0.5555 the highlighted page is 2.
        /// </summary>
        private void OnValueChanged(Vector2 val)
        {
            float valueX = val.x;
            // At the very ends the items and highlight are left as they are.
            if (valueX <= 0 || valueX >= 1)
            {
                return;
            }

            int curIndex = 0;
            float curProess = 0;
            for (int i = 1; i < _normalizedForPage.Length; i++)
            {
                if (_normalizedForPage[i - 1] < valueX && valueX <= _normalizedForPage[i])
                {
                    float tempProess = valueX - _normalizedForPage[i - 1];
                    curProess = tempProess / _normalizedForOneOffset;
                    if (curProess < 0.5555f)
                    {
                        curIndex = i - 1;
                    }
                    else
                    {
                        curIndex = i;
                    }
                    break;
                }

            }
            for (int i = 0; i < _items.Length; i++)
            {
                _items[i].UpdateTransform(curIndex, curProess);
            }

            SelectLight(curIndex);
        }

        /// <summary>
        /// A point shows as lit by scaling its first child to one; every other point's child is
        /// scaled to zero.
        /// </summary>
        private void SelectLight(int index)
        {
            if (_pointBtns != null && 0 <= index && index < _pointBtns.Length)
            {
                for (int i = 0; i < _pointBtns.Length; i++)
                {
                    if (i != index)
                    {
                        _pointBtns[i].transform.GetChild(0).transform.localScale = Vector3.zero;
                    }
                    else
                    {
                        _pointBtns[i].transform.GetChild(0).transform.localScale = Vector3.one;
                    }
                }
            }
        }

        #region Var 2

        /// <summary>
        /// Must run before the component is used, since Update, the drag handlers and ForceUpdate
        /// all rely on the scroll rect, page table and count set up here.
        /// </summary>
        internal void MyStart()
        {
            _scrollRect = GetComponent<ScrollRect>();
            _scrollContent = _scrollRect.content;
            _scrollContent.anchoredPosition = Vector2.zero;
            _scrollRect.onValueChanged.AddListener(OnValueChanged);
            Init();

            _curIndex = _willIndex;
            _isDragEnd = true;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _startX = _scrollRect.horizontalNormalizedPosition;
            _isDragEnd = false;
        }

        /// <summary>
        /// Whole pages dragged are added first, then the remainder decides one more. With a page
        /// offset of 0.25, a drag of +0.6 adds 2 pages (0.6 / 0.25 = 2.4), leaves 0.1, which
        /// exceeds 0.0825 (0.25 × 0.33), and adds a third.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            float extraX = _scrollRect.horizontalNormalizedPosition - _startX;
            if (Mathf.Abs(extraX) > _normalizedForOneOffset)
            {
                _curIndex += (int)(extraX / _normalizedForOneOffset);
            }
            extraX %= _normalizedForOneOffset;
            float nextPageCountRes = _normalizedForOneOffset * _nextPageCount;
            if (Mathf.Abs(extraX) > nextPageCountRes)
            {
                if (extraX > 0)
                {
                    _curIndex++;
                }
                else if (extraX < 0)
                {
                    _curIndex--;
                }
            }

            _curIndex = Mathf.Clamp(_curIndex, 0, _totalCount - 1);
            _isDragEnd = true;
            SelectLight(_curIndex);
        }

        internal int GetShowIndex()
        {
            return _curIndex;
        }

        /// <summary>
        /// Jumps straight to the page instead of easing; Update then only confirms the position.
        /// </summary>
        internal void ForceUpdate(int index)
        {
            _curIndex = Mathf.Clamp(index, 0, _totalCount - 1);
            _isDragEnd = true;
            _scrollRect.horizontalNormalizedPosition = _normalizedForPage[_curIndex];
            SelectLight(_curIndex);
        }

        /// <summary>
        /// The message is the clicked point's object name, i.e. its index.
        /// </summary>
        private void OnClickForPoint(string _msg)
        {
            int tempIndex = 0;
            if (int.TryParse(_msg, out tempIndex))
            {
                if (0 <= tempIndex && tempIndex < _pointBtns.Length)
                {
                    SelectLight(tempIndex);
                    _curIndex = tempIndex;
                    _isDragEnd = true;
                }
            }
        }

        /// <summary>
        /// Clicking another item makes it the target page, and Update clamps the index onto a valid
        /// page. Clicking the item already targeted starts its game through the singleton, if one
        /// exists.
        /// </summary>
        private void OnClick(int userData)
        {
            if (_curIndex != userData)
            {
                userData = Mathf.Clamp(userData, 0, _totalCount);
                _curIndex = userData;
                _isDragEnd = true;
            }
            else
            {
                if (UIRoomSlotMachine.GetInstance())
                {
                    UIRoomSlotMachine.GetInstance().StartGame(userData);
                }
            }
        }

        #endregion
    }

}
