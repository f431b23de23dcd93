/*
 * Runs a pick-a-card jackpot board drawn twice, under the H and the V item roots, with every
 * visual change applied to both sets at the same index. Init or MyStart must run first to size the
 * board and wire clicks. A click only sends a request through UIGame17NewRoot. The card opens when
 * TurnCard or PlayTurnCard (animated) or ShowCard or OpenCard (instant) gets the result, which is
 * recorded in _positionWithOpen. Particle effects light once two cards share a symbol. The win
 * title methods pick the winning symbol and lock clicks, and the reset methods clear the round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game17New
{
    using SoundEffect = FiveDragonNewSoundId;
    /// <summary>
    /// JackPot
    /// </summary>
    internal sealed class UIGame17NewJackpot : MonoBehaviour
    {
        /// <summary>
        /// 翻牌图片资源
        /// </summary>
        [Header("Res")]
        [SerializeField]
        private Sprite[] m_JackpotSpts;
        /// <summary>
        /// 标题资源
        /// </summary>
        [SerializeField]
        private Sprite[] m_WinTitleTextSpt;
        /// <summary>
        /// RootH
        /// </summary>
        [Header("Item")]
        [SerializeField]
        private GameObject[] m_ItemRootH;
        /// <summary>
        /// 图片
        /// </summary>
        private Image[] m_JackpotImgsH;
        /// <summary>
        /// 按钮
        /// </summary>
        private Button[] m_JackpotBtnH;
        /// <summary>
        /// 选择后特效根节点
        /// </summary>
        private ParticleSystem[] m_SelectPSH;
        /// <summary>
        /// 翻转动画
        /// </summary>
        private UISpriteAnimation[] m_TurnAniH;
        /// <summary>
        /// RootV
        /// </summary>
        [SerializeField]
        private GameObject[] m_ItemRootV;
        /// <summary>
        /// 图片
        /// </summary>
        private Image[] m_JackpotImgsV;
        /// <summary>
        /// 按钮
        /// </summary>
        private Button[] m_JackpotBtnV;
        /// <summary>
        /// 选择后特效根节点
        /// </summary>
        private ParticleSystem[] m_SelectPSV;
        /// <summary>
        /// 翻转动画
        /// </summary>
        private UISpriteAnimation[] m_TurnAniV;

        /// <summary>
        /// 获胜node
        /// </summary>
        [Header("win")]
        [SerializeField]
        private GameObject m_WinRootH;
        /// <summary>
        /// Set from m_WinTitleTextSpt[index], while the left icon beside it takes m_JackpotSpts at
        /// that same index, so both sprite arrays are indexed by symbol.
        /// </summary>
        [SerializeField]
        private Image m_WinTitleTextImgH;
        [SerializeField]
        private Image m_WinLeftIconImgH;
        /// <summary>
        /// 获胜node
        /// </summary>
        [SerializeField]
        private GameObject m_WinRootV;
        [SerializeField]
        private Image m_WinTitleTextImgV;
        [SerializeField]
        private Image m_WinLeftIconImgV;

        /// <summary>
        /// 改成动态數量
        /// </summary>
        private int _totalChoice = 0;

        /// <summary>
        /// 位置对应的牌
        /// </summary>
        private int[] _positionWithOpen = new int[12];

        /// <summary>
        /// Winning symbol index, or -1 for none; ShowWinEffects and PlayWinEffects do nothing while
        /// it is -1.
        /// </summary>
        private int _iWillWinDragon = -1;
        private int[] _curJackpotValue;

        /// <summary>
        /// Cards opened this round, clamped to 0-12. OnCardClick sends it plus one as the ordinal
        /// of the next flip, so after three flips the request carries 4.
        /// </summary>
        private int _iCurHaveBeenTurnedCard = 0;

        private float _WAITE_CARD_TURN_TIME_ = 1f;
        private string _TURN_ANIMATION_NAME_ = "DragonsTurnCard";

        private Coroutine _curShowWinCor;
        /// <summary>
        /// Handle of the latest TurnCardRoutine; each new flip overwrites it, so the stop methods
        /// can only interrupt the most recent reveal.
        /// </summary>
        private Coroutine _curShowSelectCor;

        /// <summary>
        /// Blocks OnCardClick once a win title is chosen; the next TurnCard or PlayTurnCard and
        /// every reset method clear it.
        /// </summary>
        private bool _bCurIsWinAndCanNotClick = false;

        /// <summary>
        /// 点击触发的时候 等翻牌动画表演完了再点击
        /// </summary>
        private bool _bIsClickAndWait = false;

        /// <summary>
        /// 显示赢的标题
        /// </summary>
        /// <param name="index"></param>
        internal void SetWinTitle(int index)
        {
            // The bound is checked only against m_WinTitleTextSpt, so m_JackpotSpts must hold at
            // least as many sprites for the icon lines below.
            if (index < 0 || index >= m_WinTitleTextSpt.Length)
            {
                return;
            }

            _bCurIsWinAndCanNotClick = true;
            m_WinTitleTextImgH.sprite = m_WinTitleTextSpt[index];
            m_WinTitleTextImgV.sprite = m_WinTitleTextSpt[index];
            m_WinLeftIconImgH.sprite = m_JackpotSpts[index];
            m_WinLeftIconImgV.sprite = m_JackpotSpts[index];
            // Matched later against stored values of index plus one.
            _iWillWinDragon = index;
        }

        /// <summary>
        /// Same steps as SetWinTitle.
        /// </summary>
        internal void ShowWinTitle(int index)
        {
            if (index < 0 || index >= m_WinTitleTextSpt.Length)
            {
                return;
            }

            _bCurIsWinAndCanNotClick = true;
            m_WinTitleTextImgH.sprite = m_WinTitleTextSpt[index];
            m_WinTitleTextImgV.sprite = m_WinTitleTextSpt[index];
            m_WinLeftIconImgH.sprite = m_JackpotSpts[index];
            m_WinLeftIconImgV.sprite = m_JackpotSpts[index];
            _iWillWinDragon = index;
        }

        private void Update()
        {
        }

        /// <summary>
        /// 自己点击触发
        /// </summary>
        /// <param name="position"></param>
        private void OnCardClick(int position)
        {
            if (_bIsClickAndWait)
            {
                return;
            }

            // Open cards store their symbol index plus one, so a nonzero value means the card is
            // already open and 0 means "face down".
            if (_bCurIsWinAndCanNotClick || _positionWithOpen[position] != 0)
            {
                return;
            }

            // The wait flag is set only when the send is accepted. TurnCard or PlayTurnCard clears
            // it when the result arrives, so further clicks in between are ignored.
            if (UIGame17NewRoot.Instance.SendTurnOverDragon(_iCurHaveBeenTurnedCard + 1, position))
            {
                _bIsClickAndWait = true;
            }
        }

        private void OnDestroy()
        {
        }

        /// <summary>
        /// 秒显示赢
        /// </summary>
        internal void ShowWinEffects()
        {
            // Lights every open card holding the winning index plus one; with _iWillWinDragon 2,
            // cards storing 3 are lit.
            for (int i = 0; i < _totalChoice; i++)
            {
                if (_iWillWinDragon >= 0 && _positionWithOpen[i] == _iWillWinDragon + 1)
                {
                    PlayWinEffect(i, _iWillWinDragon);
                }
            }
        }

        private IEnumerator TurnCardRoutine(int position, int result)
        {
            // The face is hidden and given its new sprite before the turn animation plays, so the
            // result only appears after the 0.8 second wait.
            m_JackpotImgsH[position].gameObject.SetActive(false);
            m_JackpotImgsH[position].sprite = m_JackpotSpts[result];

            m_JackpotImgsV[position].gameObject.SetActive(false);
            m_JackpotImgsV[position].sprite = m_JackpotSpts[result];

            //播放
            m_TurnAniH[position].Play();
            m_TurnAniV[position].Play();

            yield return new WaitForSeconds(0.8f);

            //播放图片
            m_JackpotImgsH[position].gameObject.SetActive(true);

            //播放图片
            m_JackpotImgsV[position].gameObject.SetActive(true);
            // Runs after the reveal so matching effects appear together with the face.
            ShowMatchedEffects(result);
        }

        /// <summary>
        /// 切池子的时候初始话
        /// </summary>
        internal void ResetPool()
        {
            // Clears round data, flags and coroutine handles but leaves card images and win roots
            // as they are, unlike HideAllCards and ResetCards.
            StopAnimations();

            _bCurIsWinAndCanNotClick = false;
            // Sized by _totalChoice, which stays 0 until Init or MyStart has run.
            _positionWithOpen = new int[_totalChoice];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;

            _curShowWinCor = null;
            _curShowSelectCor = null;
        }

        internal void HideSelectParticles()
        {
            // Counts by the H particles and indexes the V array with the same i, so both sets must
            // be the same length.
            for (int i = 0; i < m_SelectPSH.Length; i++)
            {
                m_SelectPSH[i].gameObject.SetActive(false);
                m_SelectPSV[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 控制翻牌动画+def播放动画
        /// </summary>
        /// <param name="position"></param>
        /// <param name="turnIndex"></param>
        /// <param name="result"></param>
        internal void TurnCard(int position, int turnIndex, int result)
        {
            if (position < 0 || position >= _totalChoice)
            {
                return;
            }

            // A result already recorded at this position only re-shows the face images and
            // returns. The counter, sound and wait flag stay unchanged.
            if (_positionWithOpen[position] == result + 1)
            {
                m_JackpotImgsH[position].gameObject.SetActive(true);
                m_JackpotImgsV[position].gameObject.SetActive(true);
                return;
            }

            //播放发牌音效
            _positionWithOpen[position] = result + 1;
            // The result is recorded and the click locks are cleared before the animation starts.
            // Other face-down cards therefore accept clicks while this one is still turning, and
            // this card rejects them because its slot is now nonzero.
            _bCurIsWinAndCanNotClick = false;
            // Stopping the sound first makes it restart when flips arrive close together.
            RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum(SoundEffect.FIVEDRAGON_GAMBLE_TURN);
            RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum(SoundEffect.FIVEDRAGON_GAMBLE_TURN);
            _bIsClickAndWait = false;
            // With the clamp the counter never passes 12, so the ordinal OnCardClick sends is at
            // most 13.
            _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard + 1, 0, 12);
            _curShowSelectCor = StartCoroutine(TurnCardRoutine(position, result));
        }

        internal void ShowWinRoot()
        {
            m_WinRootH.SetActive(true);
            m_WinRootV.SetActive(true);
        }

        internal void StopAllAnimations()
        {
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }

            // The handle is stopped but not cleared here; ResetPool and ResetState clear it.
            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }

            HideSelectEffects();
        }

        private void ShowMatchedEffects(int result)
        {
            // Collects every open position holding this result, and effects start only at two or
            // more. The second card showing a symbol lights itself and the first. A third lights
            // all three, and PlayWinEffect skips those already playing.
            List<int> temp = new List<int>();
            for (int i = 0; i < _totalChoice; i++)
            {
                if (_positionWithOpen[i] == result + 1)
                {
                    temp.Add(i);
                }
            }
            if (temp.Count > 1)
            {
                temp.ForEach(new Action<int>(delegate (int obj)
                {
                    PlayWinEffect(obj, result);
                }));
            }
        }

        /// <summary>
        /// 开局所有开牌隐藏
        /// </summary>
        internal void HideAllCards()
        {
            // Stops routines, hides both win roots, returns every card to its stopped turn
            // animation with face image and particles hidden, and clears counters, flags and open
            // states; _curJackpotValue is kept.
            StopAnimations();

            m_WinRootH.SetActive(false);
            m_WinRootV.SetActive(false);

            for (int i = 0; i < _totalChoice; i++)
            {
                // The turn animation object is made active and stopped, while the face image below
                // is hidden.
                m_TurnAniH[i].gameObject.SetActive(true);
                m_TurnAniH[i].Stop();
                m_SelectPSH[i].gameObject.SetActive(false);
                m_JackpotImgsH[i].gameObject.SetActive(false);

                m_TurnAniV[i].gameObject.SetActive(true);
                m_TurnAniV[i].Stop();
                m_SelectPSV[i].gameObject.SetActive(false);
                m_JackpotImgsV[i].gameObject.SetActive(false);
            }

            _iWillWinDragon = -1;
            _iCurHaveBeenTurnedCard = 0;

            _bIsClickAndWait = false;
            _bCurIsWinAndCanNotClick = false;

            _positionWithOpen = new int[_totalChoice];
        }

        /// <summary>
        /// 切池子的时候初始话
        /// </summary>
        internal void ResetState()
        {
            StopAnimations();

            _bCurIsWinAndCanNotClick = false;
            _positionWithOpen = new int[_totalChoice];
            _curJackpotValue = null;
            _iCurHaveBeenTurnedCard = 0;
            _iWillWinDragon = -1;

            _curShowWinCor = null;
            _curShowSelectCor = null;
        }

        internal void SetJackpotValues(int[] values)
        {
            _curJackpotValue = values;
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// 开局所有开牌隐藏
        /// </summary>
        internal void ResetCards()
        {
            // Same steps as HideAllCards.
            StopAnimations();

            m_WinRootH.SetActive(false);
            m_WinRootV.SetActive(false);

            for (int i = 0; i < _totalChoice; i++)
            {
                m_TurnAniH[i].gameObject.SetActive(true);
                m_TurnAniH[i].Stop();
                m_SelectPSH[i].gameObject.SetActive(false);
                m_JackpotImgsH[i].gameObject.SetActive(false);

                m_TurnAniV[i].gameObject.SetActive(true);
                m_TurnAniV[i].Stop();
                m_SelectPSV[i].gameObject.SetActive(false);
                m_JackpotImgsV[i].gameObject.SetActive(false);
            }

            _iWillWinDragon = -1;
            _iCurHaveBeenTurnedCard = 0;

            _bIsClickAndWait = false;
            _bCurIsWinAndCanNotClick = false;

            _positionWithOpen = new int[_totalChoice];
        }

        internal void StopAnimations()
        {
            if (_curShowWinCor != null)
            {
                StopCoroutine(_curShowWinCor);
                _curShowWinCor = null;
            }

            if (_curShowSelectCor != null)
            {
                StopCoroutine(_curShowSelectCor);
            }

            HideSelectEffects();
        }

        /// <summary>
        /// 飘赢
        /// </summary>
        /// <param name="position"></param>
        /// <param name="index"></param>
        private void PlayWinEffect(int position, int index)
        {
            // Only the H particle is checked. An effect already active and playing is left alone,
            // so repeated matches do not restart it.
            if (m_SelectPSH[position].gameObject.activeSelf && m_SelectPSH[position].isPlaying)
            {
                return;
            }

            // Game17NewDefine.JackpotColors must have an entry for every symbol index passed in.
            Color temcolor = Game17NewDefine.JackpotColors[index];
            ParticleSystem.MainModule mH = m_SelectPSH[position].main;
            mH.startColor = temcolor;
            // playOnAwake makes the particle start again whenever its object is reactivated.
            mH.playOnAwake = true;

            //设置颜色
            ParticleSystem.MainModule mV = m_SelectPSV[position].main;
            mV.startColor = temcolor;
            mV.playOnAwake = true;

            //显示特效
            m_SelectPSH[position].gameObject.SetActive(true);
            m_SelectPSH[position].Play();

            m_SelectPSV[position].gameObject.SetActive(true);
            m_SelectPSV[position].Play();
        }

        /// <summary>
        /// 翻到牌位置对应的结果
        /// </summary>
        /// <param name="position"></param>
        /// <param name="turnIndex"></param>
        /// <param name="result"></param>
        internal void ShowCard(int position, int turnIndex, int result)
        {
            // Instant open with no animation, sound or flag change. It does not compare with a
            // result already recorded, so calling it again for the same card raises the count
            // again.
            if (position < 0 || position >= _totalChoice)
            {
                return;
            }

            m_JackpotImgsH[position].gameObject.SetActive(true);
            m_JackpotImgsH[position].sprite = m_JackpotSpts[result];

            m_JackpotImgsV[position].gameObject.SetActive(true);
            m_JackpotImgsV[position].sprite = m_JackpotSpts[result];

            _positionWithOpen[position] = result + 1;
            _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard + 1, 0, 12);
            ShowMatchedEffects(result);
        }

        internal void SetJackpotValue(int[] values)
        {
            _curJackpotValue = values;
        }

        internal void Init()
        {
            // The card count comes from the H roots only. The V loop indexes m_ItemRootV over the
            // same range, so both lists need equal length and children named image_mask,
            // image_show and select_particle.
            _totalChoice = m_ItemRootH.Length;

            m_JackpotBtnH = new Button[_totalChoice];
            m_TurnAniH = new UISpriteAnimation[_totalChoice];
            m_JackpotImgsH = new Image[_totalChoice];
            m_SelectPSH = new ParticleSystem[_totalChoice];

            for (int i = 0; i < _totalChoice; i++)
            {
                // Copied per iteration so each listener captures its own index; a for-loop
                // variable is shared across iterations in C#.
                int cardIndex = i;
                Transform itemTrans = m_ItemRootH[i].transform;

                m_JackpotBtnH[i] = m_ItemRootH[i].GetComponent<Button>();
                // Each setup call adds a listener, so running Init or MyStart more than once makes
                // a single click call OnCardClick repeatedly.
                m_JackpotBtnH[i].onClick.AddListener(delegate ()
                {
                    OnCardClick(cardIndex);
                });

                m_TurnAniH[i] = itemTrans.Find("image_mask").GetComponent<UISpriteAnimation>();
                m_JackpotImgsH[i] = itemTrans.Find("image_show").GetComponent<Image>();
                m_SelectPSH[i] = itemTrans.Find("select_particle").GetComponent<ParticleSystem>();
            }

            m_JackpotBtnV = new Button[_totalChoice];
            m_TurnAniV = new UISpriteAnimation[_totalChoice];
            m_JackpotImgsV = new Image[_totalChoice];
            m_SelectPSV = new ParticleSystem[_totalChoice];

            for (int i = 0; i < _totalChoice; i++)
            {
                int cardIndex = i;
                Transform itemTrans = m_ItemRootV[i].transform;

                m_JackpotBtnV[i] = m_ItemRootV[i].GetComponent<Button>();
                m_JackpotBtnV[i].onClick.AddListener(delegate ()
                {
                    OnCardClick(cardIndex);
                });

                m_TurnAniV[i] = itemTrans.Find("image_mask").GetComponent<UISpriteAnimation>();
                m_JackpotImgsV[i] = itemTrans.Find("image_show").GetComponent<Image>();
                m_SelectPSV[i] = itemTrans.Find("select_particle").GetComponent<ParticleSystem>();
            }

            m_WinRootH.SetActive(false);
            m_WinRootV.SetActive(false);

            _iCurHaveBeenTurnedCard = 0;
        }

        internal void MyStart()
        {
            // Same setup as Init, including adding a new listener to each button.
            _totalChoice = m_ItemRootH.Length;

            m_JackpotBtnH = new Button[_totalChoice];
            m_TurnAniH = new UISpriteAnimation[_totalChoice];
            m_JackpotImgsH = new Image[_totalChoice];
            m_SelectPSH = new ParticleSystem[_totalChoice];

            for (int i = 0; i < _totalChoice; i++)
            {
                int index = i;

                m_JackpotBtnH[i] = m_ItemRootH[i].GetComponent<Button>();
                m_JackpotBtnH[i].onClick.AddListener(delegate ()
                {
                    OnCardClick(index);
                });

                m_TurnAniH[i] = m_ItemRootH[i].transform.Find("image_mask").GetComponent<UISpriteAnimation>();
                m_JackpotImgsH[i] = m_ItemRootH[i].transform.Find("image_show").GetComponent<Image>();
                m_SelectPSH[i] = m_ItemRootH[i].transform.Find("select_particle").GetComponent<ParticleSystem>();
            }

            m_JackpotBtnV = new Button[_totalChoice];
            m_TurnAniV = new UISpriteAnimation[_totalChoice];
            m_JackpotImgsV = new Image[_totalChoice];
            m_SelectPSV = new ParticleSystem[_totalChoice];

            for (int i = 0; i < _totalChoice; i++)
            {
                int index = i;

                m_JackpotBtnV[i] = m_ItemRootV[i].GetComponent<Button>();
                m_JackpotBtnV[i].onClick.AddListener(delegate ()
                {
                    OnCardClick(index);
                });

                m_TurnAniV[i] = m_ItemRootV[i].transform.Find("image_mask").GetComponent<UISpriteAnimation>();
                m_JackpotImgsV[i] = m_ItemRootV[i].transform.Find("image_show").GetComponent<Image>();
                m_SelectPSV[i] = m_ItemRootV[i].transform.Find("select_particle").GetComponent<ParticleSystem>();
            }


            m_WinRootH.SetActive(false);
            m_WinRootV.SetActive(false);

            _iCurHaveBeenTurnedCard = 0;
        }

        internal void ShowWinPanel()
        {
            m_WinRootH.SetActive(true);
            m_WinRootV.SetActive(true);
        }

        /// <summary>
        /// 控制翻牌动画+def播放动画
        /// </summary>
        /// <param name="position"></param>
        /// <param name="turnIndex"></param>
        /// <param name="result"></param>
        internal void PlayTurnCard(int position, int turnIndex, int result)
        {
            // Same steps and checks as TurnCard.
            if (position < 0 || position >= _totalChoice)
            {
                return;
            }

            if (_positionWithOpen[position] == result + 1)
            {
                m_JackpotImgsH[position].gameObject.SetActive(true);
                m_JackpotImgsV[position].gameObject.SetActive(true);
                return;
            }

            //播放发牌音效
            _positionWithOpen[position] = result + 1;
            _bCurIsWinAndCanNotClick = false;
            RenteZo<SoundManager>.GetInstance().Stop_SE_By_Enum(SoundEffect.FIVEDRAGON_GAMBLE_TURN);
            RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum(SoundEffect.FIVEDRAGON_GAMBLE_TURN);
            _bIsClickAndWait = false;
            _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard + 1, 0, 12);
            _curShowSelectCor = StartCoroutine(TurnCardRoutine(position, result));
        }


        internal void PlayWinEffects()
        {
            // Same loop as ShowWinEffects.
            for (int i = 0; i < _totalChoice; i++)
            {
                if (_iWillWinDragon >= 0 && _positionWithOpen[i] == _iWillWinDragon + 1)
                {
                    PlayWinEffect(i, _iWillWinDragon);
                }
            }
        }

        /// <summary>
        /// 翻到牌位置对应的结果
        /// </summary>
        internal void OpenCard(int position, int turnIndex, int result)
        {
            // Same as ShowCard.
            if (position < 0 || position >= _totalChoice)
            {
                return;
            }

            m_JackpotImgsH[position].gameObject.SetActive(true);
            m_JackpotImgsH[position].sprite = m_JackpotSpts[result];

            m_JackpotImgsV[position].gameObject.SetActive(true);
            m_JackpotImgsV[position].sprite = m_JackpotSpts[result];

            _positionWithOpen[position] = result + 1;
            _iCurHaveBeenTurnedCard = Mathf.Clamp(_iCurHaveBeenTurnedCard + 1, 0, 12);

            ShowMatchedEffects(result);
        }

        internal void HideSelectEffects()
        {
            // Reads m_SelectPSH.Length, so it needs the arrays built by Init or MyStart, and both
            // stop methods call it.
            for (int i = 0; i < m_SelectPSH.Length; i++)
            {
                m_SelectPSH[i].gameObject.SetActive(false);
                m_SelectPSV[i].gameObject.SetActive(false);
            }
        }
    }
}
