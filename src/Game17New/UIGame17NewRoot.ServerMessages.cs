/*
 * Handles this slot game's server traffic and per-frame timers: Update polls auto-spin, free-spin
 * resend and jackpot-refresh deadlines, while the _Process/_Receive handlers apply server results
 * to the reels, text, button and player-info components. Outgoing requests are built as empty or
 * filled message structs, serialized with JsonUtility and sent through UIManager.SendGameMessage
 * under a numeric message ID; most senders then advance the sequence counter with _increaseSeqID.
 * State is shared through fields such as _curGameStatus, _bIsMyPlayNow, _iFreeTimes, _lCurTotalWin
 * and the stored coroutine handles, which _StopAllSpecialReward cancels before each new spin
 * result is shown. Deadlines use -1 as an "off" value, and _DestroyPanelEvent undoes the event
 * subscriptions when the panel goes away.
 */
using System;
using System.Collections;
using DG.Tweening;
using Dragons5Proto;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game17New
{
    using EmGame17InGameStage = Dragons5Proto.GameState;
    using EmPlayerState = Dragons5Proto.PlayerState;
    /// <summary>
    /// Evrolia 进程管理的文件
    /// </summary>
    internal sealed partial class UIGame17NewRoot : MonoBehaviour
    {
        /// <summary>
        /// Runs every frame and checks three independent timers plus the Escape key; each timer is
        /// disarmed by writing -1 (or pushed forward) before it acts, so it fires once per arming.
        /// </summary>
        void Update()
        {
            // The auto-next timer fires only when armed (not -1), expired on the unscaled
            // real-time clock, the reels are idle and no free-spin resend deadline is pending;
            // while _ProcessStartFreeGameRequest's deadline is armed, auto play is held back.
            if((_fAutoNextTime != -1) && (_fAutoNextTime < Time.realtimeSinceStartup) && !_bIsWhirlingNow && _fLocalResendOrRecetStartTime == -1)
            {// 轮盘自动 时间到
                // In the common game or the initial stage the timer only spins when auto mode is
                // on; otherwise it stays expired and is checked again each frame.
                if((_curGameStatus == EmGame17InGameStage.enGameState_In_CommonGame) || (_curGameStatus == EmGame17InGameStage.enGameState_Init))
                {
                    if(_bIsAuto) // 如果是自动继续
                    {
                        // Disarmed before RequestSpin so the next frame does not request a second
                        // spin.
                        _fAutoNextTime = -1;
                        RequestSpin();
                    }
                }
                else if(_curGameStatus == EmGame17InGameStage.enGameState_In_SmallGame && _iFreeTimes > 0)
                {
                    // In the free-spin stage the timer drives the next free spin whenever free
                    // spins remain, regardless of _bIsAuto.
                    _fAutoNextTime = -1;
                    sendFreeGameStart();
                }
            }
            // Uses scaled Time.time, unlike the other timers, so a zero time scale pauses the
            // jackpot polling.
            if(_fUpdateJackpotPoolTime < Time.time)       // 定时更新 有几率出现新彩池钻到老彩池问题
            {
                sendJackpotPoolRequest();
                // Schedules the next poll one gap later; for example with a gap of 5 and Time.time
                // at 12.3 the next request goes out after 17.3.
                _fUpdateJackpotPoolTime = Time.time + Game17NewDefine.UPDATE_JACKPOT_POOL_GAP;
            }
            // 按钮不受控制时 若发生本地播放时间超过服务器同步时间时 手动排除
            if(_fLocalResendOrRecetStartTime != -1 && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
            {
                // Cleared first so both this branch and the auto-spin block above are released
                // from the next frame on.
                _fLocalResendOrRecetStartTime = -1;
                if((_curGameStatus == EmGame17InGameStage.enGameState_In_CommonGame) || (_curGameStatus == EmGame17InGameStage.enGameState_Init))
                {
                    // Restores the auto-spin text/button after the missing reply, for both the
                    // common and the free-spin stage.
                    _updateAutoSpinText(false);
                }
                else if(_curGameStatus == EmGame17InGameStage.enGameState_In_SmallGame && _iFreeTimes > 0)
                {
                    _updateAutoSpinText(false);
                }
            }

            if(UnityEngine.Input.GetKeyDown(KeyCode.Escape))      // 调用关闭页面    
            {
                _ProcessBackButtonEvent();
            }
        }
        /// <summary>
        /// 有会话显示状态发生变化
        /// </summary>
        /// <param name="moParam"></param>
        private void _ProcessLevelPlayerLeave(SC_SUBS_LEAVE moParam)
        {// 请求返回，是否可以退出；如果退出原因不为空则构造对应的弹框(服务器端自己负责退出游戏，客户端需要收到此消息，构造返回离开的过程)
            // A leave notice for another player's id resets the seat to its initial state, zeroes
            // the win and centre credit displays and hands the seat to this client.
            if(moParam.levelPlayerId.CompareTo(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)        //和自己无关
            {
                SetPlayerStatus(EmPlayerState.enPlayerState_Init, string.Empty);
                m_GameTextScp._SetCurWinTotalScore(0);
                m_GameTextScp._SetCenterTotalCredit(0);
                SetMyPlayNow(true);
                return;
            }

            // Closes any open message box and tips page and forgets the exit-confirm box, so
            // _ProcessBackButtonEvent starts fresh next time.
            UIManager.HidePage(UIManager.MessageBoxPagePath);        // 轮询数据时会发生自动退出时将其他提示关掉
            _gTuichuBox = null;
            UIManager.HidePage(UIManager.TipsPagePath);
            if(moParam.result)
            {//服务器说可以退出游戏
                // Only a jetton above this lower bound is applied to the account balance; values
                // at or below it leave the balance untouched.
                if(moParam.jetton > -999999999)     // 如果很小说明是更新信息时发生的
                {// 更新玩家筹码
                    RenteZo<LoginManager>.GetInstance().SetAllCoin(moParam.jetton);
                }
                _sKnickReason = moParam.reason;     // 增加是否正式踢出
                // 增加开蛋滚动时不处理点击踢出问题
                if(m_ScrollWhirlScp.CurStatus != UIGame17NewScrollWhirlScp.WhirlStatus.None &&       // 开蛋滚动时不退出
                    (CurGameStatus == EmGame17InGameStage.enGameState_In_CommonGame || CurGameStatus == EmGame17InGameStage.enGameState_In_SmallGame)) // 当处于0 2阶段
                {
                    _bKnickFromServerForGetoutAfterScroll = true;
                }
                else if(moParam.bMustOut)
                {
                    ExitToHome();
                }
                else
                {
                    // Without bMustOut the exit is also only flagged, never performed here.
                    _bKnickFromServerForGetoutAfterScroll = true;
                }
            }
            else
            {
                // When the server refuses the leave, its reason text is shown as a tip and the
                // game continues.
                GameManager.ProcessUserBox(moParam.reason, GameManager.ProcessEvent.enType_Tip, string.Empty);	            //显示提示文字，隐藏原来的提示摆设
            }
        }
        /// <summary>
        /// 刷新玩家余额
        /// </summary>
        internal void _ProcessRefreshColdCredit()
        {//"SC_SUBS_REFRESH_BALANCE"
            // The request struct is sent with default values; unlike most senders here, no
            // sequence increment follows.
            SC_SUBS_REFRESH_BALANCE moMessageStruct = new SC_SUBS_REFRESH_BALANCE();
            string msSendString = UnityEngine.JsonUtility.ToJson(moMessageStruct);
            int miMessageID = 18;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);
        }
        /// <summary>
        /// 自动按钮设置信息
        /// </summary>
        /// <param name="moParam"></param>
        private void _ProcessSetAutoTimes(SC_SUBS_SET_AUTO_TIMES moParam)
        {// "SC_SUBS_SET_AUTO_TIMES"
            _SetAutoInfoToTemp(moParam.autoTimes);
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, true);  // 发送成功之后设置为自动状态
            m_GameButtonScp.ShowAutoSelect(true);
            ResumeAuto(true);
        }
        /// <summary>
        /// 改变线注信息
        /// </summary>
        /// <param name="iStep"></param>
        internal void _ProcessChangeBetCount(int iStep)
        {//iStep -- 正负一    
            // Bet changes only apply to this client's own seat.
            if(!_bIsMyPlayNow)          // 暂时这样判断 不是自己时设置就错了小
            {
                return;
            }
            // In the free-spin stage the bet cannot change, so the bet menu is just hidden again.
            if(_curGameStatus == EmGame17InGameStage.enGameState_In_SmallGame)
            {
                m_GameButtonScp.HideBetMenuH();       // 小游戏中无法改变时重新激活按钮
                return;
            }
            if(!canChangeBet())
            {
                return;
            }

            // _iBetAray holds bets in tenths, so the current bet is scaled by 10 to find its slot;
            // for example 2.5 becomes 25, and with entries 10, 25, 50 that is index 1, so a step
            // of +1 selects 50.
            int iCurLineIndex = 0;
            // If no entry matches, the index stays 0 and the first entry is sent.
            for(int i = 0; i < _iBetAray.Length; i++)
            {
                if(Convert.ToInt64(_iBetCount * 10f) == _iBetAray[i])
                {
                    iCurLineIndex = i + iStep;
                    break;
                }
            }
            // Stepping below the first entry wraps to the last, and stepping past the last wraps
            // to the first, so the selector cycles in both directions.
            if(iCurLineIndex < 0)
            {
                iCurLineIndex = _iBetAray.Length - 1;
            }
            if(iCurLineIndex >= _iBetAray.Length)
            {
                iCurLineIndex = 0;
            }

            // Only the server-side bet changes here; the local _iBetCount is next updated from the
            // server's iBet in _GameStartEvent.
            CS_SUBS_BROAD_CHANGE_BET gMessageStruct = new CS_SUBS_BROAD_CHANGE_BET()
            {
                bet = _iBetAray[iCurLineIndex],
            };
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 10;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);            // 信息都在服务器上
            _increaseSeqID();
        }
        /// <summary>
        /// 表格版本
        /// </summary>
        internal string GameExcelVer
        {
            // Read-only access to the stored table version string.
            get { return _sGameExcelVer; }
        }
        /// <summary>
        /// 龙系统金额改变
        /// </summary>
        /// <param name="iTimes"></param>
        private void _ProcessChangeBetCountforAddAndMinus(int iTimes)
        {
            // Applies the new auto count locally (0 or less turns auto off), refreshes the
            // auto-spin text and redraws the buttons without sending anything.
            _SetAutoInfoToTemp(iTimes);
            _updateAutoSpinText(true);
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }
        /// <summary>
        /// 销毁本界面的时候对其内部变量进行处理
        /// </summary>
        private void _DestroyPanelEvent()
        {
            // Teardown mirrors setup: every callback registered with the network, event hub and
            // reel components is detached so destroyed-panel methods are not called afterwards.
            NetManager.UnregisterGetLogicSeq(_getCurSeqID);
            // The localization and event singletons are only touched if they still exist, so
            // teardown does not create them during shutdown.
            if(RenteZo<LocManager>.HasInstance())
            {
                RenteZo<LocManager>.GetInstance().UnInit<Game17NewManager>();
            }
            if(m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= OnWhirlChange;
            }

            if(RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(9, _onGameLogicEvent);			// 重连消息
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(14, OnRestSeatCallBack);			// 登录切换provide监听
            }
            _gTuichuBox = null;
            // Clears the static instance so other code stops reaching this destroyed panel.
            _instance = null;
            if(m_ScrollWhirlScp != null)
            {
                // Each -= must name the same method that was subscribed, otherwise the handler
                // stays attached to the reel component.
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChanged;
                m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
                m_ScrollWhirlScp.onRedBagFlyEvent -= OnRedBagFly;
                m_ScrollWhirlScp.onPlayRechargedEvent -= OnPlayRecharged;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= _ProcessScrollAniPlay;
                m_ScrollWhirlScp.onPlaySound -= _playTongleSounds;
                m_ScrollWhirlScp.onPlayLianhuaEvent -= ShowLianhua;
                m_ScrollWhirlScp.onSetLianhuaValueEvent -= SetLianhuaValue;
                m_ScrollWhirlScp.onStopFrameAniEvent -= playTitleAnim;
            }
            if(m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent -= playVerticalWhirlScrollAnimation;
            }
            _sKnickReason = null;
        }
        /// <summary>
        /// 设置自动时的次数
        /// </summary>
        internal void _ProcessSetAutoTimeNumber()
        {
            // Only the seat owner may change the auto count.
            if(!_bIsMyPlayNow)          // 暂时这样判断 不是自己时设置就错了小
            {
                return;
            }
            // Sent with default field values under its own message ID, then the sequence counter
            // advances.
            CS_SUBS_SET_AUTO_TIMES gMessageStruct = new CS_SUBS_SET_AUTO_TIMES();
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 12;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);            // 信息都在服务器上

            _increaseSeqID();
        }
        /// <summary>
        /// 轮询 更新jackpot信息
        /// </summary>
        /// <param name="moParam"></param>
        private void _ProcessUpdatePoolingScore(SC_SUBS_UPDATE_JACKPOT_POOL moParam)
        {// "SC_SUBS_UPDATE_JACKPOT_POOL"
            // The four jackpot tiers from the poll reply are pushed straight to the jackpot
            // display.
            showJackpotPage(moParam.GrandScore,moParam.MajorScore,moParam.MinorScore,moParam.MiniScore,true);      // 进入阶段时更新主界面显示
        }
        /// <summary>
        /// 关闭所有已经存在的特殊动画
        /// </summary>
        private void _StopAllSpecialReward()
        {
            // Each stored coroutine is stopped only if present and its field nulled, so the next
            // Start… call begins clean.
            if(_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = null;
            if(_freeGameShowLianhuaCor != null)
            {
                StopCoroutine(_freeGameShowLianhuaCor);
            }
            _freeGameShowLianhuaCor = null;
            if(_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = null;
            if(_gambleLeaveCor != null)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            _gambleLeaveCor = null;

            if(m_GameTextScp != null)
            {
                m_GameTextScp._StopFreeTrigger();  // 更改为暂停倒数
            }
            if(m_GambleScp != null)
            {
                m_GambleScp.KillAllTweens();   // 重新开始翻牌
            }
            // The two jackpot coroutines are stopped here but their fields are left as they are.
            if(_jackpotTriggerCor != null)
            {
                StopCoroutine(_jackpotTriggerCor);
            }
            if(_jackpotWinCor != null)
            {
                StopCoroutine(_jackpotWinCor);
            }
            m_JackpotScp.StopAllAnimations();
            // Both the horizontal and the vertical reel views are reset, since either layout may
            // be showing the win lines.
            if(m_ScrollWhirlScp != null)
            {   // 关闭连线结算 不能关闭的动画
                m_ScrollWhirlScp.StopAndResetWinShow();
            }
            if(m_ScrollWhirlScpV != null)
            {   // 关闭连线结算 不能关闭的动画
                m_ScrollWhirlScpV.StopAndResetWinShow();
            }
            if(m_SelectDragonPage != null)
            {   // 注销上次可能存在的动画界面
                m_SelectDragonPage._CancelNowHaveSelectPanel();
            }
            if(m_FrameAniScp != null)
            {
                m_FrameAniScp._StopCurFrameAni();
            }
            if(m_FrameAniScpV != null)
            {
                m_FrameAniScpV._StopCurFrameAni();
            }
        }
        /// <summary>
        /// 界面显示或者隐藏
        /// </summary>
        private void _IsPanelShowTest()
        {
            // Frame animations are stopped only while another player holds the seat.
            if(IsMyPlayNow)
            {
                return;
            }
            StopFrameAnimation();
        }
        /// <summary>
        /// 启动创建选龙面板
        /// </summary>
        /// <returns></returns>
        internal void _CreateGambleAction()
        {
            // The gamble page is opened once and afterwards only reactivated, so its tweens and
            // state survive between uses.
            if(m_GambleRoot != null)
            {
                m_GambleRoot.SetActive(true);
                return;
            }
            // 创建选择龙的额外界面
            m_GambleRoot = UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 1);
            if(m_GambleRoot != null)
            {
                m_GambleScp = m_GambleRoot.GetComponent<UIGame17NewGamble>();
                m_GambleScp.KillAllTweens();      // 注销内容
                // The new page is told at once whether this client owns the seat, so its controls
                // match the current player.
                m_GambleScp.SetOnlyPlayerHaveActive(_bIsMyPlayNow);
            }
        }
        /// <summary>
        /// 自动玩法启动选龙玩法
        /// </summary>
        /// <returns></returns>
        internal bool _ProcessSelectLongWhenTurbo(int avtiveId,int iPosX)
        {
            // Returns false without sending when another player holds the seat; true means the
            // request was sent, not that it succeeded.
            if(!_bIsMyPlayNow)
            {
                return false;
            }
            // posY is always 0; only the index and horizontal position come from the caller.
            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON gMessageStruct = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON()
            {
                dragonSeqIndex = avtiveId,
                posX = iPosX,
                posY = 0,
            };
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 5;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);
            _increaseSeqID();
            return true;
        }
        /// <summary>
        /// 刷新主界面玩家余额信息 "SC_SUBS_REFRESH_BALANCE"
        /// </summary>
        /// <param name="moParam"></param>
        private void _RefreshColdCreditByServer(SC_SUBS_REFRESH_BALANCE moParam)
        {
            // Stores the server balance and then syncs the displayed chips from it.
            m_PlayerInfoScp.SetServerChips(moParam.allPacketJetton);
            m_PlayerInfoScp.SyncChipsFromServer(false);
        }
        /// <summary>
        /// 主游戏开始发送啥玩意？
        /// </summary>
        /// <param name="moParam"></param>
        private void _GameSmallGameStart(SC_SUBS_GAME_SMALLGAME_START moParam,bool isResend)
        {  // "SC_SUBS_GAME_SMALLGAME_START"
            // Processes the result of one free spin; isResend marks a replayed message, which must
            // not move the stored server timestamp.
            m_GameButtonScp.HideBetMenuH();
            m_PlayerInfoScp.SetServerChips(moParam.curJetton);               // 更新剩余数量

            // Running reward animations are cancelled before the new result is drawn over them.
            _StopAllSpecialReward();
            // A reply arrived, so the resend deadline armed by _ProcessStartFreeGameRequest is
            // cleared.
            _fLocalResendOrRecetStartTime = -1;
            if(!isResend)
            {
                _lLastServerTimestamp = moParam.timestamp;         // 开始同步服务器时间
            }

            // Remaining free spins are total minus used, e.g. 10 total with 3 used leaves 7 for
            // Update to consume.
            _iFreeTimes = moParam.curTotalFreeTimes - moParam.curUseFreeTimes;
            // The win added by this spin is the new running total minus the previous one; for
            // example a previous total of 100 and a new total of 160 gives 60.
            long lCratedScore = moParam.iTotalWinScore - _lCurTotalWin;
            // Must be updated after lCratedScore is computed, since that difference needs the old
            // total.
            _lCurTotalWin = moParam.iTotalWinScore;
            _setGameState(EmGame17InGameStage.enGameState_In_SmallGame);
            showJackpotPage(moParam.GrandScore, moParam.MajorScore, moParam.MinorScore, moParam.MiniScore, true);      // 进入阶段时更新主界面显示
            // The centre credit shows bet per line times line count, e.g. 2.5 times 20 shows 50.
            m_GameTextScp._SetCenterTotalCredit(System.Convert.ToInt64(_iBetCount * _iLineCount));      // 免费游戏阶段必须显示本次线注的值
            m_GameTextScp._SetPayLineNum(moParam.PayLineNum);
            m_GameTextScp._SetFreeAddTrigger(moParam.curUseFreeTimes, moParam.curTotalFreeTimes);

            _iFreeGameAllowTimes = moParam.rmaindSelectDragonTimes;            // 选择龙玩法可选的次数
            // A red-envelope multiplier above 1 is shown with the '+' sign, and the same condition
            // is passed to the reels below.
            if(moParam.RedEnvelopeTimes > 1)
            {//	保存免费游戏翻倍的倍数
                SetLianhuaValue(moParam.RedEnvelopeTimes, '+');
            }
            if(m_FreeLianhuaRoot != null)
            {
                m_FreeLianhuaRoot.SetActive(false);
            }
            if(m_FreeLianhuaRootV != null)
            {
                m_FreeLianhuaRootV.SetActive(false);
            }

            // The symbol grid is built once per view, and the same win data and end timestamp go
            // to both layouts so they finish together.
            m_ScrollWhirlScp.StartPlayNoOtherResult(BuildSymbolGrid(moParam.iLineBolck), (moParam.RedEnvelopeTimes > 1));         // 设置标识块
            m_ScrollWhirlScp.SetWinData(moParam.winPayLineInfo, _lCurTotalWin, lCratedScore);
            m_ScrollWhirlScp.SetEndValue(moParam.timestamp, _bIsTurbo);        // 开始加入定时器
            if(m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.StartPlayNoOtherResult(BuildSymbolGrid(moParam.iLineBolck), (moParam.RedEnvelopeTimes > 1));         // 设置标识块
                m_ScrollWhirlScpV.SetWinData(moParam.winPayLineInfo, _lCurTotalWin, lCratedScore);
                m_ScrollWhirlScpV.SetEndValue(moParam.timestamp, _bIsTurbo);        // 开始加入定时器
            }

            _bIsFreeGameAdd = moParam.bAddSmallGame;     // 免费游戏本来倒数就减一 那么在里面加的时候就不用从果盘中减一次了
            if(moParam.bHaveJackPot == 0)
            {
                UnityEngine.Debug.Log("do nothing at jackpot ");
            }
            _lFreeGameTotalWin = moParam.iTotalWinScore;
            _bOpenGamble = moParam.bOpenGamble;
            // 调试信息
            if(moParam.winPayLineInfo != null)
            {
                // Builds a per-line text report for the on-screen test panel: odds are winScore
                // times SelectMultiplier and the line win is that times the bet value, e.g. 5 × 2
                // = 10 odds and 10 × 3 = 30 won.
                string infoStr = string.Empty;
                for(int i = 0; i < moParam.winPayLineInfo.Length; ++i)
                {
                    infoStr += "Periode : - \n";
                    infoStr += "Line : " + moParam.winPayLineInfo[i].iLineNum + "\n";
                    infoStr += "combination : " + moParam.winPayLineInfo[i].WinSymbol + "\n";
                    infoStr += "Bet amount : " + _ProcessGetBetValueByPoint().ToString() + "\n";
                    infoStr += "Odds : " + (moParam.winPayLineInfo[i].winScore * moParam.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    infoStr += "Win total : " + (moParam.winPayLineInfo[i].winScore * moParam.winPayLineInfo[i].SelectMultiplier * _ProcessGetBetValueByPoint()).ToString() + "\n";
                    infoStr += "......................................\n";
                }
                m_GameTextScp._ShowUITestInfo(infoStr);
            }
        }
        /// <summary>
        /// 接受选龙的信息进行在free游戏中进行选龙处理
        /// </summary>
        /// <returns></returns>
        private void _ReceiveSelectGambleCardColor(string sJson)
        {
            //"Gamble_Scene"
            Gamble_Scene gGambleScene = UnityEngine.JsonUtility.FromJson<Gamble_Scene>(sJson);
            if(m_GambleScp != null)
            {
                m_GambleScp.SetHistory(gGambleScene.cardColorHistory);
                m_GambleScp.ShowOpenedCards(gGambleScene.haveShowCard);
                // The stake is divided by the room type for display, and the suit and color
                // payouts are four and two times that; for example 400 in room type 2 shows 200,
                // with 800 for a suit and 400 for a color.
                long jettonGet = Game17NewDefine.ConvertToLong(gGambleScene.GambleAmount / getRoomType());
                m_GambleScp.SetAmount(jettonGet);
                m_GambleScp.SetSuitToWin(jettonGet * 4);
                m_GambleScp.SetColorToWin(jettonGet * 2);
            }
            // The full undivided amount is taken from the shown chips and kept in _lGambleAmount,
            // which _ProcessSelectCardChoice requires to be positive.
            m_PlayerInfoScp.ReduceChips(gGambleScene.GambleAmount);      // 设置选龙时显示的余额    判断需要加不需要加
            _lGambleAmount = gGambleScene.GambleAmount;
        }
        /// <summary>
        /// 处理领取奖励
        /// </summary>
        internal void _CollectRewardEvent()
        {// 这个是动画中需要改变的 一定要杜绝客户端随意发送
            // One tap advances the reels one step according to their current status: while
            // spinning it skips to the stop, after the stop it requests the settlement view, and
            // during settlement it stops frame animations and continues the win handling; in any
            // other status the tap does nothing.
            if(m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Scrolling)     // 滚动中点击
            {
                if(m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.Click2SuspendAction();      // 跳过滚动
                }
                if(m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.Click2SuspendAction();      // 跳过滚动
                }
            }
            else if(m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.ScrollEnd)     // 滚动完毕后点击
            {
                if(m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.RequestSuspendAction();      // 跳转结算界面
                }
                if(m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.RequestSuspendAction();      // 跳转结算界面
                }
            }
            else if(m_ScrollWhirlScp.CurStatus == UIGame17NewScrollWhirlScp.WhirlStatus.Settlement)      // 架打结算中 （差不多）
            {
                if(m_FrameAniScp != null)
                {
                    m_FrameAniScp._StopCurFrameAni();       // 将动画关闭掉
                }
                if(m_FrameAniScpV != null)
                {
                    m_FrameAniScpV._StopCurFrameAni();       // 将动画关闭掉
                }
                if(m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.HandlerScrollWin();      // 继续进行后续
                }
                if(m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.HandlerScrollWin();      // 继续进行后续
                }
            }
        }

        /// <summary>
        /// 处理开能领取的奖励，切换到普通游戏状态
        /// </summary>
        internal void _ColletNormalWinReward()
        {
            // Animations are stopped before the stage goes back to the common game so no reward
            // coroutine keeps running into the new stage.
            _StopAllSpecialReward();

            _setGameState(EmGame17InGameStage.enGameState_In_CommonGame);
        }
        /// <summary>
        /// 动画控制机 根据传递的判断返回值
        /// </summary>
        /// <param name="actIndex"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        internal bool _ProcessScrollAniPlay(int actIndex, UIGame17NewFrameAnimation.SymbolType status)
        {
            // Plays the symbol animation only on the horizontal frame animator and returns whether
            // one was played; without that animator it returns false.
            bool bIfHaveAni = false;
            if(m_FrameAniScp != null)
            {
                bIfHaveAni = m_FrameAniScp._PlayCurFrameAni(actIndex, status);
            }
            return bIfHaveAni;
        }
        /// <summary>
        /// 当前是否是自己在玩
        /// </summary>
        internal bool IsMyPlayNow
        {
            // Read-only view of _bIsMyPlayNow, which _SetWhenMineOrOtherPlay sets.
            get { return _bIsMyPlayNow; }
        }
        /// <summary>
        /// 当前线数
        /// </summary>
        internal int LineCount
        {
            // Read-only view of the line count, which _GameStartEvent sets from the server.
            get { return _iLineCount; }
        }
        /// <summary>
        /// 销毁选龙UI相关信息
        /// </summary>
        internal void _DestroySelectDragonPanel()
        {
            // Closes extra scratch page 1 and drops both references so _CreateGambleAction opens a
            // new page next time.
            if(m_GambleRoot != null)
            {
                UIManager.ScratchClosePage(GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 1);
                m_GambleRoot = null;
                m_GambleScp = null;
            }
        }
        /// <summary>
        /// 当user点击左上角'返回'按钮时发生
        /// </summary>
        internal void _ProcessBackButtonEvent()
        {
            // During this player's own free spins leaving is refused with a tip and no dialog.
            if(IsMyPlayNow && CurGameStatus == EmGame17InGameStage.enGameState_In_SmallGame)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }
            // The back button toggles: a second press while the confirm box is open closes it
            // instead of opening another.
            if(_gTuichuBox != null)
            {
                // 取消退出游戏，关闭确认弹框
                UIManager.HidePage(UIManager.MessageBoxPagePath);
                _gTuichuBox = null;
            }
            else
            {
                // 退出游戏
                _gTuichuBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
                // The answer is handled in OnExitBoxResult; the box reference is kept so a later
                // press or a leave notice can close it.
                UIMessageBoxPage gMessageBoxPage = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if(gMessageBoxPage != null)
                {
                    gMessageBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), OnExitBoxResult);
                }
            }
        }
        /// <summary>
        /// 打开额外选龙界面
        /// </summary>
        internal bool _ProcessChoisDragonPageOpen()
        {
            // Reuses an existing page by reactivating it and reports true; a new page is extra
            // scratch page 0.
            if(m_SelectDragonRoot != null)
            {
                m_SelectDragonRoot.SetActive(true);
                return true;
            }
            m_SelectDragonRoot = UIManager.OpenScratchPage((int)GameUtility.Game.FiveDragonNew, UIManager.ScratchPageName.ExtraPage, 0);
            if(m_SelectDragonRoot != null)
            {
                m_SelectDragonPage = m_SelectDragonRoot.GetComponent<UIGame17NewChoiceDragonPage>();
                if(m_SelectDragonPage != null)
                {
                    // The remaining dragon-select count is passed to the page on first creation; a
                    // reactivated page is not given it again.
                    m_SelectDragonPage._SetUseLastGameData(_iFreeGameAllowTimes);
                    return true;
                }
            }

            // False means the page or its component could not be obtained.
            return false;
        }
        /// <summary>
        /// 向后端发送选龙请求
        /// </summary>
        internal bool _ChoiceNewDragon(string sDragonName)
        {
            // Returns false without sending unless this client owns the seat.
            if(!_bIsMyPlayNow)          // 暂时这样判断 不是自己时设置就错了小
            {
                return false;
            }

            CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON gMessageStruct = new CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON()
            {
                SelectWildName = sDragonName,
            };
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 6;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);
            _increaseSeqID();
            return true;
        }
        /// <summary>
        /// 进入UI线上信息
        /// </summary>
        /// <param name="sJson"></param>
        private void _ReceiveSelectNewDragonMessage(string sJson)
        {
            // Applies the free-game state after a dragon choice: totals, counters, remaining
            // selections and the chosen dragon name.
            Dragons5Proto.FreeGame_Scene gFreeGameScene = UnityEngine.JsonUtility.FromJson<Dragons5Proto.FreeGame_Scene>(sJson);
            // Both win totals are replaced by the server total, so the next free spin's added-win
            // difference starts from it.
            _lCurTotalWin = gFreeGameScene.totalWin;
            _lFreeGameTotalWin = gFreeGameScene.totalWin;
            m_GameTextScp._SetFreeAddTrigger(gFreeGameScene.curFreeTimes, gFreeGameScene.TotalFreeTimes);
            m_GameTextScp._SetLRemainTriggerTime(gFreeGameScene.rmaindSelectDragonTimes);      // 小游戏激活时开始，选则龙时结束
            // Remaining free spins are recomputed as total minus current, the same count Update
            // checks before sending the next free spin.
            _iFreeTimes = gFreeGameScene.TotalFreeTimes - gFreeGameScene.curFreeTimes;
            _iFreeGameAllowTimes = gFreeGameScene.rmaindSelectDragonTimes;
            SetSelectDragonName(gFreeGameScene.selectDragonName);
            // The state switches to the common game once the current count reaches the
            // total.
            if(gFreeGameScene.TotalFreeTimes - gFreeGameScene.curFreeTimes <= 0)      // 免费游戏结束
            {
                _setGameState(EmGame17InGameStage.enGameState_In_CommonGame);
            }
        }
        /// <summary>
        /// 发送彩池翻龙请求
        /// </summary>
        internal void _ProcessJackpotTurnoverRequest()
        {
            // The turnover request is sent with default fields; the positioned variant is
            // _ProcessSelectLongWhenTurbo.
            if(!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON gMessageStruct = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 4;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);
            _increaseSeqID();
        }

        /// <summary>
        /// 免费游戏开始 主动发送一次进入游戏的请求
        /// </summary>
        internal void _ProcessStartFreeGameRequest()
        {
            // A free spin is requested only by the seat owner, only while the reels are idle, and
            // only if free spins remain.
            if(!_bIsMyPlayNow)          // 暂时这样判断 不是自己时设置就错了小
            {
                return;
            }
            UnityEngine.Debug.Log("send free game + " + _bIsWhirlingNow + " " + _iFreeTimes);
            if(_bIsWhirlingNow)  // V版本按钮不受控制问题
            {
                //旋转过程中  监听不暂的点击
                return;
            }
            if(_iFreeTimes <= 0)
            {
                return;
            }
            CS_SUBS_GAME_START gMessageStruct = new CS_SUBS_GAME_START();
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 2;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);
            _increaseSeqID();
            // Buttons are locked into the spinning state until the server answers.
            m_GameButtonScp.SetBetState(false, true, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            // Arms the resend deadline one gap ahead; Update restores the auto-spin text if no
            // spin-start message clears it first.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + Game17NewDefine.UPDATE_JACKPOT_POOL_GAP;                    // 重开轮训时间
        }
        /// <summary>
        /// 游戏开始事件
        /// </summary>
        private void _GameStartEvent(SC_SUBS_GAME_START moParam,bool isResend)
        {    // "SC_SUBS_GAME_START"
            // Processes a normal spin result; isResend marks a replayed message, which keeps the
            // stored server timestamp.
            m_GameButtonScp.HideBetMenuH();
            m_PlayerInfoScp.SetServerChips(moParam.curJetton);               // 更新剩余数量
            _lFreeGameTotalWin = 0;
            // The dragon choice from the previous free game is cleared at the start of each normal
            // spin.
            SetSelectDragonName(string.Empty);   // 条件于使用一次后清空选择的色值信息
            _fLocalResendOrRecetStartTime = -1;
            if(!isResend)
            {
                _lLastServerTimestamp = moParam.timestamp;         // 开始同步服务器时间
            }
            _StopAllSpecialReward();                           // 删除中断正在执行的表现协程
            // The server sends the bet in tenths, e.g. 25 becomes 2.5, matching the scaling in
            // _ProcessChangeBetCount.
            _iBetCount = (float)moParam.iBet / 10f;
            _iLineCount = moParam.iLineCnt;
            _lCurTotalWin = moParam.iTotalWinScore;

            // The win display starts at 0 for the new round even though _lCurTotalWin was just
            // set.
            m_GameTextScp._SetCurWinTotalScore(0);        // 必须设置下一轮的显示值重置0

            _setGameState(EmGame17InGameStage.enGameState_In_CommonGame);     // 滚动过程中还可以认为正常游戏阶段

            showJackpotPage(moParam.GrandScore, moParam.MajorScore, moParam.MinorScore, moParam.MiniScore, true);      // 进入阶段时更新主界面显示
            m_GameTextScp._SetCenterTotalCredit(System.Convert.ToInt64(_iBetCount * _iLineCount));
            // The stake taken from the shown chips is bet times lines times room type; 2.5 × 20
            // lines in room type 2 deducts 100.
            m_PlayerInfoScp.ReduceChips(System.Convert.ToInt64(_iBetCount * _iLineCount * getRoomType()));
            string[,] gBlock = BuildSymbolGrid(moParam.iLineBolck);
            m_ScrollWhirlScp.StartPlayNoOtherResult(gBlock,false);
            // In a normal spin the total and the added win passed to the reels are the same value.
            m_ScrollWhirlScp.SetWinData(moParam.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
            m_ScrollWhirlScp.SetEndValue(moParam.timestamp, _bIsTurbo);        // 开始加入定时器
            if(m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.StartPlayNoOtherResult(gBlock, false);
                m_ScrollWhirlScpV.SetWinData(moParam.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
                m_ScrollWhirlScpV.SetEndValue(moParam.timestamp, _bIsTurbo);        // 开始加入定时器
            }


            _bIsJackpotWIll = moParam.bHaveJackPot;
            _bIsFreeGameWill = moParam.bHaveSmallGame;
            // A pending free-game trigger pauses auto play so automatic spins do not run into the
            // free-game entry.
            if(_bIsFreeGameWill)
            {
                PauseAuto();
            }
            // Buttons are redrawn after the flags above are updated so they reflect the new round.
            m_GameButtonScp.SetBetState(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, true);  
            m_GameTextScp._SetPeriodNumber(moParam.periode.ToString());      // 调试打印本局场次信息
            // 调试信息
            m_GameTextScp._SetSpinPanelVale(moParam.periode.ToString());      
            _bOpenGamble = moParam.bOpenGamble;
            // Same debug report as in _GameSmallGameStart, but with the round number filled in.
            if(moParam.winPayLineInfo != null)
            {
                string infoStr = string.Empty;
                for(int i = 0; i < moParam.winPayLineInfo.Length; ++i)
                {
                    infoStr += "Periode : " + moParam.periode.ToString() + "\n";
                    infoStr += "Line : " + moParam.winPayLineInfo[i].iLineNum.ToString() + "\n";
                    infoStr += "combination : " + moParam.winPayLineInfo[i].WinSymbol.ToString() + "\n";
                    infoStr += "Bet amount : " + _ProcessGetBetValueByPoint().ToString() + "\n";
                    infoStr += "Odds : " + (moParam.winPayLineInfo[i].winScore * moParam.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    infoStr += "Win total : " + (moParam.winPayLineInfo[i].winScore * moParam.winPayLineInfo[i].SelectMultiplier * _ProcessGetBetValueByPoint()).ToString() + "\n";
                    infoStr += "......................................\n";
                }
                m_GameTextScp._ShowUITestInfo(infoStr);
            }
        }
        /// <summary>
        /// 收到通过翻牌点竞猜选择花色颜色的事件
        /// </summary>
        /// <returns></returns>
        internal void _ProcessSelectCardChoice(EmGambleColor emColor)
        {
            // Blocked unless this client owns the seat and a positive gamble stake has been
            // received.
            if(!_bIsMyPlayNow)          // 暂时这样判断 不是自己时设置就错了小
            {
                return;
            }
            if(_lGambleAmount <= 0)
            {
                ShowTips(RenteZo<LocManager>.GetInstance().GetText(FiveDragonTextId.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return;
            }
            // The chosen suit/color is sent as the integer value of the enum.
            CS_SUBS_GAMBLE_SELECT gMessageStruct = new CS_SUBS_GAMBLE_SELECT()
            {
                selectNextCardSuit = (int)emColor,
            };
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 13;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);
            _increaseSeqID();
        }
        /// <summary>
        /// 控制动画处理
        /// </summary>
        /// <param name="actIndex"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        internal bool _JudgeNeedFrameAnimationOrNot(int actIndex, UIGame17NewFrameAnimation.SymbolType status)
        {
            // Same behaviour as _ProcessScrollAniPlay: only the horizontal animator is asked, and
            // false is returned without it.
            bool bIfHaveAni = false;
            if(m_FrameAniScp != null)
            {
                bIfHaveAni = m_FrameAniScp._PlayCurFrameAni(actIndex, status);
            }
            return bIfHaveAni;
        }
        /// <summary>
        /// 隐藏选中的额外选龙界面
        /// </summary>
        internal void _HideSelectDragonPage()
        {
            // Running animations are stopped before the stage returns to the common game.
            _StopAllSpecialReward();      // 因为选龙界面是激活状态下的界面 从后台切出之后回来回报错   StopCoroutine failed because the coroutine doesn't exist on this game object:  UnityEngine.MonoBehaviour:StopCoroutine(IEnumerator)
            _setGameState(EmGame17InGameStage.enGameState_In_CommonGame);
        }
        /// <summary>
        /// 设置连花倍数的符号及数值
        /// </summary>
        /// <param name="iValue"></param>
        /// <param name="cIcon"></param>
        internal void _SetLianhuaCharValue(int iValue, char cIcon)
        {
            Sprite gImage = null;
            // '+' selects the plus sprite, 'x' or 'X' the multiply sprite; any other character
            // hides the sign in both layouts.
            if(cIcon == '+')
            {
                gImage = m_PlusSpt;
            }
            else if(cIcon == 'x' || cIcon == 'X')
            {
                gImage = m_MultSpt;
            }
            if(gImage != null)
            {
                if(m_LianhuaChar != null)
                {
                    m_LianhuaChar.gameObject.SetActive(true);
                    m_LianhuaChar.sprite = gImage;
                }
                if(m_LianhuaCharV != null)
                {
                    m_LianhuaCharV.gameObject.SetActive(true);
                    m_LianhuaCharV.sprite = gImage;
                }
            }
            else
            {
                if(m_LianhuaChar != null)
                {
                    m_LianhuaChar.gameObject.SetActive(false);
                }
                if(m_LianhuaCharV != null)
                {
                    m_LianhuaCharV.gameObject.SetActive(false);
                }
            }
            // The multiplier value is set even when the sign is hidden.
            m_GameTextScp._SetWinRedEnvelope(iValue);        // 只在此处进行设置
        }
        /// <summary>
        /// 设置是我在玩还是别人在玩
        /// </summary>
        /// <param name="isMine"></param>
        internal void _SetWhenMineOrOtherPlay(bool isMine)
        {
            // Stored first because each view below reads _bIsMyPlayNow: owner-only roots show for
            // the owner and the viewing panels show for everyone else.
            _bIsMyPlayNow = isMine;

            if(m_PlayerInfoScp != null)
            {
                m_PlayerInfoScp.ShowChipsOrName(_bIsMyPlayNow);
            }
            if(m_PlayerHaveMainGameBetRoot != null)
            {
                m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
            }
            if(m_PlayerHaveMainGameBetRootV != null)
            {
                m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
            }
            if(m_PlayerHaveFreeGameRoot != null)
            {
                m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
            }
            if(m_PlayerHaveFreeGameRootV != null)
            {
                m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
            }
            if(m_ViewRootGo != null)            // 查看 面板显示
            {
                m_ViewRootGo.SetActive(!_bIsMyPlayNow);
            }
            if(m_ViewRootGoV != null)
            {
                m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
            }
            if(m_GambleScp != null)
            {
                m_GambleScp.SetOnlyPlayerHaveActive(_bIsMyPlayNow);
            }
            if(m_GameButtonScp != null)
            {
                if(_bIsMyPlayNow)
                {
                    m_GameButtonScp.SafeShowBet();
                }
                else
                {
                    m_GameButtonScp.SafeHideBet();
                }
                // The bank button follows ownership directly through the isMine argument.
                m_GameButtonScp.ChangeBankInteractable(isMine);                  // 彩池购买按钮
            }
        }
        /// <summary>
        /// jackpot大奖
        /// </summary>
        /// <param name="bIsWin"></param>
        private void _ProcessJackpotWin(bool bIsWin)
        {
            // Any running jackpot intro is stopped before a new one starts, so only one runs at a
            // time and its handle is kept for _StopAllSpecialReward.
            if(_jackpotTriggerCor != null)
            {
                StopCoroutine(_jackpotTriggerCor);
            }
            _jackpotTriggerCor = StartCoroutine(RunJackpotStart(bIsWin));
        }
        /// <summary>
        /// 设置自动按钮信息
        /// </summary>
        internal void _SetAutoTimesToService()
        {
            // Sent with default fields under its own message ID and, unlike
            // _ProcessSetAutoTimeNumber, without the seat check or a sequence increment.
            CS_SUBS_SET_AUTO_TIMES gMessageStruct = new CS_SUBS_SET_AUTO_TIMES();
            string msSendString = UnityEngine.JsonUtility.ToJson(gMessageStruct);
            int miMessageID = 19;
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, _getGameId(), miMessageID, msSendString);            // 信息都在服务器上
        }
        /// <summary>
        /// 赋值自动模式时的数值
        /// </summary>
        /// <param name="iTimes"></param>
        private void _SetAutoInfoToTemp(int iTimes)
        {
            // Zero or negative counts turn auto off and store 0; for example 5 turns auto on with
            // 5 spins, while -1 stores 0 and auto off.
            if(iTimes <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = iTimes;
            }
        }
        /// <summary>
        /// 启动选龙离开的协程
        /// </summary>
        private void _StartGambleLeave()
        {
            // Restarts the gamble-leave coroutine; the handle is kept so _StopAllSpecialReward can
            // cancel it.
            if(_gambleLeaveCor != null)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            _gambleLeaveCor = StartCoroutine(RunFreeGame());
        }
    }
}
