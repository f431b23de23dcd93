/*
 * Drives the in-game HUD for a level-based slot game and mirrors every change onto two layouts:
 * each horizontal widget has a vertical counterpart with the same name plus a V suffix. Public
 * setters write win, bet, period, room, level and free-game counts as text. Coroutines run timed
 * level fades, level light-ups, the free-spin trigger and the free-game payout, and put their
 * tweens into a shared list so ClearAll can kill them midway. Init must run first, because it
 * attaches the button listeners that raise the back and bet-change events; OnDestroy removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using Game18;
using GameState = Game20.enGameState;
namespace Game21
{
    internal class UIGame21ForUI : MonoBehaviour
    {
        /// <summary>
        /// Serializable so the inspector can fill in one level's background images and its root,
        /// sprite and light objects; the outer class keeps one list of these per layout, indexed by
        /// zero-based level.
        /// </summary>
        [Serializable]
        public class ImageShowForLevel
        {
            public List<Image> m_BgImg;
            public GameObject m_LevelRootGo;
            public GameObject m_LevelSpriteGo;
            public GameObject m_LevelLightGo;
            /// <summary>
            /// Snaps every background image to the first colour, then starts a colour tween to the
            /// second over Game21Helper.LevelFadeTime. It returns the tweens in the same order as
            /// m_BgImg so the caller can track and kill them.
            /// </summary>
            public Tweener[] SetlightTween(Color O, Color o)
            {
                var l_Result = new Tweener[m_BgImg.Count];
                for (int i = 0; i < m_BgImg.Count; i++)
                {
                    m_BgImg[i].color = O;
                    l_Result[i] = m_BgImg[i].DOColor(o, Game21Helper.LevelFadeTime);
                }
                return l_Result;
            }
            /// <summary>
            /// Puts the level into its resting shown state: root and sprite active, sprite at full
            /// scale, light unrotated and scaled to zero so it is invisible. RunLightAni_LevelX
            /// starts from this state, and ShowLevel applies it to the selected level.
            /// </summary>
            public void PlayStateInitForReConnected()
            {
                if (m_LevelRootGo != null) m_LevelRootGo.gameObject.SetActive(true);
                if (m_LevelSpriteGo != null)
                {
                    m_LevelSpriteGo.SetActive(true);
                    m_LevelSpriteGo.transform.localScale = Vector3.one;
                }
                if (m_LevelLightGo != null)
                {
                    m_LevelLightGo.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    m_LevelLightGo.transform.localScale = Vector3.zero;
                }
            }
            /// <summary>
            /// Sets the colour and deactivates the level root; each null root check only skips that
            /// step.
            /// </summary>
            public void SetlightAndHide(Color O)
            {
                m_BgImg.ForEach(o => o.color = O);
                if (m_LevelRootGo != null) m_LevelRootGo.gameObject.SetActive(false);
            }
            /// <summary>
            /// ShowLevel and ToLevel use this to hide every non-selected level: the background
            /// takes the given colour and the root object is switched off.
            /// </summary>
            public void SetHideLight(Color O)
            {
                m_BgImg.ForEach(o => o.color = O);
                if (m_LevelRootGo != null) m_LevelRootGo.gameObject.SetActive(false);
            }
            /// <summary>
            /// Same snap-then-fade as SetlightTween. RunLevelLight calls this overload with the
            /// show and hide colours in either order to fade one level out and another in.
            /// </summary>
            public Tweener[] Setlight(Color l, Color O)
            {
                var l_Result = new Tweener[m_BgImg.Count];
                for (var i = 0; i < m_BgImg.Count; i++)
                {
                    m_BgImg[i].color = l;
                    l_Result[i] = m_BgImg[i].DOColor(O, Game21Helper.LevelFadeTime);
                }
                return l_Result;
            }
            /// <summary>
            /// Only recolours the background; the root's active state is left as it is.
            /// </summary>
            public void SetColor(Color O)
            {
                m_BgImg.ForEach(o => o.color = O);
            }
            /// <summary>
            /// Applies the same reset of root, sprite scale and light rotation and scale as
            /// PlayStateInitForReConnected.
            /// </summary>
            public void PlayStateSetCom()
            {
                if (m_LevelRootGo != null) m_LevelRootGo.gameObject.SetActive(true);
                if (m_LevelSpriteGo != null)
                {
                    m_LevelSpriteGo.SetActive(true);
                    m_LevelSpriteGo.transform.localScale = Vector3.one;
                }
                if (m_LevelLightGo != null)
                {
                    m_LevelLightGo.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    m_LevelLightGo.transform.localScale = Vector3.zero;
                }
            }
            /// <summary>
            /// Recolours without a tween and leaves the root untouched. ToLevel calls this after
            /// ShowLevel has already activated the root.
            /// </summary>
            public void Setlight(Color O)
            {
                m_BgImg.ForEach(o => o.color = O);
            }
        }
        [Header("Resource"), SerializeField]
        private Color m_BGShowCol = Color.white;
        /// <summary>
        /// Transparent white; a hidden level keeps its images but with alpha 0.
        /// </summary>
        [SerializeField]
        private Color m_BGHideCol = new Color(1f, 1f, 1f, 0f);
        /// <summary>
        /// Horizontal layout per level, indexed level minus one. m_ImageForLevelV must have at
        /// least as many entries, because loops index both lists with the count of this one.
        /// </summary>
        [SerializeField]
        private List<ImageShowForLevel> m_ImageForLevel = new List<ImageShowForLevel>();
        [SerializeField]
        private List<ImageShowForLevel> m_ImageForLevelV = new List<ImageShowForLevel>();
        [Header("Horizontal")]
        [SerializeField]
        private UISpriteAnimation m_LevelEliminateAni;
        [SerializeField]
        private UISpriteAnimation m_FreeTriggerAni;
        [SerializeField]
        private GameObject[] m_RootForPlayerMode;
        [SerializeField]
        private GameObject[] m_RootForViewMode;
        [SerializeField]
        private GameObject m_RootForFreeTrigger;
        [SerializeField]
        private GameObject m_RootForFreeGame;
        [SerializeField]
        private GameObject m_RootForFreeGameWin;
        [SerializeField]
        private GameObject m_BetMenuRoot;
        [SerializeField]
        private GameObject m_BetMenuButtonPrefab;
        [SerializeField]
        private GameObject m_BetMenuButtonGo;
        [SerializeField]
        private Text m_PeriodeIdText;
        [SerializeField]
        private Text m_RoomIdText;
        [SerializeField]
        private Text m_WinText;
        [SerializeField]
        private Text m_LevelInfoText;
        [SerializeField]
        private Text m_BetText;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeTriggerText;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeMultiText;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeGameCurText;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeGameTotalText;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeGameWinText;
        [SerializeField]
        private Button m_BackBtn;
        [SerializeField]
        private Button m_MusicBtn;
        [SerializeField]
        private Button m_RuleBtn;
        [SerializeField]
        private Button m_BetMenuRootBtn;
        [SerializeField]
        private Button m_BetReduceBtn;
        [SerializeField]
        private Button m_BetRaiseBtn;
        [SerializeField]
        private RectTransform m_FreeTriggerMoveRt;
        [SerializeField]
        private RectTransform m_FreeTriggerGrayRt;
        [SerializeField]
        private RectTransform m_FreeWinScaleRootRt;
        [SerializeField]
        private RectTransform m_FreeMulitTextLightRt;
        /// <summary>
        /// Bet menu buttons created by InitBetMenu, at the same index as the cost they select.
        /// </summary>
        Button[] _BetMenuButtons = new Button[0];
        Button[] _BetMenuButtonsV = new Button[0];
        /// <summary>
        /// Raised by the back button. The bet events carry either a menu index (from SelectCost) or
        /// a step of -1 or +1 (from the side buttons).
        /// </summary>
        internal Action onBackEvent;
        internal Action<int> onBetChangeByMenuEvent, onBetChangeBySideBtnEvent;
        Tweener _winTextTw;
        /// <summary>
        /// Endlessly looping rotation of the free-multiplier light: slot 0 horizontal, slot 1
        /// vertical. Only ToLevel kills these; ClearAll does not.
        /// </summary>
        Tweener[] _freeMultiLightTw = new Tweener[2];
        /// <summary>
        /// Tweens started by the coroutines. ClearAll kills them all; each coroutine clears the
        /// list once its own wait has passed.
        /// </summary>
        List<Tweener> _aniTwLst = new List<Tweener>();
        /// <summary>
        /// Peak scale for the level light and sprite pop in RunLightAni_LevelX.
        /// </summary>
        Vector3 _lightMaxBig = new Vector3(1.2f, 1.2f, 1.2f);
        /// <summary>
        /// Anchored position and scale that the free-trigger marker moves to over _freeMoveTime
        /// seconds.
        /// </summary>
        Vector2 _freemoveEndPst = new Vector2(3f, 52f);
        Vector3 _freemoveEndScale = new Vector3(2.5f, 2.5f, 2.5f);
        float _freeMoveTime = 1f;
        float _freeWinTextJumpTime = 2f;
        [Space(10), Header("Vertical")]
        [SerializeField]
        private UISpriteAnimation m_LevelEliminateAniV;
        [SerializeField]
        private UISpriteAnimation m_FreeTriggerAniV;
        [SerializeField]
        private GameObject[] m_RootForPlayerModeV;
        [SerializeField]
        private GameObject[] m_RootForViewModeV;
        [SerializeField]
        private GameObject m_RootForFreeTriggerV;
        [SerializeField]
        private GameObject m_RootForFreeGameV;
        [SerializeField]
        private GameObject m_RootForFreeGameWinV;
        [SerializeField]
        private GameObject m_BetMenuRootV;
        [SerializeField]
        private GameObject m_BetMenuButtonPrefabV;
        [SerializeField]
        private GameObject m_BetMenuButtonGoV;
        [SerializeField]
        private Text m_PeriodeIdTextV;
        [SerializeField]
        private Text m_RoomIdTextV;
        [SerializeField]
        private Text m_WinTextV;
        [SerializeField]
        private Text m_LevelInfoTextV;
        [SerializeField]
        private Text m_BetTextV;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeTriggerTextV;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeMultiTextV;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeGameCurTextV;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeGameTotalTextV;
        [SerializeField]
        private UIGame18ImageNumberText m_FreeGameWinTextV;
        [SerializeField]
        private Button m_BackBtnV;
        [SerializeField]
        private Button m_MusicBtnV;
        [SerializeField]
        private Button m_RuleBtnV;
        [SerializeField]
        private Button m_BetMenuRootBtnV;
        [SerializeField]
        private Button m_BetReduceBtnV;
        [SerializeField]
        private Button m_BetRaiseBtnV;
        [SerializeField]
        private RectTransform m_FreeTriggerMoveRtV;
        [SerializeField]
        private RectTransform m_FreeTriggerGrayRtV;
        [SerializeField]
        private RectTransform m_FreeWinScaleRootRtV;
        [SerializeField]
        private RectTransform m_FreeMulitTextLightRtV;
        /// <summary>
        /// Removes the listeners that Init added. On the bet side buttons and the menu toggle it
        /// removes every listener, not only the ones Init added.
        /// </summary>
        private void OnDestroy()
        {
            m_BackBtn.onClick.RemoveListener(_backClick);
            m_BackBtnV.onClick.RemoveListener(_backClick);
            m_MusicBtn.onClick.RemoveListener(_soundClick);
            m_MusicBtnV.onClick.RemoveListener(_soundClick);
            m_RuleBtn.onClick.RemoveListener(_ruleClick);
            m_RuleBtnV.onClick.RemoveListener(_ruleClick);
            _BetMenuButtons = null;
            _BetMenuButtonsV = null;
            m_BetReduceBtn.onClick.RemoveAllListeners();
            m_BetReduceBtnV.onClick.RemoveAllListeners();
            m_BetRaiseBtn.onClick.RemoveAllListeners();
            m_BetRaiseBtnV.onClick.RemoveAllListeners();
            m_BetMenuRootBtn.onClick.RemoveAllListeners();
            m_BetMenuRootBtnV.onClick.RemoveAllListeners();
        }
        /// <summary>
        /// Kills every tracked coroutine tween and the win-text tween, then stops and hides the
        /// eliminate animation and the free-trigger and free-win overlays. Any coroutine still
        /// running keeps going; its later steps act on objects that are now hidden.
        /// </summary>
        internal void ClearAll()
        {
            _aniTwLst.ForEach(t => t.Kill()); _aniTwLst.Clear();
            if (_winTextTw != null) { _winTextTw.Kill(); _winTextTw = null; }
            m_LevelEliminateAni.Stop();
            m_LevelEliminateAniV.Stop();
            m_LevelEliminateAni.gameObject.SetActive(false);
            m_LevelEliminateAniV.gameObject.SetActive(false);
            m_RootForFreeTrigger.SetActive(false);
            m_RootForFreeTriggerV.SetActive(false);
            m_RootForFreeGameWin.SetActive(false);
            m_RootForFreeGameWinV.SetActive(false);
        }
        internal void ClearAllAni()
        {
            ClearAll();
        }
        /// <summary>
        /// Writes the same number into both free-multiplier displays.
        /// </summary>
        internal void SetFreeLightXTimes(int p_LightClick)
        {
            m_FreeMultiText.text = p_LightClick.ToString();
            m_FreeMultiTextV.text = p_LightClick.ToString();
        }
        internal void SetFreeMultiText(int p_LightClick)
        {
            SetFreeLightXTimes(p_LightClick);
        }
        private void _backClick()
        {
            if (onBackEvent != null) onBackEvent();
        }
        void _bg(ImageShowForLevel bG)
        {
            bG.SetHideLight(m_BGHideCol);
        }
        void _bg2(ImageShowForLevel bG)
        {
            bG.SetHideLight(m_BGHideCol);
        }
        /// <summary>
        /// The "WIN " prefix is four characters long; SetWinTextWithTween strips exactly four
        /// characters before parsing, so both must change together.
        /// </summary>
        internal void SetWinNum(long p_WinNumValue)
        {
            m_WinText.text = "WIN " + WelrovoUtils.CountByDot(p_WinNumValue);
            m_WinTextV.text = m_WinText.text;
        }
        internal void SetWinNumText(long p_WinNumValue)
        {
            SetWinNum(p_WinNumValue);
        }
        /// <summary>
        /// Setter for the win tween. It is called with each interpolated float, which
        /// Game21Helper.ToLong converts before display.
        /// </summary>
        private void _winValueUpdate(float j_Value)
        {
            SetWinNum(Game21Helper.ToLong(j_Value));
        }
        /// <summary>
        /// OnKill callback; dropping the reference lets SetWinTextWithTween and ClearAll skip a
        /// tween that has already ended.
        /// </summary>
        private void _winTweenKilled()
        {
            _winTextTw = null;
        }
        /// <summary>
        /// Shows progress as "current / max", for example 3 and 5 give "3 / 5", in both layouts.
        /// </summary>
        internal void ShowRule(int p_RuleAmt, int max)
        {
            var _level = string.Format("{0} / {1}", p_RuleAmt, max);
            m_LevelInfoText.text = _level;
            m_LevelInfoTextV.text = _level;
        }
        internal void ShowLevelInfo(int p_RuleAmt, int max)
        {
            ShowRule(p_RuleAmt, max);
        }
        /// <summary>
        /// Plays the button sound and records a player-operation statistic.
        /// </summary>
        private void _ruleClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BirdsPartySoundId.BIRDSPARTY_BUTTON_CLICL));
            StatisticsHelper.UpdateNoParameterCount(StatisticsHelper.Player_Operationg, GameDefine.GameEnum.BirdsParty.ToString());
        }
        /// <summary>
        /// Toggles the mute setting and keeps the button icon in step with the new state.
        /// </summary>
        private void _soundClick()
        {
            if (Game21Helper.IsMute())
            {
                Game21Helper.SetSoundOn(true);
                SetMusicBtnImage(true);
            }
            else
            {
                Game21Helper.SetSoundOn(false);
                SetMusicBtnImage(false);
            }
        }
        /// <summary>
        /// Child 1 of each music button is shown while sound is on. If a button has fewer than two
        /// children, GetChild throws; the exception is logged rather than left to escape the click
        /// handler, and when the horizontal button throws, the vertical one is not updated.
        /// </summary>
        private void SetMusicBtnImage(bool a)
        {
            try
            {
                m_MusicBtn.transform.GetChild(1).gameObject.SetActive(a);
                m_MusicBtnV.transform.GetChild(1).gameObject.SetActive(a);
            }
            catch (Exception ex)
            {
                Debug.LogError("change mute button image error ." + ex.Message);
            }
        }
        /// <summary>
        /// Reads only the horizontal menu's state and applies the opposite to both layouts, so the
        /// two stay in sync even when clicked from the vertical one.
        /// </summary>
        private void _menuClick()
        {
            var _active = m_BetMenuRoot.activeSelf;
            m_BetMenuRoot.SetActive(!_active);
            m_BetMenuRootV.SetActive(!_active);
        }
        /// <summary>
        /// Side buttons send a relative step: -1 for reduce and +1 for raise.
        /// </summary>
        private void _betChange(int p_Step)
        {
            if (onBetChangeBySideBtnEvent != null) onBetChangeBySideBtnEvent(p_Step);
        }
        private void _reduceBtnClick()
        {
            _betChange(-1);
        }
        private void _reduceBtnClick2()
        {
            _betChange(-1);
        }
        private void _raiseBtnClick()
        {
            _betChange(1);
        }
        private void _raiseBtnClick2()
        {
            _betChange(1);
        }
        /// <summary>
        /// The menu passes the array index of the chosen cost, not the cost value.
        /// </summary>
        private void SelectCost(int betIndex)
        {
            if (onBetChangeByMenuEvent != null) onBetChangeByMenuEvent(betIndex);
        }
        /// <summary>
        /// Attaches listeners with AddListener, so calling this twice without OnDestroy in between
        /// would fire each handler twice per click.
        /// </summary>
        internal void Init()
        {
            SetWinNum(0);
            SetMusicBtnImage(!Game21Helper.IsMute());
            m_LevelEliminateAni.gameObject.SetActive(false);
            m_LevelEliminateAniV.gameObject.SetActive(false);
            m_BackBtn.onClick.AddListener(_backClick);
            m_BackBtnV.onClick.AddListener(_backClick);
            m_MusicBtn.onClick.AddListener(_soundClick);
            m_MusicBtnV.onClick.AddListener(_soundClick);
            m_RuleBtn.onClick.AddListener(_ruleClick);
            m_RuleBtnV.onClick.AddListener(_ruleClick);
            m_BetReduceBtn.onClick.AddListener(_reduceBtnClick);
            m_BetReduceBtnV.onClick.AddListener(_reduceBtnClick2);
            m_BetRaiseBtn.onClick.AddListener(_raiseBtnClick);
            m_BetRaiseBtnV.onClick.AddListener(_raiseBtnClick2);
            m_BetMenuRootBtn.onClick.AddListener(_menuClick);
            m_BetMenuRootBtnV.onClick.AddListener(_menuClick);
        }
        internal void InitPanel()
        {
            Init();
        }
        /// <summary>
        /// Loops run over the horizontal arrays and index the vertical ones with the same i, so
        /// each V array must be at least as long. SetSpeedBtnActive also sets the reduce and raise
        /// buttons' interactable state; whichever runs last decides it.
        /// </summary>
        internal void SetPlayerOrView(bool isPlayer)
        {
            for (int i = 0; i < m_RootForPlayerMode.Length; i++)
            {
                m_RootForPlayerMode[i].SetActive(isPlayer);
                m_RootForPlayerModeV[i].SetActive(isPlayer);
            }
            for (int i = 0; i < m_RootForViewMode.Length; i++)
            {
                m_RootForViewMode[i].SetActive(!isPlayer);
                m_RootForViewModeV[i].SetActive(!isPlayer);
            }
            // Viewers lose the bet menu entry and the side bet buttons.
            m_BetMenuButtonGo.SetActive(isPlayer);
            m_BetMenuButtonGoV.SetActive(isPlayer);
            m_BetReduceBtn.interactable = isPlayer;
            m_BetReduceBtnV.interactable = isPlayer;
            m_BetRaiseBtn.interactable = isPlayer;
            m_BetRaiseBtnV.interactable = isPlayer;
        }
        internal void SetPlayerOrViewMode(bool isPlayer)
        {
            SetPlayerOrView(isPlayer);
        }
        /// <summary>
        /// Uses the float's default ToString, so whole costs display without decimals.
        /// </summary>
        internal void SetBet(float cost)
        {
            m_BetText.text = cost.ToString();
            m_BetTextV.text = m_BetText.text;
        }
        internal void SetBetText(float cost)
        {
            SetBet(cost);
        }
        /// <summary>
        /// Resets the whole level display for a state: hides every level, closes the free overlays,
        /// stops the multiplier-light loop, shows the chosen level and then applies the
        /// state-specific colours. p_CurSelectLevel is one-based.
        /// </summary>
        internal void ToLevel(GameState state, int p_CurSelectLevel)
        {
            m_ImageForLevel.ForEach(_bg);
            m_ImageForLevelV.ForEach(_bg2);
            m_RootForFreeTrigger.SetActive(false);
            m_RootForFreeTriggerV.SetActive(false);
            m_RootForFreeGame.SetActive(false);
            m_RootForFreeGameV.SetActive(false);
            // The rotation loops forever, so it must be killed here before a new one is started,
            // or two would run on the same transform.
            if (_freeMultiLightTw[0] != null)
            {
                _freeMultiLightTw[0].Kill();
                _freeMultiLightTw[0] = null;
            }
            if (_freeMultiLightTw[1] != null)
            {
                _freeMultiLightTw[1].Kill();
                _freeMultiLightTw[1] = null;
            }
            // ShowLevel activates the chosen level's root; the switch below only recolours it.
            // States not listed leave every level at the hide colour.
            ShowLevel(p_CurSelectLevel);
            switch (state)
            {
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    m_ImageForLevel[p_CurSelectLevel - 1].Setlight(m_BGShowCol);
                    m_ImageForLevelV[p_CurSelectLevel - 1].Setlight(m_BGShowCol);
                    SetSpeedBtnActive(true);
                    break;
                // In the free game, the level shown is Game21Helper.FreeGameLevelIndex (already
                // zero-based), not the selected level, and bet changes are locked.
                case GameState.enGameState_In_SmallGame:
                    m_ImageForLevel[Game21Helper.FreeGameLevelIndex].Setlight(m_BGShowCol);
                    m_ImageForLevelV[Game21Helper.FreeGameLevelIndex].Setlight(m_BGShowCol);
                    SetSpeedBtnActive(false);
                    m_RootForFreeGame.SetActive(true);
                    m_RootForFreeGameV.SetActive(true);
                    var rotate = new Vector3(0f, 0f, 180f);
                    m_FreeMulitTextLightRt.localRotation = Quaternion.Euler(Vector3.zero);
                    m_FreeMulitTextLightRtV.localRotation = Quaternion.Euler(Vector3.zero);
                    // Rotation to 180 degrees over 3 seconds, linear, with infinite loops (-1).
                    _freeMultiLightTw[0] = m_FreeMulitTextLightRt.DORotate(rotate, 3f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1);
                    _freeMultiLightTw[1] = m_FreeMulitTextLightRtV.DORotate(rotate, 3f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1);
                    break;
            }
        }
        internal void ToLevelState(GameState state, int p_CurSelectLevel)
        {
            ToLevel(state, p_CurSelectLevel);
        }
        /// <summary>
        /// Converts the one-based level to an index; for example level 2 selects index 1. A level
        /// outside 1 to Count matches nothing and hides every level.
        /// </summary>
        internal void ShowLevel(int level)
        {
            --level;
            for (int i = 0; i < m_ImageForLevel.Count; i++)
            {
                if (i == level)
                {
                    m_ImageForLevel[i].PlayStateInitForReConnected();
                    m_ImageForLevelV[i].PlayStateInitForReConnected();
                }
                else
                {
                    m_ImageForLevel[i].SetHideLight(m_BGHideCol);
                    m_ImageForLevelV[i].SetHideLight(m_BGHideCol);
                }
            }
        }
        internal void SetCurLevel(int level)
        {
            ShowLevel(level);
        }
        /// <summary>
        /// Fades level _l out and level _o in, both one-based, over LevelFadeTime. The tweens are
        /// tracked so ClearAll can stop a fade halfway.
        /// </summary>
        internal IEnumerator RunLevelLight(int _l, int _o)
        {
            _l -= 1;
            _o -= 1;
            _aniTwLst.AddRange(m_ImageForLevel[_l].Setlight(m_BGShowCol, m_BGHideCol));
            _aniTwLst.AddRange(m_ImageForLevelV[_l].Setlight(m_BGShowCol, m_BGHideCol));
            _aniTwLst.AddRange(m_ImageForLevel[_o].Setlight(m_BGHideCol, m_BGShowCol));
            _aniTwLst.AddRange(m_ImageForLevelV[_o].Setlight(m_BGHideCol, m_BGShowCol));
            // After the wait the fades have finished, so clearing the list only forgets them.
            yield return new WaitForSeconds(Game21Helper.LevelFadeTime);
            _aniTwLst.Clear();
        }
        internal IEnumerator RunLevelChange(int _l, int _o)
        {
            return RunLevelLight(_l, _o);
        }
        /// <summary>
        /// Free-spin trigger sequence lasting about _freeMoveTime plus 3 seconds: a marker flies
        /// from the given world position to the banner, then the trigger animation and the count
        /// appear and stay up, then the overlay closes.
        /// </summary>
        internal IEnumerator RunFreeTrigger(int p_FreeTriggerAmt, Vector3 p_MovePos, Vector3 p_MovePosV)
        {
            m_RootForFreeTrigger.SetActive(true);
            m_RootForFreeTriggerV.SetActive(true);
            // The gray marker stays at the start position; only the moving copy is tweened.
            m_FreeTriggerGrayRt.position = p_MovePos;
            m_FreeTriggerGrayRt.gameObject.SetActive(true);
            m_FreeTriggerGrayRtV.position = p_MovePosV;
            m_FreeTriggerGrayRtV.gameObject.SetActive(true);
            m_FreeTriggerMoveRt.position = p_MovePos;
            m_FreeTriggerMoveRt.localScale = Vector3.one;
            m_FreeTriggerMoveRt.gameObject.SetActive(true);
            m_FreeTriggerMoveRtV.position = p_MovePosV;
            m_FreeTriggerMoveRtV.localScale = Vector3.one;
            m_FreeTriggerMoveRtV.gameObject.SetActive(true);
            m_FreeTriggerAni.gameObject.SetActive(false);
            m_FreeTriggerAniV.gameObject.SetActive(false);
            m_FreeTriggerText.gameObject.SetActive(false);
            m_FreeTriggerTextV.gameObject.SetActive(false);
            // The start is set as a world position, but the tweens target an anchored position and
            // scale, so the end point is relative to the marker's parent.
            _aniTwLst.Add(m_FreeTriggerMoveRt.DOAnchorPos(_freemoveEndPst, _freeMoveTime));
            _aniTwLst.Add(m_FreeTriggerMoveRt.DOScale(_freemoveEndScale, _freeMoveTime));
            _aniTwLst.Add(m_FreeTriggerMoveRtV.DOAnchorPos(_freemoveEndPst, _freeMoveTime));
            _aniTwLst.Add(m_FreeTriggerMoveRtV.DOScale(_freemoveEndScale, _freeMoveTime));
            yield return new WaitForSeconds(_freeMoveTime);
            m_FreeTriggerMoveRt.gameObject.SetActive(false);
            m_FreeTriggerMoveRtV.gameObject.SetActive(false);
            m_FreeTriggerAni.gameObject.SetActive(true);
            m_FreeTriggerAni.SetSize(true);
            m_FreeTriggerAniV.gameObject.SetActive(true);
            m_FreeTriggerAniV.SetSize(true);
            m_FreeTriggerText.text = p_FreeTriggerAmt.ToString();
            m_FreeTriggerTextV.text = m_FreeTriggerText.text;
            m_FreeTriggerText.gameObject.SetActive(true);
            m_FreeTriggerTextV.gameObject.SetActive(true);
            // The awarded count is also written into the multiplier display, which RunLevelLight
            // and ToLevel leave alone.
            m_FreeMultiText.text = m_FreeTriggerText.text;
            m_FreeMultiTextV.text = m_FreeTriggerText.text;
            // Display hold; after it the moves are finished and the overlay is hidden.
            yield return new WaitForSeconds(3f);
            _aniTwLst.Clear();
            m_RootForFreeTrigger.SetActive(false);
            m_RootForFreeTriggerV.SetActive(false);
        }
        internal IEnumerator RunFreeMulti(int p_FreeTriggerAmt, Vector3 p_MovePos, Vector3 p_MovePosV)
        {
            return RunFreeTrigger(p_FreeTriggerAmt, p_MovePos, p_MovePosV);
        }
        /// <summary>
        /// Pops level _l (one-based) and clears it within a total of _o seconds: light and sprite
        /// grow to 1.2 over LevelLightScaleTime, stay for LevelLightStayTime, then shrink to zero
        /// while the eliminate animation plays for the remaining time. The light rotates for the
        /// whole _o.
        /// </summary>
        internal IEnumerator RunLightAni_LevelX(int _l, float _o)
        {
            _l -= 1;
            // _g is the time left for the eliminate phase. For example, with _o = 3 and helper
            // times of 0.5 and 1, _g ends at 3 - 0.5 - 1 = 1.5 seconds. If _o is shorter than the
            // two helper times, _g goes to zero or below.
            var _g = _o;
            _aniTwLst.Add(m_ImageForLevel[_l].m_LevelLightGo.transform.DOLocalRotate(new Vector3(0, 0, 180), _o, RotateMode.Fast));
            _aniTwLst.Add(m_ImageForLevelV[_l].m_LevelLightGo.transform.DOLocalRotate(new Vector3(0, 0, 180), _o, RotateMode.Fast));
            _aniTwLst.Add(m_ImageForLevel[_l].m_LevelLightGo.transform.DOScale(_lightMaxBig, Game21Helper.LevelLightScaleTime));
            _aniTwLst.Add(m_ImageForLevelV[_l].m_LevelLightGo.transform.DOScale(_lightMaxBig, Game21Helper.LevelLightScaleTime));
            _aniTwLst.Add(m_ImageForLevel[_l].m_LevelSpriteGo.transform.DOScale(_lightMaxBig, Game21Helper.LevelLightScaleTime));
            _aniTwLst.Add(m_ImageForLevelV[_l].m_LevelSpriteGo.transform.DOScale(_lightMaxBig, Game21Helper.LevelLightScaleTime));
            _g -= Game21Helper.LevelLightScaleTime;
            yield return new WaitForSeconds(Game21Helper.LevelLightScaleTime);
            _g -= Game21Helper.LevelLightStayTime;
            yield return new WaitForSeconds(Game21Helper.LevelLightStayTime);
            _aniTwLst.Add(m_ImageForLevel[_l].m_LevelLightGo.transform.DOScale(Vector3.zero, Game21Helper.LevelLightScaleTime));
            _aniTwLst.Add(m_ImageForLevelV[_l].m_LevelLightGo.transform.DOScale(Vector3.zero, Game21Helper.LevelLightScaleTime));
            _aniTwLst.Add(m_ImageForLevel[_l].m_LevelSpriteGo.transform.DOScale(Vector3.zero, Game21Helper.LevelLightScaleTime));
            _aniTwLst.Add(m_ImageForLevelV[_l].m_LevelSpriteGo.transform.DOScale(Vector3.zero, Game21Helper.LevelLightScaleTime));
            // The eliminate animation starts together with the shrink, not after it.
            m_LevelEliminateAni.gameObject.SetActive(true);
            m_LevelEliminateAniV.gameObject.SetActive(true);
            m_LevelEliminateAni.SetSize(true);
            m_LevelEliminateAniV.SetSize(true);
            // The shrink tweens last LevelLightScaleTime; when _g is shorter, the animation is
            // stopped before they finish.
            yield return new WaitForSeconds(_g);
            m_LevelEliminateAni.Stop();
            m_LevelEliminateAniV.Stop();
            m_LevelEliminateAni.gameObject.SetActive(false);
            m_LevelEliminateAniV.gameObject.SetActive(false);
        }
        internal IEnumerator CoLight(int _l, float _o)
        {
            return RunLightAni_LevelX(_l, _o);
        }
        /// <summary>
        /// Free-game payout: the panel scales in over 1 second, the total counts up from 0 over
        /// _freeWinTextJumpTime seconds, holds for 3 seconds, then hides, about 6 seconds in all
        /// with the current field values.
        /// </summary>
        public IEnumerator TakeWinGoldForFreeGameTimes(long p_TotalWinMoney)
        {
            // Runs before showing the panel so no earlier coroutine tweens or overlays stay on
            // screen underneath.
            ClearAll();
            m_RootForFreeGameWin.SetActive(true);
            m_RootForFreeGameWinV.SetActive(true);
            m_FreeGameWinText.gameObject.SetActive(false);
            m_FreeGameWinTextV.gameObject.SetActive(false);
            m_FreeWinScaleRootRt.localScale = Vector3.zero;
            m_FreeWinScaleRootRtV.localScale = Vector3.zero;
            // Starting from scale zero, the panel grows to full size; the number text is hidden
            // until the pop ends.
            _aniTwLst.Add(m_FreeWinScaleRootRt.DOScale(Vector3.one, 1f));
            _aniTwLst.Add(m_FreeWinScaleRootRtV.DOScale(Vector3.one, 1f));
            yield return new WaitForSeconds(1f);
            m_FreeGameWinText.gameObject.SetActive(true);
            m_FreeGameWinTextV.gameObject.SetActive(true);
            m_FreeGameWinText.text = "0";
            m_FreeGameWinTextV.text = "0";
            // ScoreTool drives the displayed value from 0 up to the total; the returned tweens are
            // tracked so ClearAll can stop the count.
            _aniTwLst.Add(ScoreTool.DoScoreTween(m_FreeGameWinText, 0, p_TotalWinMoney, _freeWinTextJumpTime));
            _aniTwLst.Add(ScoreTool.DoScoreTween(m_FreeGameWinTextV, 0, p_TotalWinMoney, _freeWinTextJumpTime));
            yield return new WaitForSeconds(_freeWinTextJumpTime);
            // Clearing only forgets the finished count tweens; the panel then stays up for the
            // hold time.
            _aniTwLst.Clear();
            yield return new WaitForSeconds(3f);
            m_RootForFreeGameWin.SetActive(false);
            m_RootForFreeGameWinV.SetActive(false);
        }
        internal IEnumerator RunToScaleOut(long p_TotalWinMoney)
        {
            return TakeWinGoldForFreeGameTimes(p_TotalWinMoney);
        }
        /// <summary>
        /// Shows the round id as "Periode: " followed by the number in both layouts.
        /// </summary>
        internal void Set_IdShow(long id)
        {
            m_PeriodeIdText.text = "Periode: " + id;
            m_PeriodeIdTextV.text = m_PeriodeIdText.text;
        }
        internal void SetPeriodeId(long id)
        {
            Set_IdShow(id);
        }
        /// <summary>
        /// Same pattern for the room, with "Room: " before the id string.
        /// </summary>
        internal void SetRoomId(string id)
        {
            m_RoomIdText.text = "Room: " + id;
            m_RoomIdTextV.text = m_RoomIdText.text;
        }
        internal void ShowRoomId(string id)
        {
            SetRoomId(id);
        }
        /// <summary>
        /// Writes the two free-game counters into both layouts.
        /// </summary>
        internal void SetFreeGameLeftAndTotalTimes(int freeGameLeftAmt, int freeGameTotalAmt)
        {
            m_FreeGameCurText.text = freeGameLeftAmt.ToString();
            m_FreeGameCurTextV.text = freeGameLeftAmt.ToString();
            m_FreeGameTotalText.text = freeGameTotalAmt.ToString();
            m_FreeGameTotalTextV.text = freeGameTotalAmt.ToString();
        }
        internal void SetFreeTimes(int p_CurTimes, int p_RemainTimes)
        {
            SetFreeGameLeftAndTotalTimes(p_CurTimes, p_RemainTimes);
        }
        /// <summary>
        /// Closes the bet menu in both layouts without changing any buttons.
        /// </summary>
        internal void ClearMenu()
        {
            m_BetMenuRoot.gameObject.SetActive(false);
            m_BetMenuRootV.gameObject.SetActive(false);
        }
        internal void HideMenu()
        {
            ClearMenu();
        }
        /// <summary>
        /// Rebuilds both bet menus with one button per cost. A null or empty cost array, or a
        /// missing horizontal prefab, leaves the menus empty after the clear.
        /// </summary>
        internal void InitBetMenu(int[] m_Costs)
        {
            // Destroy is deferred by Unity, so the old buttons are still children until the frame
            // ends.
            ClearMenuButtons();
            if (m_Costs == null || m_Costs.Length == 0) return;
            if (m_BetMenuButtonPrefab == null) return;
            _BetMenuButtons = new Button[m_Costs.Length];
            _BetMenuButtonsV = new Button[m_Costs.Length];
            // Walks from the last cost to the first. SetSiblingIndex gives cost i position Length
            // - i, so for 3 costs index 2 gets 1, index 1 gets 2 and index 0 gets 3.
            for (int i = m_Costs.Length - 1; i >= 0; i--)
            {
                // The delegate must capture this per-iteration copy; capturing i would make every
                // button report the loop's final value, -1.
                int index = i;
                GameObject go = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);
                go.name = i.ToString();
                go.SetActive(true);
                go.transform.localScale = Vector3.one;
                go.transform.SetSiblingIndex(m_Costs.Length - i);
                Button btn = go.GetComponent<Button>();
                // A prefab without a Button is discarded; because of continue, that cost also gets
                // no vertical button and both array slots stay null.
                if (btn == null)
                {
                    GameObject.Destroy(go);
                    continue;
                }
                btn.onClick.AddListener(delegate { SelectCost(index); });
                // The label shows the cost value, while the click reports its index.
                btn.GetComponentInChildren<Text>().text = m_Costs[i].ToString();
                _BetMenuButtons[i] = btn;
                // Without the vertical prefab, only the horizontal menu is built. The clone below
                // uses the vertical prefab.
                if (m_BetMenuButtonPrefabV == null) continue;
                go = GameObject.Instantiate(m_BetMenuButtonPrefabV, m_BetMenuRootV.transform);
                go.name = i.ToString();
                go.SetActive(true);
                go.transform.localScale = Vector3.one;
                go.transform.SetSiblingIndex(m_Costs.Length - i);
                btn = go.GetComponent<Button>();
                if (btn == null)
                {
                    GameObject.Destroy(go);
                    continue;
                }
                btn.onClick.AddListener(delegate { SelectCost(index); });
                btn.GetComponentInChildren<Text>().text = m_Costs[i].ToString();
                _BetMenuButtonsV[i] = btn;
            }
        }
        internal void InitBetMenuButtons(int[] m_Costs)
        {
            InitBetMenu(m_Costs);
        }
        /// <summary>
        /// Destroys every Button under both menu roots and resets both arrays to null, so any
        /// buttons placed under the roots in the scene are removed as well.
        /// </summary>
        private void ClearMenuButtons()
        {
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>();
            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; i++)
                {
                    GameObject.Destroy(_BetMenuButtons[i].gameObject);
                }
            }
            _BetMenuButtons = null;
            _BetMenuButtonsV = m_BetMenuRootV.GetComponentsInChildren<Button>();
            if (_BetMenuButtonsV != null)
            {
                for (int i = 0; i < _BetMenuButtonsV.Length; i++)
                {
                    GameObject.Destroy(_BetMenuButtonsV[i].gameObject);
                }
            }
            _BetMenuButtonsV = null;
        }
        /// <summary>
        /// Animates the win display from the value it currently shows to winNum over
        /// WinTextTweenTime. Any running win tween is killed first so two setters cannot write at
        /// once.
        /// </summary>
        internal void SetWinTextWithTween(long winNum)
        {
            if (_winTextTw != null) _winTextTw.Kill();
            // Recovers the shown number: for example "WIN 1,250" loses its four-character prefix
            // and commas to become "1250".
            var _oldWin = new StringBuilder(m_WinText.text);
            _oldWin.Remove(0, 4);
            _oldWin.Replace(",", string.Empty);
            // If parsing fails, TryParse leaves _oldVal at 0, so the count starts from zero.
            long _oldVal = 0; long.TryParse(_oldWin.ToString(), out _oldVal);
            // _winValueUpdate receives each float step and redraws through SetWinNum; OnKill
            // clears _winTextTw.
            _winTextTw = DOTween.To(new DOSetter<float>(_winValueUpdate), _oldVal, winNum, Game21Helper.WinTextTweenTime).OnKill(_winTweenKilled);
        }
        internal void SetWinValue(long winNum)
        {
            SetWinTextWithTween(winNum);
        }
        /// <summary>
        /// Enables or disables all bet changes: the menu toggle and the side buttons. ToLevel
        /// enables them for normal play and disables them in the free game.
        /// </summary>
        private void SetSpeedBtnActive(bool isActive)
        {
            m_BetMenuRootBtn.interactable = isActive;
            m_BetMenuRootBtnV.interactable = isActive;
            // Disabling the toggle alone would leave an open menu usable, so it is closed as well.
            if (!isActive)
            {
                m_BetMenuRoot.SetActive(false);
                m_BetMenuRootV.SetActive(false);
            }

            // SetPlayerOrView also writes these interactable flags, so the call made last wins.
            m_BetReduceBtn.interactable = isActive;
            m_BetReduceBtnV.interactable = isActive;
            m_BetRaiseBtn.interactable = isActive;
            m_BetRaiseBtnV.interactable = isActive;
        }
    }
}
