/*
 * Drives a twelve-card jackpot board where each position has a button with an Animator, a face
 * image, a light animation and a select particle effect, all indexed by the same position.
 * _positionWithOpen records the value shown at each position, with 0 meaning face-down. A click
 * goes through _elementAction, which only asks UIGame17Root whether the next card may open. The
 * face, the open state and the match effects are applied by openCard, turnCard, winOpenCard or
 * actorShowCard, and two open positions with equal values both get the select effect, either at
 * once or after a one-second coroutine. setWinDragon stores the winning value and blocks clicks,
 * resultShow highlights the cards holding it, and jackPotShow shows the win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
    /// <summary>
    /// game 17 jackpot
    /// </summary>
    sealed internal class UIGame17Jackpot : MonoBehaviour
    {
        #region INSPECTOR
        [SerializeField]
        private UIWhirlScp m_whirlScp;
        /// <summary>
        /// Face sprites indexed by card value; setWinDragon also uses the winning value as an index
        /// here for the win icon.
        /// </summary>
        [SerializeField]
        private Sprite[] m_JackpotSpts;
        [SerializeField]
        private Image[] m_JackpotImgs;
        /// <summary>
        /// Parallel to the images, lights and select effects by position; _positionWithOpen has a
        /// fixed length of 12, so refreshCardStatus throws if there are more buttons than that.
        /// </summary>
        [SerializeField]
        private Button[] m_JackpotBtn;
        /// <summary>
        /// One select effect per position, started when its value matches another open card or the
        /// winning value.
        /// </summary>
        [SerializeField]
        private ParticleSystem[] m_SelectPS;
        /// <summary>
        /// One light per position: played on face-down cards after a reset, stopped once a card is
        /// open or a click is accepted.
        /// </summary>
        [SerializeField]
        private UISpriteAnimation[] m_LightAni;
        #region WIN_TITLE
        [Header("win")]
        [SerializeField]
        private Image m_WinTitleTextImg;
        [SerializeField]
        private Image m_WinLeftIconImg;
        [SerializeField]
        private RectTransform m_WinValueBkgImgTF;
        [SerializeField]
        private Text m_WinValueText;
        [SerializeField]
        private GameObject m_WinRoot;
        /// <summary>
        /// Win title sprites indexed by the winning value; an out-of-range value leaves the current
        /// title sprite in place.
        /// </summary>
        [SerializeField]
        private Sprite[] m_WinTitleTextSpt;
        #endregion
        #endregion
        /// <summary>
        /// 当前jackpot牌的数据
        /// </summary>
        private int[] _curJackpotValue;
        /// <summary>
        /// 当前翻开的牌数
        /// </summary>
        private int _iCurHaveBeenTurnedCard;
        /// <summary>
        /// 当前正在显示jackpot的coroutine
        /// </summary>
        private Coroutine _curShowWinCor;
        /// <summary>
        /// 当前正在飘动效果的对象
        /// </summary>
        private Coroutine _curShowSelectCor;
        /// <summary>
        /// 是否可以点击
        /// </summary>
        private bool _bCurIsWinAndCanNotClick;
        #region internal function
        /// <summary>
        /// [外部翻牌效果]翻开一张牌
        /// </summary>
        /// <param name="pArgValue">r 牌的值</param>
        /// <param name="pArgHaveTurShouldShow">r 已经翻开的牌数</param>
        /// <param name="pArgElementPosition">r 翻开牌的位置</param>
        internal void openCard(int pArgElementPosition, int pArgHaveTurShouldShow,int pArgValue)
        {
            #region CHECK_CONDITION
            // Returns silently when the arrays are missing or the position is outside the button
            // range.
            if (m_JackpotImgs == null || m_JackpotBtn == null)
                return;
            if (pArgElementPosition < 0 || pArgElementPosition >= m_JackpotBtn.Length)
                return;
            #endregion
            #region TRUN_OFF_WIN_ROOT
            // The win panel is hidden whenever a card turns, so jackPotShow must be called again
            // to show it.
            if(m_WinRoot != null)
                m_WinRoot.SetActive(false);
            #endregion
            // pArgValue indexes m_JackpotSpts directly; a value with no sprite throws here, before
            // _positionWithOpen is touched.
            m_JackpotImgs[pArgElementPosition].sprite = m_JackpotSpts[pArgValue];
            // Face-up is BackDefalut false and StartTurn true, the reverse of what initData and
            // refreshCardStatus set for face-down cards.
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("StartTurn", true);
            #region ELEMENT_ACTION
            _elementClose(pArgElementPosition);
            #endregion
            // Only a change of value is recorded; turning a position to the value it already shows
            // skips the count and the match search. A value of 0 equals the face-down marker, so
            // it is never recorded as open.
            if (_positionWithOpen[pArgElementPosition] != pArgValue)
            {
                _positionWithOpen[pArgElementPosition] = pArgValue;
                #region SEARCH_SAME_SHOW
                // -1 means count this card by incrementing; any other value replaces the count.
                // Example: with 3 cards turned, -1 gives 4 and 7 gives 7; the clamp then turns 15
                // into 12 and -5 into 0.
                _iCurHaveBeenTurnedCard = pArgHaveTurShouldShow == -1 ? ++_iCurHaveBeenTurnedCard : pArgHaveTurShouldShow;
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                // Every other open position with the same value gets its select effect started,
                // and so does the new card; effects already active are not restarted. Positions
                // without a match keep their current effect state.
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; i++)
                {
                    if (i != pArgElementPosition && _positionWithOpen[i] == pArgValue)
                    {
                        if (!m_SelectPS[i].gameObject.activeSelf)
                        {
                            m_SelectPS[i].gameObject.SetActive(true);
                            m_SelectPS[i].Play();
                        }
                        if (!m_SelectPS[pArgElementPosition].gameObject.activeSelf)
                        {
                            m_SelectPS[pArgElementPosition].gameObject.SetActive(true);
                            m_SelectPS[pArgElementPosition].Play();
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// 返回正常结果后的状态
        /// </summary>
        internal void resultShow()
        {
            // Stops pending coroutines and hides every light and effect, then flags the positions
            // whose value equals the winning one. With _iWillWinDragon at -1 nothing matches,
            // since stored values have already passed sprite indexing and 0 marks face-down.
            _ZeroAllIndata();
            _positionWithSelectShow = new bool[12];
            for (int i = 0; _positionWithOpen!= null && i < _positionWithOpen.Length; i++)
            {
                if (_positionWithOpen[i] == _iWillWinDragon)
                    _positionWithSelectShow[i] = true;
            }
            // The flagged effects appear after _WAITE_CARD_TURN_TIME_; the handle is kept so
            // _normalCor or _ZeroAllIndata can stop it before then.
            _curShowSelectCor = StartCoroutine(_normalEffect());
        }
        /// <summary>
        /// [外部翻牌效果]初始化数据 
        /// </summary>
        /// <param name="pArgValue">翻牌的值</param>
        internal void initData(int[] pArgValue)
        {
            // Nothing changes when the images, the sprites or the values are missing.
            if (m_JackpotImgs == null|| m_JackpotSpts == null)
                return;
            if (pArgValue == null)
                return;
            #region TRUN_OFF_WIN_ROOT
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            #endregion
            #region RESET_DATA_AND_HIDE_SHOW
            // Clears effects, match flags, the click block and all open values, then flips every
            // card face down and starts its light.
            _ZeroAllIndata();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; i++)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", false);
                    _elementPlay(i);
                }
            }
            #endregion
            // The array reference is stored, so later changes by the caller show through.
            _curJackpotValue = pArgValue;
            #region SET_VALUE
            // Each image gets the sprite for its value; images past the end of pArgValue keep
            // their sprite and extra values are ignored. Example: 10 values on 12 images leave
            // images 10 and 11 unchanged.
            for (int index = 0; index < m_JackpotImgs.Length; index++)
            {
                if (index < pArgValue.Length)
                    m_JackpotImgs[index].sprite = m_JackpotSpts[pArgValue[index]];
            }
            #endregion
            // The count restarts so the next click asks UIGame17Root about card 1.
            _iCurHaveBeenTurnedCard = 0;
        }
        #region 监听时
        internal void MyStart()
        {
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; i++)
                {
                    // Copies the loop index so each listener keeps its own position; capturing i
                    // directly would give every listener the final value, one past the last
                    // position, which _elementAction rejects.
                    int tempIndex = i;
                    // Listeners are added on each call and only removed in OnDestroy or
                    // _removeAllListeners.
                    m_JackpotBtn[i].onClick.AddListener(() =>
                    {
                        _elementAction(tempIndex);
                    });
                }
            }

            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            _iCurHaveBeenTurnedCard = 0;
        }
        
        #endregion
        #endregion
        /// <summary>
        /// 游戏大厅jackpot里面对应的数字 1 2 3 4 5
        /// </summary>
        private int[] _positionWithOpen = new int[12];
        /// <summary>
        /// 会赢的数据
        /// </summary>
        private int _iWillWinDragon = -1;
        /// <summary>
        /// 将要显示selct的位置
        /// </summary>
        private bool[] _positionWithSelectShow = new bool[12];
        /// <summary>
        /// 等待下一张翻牌的时间
        /// </summary>
        private float _WAITE_CARD_TURN_TIME_ = 1.0f;
        /// <summary>
        /// 动画名字
        /// </summary>
        private string _TURN_ANIMATION_NAME_ = "DragonsTurnCard";
        #region EVIRO_TOOL_FUNCTION
        /// <summary>
        /// 归零所有有关的数据
        /// </summary>
        internal void _ZeroAllIndata()
        {
            // Both coroutines are stopped so no delayed select effect appears after the reset;
            // only the win handle is set to null here.
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }
            if(_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            // Lights are stopped for all positions, so callers that want face-down lights back
            // call _elementPlay afterwards, as initData and resultColse do.
            for (int i = 0; i < m_LightAni.Length; i++)
            {
                _elementClose(i);
            }
            #region HIDE_SLESCT_SHOW
            // Effects are hidden by deactivating them; _positionWithSelectShow is not cleared
            // here, so callers replace that array themselves.
            if (m_SelectPS != null)
            {
                for (int i = 0; i < m_SelectPS.Length; i++)
                {
                    m_SelectPS[i].gameObject.SetActive(false);
                }
            }
            #endregion
        }
        /// <summary>
        /// Jackpot展示
        /// </summary>
        internal void jackPotShow()
        {
            // Only shows the panel; its title and icon come from an earlier setWinDragon or
            // showWinDragon.
            if(m_WinRoot != null)
                m_WinRoot.SetActive(true);
        }
        /// <summary>
        /// 将对象置回为初始态
        /// </summary>
        internal void ZeroTotalStatus()
        {
            // Full state reset that leaves faces and Animators as they are: besides stopping
            // effects it drops the values, the open map, the count and sets the winning value back
            // to -1.
            _ZeroAllIndata();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;
            _curShowWinCor = null;
            _curShowSelectCor = null;
        }
        /// <summary>
        /// [jackpot特效]放置select效果
        /// </summary>
        private void _setJackpotSelectShow()
        {
            // Starts the select effect on each flagged position not already active; the flags stay
            // set, so repeated calls add nothing and only a new array clears them.
            if (_positionWithSelectShow != null)
            {
                for (int i = 0; i < _positionWithSelectShow.Length; i++)
                {
                    if (_positionWithSelectShow[i] && !m_SelectPS[i].gameObject.activeSelf)
                    {
                        m_SelectPS[i].gameObject.SetActive(true);
                        m_SelectPS[i].Play();
                    }
                }
            }
        }
        /// <summary>
        /// [jackpot特效]放置select效果
        /// </summary>
        private void _setSelectShow()
        {
            // Same flag-driven start as _setJackpotSelectShow.
            if (_positionWithSelectShow != null)
            {
                for (int i = 0; i < _positionWithSelectShow.Length; i++)
                {
                    if (_positionWithSelectShow[i] && !m_SelectPS[i].gameObject.activeSelf)
                    {
                        m_SelectPS[i].gameObject.SetActive(true);
                        m_SelectPS[i].Play();
                    }
                }
            }
        }
        /// <summary>
        /// 每一个元素出现后打开
        /// </summary>
        private void _didInput()
        {
        }
        /// <summary>
        /// 重置并初始化牌的数据
        /// </summary>
        /// <param name="pArgValue">翻牌的值</param>
        internal void resetData(int[] pArgValue)
        {
            // Same steps as initData: clear state, flip all cards face down with lights on, assign
            // faces, reset the count.
            if (m_JackpotImgs == null || m_JackpotSpts == null)
                return;
            if (pArgValue == null)
                return;
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            _ZeroAllIndata();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; i++)
                {
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[i].GetComponent<Animator>().SetBool("StartTurn", false);
                    _elementPlay(i);
                }
            }
            _curJackpotValue = pArgValue;
            for (int index = 0; index < m_JackpotImgs.Length; index++)
            {
                if (index < pArgValue.Length)
                    m_JackpotImgs[index].sprite = m_JackpotSpts[pArgValue[index]];
            }
            _iCurHaveBeenTurnedCard = 0;
        }
        /// <summary>
        /// 设置将要赢得的jackpot
        /// </summary>
        /// <param name="pArgDragon">赢得的jackpot</param>
        internal void setWinDragon(int pArgDragon)
        {
            // Negative values are ignored, leaving the previous winner and the click state
            // unchanged.
            if (pArgDragon < 0)
                return;
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            // Clicks stay blocked until winOpenCard, actorShowCard, initData, resetData or a full
            // reset clears the flag.
            _bCurIsWinAndCanNotClick = true;
            // Title and icon are set only when the value indexes their sprite arrays, but the
            // winning value is stored either way so resultShow can still match it.
            if (m_WinTitleTextImg != null && m_WinTitleTextSpt != null && pArgDragon < m_WinTitleTextSpt.Length)
                m_WinTitleTextImg.sprite = m_WinTitleTextSpt[pArgDragon];
            if (m_WinLeftIconImg != null && m_JackpotSpts != null && pArgDragon < m_JackpotSpts.Length)
                m_WinLeftIconImg.sprite = m_JackpotSpts[pArgDragon];
            _iWillWinDragon = pArgDragon;
        }
        /// <summary>
        /// 根据翻开状态刷新牌的动画
        /// </summary>
        internal void refreshCardStatus()
        {
            // Rebuilds each Animator from _positionWithOpen: 0 gives the face-down pair, any other
            // value the face-up pair. Lights and effects are left untouched.
            if (m_JackpotBtn != null)
            {
                for (int j = 0; j < m_JackpotBtn.Length; j++)
                {
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("BackDefalut", _positionWithOpen[j] == 0);
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("StartTurn", _positionWithOpen[j] != 0);
                }
            }
        }
        private void OnEnable()
        {
        }
        #endregion
        #region inspector
        /// <summary>
        /// 外面翻牌接口
        /// </summary>
        /// <param name="pArgValue">返回的牌数</param>
        /// <param name="pArgHaveTurShouldShow">已经显示牌数</param>
        /// <param name="pArgElementPosition">牌的位置</param>
        internal void winOpenCard(int pArgElementPosition,int pArgHaveTurShouldShow,int pArgValue)
        {
            #region CHECK_CONDITION
            if (m_JackpotImgs == null || m_JackpotBtn == null)
                return;
            if (pArgElementPosition < 0 || pArgElementPosition >= m_JackpotBtn.Length)
                return;
            #endregion
            if(m_WinRoot != null)
                m_WinRoot.SetActive(false);
            // Unblocks clicks even after setWinDragon blocked them.
            _bCurIsWinAndCanNotClick = false;
            // The same sound id is sent to both the music and the effect channel.
            RenteZo<SoundManager>.GetInstance().Play_BGM(
                RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_GAMBLE_TURN));

            RenteZo<SoundManager>.GetInstance().Play_SE(
              RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_GAMBLE_TURN));

            // Stops the pending select coroutine and shows the already flagged matches at once, so
            // the previous turn's effects still appear before this turn replaces the handle.
            _normalCor();
            m_JackpotImgs[pArgElementPosition].sprite = m_JackpotSpts[pArgValue];
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("StartTurn", true);
            // Unlike openCard, this path leaves the turned count alone and starts no effect
            // directly: matches are only flagged, and lights are reset for the whole board.
            if (_positionWithOpen[pArgElementPosition] != pArgValue)
            {
                _positionWithOpen[pArgElementPosition] = pArgValue;
                #region SEARCH_SAME_SHOW
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; i++)
                {
                    if (i != pArgElementPosition && _positionWithOpen[i] == pArgValue)
                    {
                        // Flags accumulate; earlier matches stay flagged and are shown again by
                        // the next flush.
                        _positionWithSelectShow[pArgElementPosition] = true;
                        _positionWithSelectShow[i] = true;
                    }
                    // Open positions lose their light and face-down ones get it back, so after a
                    // reveal the lights follow _positionWithOpen.
                    if (_positionWithOpen[i] != 0)
                        _elementClose(i);
                    else
                        _elementPlay(i);

                }
                #endregion
                // New flags appear after _WAITE_CARD_TURN_TIME_; if the value was already shown,
                // no coroutine starts and only the flush in _normalCor took place.
                _curShowSelectCor = StartCoroutine(_normalEffect());
            }
        }
        /// <summary>
        /// 关闭元素的效果
        /// </summary>
        private void _elementClose(int i)
        {
            // Stops and hides the light at position i, which must be a valid index; the log only
            // traces position 0.
            m_LightAni[i].Stop();
            if (m_LightAni[i].gameObject.activeSelf)
                m_LightAni[i].gameObject.SetActive(false);
            if (i == 0)
                Debug.Log("---stop light " + i + gameObject.name);
        }
        #region FUNCIRON_RESUBMIT
        /// <summary>
        /// 归零所有有关的数据
        /// </summary>
        internal void _resetAllData()
        {
            // Same reset as ZeroTotalStatus.
            _ZeroAllIndata();
            _positionWithSelectShow = new bool[12];
            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[12];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;
            _curShowWinCor = null;
            _curShowSelectCor = null;
        }
        private void Update()
        {
        }
        private void OnDestroy()
        {
            // Removes every click listener, including those added by MyStart or initListener.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; i++)
                {
                    m_JackpotBtn[i].onClick.RemoveAllListeners();
                }
            }
        }
        /// <summary>
        /// 元素播放动画
        /// </summary>
        private void _elementPlay(int i)
        {
            // Plays the light and activates it if hidden; the log only traces position 0.
            m_LightAni[i].Play();
            if (!m_LightAni[i].gameObject.activeSelf) 
                m_LightAni[i].gameObject.SetActive(true);
            if (i == 0)
                Debug.Log("---play light " + i + gameObject.name);                
        }
        /// <summary>
        /// 展示Jackpot
        /// </summary>
        internal void jackpotShow()
        {
            #region TRUN_OFF_WIN_ROOT
            // Same effect as jackPotShow.
            if (m_WinRoot != null)
                m_WinRoot.SetActive(true);
            #endregion
        }
        /// <summary>
        /// 正常结果状态下的奖池飘动效果
        /// </summary>
        private void _normalCor()
        {
            // Cancels the delayed select display and shows the current flags immediately instead.
            if (_curShowSelectCor != null)
                StopCoroutine(_curShowSelectCor);
            _setJackpotSelectShow();
        }
        /// <summary>
        /// 停止飘动效果并显示select效果
        /// </summary>
        private void _restartSelectShow()
        {
            // Same flush as _normalCor.
            if (_curShowSelectCor != null)
                StopCoroutine(_curShowSelectCor);
            _setJackpotSelectShow();
        }
        /// <summary>
        /// 关闭结果并重置牌面
        /// </summary>
        internal void resultColse()
        {
            // Flips every card face down and restarts all lights but keeps _positionWithOpen, the
            // values and the winning value, so refreshCardStatus afterwards turns open positions
            // back up and clicks on them stay rejected.
            _ZeroAllIndata();
            #region TRUN_OFF_WIN_ROOT
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            #endregion
            if (m_JackpotBtn != null)
            {
                for (int j = 0; j < m_JackpotBtn.Length; j++) {
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("StartTurn", false);
                    _elementPlay(j);
                }
            }
        }
        /// <summary>
        /// 点击牌
        /// </summary>
        /// <param name="pArgElementPosition">牌的位置</param>
        private void _elementAction(int pArgElementPosition)
        {
            // A click is ignored when the position is outside the images, when a win has blocked
            // clicks, or when the card is already open.
            if (m_JackpotImgs == null || pArgElementPosition < 0 || pArgElementPosition >= m_JackpotImgs.Length || _bCurIsWinAndCanNotClick || _positionWithOpen[pArgElementPosition] != 0)
                return;
            // UIGame17Root decides from the next card number and the position whether it may open;
            // with 2 cards turned it is asked about card 3. The card itself is revealed later by
            // one of the turning methods.
            if (UIGame17Root.Instance().getCurTimeAndWitchCanOpenCard(_iCurHaveBeenTurnedCard + 1, pArgElementPosition))
            {
                // The count rises at once and every light stops while the reveal is pending;
                // openCard and turnCard called with -1 also increment, so a click followed by such
                // a call counts two cards.
                _iCurHaveBeenTurnedCard++;
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                for (int i = 0; i < m_LightAni.Length; i++)
                {
                    _elementClose(i);
                }
            }
        }
        private void _backSinig(int pArgElementPosition)
        {
            // Same checks and effect as _elementAction; no listener in this class calls it.
            if(m_JackpotImgs == null || pArgElementPosition < 0 || pArgElementPosition >= m_JackpotImgs.Length || _bCurIsWinAndCanNotClick || _positionWithOpen[pArgElementPosition] != 0)
                return;
            if (UIGame17Root.Instance().getCurTimeAndWitchCanOpenCard(_iCurHaveBeenTurnedCard + 1, pArgElementPosition))
            {
                _iCurHaveBeenTurnedCard++;
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                for (int i = 0; i < m_LightAni.Length; i++)
                {
                    _elementClose(i);
                }
            }
        }
        /// <summary>
        /// 回调
        /// </summary>
        private void _actortBackFunction()
        {
        }
        /// <summary>
        /// 结果之后的正常效果
        /// </summary>
        internal void normalEffect()
        {
            // Same steps as resultShow: reset effects, flag cards holding the winning value, show
            // them after the delay.
            _ZeroAllIndata();
            _positionWithSelectShow = new bool[12];
            for (int i = 0; _positionWithOpen !=null && i < _positionWithOpen.Length; i++)
            {
                if (_positionWithOpen[i] == _iWillWinDragon)
                    _positionWithSelectShow[i] = true;
            }
            _curShowSelectCor = StartCoroutine(_normalEffect());
        }
        /// <summary>
        ///结果之后的正常效果
        /// </summary>
        /// <returns></returns>
        private IEnumerator _normalEffect()
        {
            // Waits _WAITE_CARD_TURN_TIME_ in scaled time, then shows the flagged effects;
            // stopping the coroutine first leaves them hidden.
            yield return new WaitForSeconds(_WAITE_CARD_TURN_TIME_);
            _setJackpotSelectShow();
        }
        /// <summary>
        /// 等待后显示select效果
        /// </summary>
        private IEnumerator _selectEffect()
        {
            // Same delayed display as _normalEffect.
            yield return new WaitForSeconds(_WAITE_CARD_TURN_TIME_);
            _setJackpotSelectShow();
        }
        /// <summary>
        /// 隐藏选择效果
        /// </summary>
        private void _hiddenSelectShow()
        {
            // Hides all select effects without clearing their flags.
            if (m_SelectPS != null)
            {
                for (int i = 0; i < m_SelectPS.Length; i++)
                {
                    m_SelectPS[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 隐藏选择效果
        /// </summary>
        private void _hideSelectShow()
        {
            // Same as _hiddenSelectShow.
            if (m_SelectPS != null)
            {
                for (int i = 0; i < m_SelectPS.Length; i++)
                {
                    m_SelectPS[i].gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 外面翻牌效果
        /// </summary>
        /// <param name="pArgValue">翻牌的值</param>
        /// <param name="pArgHaveTurShouldShow">已经翻开的牌数</param>
        /// <param name="pArgElementPosition">翻开牌的位置</param>
        internal void actorShowCard(int pArgElementPosition, int pArgHaveTurShouldShow, int pArgValue)
        {
            #region CHECK_CONDITION
            // Same steps as winOpenCard: clear the win state, play the turn sound, flush pending
            // effects, turn the card, then flag matches and reset lights.
            if (m_JackpotImgs == null || m_JackpotBtn == null)
                return;
            if (pArgElementPosition < 0 || pArgElementPosition >= m_JackpotBtn.Length)
                return;
            #endregion
            #region TRUN_OFF_WIN_ROOT
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            #endregion
            // Clears the click block set by setWinDragon or showWinDragon.
            _bCurIsWinAndCanNotClick = false;
            #region UI_EFFECT
            RenteZo<SoundManager>.GetInstance().Play_BGM(
                        RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_GAMBLE_TURN));
            RenteZo<SoundManager>.GetInstance().Play_SE(
              RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_GAMBLE_TURN));
            // Flushes flagged effects before the new card changes them.
            _normalCor();
            #endregion
            m_JackpotImgs[pArgElementPosition].sprite = m_JackpotSpts[pArgValue];
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("StartTurn", true);
            // Nothing more happens when the position already shows this value.
            if (_positionWithOpen[pArgElementPosition] != pArgValue)
            {
                _positionWithOpen[pArgElementPosition] = pArgValue;
                #region SEARCH_SAME_SHOW
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; i++)
                {
                    if (i != pArgElementPosition && _positionWithOpen[i] == pArgValue)
                    {
                        _positionWithSelectShow[pArgElementPosition] = true;
                        _positionWithSelectShow[i] = true;
                    }
                    // Lights follow the open map: off for open cards, on for face-down ones.
                    if (_positionWithOpen[i] != 0)
                        _elementClose(i);
                    else
                        _elementPlay(i);
                }
                #endregion
                // Newly flagged matches appear after _WAITE_CARD_TURN_TIME_.
                _curShowSelectCor = StartCoroutine(_normalEffect());
            }
        }
        /// <summary>
        /// 元素播放动画
        /// </summary>
        private void _elementPlayLight(int i)
        {
            // Same as _elementPlay.
            m_LightAni[i].Play();
            if (!m_LightAni[i].gameObject.activeSelf)
                m_LightAni[i].gameObject.SetActive(true);
            if (i == 0)
                Debug.Log("---play light " + i + gameObject.name);
        }
        /// <summary>
        /// 注册点击监听
        /// </summary>
        internal void initListener()
        {
            // Same registration as MyStart; each call adds another listener per button.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; i++)
                {
                    int tempIndex = i;
                    m_JackpotBtn[i].onClick.AddListener(() =>
                    {
                        _elementAction(tempIndex);
                    });
                }
            }

            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            _iCurHaveBeenTurnedCard = 0;
        }
        /// <summary>
        /// 设置将要赢得的jackpot
        /// </summary>
        /// <param name="pArgDragon">赢得的jackpot</param>
        internal void showWinDragon(int pArgDragon)
        {
            // Same as setWinDragon: ignores negatives, blocks clicks, sets title and icon when in
            // range and stores the winner.
            if (pArgDragon < 0)
                return;
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            _bCurIsWinAndCanNotClick = true;
            if (m_WinTitleTextImg != null && m_WinTitleTextSpt != null && pArgDragon < m_WinTitleTextSpt.Length)
                m_WinTitleTextImg.sprite = m_WinTitleTextSpt[pArgDragon];
            if (m_WinLeftIconImg != null && m_JackpotSpts != null && pArgDragon < m_JackpotSpts.Length)
                m_WinLeftIconImg.sprite = m_JackpotSpts[pArgDragon];
            _iWillWinDragon = pArgDragon;
        }
        /// <summary>
        /// 隐藏Jackpot
        /// </summary>
        internal void jackpotColse()
        {
            // Same as resultColse: open values are kept while all cards are shown face down.
            _ZeroAllIndata();
            #region TRUN_OFF_WIN_ROOT
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            #endregion
            if (m_JackpotBtn != null)
            {
                for (int j = 0; j < m_JackpotBtn.Length; j++)
                {
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("BackDefalut", true);
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("StartTurn", false);
                    _elementPlay(j);
                }
            }
        }
        /// <summary>
        /// 归零所有有关的数据
        /// </summary>
        internal void _clearAllData()
        {
            // Same steps as _ZeroAllIndata, with effects hidden through _hideSelectShow.
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }
            for (int i = 0; i < m_LightAni.Length; i++)
            {
                _elementClose(i);
            }
            _hideSelectShow();
        }
        /// <summary>
        /// 关闭元素的效果
        /// </summary>
        private void _elementStop(int i)
        {
            // Same as _elementClose.
            m_LightAni[i].Stop();
            if (m_LightAni[i].gameObject.activeSelf)
                m_LightAni[i].gameObject.SetActive(false);
            if (i == 0)
                Debug.Log("---stop light " + i + gameObject.name);
        }
        /// <summary>
        /// 移除所有点击监听
        /// </summary>
        private void _removeAllListeners()
        {
            // Clears every listener on each button, not only those added by this class.
            if (m_JackpotBtn != null)
            {
                for (int i = 0; i < m_JackpotBtn.Length; i++)
                {
                    m_JackpotBtn[i].onClick.RemoveAllListeners();
                }
            }
        }
        /// <summary>
        /// [外部翻牌效果]翻开一张牌
        /// </summary>
        /// <param name="pArgValue">牌的值</param>
        /// <param name="pArgHaveTurShouldShow">已经翻开的牌数</param>
        /// <param name="pArgElementPosition">翻开牌的位置</param>
        internal void turnCard(int pArgElementPosition, int pArgHaveTurShouldShow, int pArgValue)
        {
            // Same as openCard, except the count is updated before the value is recorded; the
            // result is the same.
            if (m_JackpotImgs == null || m_JackpotBtn == null)
                return;
            if (pArgElementPosition < 0 || pArgElementPosition >= m_JackpotBtn.Length)
                return;
            if (m_WinRoot != null)
                m_WinRoot.SetActive(false);
            // A value with no sprite throws here before any state changes.
            m_JackpotImgs[pArgElementPosition].sprite = m_JackpotSpts[pArgValue];
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("BackDefalut", false);
            m_JackpotBtn[pArgElementPosition].GetComponent<Animator>().SetBool("StartTurn", true);
            _elementClose(pArgElementPosition);
            if (_positionWithOpen[pArgElementPosition] != pArgValue)
            {
                // -1 increments the count, any other value replaces it, then it is clamped to
                // 0..12.
                _iCurHaveBeenTurnedCard = pArgHaveTurShouldShow == -1 ? ++_iCurHaveBeenTurnedCard : pArgHaveTurShouldShow;
                _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard, 0, 12);
                _positionWithOpen[pArgElementPosition] = pArgValue;
                // Matching open positions and the new card start their select effects at once.
                for (int i = 0; i < _positionWithOpen.Length && m_SelectPS != null; i++)
                {
                    if (i != pArgElementPosition && _positionWithOpen[i] == pArgValue)
                    {
                        if (!m_SelectPS[i].gameObject.activeSelf)
                        {
                            m_SelectPS[i].gameObject.SetActive(true);
                            m_SelectPS[i].Play();
                        }
                        if (!m_SelectPS[pArgElementPosition].gameObject.activeSelf)
                        {
                            m_SelectPS[pArgElementPosition].gameObject.SetActive(true);
                            m_SelectPS[pArgElementPosition].Play();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据翻开状态刷新牌的动画
        /// </summary>
        internal void refreshCardAnimator()
        {
            // Same as refreshCardStatus: Animator bools follow _positionWithOpen.
            if (m_JackpotBtn != null)
            {
                for (int j = 0; j < m_JackpotBtn.Length; j++)
                {
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("BackDefalut", _positionWithOpen[j] == 0);
                    m_JackpotBtn[j].GetComponent<Animator>().SetBool("StartTurn", _positionWithOpen[j] != 0);
                }
            }
        }
        #endregion
        #endregion
    }
}
