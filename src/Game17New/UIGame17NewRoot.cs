/*
 * Drives the main table screen of a reel slot game as a Unity component, keeping two parallel
 * layouts in step: the plain objects and their V-suffixed counterparts. Server data enters through
 * OnMessage or through room entry (InitFromRoomInfo). It updates shared fields such as the
 * per-line bet, line count, room multiplier, auto-play counters and game state, which are then
 * pushed into the text, button, reel, jackpot and gamble widgets. Player actions go back as JSON
 * game messages tagged with a numbered sub-message id, and bet, dragon and gamble requests are
 * skipped when this client is only watching. A static instance set in Awake lets other scripts
 * reach the component, so Instance is only valid after Awake has run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace Game17New
{
    using GameState = Dragons5Proto.GameState;
    using PlayerState = Dragons5Proto.PlayerState;
    using SoundEffect = FiveDragonNewSoundId;
    using PendingCommand = QueueItem;
    using GambleColor = EmGambleColor;
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        [SerializeField]
        private UIWhirlScp m_WhrilScp;
        [Space(10f)]
        [SerializeField]
        private UIGame17NewPlayerInfo m_PlayerInfoScp;
        /// <summary>
        /// Most methods use this button script without a null check, so it has to be assigned.
        /// </summary>
        [SerializeField]
        private UIGame17NewButton m_GameButtonScp;
        [SerializeField]
        private UIGame17NewScrollWhirlScp m_ScrollWhirlScp;
        [SerializeField]
        private UIGame17NewText m_GameTextScp;
        /// <summary>
        /// Optional second reel set; OnGameStart drives it exactly like the first one when it is
        /// assigned.
        /// </summary>
        [Space(5f)]
        [SerializeField]
        private UIGame17NewScrollWhirlScp m_ScrollWhirlScpV;
        [Space(10f)]
        [Header("Main Game")]
        [SerializeField]
        private GameObject m_MainGameRoot;
        [SerializeField]
        private GameObject m_MainGameRootV;
        [Space(10f)]
        [Header("Free Game")]
        [SerializeField]
        private GameObject m_FreeGameRoot;
        [SerializeField]
        private GameObject m_FreeWinRoot;
        [SerializeField]
        private GameObject m_FreeMuliteRoot;
        [SerializeField]
        private GameObject m_FreeLianhuaRoot;
        [Space(5f)]
        [SerializeField]
        private GameObject m_FreeGameRootV;
        [SerializeField]
        private GameObject m_FreeWinRootV;
        [SerializeField]
        private GameObject m_FreeMuliteRootV;
        [SerializeField]
        private GameObject m_FreeLianhuaRootV;
        [Space(10f)]
        [Header("jackpot")]
        [SerializeField]
        private GameObject m_JackpotRoot;
        /// <summary>
        /// Receives the jackpot sequence, card reveals on scene restore and a ResetState call on
        /// every room entry.
        /// </summary>
        [SerializeField]
        private UIGame17NewJackpot m_JackpotScp;
        /// <summary>
        /// The player-only bet and free-game roots below are shown while this client plays, and the
        /// view roots are shown while it only watches; SetMyPlayNow switches them.
        /// </summary>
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
        private UIGame17NewFrameAnimation m_FrameAniScp;
        [SerializeField]
        private UIGame17NewFrameAnimation m_FrameAniScpV;
        [Space(10f)]
        [Header("Specail for Lianhua")]
        [SerializeField]
        private Image m_LianhuaChar;
        [SerializeField]
        private Image m_LianhuaCharV;
        [SerializeField]
        private Sprite m_PlusSpt;
        [SerializeField]
        private Sprite m_MultSpt;

        /// <summary>
        /// Starts true on room entry and becomes false when the first room member's id differs from
        /// the logged-in account; it gates bet, dragon and gamble requests.
        /// </summary>
        private bool _bIsMyPlayNow;

        private int isValue;

        /// <summary>
        /// Returned by both LogicSeq and GameLogicSeq.
        /// </summary>
        private string _sLogicSeq;

        private string _sRecordInfo;

        #region local val
        /// <summary>
        /// Passed into every SetBetState call; room entry resets it to false.
        /// </summary>
        private bool _bIsWhirlingNow;
        /// <summary>
        /// last timestamp from server
        /// </summary>
        private long _lLastServerTimestamp;
        //Bet info now
        private float _iBetCount;
        /// <summary>
        /// Auto times now
        /// </summary>
        private int _iAutoTimes;
        /// <summary>
        /// Is in free tiems now
        /// </summary>
        private int _iFreeTimes;
        /// <summary>
        /// Is auto btn on
        /// </summary>
        private bool _bIsAuto;
        /// <summary>
        /// Is turbo auto
        /// </summary>
        private bool _bIsTurbo;
        /// <summary>
        /// current total win
        /// </summary>
        private long _lCurTotalWin;
        /// <summary>
        /// current bet array
        /// </summary>
        private int[] _iBetAray;
        /// <summary>
        /// Auto play local control timestamp
        /// </summary>
        [Header("Auto time")]
        private float _fAutoNextTime;
        /// <summary>
        /// Setting auto play pause now
        /// </summary>
        private bool _bIsAutoPasume;
        //FreeGame
        [Header("free game")]
        private bool _bIsFreeGameWill;
        private bool _bIsFreeGameAdd;
        #endregion
        #region Free game
        /// <summary>
        /// total free game performance when trigger
        /// </summary>
        private Coroutine _freeGameTriggerCor;
        /// <summary>
        /// Wait for delay time finish
        /// </summary>
        private Coroutine _freeGameWinCor;

        /// <summary>
        /// Reset to zero at every game start and on every room entry.
        /// </summary>
        private long _lFreeGameTotalWin;

        private int _iFreeGameAllowTimes;

        private Coroutine _freeGameShowLianhuaCor;
        #endregion
        #region Jackpot
        /// <summary>
        /// Set from bHaveJackPot on each game start and cleared on room entry.
        /// </summary>
        [Header("jackpot")]
        private bool _bIsJackpotWIll;
        /// <summary>
        ///总体jackpot trigger performance(zoomin jakpot show)
        /// </summary>
        private Coroutine _jackpotTriggerCor;
        /// <summary>
        /// Wait for jackport show finish and then result showing
        /// </summary>
        private Coroutine _jackpotWinCor;
        #endregion
        #region Gamble
        [Header("Gamble")]
        private GameObject m_GambleRoot;
        /// <summary>
        /// Receives gamble results and the player-only toggle; every use checks it for null first.
        /// </summary>
        private UIGame17NewGamble m_GambleScp;
        /// <summary>
        /// Holds the server gamble amount before division by RoomType; ShowGambleAmount passes it
        /// on unchanged.
        /// </summary>
        private long _lGambleAmount;
        private Coroutine _gambleLeaveCor;
        #endregion

        #region Dragon Select
        [Header("Choice Dragon page")]
        private UIGame17NewChoiceDragonPage m_SelectDragonPage;
        private GameObject m_SelectDragonRoot;
        #endregion
        #region Rule page
        /// <summary>
        /// Cached rule page object, created on the first OpenRulePage call and later only
        /// reactivated.
        /// </summary>
        [Header("Rule")]
        private GameObject m_RuleRoot;
        #endregion
        #region Tuichu
        private GameObject _gTuichuBox;//退出显示框
        private bool _bKnickFromServerForGetoutAfterScroll;
        /// <summary>
        /// Handed to the lobby manager as the back reason whenever an exit to home changes state.
        /// </summary>
        private string _sKnickReason;
        #endregion

		private float _fUpdateJackpotPoolTime;
		private int colIndex;

        /// <summary>
        /// Publishes this component through the static Instance; if several exist, the last one to
        /// wake wins.
        /// </summary>
        void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Repeats the Awake assignment so that Instance points at this component again.
        /// </summary>
        private void RegisterInstance()
        {
            _instance = this;
        }

        #region general

        /// <summary>
        /// Puts the table into the small-game state and refreshes the auto-spin label.
        /// </summary>
        private void EnterSmallGameState()
        {
            _setGameState(GameState.enGameState_In_SmallGame);
            _updateAutoSpinText(false);
        }
        /// <summary>
        /// open rule 
        /// </summary>
        internal void OpenRulePage()
        {
            // Reuses the cached rule page when it exists; otherwise UIManager opens it and the
            // returned object is kept, so a null result makes the next call try again.
            if (m_RuleRoot != null)
            {
                m_RuleRoot.SetActive(true);
                return;
            }
            m_RuleRoot = UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.RulePage, 0);
        }

        /// <summary>
        /// Server reply to an auto-times setting: stores the count, refreshes the buttons, shows
        /// the auto selector and clears any auto pause.
        /// </summary>
        private void OnSetAutoTimes(Dragons5Proto.SC_SUBS_SET_AUTO_TIMES a)
        {
            setAutoTimes(a.autoTimes);
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, true);
            m_GameButtonScp.ShowAutoSelect(true);
            ResumeAuto(true);
        }
        internal void ShowTips(string a)
        {
            // Shows the shared tips page with the given text for 1 second; does nothing when the
            // page or its UITipsPage component cannot be found.
            GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (gameObject != null)
            {
                UITipsPage component = gameObject.GetComponent<UITipsPage>();
                if (component != null)
                {
                    component.OpenTipsPage(a, 1f);
                }

            }
        }
        /// <summary>
        /// Re-shows the auto selector and re-applies the button state; auto play is only unpaused
        /// when auto spins remain, so a count of zero leaves any pause in place.
        /// </summary>
        internal void RestoreButtonState()
        {
            m_GameButtonScp.ShowAutoSelect(true);
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            if (_iAutoTimes > 0)
            {
                ResumeAuto(false);
            }
        }
		private void ApplyPlayerStatus(PlayerState a, string b)
		{
			// Unity's bool check also treats a destroyed player info object as missing; in that
			// case not even the stored status changes.
			if (!m_PlayerInfoScp)
			{
				return;
			}
            // Records the player state, then maps it to a game state and, for in-progress states,
            // rebuilds the scene from the JSON in b, whose layout depends on the state.
            _curPlayerStatus = a;
            switch (a)
			{
			// The zero value and Init both hide the player and return to the common game.
			case default(PlayerState):
			case PlayerState.enPlayerState_Init:
				m_PlayerInfoScp.HidePlayer();
				_setGameState(GameState.enGameState_In_CommonGame);
				break;
			case PlayerState.enPlayerState_Sit:
				m_PlayerInfoScp.RefreshChips(false);
				_setGameState(GameState.enGameState_In_CommonGame);
				break;
			// Each in-play state refreshes the chips first, then sets its game state and restores
			// its own screen from b.
			case PlayerState.enPlayerState_Playing_CommonGame_Show:
				m_PlayerInfoScp.RefreshChips(false);
				_setGameState(GameState.enGameState_In_CommonGame);
				OnCommonGameShowScene(b);
				break;
			case PlayerState.enPlayerState_Playing_Small_Game_Show:
				m_PlayerInfoScp.RefreshChips(false);
				_setGameState(GameState.enGameState_In_SmallGame);
				RestoreFreeGameScene(b);
				break;
			case PlayerState.enPlayerState_TurnOver_Dragon:
				m_PlayerInfoScp.RefreshChips(false);
				_setGameState(GameState.enGameState_In_TURNOVER_DRAGON);
				OnTurnOverDragonScene(b);
				break;
			case PlayerState.enPlayerState_Gamble:
				m_PlayerInfoScp.RefreshChips(false);
				_setGameState(GameState.enGameState_In_GAMBLE);
				RestoreGambleScene(b);
				break;
			// Offline only hides the player; the game state is left as it was.
			case PlayerState.enPlayerState_OffLine:
				m_PlayerInfoScp.HidePlayer();
				break;
			}
		}
        /// <summary>
        /// Plays the same frame range on both animation objects and skips whichever one is not
        /// assigned.
        /// </summary>
        internal void PlayFrameAnimation(int a, int b)
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayCellFrameRange(a, b);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayCellFrameRange(a, b);
            }
        }
        /// <summary>
        /// Stops the current frame animation on whichever animation objects are assigned.
        /// </summary>
        internal void StopFrameAnimation()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp._StopCurFrameAni();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV._StopCurFrameAni();
            }
        }
        internal string RecordInfo
        {
            get { return _sRecordInfo; }
        }
        internal GameState GameStatus
        {
            get { return _curGameStatus; }
        }
        /// <summary>
        /// 玩家状态
        /// </summary>
        internal void SetMyPlayNow(bool a)
        {
            // Flips both layouts to match the flag: player-only roots, the bet button and bank
            // interactivity follow it, while the view roots take its opposite. Each reference is
            // null-checked, so either layout may be absent.
            _bIsMyPlayNow = a;
            if (m_PlayerInfoScp != null) {m_PlayerInfoScp.ShowChipsOrName(_bIsMyPlayNow);}
            if (m_PlayerHaveMainGameBetRoot != null) {m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);}
            if (m_PlayerHaveMainGameBetRootV != null) {m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);}
            if (m_PlayerHaveFreeGameRoot != null) {m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);}
            if (m_PlayerHaveFreeGameRootV != null) {m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);}
            if (m_ViewRootGo != null) {m_ViewRootGo.SetActive(!_bIsMyPlayNow);}
            if (m_ViewRootGoV != null) {m_ViewRootGoV.SetActive(!_bIsMyPlayNow);}
            if (m_GambleScp != null) {m_GambleScp.SetOnlyPlayerHaveActive(_bIsMyPlayNow);}
            if (m_GameButtonScp != null)
            {
                if (a)
                {
                    m_GameButtonScp.SafeShowBet();
                }
                else
                {
                    m_GameButtonScp.SafeHideBet();
                }
                m_GameButtonScp.ChangeBankInteractable(a);
            }
        }
        /// <summary>
        /// Player manualy choice dragon in small game
        /// </summary>
        internal void SelectDragon(string a)
        {
            // Watchers cannot pick; for the player the chosen wild name goes out as sub-message 6
            // and the local sequence id advances.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON jsonData = new Dragons5Proto.CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON { SelectWildName = a };
            string jsonStr = JsonUtility.ToJson(jsonData);
            int subGameMsg = 6;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subGameMsg, jsonStr);
            _increaseSeqID();
        }

        #region local function

        /// <summary>
        /// Multiplier for chip amounts; room entry turns a server value of 0 into 1, so after
        /// InitFromRoomInfo it is never 0.
        /// </summary>
        internal double RoomType
        {
            get { return _roomType; }
        }


        /// <summary>
        /// NetMessage dispatch
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void OnMessage(int a, object b)
        {
            // Only PendingCommand messages are handled; any other payload is ignored. A null payload would
            // throw here.
            if (b.GetType() != typeof(PendingCommand))
            {
                return;
            }
            PendingCommand message = (PendingCommand)b;
            // When CheckCommandSeq reports the message as handled, the general dispatch is skipped.
            if (CheckCommandSeq(message))
            {
                return;
            }
            _doACommand(message, false);
        }

        /// <summary>
        /// jackpot trigger
        /// </summary>
        /// <param name="a"></param>
        private void OnJackpotStart(Dragons5Proto.SC_SUBS_GAME_START_JACKPOT a)
        {
            // Ignored without a dragon sequence. Otherwise special rewards stop, auto play pauses
            // and the state moves to dragon turn-over before the jackpot widget receives the
            // sequence.
            if (a.showDragonSeq == null)
            {
                return;
            }

            _StopAllSpecialReward();
            PauseAuto();
            _setGameState(GameState.enGameState_In_TURNOVER_DRAGON);
            //Show jackpot stage
            m_JackpotScp.SetJackpotValues(a.showDragonSeq);
        }

        /// <summary>
        /// Returns the same value as GameStatus.
        /// </summary>
        internal GameState CurGameStatus
        {
            get { return _curGameStatus; }
        }

        /// <summary>
        /// Handles a spin result: resets per-spin state, charges the stake, starts both reel sets
        /// with one symbol grid and records what must follow the spin. When b is true the stored
        /// server timestamp is left unchanged.
        /// </summary>
        private void OnGameStart(Dragons5Proto.SC_SUBS_GAME_START a, bool b)
        {
            m_GameButtonScp.HideBetMenuH();
            m_PlayerInfoScp.SetServerChips(a.curJetton);
            _lFreeGameTotalWin = 0L;

            SetSelectDragonName(string.Empty);
            _fLocalResendOrRecetStartTime = -1f;

            if (!b)
            {
                _lLastServerTimestamp = a.timestamp;
            }
            //Reset all bet btn
            _StopAllSpecialReward();

            // The server bet is in tenths: iBet 50 becomes 5.0 per line. With 25 lines the centre
            // credit shows 125, and with RoomType 2 the chips drop by 250; Convert.ToInt64 rounds
            // to the nearest whole number, halves to even.
            _iBetCount = a.iBet / 10f;
            this._iLineCount = a.iLineCnt;
            _lCurTotalWin = a.iTotalWinScore;
            m_GameTextScp._SetCurWinTotalScore(0L);

            _setGameState(GameState.enGameState_In_CommonGame);
            //init each jackpot acoording to server result
            showJackpotPage(a.GrandScore, a.MajorScore, a.MinorScore, a.MiniScore, true);

            m_GameTextScp._SetCenterTotalCredit(Convert.ToInt64(_iBetCount * _iLineCount));
            m_PlayerInfoScp.ReduceChips(Convert.ToInt64(_iBetCount * _iLineCount * RoomType));


            //Spin
            string[,] symbols = BuildSymbolGrid(a.iLineBolck);
            m_ScrollWhirlScp.StartPlayNoOtherResult(symbols, false);
            m_ScrollWhirlScp.SetWinData(a.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
            m_ScrollWhirlScp.SetEndValue(a.timestamp, _bIsTurbo);

            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.StartPlayNoOtherResult(symbols, false);
                m_ScrollWhirlScpV.SetWinData(a.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
                m_ScrollWhirlScpV.SetEndValue(a.timestamp, _bIsTurbo);
            }
            //Prepare pause
            _bIsJackpotWIll = a.bHaveJackPot;
            _bIsFreeGameWill = a.bHaveSmallGame;
            if (_bIsFreeGameWill)
            {
                PauseAuto();
            }

            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, true);

            m_GameTextScp._SetSpinPanelVale(a.periode.ToString());
            m_GameTextScp._SetPeriodNumber(a.periode.ToString());
            _bOpenGamble = a.bOpenGamble;

            // Builds a debug text with one block per winning line: odds = winScore ×
            // SelectMultiplier and win = odds × the bet value. For example, winScore 10,
            // multiplier 2 and bet value 5 give odds 20 and a win of 100.
            if (a.winPayLineInfo != null)
            {
                var str = string.Empty;
                for (var i = 0; i < a.winPayLineInfo.Length; i++)
                {
                    str = str + "Periode : " + a.periode.ToString() + "\n";
                    str = str + "Line : " + a.winPayLineInfo[i].iLineNum.ToString() + "\n";
                    str = str + "combination : " + a.winPayLineInfo[i].WinSymbol + "\n";
                    str = str + "Bet amount : " + _ProcessGetBetValueByPoint().ToString() + "\n";
                    str = str + "Odds : " + (a.winPayLineInfo[i].winScore * a.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    str = str + "Win total : " + (a.winPayLineInfo[i].winScore * a.winPayLineInfo[i].SelectMultiplier * _ProcessGetBetValueByPoint()).ToString() + "\n";
                    str += "......................................\n";
                }
                m_GameTextScp._ShowUITestInfo(str);
            }
        }

        /// <summary>
        /// gain static _instance
        /// </summary>
        internal static UIGame17NewRoot Instance
        {
            // Null until some instance has run Awake or RegisterInstance.
            get { return _instance; }
        }
        internal long LastServerTimestamp
        {
            get { return _lLastServerTimestamp; }
        }

        /// <summary>
        /// Clears the pending free-game flag and restarts the free-win coroutine, stopping any
        /// earlier run so that only one plays.
        /// </summary>
        private void OnFreeGameWin()
        {
            Debug.Log("Free game win now");
            _bIsFreeGameWill = false;
            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = StartCoroutine(RunFreeWin());
        }

        /// <summary>
        /// Refreshes the four jackpot values from a pool broadcast.
        /// </summary>
        private void OnUpdateJackpotPool(Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL a)
        {
            showJackpotPage(a.GrandScore, a.MajorScore, a.MinorScore, a.MiniScore, true);
        }

        #endregion
        #endregion
        /// <summary>
        /// Requests an auto-times setting with an empty payload as sub-message 19; unlike bet and
        /// dragon requests, it has no player check and does not advance the sequence id.
        /// </summary>
        internal void SendSetAutoTimes()
        {
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES jsonData = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES();
            string jsonStr = JsonUtility.ToJson(jsonData);
            int subGameMsg = 19;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subGameMsg, jsonStr);
        }
        /// <summary>
        /// Broadcast bet change
        /// </summary>
        /// <param name="a"></param>
        internal void SendChangeBet(int a)
        {
            // Refused for watchers, before the bet list arrives, during the small game, or when
            // canChangeBet says no; the last two also close the bet menu. a indexes _iBetAray in
            // the same order the menu was built, so an index outside it throws.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            //set bet over
            if (_iBetAray == null)
            {
                return;
            }
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameButtonScp.HideBetMenuH();
                return;
            }
            if(!canChangeBet())
            {
                m_GameButtonScp.HideBetMenuH();
                return;
            }
            // The raw server entry is sent; the broadcast reply in OnBroadcastChangeBet divides it
            // by 10.
            Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET jsonData = new Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET { bet = _iBetAray[a] };
            string jsonStr = JsonUtility.ToJson(jsonData);
            int subGameMsg = 10;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subGameMsg, jsonStr);
            _increaseSeqID();
        }
        /// <summary>
        /// Broadcast get into gamble
        /// </summary>
        internal void SendGambleSelect()
        {
            // Same request as RequestGamble: an empty gamble-select payload sent as sub-message
            // 14, only by the active player.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_GAMBLE_SELECT jsonData = new Dragons5Proto.CS_SUBS_GAMBLE_SELECT();
            string jsonStr = JsonUtility.ToJson(jsonData);
            int subGameMsg = 14;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subGameMsg, jsonStr);
        }
        /// <summary>
        /// Close game
        /// </summary>
        internal void BackToLobby()
        {
            // Shows the network wait page, then sends lobby-return command 32 straight through
            // NetManager rather than as a game sub-message.
            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
            string jsonStr = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY { cmd = 32 }); NetManager.Send(jsonStr, false);

        }

        /// <summary>
        /// Init table from room enter info
        /// </summary>
        private void InitFromRoomInfo()
        {
            // Rebuilds all table state from the room-enter body held by the lobby manager. A
            // missing body, room info or private JSON stops the method, and the last two also log
            // an error.
            ClientProto.SC_CMD_ROOM_ENTER_body enterInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (enterInfo == null)
            {
                return;
            }

            _StopAllSpecialReward();
            ClientProto.FixRoomInfo fixRoomInfo = enterInfo.roomInfo;
            if (fixRoomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            string privateInfoJson = fixRoomInfo.fixRoomPrivate;
            if (privateInfoJson == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
                return;
            }

            Dragons5Proto.TableInfo tableInfo = JsonUtility.FromJson<Dragons5Proto.TableInfo>(privateInfoJson);
            // With an empty member list this stays true, because only a differing first-member id
            // clears it.
            _bIsMyPlayNow = true;
            _setCurSeqID(tableInfo.logicSeq);
            
            // A server value of 0 becomes 1, so chip multiplications never come out as zero.
            _roomType = tableInfo.roomType == 0 ? 1 : tableInfo.roomType;
            this._iLineCount = tableInfo.lineCnt;
            _iBetCount = tableInfo.betCnt / 10f;
            _bIsWhirlingNow = false;
            _bIsFreeGameWill = false;
            _bIsJackpotWIll = false;
            _bIsAutoPasume = false;
            _lFreeGameTotalWin = 0L;
            _fLocalResendOrRecetStartTime = -1f;

            _iBetAray = tableInfo.betArry;
            _bOpenGamble = tableInfo.bOpenGamble;
            _lLastServerTimestamp = tableInfo.curTimestamp;
            if(enterInfo.memberlist.Length != 0) { m_PlayerInfoScp.Init(enterInfo.memberlist[0].icon, enterInfo.memberlist[0].jetton, enterInfo.memberlist[0].name); if (enterInfo.memberlist[0].id.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0) { _bIsMyPlayNow = false; } }
            SetMyPlayNow(_bIsMyPlayNow);
            //Init 4 gackpot based on server result

            showJackpotPage(tableInfo.GrandScore, tableInfo.MajorScore, tableInfo.MinorScore, tableInfo.MiniScore, false);

            m_GameTextScp._SetSpinPanelVale(tableInfo.gameUniqueId.ToString());
            m_GameTextScp._SetPeriodNumber(tableInfo.gameUniqueId.ToString());
            m_GameTextScp._SetRoomId(fixRoomInfo.roomid);

            long priceShow = Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp._SetCenterTotalCredit(priceShow);
            m_GameTextScp._SetJackpotTotalBet(priceShow);
            m_GameTextScp._SetCurWinTotalScore(0L);
            m_GameTextScp._SetJackpotStageWin(0L);
            _setGameState(tableInfo.gameStatus);
            m_GameButtonScp.SetGambleBtn(false);
            m_GameButtonScp.ShowAutoSelect(true);
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            m_GameButtonScp.HideBetMenuH();
            // The menu shows line totals: betArry {10, 20} with 25 lines gives {250, 500}, while
            // SendChangeBet later sends the raw entry for the chosen index.
            int[] curBetArray = new int[tableInfo.betArry.Length];
            for (int i = 0; i < tableInfo.betArry.Length; i++)
            {
                curBetArray[i] = tableInfo.betArry[i] * _iLineCount;
            }
            m_GameButtonScp.InitBetMenu(curBetArray);
            m_GameTextScp._SetPayLineNum(tableInfo.lineCnt);
            m_GameTextScp.setBetValue(_iBetCount,this._iLineCount);


            m_JackpotScp.ResetState();
            // Player status and the last public message are applied after every widget is reset,
            // so the restored scene is drawn over a freshly set table.
            SetPlayerStatus((PlayerState)tableInfo.playerState, tableInfo.sceneInfo);
            _processPublicMessage(tableInfo.lastSubMessage);

            GameObject _roomInfoTipsGo = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (_roomInfoTipsGo != null)
            {        
                UITipsPage tipsPage = _roomInfoTipsGo.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    // The tip text gets 1 and RoomType as its two format arguments and stays up
                    // for 2 seconds.
                    string tipsTxt = string.Format(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, RoomType);
                    tipsPage.OpenTipsPage(tipsTxt, 2f);
                }
            }
        }

        /// <summary>
        /// Runs the full room-entry setup again.
        /// </summary>
        private void ReloadFromRoomInfo()
        {
            InitFromRoomInfo();
        }

        /// <summary>
        /// Back to home when in game
        /// </summary>
        private void ExitToHome()
        {
            // Acts only while the current state is the game state; the kick reason goes to the
            // lobby after the change to home is requested.
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
                RenteZo<LobbyManager>.GetInstance().SetBackReasonCod(_sKnickReason);
            }
        }

        /// <summary>
        /// Same steps as ExitToHome.
        /// </summary>
        private void ExitToHomeIfInGame()
        {
            if (StateManager.GetCurStateName() == "CStateGame")
            {
                StateManager.ChangeState("CStateHome", false);
                RenteZo<LobbyManager>.GetInstance().SetBackReasonCod(_sKnickReason);
            }
        }

        /// <summary>
        /// Is hall room
        /// </summary>
        internal bool IsHallRoom()
        {
            // Returns true in every case.
            return true;
        }

        /// <summary>
        /// Marks auto play as paused and sets the next auto time to -1.
        /// </summary>
        private void PauseAuto()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1f;
        }

        /// <summary>
        /// Clears the pause and refreshes the auto-spin text, passing a through.
        /// </summary>
        private void ResumeAuto(bool a)
        {
            _bIsAutoPasume = false;
            _updateAutoSpinText(a);
        }

        internal bool OpenGamble
        {
            get { return _bOpenGamble; }
        }

        /// <summary>
        /// Parses the common-game scene and resumes auto play; none of the parsed fields are
        /// applied here.
        /// </summary>
        private void OnCommonGameShowScene(string a)
        {
            var obj = JsonUtility.FromJson<Dragons5Proto.CommonGame_Show_Scene>(a);
            ResumeAuto(false);
        }

        #region Auto Game whrile and button start click

        /// <summary>
        /// When auto spins are counting and not paused, this pauses them and refreshes the buttons.
        /// Otherwise, including when already paused or at zero auto spins, it only calls
        /// ShowAutoSelect(false).
        /// </summary>
        internal void ToggleAutoPause()
        {
            if (!_bIsAutoPasume && _iAutoTimes != 0)
            {
                PauseAuto();
                m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            }
            else
            {
                m_GameButtonScp.ShowAutoSelect(false);
            }
        }
        #endregion

        #region  connect

        internal string LogicSeq
        {
            get { return _sLogicSeq; }
        }

        /// <summary>
        /// Same value as LogicSeq.
        /// </summary>
        internal string GameLogicSeq
        {
            get { return _sLogicSeq; }
        }

        /// <summary>
        /// Returns the current sequence id.
        /// </summary>
        private int GetAutoValue()
        {
            return _getCurSeqID();
        }

        /// <summary>
        /// Applies an auto count locally and refreshes the text and buttons; nothing is sent to the
        /// server.
        /// </summary>
        private void ApplyAutoTimes(int a)
        {
            setAutoTimes(a);
            _updateAutoSpinText(true);
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }
        #endregion

        #region BroadcastProtol handle

        /// <summary>
        /// Sends the same sub-message 14 gamble request as SendGambleSelect, only for the active
        /// player.
        /// </summary>
        internal void RequestGamble()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            Dragons5Proto.CS_SUBS_GAMBLE_SELECT jsonData = new Dragons5Proto.CS_SUBS_GAMBLE_SELECT();
            string jsonStr = JsonUtility.ToJson(jsonData);
            int subGameMsg = 14;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), subGameMsg, jsonStr);
        }

        /// <summary>
        /// Every bet change on the table arrives here: the tenths value becomes the per-line bet
        /// (bet 30 becomes 3.0), the texts update, a sound plays and the bet menu closes.
        /// </summary>
        private void OnBroadcastChangeBet(Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET a)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CREDIT_CHANGE);
            _iBetCount = a.bet / 10f;
            m_GameTextScp.setBetValue(_iBetCount,this._iLineCount);
            m_GameTextScp._SetCenterTotalCredit(Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameButtonScp.HideBetMenuH();
        }

        /// <summary>
        /// Float product of the per-line bet and the line count, not scaled by RoomType.
        /// </summary>
        internal float TotalBet
        {
            get { return _iBetCount * _iLineCount; }
        }

        /// <summary>
        /// Passes the raw gamble amount as both values to OnScrollWin.
        /// </summary>
        private void ShowGambleAmount()
        {
            OnScrollWin(_lGambleAmount, _lGambleAmount);
        }

        /// <summary>
        /// Restores an interrupted dragon turn-over: the total win comes back, the stage win resets
        /// to 0, and each card already turned is shown again together with the count of turned
        /// cards.
        /// </summary>
        private void OnTurnOverDragonScene(string a)
        {
            Dragons5Proto.TurnOverDragon_Scene scene = JsonUtility.FromJson<Dragons5Proto.TurnOverDragon_Scene>(a);
            _lCurTotalWin = scene.totalWin;
            m_GameTextScp._SetJackpotStageWin(0L);
            if (scene.haveTurnOver != null)
            {
                for (int i = 0; i < scene.haveTurnOver.Length; i++)
                {
                    m_JackpotScp.ShowCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
                }
            }
        }

        /// <summary>
        /// Widget amounts are scaled down by RoomType: GambleAmount 200 in a room of 2 shows 100,
        /// with 200 offered for a colour win and 400 for a suit win. The undivided value is stored
        /// afterwards even when no gamble widget exists.
        /// </summary>
        private void OnGambleSelect(Dragons5Proto.SC_SUBS_GAMBLE_SELECT a)
        {
            if (m_GambleScp != null)
            {
                m_GambleScp.SetHistory(a.cardHistory);
                m_GambleScp.TurnCard((GambleColor)a.selectNextCardSuit, a.cardValue);
                long amount = Game17NewDefine.ConvertToLong(a.GambleAmount / RoomType);
                m_GambleScp.AnimateAmount(amount);
                m_GambleScp.AnimateColorToWin(amount * 2L);
                m_GambleScp.AnimateSuitToWin(amount * 4L);
            }
            _lGambleAmount = a.GambleAmount;
        }

        #endregion

        #region Audio
        /// <summary>
        /// Plays the gamble win sound only when a parses as an integer from 0 to 4 inclusive; other
        /// text or values play nothing.
        /// </summary>
        internal void PlayGambleWinSound(string a)
        {
            int state = -1;
            if (int.TryParse(a, out state) && state >= 0 && state <= 4)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_GAMBLE_WIN);
            }
        }

        #endregion
    }
}
