/*
 * Table ids and sub-command numbers tie this slot table to the server. Start registers
 * OnGameMessageReceived for every Game17New.GameSubCmd of the table. The message is fired again as
 * a global event, and OnRoomEnterEvent passes it to OnServerMessage. HandleCommonMessage and
 * HandleGameMessage apply replies to state and to the horizontal and vertical reel sets alike.
 * Requests go out through UIManager.SendGameMessage with a sub-command, and WaitServerResponse
 * disables spin until a reply clears _fLocalResendOrRecetStartTime or Update's timeout re-enables
 * it. When the reels come to rest, OnScrollStatusChange picks the next step: a jackpot request,
 * the dragon choice, the end of the free game, the gamble button or the next auto spin.
 */
using System;
using System.Collections;
using UnityEngine;
using Dragons5Proto;
using ClientProto;

namespace Evrolia
{
	using SCPKG_CMD_GAME_MESSAGE = ClientProto.SC_CMD_GAME_MESSAGE;

	/// <summary>
	/// The root's other piece: its parts, its state, the server's game messages (sub-commands as
	/// Game17New.GameSubCmd numbers them) and the requests the buttons make.
	/// </summary>
	internal sealed partial class UIGame17Root
	{
		/// <summary>
		/// Each vertical field mirrors a horizontal one; the code that drives both sets checks each
		/// one for null.
		/// </summary>
		[Header("Horizontal")]
		[SerializeField] private UIGame17ScrollWhirlScp m_ScrollWhirlScp;
		[SerializeField] private UIGame17Button m_GameButtonScp;
		[SerializeField] private UIGame17Text m_GameTextScp;
		[SerializeField] private UIGame17PlayerInfo m_PlayerInfoScp;
		[SerializeField] private UIGame17Jackpot m_JackpotScp;
		[SerializeField] private UIGame17FrameAnimation m_FrameAniScp;
		[SerializeField] private UIGame17SpinButton m_SpinButton;
		[SerializeField] private GameObject m_FreeLianhuaRoot;
		[SerializeField] private GameObject m_FreeMuliteRoot;
		[Header("Vertical")]
		[SerializeField] private UIGame17ScrollWhirlScp m_ScrollWhirlScpV;
		[SerializeField] private UIGame17Button m_GameButtonScpV;
		[SerializeField] private UIGame17Jackpot m_JackpotScpV;
		[SerializeField] private UIGame17FrameAnimation m_FrameAniScpV;
		[SerializeField] private UIGame17SpinButton m_SpinButtonV;
		[SerializeField] private GameObject m_FreeLianhuaRootV;
		[SerializeField] private GameObject m_FreeMuliteRootV;
		[SerializeField] private UIWhirlScp m_WhrilScp;

		// The gamble page, opened on the gamble's start.
		private GameObject m_GambleRoot;
		/// <summary>
		/// Created the first time OpenGamblePage runs and reused after that, so a gamble page is
		/// never shown twice.
		/// </summary>
		private UIGame17Gamble m_GambleScp;

		/// <summary>
		/// Used as the key for handler registration and as the table id of every request; SetGameId
		/// sets it together with _sGameKey.
		/// </summary>
		private string _sGameId = string.Empty;
		private string _sGameKey = string.Empty;
		private int _iLogicSeq;
		/// <summary>
		/// Gates TrySpin, the jackpot card and the gamble requests; in this part it is written only
		/// through SetGameState.
		/// </summary>
		private GameState _curGameStatus = GameState.enGameState_Init;
		private PlayerState _curPlayerStatus;
		private bool _bIsMyPlayNow;
		private bool _bOperable;
		/// <summary>
		/// Starts at 1, so until it is changed a spin's total bet is simply bet times lines.
		/// </summary>
		private double _roomType = 1;
		private int _iLineCount;
		/// <summary>
		/// The bet as a fraction; the bet list and the server use ten times it as an integer, so
		/// 0.5 here is 5 there.
		/// </summary>
		private double _iBetCount;
		private int[] _iBetAray;
		/// <summary>
		/// SetAutoTimes keeps this count and _bIsAuto in step.
		/// </summary>
		private int _iAutoTimes;
		private bool _bIsAuto;
		/// <summary>
		/// When true, OnScrollStatusChange skips the next auto spin while the count is kept.
		/// </summary>
		private bool _bIsAutoPasume;
		private bool _bIsGambleAuto;
		private bool _bOpenGamble;
		/// <summary>
		/// Set by OnGameStart from a result and cleared in OnScrollStatusChange when the reels
		/// stop, so each feature is entered once.
		/// </summary>
		private bool _bIsFreeGameWill;
		private bool _bIsJackpotWIll;
		private bool _bFreeGameMode;
		private bool _bSwitchFlag;
		private bool _bKnickFromServerForGetoutAfterScroll;
		private string _sKnickReason;
		private string _sCurDragon = string.Empty;
		private long _lGambleAmount;
		private long _lCurTotalWin;
		private long _lFreeGameTotalWin;
		private int _iFreeGameLeftTimes;
		/// <summary>
		/// Together with the next field, these anchor GetServerTime to the timestamp of the last
		/// shown result.
		/// </summary>
		private long _lLastServerTimestamp;
		private float _fLastServerTimestampAt;
		// Time.time of the last request still waiting for its reply, -1 when none waits.
		private float _fLocalResendOrRecetStartTime = -1f;
		/// <summary>
		/// Cleared by ShowFreeLianhuaRoutine when it finishes, so a non-null value means it is
		/// still running.
		/// </summary>
		private Coroutine _freeGameShowLianhuaCor;

		internal static UIGame17Root Instance()
		{
			return UIGame17Root._instance;
		}

		/// <summary>
		/// Computed once; Start and OnDestroy loop over the same array, so every handler added is
		/// removed with the same sub-command.
		/// </summary>
		private static readonly Game17New.GameSubCmd[] s_GameSubCmds = (Game17New.GameSubCmd[])Enum.GetValues(typeof(Game17New.GameSubCmd));

		private void Start()
		{
			this.MyStart();
			for (int i = 0; i < s_GameSubCmds.Length; i++)
			{
				// OnDestroy removes these handlers under GetTableId again, so the table id must be
				// the same at that point.
				NetManager.AddSubCmdHandler(this.GetTableId(), (int)s_GameSubCmds[i], this.OnGameMessageReceived);
			}
		}

		/// <summary>
		/// A game message of the network goes to the listeners of GAME_MESSAGE_NOTIFY (OnRoomEnterEvent).
		/// </summary>
		private void OnGameMessageReceived(NetPkgMsg msg)
		{
			// The listener receives the parsed game message as its param, not the raw packet.
			RenteZo<GlobalEventNotify>.GetInstance().FireEvent((int)enGlobalEvents.GAME_MESSAGE_NOTIFY, msg.Parse<SCPKG_CMD_GAME_MESSAGE>());
		}

		private void OnDestroy()
		{
			GlobalEventNotify notify = RenteZo<GlobalEventNotify>.GetInstance();
			// Drops both listeners and all sub-command handlers, so a destroyed root receives no
			// further messages.
			notify.RemoveListener(9, new GlobalEventCallback(this.OnRoomEnterEvent));
			notify.RemoveListener(14, new GlobalEventCallback(this.OnReconnectEvent));
			for (int i = 0; i < s_GameSubCmds.Length; i++)
			{
				NetManager.RemoveSubCmdHandler(this.GetTableId(), (int)s_GameSubCmds[i], this.OnGameMessageReceived);
			}
			// Clears the static only when it points at this root, so a newer root that has already
			// taken its place is kept.
			if (UIGame17Root._instance == this)
			{
				UIGame17Root._instance = null;
			}
		}

		private void Update()
		{
			// A spin that waits on the server past the pool gap gives the spin back.
			if (this._fLocalResendOrRecetStartTime >= 0f && Time.time - this._fLocalResendOrRecetStartTime > Game17New.Game17NewDefine.UPDATE_JACKPOT_POOL_GAP)
			{
				// For example, a request sent at Time.time 10 re-enables spin once more than the
				// gap has passed after 10, unless a reply has already set this to -1 in
				// HandleGameMessage.
				this._fLocalResendOrRecetStartTime = -1f;
				this.EnableSpin(true);
			}
		}

		private void SetGameId(string gameId)
		{
			this._sGameId = gameId;
			// The key is the id with "Game" in front, e.g. "17" gives "Game17".
			this._sGameKey = "Game" + gameId;
		}

		private string GetTableId()
		{
			return this._sGameId;
		}

		private void SetLogicSeq(int seq)
		{
			this._iLogicSeq = seq;
		}

		internal int GetLogicSeq()
		{
			return this._iLogicSeq;
		}

		internal GameState GetGameState()
		{
			return this._curGameStatus;
		}

		private void SetGameState(GameState state)
		{
			this._curGameStatus = state;
			if (this.m_GameButtonScp != null)
			{
				// the gamble shows only once the reels rest on a win (OnScrollStatusChange)
				this.m_GameButtonScp.SetGambleButtonVisible(false);
			}
		}

		/// <summary>
		/// The server's time now: its last timestamp plus the time since it came.
		/// </summary>
		internal long GetServerTime()
		{
			// The seconds since arrival are truncated by the cast: with timestamp 1000 and 2.7 s
			// elapsed, the result is 1002.
			return this._lLastServerTimestamp + (long)(Time.time - this._fLastServerTimestampAt);
		}

		internal string GetCurDragonLocation()
		{
			return this._sCurDragon;
		}

		private bool IsPlayable()
		{
			// Both the turn and the operable flag must be set; either one alone refuses a spin.
			return this._bIsMyPlayNow && this._bOperable;
		}

		private void SetOperable(bool operable)
		{
			this._bOperable = operable;
			this.EnableSpin(operable);
		}

		private void EnableSpin(bool enable)
		{
			if (enable)
			{
				// Enabling clears the pending-request mark, so Update's timeout stops; disabling
				// leaves the mark as it is.
				this._fLocalResendOrRecetStartTime = -1f;
			}
			foreach (UIGame17Button button in new UIGame17Button[] { this.m_GameButtonScp, this.m_GameButtonScpV })
			{
				if (button == null)
				{
					continue;
				}
				if (enable)
				{
					button.EnableSpinButton();
				}
				else
				{
					button.DisableSpinButton();
				}
			}
		}

		/// <summary>
		/// A request is out: the spin waits for its reply.
		/// </summary>
		private void WaitServerResponse()
		{
			this._fLocalResendOrRecetStartTime = Time.time;
			this.EnableSpin(false);
			// Hides only the horizontal gamble button.
			this.m_GameButtonScp.SetGambleButtonVisible(false);
		}

		private void SetFreeGameMode(bool free)
		{
			this._bFreeGameMode = free;
			this.ShowFreeLianhua(free);
		}

		private void SetJackpotScores(long grand, long major, long minor, long mini, bool animate)
		{
			this.m_GameTextScp.SetGamePoolValues(grand, major, minor, mini, animate);
			this.m_GameTextScp.SetJackpotPoolValues(grand, major, minor, mini, animate);
		}

		private void SetAutoTimes(int times)
		{
			// Negative counts clamp to 0: 1 means auto with one spin left, while 0 or -3 turns
			// auto off.
			this._iAutoTimes = Math.Max(times, 0);
			this._bIsAuto = this._iAutoTimes > 0;
		}

		private void RefreshAutoPanel()
		{
			this.m_GameButtonScp.SetAutoState(this._bIsAuto, this._iAutoTimes, this._bIsAuto);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.SetAutoState(this._bIsAuto, this._iAutoTimes, this._bIsAuto);
			}
		}

		/// <summary>
		/// The room's bet by its place in the bet list.
		/// </summary>
		private void SelectBetIndex(int index)
		{
			// Out-of-range indexes are ignored, and picking the bet already in use (list value
			// equal to bet times 10) makes no ChangeBet call.
			if (this._iBetAray != null && index >= 0 && index < this._iBetAray.Length && this._iBetAray[index] != (int)(this._iBetCount * 10))
			{
				this.ChangeBet(index);
			}
		}

		/// <summary>
		/// One bet up or down the room's bet list.
		/// </summary>
		internal void StepBet(int step)
		{
			if (this._iBetAray == null || !this.CanChangeSetting())
			{
				return;
			}
			// If the current bet is not in the list, IndexOf gives -1, so a step of +1 lands on
			// index 0. With list [5,10,20] and bet 1.0 (index 1), +1 selects 20 (bet 2.0). A
			// further +1 clamps back to index 2, the same bet, which SelectBetIndex skips.
			int index = Array.IndexOf(this._iBetAray, (int)Math.Round(this._iBetCount * 10)) + step;
			this.SelectBetIndex(Mathf.Clamp(index, 0, this._iBetAray.Length - 1));
		}

		/// <summary>
		/// Asks for a spin at the current bet; false when the state or the balance refuses it.
		/// </summary>
		internal bool TrySpin()
		{
			// A request still waiting for its reply blocks a second spin.
			if (!this.IsPlayable() || this._fLocalResendOrRecetStartTime >= 0f)
			{
				return false;
			}
			if (this._curGameStatus != GameState.enGameState_In_CommonGame && this._curGameStatus != GameState.enGameState_In_SmallGame)
			{
				return false;
			}
			// The horizontal reels must be at rest; a spin while they roll is refused.
			if (this.m_ScrollWhirlScp.CurWhirlStatus != UIGame17ScrollWhirlScp.EnScrollData_Status.None)
			{
				return false;
			}
			// With bet 0.5, 25 lines and room type 1, the product is 12.5, which Convert.ToInt64
			// rounds to even, giving 12.
			long totalBet = Convert.ToInt64(this._iBetCount * this._iLineCount * this._roomType);
			// The balance is checked only in the common game; free-game spins go ahead whatever
			// the coins.
			if (this._curGameStatus == GameState.enGameState_In_CommonGame && this.m_PlayerInfoScp.Jetton < totalBet)
			{
				// A shortage also ends auto, so no further spin is tried after the tip.
				this.SetAutoTimes(0);
				this.RefreshAutoPanel();
				UITipsPage tips = UIManager.ShowPage(UIManager.TipsPagePath, false).GetComponent<UITipsPage>();
				tips.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE), 2f);
				return false;
			}
			// iBet is the bet times 10, rounded, e.g. 0.5 becomes 5.
			CS_SUBS_GAME_START cs = new CS_SUBS_GAME_START
			{
				LineCount = this._iLineCount,
				iBet = (int)Math.Round(this._iBetCount * 10),
				bIsAuto = this._bIsAuto
			};
			// Sub-command 2 asks for a free-game spin and 1 for a common spin.
			int subCmd = this._curGameStatus == GameState.enGameState_In_SmallGame ? 2 : 1;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), subCmd, JsonUtility.ToJson(cs));
			this.WaitServerResponse();
			return true;
		}

		/// <summary>
		/// Sets the number of auto spins and starts them.
		/// </summary>
		internal void StartAuto(int count)
		{
			if (!this.CanChangeSetting())
			{
				return;
			}
			this.SetAutoTimes(count);
			this.RefreshAutoPanel();
			// If TrySpin refuses for state, the count stays set and OnScrollStatusChange's auto
			// branch tries again after the next stop.
			this.TrySpin();
		}

		/// <summary>
		/// The auto button: stops a running auto, else opens the counts.
		/// </summary>
		internal void OnAutoClick()
		{
			if (this._bIsAuto)
			{
				this.SetAutoTimes(0);
				this.RefreshAutoPanel();
				this.SendStopAuto();
			}
			else
			{
				this.m_GameButtonScp.ToggleAutoRoot(false);
			}
		}

		/// <summary>
		/// Leaves the table for the lobby (cmd 32); the server's leave (sub 7) takes the player home.
		/// </summary>
		internal void LeaveToLobby()
		{
			this.OnClickBack();
			UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
			NetManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY { cmd = 32 }), false);
		}

		internal void OpenRulePage()
		{
			UIManager.ShowPage(UIManager.EVROLIA_RULE_PAGE_PATH, false);
		}

		/// <summary>
		/// A broadcast's word for this table (the marquee's field before '^' or '`'), shown as a tip.
		/// </summary>
		internal void ShowMessage(string message)
		{
			UIManager.ShowPage(UIManager.TipsPagePath, false).GetComponent<UITipsPage>().OpenTipsPage(message, 2f);
		}

		/// <summary>
		/// The free game's button: its next spin.
		/// </summary>
		internal void StartFreeGame()
		{
			if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.TrySpin();
			}
		}

		internal void ChoiceDragonType(string dragon)
		{
			// Unlike the other requests, the game state is not checked here.
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON cs = new CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON { SelectWildName = dragon };
			// Sub-command 6; its reply (case 6) stores the dragon, enters the small game and turns
			// on free mode.
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), 6, JsonUtility.ToJson(cs));
			this.WaitServerResponse();
		}

		/// <summary>
		/// A card of the jackpot: its turn goes to the server, which answers with the dragon.
		/// </summary>
		internal bool getCurTimeAndWitchCanOpenCard(int turn, int position)
		{
			// Returns whether the card was sent. WaitServerResponse is not called, so the spin
			// buttons are left as they are.
			if (!this._bIsMyPlayNow || this._curGameStatus != GameState.enGameState_In_TURNOVER_DRAGON)
			{
				return false;
			}
			CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON cs = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON { dragonSeqIndex = turn, posX = position };
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), 5, JsonUtility.ToJson(cs));
			return true;
		}

		internal void OnGambleSelect(Game17New.EmGambleColor card)
		{
			if (!this._bIsMyPlayNow || this._curGameStatus != GameState.enGameState_In_GAMBLE)
			{
				return;
			}
			CS_SUBS_GAMBLE_SELECT cs = new CS_SUBS_GAMBLE_SELECT { selectNextCardSuit = (int)card };
			// Sub-command 13; the answer is applied in HandleGameMessage's case 13.
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), 13, JsonUtility.ToJson(cs));
		}

		internal bool IsGambleAuto()
		{
			return this._bIsGambleAuto;
		}

		internal void GambleAuto()
		{
			// Only sets the flag; GambleLeave and ReturnToCommonGame clear it, and IsGambleAuto
			// reads it.
			this._bIsGambleAuto = true;
		}

		/// <summary>
		/// Takes the gamble's amount and goes back to the common game.
		/// </summary>
		internal void GambleLeave()
		{
			// The flag is cleared even when the state or turn stops the request from being sent.
			this._bIsGambleAuto = false;
			if (this._bIsMyPlayNow && this._curGameStatus == GameState.enGameState_In_GAMBLE)
			{
				// Sub-command 16 with an empty JSON object as body.
				UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), 16, "{}");
			}
		}

		private void ResetPlayingState()
		{
			// Clears the pending mark and stops animations; only reel sets that are not already at
			// rest are reset.
			this._fLocalResendOrRecetStartTime = -1f;
			this.StopFrameAni();
			if (this.m_ScrollWhirlScp != null && this.m_ScrollWhirlScp.CurWhirlStatus != UIGame17ScrollWhirlScp.EnScrollData_Status.None)
			{
				this.m_ScrollWhirlScp.StopAndResetWhirl();
			}
			if (this.m_ScrollWhirlScpV != null && this.m_ScrollWhirlScpV.CurWhirlStatus != UIGame17ScrollWhirlScp.EnScrollData_Status.None)
			{
				this.m_ScrollWhirlScpV.StopAndResetWhirl();
			}
		}

		private void ReturnToCommonGame()
		{
			// SetGameState also hides the gamble button, so the common game starts with spin on
			// and no gamble offer.
			this._bIsGambleAuto = false;
			this.SetFreeGameMode(false);
			this.SetGameState(GameState.enGameState_In_CommonGame);
			this.EnableSpin(true);
			this.RefreshAutoButton();
		}

		private void EndFreeGame()
		{
			// The free game's total is shown before returning to the common game.
			this.m_GameTextScp.SetGameTotalWin(this._lFreeGameTotalWin);
			this.ReturnToCommonGame();
		}

		private void StopFrameAni()
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopAll();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopAll();
			}
		}

		private IEnumerator ShowFreeLianhuaRoutine()
		{
			// After the show time, all four free-game roots and both lianhua animations are
			// hidden.
			yield return new WaitForSeconds(MiscTableDataManager.LIANHUA_SHOW_TIME);
			foreach (GameObject root in new GameObject[] { this.m_FreeLianhuaRoot, this.m_FreeLianhuaRootV, this.m_FreeMuliteRoot, this.m_FreeMuliteRootV })
			{
				if (root != null)
				{
					root.SetActive(false);
				}
			}
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.ShowLianhua(false);
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.ShowLianhua(false);
			}
			this._freeGameShowLianhuaCor = null;
		}

		private void SetLianhuaValue(int level, char sign)
		{
			this.SetIconLevel(level);
		}

		private void InitDefaultIcons()
		{
			this.SetGameState(GameState.enGameState_Init);
			this.m_GameTextScp.SetGameTotalWin(0L);
		}

		private void RequestEnterRoom()
		{
			this.OnRoomEnter();
		}

		private void OnWhirlControllerState(UIWhirlScp.DisplayDirection direction)
		{
			// Any direction other than Horizontal sets the switch flag.
			this.SetSwitchFlag(direction != UIWhirlScp.DisplayDirection.Horizontal);
		}

		private void OnScrollStatusChange(UIGame17ScrollWhirlScp.EnScrollData_Status status)
		{
			// Only the change to rest (None) acts; starts and rolling states are ignored.
			if (status != UIGame17ScrollWhirlScp.EnScrollData_Status.None)
			{
				return;
			}
			// The reels are at rest: the next feature, or the next auto spin.
			if (this._bIsJackpotWIll)
			{
				this._bIsJackpotWIll = false;
				// Sub-command 4 with an empty body; the server's case-4 reply enters the card
				// turnover.
				UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), 4, "{}");
				return;
			}
			if (this._bIsFreeGameWill)
			{
				this._bIsFreeGameWill = false;
				this.SetGameState(GameState.enGameState_In_Select_Dragons);
				UIManager.ShowPage(UIManager.EVROLIA_CHOICEDRAGON_PAGE_PATH, false).GetComponent<UIGame17ChoiceDragonPage>();
				return;
			}
			// The left count comes from OnSmallGameStart, e.g. 10 total minus 10 used gives 0,
			// which ends the free game here.
			if (this._curGameStatus == GameState.enGameState_In_SmallGame && this._iFreeGameLeftTimes <= 0)
			{
				// the free game's last spin has stopped
				this.EndFreeGame();
				return;
			}
			this.EnableSpin(true);
			// The gamble is offered only in the common game, when the server allows it and the
			// last result won something.
			if (this._curGameStatus == GameState.enGameState_In_CommonGame && this._bOpenGamble && this._lCurTotalWin > 0)
			{
				this.m_GameButtonScp.ShowGambleButton(true);
			}
			// The count was already lowered in OnGameStart, so this spin uses the next one.
			if (this._bIsAuto && !this._bIsAutoPasume)
			{
				this.TrySpin();
			}
		}

		private void OnScrollWin(long value, long winNum)
		{
			this.m_GameTextScp.AnimateGameTotalWin(value, 0f, false);
			this.m_GameTextScp.SetJackpotTotalWin(winNum);
			// The win marker shows only for a positive win.
			this.m_PlayerInfoScp.ShowWin(value > 0);
		}

		private bool OnPlayScrollAni(int reelIndex, UIGame17FrameAnimation.en_symbol_type type)
		{
			// With no animation object, the call counts as played and returns true.
			return this.m_FrameAniScp == null || this.m_FrameAniScp.Play(reelIndex, type);
		}

		private bool OnPlayScrollAniV(int reelIndex, UIGame17FrameAnimation.en_symbol_type type)
		{
			return this.m_FrameAniScpV == null || this.m_FrameAniScpV.Play(reelIndex, type);
		}

		private void OnPlayRecharged(int reelIndex, int symbolIndex)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_WIN_REDBAG_FREEGAME));
		}

		private void OnPlaySound(FiveDragonSoundId audio, bool isLoop)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(audio));
		}

		/// <summary>
		/// A game message for the table (OnServerMessage takes this game's messages only).
		/// </summary>
		private void OnRoomEnterEvent(int iEvtType, object param)
		{
			// Events with no param are dropped.
			if (param != null)
			{
				this.OnServerMessage(iEvtType, param);
			}
		}

		private void OnReconnectEvent(int iEvtType, object param)
		{
			this.OnReconnect(iEvtType, param);
		}

		private void ApplyPlayerState(PlayerState playerState, string sceneInfo)
		{
			this.UpdatePlayerState(playerState, sceneInfo);
		}

		private void ReplayLastSubMessage(string lastSubMessage)
		{
			if (string.IsNullOrEmpty(lastSubMessage))
			{
				return;
			}
			SCPKG_CMD_GAME_MESSAGE message = JsonUtility.FromJson<SCPKG_CMD_GAME_MESSAGE>(lastSubMessage);
			if (message != null && message.body != null)
			{
				// Passes true to HandleGameMessage to mark the message as replayed.
				this.HandleGameMessage(message, true);
			}
		}

		/// <summary>
		/// The reels as the server left them, with the round's win.
		/// </summary>
		private void RestoreCommonGameScene(string DATA)
		{
			SC_SUBS_GAME_START scene = JsonUtility.FromJson<SC_SUBS_GAME_START>(DATA);
			// The reels are restored only when the scene has rows, and without a spin (last
			// argument false).
			if (scene != null && scene.iLineBolck != null && scene.iLineBolck.Length > 0)
			{
				this.ShowResult(scene.iLineBolck, scene.winPayLineInfo, scene.iTotalWinScore, scene.timestamp, false);
			}
		}

		private void RestoreSmallGameScene(string DATA)
		{
			SC_SUBS_GAME_SMALLGAME_START scene = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(DATA);
			// Free mode is switched on even when the scene has no rows.
			this.SetFreeGameMode(true);
			if (scene != null && scene.iLineBolck != null && scene.iLineBolck.Length > 0)
			{
				this.ShowResult(scene.iLineBolck, scene.winPayLineInfo, scene.iTotalWinScore, scene.timestamp, false);
			}
		}

		private void RestoreGambleScene(string DATA)
		{
			// Opening first makes m_GambleScp exist before the scene data is applied.
			this.OpenGamblePage();
			this.ApplyGambleScene(DATA);
		}

		private void OpenGamblePage()
		{
			if (this.m_GambleRoot == null)
			{
				this.m_GambleRoot = UIManager.ShowPage(UIManager.EVROLIA_GAMBLE_PAGE_PATH, false);
				this.m_GambleScp = this.m_GambleRoot.GetComponent<UIGame17Gamble>();
			}
		}

		/// <summary>
		/// The messages every state takes: the balance and the leave.
		/// </summary>
		private bool HandleCommonMessage(SCPKG_CMD_GAME_MESSAGE message)
		{
			// Returns true when the message is handled here, false for any other sub-command.
			switch (message.subcmd)
			{
			case 18:
				{
					SC_SUBS_REFRESH_BALANCE sc = JsonUtility.FromJson<SC_SUBS_REFRESH_BALANCE>(message.body.privatedata);
					// A balance refresh updates the panel and the login's coins alike.
					this.m_PlayerInfoScp.SetJetton(sc.allPacketJetton);
					RenteZo<LoginManager>.GetInstance().SetAllCoin(sc.allPacketJetton);
					return true;
				}
			case 7:
				{
					SC_SUBS_LEAVE sc = JsonUtility.FromJson<SC_SUBS_LEAVE>(message.body.privatedata);
					RenteZo<LoginManager>.GetInstance().SetAllCoin(sc.jetton);
					// A forced leave goes through the kick confirm with the server's reason;
					// otherwise the player goes straight to the home state.
					if (sc.bMustOut)
					{
						this._sKnickReason = sc.reason;
						this.OnKnickConfirm();
					}
					else
					{
						StateManager.ChangeState("CStateHome", false);
					}
					return true;
				}
			}
			return false;
		}

		private void HandleGameMessage(SCPKG_CMD_GAME_MESSAGE message, bool replay)
		{
			string data = message.body.privatedata;
			// Any reply, replayed or live, clears the pending mark, so Update's timeout will not
			// re-enable spin later.
			this._fLocalResendOrRecetStartTime = -1f;
			switch (message.subcmd)
			{
			case 1:
				this.OnGameStart(JsonUtility.FromJson<SC_SUBS_GAME_START>(data));
				break;
			case 2:
				this.OnSmallGameStart(JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(data));
				break;
			case 3:
				{
					SC_SUBS_UPDATE_JACKPOT_POOL sc = JsonUtility.FromJson<SC_SUBS_UPDATE_JACKPOT_POOL>(data);
					this.SetJackpotScores(sc.GrandScore, sc.MajorScore, sc.MinorScore, sc.MiniScore, true);
					break;
				}
			case 4:
				{
					SC_SUBS_GAME_START_JACKPOT sc = JsonUtility.FromJson<SC_SUBS_GAME_START_JACKPOT>(data);
					// The turnover state is what lets getCurTimeAndWitchCanOpenCard send cards;
					// both jackpot panels get the same sequence.
					this.SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
					this.m_JackpotScp.initData(sc.showDragonSeq);
					if (this.m_JackpotScpV != null)
					{
						this.m_JackpotScpV.initData(sc.showDragonSeq);
					}
					break;
				}
			case 5:
				{
					SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON sc = JsonUtility.FromJson<SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(data);
					this.OnJackpotTurnOver(sc);
					// An awarded turn ends the jackpot and returns to the common game.
					if (sc.bAward)
					{
						this.ReturnToCommonGame();
					}
					break;
				}
			case 6:
				{
					SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON sc = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(data);
					this._sCurDragon = sc.SelectWildName;
					UIManager.HidePage(UIManager.EVROLIA_CHOICEDRAGON_PAGE_PATH);
					this.SetGameState(GameState.enGameState_In_SmallGame);
					this.SetFreeGameMode(true);
					this.m_GameTextScp.SetFreeGameTimes(sc.curFreeTimes, sc.curTotalFreeTimes);
					this.EnableSpin(true);
					break;
				}
			case 8:
				this.EndFreeGame();
				break;
			case 10:
				this.OnBroadChangeBet(JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(data));
				// A bet change from the server also re-enables spin.
				this.EnableSpin(true);
				break;
			case 12:
				this.OpenGamblePage();
				this.OnGambleStart(JsonUtility.FromJson<SC_SUBS_GAMBLE_SELECT_START>(data));
				break;
			case 13:
				{
					SC_SUBS_GAMBLE_SELECT sc = JsonUtility.FromJson<SC_SUBS_GAMBLE_SELECT>(data);
					this._lGambleAmount = sc.GambleAmount;
					this.m_PlayerInfoScp.SetGambleAmount(sc.GambleAmount);
					if (this.m_GambleScp != null)
					{
						this.m_GambleScp.SetGambleGameCard((Game17New.EmGambleColor)sc.selectNextCardSuit, sc.cardValue);
						this.m_GambleScp.SetGambleHistoryData(sc.cardHistory);
						// The amount is divided by GetRoomType and passed through
						// MathHelper.FloorToLong: with 400 and 2 this gives 200, and the page then
						// gets 200, 400 as the result and 800 as the card amount.
						long num = MathHelper.FloorToLong(sc.GambleAmount / this.GetRoomType());
						this.m_GambleScp.OnGambleStartWithAmount(num);
						this.m_GambleScp.ResultOfTheGamble(num * 2L);
						this.m_GambleScp.OnGambleStartWithCardAmount(num * 4L);
					}
					// The win sound plays only when the amount is nonzero.
					if (sc.GambleAmount > 0)
					{
						this.PlayGambleWinSound(sc.selectNextCardSuit.ToString());
					}
					break;
				}
			case 14:
				this.CloseGamble();
				break;
			case 15:
				this.OnSetAutoTimes(JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(data));
				break;
			}
		}

		private void OnGameStart(SC_SUBS_GAME_START sc)
		{
			this.SetLogicSeq(sc.logicSeq);
			this.m_PlayerInfoScp.SetJetton(sc.curJetton);
			RenteZo<LoginManager>.GetInstance().SetAllCoin(sc.curJetton);
			this.SetJackpotScores(sc.GrandScore, sc.MajorScore, sc.MinorScore, sc.MiniScore, true);
			// These flags are read by OnScrollStatusChange once this result's reels stop.
			this._bIsFreeGameWill = sc.bHaveSmallGame;
			this._bIsJackpotWIll = sc.bHaveJackPot;
			this._bOpenGamble = sc.bOpenGamble;
			this.m_GameTextScp.SetGameUniqueId(sc.periode.ToString());
			this.ShowResult(sc.iLineBolck, sc.winPayLineInfo, sc.iTotalWinScore, sc.timestamp, true);
			// Each result in auto uses one count: 3 becomes 2, and 1 becomes 0, which turns auto
			// off so no further spin follows.
			if (this._bIsAuto)
			{
				this.SetAutoTimes(this._iAutoTimes - 1);
				this.RefreshAutoPanel();
			}
		}

		private void OnSmallGameStart(SC_SUBS_GAME_SMALLGAME_START sc)
		{
			this.SetLogicSeq(sc.logicSeq);
			// the server's total is the free game's so far
			this._lFreeGameTotalWin = sc.iTotalWinScore;
			// For example, 10 total and 3 used leaves 7 free spins.
			this._iFreeGameLeftTimes = sc.curTotalFreeTimes - sc.curUseFreeTimes;
			this.m_PlayerInfoScp.SetJetton(sc.curJetton);
			this.m_GameTextScp.SetFreeGameTimes(sc.curUseFreeTimes, sc.curTotalFreeTimes);
			this.ShowResult(sc.iLineBolck, sc.winPayLineInfo, sc.iTotalWinScore, sc.timestamp, true);
		}

		/// <summary>
		/// Turns the reels onto the server's symbols (one SymbolList a row, a symbol a reel) and
		/// its win lines.
		/// </summary>
		private void ShowResult(SymbolList[] rows, PayLineData[] winLines, long totalWin, long timestamp, bool spin)
		{
			// Recorded for GetServerTime before the reels are set.
			this._lLastServerTimestamp = timestamp;
			this._fLastServerTimestampAt = Time.time;
			this._lCurTotalWin = totalWin;
			// The grid is [reel, row], 5 by 3. Rows outside 0 to 2 are clamped (row 5 writes row
			// 2, -1 writes row 0), symbols past the fifth are ignored, and cells never written
			// stay null.
			string[,] symbols = new string[5, 3];
			for (int i = 0; i < rows.Length; i++)
			{
				for (int j = 0; j < rows[i].Symbol.Length && j < 5; j++)
				{
					symbols[j, Mathf.Clamp(rows[i].row, 0, 2)] = rows[i].Symbol[j];
				}
			}
			foreach (UIGame17ScrollWhirlScp whirl in new UIGame17ScrollWhirlScp[] { this.m_ScrollWhirlScp, this.m_ScrollWhirlScpV })
			{
				if (whirl == null)
				{
					continue;
				}
				// Both sets get the same grid and lines; they start rolling only when spin is
				// true, which restore paths never pass.
				whirl.SetResult(symbols, false);
				whirl.EnterRoll(winLines, totalWin);
				if (spin)
				{
					whirl.StartScrollWhirl(timestamp);
				}
			}
		}
	}
}
