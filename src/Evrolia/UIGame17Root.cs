/*
 * Runs the client side of one slot table. On room entry it parses the table JSON from the lobby's
 * room-enter body, clears the play flags, fills the bet, line and jackpot displays, and passes the
 * reported player state and scene data on. Player actions become JSON-serialized requests sent
 * through UIManager.SendGameMessage with the table id. Server replies come in through
 * OnServerMessage, which tries the common handler first and falls back to the game handler. Most
 * UI calls go to a primary component and, when one is assigned, to a matching V component, so both
 * layouts stay in step. Fields such as _bIsMyPlayNow, _iBetCount, _iLineCount, _roomType and the
 * auto flags are set on entry and read by later handlers, so room entry must come before bets or
 * gambles are shown.
 */
using System;
using UnityEngine;
using Dragons5Proto;
using ClientProto;
namespace Evrolia
{
	using SCPKG_CMD_GAME_MESSAGE = ClientProto.SC_CMD_GAME_MESSAGE;

	internal sealed partial class UIGame17Root : MonoBehaviour
	{
		/// <summary>
		/// 房间进入消息回调接口
		/// </summary>
		private void OnRoomEnter()
		{
			// Reads the body cached by the lobby manager. If none is cached, the method returns
			// before touching any state.
			SC_CMD_ROOM_ENTER_body sc_CMD_ROOM_ENTER_body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (sc_CMD_ROOM_ENTER_body == null)
			{
				return;
			}
			// Playing state is reset before the room info is checked, so the early returns below
			// leave the table reset but not filled in again.
			this.ResetPlayingState();
			FixRoomInfo fixRoomInfo = sc_CMD_ROOM_ENTER_body.roomInfo;
			if (fixRoomInfo == null)
			{
				Debug.LogError("RoomInfo is null !!");
				return;
			}
			string fixRoomPrivate = fixRoomInfo.fixRoomPrivate;
			if (fixRoomPrivate == null)
			{
				Debug.LogError("fixRoomPrivate is null!!");
				return;
			}
			// fixRoomPrivate holds the table as JSON. JsonUtility fills a TableInfo, and its
			// fields drive every step below.
			TableInfo tableInfo = JsonUtility.FromJson<TableInfo>(fixRoomPrivate);
			// Starts as true and is cleared at the member check below when the first listed member
			// is another account. With an empty member list it stays true.
			this._bIsMyPlayNow = true;
			this.SetLogicSeq(tableInfo.logicSeq);
			// A room type of zero is read as 1, so the later divisions by GetRoomType get a
			// non-zero divisor. For example, roomType 0 gives 1, and roomType 2 stays 2.
			this._roomType = ((tableInfo.roomType != 0f) ? tableInfo.roomType : 1f);
			this._iLineCount = tableInfo.lineCnt;
			// Bet counts arrive scaled by ten, so betCnt 50 becomes a bet of 5. OnBroadChangeBet
			// uses the same scaling.
			this._iBetCount = tableInfo.betCnt / 10f;
			// Free-game, jackpot and auto-pause flags, the free-game win total and the resend
			// timer are cleared so nothing from an earlier table carries over.
			this.SetFreeGameMode(false);
			this._bIsFreeGameWill = false;
			this._bIsJackpotWIll = false;
			this._bIsAutoPasume = false;
			this._lFreeGameTotalWin = 0L;
			this._fLocalResendOrRecetStartTime = -1f;
			this._iBetAray = tableInfo.betArry;
			this._bOpenGamble = tableInfo.bOpenGamble;
			this._lLastServerTimestamp = tableInfo.curTimestamp;
			if (sc_CMD_ROOM_ENTER_body.memberlist.Length > 0)
			{
				// Only the first member is shown; its icon, chips and name fill the player panel.
				this.m_PlayerInfoScp.SetPlayerInfo(sc_CMD_ROOM_ENTER_body.memberlist[0].icon, sc_CMD_ROOM_ENTER_body.memberlist[0].jetton, sc_CMD_ROOM_ENTER_body.memberlist[0].name);
				if (sc_CMD_ROOM_ENTER_body.memberlist[0].id.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
				{
					this._bIsMyPlayNow = false;
				}
			}
			// Controls are enabled only when this client owns the seat.
			this.SetOperable(this._bIsMyPlayNow);
			this.SetJackpotScores(tableInfo.GrandScore, tableInfo.MajorScore, tableInfo.MinorScore, tableInfo.MiniScore, false);
			this.m_GameTextScp.SetGameUniqueId(tableInfo.gameUniqueId.ToString());
			this.m_GameTextScp.SetJackpotUniqueId(tableInfo.gameUniqueId.ToString());
			this.m_GameTextScp.SetRoomId(fixRoomInfo.roomId);
			// Total bet is bet times lines, converted by Convert.ToInt64, which rounds to the
			// nearest even number. A bet of 2.5 on 9 lines gives 22.5, stored as 22; a bet of 5 on
			// 9 lines gives 45.
			long value = Convert.ToInt64((float)this._iBetCount * (float)this._iLineCount);
			this.m_GameTextScp.SetGameTotalBet(value);
			this.m_GameTextScp.SetJackpotTotalBet(value);
			this.m_GameTextScp.SetJackpotTotalWin(0L);
			this.m_GameTextScp.SetGameTotalWin(0L);
			this.SetGameState(tableInfo.gameStatus);
			// Buttons go back to defaults: gamble hidden, auto off with a zero count, bet buttons
			// enabled and the bet menu rebuilt from the table's bet list.
			this.m_GameButtonScp.ShowGambleButton(false);
			this.m_GameButtonScp.SetAutoEnable(true);
			this.m_GameButtonScp.SetAutoState(false, 0, false);
			this.m_GameButtonScp.EnableBetButtons();
			this.m_GameButtonScp.CreateBetMenu(tableInfo.betArry);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.ShowGambleButton(false);
				this.m_GameButtonScpV.SetAutoEnable(true);
				this.m_GameButtonScpV.SetAutoState(false, 0, false);
				this.m_GameButtonScpV.EnableBetButtons();
				this.m_GameButtonScpV.CreateBetMenu(tableInfo.betArry);
			}
			this.SetAutoTimes(0);
			this.m_GameTextScp.SetLineCount(tableInfo.lineCnt);
			this.m_GameTextScp.SetOneBet((float)this._iBetCount, Convert.ToInt64((float)this._iBetCount * (float)this._iLineCount));
			// Jackpot panels are cleared before the saved state is applied below.
			if (this.m_JackpotScp != null)
			{
				this.m_JackpotScp._resetAllData();
			}
			if (this.m_JackpotScpV != null)
			{
				this.m_JackpotScpV._resetAllData();
			}
			// Runs after all defaults are set, so the reported player state with its scene data,
			// and then the last sub-message, are applied on top of a freshly filled table.
			this.ApplyPlayerState((PlayerState)tableInfo.playerState, tableInfo.sceneInfo);
			this.ReplayLastSubMessage(tableInfo.lastSubMessage);
			// Shows a tips page for 2 seconds. The localized text is formatted with 1 as its first
			// argument and the room type as its second.
			GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (gameObject != null)
			{
				UITipsPage component = gameObject.GetComponent<UITipsPage>();
				if (component != null)
				{
					string content = string.Format(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, this.GetRoomType());
					component.OpenTipsPage(content, 2f);
				}
			}
		}

		/// <summary>
		/// 检查自动次数，以防止服务器错乱
		/// </summary>
		private void CheckAutoTimes(int left_auto_times)
		{
			// Zero or negative counts turn auto off and clear the count. For example, -3 gives
			// auto false and a count of 0, while 7 gives auto true and a count of 7.
			if (left_auto_times <= 0)
			{
				this._bIsAuto = false;
				this._iAutoTimes = 0;
			}
			else
			{
				this._bIsAuto = true;
				this._iAutoTimes = left_auto_times;
				Debug.Log(GameSceneId.ColorText(4, "change auto bool to true" + this._iAutoTimes.ToString()));
			}
		}

		/// <summary>
		/// 刷新 玩家 token（钱数）
		/// </summary>
		internal void RefreshBalance()
		{
			// Sends a default-constructed request, serialized with JsonUtility, on the current
			// table with area sequence 18.
			Dragons5Proto.SC_SUBS_REFRESH_BALANCE sc_SUBS_REFRESH_BALANCE = new Dragons5Proto.SC_SUBS_REFRESH_BALANCE();
			string content = JsonUtility.ToJson(sc_SUBS_REFRESH_BALANCE);
			int area_seq = 18;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), area_seq, content);
		}

		/// <summary>
		/// 设置自己玩家的状态
		/// </summary>
		/// <param name="playerState"></param>
		/// <param name="DATA"></param>
		private void UpdatePlayerState(PlayerState playerState, string DATA)
		{
			// Unity's object bool test fails for an unassigned or destroyed panel. In that case
			// nothing is recorded.
			if (!this.m_PlayerInfoScp)
			{
				return;
			}
			// Recorded before the switch, so a state with no case below still updates
			// _curPlayerStatus without changing any view.
			this._curPlayerStatus = playerState;
			switch (playerState)
			{
			case PlayerState.enPlayerState_NULL:
			case PlayerState.enPlayerState_Init:
				this.m_PlayerInfoScp.SetEmpty();
				this.SetGameState(GameState.enGameState_In_CommonGame);
				break;
			case PlayerState.enPlayerState_Sit:
				this.m_PlayerInfoScp.SetWaiting(false);
				this.SetGameState(GameState.enGameState_In_CommonGame);
				break;
			// Each playing state sets its game state first and then rebuilds that scene from the
			// DATA JSON.
			case PlayerState.enPlayerState_Playing_CommonGame_Show:
				this.m_PlayerInfoScp.SetWaiting(false);
				this.SetGameState(GameState.enGameState_In_CommonGame);
				this.RestoreCommonGameScene(DATA);
				break;
			case PlayerState.enPlayerState_Playing_Small_Game_Show:
				this.m_PlayerInfoScp.SetWaiting(false);
				this.SetGameState(GameState.enGameState_In_SmallGame);
				this.RestoreSmallGameScene(DATA);
				break;
			case PlayerState.enPlayerState_TurnOver_Dragon:
				this.m_PlayerInfoScp.SetWaiting(false);
				this.SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
				this.RestoreTurnOverDragonScene(DATA);
				break;
			case PlayerState.enPlayerState_Gamble:
				this.m_PlayerInfoScp.SetWaiting(false);
				this.SetGameState(GameState.enGameState_In_GAMBLE);
				this.RestoreGambleScene(DATA);
				break;
			// Offline clears the panel but leaves the game state as it was.
			case PlayerState.enPlayerState_OffLine:
				this.m_PlayerInfoScp.SetEmpty();
				break;
			}
		}

		/// <summary>
		/// 猜大小开始 回调
		/// </summary>
		/// <param name="sc"></param>
		private void OnGambleStart(SC_SUBS_GAMBLE_SELECT_START sc)
		{
			// Takes the same steps as OnGambleStartBroadcast: reset the state, show the gamble
			// amount, enter the gamble state and refresh the auto panel.
			this.ResetPlayingState();
			this.m_PlayerInfoScp.SetGambleAmount(sc.GambleAmount);
			this.SetGameState(GameState.enGameState_In_GAMBLE);
			this.RefreshAutoPanel();
			if (this.m_GambleScp != null)
			{
				// Win amounts come from the stake divided by the room type and floored.
				// GambleAmount 250 with room type 2 gives 125, shown as 250 for a colour win and
				// 500 for a suit win.
				long num = MathHelper.FloorToLong(sc.GambleAmount / this.GetRoomType());
				this.m_GambleScp.SetGamblePlayerMoney(num);
				this.m_GambleScp.SetGambleColorToWin(num * 2L);
				this.m_GambleScp.SetGambleSuitToWin(num * 4L);
				this.m_GambleScp.SetGambleHistoryData(sc.cardHistory);
			}
			// The raw server amount is stored here, not the divided one.
			this._lGambleAmount = sc.GambleAmount;
		}

		internal string GetGameKey()
		{
			return this._sGameKey;
		}

		/// <summary>
		/// 设置自动次数后的处理
		/// </summary>
		/// <param name="sc"></param>
		private void OnSetAutoTimes(SC_SUBS_SET_AUTO_TIMES sc)
		{
			// SetAutoTimes runs first, and both button sets then read _bIsAuto as it stands
			// afterwards, along with the server's count.
			this.SetAutoTimes(sc.autoTimes);
			this.m_GameButtonScp.SetAutoState(this._bIsAuto, sc.autoTimes, false);
			this.m_GameButtonScp.SetAutoEnable(true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.SetAutoState(this._bIsAuto, sc.autoTimes, false);
				this.m_GameButtonScpV.SetAutoEnable(true);
			}
			this.EnableSpin(true);
		}

		/// <summary>
		/// 广播 进入猜大小游戏
		/// </summary>
		internal void SendGambleSelect()
		{
			// Only the seat owner sends the request; for anyone else the call does nothing.
			if (this._bIsMyPlayNow)
			{
				CS_SUBS_GAMBLE_SELECT sc_SUBS_GAMBLE_SELECT = new CS_SUBS_GAMBLE_SELECT();
				string content = JsonUtility.ToJson(sc_SUBS_GAMBLE_SELECT);
				int area_seq = 14;
				UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), area_seq, content);
			}
		}

		/// <summary>
		/// 所有的服务器消息入口
		/// </summary>
		/// <param name="iEvtType"></param>
		/// <param name="param"></param>
		private void OnServerMessage(int iEvtType, object param)
		{
			// Uses an exact type comparison, so any other type, including a subclass, is ignored.
			// param must not be null, since GetType is called on it.
			if (param.GetType() != typeof(SCPKG_CMD_GAME_MESSAGE))
			{
				return;
			}
			SCPKG_CMD_GAME_MESSAGE scpkg_CMD_GAME_MESSAGE = (SCPKG_CMD_GAME_MESSAGE)param;
			// A true result means the common handler consumed the message, and the game handler is
			// skipped.
			if (this.HandleCommonMessage(scpkg_CMD_GAME_MESSAGE))
			{
				return;
			}
			this.HandleGameMessage(scpkg_CMD_GAME_MESSAGE, false);
		}

		/// <summary>
		/// 获取自己玩家，是否可以操作
		/// </summary>
		/// <returns></returns>
		internal bool IsMyPlayNow()
		{
			return this._bIsMyPlayNow;
		}

		/// <summary>
		/// 动态显示自动按钮
		/// </summary>
		internal void RefreshAutoButton()
		{
			// With auto not paused and a count left, the panel is refreshed and both buttons show
			// the remaining count; otherwise the auto button is disabled. For example, 5 left and
			// not paused shows 5, while paused or 0 disables it.
			if (!this._bIsAutoPasume && this._iAutoTimes != 0)
			{
				this.RefreshAutoPanel();
				this.m_GameButtonScp.SetAutoState(false, this._iAutoTimes, false);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.SetAutoState(false, this._iAutoTimes, false);
				}
			}
			else
			{
				this.m_GameButtonScp.SetAutoEnable(false);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.SetAutoEnable(false);
				}
			}
		}

		internal double GetRoomType()
		{
			return this._roomType;
		}

		internal void SendStopAuto()
		{
			// Unlike SendAutoTimes, this sends whatever _bIsMyPlayNow holds and does not wait for
			// a response.
			CS_SUBS_SET_AUTO_TIMES sc_SUBS_SET_AUTO_TIMES = new CS_SUBS_SET_AUTO_TIMES();
			string content = JsonUtility.ToJson(sc_SUBS_SET_AUTO_TIMES);
			int area_seq = 19;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), area_seq, content);
		}

		/// <summary>
		/// 点击开始按钮
		/// </summary>
		internal void OnClickSpin()
		{
			// A new spin is allowed only when the reels are idle, the game is in the common game
			// and the spin button is clickable. When TrySpin succeeds, both spin buttons are
			// locked.
			if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.None && this.GetGameState() == GameState.enGameState_In_CommonGame && this.m_SpinButton.ButtonStatus != UIGame17SpinButton.ButtonState.CanNotClick)
			{
				if (this.TrySpin())
				{
					this.m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonState.CanNotClick);
					if (this.m_SpinButtonV != null)
					{
						this.m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonState.CanNotClick);
					}
				}
			}
			else if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.Scrolling)
			{
				// A click while the reels spin skips to the result and, when playable, also sends
				// the stop-auto request, so one click ends an auto run.
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.SkipToResult();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.SkipToResult();
				}
				if (this.IsPlayable())
				{
					this.SendStopAuto();
				}
			}
			else if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.ScrollEnd)
			{
				// After the reels end, a click stops the remaining movement on both reel sets.
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.StopTwelveMove();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.StopTwelveMove();
				}
			}
			else if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.Settlement)
			{
				// During settlement a click first stops the frame animations and then resets both
				// reel sets.
				if (this.m_FrameAniScp != null)
				{
					this.m_FrameAniScp.StopAll();
				}
				if (this.m_FrameAniScpV != null)
				{
					this.m_FrameAniScpV.StopAll();
				}
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.StopAndResetWhirl();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.StopAndResetWhirl();
				}
			}
		}

		/// <summary>
		/// 恢复 turn over 场景
		/// </summary>
		/// <param name="DATA"></param>
		private void RestoreTurnOverDragonScene(string DATA)
		{
			// The total win is kept in _lCurTotalWin while the display is zeroed. Each card
			// already opened is replayed on the jackpot panels, passing the count of opened cards;
			// a null list opens nothing.
			TurnOverDragon_Scene scene = JsonUtility.FromJson<TurnOverDragon_Scene>(DATA);
			this._lCurTotalWin = scene.totalWin;
			this.m_GameTextScp.SetGameTotalWin(0L);
			if (scene.haveTurnOver != null)
			{
				for (int i = 0; i < scene.haveTurnOver.Length; i++)
				{
					this.m_JackpotScp.openCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
					if (this.m_JackpotScpV != null)
					{
						this.m_JackpotScpV.openCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
					}
				}
			}
		}

		/// <summary>
		/// 点击返回
		/// </summary>
		internal void OnClickBack()
		{
			// Going back clears the auto count, re-enables the auto buttons and selects the first
			// bet.
			this.SetAutoTimes(0);
			this.m_GameButtonScp.SetAutoEnable(true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.SetAutoEnable(true);
			}
			this.SelectBetIndex(0);
		}

		/// <summary>
		/// 重连广播的第三种方式；也是正规的方式
		/// </summary>
		/// <param name="iEvtType"></param>
		/// <param name="o"></param>
		private void OnReconnect(int iEvtType, object o)
		{
			// Requests entry again unless this is a reconnect whose table logicSeq is non-zero and
			// equals the local one. For example, logicSeq 0 always requests again, 42 against a
			// local 42 returns, and 43 against 42 requests again. A missing body does nothing.
			SC_CMD_ROOM_ENTER_body sc_CMD_ROOM_ENTER_body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (sc_CMD_ROOM_ENTER_body == null)
			{
				return;
			}
			if (sc_CMD_ROOM_ENTER_body.isReconnect)
			{
				FixRoomInfo fixRoomInfo = sc_CMD_ROOM_ENTER_body.roomInfo;
				TableInfo tableInfo = JsonUtility.FromJson<TableInfo>(fixRoomInfo.fixRoomPrivate);
				if (tableInfo.logicSeq != 0 && tableInfo.logicSeq == this.GetLogicSeq())
				{
					return;
				}
			}
			this.RequestEnterRoom();
		}

		/// <summary>
		/// 点击状态更换
		/// </summary>
		internal void ResetToCommonGame()
		{
			// The playing state is reset before switching to the common game.
			this.ResetPlayingState();
			this.SetGameState(GameState.enGameState_In_CommonGame);
		}

		/// <summary>
		/// 修改bet值的广播
		/// 
		/// 修改bet，需要在每个大厅下注列表 Text_betArry
		/// </summary>
		/// <param name="message"></param>
		private void OnBroadChangeBet(SC_SUBS_BROAD_CHANGE_BET message)
		{
			// Uses the same ten-to-one scaling as room entry: bet 100 becomes 10, and with 9 lines
			// the total bet shows 90.
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CREDIT_CHANGE));
			this._iBetCount = message.bet / 10f;
			this.m_GameTextScp.SetOneBet((float)this._iBetCount, Convert.ToInt64((float)this._iBetCount * (float)this._iLineCount));
			this.m_GameTextScp.SetGameTotalBet(Convert.ToInt64((float)this._iBetCount * (float)this._iLineCount));
			this.m_GameButtonScp.EnableBetButtons();
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.EnableBetButtons();
			}
		}

		private void Awake()
		{
			// The most recent Awake replaces the static instance.
			UIGame17Root._instance = this;
		}

		/// <summary>
		/// 免费游戏播放连话
		/// </summary>
		/// <param name="a"></param>
		internal void ShowFreeLianhua(bool a)
		{
			Debug.Log("---------------SHow lian hua --------------------");
			// Returns only when both panels are missing; if just one is present, the null checks
			// below skip the other.
			if (this.m_FreeLianhuaRoot == null && this.m_FreeLianhuaRootV == null)
			{
				Debug.Log("App error");
				return;
			}
			// A show is skipped when every panel that exists is already showing it. Missing
			// panels count as already showing.
			if (a && (this.m_FreeLianhuaRoot == null || this.m_FreeLianhuaRoot.activeSelf) && (this.m_FreeLianhuaRootV == null || this.m_FreeLianhuaRootV.activeSelf))
			{
				return;
			}
			if (a)
			{
				if (this.m_FreeLianhuaRoot != null)
				{
					this.m_FreeLianhuaRoot.SetActive(true);
				}
				if (this.m_FreeLianhuaRootV != null)
				{
					this.m_FreeLianhuaRootV.SetActive(true);
				}
				if (this.m_FrameAniScp != null)
				{
					this.m_FrameAniScp.ShowLianhua(true);
				}
				if (this.m_FrameAniScpV != null)
				{
					this.m_FrameAniScpV.ShowLianhua(true);
				}
				if (this.m_FreeMuliteRoot != null)
				{
					this.m_FreeMuliteRoot.SetActive(true);
				}
				if (this.m_FreeMuliteRootV != null)
				{
					this.m_FreeMuliteRootV.SetActive(true);
				}
			}
			else
			{
				// The false case runs ShowFreeLianhuaRoutine as a coroutine. Any earlier run is
				// stopped first, so only one runs at a time.
				if (this._freeGameShowLianhuaCor != null)
				{
					base.StopCoroutine(this._freeGameShowLianhuaCor);
				}
				this._freeGameShowLianhuaCor = base.StartCoroutine(this.ShowFreeLianhuaRoutine());
			}
		}

		private void OnJackpotTurnOver(SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON sc)
		{
			// Both jackpot panels turn the card, and the chip count updates before any award is
			// shown.
			this.m_JackpotScp.turnCard(sc.posX, sc.dragonSeqIndex, sc.dragon);
			if (this.m_JackpotScpV != null)
			{
				this.m_JackpotScpV.turnCard(sc.posX, sc.dragonSeqIndex, sc.dragon);
			}
			this.m_PlayerInfoScp.SetJetton(sc.curJetton);
			// On an award, the winning dragon is shown and the win goes through OnScrollWin, the
			// same handler the reels raise wins through; otherwise the win display is hidden.
			if (sc.bAward)
			{
				this.m_JackpotScp.showWinDragon(sc.JackPotDragon);
				if (this.m_JackpotScpV != null)
				{
					this.m_JackpotScpV.showWinDragon(sc.JackPotDragon);
				}
				this.OnScrollWin(sc.totalWin, sc.jackPotScore);
			}
			else
			{
				this.m_PlayerInfoScp.ShowWin(false);
			}
			this._bOpenGamble = sc.bOpenGamble;
		}

		private void OnGambleStartBroadcast(SC_SUBS_GAMBLE_SELECT_START sc)
		{
			// Matches OnGambleStart step for step. For example, an amount of 90 in room type 3
			// shows 30, with 60 and 120 as the win amounts.
			this.ResetPlayingState();
			this.m_PlayerInfoScp.SetGambleAmount(sc.GambleAmount);
			this.SetGameState(GameState.enGameState_In_GAMBLE);
			this.RefreshAutoPanel();
			if (this.m_GambleScp != null)
			{
				long num = MathHelper.FloorToLong(sc.GambleAmount / this.GetRoomType());
				this.m_GambleScp.SetGamblePlayerMoney(num);
				this.m_GambleScp.SetGambleColorToWin(num * 2L);
				this.m_GambleScp.SetGambleSuitToWin(num * 4L);
				this.m_GambleScp.SetGambleHistoryData(sc.cardHistory);
			}
			this._lGambleAmount = sc.GambleAmount;
		}

		/// <summary>
		/// 被踢出后，返回大厅
		/// </summary>
		private void OnKnickConfirm()
		{
			// Leaves only while the game state is current, and then passes the kick reason to the
			// lobby.
			if (StateManager.GetCurStateName() == "CStateGame")
			{
				StateManager.ChangeState("CStateHome", false);
				RenteZo<LobbyManager>.GetInstance().SetBackReasonCod(this._sKnickReason);
			}
		}

		/// <summary>
		/// 修改下注
		/// </summary>
		/// <param name="code"></param>
		internal void ChangeBet(int code)
		{
			// Ignored for a spectator, or before a bet list has arrived from room entry.
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			if (this._iBetAray == null)
			{
				return;
			}
			// In the small game no request is sent; the bet buttons are only re-enabled.
			if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.m_GameButtonScp.EnableBetButtons();
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.EnableBetButtons();
				}
				return;
			}
			// code indexes the bet list from room entry; an index outside it throws.
			CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new CS_SUBS_BROAD_CHANGE_BET
			{
				bet = this._iBetAray[code]
			};
			string content = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
			int area_seq = 10;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), area_seq, content);
			// After sending, the UI waits for the server. The displayed bet changes only when
			// OnBroadChangeBet runs.
			this.WaitServerResponse();
		}

		internal bool CanChangeSetting()
		{
			// Returns true only when play is allowed, the state is Init or the common game, and
			// the reels are idle.
			bool result = false;
			if (!this.IsPlayable())
			{
				return false;
			}
			if (this.GetGameState() == GameState.enGameState_Init || this.GetGameState() == GameState.enGameState_In_CommonGame)
			{
				if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.None)
				{
					result = true;
				}
			}
			return result;
		}

		internal void Restart()
		{
			// Restart and MyStart run the same steps. Each call adds the reel and whirl handlers
			// again with +=, so a second call without removing them makes each event call its
			// handler twice.
			RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_BG_DRAGON), true);
			this._bKnickFromServerForGetoutAfterScroll = false;
			this.m_GameButtonScp.MyStart();
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.MyStart();
			}
			this.m_ScrollWhirlScp.MyStart();
			if (this.m_ScrollWhirlScpV != null)
			{
				this.m_ScrollWhirlScpV.MyStart();
			}
			this.m_JackpotScp.MyStart();
			if (this.m_JackpotScpV != null)
			{
				this.m_JackpotScpV.MyStart();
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
				this.m_ScrollWhirlScp.onScrollStatusChangeEvent += new UIGame17ScrollWhirlScp.OnScrollStatusChangeEvent(this.OnScrollStatusChange);
				this.m_ScrollWhirlScp.onScrollWinEvent += new UIGame17ScrollWhirlScp.OnScrollWinEvent(this.OnScrollWin);
				this.m_ScrollWhirlScp.onRedBagFlyEvent += new UIGame17ScrollWhirlScp.OnRedBagFlyEvent(this.OnRedBagFly);
				this.m_ScrollWhirlScp.onPlayRechargedEvent += new UIGame17ScrollWhirlScp.OnPlayRechargedEvent(this.OnPlayRecharged);
				this.m_ScrollWhirlScp.onPlayScrollAniEvent += new UIGame17ScrollWhirlScp.OnPlayScrollAniEvent(this.OnPlayScrollAni);
				this.m_ScrollWhirlScp.onPlaySound += new UIGame17ScrollWhirlScp.OnPlaySound(this.OnPlaySound);
				this.m_ScrollWhirlScp.onPlayLianhuaEvent += new Action<bool>(this.ShowFreeLianhua);
				this.m_ScrollWhirlScp.onSetLianhuaValueEvent += new Action<int, char>(this.SetLianhuaValue);
				this.m_ScrollWhirlScp.onStopFrameAniEvent += new Action(this.StopFrameAni);
			}
			if (this.m_ScrollWhirlScpV != null)
			{
				// On the V reel set only scroll animations are wired; its other events are not
				// subscribed here.
				this.m_ScrollWhirlScpV.onPlayScrollAniEvent += new UIGame17ScrollWhirlScp.OnPlayScrollAniEvent(this.OnPlayScrollAniV);
			}
			this.SetGameId("17");
			// The lobby message cache is emptied, and global events 9 and 14 are routed to the
			// room-enter and reconnect handlers before the entry request, so the listeners are
			// registered before any reply comes in.
			RenteZo<LobbyManager>.GetInstance().GetMessageCache().Clear();
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(9, new GlobalEventCallback(this.OnRoomEnterEvent));
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(14, new GlobalEventCallback(this.OnReconnectEvent));
			this.InitDefaultIcons();
			this.RequestEnterRoom();
			this.m_GameTextScp.SetSpecialWinText(string.Empty);
			if (this.m_WhrilScp != null)
			{
				this.m_WhrilScp.onWhirlChange += this.OnWhirlControllerState;
			}
		}

		internal void MyStart()
		{
			RenteZo<SoundManager>.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_BG_DRAGON), true);
			this._bKnickFromServerForGetoutAfterScroll = false;
			this.m_GameButtonScp.MyStart();
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.MyStart();
			}
			this.m_ScrollWhirlScp.MyStart();
			if (this.m_ScrollWhirlScpV != null)
			{
				this.m_ScrollWhirlScpV.MyStart();
			}
			this.m_JackpotScp.MyStart();
			if (this.m_JackpotScpV != null)
			{
				this.m_JackpotScpV.MyStart();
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
				this.m_ScrollWhirlScp.onScrollStatusChangeEvent += new UIGame17ScrollWhirlScp.OnScrollStatusChangeEvent(this.OnScrollStatusChange);
				this.m_ScrollWhirlScp.onScrollWinEvent += new UIGame17ScrollWhirlScp.OnScrollWinEvent(this.OnScrollWin);
				this.m_ScrollWhirlScp.onRedBagFlyEvent += new UIGame17ScrollWhirlScp.OnRedBagFlyEvent(this.OnRedBagFly);
				this.m_ScrollWhirlScp.onPlayRechargedEvent += new UIGame17ScrollWhirlScp.OnPlayRechargedEvent(this.OnPlayRecharged);
				this.m_ScrollWhirlScp.onPlayScrollAniEvent += new UIGame17ScrollWhirlScp.OnPlayScrollAniEvent(this.OnPlayScrollAni);
				this.m_ScrollWhirlScp.onPlaySound += new UIGame17ScrollWhirlScp.OnPlaySound(this.OnPlaySound);
				this.m_ScrollWhirlScp.onPlayLianhuaEvent += new Action<bool>(this.ShowFreeLianhua);
				this.m_ScrollWhirlScp.onSetLianhuaValueEvent += new Action<int, char>(this.SetLianhuaValue);
				this.m_ScrollWhirlScp.onStopFrameAniEvent += new Action(this.StopFrameAni);
			}
			if (this.m_ScrollWhirlScpV != null)
			{
				this.m_ScrollWhirlScpV.onPlayScrollAniEvent += new UIGame17ScrollWhirlScp.OnPlayScrollAniEvent(this.OnPlayScrollAniV);
			}
			this.SetGameId("17");
			RenteZo<LobbyManager>.GetInstance().GetMessageCache().Clear();
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(9, new GlobalEventCallback(this.OnRoomEnterEvent));
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(14, new GlobalEventCallback(this.OnReconnectEvent));
			this.InitDefaultIcons();
			this.RequestEnterRoom();
			this.m_GameTextScp.SetSpecialWinText(string.Empty);
			if (this.m_WhrilScp != null)
			{
				this.m_WhrilScp.onWhirlChange += this.OnWhirlControllerState;
			}
		}

		/// <summary>
		/// 播放猜大小赢音效
		/// </summary>
		/// <param name="cardColor"></param>
		internal void PlayGambleWinSound(string cardColor)
		{
			// Plays only for strings that parse to 0 through 4. "3" plays; "7" and "red" do not.
			int num = -1;
			if (int.TryParse(cardColor, out num) && 0 <= num && num <= 4)
			{
				RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_GAMBLE_WIN));
			}
		}

		/// <summary>
		/// 点击 翻宝箱
		/// </summary>
		internal void SendJackpotTurnOver()
		{
			// Only the seat owner sends. The UI then waits for the server response.
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
			string content = JsonUtility.ToJson(cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON);
			int area_seq = 4;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), area_seq, content);
			this.WaitServerResponse();
		}

		/// <summary>
		/// 进入猜大小状态．
		/// </summary>
		/// <param name="DATA"></param>
		private void ApplyGambleScene(string DATA)
		{
			// Rebuilds the gamble view from the saved scene JSON: the card history, the shown
			// card, and the same floored stake with 2x and 4x win amounts as OnGambleStart.
			Gamble_Scene message = JsonUtility.FromJson<Gamble_Scene>(DATA);
			if (this.m_GambleScp != null)
			{
				this.m_GambleScp.SetGambleHistoryData(message.cardColorHistory);
				this.m_GambleScp.OnWinGambleWithAmount(message.haveShowCard);
				long num = MathHelper.FloorToLong(message.GambleAmount / this.GetRoomType());
				this.m_GambleScp.SetGamblePlayerMoney(num);
				this.m_GambleScp.SetGambleColorToWin(num * 2L);
				this.m_GambleScp.SetGambleSuitToWin(num * 4L);
			}
			this.m_PlayerInfoScp.SetGambleAmount(message.GambleAmount);
			this._lGambleAmount = message.GambleAmount;
		}

		/// <summary>
		/// 关闭赌博UI，回到普通游戏
		/// </summary>
		internal void CloseGamble()
		{
			// The references are dropped after hiding the page, so a later call skips the hide;
			// the return to the common game runs either way.
			if (this.m_GambleRoot != null)
			{
				UIManager.HidePage(UIManager.EVROLIA_GAMBLE_PAGE_PATH);
				this.m_GambleRoot = null;
				this.m_GambleScp = null;
			}
			this.ReturnToCommonGame();
		}

		/// <summary>
		/// 点击开始
		/// </summary>
		internal void OnSpinPress(UIGame17SpinButton.ClickState willSetState)
		{
			// Presses count only in the common game, and a long press also tries a spin at once.
			if (this._curGameStatus == GameState.enGameState_In_CommonGame)
			{
				if (this.m_SpinButton != null)
				{
					this.m_SpinButton.ChangeClickStatus(willSetState);
				}
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.ChangeClickStatus(willSetState);
				}
				if (willSetState == UIGame17SpinButton.ClickState.LongStatus)
				{
					this.TrySpin();
				}
			}
		}

		/// <summary>
		/// 获取图标变化的时间，来自Whril
		/// </summary>
		/// <param name="level"></param>
		internal void SetIconLevel(int level)
		{
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.SetLevel(level);
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.SetLevel(level);
			}
		}

		internal void SkipScroll()
		{
			// Has the same branches as OnClickSpin for spinning, ended and settling reels, without
			// the idle spin or the stop-auto request.
			if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.Scrolling)
			{
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.SkipToResult();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.SkipToResult();
				}
			}
			else if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.ScrollEnd)
			{
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.StopTwelveMove();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.StopTwelveMove();
				}
			}
			else if (this.m_ScrollWhirlScp.CurWhirlStatus == UIGame17ScrollWhirlScp.EnScrollData_Status.Settlement)
			{
				if (this.m_FrameAniScp != null)
				{
					this.m_FrameAniScp.StopAll();
				}
				if (this.m_FrameAniScpV != null)
				{
					this.m_FrameAniScpV.StopAll();
				}
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.StopAndResetWhirl();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.StopAndResetWhirl();
				}
			}
		}

		internal void SetSwitchFlag(bool prx)
		{
			this._bSwitchFlag = prx;
		}

		/// <summary>
		/// 红包飞行动画
		/// </summary>
		/// <param name="a"></param>
		internal void OnRedBagFly(int[][] a)
		{
			// The positions go to both frame animators, and then the red bag sound plays once.
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayRedBagFly(a);
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayRedBagFly(a);
			}
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_WIN_REDBAG_FREEGAME));
		}

		/// <summary>
		/// 广播 转变自动按钮状态
		/// </summary>
		internal void SendAutoTimes()
		{
			// A spectator sends nothing. After sending, the UI waits for the server response.
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			CS_SUBS_SET_AUTO_TIMES sc_SUBS_SET_AUTO_TIMES = new CS_SUBS_SET_AUTO_TIMES();
			string content = JsonUtility.ToJson(sc_SUBS_SET_AUTO_TIMES);
			int area_seq = 12;
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, this.GetTableId(), area_seq, content);
			this.WaitServerResponse();
		}

		/// <summary>
		/// Set in Awake. It is static, so all instances share it.
		/// </summary>
		private static UIGame17Root _instance = null;

		private void ResetView()
		{
		}
	}
}
