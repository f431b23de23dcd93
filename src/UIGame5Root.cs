/*
 * Handles game messages for one table UI: bet notices, bets, chip top-ups, stand-ups, card reveals
 * and comparisons, each updating the seat views in mGamePlayerList by chair id. Handlers also
 * append localized lines to a move history through AddMoveHistory, which the chat page later
 * shows, and play sound effects. Stand-up events first pass their logic sequence through
 * CheckNeedRevertGame, which keeps mLogicSeq and can request a game revert instead of applying the
 * event. Seat layout comes from the static mSetOpenSet table indexed by player count. The dealer
 * Spine animation is driven by counters that the animation callbacks compare against
 * grilAniDoMost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Game5;
using Spine.Unity;
using Spine;
using RoomType = ClientProto.RoomType;

/// <summary>
/// 德州主逻辑
/// </summary>
public partial class UIGame5Root : MonoBehaviour
{		
    /// <summary>
    /// Every seat's action marker is cleared first, then each compared player except the local
    /// chair gets a flip sound and a hole-card reveal. The local player's cards are not shown again
    /// here. Each CharId is used directly as an index into mGamePlayerList.
    /// </summary>
    public void OnCompareCards(DominoProto.SC_SUBS_COMP_CARDS_RES res) { DominoProto.CmpPlayer[] cmpPlayers = res.AllPlayerCmpRes; int myChairId = RenteZo<LobbyManager>.GetInstance().GetCharId(); for (int i = 0; i < mGamePlayerList.Count; i++) { mGamePlayerList[i].ClearPlayerAction(); } for (int j = 0; j < cmpPlayers.Length; j++) { if (myChairId != cmpPlayers[j].CharId) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_FLIPPING_CARDS)); mGamePlayerList[cmpPlayers[j].CharId].ShowHandPoker(cmpPlayers[j].holeCards, cmpPlayers[j].directOver); } } }
	/// <summary>
	/// The message box is hidden for any result, but only OK switches the current function and
	/// game, shows the network tips page and sends the back-to-lobby request serialized as JSON.
	/// </summary>
	private void OnBackLobbyLoaded(enMessageBoxCallBackEvent result) { UIManager.HidePage(UIManager.MessageBoxPagePath); if (result == enMessageBoxCallBackEvent.OK) { RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_DominoPage); RenteZo<GameManager>.GetInstance().SetCurrentFuncGame(mGameID); UIManager.ShowPage(UIManager.NetTipsPage_PATH, false); var req = new ClientProto.CS_CMD_ROOM_BACKLOBBY(); req.cmd = 32; string json = JsonUtility.ToJson(req); NetManager.Send(json, false); } }
	/// <summary>
	/// The flag is passed on to FillGameMoveList each time the chat page is opened from this class.
	/// </summary>
	public void SetChatPageIsChat(bool isChat) { mChatPageIsChat = isChat; }
	/// <summary>
	/// True only when a seat holds this player id and GetPlayerID returns a non-empty value; a negative id
	/// or a missing list gives false.
	/// </summary>
	public bool ExPlayer(int playerId) { if (playerId < 0) { return false; } if (mGamePlayerList == null) { return false; } for (int i = 0; i < mGamePlayerList.Count; i++) { if (mGamePlayerList[i].ChairID == playerId && !string.IsNullOrEmpty(mGamePlayerList[i].GetPlayerID())) { return true; } } return false; }
	/// <summary>
	/// Sets the table animation to loop at double speed with grilAniDoMost at 2 and the counter
	/// reset, so the animation callbacks return the dealer to idle after two completed loops;
	/// mNowIsTableAni lets those callbacks accept the hand-back.
	/// </summary>
	public void bcqw() { Debug.LogError("=============girl shoot table==========="); grilAniDoMost = 2; grilAniDoTimes = 0; Spine.AnimationState state = mGrilAni.AnimationState; state.TimeScale = 2f; state.SetAnimation(0, mGrilTableAniName, true); mNowIsTableAni = true; }
	/// <summary>
	/// NetManager.StartHeartbeat runs only on the first open of the history page.
	/// </summary>
	private void OnHistoryButtonClick() { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK)); if (mHisdtoryAnimator != null) { mHisdtoryAnimator.Play("ui_quan", 0, 0f); } print("history page open start time : " + Time.realtimeSinceStartup); Debug.Log("openhistory:" + Time.realtimeSinceStartup); if (mOpenHistoryPageTimes == 0) { NetManager.StartHeartbeat(); } mOpenHistoryPageTimes += 1; GameObject page = UIManager.ShowPage(UIManager.HISTORY_PAGE_PATH_G5, false); UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false); if (page != null) { UIGame5HistoryPage historyPage = page.GetComponent<UIGame5HistoryPage>(); if (historyPage != null) { historyPage.QueryHistory(); } } }
	/// <summary>
	/// The digits are reversed into a string, and slot i of mCenterText shows character i, with "0"
	/// for slots past its end; characters past the slot count are ignored. Example: digits
	/// {'3','2','1'} with five slots give "1","2","3","0","0". In animated mode, pending tweens are
	/// completed first so every text sits at its final place, each mOtherText is parked one text
	/// height above or below by the sign of mJumpSpeed, and only changed slots tween in, staggered
	/// by mJumpDelay per slot. The swap keeps the visible text in mCenterText for the next call.
	/// </summary>
	private void RefreshDigitTexts(char[] digits, bool animate) { char[] reversed = new char[digits.Length]; digits.CopyTo(reversed, 0); Array.Reverse(reversed); string number = new string(reversed); if (!animate) { for (int i = 0; i < mCenterText.Count; i++) { if (i < number.Count()) { mCenterText[i].text = number[i] + string.Empty; } else { mCenterText[i].text = "0"; } } } else { while (mJumpTweenerLst.Count > 0) { mJumpTweenerLst[0].Complete(); mJumpTweenerLst.RemoveAt(0); } float height = mCenterText[0].rectTransform.sizeDelta.y; for (int j = 0; j < mCenterText.Count; j++) { if (j < number.Count()) { mOtherText[j].text = number[j] + string.Empty; } else { mOtherText[j].text = "0"; } mCenterText[j].rectTransform.anchoredPosition = new Vector2(mCenterText[j].rectTransform.anchoredPosition.x, 0); mOtherText[j].rectTransform.anchoredPosition = new Vector2(mCenterText[j].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * height); if (mCenterText[j].text != mOtherText[j].text) { JumpText(mCenterText[j], (mJumpSpeed > 0 ? -1 : 1) * height, mJumpDelay * j); JumpText(mOtherText[j], 0f, mJumpDelay * j); Text tmp = mCenterText[j]; mCenterText[j] = mOtherText[j]; mOtherText[j] = tmp; } } } }
	/// <summary>
	/// All seat countdowns stop before the new turn starts, and mCheckCardEndTime is set one second
	/// in the past. The local player gets a two-second tip and the turn bar, opened on RaiseButton
	/// when callValue is above zero and on BetButton otherwise. On any other player's turn the turn
	/// bar is hidden. A countdown is shown only when remainSec is above zero.
	/// </summary>
	private void OnNoticeBet(DominoProto.SC_SUBS_NOTICE_BET notice) { HideWaitNextPage(); for (int i = 0; i < mGamePlayerList.Count; i++) { mGamePlayerList[i].StopCutDown(); } mGame4PlayerArray[0].RefreshBrandPoker(); int curChairId = notice.iCharId; int remainSec = notice.remaindSec; int myChairId = RenteZo<LobbyManager>.GetInstance().GetCharId(); Debug.LogError("MyChairId:" + myChairId + ":" + notice.iCharId); mCheckCardEndTime = Time.realtimeSinceStartup - 1; if (myChairId == curChairId) { GameObject tipsObj = UIManager.ShowPage(UIManager.TipsPagePath, false); if (tipsObj != null) { UITipsPage tipsPage = tipsObj.GetComponent<UITipsPage>(); if (tipsPage != null) { tipsPage.OpenTipsPage(GetNoticeBetTips(notice), 2f); } } Debug.LogError("UGUITools.S_CHECKCARD"); } if (remainSec > 0) { mGamePlayerList[curChairId].SetCutDown(remainSec, remainSec); } if (myChairId == curChairId) { if (mUserBar != null) { mUserBar.HideBarAtOnce(); } if (mTurnBar != null) { long jetton = mGamePlayerList[curChairId].GetPlayerJetton(); long betValue = mGamePlayerList[curChairId].GetPlayerTurnTotalChip(); RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_TRUN_ON)); mTurnBar.ShowButtons(notice.callValue > 0 ? "RaiseButton" : "BetButton", notice); } } else if (mTurnBar != null) { mTurnBar.Hide(); } }
	/// <summary>
	/// Runs only while the stored offset is negative, and it sets 0 first so that value stays if no
	/// later seat qualifies. The walk counts open slots in row maxMember and stops at the first
	/// open slot at or past column 3 (when mMaxTableNum is 5) or column 4. Example: maxMember 7
	/// with threshold 4 counts slots 0 to 3, then meets slot 4 and sets 7 - 4 = 3. For maxMember 4
	/// no slot past column 3 is open, so the offset stays 0. maxMember must be from 0 to 7 to index
	/// the table.
	/// </summary>
	private void InitSeatOffset() { if (RenteZo<LobbyManager>.GetInstance().GetSeatOffset() < 0) { int maxMember = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.maxmember; int count = 0; RenteZo<LobbyManager>.GetInstance().SetSeatOffset(0); for (int i = 0; i < mSetOpenSet.GetLength(1); i++) { if (mSetOpenSet[maxMember, i] > 0) { if (i >= (mMaxTableNum == 5 ? 3 : 4)) { RenteZo<LobbyManager>.GetInstance().SetSeatOffset(maxMember - count); return; } count++; } } } }
	/// <summary>
	/// A sequence is accepted when it equals mLogicSeq or runs one or two ahead of it, and
	/// mLogicSeq then moves to it. Example: with mLogicSeq 10, 12 is accepted, but 13 or 9 resets
	/// mLogicSeq to -1, pushes the heartbeat time two seconds ahead, sends a revert request and
	/// returns true so the caller drops the event.
	/// </summary>
	private bool CheckNeedRevertGame(int logicSeq) { Debug.LogError("ISEQ:" + logicSeq + ":" + mLogicSeq); if (mLogicSeq != logicSeq && mLogicSeq != logicSeq - 1 && mLogicSeq != logicSeq - 2) { Debug.LogError("ProcessNeedRevertGame:" + logicSeq + ":" + mLogicSeq); mLogicSeq = -1; NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2); NetManager.SendRevertGame(); return true; } mLogicSeq = logicSeq; return false; }
	/// <summary>
	/// Event callback that only shows the localized buy-jackpot tip through OnHaveTipsPage.
	/// </summary>
	private void HandleBuyJackpotTipsEvent(int eventId, object data) { OnHaveTipsPage(RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_3)); }
	/// <summary>
	/// A new countdown coroutine starts only while the root exists and is inactive, so repeated
	/// show calls do not stack coroutines. Hiding stops the stored coroutine and deactivates the
	/// root.
	/// </summary>
	private void ShowShuffleCountdown(bool show) { if (show) { if (mGame4CutdownRoot != null && !mGame4CutdownRoot.activeSelf) { xipaiCoroutine = StartCoroutine(ShuffleCountdown()); } } else if (mGame4CutdownRoot != null) { if (xipaiCoroutine != null) { StopCoroutine(xipaiCoroutine); } mGame4CutdownRoot.SetActive(false); } }
	/// <summary>
	/// If the local account id appears in the room member list, the sit-down control is hidden on
	/// every seat; otherwise it is shown on every seat.
	/// </summary>
	private void RefreshSeatButtons() { var roomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody(); var members = roomInfo.memberlist; bool isMember = false; string myId = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id; for (int i = 0; i < members.Length; ++i) { if (members[i].id == myId) { isMember = true; break; } } for (int j = 0; j < mGamePlayerList.Count; ++j) { mGamePlayerList[j].SetShowSitDown(!isMember); } }
	/// <summary>
	/// A room type with no case here returns an empty string.
	/// </summary>
	internal static string GetRoomTypeName(RoomType roomType) { string name = string.Empty; switch (roomType) { case RoomType.enRoomType_Smallest: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_SAMLLEST); break; } case RoomType.enRoomType_Small: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_SAMLL); break; } case RoomType.enRoomType_Medium: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_MEDIUM); break; } case RoomType.enRoomType_Large: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_LARGE); break; } case RoomType.enRoomType_VIP: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_VIP); break; } } return name; }
	/// <summary>
	/// Type codes 1, 2, 3, 4, 5, 7 and 8 each map to a history text key. Any other code, 6
	/// included, logs an error and adds nothing. The amount is inserted with plain ToString,
	/// without NumberFormatter.
	/// </summary>
	private void AddBetHistory(string playerName, int betType, long money) { global::DominoTextId key; if (betType == 1) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_FORD; } else if (betType == 2) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_CHECK; } else if (betType == 3) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_ALLIN; } else if (betType == 4) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_CALL; } else if (betType == 8) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_RAISE; } else if (betType == 5) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_BET; } else if (betType == 7) { key = global::DominoTextId.KEY_GAME5_MOVEHISTORY_BLIND; } else { Debug.LogError("Wrong!!! no BetType:" + betType); return; } string text = RenteZo<LocManager>.GetInstance().GetText(key); text = text.Replace(MOVEHIS_KEY_NAME, playerName); text = text.Replace(MOVEHIS_KEY_MONEY, money.ToString()); AddMoveHistory(text); }
	private static void DoNothing() { }
	/// <summary>
	/// msg.iCharId is used directly as the seat index.
	/// </summary>
	private void OnShowLastCard(DominoProto.SC_SUBS_SHOW_LAST_CARD msg) { print("card fly" + msg.iCharId + " cardPoint " + msg.card); mGamePlayerList[msg.iCharId].ShowLastCard(msg.card); }
	/// <summary>
	/// The seat's chips are read before the seat switches to watch mode, then passed to OnCompareResetState. The
	/// member list is rebuilt without the vacated chair only if some member held it; otherwise it
	/// is left as is. int.Parse throws if a non-empty reason is not numeric.
	/// </summary>
	private void HandleUpdateStandUpEvent(int eventId, object data) { Debug.Log(" ========================== HandleUpdateStandUpEvent =========================="); int myChairId = RenteZo<LobbyManager>.GetInstance().GetCharId(); StandUpEvent evt = (StandUpEvent)data; if (CheckNeedRevertGame(evt.body.logicSeq)) { return; } int chair = evt.chair; AddStandUpHistory(mGamePlayerList[chair].GetPlayerName()); long jetton = mGamePlayerList[chair].GetPlayerJetton(); if (mGamePlayerList[chair].IsSelfPlayer) { mGamePlayerList[chair].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true); HideBetBars(); mAddChipsButton.gameObject.SetActive(false); } var roomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody(); var members = roomInfo.memberlist; mGamePlayerList[chair].OnCompareResetState(jetton); for (int i = 0; i < members.Length; ++i) { if (members[i].chair == chair) { roomInfo.memberlist = new ClientProto.RoomMember[members.Length - 1]; int index = 0; for (int j = 0; j < members.Length; ++j) { if (members[j].chair != chair) { roomInfo.memberlist[index] = members[j]; ++index; } } break; } } if (mUserBar != null) { mUserBar.HideBarAtOnce(); } RefreshSeatButtons(); RefreshSeatVisibility(); if (evt.body.reason != null && evt.body.reason.Length > 0 && evt.body.chair == myChairId && int.Parse(evt.body.reason) > 0) { GameManager.ProcessUserBox(evt.body.reason, GameManager.ProcessEvent.enType_Tip, string.Empty); } }
	/// <summary>
	/// Row mMaxPlayer of mSetOpenSet decides each seat object: 0 hides it and any other value shows
	/// it. The seat array must not be longer than the table's seven columns.
	/// </summary>
	private void RefreshSeatVisibility() { for (int i = 0; i < mGame4PlayerArray.Length; i++) { if (mSetOpenSet[mMaxPlayer, i] == 0) { mGame4PlayerArray[i].gameObject.SetActive(false); } else { mGame4PlayerArray[i].gameObject.SetActive(true); } } }
	/// <summary>
	/// The trailing newline separates each game's start line from the lines that come before it in
	/// the history.
	/// </summary>
	private void AddGameStartHistory(int gameNum) { string str = RenteZo<LocManager>.GetInstance().GetText(global::DominoTextId.KEY_GAME5_MOVEHISTORY_GAME_START); str = str.Replace(MOVEHIS_KEY_GAMENUM, gameNum.ToString()); str = str + "\n"; AddMoveHistory(str); }
	/// <summary>
	/// The seat's history line and countdown stop apply to any chair. For the local chair, the
	/// room's fixRoomPrivate JSON is parsed, and once addToJetton reaches maxGold (for example 1000
	/// against 1000) the add-chips button and take-coin page are hidden. The account coin total is
	/// also taken from allPacketJetton.
	/// </summary>
	private void OnAddChips(DominoProto.SC_SUBS_ADD_CHIPS msg) { int chair = msg.iCharId; int myChairId = RenteZo<LobbyManager>.GetInstance().GetCharId(); AddAddChipsHistory(mGamePlayerList[chair].GetPlayerName(), msg.addToJetton); ShowShuffleCountdown(false); mGamePlayerList[chair].StopCutDown(); if (myChairId == chair) { var info = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.fixRoomPrivate); if (info.maxGold <= msg.addToJetton) { mAddChipsButton.gameObject.SetActive(false); UIManager.HidePage(UIManager.TakeCoinPagePath); } RenteZo<LoginManager>.GetInstance().SetCoin(msg.allPacketJetton); } mGamePlayerList[chair].SetPlayerJetton(msg.addToJetton, false); }
	/// <summary>
	/// The shown card value adds the ones and tens digits of each card, counting a zero digit as
	/// 10. The first two cards go to firstNum and the rest to secondNum, each taken mod 10.
	/// Example: {12, 30, 45} gives 1+2 plus 3+10 = 16, so 6, and 4+5 = 9, giving "6/9". Because of
	/// the mod, a zero digit adds nothing to the shown value. A null array leaves the card text
	/// empty, and fewer than two cards leave firstNum at 0.
	/// </summary>
	private void AddResultHistory(string playerName, int textKey, long money, long fee, int reserved, int[] cards) { string str = RenteZo<LocManager>.GetInstance().GetText((global::DominoTextId)textKey); str = str.Replace(MOVEHIS_KEY_NAME, playerName); str = str.Replace(MOVEHIS_KEY_MONEY, NumberFormatter.Format(money)); string cardstr = string.Empty; if (cards != null) { int firstNum = 0; int secondNum = 0; if (cards.Length >= 2) { for (int i = 0; i < 2; ++i) { int firstNum0 = cards[i] % 10; int secondNum0 = cards[i] / 10 % 10; firstNum += secondNum0 == 0 ? 10 : secondNum0; firstNum += firstNum0 == 0 ? 10 : firstNum0; } } if (cards.Length >= 3) { for (int i = 2; i < cards.Length; ++i) { int firstNum0 = cards[i] % 10; int secondNum0 = cards[i] / 10 % 10; secondNum += (secondNum0 == 0 ? 10 : secondNum0); secondNum += firstNum0 == 0 ? 10 : firstNum0; } } firstNum %= 10; secondNum %= 10; cardstr = firstNum + "/" + secondNum; } str = str.Replace(MOVEHIS_KEY_CARD, cardstr); str = str.Replace(MOVEHIS_KEY_CARDTYPE, CardTypeJudgeLogic.GetCardTypeText(cards)); str = str.Replace(MOVEHIS_KEY_FEE, NumberFormatter.Format(fee)); AddMoveHistory(str); }
	/// <summary>
	/// Rows are indexed by player count from 0 to 7 and columns by seat slot from 0 to 6, with 1
	/// marking a slot in use. Example: row 3 uses slots 1, 2 and 3. The array is static and
	/// writable, so it is shared by every instance.
	/// </summary>
	public static int[, ] mSetOpenSet = new [, ]{{0, 0, 0, 0, 0, 0, 0}, {0, 0, 1, 0, 0, 0, 0}, {1, 0, 1, 0, 0, 0, 0}, {0, 1, 1, 1, 0, 0, 0}, {1, 1, 1, 1, 0, 0, 0}, {1, 1, 1, 1, 1, 0, 0}, {1, 1, 1, 1, 1, 1, 0}, {1, 1, 1, 1, 1, 1, 1}};
	/// <summary>
	/// Every UIGame5ChatPage under the opened page gets the same moveHistory and chat flag.
	/// </summary>
	private void OnChatButtonClick() { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK)); if (mChatAnimator != null) { mChatAnimator.Play("ui_quan", 0, 0f); } GameObject page = UIManager.ShowPage(UIManager.GetGAME5ChatPagePath, false); if (page != null) { var chatPages = page.GetComponentsInChildren<UIGame5ChatPage>(); if (chatPages != null) { foreach (var item in chatPages) { item.FillGameMoveList(moveHistory, mChatPageIsChat); } } } }

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <returns></returns>
    public static UIGame5Root GetInstance() { return _instance; }

    /// <summary>
    /// Later checks overwrite earlier ones, so an all-in tip wins over a call tip, which wins over
    /// a check tip. Example: showCheck true, callValue 50 and iAllInVal 0 give the call text
    /// formatted with 50. If none apply, the result is empty.
    /// </summary>
    private string GetNoticeBetTips(DominoProto.SC_SUBS_NOTICE_BET oba) { bool showCheck = oba.bShowCheck; bool showBet = oba.bShowBet; long callValue = oba.callValue; long allInValue = oba.iAllInVal; string tips = string.Empty; if (showCheck) { tips = RenteZo<LocManager>.GetInstance().GetText(global::DominoTextId.KEY_GAME5_TIPS_NOTE_2); } if (callValue > 0) { tips = string.Format(RenteZo<LocManager>.GetInstance().GetText(global::DominoTextId.KEY_GAME5_TIPS_NOTE_1), callValue); } if (allInValue > 0) { tips = string.Format(RenteZo<LocManager>.GetInstance().GetText(global::DominoTextId.KEY_GAME5_TIPS_NOTE_0), allInValue); } return tips; }
	/// <summary>
	/// The click sound plays even when no room info is cached; in that case the jackpot page is not
	/// opened.
	/// </summary>
	private void OnJackpotButtonClick() { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK)); if (mFixRoomTexasInfoCache == null) { return; } GameObject page = UIManager.ShowPage(UIManager.JACKPOT_PAGE_PATH_G5, false); if (page != null) { var jackpotPage = page.GetComponent<UIGame5JackpotPage>(); if (jackpotPage != null) { jackpotPage.SetRoomInfo(mFixRoomTexasInfoCache); } } }
	/// <summary>
	/// Runs the same steps as HandleUpdateStandUpEvent, including the sequence check, the
	/// member-list rebuild and the numeric reason parse.
	/// </summary>
	private void OnStandUpEvent(int eventId, object data) { Debug.Log(" ========================== HandleUpdateStandUpEvent =========================="); int myChairId = RenteZo<LobbyManager>.GetInstance().GetCharId(); StandUpEvent evt = (StandUpEvent)data; if (CheckNeedRevertGame(evt.body.logicSeq)) { return; } int chair = evt.chair; AddStandUpHistory(mGamePlayerList[chair].GetPlayerName()); long jetton = mGamePlayerList[chair].GetPlayerJetton(); if (mGamePlayerList[chair].IsSelfPlayer) { mGamePlayerList[chair].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true); HideBetBars(); mAddChipsButton.gameObject.SetActive(false); } var roomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody(); var members = roomInfo.memberlist; mGamePlayerList[chair].OnCompareResetState(jetton); for (int i = 0; i < members.Length; ++i) { if (members[i].chair == chair) { roomInfo.memberlist = new ClientProto.RoomMember[members.Length - 1]; int index = 0; for (int j = 0; j < members.Length; ++j) { if (members[j].chair != chair) { roomInfo.memberlist[index] = members[j]; ++index; } } break; } } if (mUserBar != null) { mUserBar.HideBarAtOnce(); } RefreshSeatButtons(); RefreshSeatVisibility(); if (evt.body.reason != null && evt.body.reason.Length > 0 && evt.body.chair == myChairId && int.Parse(evt.body.reason) > 0) { GameManager.ProcessUserBox(evt.body.reason, GameManager.ProcessEvent.enType_Tip, string.Empty); } }
	/// <summary>
	/// Same steps as OnChatButtonClick.
	/// </summary>
	private void OpenChatPage() { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK)); if (mChatAnimator != null) { mChatAnimator.Play("ui_quan", 0, 0f); } GameObject page = UIManager.ShowPage(UIManager.GetGAME5ChatPagePath, false); if (page != null) { var chatPages = page.GetComponentsInChildren<UIGame5ChatPage>(); if (chatPages != null) { foreach (var item in chatPages) { item.FillGameMoveList(moveHistory, mChatPageIsChat); } } } }
	/// <summary>
	/// Same mapping as GetRoomTypeName; an unmatched room type gives an empty string.
	/// </summary>
	private string GetRoomTypeTitle(RoomType roomType) { string name = string.Empty; switch (roomType) { case RoomType.enRoomType_Smallest: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_SAMLLEST); break; } case RoomType.enRoomType_Small: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_SAMLL); break; } case RoomType.enRoomType_Medium: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_MEDIUM); break; } case RoomType.enRoomType_Large: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_LARGE); break; } case RoomType.enRoomType_VIP: { name = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_ROOMLIST_TAP_VIP); break; } } return name; }
	
	/// <summary>
	/// Counts finished loops of the dealer animation. After grilAniDoMost loops, a deal, random or
	/// table animation hands back to the random idle cycle via PlayGirlIdle, stamped with the current time.
	/// Earlier loops of the deal animation each play the send-card sound.
	/// </summary>
	private void OnGirlAnimationComplete(TrackEntry entry) { grilAniDoTimes++; if (grilAniDoTimes >= grilAniDoMost) { if (mNowIsFaPaiAni || mNowIsRandomDoAni || mNowIsTableAni) { PlayGirlIdle(); mIsGrilRandomDo = true; mCurRandomDoStartTime = Time.realtimeSinceStartup; } } else if (mNowIsFaPaiAni) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SEND_CARD)); } }
	/// <summary>
	/// With no root given, the parent of the chips text from GetPorTextAndCreatChipsText is used. A
	/// root collapsed to a y scale of 0 is restored to full scale before the chip coroutine starts,
	/// and the new coroutine handle replaces any earlier one in chipsCoroutine.
	/// </summary>
	private void ShowChips(long chips, GameObject chipsRoot = null, bool option = false, float interval = 0.1f, bool extraFlag = false) { if (chipsRoot == null) { chipsRoot = GetPorTextAndCreatChipsText(false).transform.parent.gameObject; } if (chipsRoot.GetComponent<RectTransform>().localScale == new Vector3(1f, 0f, 1f)) { chipsRoot.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f); } int count = GetChipsImageCount(chips); chipsCoroutine = StartCoroutine(ShowChipsText(count, true, chipsRoot, chips, interval, extraFlag)); }
	/// <summary>
	/// Each centre card gets its value, a deal sound, one frame and then the interval wait before
	/// it switches to the Stay animation, so cards appear one after another. A seat with no card is
	/// skipped without any wait.
	/// </summary>
	private IEnumerator DealCenterCards(int[] cards, float interval) {
        for (int i = 0; i < cards.Length; i++)
        {
    		// The bound is checked against mGame4PlayerArray, while the seat actually used comes
    		// from mCenterCardIndexLst[i].
    		if (i < mGame4PlayerArray.Length) {
				Game5.UIGame5Card card = mGame4PlayerArray[mCenterCardIndexLst[i]].GetCard();
                if (card != null) {
					card.SetCard(cards[i], true, false, false);
					RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_DEA_CARD));
					yield return null;
					yield return new WaitForSeconds(interval);
					card.PlayAni(UIGame5Card.CardAnimationType.Stay, true);
				}
			}
		}
    }

    /// <summary>
    /// Uses the same loop counting as OnGirlAnimationComplete: after grilAniDoMost loops of a deal,
    /// random or table animation it returns to idle and stamps the start time of the random cycle.
    /// </summary>
    private void OnGirlAnimationEnd(TrackEntry entry) {
        grilAniDoTimes += 1;
        if (grilAniDoTimes >= grilAniDoMost) {
            if (mNowIsFaPaiAni || mNowIsRandomDoAni || mNowIsTableAni) {
                PlayGirlIdle();
                mIsGrilRandomDo = true;
                mCurRandomDoStartTime = Time.realtimeSinceStartup; 
            }
            // Once the limit is reached, no send-card sound plays, even for the deal animation.
            return;
        }
        // Only loops that end before the limit play the send-card sound, and only for the deal
        // animation.
        if (mNowIsFaPaiAni) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SEND_CARD)); }
    }

    /// <summary>
    /// The loop waits in 0.05-second steps but measures elapsed time with realtimeSinceStartup, so
    /// the page appears only after more than 30 seconds of real time. If the coroutine is stopped
    /// earlier, the queue tip is never shown.
    /// </summary>
    private IEnumerator ShowQueueTipsLater() {
        float t1 = Time.realtimeSinceStartup;
        while (true) {
			yield return new WaitForSeconds(0.05f);
			float t2 = Time.realtimeSinceStartup;
			if (t2 - t1 > 30f) {
				break;
			}
		}
        GameObject go = UIManager.ShowPage(UIManager.Top_Tips_PATH_G5, false);
		if (go != null) {
			var comp = go.GetComponent<UIGame5WaitNextPage>();
			if (comp != null) {
				// The queue text is set only when the shown page carries a UIGame5WaitNextPage
				// component.
				comp.mText.text = RenteZo<LocManager>.GetInstance().GetText(global::DominoTextId.KEY_GAME5_JOIN_QUEUE_1);
			}
		}	
	}

    /// <summary>
    /// Behaves the same as ShowShuffleCountdown.
    /// </summary>
    private void SetShuffleCountdown(bool show) {
        if (show) {
            if (mGame4CutdownRoot != null && !mGame4CutdownRoot.activeSelf) { xipaiCoroutine = StartCoroutine(ShuffleCountdown()); }
            return;
        }
        if (mGame4CutdownRoot != null) {
            if (xipaiCoroutine != null) { StopCoroutine(xipaiCoroutine); }
            mGame4CutdownRoot.SetActive(false);
        }
    }
    /// <summary>
    /// A bet that leaves totalJetton at zero or below is written to history as type 3 (all-in)
    /// whatever its betType. For the local player, folding (type 1) re-enables the add-chips button
    /// only while the room's maxGold is still above the remaining chips. Type 7 never runs RefreshUserBar, and
    /// myChairId is checked for &gt;= 0 before it is used as an index.
    /// </summary>
    private void OnSendBet(DominoProto.SC_SUBS_SEND_BET bet, bool is_require_all = true) { HideWaitNextPage(); UIManager.HidePage(UIManager.CONFIRM_PAGE_PATH_G5); long coinCount = bet.betCount; int betType = bet.betType; int chair = bet.iCharId; long totalJetton = bet.totalJetton; int myChairId = RenteZo<LobbyManager>.GetInstance().GetCharId(); if (is_require_all) { AddBetHistory(mGamePlayerList[chair].GetPlayerName(), bet.totalJetton <= 0 ? 3 : bet.betType, bet.betCount); } mGamePlayerList[chair].StopCutDown(); if (myChairId == chair) { if (mTurnBar != null) { mTurnBar.Hide(); } RenteZo<LoginManager>.GetInstance().SetCoin(bet.allPacketJetton); if (betType == 1) { var info = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.fixRoomPrivate); if (info.maxGold > bet.totalJetton) { mAddChipsButton.gameObject.SetActive(true); } } } if (betType == 1) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_FOLD)); mGamePlayerList[chair].SetBetState(1); if (chair != myChairId) { mGamePlayerList[chair].HideShowCard(); } else { mGamePlayerList[chair].SetUnOpenCardGray(); } } if (betType == 2) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CHECK)); } else if (betType == 4) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_ADD_CHIPS)); } else if (betType == 8) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_ADD_CHIPS)); } else if (betType == 5) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_ADD_CHIPS)); } else if (betType == 7) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_ADD_CHIPS)); } else if (betType == 6) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_ADD_CHIPS)); } if (totalJetton == 0) { RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_ALL_IN)); } mGamePlayerList[chair].SetPlayerJetton(totalJetton, true); mGamePlayerList[chair].AddTurnChip((enBetActionType)betType, coinCount, false); if (bet.betType != 7 && myChairId >= 0 && mGamePlayerList[myChairId].GetIsPlaying() && mGamePlayerList[myChairId].GetBetState() != 1) { RefreshUserBar(); } if (mGamePlayerList[chair].GetIsPlaying() && betType == 8) { mUserBar.ClearCallSelection(); } }
	private void ConvertSeatIndex(int maxPlayer, int seat) { }
	/// <summary>
	/// The chip amount is inserted with plain ToString, as in AddBetHistory.
	/// </summary>
	private void AddAddChipsHistory(string playerName, long chips) { string text = RenteZo<LocManager>.GetInstance().GetText(global::DominoTextId.KEY_GAME5_MOVEHISTORY_ADDCHIPS); text = text.Replace(MOVEHIS_KEY_NAME, playerName); text = text.Replace(MOVEHIS_KEY_MONEY, chips.ToString()); AddMoveHistory(text); }

    /// <summary>
    /// A null texture entry falls back to the texture at index 0, but an index outside the array
    /// still throws.
    /// </summary>
    public Texture GetCardTexture(int index) { return cardForntTexture[index] ?? cardForntTexture[0]; }
}
