/*
 * Drives one table of a three-reel slot game: it turns button presses into JSON game messages sent
 * to the server, and turns the server's replies into balance, bet, auto-play and reel updates.
 * MyStart wires up the reel controller's events and two global notifier listeners. ActionEnterGame
 * then builds the table from the room-enter body and replays the last scene and the last
 * sub-message. Incoming messages first pass a sequence check against mPlayLogicID, which each sent
 * start, bet change or auto-count change raises by one, and OnProcessSubMessage then routes them
 * by sub-command. Update schedules auto and long-press spins through two real-time deadlines, and
 * UI changes are also applied to the vertical-layout "V" copies when those are assigned.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

namespace Game20
{
	/// <summary>
	/// Single scene component reached through Instance: Awake publishes it and OnDestroy clears it,
	/// so Instance is null before Awake and after teardown.
	/// </summary>
	internal sealed class UIGame20Root : MonoBehaviour
	{
		private void Awake()
		{
			UIGame20Root._instance = this;
		}

		private void OnDestroy()
		{
			// Each subscription made in MyStart is removed here with an equal delegate (same
			// target and method), so the two lists must be kept in step; a handler added there but
			// not removed here would stay attached to the reel controller.
			if (this.m_WhrilScp != null)
			{
				this.m_WhrilScp.onWhirlChange -= new UIWhirlScp.ChangeEvent(this.onScreenWhirlEvent);
			}
			// The global notifier is only touched when an instance exists; the listeners for
			// events 9 and 14 match the ones added in MyStart.
			if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
			{
				RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(9, new GlobalEventCallback(this.onGameMessageNotifyEvent));
				RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(14, new GlobalEventCallback(this.onNetDisconnectReconnect));
			}
			this._gTuichuBox = null;
			UIGame20Root._instance = null;
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.onScrollStatusChangeEvent -= new UIGame20ScrollWhirlScp.ScrollStatusChangeHandler(this.onScrollStatusChange);
				this.m_ScrollWhirlScp.onScrollWinEvent -= new UIGame20ScrollWhirlScp.ScrollWinHandler(this.onScrollSettlementReview);
				this.m_ScrollWhirlScp.onPlayScrollAniEvent -= new UIGame20ScrollWhirlScp.PlayScrollAniHandler(this.onPlayScrollUpendAni_Game20);
				this.m_ScrollWhirlScp.onPlaySound -= new UIGame20ScrollWhirlScp.SoundHandler(this.onPlayScrollAniSound_Game20);
				this.m_ScrollWhirlScp.onStopSound -= new UIGame20ScrollWhirlScp.SoundHandler(this.onStopScrollAniSound_Game20);
				this.m_ScrollWhirlScp.onStopFrameAniEvent -= new Action(this.onStopScrollUpEndAniEvent);
				this.m_ScrollWhirlScp.onBigWinAniPlay -= new Action(this.onStartScrollBigWinAniEvent);
				this.m_ScrollWhirlScp.onBigWinAniStop -= new Action(this.onStopScrollBigWinAniEvent);
			}
			this._sKnickReason = null;
		}

		private void OnEnable()
		{
		}

		private void Update()
		{
			// A start is due once _fAutoNextTime (-1 meaning none) has passed, the reels are idle
			// and no earlier start is still waiting for its reply. The field starts at 0, so a
			// start is already due on the first frame, but it only fires for auto play or a held
			// spin button.
			if (this._fAutoNextTime != -1f && this._fAutoNextTime < Time.realtimeSinceStartup && !this.mIsScrolling && this._fLocalResendOrRecetStartTime == -1f)
			{
				if (this._curGameStatus == enGameState.enGameState_In_CommonGame || this._curGameStatus == enGameState.enGameState_Init)
				{
					// Auto play comes first. The deadline is cleared before sending so the start
					// fires once, and the stored count is re-applied through OnSetAutoTimeModule
					// before the send.
					if (this._bIsAuto)
					{
						this._fAutoNextTime = -1f;
						this.OnSetAutoTimeModule(this._iAutoTimes);
						this.OnClickStartGame();
					}
					else if (this.m_SpinButton != null && this.m_SpinButton.GetButtonSpinType() == UIGame20SpinButton.ClickStatus.LongStatus)
					{
						// A held spin button repeats spins the same way as auto play, without
						// touching the auto count.
						this._fAutoNextTime = -1f;
						this.OnClickStartGame();
					}
				}
			}
			// Once the wait for a reply has run out, the wait ends and the next auto start is
			// scheduled again, so a lost reply does not block auto play.
			if (this._fLocalResendOrRecetStartTime != -1f && this._fLocalResendOrRecetStartTime < Time.realtimeSinceStartup && (this._curGameStatus == enGameState.enGameState_In_CommonGame || this._curGameStatus == enGameState.enGameState_Init))
			{
				// DelaySendCmdStart(false) sets the start AutoNextDelay seconds from now, and only
				// when auto is not paused or the spin button is held.
				this._fLocalResendOrRecetStartTime = -1f;
				this.DelaySendCmdStart(false);
			}
			// Escape toggles the exit confirmation box through OnClickBack.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				this.OnClickBack();
			}
		}

		/// <summary>
		/// Must run once before play. The child scripts are started and the spin buttons are given
		/// this root before the reel events are subscribed, and the table state is built near the
		/// end through ActionEnterGame.
		/// </summary>
		internal void MyStart()
		{
			RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_BG_GAME), true);
			// Clears any deferred kick left from earlier, since ActionPlayerLeave may set this
			// flag and onScrollSettlementReview acts on it.
			this._bKnickFromServerForGetoutAfterScroll = false;
			this.m_GameButtonScp.MyStart();
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.MyStart();
			}
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.MyStart();
			}
			if (this.m_SpinButton != null)
			{
				this.m_SpinButton.Init(this);
			}
			if (this.m_SpinButtonV != null)
			{
				this.m_SpinButtonV.Init(this);
			}
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.onScrollStatusChangeEvent += new UIGame20ScrollWhirlScp.ScrollStatusChangeHandler(this.onScrollStatusChange);
				this.m_ScrollWhirlScp.onScrollWinEvent += new UIGame20ScrollWhirlScp.ScrollWinHandler(this.onScrollSettlementReview);
				this.m_ScrollWhirlScp.onPlayScrollAniEvent += new UIGame20ScrollWhirlScp.PlayScrollAniHandler(this.onPlayScrollUpendAni_Game20);
				this.m_ScrollWhirlScp.onPlaySound += new UIGame20ScrollWhirlScp.SoundHandler(this.onPlayScrollAniSound_Game20);
				this.m_ScrollWhirlScp.onStopSound += new UIGame20ScrollWhirlScp.SoundHandler(this.onStopScrollAniSound_Game20);
				this.m_ScrollWhirlScp.onStopFrameAniEvent += new Action(this.onStopScrollUpEndAniEvent);
				this.m_ScrollWhirlScp.onBigWinAniPlay += new Action(this.onStartScrollBigWinAniEvent);
				this.m_ScrollWhirlScp.onBigWinAniStop += new Action(this.onStopScrollBigWinAniEvent);
			}
			// The game id tags each outgoing game message, and a replayed last message with a
			// different id is ignored.
			this.mPlayGameID = "20";
			RenteZo<LobbyManager>.GetInstance().mGameMessageList.Clear();
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(9, new GlobalEventCallback(this.onGameMessageNotifyEvent));
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(14, new GlobalEventCallback(this.onNetDisconnectReconnect));
			// Any rule page left open is closed before the table is rebuilt.
			this.onClickCloseGameRulePage();
			this.ActionEnterGame();
			// The result log starts empty; ActionGameStart rewrites it whenever a start result
			// carries pay-line info.
			this.m_GameTextScp.ActionSetResultLog(string.Empty);
			if (this.m_WhrilScp != null)
			{
				this.m_WhrilScp.onWhirlChange += new UIWhirlScp.ChangeEvent(this.onScreenWhirlEvent);
			}
		}

		/// <summary>
		/// Only the button set for the new orientation is updated, and its operation buttons are
		/// shown when GameConst.IsScreenRotated reports false.
		/// </summary>
		private void onScreenWhirlEvent(UIWhirlScp.DisplayDirection nWhirlType)
		{
			if (nWhirlType == UIWhirlScp.DisplayDirection.Horizontal)
			{
				if (this.m_GameButtonScp != null)
				{
					this.m_GameButtonScp.OnSetOperaBtVisibleWithScreenWhirl(!GameConst.IsScreenRotated());
				}
			}
			else if (nWhirlType == UIWhirlScp.DisplayDirection.Vertical && this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetOperaBtVisibleWithScreenWhirl(!GameConst.IsScreenRotated());
			}
		}

		/// <summary>
		/// Local sequence number of game messages. Each start, bet-change or auto-count send raises
		/// it by one, and it is overwritten with the server's value when a reply passes
		/// ProcessNeedRevertGame. It is set to -1 after a revert request.
		/// </summary>
		internal int mPlayLogicID { get; private set; }

		internal string mPlayGameID { get; private set; }

		/// <summary>
		/// True from the Scrolling or Settlement reel status until the status returns to None or
		/// the settlement callback ends. It blocks new starts and gates hold requests.
		/// </summary>
		internal bool mIsScrolling { get; set; }

		internal bool mIsMyPlayNow
		{
			get
			{
				return this._bIsMyPlayNow;
			}
		}

		/// <summary>
		/// The line count is set to 1 wherever this class assigns it, so bet times lines equals the
		/// bet.
		/// </summary>
		internal int mLineNum
		{
			get
			{
				return this._iLineCount;
			}
		}

		/// <summary>
		/// Bet in display units: the server's bet value divided by 10, so 25 gives 2.5.
		/// </summary>
		internal float mBetAmountPoint
		{
			get
			{
				return this._iBetCount;
			}
		}

		/// <summary>
		/// Room multiplier. It scales the stake for balance checks and divides win amounts for
		/// display; a table value of 0 is read as 1.
		/// </summary>
		internal double mRoomtype
		{
			get
			{
				return this._roomType;
			}
		}

		internal long mLastServerTimestamp
		{
			get
			{
				return this._lLastServerTimestamp;
			}
		}

		internal enGameState mGameState
		{
			get
			{
				return this._curGameStatus;
			}
		}

		internal enPlayerState mPlayerStatus
		{
			get
			{
				return this._curPlayerStatus;
			}
		}

		internal static UIGame20Root Instance
		{
			get
			{
				return UIGame20Root._instance;
			}
		}

		/// <summary>
		/// Hides both main roots and their parent objects first, then shows them again only for
		/// Init and In_CommonGame, so any other state leaves the main game hidden. The shown branch
		/// needs m_MainGameRoot, m_GameButtonScp and m_SpinButton assigned, because they are used
		/// without null checks.
		/// </summary>
		private void OnSetGameState(enGameState _state)
		{
			if (this.m_MainGameRoot != null)
			{
				this.m_MainGameRoot.SetActive(false);
				this.m_MainGameRoot.transform.parent.gameObject.SetActive(false);
			}
			if (this.m_MainGameRootV != null)
			{
				this.m_MainGameRootV.SetActive(false);
				this.m_MainGameRootV.transform.parent.gameObject.SetActive(false);
			}
			this._curGameStatus = _state;
			switch (_state)
			{
			case enGameState.enGameState_Init:
			case enGameState.enGameState_In_CommonGame:
				this.m_MainGameRoot.SetActive(true);
				this.m_MainGameRoot.transform.parent.gameObject.SetActive(true);
				if (this.m_MainGameRootV != null)
				{
					this.m_MainGameRootV.SetActive(true);
					this.m_MainGameRootV.transform.parent.gameObject.SetActive(true);
				}
				this.m_GameButtonScp.OnSetMainBtVisible(true);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.OnSetMainBtVisible(true);
				}
				this.m_SpinButton.EnableButton();
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.EnableButton();
				}
				break;
			}
		}

		private void OnSetPlayerStatus(enPlayerState _playerState, string _sceneMessage)
		{
			// Uses Unity's object truth test, so a destroyed info script also counts as missing;
			// in that case the new status is not stored either.
			if (!this.m_PlayerInfoScp)
			{
				return;
			}
			this._curPlayerStatus = _playerState;
			// Each state except OffLine also sets the game state to In_CommonGame, and only the
			// show state restores auto play from the saved scene text.
			switch (_playerState)
			{
			case enPlayerState.enPlayerState_Null:
			case enPlayerState.enPlayerState_Init:
				this.m_PlayerInfoScp.OnInitUI();
				this.OnSetGameState(enGameState.enGameState_In_CommonGame);
				break;
			case enPlayerState.enPlayerState_Sit:
				this.m_PlayerInfoScp.OnShowPlayerPageWithOutLeaveEntity(false);
				this.OnSetGameState(enGameState.enGameState_In_CommonGame);
				break;
			case enPlayerState.enPlayerState_Playing_CommonGame_Show:
				this.m_PlayerInfoScp.OnShowPlayerPageWithOutLeaveEntity(false);
				this.OnSetGameState(enGameState.enGameState_In_CommonGame);
				this.onRevertLastSceneMessage(_sceneMessage);
				break;
			case enPlayerState.enPlayerState_OffLine:
				this.m_PlayerInfoScp.OnInitUI();
				break;
			}
		}

		/// <summary>
		/// Rebuilds the whole table from the room-enter body kept by the lobby. It runs at start
		/// and again after a reconnect whose sequence does not match. Running effects are killed
		/// first, then state, text, buttons, player status and the last sub-message are restored in
		/// that order.
		/// </summary>
		private void ActionEnterGame()
		{
			ClientProto.SC_CMD_ROOM_ENTER_body enterRoom = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (enterRoom == null)
			{
				return;
			}
			this.KillAllPreviewGameCoro();
			ClientProto.FixRoomInfo roomInfo = enterRoom.roomInfo;
			if (roomInfo == null)
			{
				UnityEngine.Debug.LogError("RoomInfo is null !!");
				return;
			}
			string fixRoomPrivate = roomInfo.fixRoomPrivate;
			if (fixRoomPrivate == null)
			{
				UnityEngine.Debug.LogError("fixRoomPrivate is null!!");
				return;
			}
			// The table details arrive as a JSON string inside the room info.
			SuperDragonDeluxeProto.TableInfo tableInfo = JsonUtility.FromJson<SuperDragonDeluxeProto.TableInfo>(fixRoomPrivate);
			// The user is treated as the player unless the first member turns out to be someone
			// else, in which case the table is shown in audience mode.
			this._bIsMyPlayNow = true;
			this.mPlayLogicID = tableInfo.logicSeq;
			this._roomType = ((tableInfo.roomType == 0f) ? 1f : tableInfo.roomType);
			this._iLineCount = 1;
			// The bet arrives in tenths: betCnt 25 gives _iBetCount 2.5, and OnClickStartGame
			// multiplies by 10 again.
			this._iBetCount = (float)tableInfo.betCnt / 10f;
			this.mIsScrolling = false;
			this._bIsAutoPasume = false;
			this._lFreeGameTotalWin = 0L;
			// No reply is awaited on a fresh table, so Update may schedule starts.
			this._fLocalResendOrRecetStartTime = -1f;
			this._iBetAray = tableInfo.betArry;
			this._lLastServerTimestamp = tableInfo.curTimestamp;
			// Only the first member is read. An empty member list keeps the default player details
			// and leaves the user as player.
			if (enterRoom.memberlist.Length > 0)
			{
				this.m_PlayerInfoScp.OnInitialWithPlayerData(enterRoom.memberlist[0].icon, enterRoom.memberlist[0].jetton, enterRoom.memberlist[0].name);
				if (enterRoom.memberlist[0].id.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
				{
					this._bIsMyPlayNow = false;
				}
			}
			this.OnSetIsMyPlayNow(this._bIsMyPlayNow);
			this.m_GameTextScp.ActionSetGameUniqueId(tableInfo.gameUniqueId.ToString());
			this.m_GameTextScp.ActionSetRoomId(roomInfo.roomId);
			// Convert.ToInt64 rounds to nearest with ties to even, so a bet of 2.5 with one line
			// shows as 2.
			long lWin = Convert.ToInt64(this._iBetCount * (float)this._iLineCount);
			this.m_GameTextScp.ActionSetWinBalance(lWin);
			this.m_GameTextScp.ActionSetPresentWin(0L);
			// The odds list is cached for the rule page and for the odds line in ActionGameStart's
			// result log.
			this._oddsCache = tableInfo.gameOddsList;
			this.m_GameTextScp.ActionSetOddsInfo(tableInfo.gameOddsList);
			this.m_GameButtonScp.OnSetToggleBtVisible(true);
			this.m_GameButtonScp.OnSetOtherBtVisible(false, 0, false);
			this.m_GameButtonScp.OnSetPrepareControlBt();
			this.m_GameButtonScp.OnSetBetNumber(tableInfo.betArry);
			this.m_GameButtonScp.OnSetHoldReelStatus(tableInfo.haveHoldReelList);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetToggleBtVisible(true);
				this.m_GameButtonScpV.OnSetOtherBtVisible(false, 0, false);
				this.m_GameButtonScpV.OnSetPrepareControlBt();
				this.m_GameButtonScpV.OnSetBetNumber(tableInfo.betArry);
				this.m_GameButtonScpV.OnSetHoldReelStatus(tableInfo.haveHoldReelList);
			}
			// Auto play is switched off locally; a saved scene may turn it back on in
			// OnSetPlayerStatus.
			this.OnSetAutoTimeModule(0);
			this.m_GameTextScp.OnSetWinStreakInfo(1);
			this.m_GameTextScp.ActionSetBetInfo(this._iBetCount, this._iLineCount);
			// The player state from the table picks which panels show; the scene text is only
			// parsed for the playing-show state.
			this.OnSetPlayerStatus((enPlayerState)tableInfo.playerState, tableInfo.sceneInfo);
			// The last sub-message is replayed with bIsRevert true, which skips the sequence
			// check.
			this.onRevertLastSubMessage(tableInfo.lastSubMessage);
			GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (gameObject != null)
			{
				UITipsPage component = gameObject.GetComponent<UITipsPage>();
				if (component != null)
				{
					// The tip text gets 1 and the room multiplier as its two format arguments.
					string msg = string.Format(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, this.mRoomtype);
					component.OpenTipsPage(msg, 2f);
				}
			}
		}

		/// <summary>
		/// Callback of the exit box. OK asks the server to return to the lobby; any other choice
		/// closes the box and forgets it, so Back can open it again.
		/// </summary>
		private void onClientExit2Lobby(enMessageBoxCallBackEvent i_nSelect)
		{
			if (i_nSelect == enMessageBoxCallBackEvent.OK)
			{
				this.ClientExit2Lobby();
			}
			else
			{
				UIManager.HidePage(UIManager.MessageBoxPagePath);
				this._gTuichuBox = null;
			}
		}

		internal void OnClickBack()
		{
			// Back toggles: a second press while the box is open closes it instead of opening
			// another.
			if (this._gTuichuBox != null)
			{
				UIManager.HidePage(UIManager.MessageBoxPagePath);
				this._gTuichuBox = null;
				return;
			}
			this._gTuichuBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
			UIMessageBoxPage component = this._gTuichuBox.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), new enMessageBoxCallBack(this.onClientExit2Lobby));
			}
		}

		/// <summary>
		/// Sends the back-to-lobby command and shows the wait page. The state change itself happens
		/// later in ExitToLobbyState, and ActionPlayerLeave is where that wait page is hidden
		/// again.
		/// </summary>
		internal void ClientExit2Lobby()
		{
			RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_SDDeluxe);
			UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
			string text = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY
			{
				cmd = 32
			});
			NetManager.Send(text, false);
		}

		private void ExitToLobbyState()
		{
			// Only acts while in the game state, so a repeated call does not change state twice.
			// The kick reason text is handed to the lobby after the state change.
			if (StateManager.GetCurStateName() == "CStateGame")
			{
				StateManager.ChangeState("CStateHome", false);
				RenteZo<LobbyManager>.GetInstance().backReason = GameManager.GetKickReasonText(this._sKnickReason);
			}
		}

		/// <summary>
		/// The page is built once and then reactivated. Odds are given to it only when it is first
		/// built, from the cache filled by ActionEnterGame.
		/// </summary>
		internal void onClickGameRuleHelp()
		{
			if (this.m_RuleRoot != null)
			{
				this.m_RuleRoot.SetActive(true);
				return;
			}
			this.m_RuleRoot = UIManager.baw(UIManager.GAME20_RULE_PAGE_PATH, GameDefine.GameEnum.SuperDragonDeluxe.ToString());
			if (this.m_RuleRoot != null)
			{
				UIGame20RulePage component = this.m_RuleRoot.GetComponent<UIGame20RulePage>();
				if (component != null)
				{
					component.SetOdds(this._oddsCache);
				}
			}
		}

		internal void onClickCloseGameRulePage()
		{
			// Dropping the reference means the next open builds a fresh page.
			if (this.m_RuleRoot != null)
			{
				UIManager.HidePage(UIManager.GAME20_RULE_PAGE_PATH);
				this.m_RuleRoot = null;
			}
		}

		/// <summary>
		/// Pauses auto play: it clears the pending start and sets the pause flag that
		/// DelaySendCmdStart checks.
		/// </summary>
		private void KillDelaySendCmdStart()
		{
			this._fAutoNextTime = -1f;
			this._bIsAutoPasume = true;
		}

		private void ResumeDelaySendCmdStart(bool bImmediately)
		{
			this._bIsAutoPasume = false;
			this.DelaySendCmdStart(bImmediately);
		}

		/// <summary>
		/// Schedules the next automatic start by setting _fAutoNextTime, which Update polls, and a
		/// held spin button overrides the pause flag. With bImmediately the current time is used,
		/// so the start fires on the next frame; otherwise it waits GameConst.AutoNextDelay
		/// seconds. When neither auto nor a held button allows it, the deadline is cleared to -1.
		/// </summary>
		private void DelaySendCmdStart(bool bImmediately)
		{
			bool bAllowNext = !this._bIsAutoPasume;
			if (this.m_SpinButton != null && this.m_SpinButton.GetButtonSpinType() == UIGame20SpinButton.ClickStatus.LongStatus)
			{
				bAllowNext = true;
			}
			if (bAllowNext)
			{
				if (bImmediately)
				{
					this._fAutoNextTime = Time.realtimeSinceStartup;
				}
				else
				{
					this._fAutoNextTime = Time.realtimeSinceStartup + GameConst.AutoNextDelay;
				}
			}
			else
			{
				this._fAutoNextTime = -1f;
			}
		}

		/// <summary>
		/// Returns true only when a start request was actually sent. The checks run in order:
		/// player mode, idle reels, then enough balance for bet × lines × room multiplier, for
		/// example 2.5 × 1 × 2 = 5.
		/// </summary>
		internal bool OnClickStartGame()
		{
			if (!this._bIsMyPlayNow)
			{
				return false;
			}
			UnityEngine.Debug.Log("send game start + " + this.mIsScrolling);
			if (this.mIsScrolling)
			{
				return false;
			}
			if (!this.m_PlayerInfoScp.OnEnoughPlayerBalance(Convert.ToInt64(this._iBetCount * (float)this._iLineCount * this.mRoomtype)))
			{
				// A shortfall during auto play ends auto play, on the server too, instead of
				// showing the tip.
				if (this._bIsAuto)
				{
					this.OnClickStopAuto();
				}
				else
				{
					this.ActionShowTipsPanel(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
				}
				return false;
			}
			SuperDragonDeluxeProto.CS_SUBS_GAME_START cs_SUBS_GAME_START = new SuperDragonDeluxeProto.CS_SUBS_GAME_START();
			// The bet goes back to server tenths: 2.5 becomes 25.
			cs_SUBS_GAME_START.iBet = Convert.ToInt32(this._iBetCount * 10f);
			cs_SUBS_GAME_START.bIsAuto = this._bIsAuto;
			string text = JsonUtility.ToJson(cs_SUBS_GAME_START);
			int nSubCmd = 1;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.mPlayGameID, nSubCmd, text);
			// Starts count toward the local sequence so that the reply's logicSeq can be checked.
			this.subMessageCountAdd();
			if (!this._bIsAuto)
			{
				// Only manual starts put the buttons into the waiting look; auto starts leave them
				// as they are.
				this.m_GameButtonScp.OnSetWaitingControl();
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.OnSetWaitingControl();
				}
			}
			// Update will not schedule another start until this deadline passes or ActionGameStart
			// clears it.
			this._fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + GameConst.ResendWaitTime;
			return true;
		}

		/// <summary>
		/// index must lie inside _iBetAray, because it is used without a range check.
		/// </summary>
		internal void OnClickChangeBet(int index)
		{
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			if (this._iBetAray == null)
			{
				return;
			}
			SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET();
			cs_SUBS_BROAD_CHANGE_BET.bet = this._iBetAray[index];
			string text = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
			int nSubCmd = 10;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.mPlayGameID, nSubCmd, text);
			this.subMessageCountAdd();
		}

		/// <summary>
		/// Steps through the bet list from the current bet and asks the server to change it; the
		/// change shows only when the reply reaches ActionChangeBet. With bets {10, 20, 50} at 2.0,
		/// step 1 goes to 50, and from 50 it wraps to 10; step -1 from 10 goes to 50.
		/// </summary>
		internal bool OnChangeBetStep(int step)
		{
			bool result = false;
			if (!this._bIsMyPlayNow)
			{
				return result;
			}
			if (!this.inWhirlStatus())
			{
				return result;
			}
			// If the current bet is not in the list, num stays 0 and the first bet is sent
			// whatever the step.
			int num = 0;
			for (int i = 0; i < this._iBetAray.Length; i++)
			{
				if (Convert.ToInt64(this._iBetCount * 10f) == (long)this._iBetAray[i])
				{
					num = i + step;
					break;
				}
			}
			// The wrap-around only covers stepping one place past either end.
			if (num < 0)
			{
				num = this._iBetAray.Length - 1;
			}
			if (num >= this._iBetAray.Length)
			{
				num = 0;
			}
			SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET();
			cs_SUBS_BROAD_CHANGE_BET.bet = this._iBetAray[num];
			string text = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
			int nSubCmd = 10;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.mPlayGameID, nSubCmd, text);
			this.subMessageCountAdd();
			result = true;
			return result;
		}

		private void subMessageCountAdd()
		{
			this.mPlayLogicID = this.mPlayLogicID + 1;
		}

		/// <summary>
		/// Replays the last message the server recorded for this table on entry. Each known
		/// sub-command body is parsed and handed straight to OnProcessSubMessage as a revert, so it
		/// skips the sequence check and leaves the server timestamp unchanged.
		/// </summary>
		private void onRevertLastSubMessage(string _message)
		{
			if (string.IsNullOrEmpty(_message))
			{
				return;
			}
			ClientProto.SC_CMD_GAME_MESSAGE sc_CMD_GAME_MESSAGE = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(_message);
			// A message for another game id is ignored.
			if (sc_CMD_GAME_MESSAGE.gameid.CompareTo(this.mPlayGameID) != 0)
			{
				return;
			}
			try
			{
				SubMessageData data = new SubMessageData();
				data.subCmd = sc_CMD_GAME_MESSAGE.subcmd;
				bool flag = true;
				switch ((GAMESERVER_SUBCMD)sc_CMD_GAME_MESSAGE.subcmd)
				{
				case GAMESERVER_SUBCMD.SUBS_GAME_START:
					data.gameStart = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_GAME_START>(sc_CMD_GAME_MESSAGE.body.privatedata);
					// Dropping the pay-line info makes ActionGameStart skip the result log for the
					// replayed spin.
					data.gameStart.winPayLineInfo = null;
					// The shown balance is first lowered by the stake, then set from the message's
					// win and jetton values.
					this.m_PlayerInfoScp.OnSubPlayBalanceBet(Convert.ToInt64(this._iBetCount * (float)this._iLineCount * this.mRoomtype));
					this.m_PlayerInfoScp.OnSetPlayerWinBalance(data.gameStart.iTotalWinScore);
					this.m_PlayerInfoScp.OnSetPlayerBalance(data.gameStart.curJetton);
					break;
				case GAMESERVER_SUBCMD.SUBS_LEAVE:
					data.leave = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_LEAVE>(sc_CMD_GAME_MESSAGE.body.privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_BROAD_CHANGE_BET:
					data.changeBet = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET>(sc_CMD_GAME_MESSAGE.body.privatedata);
					break;
				case GAMESERVER_SUBCMD.SUBS_SET_AUTO_TIMES:
					data.setAutoTimes = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES>(sc_CMD_GAME_MESSAGE.body.privatedata);
					break;
				default:
					// Other sub-commands are not replayed.
					flag = false;
					break;
				}
				if (flag)
				{
					this.OnProcessSubMessage(data, true);
				}
			}
			catch (Exception ex)
			{
				// Any parse or handler failure is only logged, together with the sub-command, so
				// entry continues.
				UnityEngine.Debug.LogError("reverce last command error! " + ex.Message + " " + sc_CMD_GAME_MESSAGE.subcmd);
			}
		}

		/// <summary>
		/// Handler for global event 9. Only SubMessageData arguments are handled, and a message
		/// whose sequence check requested a revert is dropped.
		/// </summary>
		private void onGameMessageNotifyEvent(int event_type, object arg)
		{
			// arg must not be null, because GetType is called on it directly.
			if (arg.GetType() != typeof(SubMessageData))
			{
				return;
			}
			SubMessageData data = (SubMessageData)arg;
			if (this.CheckSubMessageSeq(data))
			{
				return;
			}
			this.OnProcessSubMessage(data, false);
		}

		/// <summary>
		/// Handler for global event 14. After a reconnect whose table sequence is nonzero and
		/// equals mPlayLogicID, the view is kept; otherwise, when a room-enter body exists, the
		/// table is rebuilt through ActionEnterGame.
		/// </summary>
		private void onNetDisconnectReconnect(int event_type, object arg)
		{
			ClientProto.SC_CMD_ROOM_ENTER_body sc_CMD_ROOM_ENTER_body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (sc_CMD_ROOM_ENTER_body == null)
			{
				return;
			}
			if (sc_CMD_ROOM_ENTER_body.isReconnect)
			{
				ClientProto.FixRoomInfo roomInfo = sc_CMD_ROOM_ENTER_body.roomInfo;
				SuperDragonDeluxeProto.TableInfo tableInfo = JsonUtility.FromJson<SuperDragonDeluxeProto.TableInfo>(roomInfo.fixRoomPrivate);
				if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == this.mPlayLogicID)
				{
					return;
				}
			}
			this.ActionEnterGame();
		}

		/// <summary>
		/// Only sub-commands 1, 10 and 19 are sequence-checked; 18 and all others pass straight
		/// through.
		/// </summary>
		private bool CheckSubMessageSeq(SubMessageData data)
		{
			bool result = false;
			switch (data.subCmd)
			{
			case 1:
				result = this.ProcessNeedRevertGame(data.gameStart.logicSeq);
				break;
			case 10:
				result = this.ProcessNeedRevertGame(data.changeBet.logicSeq);
				break;
			case 18:
				break;
			case 19:
				result = this.ProcessNeedRevertGame(data.holdReel.logicSeq);
				break;
			}
			return result;
		}

		/// <summary>
		/// Accepts a reply whose logicSeq equals the local number or is up to two ahead, then
		/// adopts that value. With mPlayLogicID 5, values 5, 6 and 7 pass and become the new
		/// number. A value of 4 or 8 sets it to -1, pushes the next heartbeat 2 seconds later,
		/// sends a revert request and returns true.
		/// </summary>
		private bool ProcessNeedRevertGame(int logicSeq)
		{
			UnityEngine.Debug.LogError(string.Concat(new object[]
			{
				"ISEQ:",
				logicSeq,
				":",
				this.mPlayLogicID
			}));
			if (this.mPlayLogicID != logicSeq && this.mPlayLogicID != logicSeq - 1 && this.mPlayLogicID != logicSeq - 2)
			{
				UnityEngine.Debug.LogError(string.Concat(new object[]
				{
					"ProcessNeedRevertGame:",
					logicSeq,
					":",
					this.mPlayLogicID
				}));
				this.mPlayLogicID = -1;
				NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
				NetManager.SendRevertGame();
				return true;
			}
			this.mPlayLogicID = logicSeq;
			return false;
		}

		/// <summary>
		/// Routes by sub-command; bIsRevert only matters on the game-start path, and unknown values
		/// do nothing.
		/// </summary>
		private void OnProcessSubMessage(SubMessageData data, bool bIsRevert)
		{
			switch (data.subCmd)
			{
			case 1:
				this.ActionGameStart(data.gameStart, bIsRevert);
				break;
			case 8:
				this.ActionPlayerLeave(data.leave);
				break;
			case 10:
				this.ActionChangeBet(data.changeBet);
				break;
			case 15:
				this.ActionSetAutoTimes(data.setAutoTimes);
				break;
			case 18:
				this.ActionRefreshBalance(data.refreshBalance);
				break;
			case 19:
				this.ActionSetHoldMessage(data.holdReel);
				break;
			}
		}

		/// <summary>
		/// Applies a spin result. It resets effects, takes the bet from the message, feeds the
		/// symbol grid and win info to the reel controller and starts the spin. Clearing
		/// _fLocalResendOrRecetStartTime marks the reply as received, so Update can schedule the
		/// next start.
		/// </summary>
		private void ActionGameStart(SuperDragonDeluxeProto.SC_SUBS_GAME_START _message, bool bIsRevert)
		{
			this.m_PlayerInfoScp.OnSetPlayerBalance(_message.curJetton);
			this._lFreeGameTotalWin = 0L;
			this._fLocalResendOrRecetStartTime = -1f;
			if (!bIsRevert)
			{
				// A replayed start keeps the existing server timestamp.
				this._lLastServerTimestamp = _message.timestamp;
			}
			this.KillAllPreviewGameCoro();
			this._iBetCount = (float)_message.iBet / 10f;
			this._iLineCount = 1;
			// Integer division: 5050 gives 50.
			this._lCurTotalWin = _message.iTotalWinScore / 100L;
			this.m_GameTextScp.ActionSetPresentWin(0L);
			this.OnSetGameState(enGameState.enGameState_In_CommonGame);
			this.m_GameTextScp.ActionSetWinBalance(Convert.ToInt64(this._iBetCount * (float)this._iLineCount));
			this.m_PlayerInfoScp.OnSetPlayerWinBalance(Convert.ToInt64(this._iBetCount * (float)this._iLineCount * this.mRoomtype));
			// The server's column lists are turned into a row-major 3×3 grid before the reel
			// controller gets them.
			int[][] tableData = this.ConvertSymbolTable(_message.iLineBolck);
			this.m_ScrollWhirlScp.SetWinSymbol(tableData);
			this.m_ScrollWhirlScp.SetWinInfo(_message.winPayLineInfo, this._lCurTotalWin, _message.winType);
			this.m_ScrollWhirlScp.StartSpin(_message.timestamp);
			if (this.m_GameButtonScp != null)
			{
				// Hold marks from the previous spin are cleared.
				this.m_GameButtonScp.OnSetHoldReelStatus(null);
			}
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetHoldReelStatus(null);
			}
			this.OnSetAutoTimeModule(_message.autoTimes);
			// The auto-running look is shown only when auto is on and not paused.
			this.m_GameButtonScp.OnSetOtherBtVisible(this._bIsAuto && !this._bIsAutoPasume, _message.autoTimes, true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetOtherBtVisible(this._bIsAuto && !this._bIsAutoPasume, _message.autoTimes, true);
			}
			this.m_GameTextScp.ActionSetGameUniqueId(_message.periode.ToString());
			if (_message.winPayLineInfo != null)
			{
				StringBuilder stringBuilder = new StringBuilder();
				// A result with pay-line info but winType 0 writes an empty log.
				if (_message.winType > 0)
				{
					stringBuilder.AppendFormat("Periode : {0} \n", _message.periode);
					stringBuilder.Append(this.GetWinInfoText(_message.winPayLineInfo, _message.winType) + "\n");
					stringBuilder.AppendFormat("Bet amount: {0} \n", this._iBetCount);
					// winType 1 reads the first odds entry, so the cached list needs at least
					// winType entries.
					stringBuilder.AppendFormat("Odds : {0} \n", this._oddsCache[_message.winType - 1].odds);
					// The total win is divided by the room multiplier and by 100: 5000 at room 2
					// shows 25.
					stringBuilder.AppendFormat("Win total {0} \n", GameConst.FormatScore(_message.iTotalWinScore / this.mRoomtype / 100.0));
					stringBuilder.Append("......................................\n");
				}
				this.m_GameTextScp.ActionSetResultLog(stringBuilder.ToString());
			}
		}

		/// <summary>
		/// A leave by someone else frees the seat and turns this client into the player. A leave by
		/// the user closes the open boxes and then either exits now or sets the flag that
		/// onScrollSettlementReview acts on.
		/// </summary>
		private void ActionPlayerLeave(SuperDragonDeluxeProto.SC_SUBS_LEAVE _message)
		{
			if (_message.levelPlayerId.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
			{
				this.OnSetPlayerStatus(enPlayerState.enPlayerState_Init, string.Empty);
				this.m_GameTextScp.ActionSetPresentWin(0L);
				this.m_GameTextScp.ActionSetWinBalance(0L);
				this.OnSetIsMyPlayNow(true);
				return;
			}
			UIManager.HidePage(UIManager.MessageBoxPagePath);
			this._gTuichuBox = null;
			UIManager.HidePage(UIManager.WaitTipsPage_PATH);
			if (_message.result)
			{
				// Coin totals at or below -999999999 leave the stored coins unchanged.
				if (_message.jetton > -999999999L)
				{
					RenteZo<LoginManager>.GetInstance().SetAllCoin(_message.jetton);
				}
				this._sKnickReason = _message.reason;
				// An audience member leaves at once, and a player mid-spin waits for the
				// settlement; otherwise bMustOut decides between leaving now and waiting.
				if (!this.mIsMyPlayNow)
				{
					this.ExitToLobbyState();
				}
				else if (this.m_ScrollWhirlScp.GetWhirlStatus() != UIGame20ScrollWhirlScp.WhirlStatus.None && this.mGameState == enGameState.enGameState_In_CommonGame)
				{
					this._bKnickFromServerForGetoutAfterScroll = true;
				}
				else if (_message.bMustOut)
				{
					this.ExitToLobbyState();
				}
				else
				{
					this._bKnickFromServerForGetoutAfterScroll = true;
				}
			}
			else
			{
				// A failed leave only shows the reason as a tip, and the player stays.
				GameManager.ProcessUserBox(_message.reason, GameManager.ProcessEvent.enType_Tip, string.Empty);
			}
		}

		/// <summary>
		/// Server confirmation of a bet change. It plays the change sound and updates the bet text
		/// and buttons, converting tenths as ActionEnterGame does.
		/// </summary>
		private void ActionChangeBet(SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET _message)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_BET_CHANGE));
			this._iBetCount = (float)_message.bet / 10f;
			this.m_GameTextScp.ActionSetBetInfo(this._iBetCount, this._iLineCount);
			this.m_GameTextScp.ActionSetWinBalance(Convert.ToInt64(this._iBetCount * (float)this._iLineCount));
			this.m_GameButtonScp.OnSetPrepareControlBt();
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetPrepareControlBt();
			}
		}

		/// <summary>
		/// Restores auto play from the saved scene and sets the next start after the usual delay.
		/// </summary>
		private void onRevertLastSceneMessage(string _sceneMessage)
		{
			SuperDragonDeluxeProto.CommonGame_Show_Scene scene = JsonUtility.FromJson<SuperDragonDeluxeProto.CommonGame_Show_Scene>(_sceneMessage);
			this.OnSetAutoTimeModule(scene.remaindAutoTimes);
			this.ResumeDelaySendCmdStart(false);
			this.m_GameButtonScp.OnSetOtherBtVisible(this._bIsAuto, scene.remaindAutoTimes, false);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetOtherBtVisible(this._bIsAuto, scene.remaindAutoTimes, false);
			}
		}

		/// <summary>
		/// Stops the three tracked coroutines and nulls them, then resets the reel controller, the
		/// text timers and the frame animations. It runs before a table rebuild, before each new
		/// spin result and in ResetGameView.
		/// </summary>
		private void KillAllPreviewGameCoro()
		{
			if (this._freeGameTriggerCor != null)
			{
				base.StopCoroutine(this._freeGameTriggerCor);
			}
			if (this._freeGameShowLianhuaCor != null)
			{
				base.StopCoroutine(this._freeGameShowLianhuaCor);
			}
			if (this._freeGameWinCor != null)
			{
				base.StopCoroutine(this._freeGameWinCor);
			}
			this._freeGameTriggerCor = null;
			this._freeGameShowLianhuaCor = null;
			this._freeGameWinCor = null;
			if (this.m_GameTextScp != null)
			{
				this.m_GameTextScp.KillAllEffTimer();
			}
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.ResetAll();
			}
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopAllAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopAllAni();
			}
		}

		internal void ResetGameView()
		{
			this.KillAllPreviewGameCoro();
			this.OnSetGameState(enGameState.enGameState_In_CommonGame);
		}

		/// <summary>
		/// Sends a hold for one reel and returns true if it was sent. Without forceSend the reels
		/// must be scrolling, and in both cases the user must be the player. Holds do not raise
		/// mPlayLogicID.
		/// </summary>
		internal bool OnHoldMessageSend(int reel, bool forceSend = false)
		{
			bool result = false;
			if ((!this.mIsScrolling && !forceSend) || !this.mIsMyPlayNow)
			{
				return result;
			}
			SuperDragonDeluxeProto.CS_SUBS_HOLD_REEL cs_SUBS_HOLD_REEL = new SuperDragonDeluxeProto.CS_SUBS_HOLD_REEL();
			cs_SUBS_HOLD_REEL.reel = reel;
			string text = JsonUtility.ToJson(cs_SUBS_HOLD_REEL);
			int nSubCmd = 19;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.mPlayGameID, nSubCmd, text);
			result = true;
			return result;
		}

		/// <summary>
		/// Hold replies are ignored once scrolling has ended. Otherwise the reels in haveHoldReel
		/// are stopped and marked on both button sets.
		/// </summary>
		private void ActionSetHoldMessage(SuperDragonDeluxeProto.SC_SUBS_HOLD_REEL _message)
		{
			if (!this.mIsScrolling)
			{
				return;
			}
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.StopScrolls(_message.haveHoldReel);
			}
			if (this.m_GameButtonScp != null)
			{
				this.m_GameButtonScp.OnSetHoldReelStatus(_message.haveHoldReel);
			}
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetHoldReelStatus(_message.haveHoldReel);
			}
		}

		internal void OnFreeGameMessageSend()
		{
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"send free game + ",
				this.mIsScrolling,
				" ",
				this._iFreeTimes
			}));
			if (this.mIsScrolling)
			{
				return;
			}
			if (this._iFreeTimes <= 0)
			{
				return;
			}
		}

		/// <summary>
		/// Server confirmation of the auto count. ResumeDelaySendCmdStart(true) clears the pause
		/// and makes the next start due at once, so a positive count starts spinning on the next
		/// frame while the reels are idle.
		/// </summary>
		private void ActionSetAutoTimes(SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES _message)
		{
			this.OnSetAutoTimeModule(_message.autoTimes);
			this.m_GameButtonScp.OnSetOtherBtVisible(this._bIsAuto, _message.autoTimes, false);
			this.m_GameButtonScp.OnSetToggleBtVisible(true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetOtherBtVisible(this._bIsAuto, _message.autoTimes, false);
				this.m_GameButtonScpV.OnSetToggleBtVisible(true);
			}
			this.ResumeDelaySendCmdStart(true);
		}

		/// <summary>
		/// Clears auto locally first so that no start fires, then tells the server the count is 0.
		/// </summary>
		internal void OnClickStopAuto()
		{
			this.OnSetAutoTimeModule(0);
			this.m_GameButtonScp.OnSetToggleBtVisible(true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetToggleBtVisible(true);
			}
			this.OnClickSetAutoNumber(0);
		}

		/// <summary>
		/// While auto is running and not paused, this pauses it and shows the paused buttons; when
		/// already paused or with no count, it hides the toggle buttons instead.
		/// </summary>
		internal void OnClickPauseAuto()
		{
			if (!this._bIsAutoPasume && this._iAutoTimes != 0)
			{
				this.KillDelaySendCmdStart();
				this.m_GameButtonScp.OnSetOtherBtVisible(false, this._iAutoTimes, false);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.OnSetOtherBtVisible(false, this._iAutoTimes, false);
				}
			}
			else
			{
				this.m_GameButtonScp.OnSetToggleBtVisible(false);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.OnSetToggleBtVisible(false);
				}
			}
		}

		internal void OnDisableOperate()
		{
			this.m_GameButtonScp.OnSetToggleBtVisible(false);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetToggleBtVisible(false);
			}
		}

		/// <summary>
		/// Undoes OnDisableOperate and resumes pending auto play or a held spin after the normal
		/// delay.
		/// </summary>
		internal void OnResumeOperate()
		{
			this.m_GameButtonScp.OnSetToggleBtVisible(true);
			this.m_GameButtonScp.OnSetOtherBtVisible(this._bIsAuto, this._iAutoTimes, false);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetToggleBtVisible(true);
				this.m_GameButtonScpV.OnSetOtherBtVisible(this._bIsAuto, this._iAutoTimes, false);
			}
			if (this._iAutoTimes > 0)
			{
				this.ResumeDelaySendCmdStart(false);
			}
			if (this.m_SpinButton != null && this.m_SpinButton.GetButtonSpinType() == UIGame20SpinButton.ClickStatus.LongStatus)
			{
				this.DelaySendCmdStart(false);
			}
		}

		/// <summary>
		/// Requests an auto count; the local flag only changes when the reply reaches
		/// ActionSetAutoTimes.
		/// </summary>
		internal void OnClickSetAutoNumber(int i_t)
		{
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			SuperDragonDeluxeProto.CS_SUBS_SET_AUTO_TIMES cs_SUBS_SET_AUTO_TIMES = new SuperDragonDeluxeProto.CS_SUBS_SET_AUTO_TIMES();
			cs_SUBS_SET_AUTO_TIMES.autoTimes = i_t;
			string text = JsonUtility.ToJson(cs_SUBS_SET_AUTO_TIMES);
			int nSubCmd = 15;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.mPlayGameID, nSubCmd, text);
			this.subMessageCountAdd();
		}

		/// <summary>
		/// A count of zero or less turns auto off and stores 0, and any positive count turns it on.
		/// </summary>
		private void OnSetAutoTimeModule(int _i)
		{
			if (_i <= 0)
			{
				this._bIsAuto = false;
				this._iAutoTimes = 0;
			}
			else
			{
				this._bIsAuto = true;
				this._iAutoTimes = _i;
				UnityEngine.Debug.Log(GameDefine.ColorText(4, "change auto bool to true" + this._iAutoTimes.ToString()));
			}
		}

		/// <summary>
		/// Reply to OnClickRefreshBalance: sets the balance from the full packet value.
		/// </summary>
		private void ActionRefreshBalance(SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE _message)
		{
			this.m_PlayerInfoScp.OnSetPlayerBalance(_message.allPacketJetton);
			this.m_PlayerInfoScp.OnShowTimerCoinFly(false);
		}

		/// <summary>
		/// Works only while the reels are idle. The request body is an empty refresh-balance
		/// object, sent without raising mPlayLogicID, and sub-command 18 replies are not
		/// sequence-checked.
		/// </summary>
		internal void OnClickRefreshBalance()
		{
			if (this.m_ScrollWhirlScp.GetWhirlStatus() != UIGame20ScrollWhirlScp.WhirlStatus.None)
			{
				return;
			}
			SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE refreshBalance = new SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE();
			string text = JsonUtility.ToJson(refreshBalance);
			int nSubCmd = 18;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.mPlayGameID, nSubCmd, text);
		}

		/// <summary>
		/// Maps the reel status to mIsScrolling and the spin button look; Settlement still counts
		/// as scrolling. Any other status, such as ScrollEnd, changes nothing here.
		/// </summary>
		private void onScrollStatusChange(UIGame20ScrollWhirlScp.WhirlStatus songrState)
		{
			if (songrState == UIGame20ScrollWhirlScp.WhirlStatus.None)
			{
				this.mIsScrolling = false;
				if (this.m_SpinButton != null)
				{
					this.m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.Defalut);
				}
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.Defalut);
				}
			}
			else if (songrState == UIGame20ScrollWhirlScp.WhirlStatus.Scrolling)
			{
				this.mIsScrolling = true;
				if (this.m_SpinButton != null)
				{
					this.m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopScroll);
				}
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopScroll);
				}
			}
			else if (songrState == UIGame20ScrollWhirlScp.WhirlStatus.Settlement)
			{
				this.mIsScrolling = true;
				if (this.m_SpinButton != null)
				{
					this.m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopSettlement);
				}
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopSettlement);
				}
			}
		}

		/// <summary>
		/// Called by the reel controller when a spin's win is settled. Forced holds for reels 0 to
		/// 2 go out before mIsScrolling is cleared. The win is shown divided by the room
		/// multiplier, so 600 at room 2 gives 300 before GameConst.FormatScore. The next auto start
		/// is then scheduled, and a kick deferred by ActionPlayerLeave is carried out at the end in
		/// either game state.
		/// </summary>
		internal void onScrollSettlementReview(long lWinScore, long lTotalWin)
		{
			this.m_GameTextScp.KillAllEffTimer();
			this.OnHoldMessageSend(0, true);
			this.OnHoldMessageSend(1, true);
			this.OnHoldMessageSend(2, true);
			if (this.m_GameButtonScp != null)
			{
				this.m_GameButtonScp.OnSetHoldReelStatus(null);
			}
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetHoldReelStatus(null);
			}
			if (lWinScore > 0L)
			{
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_BET_WIN));
			}
			this.m_GameTextScp.ActionShowWinScore(GameConst.FormatScore(lWinScore / this.mRoomtype), 0f, false);
			this.mIsScrolling = false;
			if (this._curGameStatus == enGameState.enGameState_In_CommonGame)
			{
				this.DelaySendCmdStart(false);
				this.m_GameButtonScp.OnSetOtherBtVisible(this._bIsAuto, this._iAutoTimes, false);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.OnSetOtherBtVisible(this._bIsAuto, this._iAutoTimes, false);
				}
				if (this.m_PlayerInfoScp != null && lWinScore > 0L)
				{
					this.m_PlayerInfoScp.OnShowTimerCoinFly(true);
				}
				if (this._bKnickFromServerForGetoutAfterScroll)
				{
					this.ExitToLobbyState();
				}
			}
			else if (this._bKnickFromServerForGetoutAfterScroll)
			{
				this.ExitToLobbyState();
			}
		}

		/// <summary>
		/// Works only in In_CommonGame. It passes the touch status to both spin buttons, and a long
		/// press starts a spin at once; Update keeps repeating it while the status stays
		/// LongStatus.
		/// </summary>
		internal void OnSetSpinTouchStatus(UIGame20SpinButton.ClickStatus status)
		{
			if (this._curGameStatus == enGameState.enGameState_In_CommonGame)
			{
				if (this.m_SpinButton != null)
				{
					this.m_SpinButton.ChangeClickStatus(status);
				}
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.ChangeClickStatus(status);
				}
				if (status == UIGame20SpinButton.ClickStatus.LongStatus)
				{
					this.OnClickStartGame();
				}
			}
		}

		/// <summary>
		/// One button with three roles by reel status. Idle starts a spin and locks the buttons if
		/// the request went out, Scrolling asks the server to hold all three reels, and Settlement
		/// stops the frame animations and skips the win animation.
		/// </summary>
		internal void OnClickSpin()
		{
			if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.None && this.mGameState == enGameState.enGameState_In_CommonGame && this.m_SpinButton.GetButtonStatus() != UIGame20SpinButton.ButtonStatus.CanNotClick)
			{
				if (this.OnClickStartGame())
				{
					this.m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
					if (this.m_SpinButtonV != null)
					{
						this.m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
					}
				}
			}
			else if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.Scrolling)
			{
				this.OnHoldMessageSend(0, false);
				this.OnHoldMessageSend(1, false);
				this.OnHoldMessageSend(2, false);
			}
			else if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.Settlement)
			{
				if (this.m_FrameAniScp != null)
				{
					this.m_FrameAniScp.StopAllAni();
				}
				if (this.m_FrameAniScpV != null)
				{
					this.m_FrameAniScpV.StopAllAni();
				}
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.SkipWinAni();
				}
			}
		}

		/// <summary>
		/// Unlike OnClickSpin, a skip while scrolling stops all three reels locally without a
		/// server hold, and ScrollEnd skips the win.
		/// </summary>
		internal void OnClickSkip()
		{
			if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.Scrolling)
			{
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.StopScrolls(new int[] { 0, 1, 2 });
				}
			}
			else if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.ScrollEnd)
			{
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.SkipWin();
				}
			}
			else if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.Settlement)
			{
				if (this.m_FrameAniScp != null)
				{
					this.m_FrameAniScp.StopAllAni();
				}
				if (this.m_FrameAniScpV != null)
				{
					this.m_FrameAniScpV.StopAllAni();
				}
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.SkipWinAni();
				}
			}
		}

		/// <summary>
		/// Idle reels start a spin only if no reply is pending, and the -1 deadline always counts
		/// as passed; otherwise the click holds that reel. Returns whether a message was sent.
		/// </summary>
		internal bool OnClickReel(int reel)
		{
			bool result = false;
			if (this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.None)
			{
				if (this._fLocalResendOrRecetStartTime < Time.realtimeSinceStartup && this.OnClickStartGame())
				{
					result = true;
					if (this.m_SpinButton != null)
					{
						this.m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
					}
					if (this.m_SpinButtonV != null)
					{
						this.m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
					}
				}
			}
			else
			{
				result = this.OnHoldMessageSend(reel, false);
			}
			return result;
		}

		/// <summary>
		/// True only for the player, in Init or In_CommonGame, with idle reels; it gates bet
		/// changes.
		/// </summary>
		internal bool inWhirlStatus()
		{
			bool result = false;
			if (!this.mIsMyPlayNow)
			{
				return false;
			}
			if ((this.mGameState == enGameState.enGameState_Init || this.mGameState == enGameState.enGameState_In_CommonGame) && this.m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.WhirlStatus.None)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Player mode shows the betting roots and hides the view roots, and audience mode does the
		/// opposite. The mode call on the vertical buttons only runs when the main button set
		/// exists.
		/// </summary>
		internal void OnSetIsMyPlayNow(bool bIsMyPlay)
		{
			this._bIsMyPlayNow = bIsMyPlay;
			if (this.m_PlayerInfoScp != null)
			{
				this.m_PlayerInfoScp.OnSetIsMyPlay(this._bIsMyPlayNow);
			}
			if (this.m_PlayerHaveMainGameBetRoot != null)
			{
				this.m_PlayerHaveMainGameBetRoot.SetActive(this._bIsMyPlayNow);
			}
			if (this.m_PlayerHaveMainGameBetRootV != null)
			{
				this.m_PlayerHaveMainGameBetRootV.SetActive(this._bIsMyPlayNow);
			}
			if (this.m_PlayerHaveFreeGameRoot != null)
			{
				this.m_PlayerHaveFreeGameRoot.SetActive(this._bIsMyPlayNow);
			}
			if (this.m_PlayerHaveFreeGameRootV != null)
			{
				this.m_PlayerHaveFreeGameRootV.SetActive(this._bIsMyPlayNow);
			}
			if (this.m_ViewRootGo != null)
			{
				this.m_ViewRootGo.SetActive(!this._bIsMyPlayNow);
			}
			if (this.m_ViewRootGoV != null)
			{
				this.m_ViewRootGoV.SetActive(!this._bIsMyPlayNow);
			}
			if (this.m_GameButtonScp != null)
			{
				if (bIsMyPlay)
				{
					this.m_GameButtonScp.OnSetPlayerMode();
					if (this.m_GameButtonScpV != null)
					{
						this.m_GameButtonScpV.OnSetPlayerMode();
					}
				}
				else
				{
					this.m_GameButtonScp.OnSetAudienceMode();
					if (this.m_GameButtonScpV != null)
					{
						this.m_GameButtonScpV.OnSetAudienceMode();
					}
				}
				this.m_GameButtonScp.OnSetIsMyPlay(bIsMyPlay);
			}
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnSetIsMyPlay(bIsMyPlay);
			}
		}

		internal void ActionShowTipsPanel(string _msg)
		{
			GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (gameObject != null)
			{
				UITipsPage component = gameObject.GetComponent<UITipsPage>();
				if (component != null)
				{
					component.OpenTipsPage(_msg, 1f);
				}
			}
		}

		/// <summary>
		/// Only indexes 0 to 4 play the wild sound, and text that does not parse plays nothing.
		/// </summary>
		internal void OnPlayWildSound(string sIndex)
		{
			int nIndex = -1;
			if (int.TryParse(sIndex, out nIndex) && 0 <= nIndex && nIndex <= 4)
			{
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_WIN_WILD));
			}
		}

		/// <summary>
		/// Returns false when no frame animation is assigned, otherwise the animation's own result.
		/// </summary>
		internal bool onPlayScrollUpendAni_Game20(int nIndex, UIGame20FrameAnimation.AniType aniType)
		{
			bool result = false;
			if (this.m_FrameAniScp != null)
			{
				result = this.m_FrameAniScp.PlayFrameAni(nIndex, aniType);
			}
			return result;
		}

		internal bool onPlayScrollUpendAniV_Game20(int nIndex, UIGame20FrameAnimation.AniType aniType)
		{
			bool result = false;
			if (this.m_FrameAniScpV != null)
			{
				result = this.m_FrameAniScpV.PlayFrameAni(nIndex, aniType);
			}
			return result;
		}

		/// <summary>
		/// Looping clips use Play_SE_second, and the others use Play_SE.
		/// </summary>
		internal void onPlayScrollAniSound_Game20(SDDeluxeSoundId clip, bool bLoop)
		{
			if (bLoop)
			{
				RenteZo<SoundManager>.GetInstance().Play_SE_second(RenteZo<LocManager>.GetInstance().GetSoundName(clip));
			}
			else
			{
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(clip));
			}
		}

		/// <summary>
		/// Stops the clip by its localized name, whether or not it loops.
		/// </summary>
		internal void onStopScrollAniSound_Game20(SDDeluxeSoundId clip, bool bLoop)
		{
			RenteZo<SoundManager>.GetInstance().Stop_SE(RenteZo<LocManager>.GetInstance().GetSoundName(clip));
		}

		internal void onStopScrollUpEndAniEvent()
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopAllAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopAllAni();
			}
		}

		internal void OnPlayWinCoinAni()
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayWinCoinAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayWinCoinAni();
			}
		}

		internal void OnPlayCoinFlyAni()
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayCoinFlyAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayCoinFlyAni();
			}
		}

		/// <summary>
		/// Stops the coin-fly sound before playing the fly animation on both layouts.
		/// </summary>
		private void OnPlayCoinFly()
		{
			RenteZo<SoundManager>.GetInstance().Stop_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_WIN_COIN_FLY));
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayCoinFlyAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayCoinFlyAni();
			}
		}

		internal void onStartScrollBigWinAniEvent()
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayBigWinAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayBigWinAni();
			}
		}

		internal void onStopScrollBigWinAniEvent()
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopBigWinAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopBigWinAni();
			}
		}

		/// <summary>
		/// Any running trigger coroutine is stopped first, so only one runs at a time.
		/// </summary>
		private void StartFreeGameTrigger(bool bTrigger)
		{
			if (this._freeGameTriggerCor != null)
			{
				base.StopCoroutine(this._freeGameTriggerCor);
			}
			this._freeGameTriggerCor = base.StartCoroutine(this.FreeGameTriggerCoroutine(bTrigger));
		}

		/// <summary>
		/// Both spin buttons are locked, so m_SpinButtonV must be assigned here.
		/// </summary>
		private IEnumerator FreeGameTriggerCoroutine(bool bTrigger)
		{
			this.m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
			this.m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
			yield return new WaitForSeconds(1.5f);
		}

		private IEnumerator WaitNextRoundCoroutine()
		{
			yield return new WaitForSeconds(GameConst.NextRoundWaitTime);
		}

		/// <summary>
		/// Plays the coin-fly sound, then the win-coin animation 0.5 seconds later.
		/// </summary>
		private IEnumerator CoinFlyCoroutine()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SDDeluxeSoundId.SDDELUXE_WIN_COIN_FLY));
			yield return new WaitForSeconds(0.5f);
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayWinCoinAni();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayWinCoinAni();
			}
		}

		/// <summary>
		/// z is the distance in steps and y is the height scaled by the rest of one step, both
		/// rounded up. fDistance 10, fHeight 4 and fStep 0.25 give z = 40 and y = -12.
		/// </summary>
		private Vector3 GetScrollOffset(float fDistance, float fHeight, float fStep)
		{
			Vector3 result = Vector3.zero;
			result.z = (float)Mathf.CeilToInt(fDistance / fStep);
			result.y = (float)(-(float)Mathf.CeilToInt(fHeight / fStep * (1f - fStep)));
			return result;
		}

		/// <summary>
		/// Each list is one column, and the result is indexed [row][col]. Zero symbols outside the
		/// middle column become a random 1, 2 or 3, since Range's int maximum is exclusive. Only up
		/// to three lists of up to three symbols fit the fixed grid.
		/// </summary>
		private int[][] ConvertSymbolTable(SuperDragonDeluxeProto.SymbolList[] symbolLists)
		{
			if (symbolLists == null)
			{
				return null;
			}
			int[][] table = new int[][]
			{
				new int[3],
				new int[3],
				new int[3]
			};
			for (int col = 0; col < symbolLists.Length; col++)
			{
				for (int row = 0; row < symbolLists[col].Symbol.Length; row++)
				{
					if (col != 1 && symbolLists[col].Symbol[row] == 0)
					{
						table[row][col] = UnityEngine.Random.Range(1, 4);
					}
					else
					{
						table[row][col] = symbolLists[col].Symbol[row];
					}
				}
			}
			return table;
		}

		/// <summary>
		/// Builds a readable win line: one name per pay-line value, then the win type name.
		/// </summary>
		private string GetWinInfoText(int[] winPayLine, int winType)
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (winPayLine != null)
			{
				for (int i = 0; i < winPayLine.Length; i++)
				{
					stringBuilder.Append(this.GetDragonName(winPayLine[i]));
				}
			}
			stringBuilder.Append("\nWinType: ");
			stringBuilder.Append(this.GetWinTypeName(winType));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Values outside the listed cases give an empty string.
		/// </summary>
		private string GetDragonName(int nDragon)
		{
			string result = string.Empty;
			switch ((enDragon)nDragon)
			{
			case enDragon.enDragon_EMPTY:
				result = "None ";
				break;
			case enDragon.enDragon_BLUE:
				result = "Blue ";
				break;
			case enDragon.enDragon_BLACK:
				result = "Black ";
				break;
			case enDragon.enDragon_RED:
				result = "Red ";
				break;
			case enDragon.enDragon_GOLD:
				result = "Gold ";
				break;
			}
			return result;
		}

		private string GetWinTypeName(int nWinType)
		{
			string result = string.Empty;
			switch ((enWinSuperDragonDeluxeType)nWinType)
			{
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_NONE:
				result = "None ";
				break;
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_BLUE:
				result = "Blue ";
				break;
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_BLACK:
				result = "Black ";
				break;
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_RED:
				result = "Red ";
				break;
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_ANY:
				result = "Any ";
				break;
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD:
				result = "Gold ";
				break;
			case enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD1_ANY:
				result = "Gold+Any ";
				break;
			}
			return result;
		}

		[SerializeField]
		private UIWhirlScp m_WhrilScp;

		[Space(10f)]
		[SerializeField]
		private UIGame20PlayerInfo m_PlayerInfoScp;

		[SerializeField]
		private UIGame20Button m_GameButtonScp;

		[SerializeField]
		private UIGame20ScrollWhirlScp m_ScrollWhirlScp;

		[SerializeField]
		private UIGame20Text m_GameTextScp;

		[SerializeField]
		private UIGame20SpinButton m_SpinButton;

		/// <summary>
		/// Optional vertical-layout copies, updated alongside the main ones when assigned.
		/// </summary>
		[Space(5f)]
		[SerializeField]
		private UIGame20Button m_GameButtonScpV;

		[SerializeField]
		private UIGame20SpinButton m_SpinButtonV;

		[Space(10f)]
		[Header("Main Game")]
		[SerializeField]
		private GameObject m_MainGameRoot;

		[SerializeField]
		private GameObject m_MainGameRootV;

		[Space(10f)]
		[Header("Audience not have")]
		[SerializeField]
		private GameObject m_PlayerHaveMainGameBetRoot;

		[SerializeField]
		private GameObject m_PlayerHaveFreeGameRoot;

		[SerializeField]
		private GameObject m_ViewRootGo;

		[Space(5f)]
		[SerializeField]
		private GameObject m_PlayerHaveMainGameBetRootV;

		[SerializeField]
		private GameObject m_PlayerHaveFreeGameRootV;

		[SerializeField]
		private GameObject m_ViewRootGoV;

		[Space(10f)]
		[Header("Animation")]
		[SerializeField]
		private UIGame20FrameAnimation m_FrameAniScp;

		[SerializeField]
		private UIGame20FrameAnimation m_FrameAniScpV;

		private static UIGame20Root _instance = null;

		private bool _bIsMyPlayNow;

		/// <summary>
		/// Room multiplier; it stays 1 unless the table gives a nonzero value.
		/// </summary>
		private float _roomType = 1f;

		private int _iLineCount = 1;

		private float _iBetCount;

		private enGameState _curGameStatus = enGameState.enGameState_Init;

		private enPlayerState _curPlayerStatus = enPlayerState.enPlayerState_Init;

		/// <summary>
		/// Server time of the latest live start; replayed starts leave it unchanged.
		/// </summary>
		private long _lLastServerTimestamp;

		private int _iAutoTimes;

		private int _iFreeTimes;

		private bool _bIsAuto;

		private long _lCurTotalWin;

		/// <summary>
		/// Bet choices in server tenths, as sent in change-bet requests.
		/// </summary>
		private int[] _iBetAray;

		/// <summary>
		/// Real time at which Update may send the next start; -1 means none is pending.
		/// </summary>
		[Header("Auto time")]
		private float _fAutoNextTime;

		/// <summary>
		/// Deadline for the reply to a start request; -1 when no reply is awaited.
		/// </summary>
		private float _fLocalResendOrRecetStartTime = -1f;

		/// <summary>
		/// Pause flag for auto play; a held spin button overrides it.
		/// </summary>
		private bool _bIsAutoPasume;

		[Header("free game")]
		private bool _bIsFreeGameAdd;

		private Coroutine _freeGameTriggerCor;

		private Coroutine _freeGameWinCor;

		private long _lFreeGameTotalWin;

		private int _iFreeGameAllowTimes;

		private Coroutine _freeGameShowLianhuaCor;

		[Header("Rule")]
		private GameObject m_RuleRoot;

		/// <summary>
		/// Odds from the table entry, read by winType - 1.
		/// </summary>
		private SuperDragonDeluxeProto.GameOddsUnit[] _oddsCache;

		/// <summary>
		/// The open exit confirmation box, or null.
		/// </summary>
		private GameObject _gTuichuBox;

		/// <summary>
		/// Set when the server removes the user mid-spin; the exit then happens after settlement.
		/// </summary>
		private bool _bKnickFromServerForGetoutAfterScroll;

		private string _sKnickReason;

		private int tempWinType = 1;

		private int lineNume = 1;

		private float tempScrollVal;

		private int tempIndex;

		private int colIndex;

		// The table starts with its scene (nothing else calls MyStart).
		private void Start()
		{
			MyStart();
		}
	}
}
