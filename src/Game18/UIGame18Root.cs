/*
 * Runs one slot game room screen. Every visual change is applied to a horizontal set of widgets
 * and, when assigned, to a matching vertical set (fields ending in V). Server messages arrive
 * through the GAME_MESSAGE_NOTIFY global event, pass a logic-sequence check, and are sent to
 * handlers that feed the reel component, the texts and the player panel. Requests such as start,
 * free start, bet change and auto count each advance the same sequence counter. Update drives the
 * auto-spin timer and the reply timeout, and two coroutines run the transitions into and out of
 * free games. Awake publishes the instance, MyStart must be called to subscribe and load the room,
 * and OnDestroy unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CashCoveProto;
using ClientProto;

namespace Game18
{
    /// <summary>
    /// Works as a single live instance: Awake stores it in _instance and OnDestroy clears it, so
    /// Instance is null before Awake and after destruction.
    /// </summary>
    public sealed class UIGame18Root : MonoBehaviour
    {
        #region variables

        #region script

        /// <summary>
        /// Raises onWhirlChange when the display direction flips; it is used only to refresh the
        /// music button image for the layout that becomes visible.
        /// </summary>
        [SerializeField] private UIWhirlScp m_WhrilScp;
        /// <summary>
        /// Reel component. Its ReelStatus decides what the spin button does, and its events report
        /// status changes, wins and sounds back here. OnSpinButtonClick, bCanClickChangeBet and the
        /// start handlers call it without a null check, so it must be assigned.
        /// </summary>
        [SerializeField] private UIGame18ScrollWhirlScp m_ScrollWhirlScp;

        [Space(10)]
        [SerializeField] private UIGame18PlayerInfo m_PlayerInfoScp;
        [SerializeField] private UIGame18Button m_GameButtonScp;
        [SerializeField] private UIGame18Text m_GameTextScp;
        [SerializeField] private UIGame18SpinButton m_SpinButton;

        /// <summary>
        /// Vertical-layout counterparts of the button and spin scripts. They are usually
        /// null-checked, so a scene may omit the vertical layout.
        /// </summary>
        [Space(5)]
        [SerializeField] private UIGame18Button m_GameButtonScpV;
        [SerializeField] private UIGame18SpinButton m_SpinButtonV;
        #endregion

        #region root

        [Space(10)]
        [Header("Main Game")]
        [SerializeField] private GameObject m_MainGameRoot;
        [SerializeField] private GameObject m_MainGameLogo;
        [SerializeField] private GameObject m_MainGameRootV;
        [SerializeField] private GameObject m_MainGameLogoV;
        [SerializeField] private Image m_MainGameBGImg;
        [SerializeField] private Image m_MainGameBGImgV;
        [Space(10)]
        [Header("Free Game")]
        [SerializeField] private GameObject m_FreeGameRoot;
        [SerializeField] private GameObject m_FreeWinRoot;
        [SerializeField] private GameObject m_FreeGameLogo;
        [SerializeField] private GameObject m_FreeGameTriggerRoot;
        [SerializeField] private GameObject m_FreeGameTriggerSceneBGGo;
        [SerializeField] private GameObject m_FreeGamesquare;
        [SerializeField] private Image m_FreeGameTriggerSceneMaskImg;
        [SerializeField] private Image m_FreeGameBGImg;
        [SerializeField] private UIGame18TextForMultiplier m_TextForMultiplierScp;
        [Space(5)]
        [SerializeField] private GameObject m_FreeGameRootV;
        [SerializeField] private GameObject m_FreeWinRootV;
        [SerializeField] private GameObject m_FreeGameLogoV;
        [SerializeField] private GameObject m_FreeGamesquareV;
        [SerializeField] private GameObject m_FreeGameTriggerRootV;
        [SerializeField] private GameObject m_FreeGameTriggerSceneBGGoV;
        [SerializeField] private Image m_FreeGameTriggerSceneMaskImgV;
        [SerializeField] private Image m_FreeGameBGImgV;
        [SerializeField] private UIGame18TextForMultiplier m_TextForMultiplierScpV;

        [Space(10)]
        [Header("Audience not have")]
        [SerializeField] private GameObject m_PlayerHaveMainGameBetRoot;
        [SerializeField] private GameObject m_PlayerHaveFreeGameRoot;
        [SerializeField] private GameObject m_ViewRootGo;
        [Space(5)]
        [SerializeField] private GameObject m_PlayerHaveMainGameBetRootV;
        [SerializeField] private GameObject m_PlayerHaveFreeGameRootV;
        [SerializeField] private GameObject m_ViewRootGoV;
        #endregion

        #region Animation

        [Space(10)]
        [Header("Animation")]
        [SerializeField] private UIGame18FrameAnimation m_FrameAniScp;
        [SerializeField] private UIGame18FrameAnimation m_FrameAniScpV;

        #endregion

        #region data

		/// <summary>
		/// Backing field that updateRoom writes directly while it works out ownership, before it
		/// applies the visuals once through the property.
		/// </summary>
		private bool _bIsMyPlayNow;

		/// <summary>
		/// True when the local account owns the seat. Only then can the user start, bet or set auto
		/// counts; a watcher just replays what the server broadcasts.
		/// </summary>
		internal bool bIsMyPlayNow
        {
            get
            {
                return _bIsMyPlayNow;
            }
            set
            {
                _bIsMyPlayNow = value;
                // The setter does more than store the value: each assignment re-toggles the owner
                // and watcher roots and enables or disables the bet buttons on both layouts.
                if (null != m_PlayerInfoScp) m_PlayerInfoScp.SetVisibleWhenIsMyRoom(_bIsMyPlayNow);

                if (null != m_PlayerHaveMainGameBetRoot) m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
                if (null != m_PlayerHaveMainGameBetRootV) m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
                if (null != m_PlayerHaveFreeGameRoot) m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
                if (null != m_PlayerHaveFreeGameRootV) m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
                if (null != m_ViewRootGo) m_ViewRootGo.SetActive(!_bIsMyPlayNow);
                if (null != m_ViewRootGoV) m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
                if (null != m_GameButtonScp)
                {
                    if (value)
                    {
                        m_GameButtonScp.UIBetButtonsSetEnable();
                        if (null != m_GameButtonScpV) m_GameButtonScpV.UIBetButtonsSetEnable();
                    }
                    else
                    {
                        m_GameButtonScp.UIBetButtonsSetDisable();
                        if (null != m_GameButtonScpV) m_GameButtonScpV.UIBetButtonsSetDisable();
                    }
                    // SetParentUI on the horizontal buttons runs only inside this null check; the
                    // vertical buttons get their own call below so each layout is updated on its
                    // own.
                    m_GameButtonScp.SetParentUI(value);
                }

                if (null != m_GameButtonScpV)
                {
                    m_GameButtonScpV.SetParentUI(value);
                }
            }
        }

		/// <summary>
		/// 最后处理的服务器逻辑序号
		/// </summary>
		internal int g_lSeq { get; private set; }

		/// <summary>
		/// Set to "18" in MyStart. It is the game id on every outgoing game message and the filter
		/// that ProcessLastSubMessage uses to ignore messages saved by other games.
		/// </summary>
		internal string gameid { get; private set; }

		/// <summary>
		/// 转动或结算期间禁止开始
		/// </summary>
		internal bool bIsForbidGetscore { get; set; }

		/// <summary>
		/// Updated only by live start messages, not by replayed ones, so lLastSyncTime reflects the
		/// last real-time server message.
		/// </summary>
		private long _lLastServerTimestamp;
		/// <summary>
		/// Display bet, equal to the server integer bet divided by _betMultiple; for example a
		/// server bet of 50 gives 5.0, which is multiplied back to 50 when sent.
		/// </summary>
		private float _iBetCount;
		/// <summary>
		/// Kept in step with _bIsAuto by SetupWithAutoTimes: a count of 0 or less means auto is
		/// off.
		/// </summary>
		private int _iAutoTimes;
		/// <summary>
		/// Free spins still to play, computed as total minus used from the server; Update sends the
		/// next free start only while it is above zero.
		/// </summary>
		private int _iFreeTimes;
		private bool _bIsAuto;
		private long _lCurTotalWin;
		private int[] _iBetAray;

		//自动转用字段
		[Header("Auto time")]
		private float _fAutoNextTime;

		/// <summary>
		/// Pause flag. It is set by ClearAllAutoConfig and cleared by OnChangeAutoOrLoop and
		/// updateRoom; while set, UpdateAutoNextTime will not arm the timer in the main game,
		/// although the auto count is kept.
		/// </summary>
		private bool _bIsAutoPasume;

		//FreeGame字段
		[Header("free game")]
		private bool _bIsFreeGameWill;
		private bool _bIsFreeGameAdd;

		/// <summary>
		/// Handles for the running transition coroutines, kept so that restarting one or calling
		/// ResetAllAni can stop it first.
		/// </summary>
		private Coroutine _freeGameTriggerCor;
		private Coroutine _freeGameWinCor;
		/// <summary>
		/// Running total of the current free game, taken from the server and reset to zero when a
		/// normal round starts or a free game ends.
		/// </summary>
		private long _lFreeGameTotalWin;
		/// <summary>
		/// Reset to 0 by both free-game handlers; FreeGameWinCoroutine returns to the main game
		/// while it is 0 or less and otherwise stays in free-game mode with one more spin.
		/// </summary>
		private int _iFreeGameAllowTimes;
		/// <summary>
		/// Tweens of the current transition phase. They are created lazily, killed and cleared
		/// between phases and in ResetAllAni, so stale fades cannot overwrite a new state.
		/// </summary>
		private List<Tweener> _freeGameLst;

		//玩家规则类
		[Header("Rule")]
		private GameObject m_RuleRoot;

		//玩家退出类
		private GameObject _gTuichuBox;

		//被踢出。转动中被踢出时，等到转动结束后再踢出去
		private bool _bKnickFromServerForGetoutAfterScroll;
		//被踢出原因
		private string _sKnickReason;

		/// <summary>
		/// Static handle behind Instance, published in Awake and cleared in OnDestroy.
		/// </summary>
		private static UIGame18Root _instance;

		/// <summary>
		/// Starts at 30, but updateRoom and ProcessGameStart both set it to 1, so after room entry
		/// every total bet equals _iBetCount times 1.
		/// </summary>
		private int _iLineCount = 30;
		/// <summary>
		/// Room multiplier applied to coin amounts. updateRoom maps a server value of 0 to 1, so
		/// the divisions by RoomType never divide by zero after the room has loaded.
		/// </summary>
		private float _roomType = 1;
		private GameStatus _curGameStatus = GameStatus.enGameState_Init;
		private PlayerStatus _curPlayerStatus = PlayerStatus.enPlayerState_Init;

		Color _showColor = Color.white;
		/// <summary>
		/// Transparent black and transparent white act as fade targets: SetDisplayMode hides
		/// backgrounds with transparent black, and FreeGameWinCoroutine crossfades between opaque
		/// and transparent white.
		/// </summary>
		Color _hideBlackColor = new Color(0, 0, 0, 0);
		Color _hideWhiteColor = new Color(1, 1, 1, 0);
		/// <summary>
		/// 本次请求开奖的时间
		/// </summary>
		private float _fLocalResendOrRecetStartTime = -1;

		/// <summary>
		/// Scale between server integer bets and display bets: a display bet of 2.5 goes out as 25,
		/// and a received 25 becomes 2.5.
		/// </summary>
		internal static readonly float _betMultiple = 10;

		/// <summary>
		/// 最后一次同步的时间戳
		/// </summary>
		internal long lLastSyncTime
        {
            // Exposes the last live server timestamp recorded by updateRoom or a live start
            // message.
            get { return _lLastServerTimestamp; }
        }

		/// <summary>
		/// Gets the amount of the user's single current bet
		/// </summary>
		internal float CurBet
		{
			get { return _iBetCount; }
		}

		internal int FreeTimes
		{
			get { return _iFreeTimes; }
		}

		internal GameStatus curGameStatus
		{
			get { return _curGameStatus; }
		}

		internal PlayerStatus curPlayerStatus
		{
			get { return _curPlayerStatus; }
		}

		internal int LineCount
		{
			get { return _iLineCount; }
		}

		internal double RoomType
		{
			// The float field is widened to double, so callers divide coin values in double
			// precision.
			get { return _roomType; }
		}

		internal static UIGame18Root Instance
		{
			get { return _instance; }
		}
		#endregion

		#endregion

		#region override methods

		/// <summary>
		/// Only publishes the instance; the real setup waits for MyStart, so nothing else may be
		/// used between Awake and MyStart.
		/// </summary>
		void Awake()
        {
            _instance = this;
        }

		/// <summary>
		/// enable when active , load data
		/// </summary>
		internal void MyStart()
		{
			// the audio of the scene
            RenteZo<SoundManager>.GetInstance().PlayBackgroundMusic(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_BG_DRAGON), true);

			// Clears any kick deferred while a previous room was still spinning.
			this._bKnickFromServerForGetoutAfterScroll = false;

			// Child scripts are initialised before any event is subscribed, so no event can reach
			// a script that is not ready.
			if (null != m_GameButtonScp) m_GameButtonScp.MyStart();
			if (null != m_GameButtonScpV) m_GameButtonScpV.MyStart();

			//转盘组件
			if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.MyStart();
			if (null != m_SpinButton) m_SpinButton.Init(this);
			if (null != m_SpinButtonV) m_SpinButtonV.Init(this);

			//event
			if (null != m_ScrollWhirlScp)
			{
				// Reel events drive spin-button state, end-of-round settlement, win animations and
				// sounds; OnDestroy removes the same six handlers.
				m_ScrollWhirlScp.onScrollStatusChangeEvent += OnReelStatusChangeListener;
				m_ScrollWhirlScp.onScrollWinEvent += OnAddWinScoreListener;
				m_ScrollWhirlScp.onPlayScrollAniEvent += OnPlayWinSceneAni;
				m_ScrollWhirlScp.onPlaySound += PlaySound;
				m_ScrollWhirlScp.onStopSound += StopPlaySound;
				m_ScrollWhirlScp.onStopFrameAniEvent += OnStopFrameAniEvent;
			}
			// Must be set before updateRoom below, because the replay of the saved last message
			// compares against gameid.
			gameid = "18";
			RenteZo<LobbyManager>.GetInstance().GetComGameAssets().Clear();
			// Server messages and room reconnects reach this screen only through these two global
			// listeners.
			RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, OnNetReceiveNotify);
			RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.ROOM_REVERT, OnReconnectListener);
			// Closes any rule page that is still open, so a fresh room does not show a stale help
			// page.
			OnClickAHelpCloseButton();
			//刷新玩家数据，相关页面
			updateRoom();

			m_GameTextScp.SetDebugText(string.Empty);

			// Subscribed last; the handler only swaps the music button image.
			if (null != m_WhrilScp) m_WhrilScp.onWhirlChange += OnVOrientationChangeListener;
		}

        /// <summary>
        /// disable when inactive
        /// </summary>
        private void OnDestroy()
        {
			//监听
			if (null != m_WhrilScp) m_WhrilScp.onWhirlChange -= OnVOrientationChangeListener;

            // Uses the without-create accessor so that teardown does not create a new notifier
            // only to remove listeners from it.
            if (null != RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.GAME_MESSAGE_NOTIFY
                    , OnNetReceiveNotify);
				RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener((int)enGlobalEvents.ROOM_REVERT
					, OnReconnectListener);
			}

			_gTuichuBox = null;

			// Cleared before the reel handlers are removed, so Instance is already null while the
			// rest of teardown runs.
			_instance = null;
			if (null != m_ScrollWhirlScp)
			{
				m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnReelStatusChangeListener;
				m_ScrollWhirlScp.onScrollWinEvent -= OnAddWinScoreListener;
				m_ScrollWhirlScp.onPlayScrollAniEvent -= OnPlayWinSceneAni;
				m_ScrollWhirlScp.onPlaySound -= PlaySound;
				m_ScrollWhirlScp.onStopSound -= StopPlaySound;
				m_ScrollWhirlScp.onStopFrameAniEvent -= OnStopFrameAniEvent;
			}
			_sKnickReason = null;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Polls three things each frame: the auto or long-press spin timer, the timeout for an
		/// unanswered start request, and the Escape key.
		/// </summary>
		private void Update()
		{
			// The auto start fires only when the timer is armed and has passed, no spin or
			// settlement blocks starting, and no start request is still waiting for its reply.
			if (_fAutoNextTime != -1 && _fAutoNextTime < Time.realtimeSinceStartup && !bIsForbidGetscore
				&& _fLocalResendOrRecetStartTime == -1)
			{
				if (_curGameStatus == GameStatus.enGameState_In_CommonGame ||
					_curGameStatus == GameStatus.enGameState_Init)
				{
					if (_bIsAuto)
					{
						// The timer is disarmed before sending so that one expiry produces exactly
						// one request; the reply or the reel events arm it again.
						_fAutoNextTime = -1;
						SetupWithAutoTimes(_iAutoTimes);
						UserDoStartGetScore();
					}
					//自动时间到了，但是不在自动转模式，是快速按键，则点击
					else if(null != m_SpinButton && m_SpinButton.ClickStatus == UIGame18SpinButton.EnClickStatus.LongStatus)
					{
						_fAutoNextTime = -1;
						UserDoStartGetScore();
					}
				}
				else if (_curGameStatus == GameStatus.enGameState_In_SmallGame)
				{
					// Free spins are started by the timer alone, with no user input, while any
					// remain.
					if(_iFreeTimes > 0)
					{
						_fAutoNextTime = -1;
						UserDoFreeGameStart();
					}
				}
			}

			//发送的消息没有收到。
			if( _fLocalResendOrRecetStartTime != -1 && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
			{
				_fLocalResendOrRecetStartTime = -1;
				if (_curGameStatus == GameStatus.enGameState_In_CommonGame || _curGameStatus == GameStatus.enGameState_Init)
				{
					UpdateAutoNextTime(false);
				}
				else if (_curGameStatus == GameStatus.enGameState_In_SmallGame)
				{
					if (_iFreeTimes > 0)
					{
						UpdateAutoNextTime(false);
					}
				}
			}

			// The Escape key acts like the back button, which toggles the leave confirmation.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				UserClickBack();
			}
		}

		/// <summary>
		/// Only the layout that becomes visible gets its music button image refreshed from the
		/// current BGM mute state.
		/// </summary>
		void OnVOrientationChangeListener(UIWhirlScp.DisplayDirection orientation)
		{
			if (orientation == UIWhirlScp.DisplayDirection.Horizontal)
			{
				if (null != m_GameButtonScp) m_GameButtonScp._SetMusicButtonImage(!RenteZo<SoundManager>.GetInstance().IsBGMMute());
			}
			else if (orientation == UIWhirlScp.DisplayDirection.Vertical && null != m_GameButtonScpV)
			{
				m_GameButtonScpV._SetMusicButtonImage(!RenteZo<SoundManager>.GetInstance().IsBGMMute());
			}
		}

		/// <summary>
		/// Mirrors reel status onto the spin buttons. Stopped allows new starts, while Scrolling
		/// and Settlement block them and turn the button into a stop control.
		/// </summary>
		void OnReelStatusChangeListener(UIGame18ScrollWhirlScp.ReelStatus status)
		{
			if (status == UIGame18ScrollWhirlScp.ReelStatus.Stopped)
			{
				bIsForbidGetscore = false;
				if (null != m_SpinButton) m_SpinButton.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.Defalut);
				if (null != m_SpinButtonV) m_SpinButtonV.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.Defalut);
			}
			else if (status == UIGame18ScrollWhirlScp.ReelStatus.Scrolling)
			{
				bIsForbidGetscore = true;
				if (null != m_SpinButton) m_SpinButton.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.StopScroll);
				if (null != m_SpinButtonV) m_SpinButtonV.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.StopScroll);
			}
			//进入结算，之后还播放结算动画，因此按键设置成结算停止动画
			else if (status == UIGame18ScrollWhirlScp.ReelStatus.Settlement)
			{
				bIsForbidGetscore = true;
				if (null != m_SpinButton) m_SpinButton.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.StopSettlement);
				if (null != m_SpinButtonV) m_SpinButtonV.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.StopSettlement);
			}
		}

		/// <summary>
		/// when te status of spinbutton changed
		/// </summary>
		/// <param name="status"></param>
		internal void OnSpinButtonStatusChangeListener(UIGame18SpinButton.EnClickStatus status)
		{
			if (_curGameStatus == GameStatus.enGameState_In_CommonGame)
			{
				if (null != m_SpinButton) m_SpinButton.SetClickStatus(status);
				if (null != m_SpinButtonV) m_SpinButtonV.SetClickStatus(status);

				if (status == UIGame18SpinButton.EnClickStatus.LongStatus)
				{
					UserDoStartGetScore();
				}
			}
        }

		/// <summary>
		/// 点击转动按钮：开始、停止转动或停止结算动画
		/// </summary>
		internal void OnSpinButtonClick()
		{
			// A start needs stopped reels, the main game and a clickable button. On success the
			// buttons stay unclickable until the reels report Stopped again.
			if (m_ScrollWhirlScp.GetReelStatus() == UIGame18ScrollWhirlScp.ReelStatus.Stopped && curGameStatus == GameStatus.enGameState_In_CommonGame
				&& m_SpinButton.ButtonStatus != UIGame18SpinButton.EnButtonStatus.CanNotClick)
			{
				if (UserDoStartGetScore())
				{
					m_SpinButton.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.CanNotClick);
					if (null != m_SpinButtonV) m_SpinButtonV.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.CanNotClick);
				}
			}
			else if (m_ScrollWhirlScp.GetReelStatus() == UIGame18ScrollWhirlScp.ReelStatus.Scrolling)
			{
				if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.StopScroll();
				if (bIsMyPlayNow)
				{
					SendStopScroll();
				}
				if (curGameStatus == GameStatus.enGameState_In_SmallGame)
				{
					// During a free game the multiplier highlight tweens are killed as well, so
					// they do not keep running over the stopped reels.
					if (null != m_TextForMultiplierScp) m_TextForMultiplierScp.Kill();
					if (null != m_TextForMultiplierScpV) m_TextForMultiplierScpV.Kill();
				}
			}
			else if (m_ScrollWhirlScp.GetReelStatus() == UIGame18ScrollWhirlScp.ReelStatus.ScrollEnd)
			{
				// In the end phase the press only speeds up the reel finish; nothing is sent to
				// the server.
				if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.QuickStopScrollEnd();
			}
			else if (m_ScrollWhirlScp.GetReelStatus() == UIGame18ScrollWhirlScp.ReelStatus.Settlement)
			{
				// Settlement animations on both layouts stop before the reel settlement, so no
				// frame animation is left playing afterwards.
				if (null != m_FrameAniScp) m_FrameAniScp.StopAllAni();
				if (null != m_FrameAniScpV) m_FrameAniScpV.StopAllAni();
				if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.StopSettlement();
			}
		}

		/// <summary>
		/// Second entry point that behaves exactly like OnSpinButtonClick.
		/// </summary>
		internal void OnClickSpinButton()
		{
			OnSpinButtonClick();
		}

		/// <summary>
		/// 观众收到停止转动的消息
		/// </summary>
		private void OnStopScrollFromServer()
		{
			if (bIsMyPlayNow)
			{
				return;
			}
			OnSpinButtonClick();
		}
        #endregion

        #region interface

		/// <summary>
		/// 根据是否自动来将自动按钮改为相应状态
		/// </summary>
		internal void ChangeAutoBtnToNormalOrAutoTimes()
		{
			if (!_bIsAutoPasume && _iAutoTimes != 0)
			{
				ClearAllAutoConfig();
				m_GameButtonScp.SetAutoTimesAndLoopBtn(false, _iAutoTimes, false);
				if (null != m_GameButtonScpV) m_GameButtonScpV.SetAutoTimesAndLoopBtn(false, _iAutoTimes, false);
			}
			else
			{
				m_GameButtonScp.UISpinButtonSetEnable(false);
				if (null != m_GameButtonScpV) m_GameButtonScpV.UISpinButtonSetEnable(false);
			}
		}

		/// <summary>
		/// Plays the win scene on both layouts but returns only the horizontal result, so it
		/// returns false when the horizontal player is missing.
		/// </summary>
		internal bool OnPlayWinSceneAni(int id, UIGame18FrameAnimation.WinType type)
		{
			bool result = false;
			if (null != m_FrameAniScp)
			{
				result = m_FrameAniScp.PlayWinAni(id, type);
			}

			if (null != m_FrameAniScpV)
			{
				m_FrameAniScpV.PlayWinAni(id, type);
			}

			return result;
		}

		/// <summary>
		/// Vertical-only variant that returns that player's own result.
		/// </summary>
		internal bool OnPlayWinSceneAniV(int id, UIGame18FrameAnimation.WinType type)
		{
			bool result = false;
			if (null != m_FrameAniScpV)
			{
				result = m_FrameAniScpV.PlayWinAni(id, type);
			}
			return result;
		}

		/// <summary>
		/// Only payloads whose exact runtime type is PrivateDataBase are handled. A message that
		/// fails the sequence check is dropped, because the resync request will reload the room.
		/// </summary>
		private void OnNetReceiveNotify(int ikey, object lparam)
		{
			if (lparam.GetType() != typeof(PrivateDataBase))
			{
				return;
			}
			PrivateDataBase netCmd = (PrivateDataBase)lparam;
			if (CheckNeedRevert(netCmd))
			{
				return;
			}
			OnMessageFromServerlist(netCmd, false);
		}

		/// <summary>
		/// A reconnect whose server sequence is non-zero and equal to the local one means nothing
		/// was missed, so the room is not reloaded; in every other case updateRoom rebuilds
		/// everything.
		/// </summary>
		private void OnReconnectListener(int ikey, object lparam)
		{
			ClientProto.SC_CMD_ROOM_ENTER_body enterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (enterBody == null)
			{
				return;
			}
			if (enterBody.isReconnect)
			{
				ClientProto.FixRoomInfo roomInfo = enterBody.roomInfo;
				CashCoveProto.TableInfo tableInfo = JsonUtility.FromJson<CashCoveProto.TableInfo>(roomInfo.fixRoomPrivate);
				//重连回来的进度和本地一致，不需要刷新
				if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == g_lSeq)
				{
					return;
				}
			}
			updateRoom();
		}

		/// <summary>
		/// 处理进入房间时带回来的上一条消息
		/// </summary>
		private void ProcessLastSubMessage(string lastSubMessage)
		{
			if (string.IsNullOrEmpty(lastSubMessage))
			{
				return;
			}

			ClientProto.SC_CMD_GAME_MESSAGE notify = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(lastSubMessage);

			//上一条消息有可能来自于其他的游戏
			if (notify.gameid.CompareTo(gameid) != 0)
			{
				return;
			}

			try
			{
				PrivateDataBase netCmd;
				netCmd = new PrivateDataBase();

				netCmd.Subcmd = notify.subcmd;
				bool ProcessNeedRevertGameIsFalse = true;
				switch ((SUB_GAME)notify.subcmd)
				{
					case SUB_GAME.SUBS_GAME_START:
						netCmd.GameStart = JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_START>(notify.body.privatedata);

						// Without a pending free game the pay lines are removed, so the replay
						// does not re-show wins from the last round.
						if (!netCmd.GameStart.bHaveSmallGame)
						{
							netCmd.GameStart.winPayLineInfo = null;
						}

						// The player panel is refreshed directly here because the replayed start
						// updates the reels but not the bet score from room data.
						m_PlayerInfoScp.SetBetScore(System.Convert.ToInt64(_iBetCount * _iLineCount * RoomType));
						m_PlayerInfoScp.SetWinScore(netCmd.GameStart.iTotalWinScore);
						m_PlayerInfoScp.UpdatePlayerJetton(netCmd.GameStart.curJetton);
						break;
					case SUB_GAME.SUBS_GAME_SMALLGAME_START:
						netCmd.SmallGameStart = JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_SMALLGAME_START>(notify.body.privatedata);
						// Free-game pay lines are always removed on replay; only totals, counts
						// and the reel result are restored.
						netCmd.SmallGameStart.winPayLineInfo = null;
						m_GameTextScp.SetTotalWinText(UIGameConfig.RoundDown(netCmd.SmallGameStart.iTotalWinScore / RoomType));

						// Used minus total equal to zero means the free game is over, for example
						// 12 used of 12; the view returns to the main game and nothing is
						// replayed.
						if (netCmd.SmallGameStart.curUseFreeTimes - netCmd.SmallGameStart.curTotalFreeTimes == 0)
						{
							//免费游戏已经结束，不再处理
							netCmd.SmallGameStart = null;
							ProcessNeedRevertGameIsFalse = false;
							SetDisplayMode(GameStatus.enGameState_In_CommonGame);
						}
						else
						{
							m_PlayerInfoScp.SetWinScore(netCmd.SmallGameStart.iTotalWinScore);
						}
						break;
					case SUB_GAME.SUBS_LEAVE:
						netCmd.Leave = JsonUtility.FromJson<CashCoveProto.SC_SUBS_LEAVE>(notify.body.privatedata);
						break;
					case SUB_GAME.SUBS_BROAD_CHANGE_BET:
						netCmd.ChangeBet = JsonUtility.FromJson<CashCoveProto.SC_SUBS_BROAD_CHANGE_BET>(notify.body.privatedata);
						break;
					// A line change is not replayed, and neither is any subcommand that reaches
					// the default case, such as a balance refresh or a stop.
					case SUB_GAME.SUBS_BROAD_CHANGE_LINE:
						ProcessNeedRevertGameIsFalse = false;
						break;
                    case SUB_GAME.SUBS_SET_AUTO_TIMES:
						netCmd.SetAutoTimes = JsonUtility.FromJson<CashCoveProto.SC_SUBS_SET_AUTO_TIMES>(notify.body.privatedata);
						break;
					default:
						ProcessNeedRevertGameIsFalse = false;
						break;
				}

				if (ProcessNeedRevertGameIsFalse)
					OnMessageFromServerlist(netCmd, true);
			}
			catch (Exception e)
			{
				Debug.LogError("reverce last command error! " + e.Message + " " + notify.subcmd);
			}
		}

		/// <summary>
		/// 检查消息序号，不连续则重连
		/// </summary>
		private bool CheckNeedRevert(PrivateDataBase serverData)
		{
			bool ret = false;
			switch (serverData.Subcmd)
			{
				case (int)SUB_GAME.SUBS_GAME_START:
					ret = ProcessNeedRevertGame(serverData.GameStart.logicSeq);
					break;
				case (int)SUB_GAME.SUBS_GAME_SMALLGAME_START:
					ret = ProcessNeedRevertGame(serverData.SmallGameStart.logicSeq);
					break;
				case (int)SUB_GAME.SUBS_BROAD_CHANGE_BET:
					ret = ProcessNeedRevertGame(serverData.ChangeBet.logicSeq);
					break;
				case (int)SUB_GAME.SUBS_REFRESH_BALANCE:
					break;
			}
			return ret;
		}

		/// <summary>
		/// 响应服务器发送的消息
		/// </summary>
		/// <param name="serverData"></param>
		/// <param name="fromGmMessageReceve"></param>
		private void OnMessageFromServerlist(PrivateDataBase serverData, bool fromGmMessageReceve)
		{
			switch (serverData.Subcmd)
			{
				// 开始游戏应答
				case (int)SUB_GAME.SUBS_GAME_START:
					ProcessGameStart(serverData.GameStart, fromGmMessageReceve);
					break;
				//免费游戏
				case (int)SUB_GAME.SUBS_GAME_SMALLGAME_START:
					ProcessFreeGameStart(serverData.SmallGameStart, fromGmMessageReceve);
					break;
				case (int)SUB_GAME.SUBS_LEAVE:
					OnPlayerLegveRoom(serverData.Leave);
					break;
				case (int)SUB_GAME.SUBS_BROAD_CHANGE_BET:
					OnPlayerChangeBet(serverData.ChangeBet);
					break;
				case (int)SUB_GAME.SUBS_SET_AUTO_TIMES:
					OnPlayerSetAutoTimes(serverData.SetAutoTimes);
					break;
				case (int)SUB_GAME.SUBS_REFRESH_BALANCE:
					OnPlayerRefreshBalance(serverData.RefreshBalance);
					break;
				case (int)SUB_GAME.SUBS_STUFF_OUT_OVER:
					OnStopScrollFromServer();
					break;
			}
		}

		/// <summary>
		/// Accepts a server sequence equal to the local one or up to two ahead. For example, with
		/// g_lSeq 5 the values 5, 6 and 7 are accepted and stored, while 4 or 8 causes a resync.
		/// </summary>
		private bool ProcessNeedRevertGame(int reg)
		{
			Debug.LogError("ISEQ:" + reg + ":" + g_lSeq);

			//消息序号不连续，说明丢失了消息，需要重连
			if (g_lSeq != reg && g_lSeq != reg - 1 && g_lSeq != reg - 2)
			{
				Debug.LogError("ProcessNeedRevertGame:" + reg + ":" + g_lSeq);

				// Setting the counter to -1 makes later sequenced messages fail the window too,
				// until a room reload sets it again. The heartbeat time is moved 2 seconds ahead
				// before the resync request is sent.
				g_lSeq = -1;
				NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
				NetManager.SendRevertGame();
				return true;
			}

			g_lSeq = reg;
			return false;
		}

		/// <summary>
		/// Called after each sequenced request, so the local counter moves with the reply the
		/// server will send back and that reply stays inside the accepted window.
		/// </summary>
		private void AddLogicSeq()
		{
			g_lSeq = g_lSeq + 1;
		}

		/// <summary>
		/// 发送房间退出请求
		/// </summary>
		internal void UserClickBack()
        {
            //免费游戏中禁止退出
            if (bIsMyPlayNow && curGameStatus == GameStatus.enGameState_In_SmallGame)
            {
				// The seat owner cannot leave during a running free game; watchers can.
				ShowTips(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }

            if (_gTuichuBox != null)
            {
				UIManager.HidePage(UIManager.MessageBoxPagePath);
				_gTuichuBox = null;
			}
			else
			{
				_gTuichuBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);

				var messageBox = _gTuichuBox.GetComponent<UIMessageBoxPage>();
				if (messageBox != null)
				{
					messageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE),
					RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), BackClick);
				}
			}
        }

		/// <summary>
		/// 返回大厅
		/// </summary>
		internal void RequestBackLobby()
		{
			RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_CashCove);
			UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
			string sampleToJson = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY() { cmd = 32 });
			NetManager.Send(sampleToJson, false);
		}

        /// <summary>
        /// A leave for another account clears this screen's player panel and totals and sets
        /// bIsMyPlayNow, which turns on the bet controls. A leave for the local account closes
        /// dialogs, updates coins and either kicks now or defers the kick.
        /// </summary>
        private void OnPlayerLegveRoom(CashCoveProto.SC_SUBS_LEAVE exitRoom)
        {
            if (exitRoom.levelPlayerId.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                UpdatePlayerJetton(PlayerStatus.enPlayerState_Init, string.Empty);

				m_GameTextScp.SetTotalWinText(0);
                m_GameTextScp.SetTotalBetValue(0);
                bIsMyPlayNow = true;
                return;
            }

			UIManager.HidePage(UIManager.MessageBoxPagePath);

			_gTuichuBox = null;

			UIManager.HidePage(UIManager.WaitTipsPage_PATH);

			if (exitRoom.result)
			{
				if(exitRoom.jetton > -999999999)
                {
					RenteZo<LoginManager>.GetInstance().SetAllCoin(exitRoom.jetton);
				}
				_sKnickReason = exitRoom.reason;
				//转动中被踢出，等转动结束后再踢出
				if (m_ScrollWhirlScp.GetReelStatus() != UIGame18ScrollWhirlScp.ReelStatus.Stopped)
				{
					if (curGameStatus == GameStatus.enGameState_In_CommonGame || curGameStatus == GameStatus.enGameState_In_SmallGame)
					{
						_bKnickFromServerForGetoutAfterScroll = true;
						return;
					}
				}

				// Without bMustOut the kick is also deferred, so the player leaves only after the
				// next round finishes.
				if (exitRoom.bMustOut)
				{
					ProcessKickOutOfRoom();
				}
                else
				{
					_bKnickFromServerForGetoutAfterScroll = true;
				}
			}
			else
			{
				// A failed leave only shows the server reason as a tip, and the player stays in
				// the room.
				GameManager.ProcessUserBox(exitRoom.reason, GameManager.ProcessEvent.enType_Tip, string.Empty);
			}
		}

		/// <summary>
		/// Acts only while the game state is current, so calls after the state has changed do
		/// nothing. The lobby receives the stored reason as its back reason.
		/// </summary>
		private void ProcessKickOutOfRoom()
		{
			if (StateManager.GetCurStateName() == "CStateGame")
			{
				StateManager.ChangeState("CStateHome", false);
				RenteZo<LobbyManager>.GetInstance().backReason = GameManager.FormatMessage(_sKnickReason);
			}
		}

		/// <summary>
		/// 刷新房间数据和相关页面
		/// </summary>
		private void updateRoom()
		{
			ClientProto.SC_CMD_ROOM_ENTER_body enterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (enterBody == null)
			{
				return;
			}
			ResetAllAni();
			ClientProto.FixRoomInfo roomInfo = enterBody.roomInfo;
			if (roomInfo == null)
			{
				Debug.LogError("RoomInfo is null !!");
				return;
			}
			string fixRoomPrivate = roomInfo.fixRoomPrivate;
			if (fixRoomPrivate == null)
			{
				Debug.LogError("fixRoomPrivate is null!!");
				return;
			}
			CashCoveProto.TableInfo tableInfo = JsonUtility.FromJson<CashCoveProto.TableInfo>(fixRoomPrivate);
			// The local user counts as owner unless the first member in the list is someone else;
			// with an empty member list ownership stays true.
			_bIsMyPlayNow = true;
			g_lSeq = tableInfo.logicSeq;
			_roomType = tableInfo.roomType == 0f ? 1f : tableInfo.roomType;
			_iLineCount = 1;
			// Example: a table bet count of 20 gives a display bet of 2.0.
			_iBetCount = tableInfo.betCnt / _betMultiple;
			bIsForbidGetscore = false;
			_bIsFreeGameWill = false;
			_bIsAutoPasume = false;
			_lFreeGameTotalWin = 0;
			_fLocalResendOrRecetStartTime = -1;
			_iBetAray = tableInfo.betArry;
			_lLastServerTimestamp = tableInfo.curTimestamp;
			if (enterBody.memberlist.Length > 0)
			{
				m_PlayerInfoScp.SetPlayerInfo(enterBody.memberlist[0].icon, tableInfo.curJetton, enterBody.memberlist[0].name);
				if (enterBody.memberlist[0].id.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
				{
					_bIsMyPlayNow = false;
				}
			}
			// Assigning the property applies the ownership visuals once, after the backing field
			// has its final value.
			bIsMyPlayNow = _bIsMyPlayNow;
			m_GameTextScp.SetUniqueIdText(tableInfo.gameUniqueId.ToString());
			m_GameTextScp.SetRoomIdText(roomInfo.roomId);
			long betScore = Convert.ToInt64(_iBetCount * _iLineCount);
			m_GameTextScp.SetTotalBetValue(betScore);
			m_GameTextScp.SetTotalWinText(0);
			// The display mode from the table is set first, but UpdatePlayerJetton below may
			// switch it again according to the player state.
			SetDisplayMode(tableInfo.gameStatus);
			m_GameButtonScp.UISpinButtonSetEnable(true);
			m_GameButtonScp.SetAutoTimesAndLoopBtn(false, 0, false);
			m_GameButtonScp.UIBetButtonsSetEnable();
			m_GameButtonScp.InitialBetMenu(tableInfo.betArry);
			if (null != m_GameButtonScpV)
			{
				m_GameButtonScpV.UISpinButtonSetEnable(true);
				m_GameButtonScpV.SetAutoTimesAndLoopBtn(false, 0, false);
				m_GameButtonScpV.UIBetButtonsSetEnable();
				m_GameButtonScpV.InitialBetMenu(tableInfo.betArry);
			}
			SetupWithAutoTimes(0);
			m_GameTextScp.ResetRoundIndex(1);
			m_GameTextScp.SetOneBetText(_iBetCount, _iLineCount);
			UpdatePlayerJetton((PlayerStatus)tableInfo.playerState, tableInfo.sceneInfo);
			ProcessLastSubMessage(tableInfo.lastSubMessage);

			GameObject tipsGo = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (tipsGo != null)
			{
				UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
				if (tipsPage != null)
				{
					// The open-room tip is formatted with 1 and the room multiplier and shown for
					// 2 seconds.
					string tips = string.Format(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, RoomType);
					tipsPage.OpenTipsPage(tips, 2f);
				}
			}
		}

		/// <summary>
		/// 处理游戏开始
		/// </summary>
		/// <param name="pData"></param>
		/// <param name="fromGmMessageReceve"></param>
		private void ProcessGameStart(CashCoveProto.SC_SUBS_GAME_START pData, bool fromGmMessageReceve)
		{
			m_PlayerInfoScp.UpdatePlayerJetton(pData.curJetton);
			_lFreeGameTotalWin = 0L;
			//本次游戏收到了就置空
			_fLocalResendOrRecetStartTime = -1;
			if (!fromGmMessageReceve)
			{
				_lLastServerTimestamp = pData.timestamp;
			}

			ResetAllAni();

			// The bet comes from the message, not from local state, so watchers and a reconnecting
			// owner show the bet the server actually used.
			_iBetCount = (float)pData.iBet / _betMultiple;
			_iLineCount = 1;
			_lCurTotalWin = pData.iTotalWinScore;
			m_GameTextScp.SetTotalWinText(0);

			SetDisplayMode(GameStatus.enGameState_In_CommonGame);

			m_GameTextScp.SetTotalBetValue(Convert.ToInt64(_iBetCount * _iLineCount));
			m_PlayerInfoScp.SetBetScore(Convert.ToInt64(_iBetCount * _iLineCount * RoomType));

			string[,] curList = GetIcationByServerDataList(pData.iLineBolck);
			m_ScrollWhirlScp.SetReelIcations(curList);

			// Multiplier 1: the main game never multiplies line wins.
			long _lCurGameWin = GetWinScoreByServerData(pData.winPayLineInfo, 1);

			//滚动，显示完成以后直接加上服务器返回的赢分分数
			m_ScrollWhirlScp.AddWinScoreToControlerAndText(pData.winPayLineInfo, _lCurTotalWin, _lCurGameWin, 1);

			m_ScrollWhirlScp.ReverceStartWinScroll(pData.timestamp);

			//通知免费游戏开始
			_bIsFreeGameWill = pData.bHaveSmallGame;

			// A pending free game pauses auto, so Update starts nothing, and UserDoStartGetScore
			// refuses while _bIsFreeGameWill is set, until the trigger coroutine clears it.
			if (_bIsFreeGameWill)
			{
				ClearAllAutoConfig();
			}

			//管理自动切换
			SetupWithAutoTimes(pData.autoTimes);
			// The button shows auto as running only when auto is on and not paused.
			m_GameButtonScp.SetAutoTimesAndLoopBtn(_bIsAuto && !_bIsAutoPasume, pData.autoTimes, true);
			if (null != m_GameButtonScpV) m_GameButtonScpV.SetAutoTimesAndLoopBtn(_bIsAuto && !_bIsAutoPasume, pData.autoTimes, true);

			//日志文字
			m_GameTextScp.SetUniqueIdText(pData.periode.ToString());
			// Builds the debug text per pay line, where Total Win is winScore times CurBet divided
			// by 10; for example odds 50 at bet 2 give 10.
			if (null != pData.winPayLineInfo)
			{
				string temp = string.Empty;

				for (int i = 0; i < pData.winPayLineInfo.Length; ++i)
				{
					temp = temp + "Periode : " + pData.periode.ToString() + "\n";
					temp = temp + "combination : " + GetWinCombination(pData.winPayLineInfo[i].symbolList) + "\n";
					temp = temp + "Bet amount : " + CurBet.ToString() + "\n";
					temp = temp + "Odds : " + pData.winPayLineInfo[i].winScore.ToString() + "\n";
					temp = temp + "Total Win : " + ((long)(pData.winPayLineInfo[i].winScore * CurBet / _betMultiple)).ToString() + "\n";
					temp = temp + "......................................\n";
				}

				m_GameTextScp.SetDebugText(temp);
			}
		}

		/// <summary>
		/// 处理免费游戏开始
		/// </summary>
		/// <param name="pData"></param>
		/// <param name="fromGmMessageReceve"></param>
		private void ProcessFreeGameStart(CashCoveProto.SC_SUBS_GAME_SMALLGAME_START pData, bool fromGmMessageReceve)
		{
			m_PlayerInfoScp.UpdatePlayerJetton(pData.curJetton);
			ResetAllAni();
			_fLocalResendOrRecetStartTime = -1;
			if (!fromGmMessageReceve)
			{
				_lLastServerTimestamp = pData.timestamp;
			}

			// Example: total 12 with 4 used leaves 8, so Update keeps sending free starts.
			_iFreeTimes = pData.curTotalFreeTimes - pData.curUseFreeTimes;
			_lCurTotalWin = pData.iTotalWinScore;

			SetDisplayMode(GameStatus.enGameState_In_SmallGame);

			//显示文字数量
			m_GameTextScp.SetTotalBetValue(Convert.ToInt64(_iBetCount * _iLineCount));

			m_GameTextScp.ResetRoundIndex(1);
			m_GameTextScp.SetFreeGameTimes(pData.curUseFreeTimes, pData.curTotalFreeTimes);
			_iFreeGameAllowTimes = 0;
			//滚动
			string[,] curList = GetIcationByServerDataList(pData.iLineBolck);
			m_ScrollWhirlScp.SetReelIcations(curList);

			// The multiplier iTimes is applied after the per-line rounding in
			// GetWinScoreByServerData.
			long _lCurGameWin = GetWinScoreByServerData(pData.winPayLineInfo, pData.iTimes);

			m_ScrollWhirlScp.AddWinScoreToControlerAndText(pData.winPayLineInfo, _lCurTotalWin, _lCurGameWin, pData.iTimes);
			m_ScrollWhirlScp.ReverceStartWinScroll(pData.timestamp);

			_bIsFreeGameAdd = pData.bAddSmallGame;
			_lFreeGameTotalWin = pData.iTotalWinScore;

			//显示当前倍数
			if (null != m_TextForMultiplierScp) m_TextForMultiplierScp.LightMultiplier(pData.iTimes - 1);
			if (null != m_TextForMultiplierScpV) m_TextForMultiplierScpV.LightMultiplier(pData.iTimes - 1);

			//日志文字
			if (null != pData.winPayLineInfo)
			{
				string temp = string.Empty;

				for (int i = 0; i < pData.winPayLineInfo.Length; ++i)
				{
					temp = temp + "Periode : - \n";
					temp = temp + "combination : " + GetWinCombination(pData.winPayLineInfo[i].symbolList) + "\n";
					temp = temp + "Bet amount : " + CurBet.ToString() + "\n";
					temp = temp + "Odds : " + pData.winPayLineInfo[i].winScore.ToString() + "\n";
					temp = temp + "Times : " + pData.iTimes.ToString() + "x\n";
					// Round win for a line is odds times bet times multiplier divided by 10; for
					// example odds 20, bet 2 and 3x give 12.
					temp = temp + "Round Win : " + ((long)(pData.winPayLineInfo[i].winScore * CurBet * pData.iTimes / _betMultiple)).ToString() + "\n";
					temp = temp + "Total Win : " + UIGameConfig.RoundDown(_lCurTotalWin / RoomType).ToString() + "\n";
					temp = temp + "......................................\n";
				}

				m_GameTextScp.SetDebugText(temp);
			}
		}

		/// <summary>
		/// The server broadcast of a bet change updates owner and watchers alike; local bet changes
		/// happen only here, never when the request is sent.
		/// </summary>
		private void OnPlayerChangeBet(CashCoveProto.SC_SUBS_BROAD_CHANGE_BET pData)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_BET_CHANGE));

			_iBetCount = (float)pData.bet / _betMultiple;
			m_GameTextScp.SetOneBetText(_iBetCount, _iLineCount);
			m_GameTextScp.SetTotalBetValue(Convert.ToInt64(_iBetCount * _iLineCount));
			m_GameButtonScp.UIBetButtonsSetEnable();
			if (null != m_GameButtonScpV) m_GameButtonScpV.UIBetButtonsSetEnable();
		}

		/// <summary>
		/// Applies the server-confirmed auto count and arms the timer for an immediate start, so a
		/// positive count begins spinning on the next frame if nothing blocks it.
		/// </summary>
		private void OnPlayerSetAutoTimes(CashCoveProto.SC_SUBS_SET_AUTO_TIMES pData)
		{
			SetupWithAutoTimes(pData.autoTimes);

			m_GameButtonScp.SetAutoTimesAndLoopBtn(_bIsAuto, pData.autoTimes, false);
			m_GameButtonScp.UISpinButtonSetEnable(true);
			if (null != m_GameButtonScpV)
			{
				m_GameButtonScpV.SetAutoTimesAndLoopBtn(_bIsAuto, pData.autoTimes, false);
				m_GameButtonScpV.UISpinButtonSetEnable(true);
			}

			OnChangeAutoOrLoop(true);
		}

		/// <summary>
		/// Shows the refreshed balance and hides the win score display.
		/// </summary>
		private void OnPlayerRefreshBalance(CashCoveProto.SC_SUBS_REFRESH_BALANCE pData)
		{
			m_PlayerInfoScp.UpdatePlayerJetton(pData.allPacketJetton);
			m_PlayerInfoScp.SetWinScoreVisible(false);
		}

		#endregion

		#region processs message

		/// <summary>
		/// Bet changes are allowed only for the owner, in the init or main state, with stopped
		/// reels.
		/// </summary>
		internal bool bCanClickChangeBet()
		{
			bool bCanClick = false;
			if (!bIsMyPlayNow)
			{
				return false;
			}
			if (curGameStatus == GameStatus.enGameState_Init || curGameStatus == GameStatus.enGameState_In_CommonGame)
			{
				if (m_ScrollWhirlScp.GetReelStatus() == UIGame18ScrollWhirlScp.ReelStatus.Stopped)
				{
					bCanClick = true;
				}
			}
			return bCanClick;
		}

        /// <summary>
        /// During a free game this only re-enables the bet buttons and sends nothing. Otherwise it
        /// sends the array entry at idx; the displayed bet changes when the broadcast returns.
        /// </summary>
        internal void OnBet(int idx)
        {
            if (!bIsMyPlayNow)
            {
                return;
            }

            if (_iBetAray == null)
            {
                return;
            }

            if (_curGameStatus == GameStatus.enGameState_In_SmallGame)
            {
                m_GameButtonScp.UIBetButtonsSetEnable();
                if (null != m_GameButtonScpV) m_GameButtonScpV.UIBetButtonsSetEnable();
                return;
            }
            CashCoveProto.CS_SUBS_BROAD_CHANGE_BET tempCMD = new CashCoveProto.CS_SUBS_BROAD_CHANGE_BET();
            tempCMD.bet = _iBetAray[idx];
            string sampleToJson = JsonUtility.ToJson(tempCMD);

            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_BROAD_CHANGE_BET, sampleToJson);
            AddLogicSeq();
        }

		/// <summary>
		/// 按步长切换下注额，超出范围时循环
		/// </summary>
		internal void OnChangeBet(int isFlag)
		{
			if (!bIsMyPlayNow)
			{
				return;
			}

			if (_curGameStatus == GameStatus.enGameState_In_SmallGame)
			{
				m_GameButtonScp.UIBetButtonsSetEnable();
				if (null != m_GameButtonScpV) m_GameButtonScpV.UIBetButtonsSetEnable();
				return;
			}

			if (!bCanClickChangeBet())
            {
                return;
            }
            // If no entry matches the current bet, index stays 0 and the first bet is sent without
            // applying the step.
            int index = 0;
            for (int i = 0; i < _iBetAray.Length; ++i)
            {
                if (Convert.ToInt64(_iBetCount * _betMultiple) == _iBetAray[i])
                {
                    index = i + isFlag;
                    break;
                }
            }

            if (index < 0)
            {
                index = _iBetAray.Length - 1;
            }
            if (index >= _iBetAray.Length)
            {
                index = 0;
            }

            CashCoveProto.CS_SUBS_BROAD_CHANGE_BET tempCMD = new CashCoveProto.CS_SUBS_BROAD_CHANGE_BET();
            tempCMD.bet = _iBetAray[index];

            string sampleToJson = JsonUtility.ToJson(tempCMD);

            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_BROAD_CHANGE_BET, sampleToJson);

			AddLogicSeq();
		}

        /// <summary>
        /// 发送普通游戏开始
        /// </summary>
		internal bool UserDoStartGetScore()
        {
			if (!bIsMyPlayNow)
			{
				return false;
			}

			if (bIsForbidGetscore)
			{
				return false;
			}
			if (_bIsFreeGameWill)
            {
				return false;
            }
			if (!m_PlayerInfoScp.CheckPlayJettonIsEnough(Convert.ToInt64(_iBetCount * _iLineCount * RoomType)))
			{
				// Running out of coins during auto ends auto locally and on the server; a manual
				// press shows the shortage tip instead.
				if(_bIsAuto)
				{
					ClearAutoGame();
				}
				else
				{
					ShowTips(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
				}
				return false;
			}

			CashCoveProto.CS_SUBS_GAME_START tempCMD = new CashCoveProto.CS_SUBS_GAME_START();

			// Example: a display bet of 2.5 is sent as 25.
			tempCMD.iBet = Convert.ToInt32(_iBetCount * _betMultiple);
			tempCMD.bIsAuto = _bIsAuto;

            string sampleToJson = JsonUtility.ToJson(tempCMD);

            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_GAME_START, sampleToJson);

			AddLogicSeq();

			//手动转的时候，按钮不可点击
			if (!_bIsAuto)
			{
				m_GameButtonScp.UISpinButtonSetGray();
				if (null != m_GameButtonScpV) m_GameButtonScpV.UISpinButtonSetGray();
			}

			//添加超时
			_fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + UIGameConfig.fWaitSeverGameStartMSGReceverTime;

			return true;
        }

        /// <summary>
        /// 发送免费游戏开始
        /// </summary>
		internal void UserDoFreeGameStart()
        {
			if (!bIsMyPlayNow)
			{
				return;
			}
			if (bIsForbidGetscore)
			{
				return;
			}

			if (_iFreeTimes <= 0)
            {
				return;
            }

            CashCoveProto.CS_SUBS_GAME_START tempCMD = new CashCoveProto.CS_SUBS_GAME_START();
            string sampleToJson = JsonUtility.ToJson(tempCMD);

            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_GAME_SMALLGAME_START, sampleToJson);

			AddLogicSeq();

			//添加超时
			_fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + UIGameConfig.fWaitSeverGameStartMSGReceverTime;
        }

		/// <summary>
		/// 通知服务器停止转动
		/// </summary>
		internal void SendStopScroll()
		{
			CashCoveProto.CS_SUBS_SET_AUTO_TIMES tempCMD = new CashCoveProto.CS_SUBS_SET_AUTO_TIMES();
			string sampleToJson = JsonUtility.ToJson(tempCMD);

			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_STUFF_OUT_OVER, sampleToJson);
		}

		/// <summary>
		/// 请求刷新余额
		/// </summary>
		internal void RequestRefreshBalance()
		{
			CashCoveProto.SC_SUBS_REFRESH_BALANCE tempCMD = new CashCoveProto.SC_SUBS_REFRESH_BALANCE();
			string sampleToJson = JsonUtility.ToJson(tempCMD);

			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_REFRESH_BALANCE, sampleToJson);
		}

		/// <summary>
		/// Reactivates the cached rule page when it exists; otherwise creates it through
		/// UIManager.baw and keeps the result.
		/// </summary>
		internal void OnClickAHelpButton()
		{
			if (null != m_RuleRoot)
			{
				m_RuleRoot.SetActive(true);
				return;
			}
			m_RuleRoot = UIManager.baw(UIManager.GAME18_RULE_PAGE_PATH, GameDefine.GameEnum.CashCove.ToString());
		}

		/// <summary>
		/// Hides the rule page and drops the cache, so the next help click creates it again.
		/// </summary>
		internal void OnClickAHelpCloseButton()
		{
			if (null != m_RuleRoot)
			{
				UIManager.HidePage(UIManager.GAME18_RULE_PAGE_PATH);
				m_RuleRoot = null;
			}
		}

		/// <summary>
		/// 设置自动转的次数
		/// </summary>
		internal void SetAutoGameTimes(int iSetAutoTimes)
		{
			if (!bIsMyPlayNow)
			{
				return;
			}
			CashCoveProto.CS_SUBS_SET_AUTO_TIMES tempCMD = new CashCoveProto.CS_SUBS_SET_AUTO_TIMES();
			tempCMD.autoTimes = iSetAutoTimes;

			string sampleToJson = JsonUtility.ToJson(tempCMD);

			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, gameid, (int)SUB_GAME.SUBS_SET_AUTO_TIMES, sampleToJson);

			AddLogicSeq();
		}

		/// <summary>
		/// 清除自动次数并通知服务器
		/// </summary>
		internal void ClearAutoGame()
		{
			SetupWithAutoTimes(0);
			m_GameButtonScp.UISpinButtonSetEnable(true);
			if (null != m_GameButtonScpV) m_GameButtonScpV.UISpinButtonSetEnable(true);
			SetAutoGameTimes(0);
		}

		internal void DisableAutoBtn()
		{
			m_GameButtonScp.UISpinButtonSetEnable(false);
			if (null != m_GameButtonScpV) m_GameButtonScpV.UISpinButtonSetEnable(false);
		}

		/// <summary>
		/// Called after a free game ends: it re-enables buttons, resumes auto with the normal delay
		/// when a count remains, and restarts the long-press cycle if the button is still held.
		/// </summary>
		internal void RestoreAutoBtn()
		{
			m_GameButtonScp.UISpinButtonSetEnable(true);
			m_GameButtonScp.SetAutoTimesAndLoopBtn(_bIsAuto, _iAutoTimes, false);
			if (null != m_GameButtonScpV)
			{
				m_GameButtonScpV.UISpinButtonSetEnable(true);
				m_GameButtonScpV.SetAutoTimesAndLoopBtn(_bIsAuto, _iAutoTimes, false);
			}
			if (_iAutoTimes > 0)
			{
				OnChangeAutoOrLoop(false);
			}

			if (null != m_SpinButton && m_SpinButton.ClickStatus == UIGame18SpinButton.EnClickStatus.LongStatus)
			{
				UpdateAutoNextTime(false);
			}
		}

		/// <summary>
		/// Stops all running effects before switching to the main view, so no free-game tween keeps
		/// running in it.
		/// </summary>
		internal void ResetToCommonGame()
		{
			ResetAllAni();
			SetDisplayMode(GameStatus.enGameState_In_CommonGame);
		}

        /// <summary>
        /// free game displaying
        /// </summary>
        private void SetDisplayMode(GameStatus status)
        {
            //重置
            m_MainGameRoot.SetActive(false);
            m_MainGameRoot.transform.parent.gameObject.SetActive(false);
            if (null != m_MainGameRootV)
            {
                m_MainGameRootV.SetActive(false);
                m_MainGameRootV.transform.parent.gameObject.SetActive(false);
            }
            if (null != m_MainGameLogo) m_MainGameLogo.SetActive(false);
            if (null != m_MainGameLogoV) m_MainGameLogoV.SetActive(false);

            if (null != m_FreeGameLogo) m_FreeGameLogo.SetActive(false);
            if (null != m_FreeGameLogoV) m_FreeGameLogoV.SetActive(false);
            if (null != m_FreeGameRoot) m_FreeGameRoot.SetActive(false);
            if (null != m_FreeGameRootV) m_FreeGameRootV.SetActive(false);
            if (null != m_FreeGameTriggerRoot) m_FreeGameTriggerRoot.SetActive(false);
            if (null != m_FreeGameTriggerRootV) m_FreeGameTriggerRootV.SetActive(false);
            if (null != m_FreeWinRoot) m_FreeWinRoot.SetActive(false);
            if (null != m_FreeWinRootV) m_FreeWinRootV.SetActive(false);

            if (null != m_MainGameBGImg) m_MainGameBGImg.color = _hideBlackColor;
            if (null != m_MainGameBGImgV) m_MainGameBGImgV.color = _hideBlackColor;
            if (null != m_FreeGameBGImg) m_FreeGameBGImg.color = _hideBlackColor;
            if (null != m_FreeGameBGImgV) m_FreeGameBGImgV.color = _hideBlackColor;

            _curGameStatus = status;
            switch (status)
            {
                case GameStatus.enGameState_Init:
                case GameStatus.enGameState_In_CommonGame:
					RenteZo<SoundManager>.GetInstance().backgroundSoundPlay(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_BG_DRAGON));
					m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (null != m_MainGameRootV)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.UIMenuBetButtonSetVisible(true);
                    if (null != m_GameButtonScpV) m_GameButtonScpV.UIMenuBetButtonSetVisible(true);
                    // Returns the spin button from any stop state to its default look when the
                    // main game is shown.
                    m_SpinButton.FromStopStatusToDefault();
                    if (null != m_SpinButtonV) m_SpinButtonV.FromStopStatusToDefault();

                    if (null != m_MainGameLogo)
                    {
                        m_MainGameLogo.SetActive(true);
                        m_MainGameLogo.transform.localScale = Vector3.one;
                    }
                    if (null != m_MainGameLogoV)
                    {
                        m_MainGameLogoV.SetActive(true);
                        m_MainGameLogoV.transform.localScale = Vector3.one;
                    }
                    if (null != m_MainGameBGImg) m_MainGameBGImg.color = _showColor;
                    if (null != m_MainGameBGImgV) m_MainGameBGImgV.color = _showColor;
                    break;
                case GameStatus.enGameState_In_SmallGame:
					RenteZo<SoundManager>.GetInstance().backgroundSoundPlay(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_BG_FREEGAME));

					m_FreeGameRoot.SetActive(true);
                    m_FreeGameRoot.transform.parent.gameObject.SetActive(true);
                    if (null != m_FreeGameRootV)
                    {
                        m_FreeGameRootV.SetActive(true);
                        m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.UIMenuBetButtonSetVisible(false);
                    if (null != m_GameButtonScpV) m_GameButtonScpV.UIMenuBetButtonSetVisible(false);
                    if (null != m_FreeGameLogo)
                    {
                        m_FreeGameLogo.SetActive(true);
                        m_FreeGameLogo.transform.localScale = Vector3.one;
                    }
                    if (null != m_FreeGameLogoV)
                    {
                        m_FreeGameLogoV.SetActive(true);
                        m_FreeGameLogoV.transform.localScale = Vector3.one;
                    }

                    // The multiplier display is reinitialised each time the free-game view is
                    // entered.
                    if (null != m_TextForMultiplierScp) m_TextForMultiplierScp.Init();
                    if (null != m_TextForMultiplierScpV) m_TextForMultiplierScpV.Init();

                    if (null != m_FreeGameBGImg) m_FreeGameBGImg.color = _showColor;
                    if (null != m_FreeGameBGImgV) m_FreeGameBGImgV.color = _showColor;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// process update playerJetton
        /// </summary>
        /// <param name="playerStatus"></param>
        /// <param name="initTableInfo"></param>
        private void UpdatePlayerJetton(PlayerStatus playerStatus, string initTableInfo)
        {
            if (!m_PlayerInfoScp) return;

            _curPlayerStatus = playerStatus;

            switch (playerStatus)
            {
                case PlayerStatus.enPlayerState_None:
                case PlayerStatus.enPlayerState_Init:
                    m_PlayerInfoScp.SetToDefault();
                    SetDisplayMode(GameStatus.enGameState_In_CommonGame);
                    break;
                case PlayerStatus.enPlayerState_Sit:
                    m_PlayerInfoScp.SetBetScoreVisible(false);
                    SetDisplayMode(GameStatus.enGameState_In_CommonGame);
                    break;
                case PlayerStatus.enPlayerState_Playing_CommonGame_Show:
					m_PlayerInfoScp.SetBetScoreVisible(false);
                    SetDisplayMode(GameStatus.enGameState_In_CommonGame);
					OnCommonGameShowStatusDueToPlayerJoinGame(initTableInfo);
                    break;
                case PlayerStatus.enPlayerState_Playing_Small_Game_Show:
					m_PlayerInfoScp.SetBetScoreVisible(false);
                    SetDisplayMode(GameStatus.enGameState_In_SmallGame);
                    OnSmallGameShowStatusDueToPlayerJoinGame(initTableInfo);
                    break;
                case PlayerStatus.enPlayerState_OffLine:
                    m_PlayerInfoScp.SetToDefault();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Restores the remaining auto count of a main game in progress and arms the timer with the
        /// normal delay.
        /// </summary>
        private void OnCommonGameShowStatusDueToPlayerJoinGame(string lastSybmess)
        {
            CashCoveProto.CommonGame_Show_Scene netStruct = JsonUtility.FromJson<CashCoveProto.CommonGame_Show_Scene>(lastSybmess);

            SetupWithAutoTimes(netStruct.remaindAutoTimes);
            OnChangeAutoOrLoop(false);
            m_GameButtonScp.SetAutoTimesAndLoopBtn(_bIsAuto, netStruct.remaindAutoTimes, false);
            if (null != m_GameButtonScpV) m_GameButtonScpV.SetAutoTimesAndLoopBtn(_bIsAuto, netStruct.remaindAutoTimes, false);
        }

        /// <summary>
        /// Restores a free game in progress: totals, the used and total display, and the remaining
        /// spins, which are total minus used.
        /// </summary>
        private void OnSmallGameShowStatusDueToPlayerJoinGame(string lastSybmess)
        {
            CashCoveProto.FreeGame_Scene netStruct = JsonUtility.FromJson<CashCoveProto.FreeGame_Scene>(lastSybmess);

			_lCurTotalWin = netStruct.totalWin;
			_lFreeGameTotalWin = netStruct.totalWin;
			m_GameTextScp.SetFreeGameTimes(netStruct.curFreeTimes, netStruct.TotalFreeTimes);
            _iFreeTimes = netStruct.TotalFreeTimes - netStruct.curFreeTimes;
            _iFreeGameAllowTimes = 0;

            // Used minus total at or above zero means the round has finished. This line then
            // switches the view back to the main game, overriding the free-game mode set
            // just before.
            if (netStruct.curFreeTimes - netStruct.TotalFreeTimes >= 0)
            {
                SetDisplayMode(GameStatus.enGameState_In_CommonGame);
            }
        }

        /// <summary>
        /// Each line is converted with CurBet, divided by _betMultiple and RoomType, and rounded by
        /// UIGameConfig.RoundDown; the sum is then multiplied by mulTime and RoomType. Example: two
        /// lines of odds 30 at bet 2, room 1 and 3x give 6 plus 6, then 36.
        /// </summary>
        private long GetWinScoreByServerData(CashCoveProto.winPayLine[] payLines, int mulTime)
        {
            long winScore = 0;
            if (null != payLines)
            {
                for (int i = 0; i < payLines.Length; ++i)
                {
					winScore += UIGameConfig.RoundDown(payLines[i].winScore * CurBet / _betMultiple / RoomType);
				}
            }
            return UIGameConfig.RoundDown(winScore * mulTime * RoomType);
        }

		/// <summary>
		/// 将服务器发送的图标列表转换为 5x3 的矩阵
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		private string[,] GetIcationByServerDataList(CashCoveProto.SymbolInfo[] info)
        {
            if (null == info)
            {
                return null;
            }
            string[,] icationList = new string[5, 3];
            for (int i = 0; i < info.Length; ++i)
            {
                if (info[i].Symbol != null && info[i].posX >= 0 && info[i].posX <= 4 && info[i].posY >= 0 && info[i].posY <= 2)
                    icationList[info[i].posX, info[i].posY] = info[i].Symbol;
            }

            return icationList;
        }

		/// <summary>
		/// Builds debug text from the first symbol followed by each symbol's row in parentheses;
		/// for example three symbols on rows 0, 1 and 1 give the symbol followed by (0)(1)(1).
		/// </summary>
		private string GetWinCombination(CashCoveProto.SymbolInfo[] info)
		{
			var stb = new System.Text.StringBuilder();
			if (null != info)
			{
				stb.Append(info[0].Symbol);
				for (int i = 0; i < info.Length; ++i)
				{
					stb.Append(string.Format("({0})", info[i].posY));
				}
			}

			return stb.ToString();
		}
		#endregion

		#region  玩家和UI交互操作相关
		/// <summary>
		/// 退出确认框的回调
		/// </summary>
		private void BackClick(enMessageBoxCallBackEvent evt)
		{
			if (evt == enMessageBoxCallBackEvent.OK)
			{
				RequestBackLobby();
			}
			else
			{
				UIManager.HidePage(UIManager.MessageBoxPagePath);

				_gTuichuBox = null;
			}
		}

		/// <summary>
		/// Shows a tip for 1 second.
		/// </summary>
		internal void ShowTips(string text)
		{
			GameObject tipsGo = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (tipsGo != null)
			{
				UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
				if (tipsPage != null)
				{
					tipsPage.OpenTipsPage(text, 1f);
				}
			}
		}

		/// <summary>
		/// 更改玩家是进行[自动回转]还是[自己回转]的模式
		/// </summary>
		private void OnChangeAutoOrLoop(bool isDerict)
		{
			_bIsAutoPasume = false;
			UpdateAutoNextTime(isDerict);
		}

		/// <summary>
		/// 计算下一次自动开始的时间
		/// </summary>
		private void UpdateAutoNextTime(bool bImmediately)
		{
			bool bNeedAuto = false;
			if (_curGameStatus == GameStatus.enGameState_In_SmallGame)
			{
				bNeedAuto = true;
			}
			else if (_bIsAutoPasume)
			{
				bNeedAuto = false;
			}
			else
			{
				bNeedAuto = true;
			}

			if (null != m_SpinButton && m_SpinButton.ClickStatus == UIGame18SpinButton.EnClickStatus.LongStatus)
			{
				bNeedAuto = true;
			}

			if (bNeedAuto)
			{
				if (bImmediately)
				{
					_fAutoNextTime = Time.realtimeSinceStartup;
				}
				else
				{
					// The delayed start lets the settlement display remain visible for
					// UIGameConfig.fAutoNextDelayTime before the next spin.
					_fAutoNextTime = Time.realtimeSinceStartup + UIGameConfig.fAutoNextDelayTime;
				}
			}
			else
			{
				_fAutoNextTime = -1;
			}
		}

		/// <summary>
		/// 暂停自动
		/// </summary>
		private void ClearAllAutoConfig()
		{
			_bIsAutoPasume = true;
			_fAutoNextTime = -1;
		}

		/// <summary>
		/// Zero or negative counts turn auto off and store 0; positive counts turn it on with that
		/// count.
		/// </summary>
		private void SetupWithAutoTimes(int iSetAutoTimes)
        {
            if (iSetAutoTimes <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = iSetAutoTimes;
            }
        }
		#endregion

		#region FreeGame

		/// <summary>
		/// 一次转动结算完成
		/// </summary>
		internal void OnAddWinScoreListener(long totalWin, long curWin)
		{
			m_GameTextScp.ClearTweens();
			if (null != m_TextForMultiplierScp) m_TextForMultiplierScp.Kill();
			if (null != m_TextForMultiplierScpV) m_TextForMultiplierScpV.Kill();

			long lTotalWin = totalWin;
			// Total win is shown divided by the room multiplier; for example 300 in a room of 3
			// shows 100.
			m_GameTextScp.AnimateTotalWin(UIGameConfig.RoundDown(lTotalWin / RoomType), 0f, false);
			bIsForbidGetscore = false;

			if (_curGameStatus == GameStatus.enGameState_In_CommonGame)
			{
				if (_bIsFreeGameWill)
				{
					// When a free game is triggered, the main-game win is added to the jetton
					// before the transition starts.
					if (null != m_PlayerInfoScp && lTotalWin > 0)
					{
						m_PlayerInfoScp.AddWinToJetton(lTotalWin);
					}
					StartFreeGameTriggerCoroutine(true);
				}
				else
				{
					UpdateAutoNextTime(false);
					m_GameButtonScp.SetAutoTimesAndLoopBtn(_bIsAuto, _iAutoTimes, false);
					if (null != m_GameButtonScpV) m_GameButtonScpV.SetAutoTimesAndLoopBtn(_bIsAuto, _iAutoTimes, false);
					if (null != m_PlayerInfoScp && lTotalWin > 0)
					{
						m_PlayerInfoScp.SetWinScoreVisible(true);
					}
				}

				if (_bKnickFromServerForGetoutAfterScroll) ProcessKickOutOfRoom();
			}
			else if (_curGameStatus == GameStatus.enGameState_In_SmallGame)
			{
				// With no free spins left the free-game total is shown and the end coroutine takes
				// over; that coroutine handles the deferred kick itself.
				if (_iFreeTimes <= 0)
				{
					if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.ShowFreeGameTotalWin(lTotalWin);
					StartFreeGameWinCoroutine();
				}
				else
				{
					UpdateAutoNextTime(false);
					if (_bKnickFromServerForGetoutAfterScroll) ProcessKickOutOfRoom();
				}
			}
			else if (_bKnickFromServerForGetoutAfterScroll)
			{
				ProcessKickOutOfRoom();
			}
		}

		/// <summary>
		/// Restarts the trigger transition, stopping any copy that is still running.
		/// </summary>
		private void StartFreeGameTriggerCoroutine(bool bFreeGameTriggerIsWhenRever)
		{
			if (null != _freeGameTriggerCor)
			{
				StopCoroutine(_freeGameTriggerCor);
			}
			_freeGameTriggerCor = StartCoroutine(FreeGameTriggerCoroutine(bFreeGameTriggerIsWhenRever));
		}

		/// <summary>
		/// Clears the pending flag before the end transition, so main-game starts are no longer
		/// blocked by it.
		/// </summary>
		private void StartFreeGameWinCoroutine()
		{
			_bIsFreeGameWill = false;
			if (null != _freeGameWinCor)
			{
				StopCoroutine(_freeGameWinCor);
			}
			_freeGameWinCor = StartCoroutine(FreeGameWinCoroutine());
		}

		/// <summary>
		/// 停止所有协程和动画
		/// </summary>
		private void ResetAllAni()
		{
			if (null != _freeGameTriggerCor)
			{
				StopCoroutine(_freeGameTriggerCor);
			}
			_freeGameTriggerCor = null;
			if (null != _freeGameWinCor)
			{
				StopCoroutine(_freeGameWinCor);
			}
			_freeGameWinCor = null;

			if (null != m_GameTextScp) m_GameTextScp.ClearTweens();
			if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.ResetScroll();
			if (null != m_FrameAniScp) m_FrameAniScp.StopAllAni();
			if (null != m_FrameAniScpV) m_FrameAniScpV.StopAllAni();
			if (null != m_TextForMultiplierScp) m_TextForMultiplierScp.Kill();
			if (null != m_TextForMultiplierScpV) m_TextForMultiplierScpV.Kill();

			if (null != _freeGameLst)
			{
				foreach (var item in _freeGameLst)
				{
					item.Kill();
				}
				_freeGameLst.Clear();
			}
		}

		/// <summary>
		/// 免费游戏触发的转场
		/// </summary>
		private IEnumerator FreeGameTriggerCoroutine(bool bFreeGameTriggerIsWhenRever)
        {
            if (m_FreeGameTriggerRoot != null)
            {
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_FREE_TRIGER));

				//播放免费游戏触发场景
				if (m_FreeGameTriggerRoot != null) m_FreeGameTriggerRoot.SetActive(true);
                if (m_FreeGameTriggerRootV != null) m_FreeGameTriggerRootV.SetActive(true);
                if (m_FreeGameTriggerSceneBGGo != null) m_FreeGameTriggerSceneBGGo.SetActive(true);
                if (m_FreeGameTriggerSceneBGGoV != null) m_FreeGameTriggerSceneBGGoV.SetActive(true);
                if (m_FreeGameTriggerSceneMaskImg != null) m_FreeGameTriggerSceneMaskImg.color = _hideBlackColor;
                if (m_FreeGameTriggerSceneMaskImgV != null) m_FreeGameTriggerSceneMaskImgV.color = _hideBlackColor;
                if (null == _freeGameLst) _freeGameLst = new List<Tweener>();
                foreach (var item in _freeGameLst)
                {
                    item.Kill();
                }
                _freeGameLst.Clear();

                // Spin buttons are locked for the whole transition so the user cannot start or
                // stop anything during it.
                m_SpinButton.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.CanNotClick);
                m_SpinButtonV.ReSetButtonStatus(UIGame18SpinButton.EnButtonStatus.CanNotClick);
                if (m_FreeGamesquare != null)
                {
                    m_FreeGamesquare.transform.localScale = Vector3.zero;
                    // Each square scales up from zero with an overshoot ease over the same time
                    // that the next wait lasts.
                    _freeGameLst.Add(m_FreeGamesquare.transform.DOScale(1f, UIGameConfig.fFreeGameTriggerSceneChoseFrameShowTime).SetEase(Ease.OutBack));
                }

                if (m_FreeGamesquareV != null)
                {
                    m_FreeGamesquareV.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_FreeGamesquareV.transform.DOScale(1f, UIGameConfig.fFreeGameTriggerSceneChoseFrameShowTime).SetEase(Ease.OutBack));
                }
                yield return new WaitForSeconds(UIGameConfig.fFreeGameTriggerSceneChoseFrameShowTime);

                //停顿， 播放动画
                foreach (var item in _freeGameLst)
                {
                    item.Kill();
                }
                _freeGameLst.Clear();

                if (m_FrameAniScp != null) m_FrameAniScp.PlayChoseGameAni();
                if (m_FrameAniScpV != null) m_FrameAniScpV.PlayChoseGameAni();
                yield return new WaitForSeconds(UIGameConfig.fFreeGameTriggerSceneStopTime);

                //黑屏转场
                if (m_FreeGameTriggerSceneMaskImg != null) _freeGameLst.Add(m_FreeGameTriggerSceneMaskImg.DOColor(Color.black, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                if (m_FreeGameTriggerSceneMaskImgV != null) _freeGameLst.Add(m_FreeGameTriggerSceneMaskImgV.DOColor(Color.black, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                yield return new WaitForSeconds(UIGameConfig.fFreeGameTriggerSceneBlackFade);

                if (m_FrameAniScp != null) m_FrameAniScp.StopInAni();
                if (m_FrameAniScpV != null) m_FrameAniScpV.StopInAni();
                foreach (var item in _freeGameLst)
                {
                    item.Kill();
                }
                _freeGameLst.Clear();

                // The view switch happens under the black mask, so the change is not visible until
                // the fade back.
                SetDisplayMode(GameStatus.enGameState_In_SmallGame);
				m_PlayerInfoScp.SetWinScoreVisible(true);
				m_GameTextScp.AnimateTotalWin(0d, 0f, true);
				if (m_FreeGameTriggerRoot != null) m_FreeGameTriggerRoot.SetActive(true);
                if (m_FreeGameTriggerRootV != null) m_FreeGameTriggerRootV.SetActive(true);
                if (m_FreeGameTriggerSceneBGGo != null) m_FreeGameTriggerSceneBGGo.SetActive(false);
                if (m_FreeGameTriggerSceneBGGoV != null) m_FreeGameTriggerSceneBGGoV.SetActive(false);
                if (m_FreeGamesquare != null) m_FreeGamesquare.transform.localScale = Vector3.zero;
                if (m_FreeGamesquareV != null) m_FreeGamesquareV.transform.localScale = Vector3.zero;
                if (m_FreeGameTriggerSceneMaskImg != null) _freeGameLst.Add(m_FreeGameTriggerSceneMaskImg.DOColor(_hideBlackColor, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                if (m_FreeGameTriggerSceneMaskImgV != null) _freeGameLst.Add(m_FreeGameTriggerSceneMaskImgV.DOColor(_hideBlackColor, UIGameConfig.fFreeGameTriggerSceneBlackFade));

                m_GameTextScp.SetFreeGameTimes(1, 12);
				yield return new WaitForSeconds(UIGameConfig.fFreeGameTriggerSceneBlackFade);

				// Clears the finished fades and any reel or animation state left from the
				// transition.
				ResetAllAni();
                // With the flag set, free-game mode is applied again and one free spin is marked
                // as remaining, so Update sends the first free start.
                if (bFreeGameTriggerIsWhenRever)
                {
                    ResetAllAni();
                    SetDisplayMode(GameStatus.enGameState_In_SmallGame);
					m_GameTextScp.SetFreeGameTimes(1, 12);

                    _iFreeTimes = 1;
                }
				_bIsFreeGameWill = false;
				// An immediate arm makes the first free spin start on the next frame, once nothing
				// blocks starting.
				UpdateAutoNextTime(true);
            }
		}

        /// <summary>
        /// 免费游戏结束的结算和转场
        /// </summary>
        private IEnumerator FreeGameWinCoroutine()
        {
            if (m_FreeWinRoot)
            {
                yield return new WaitForSeconds(UIGameConfig.fFreeGameWinShowTime);

                if (null != m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.AddEndSettleResult();
                }

                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_FREE_OVER));

                if (null == _freeGameLst) _freeGameLst = new List<Tweener>();
                foreach (var item in _freeGameLst)
                {
                    item.Kill();
                }
                _freeGameLst.Clear();

                if (null != m_FreeGameBGImg)
                {
                    m_FreeGameBGImg.color = Color.white;
                    _freeGameLst.Add(m_FreeGameBGImg.DOColor(_hideWhiteColor, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_FreeGameBGImgV)
                {
                    m_FreeGameBGImgV.color = Color.white;
                    _freeGameLst.Add(m_FreeGameBGImgV.DOColor(_hideWhiteColor, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_MainGameBGImg)
                {
                    m_MainGameBGImg.color = _hideWhiteColor;
                    _freeGameLst.Add(m_MainGameBGImg.DOColor(Color.white, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_MainGameBGImgV)
                {
                    m_MainGameBGImgV.color = _hideWhiteColor;
                    _freeGameLst.Add(m_MainGameBGImgV.DOColor(Color.white, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_MainGameLogo)
                {
                    m_MainGameLogo.SetActive(true);
                    m_MainGameLogo.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_MainGameLogo.transform.DOScale(1f, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_MainGameLogoV)
                {
                    m_MainGameLogoV.SetActive(true);
                    m_MainGameLogoV.transform.localScale = Vector3.zero;
                    _freeGameLst.Add(m_MainGameLogoV.transform.DOScale(1f, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_FreeGameLogo)
                {
                    m_FreeGameLogo.SetActive(true);
                    m_FreeGameLogo.transform.localScale = Vector3.one;
                    _freeGameLst.Add(m_FreeGameLogo.transform.DOScale(0f, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                if (null != m_FreeGameLogoV)
                {
                    m_FreeGameLogoV.SetActive(true);
                    m_FreeGameLogoV.transform.localScale = Vector3.one;
                    _freeGameLst.Add(m_FreeGameLogoV.transform.DOScale(0f, UIGameConfig.fFreeGameTriggerSceneBlackFade));
                }
                yield return new WaitForSeconds(UIGameConfig.fFreeGameTriggerSceneBlackFade);

                if (m_FreeWinRoot != null) m_FreeWinRoot.SetActive(false);
                if (m_FreeWinRootV != null) m_FreeWinRootV.SetActive(false);

                ResetAllAni();

                // The free-game handlers always reset this to 0, so the normal path returns to the
                // main game, restores auto and unlocks the vertical buttons.
                if (_iFreeGameAllowTimes <= 0)
                {
                    m_PlayerInfoScp.SetWinScoreVisible(true);

                    _lFreeGameTotalWin = 0;

                    m_GameTextScp.SetTotalWinText(UIGameConfig.RoundDown(_lCurTotalWin / RoomType));

                    SetDisplayMode(GameStatus.enGameState_In_CommonGame);
                    RestoreAutoBtn();

                    if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.HideVerticalAllButtonObjAndUnLock();

                    m_GameButtonScp.SetAutoTimesAndLoopBtn(_bIsAuto, _iAutoTimes, false);
                    if (null != m_GameButtonScpV) m_GameButtonScpV.SetAutoTimesAndLoopBtn(_bIsAuto, _iAutoTimes, false);
                }
                else
                {
                    SetDisplayMode(GameStatus.enGameState_In_SmallGame);
                    _iFreeTimes = 1;
                }

                //转动结束后再踢出
                if (_bKnickFromServerForGetoutAfterScroll) ProcessKickOutOfRoom();
            }
        }

        /// <summary>
        /// Plays the massive-win sound only when the text parses to an integer from 0 to 4; any
        /// other text is ignored.
        /// </summary>
        internal void OnWinningAniHaveSec(string rount)
        {
            int count = -1;
            if (int.TryParse(rount, out count) && count >= 0 && count <= 4)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(CashCoveSoundId.CASHCOVE_WIN_MASSIVE));
            }
        }

		/// <summary>
		/// Called by the reel component to stop frame animations on both layouts.
		/// </summary>
		internal void OnStopFrameAniEvent()
		{
			if (null != m_FrameAniScp)
			{
				m_FrameAniScp.StopAllAni();
			}
			if (null != m_FrameAniScpV)
			{
				m_FrameAniScpV.StopAllAni();
			}
		}

		internal void PlayLoopAni()
		{
			if (null != m_FrameAniScp)
			{
				m_FrameAniScp.PlayLoopAni();
			}
			if (null != m_FrameAniScpV)
			{
				m_FrameAniScpV.PlayLoopAni();
			}
		}

		internal void StopLoopAni()
		{
			if (null != m_FrameAniScp)
			{
				m_FrameAniScp.StopLoopAni();
			}
			if (null != m_FrameAniScpV)
			{
				m_FrameAniScpV.StopLoopAni();
			}
		}

		/// <summary>
		/// Handler for the reel onPlaySound event: it plays the effect whose name LocManager gives
		/// for the id.
		/// </summary>
		internal void PlaySound(CashCoveSoundId audio, bool isOverWrite)
		{
			if (isOverWrite)
			{
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(audio));
			}
			else
			{
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(audio));
			}
		}

		/// <summary>
		/// Handler for the reel onStopSound event: it stops the effect with that name; the
		/// overwrite flag is not read.
		/// </summary>
		internal void StopPlaySound(CashCoveSoundId audio, bool isOverWrite)
        {
            RenteZo<SoundManager>.GetInstance().Stop_SE(RenteZo<LocManager>.GetInstance().GetSoundName(audio));
		}
        #endregion
    }
}
