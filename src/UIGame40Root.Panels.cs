using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lottery root's members that only the bet-type panels and their rows call: a row picked,
/// the keypad turned to the digits or the stake, the confirm key, the odds and bets of a room.
/// The rows call them under several names; each name below hands on to one of these.
/// </summary>
public partial class UIGame40Root
{
    GameIDManager CurPanel()
    {
        return allGame[currentItem].GetComponent<GameIDManager>();
    }

    /// <summary>A row of the shown panel was picked: the panel makes it its current row.</summary>
    public void SelectRow(int itemId)
    {
        CurPanel().SelectBetItem(itemId);
    }

    /// <summary>The rows drop their highlight before one is picked.</summary>
    public void ClearRows()
    {
        CurPanel().ResetBetBtn();
    }

    /// <summary>The keypad comes up for the picked row; the row has set what it types (btnData), which its keys follow.</summary>
    public void ShowKeys()
    {
        ProjectTouchDown();
        keysObj.GetComponent<UIGame40Keys>().OnUrlClick();
        keysObjS.GetComponent<UIGame40Keys>().OnUrlClick();
    }

    public void CloseKeys()
    {
        KeysDown();
    }

    /// <summary>The confirm key: shown once the row holds what a bet needs.</summary>
    public void SetSureButton(bool isOn)
    {
        ButtonConbet.interactable = isOn;
        ButtonConbetS.interactable = isOn;
    }

    /// <summary>A panel's slip total (the stake, discount and paid amount of its bets).</summary>
    public void SetSlipTotal(GameObject totalObj, List<LotteryProto.oneBet> bets)
    {
        ShowBetTotal(totalObj, bets);
    }

    // The rows' names for the members above.
    public void SelectId(int itemId) { SelectRow(itemId); }
    public void ResetSelectedColor(int itemId) { SelectRow(itemId); }
    public void SetChangeCurId(int itemId) { SelectRow(itemId); }
    public void showChildClip(int itemId) { SelectRow(itemId); }
    public void hideTex(int itemId) { SelectRow(itemId); }
    public void SetCallBet(int itemId) { SelectRow(itemId); }
    public void ToggleButtonBetState(int itemId) { SelectRow(itemId); }
    public void SetBetKind(int itemId) { SelectRow(itemId); }
    public void OnLocGame40(int itemId) { SelectRow(itemId); }
    public void changeCurGameOdds(int itemId) { SelectRow(itemId); }
    public void CleanAll2DLuckBtnHighlight(int itemId) { SelectRow(itemId); }
    public void ClearSelect() { ClearRows(); }
    public void ResetColor() { ClearRows(); }
    public void InitPanelState() { ClearRows(); }
    public void hideChildClip() { ClearRows(); }
    public void CleanAllBtnHighlight() { ClearRows(); }
    public void CleanAllTableHighlight() { ClearRows(); }
    public void ClearAllCurBtn() { ClearRows(); }
    public void hide() { ClearRows(); }
    public void hideHead() { ClearRows(); }
    public void ClearSelection() { ClearRows(); }
    public void ClearReturn() { ClearRows(); }
    public void ResetTempLotteryScore() { ClearRows(); }
    public void SetSelectTxt() { ShowKeys(); }
    public void clickBetBtn() { ShowKeys(); }
    public void SetInputBetState() { ShowKeys(); }
    public void openBetNum() { ShowKeys(); }
    public void ShowKeyboard() { ShowKeys(); }
    public void UpdateBetStatus() { ShowKeys(); }
    public void SetSelectOdds() { ShowKeys(); }
    public void clickPayToBtn() { ShowKeys(); }
    public void SetInputVoteState() { ShowKeys(); }
    public void showNumBorder() { ShowKeys(); }
    public void openWrite() { ShowKeys(); }
    public void GetPoolData() { ShowKeys(); }
    public void ReSetData() { ShowKeys(); }
    public void ResetFrame() { ShowKeys(); }
    public void ClearSendBtnState() { ShowKeys(); }
    public void CloseKeyBoard() { CloseKeys(); }
    public void HideKeyboard() { CloseKeys(); }
    public void closeWrite() { CloseKeys(); }
    public void CloseInputNum() { CloseKeys(); }
    public void HideMask() { CloseKeys(); }
    public void HideAllPanel() { CloseKeys(); }
    public void clearAllPanel() { CloseKeys(); }
    public void ResetEnter() { CloseKeys(); }
    public void ResetEditedInput() { CloseKeys(); }
    public void HideSure(bool isOn) { SetSureButton(isOn); }
    public void okBtn(bool isOn) { SetSureButton(isOn); }
    public void CanBtn(bool isOn) { SetSureButton(isOn); }
    public void SetPayBet(bool isOn) { SetSureButton(isOn); }
    public void SetBtnClearAndFinsh(bool isOn) { SetSureButton(isOn); }
    public void IsCancleActive(bool isOn) { SetSureButton(isOn); }
    public void isPutmoney(bool isOn) { SetSureButton(isOn); }
    public void ClearRecord(bool isOn) { SetSureButton(!isOn); }
    public void ShowMsgPanel(string str) { ShowTip(str); }
    public void ShowTips(string str) { ShowTip(str); }
    public void CreatConfirmAlert(string str) { ShowTip(str); }
    public void showAlert(string str) { ShowTip(str); }
    public void WarningMsg(string str) { ShowTip(str); }
    public void ShowMessageConfirmBid(string str) { ShowTip(str); }
    public LotteryProto.roomOdds GetOdds(int rule, int roomType) { return GetRoomOdds(rule, roomType); }
    public LotteryProto.roomOdds GetOddsByType(int rule, int roomType) { return GetRoomOdds(rule, roomType); }
    public LotteryProto.roomOdds GetGameOddValue(int rule, int roomType) { return GetRoomOdds(rule, roomType); }
    public LotteryProto.roomOdds getRoomOddById(int rule, int roomType) { return GetRoomOdds(rule, roomType); }
    public LotteryProto.roomOdds SeekRoomOdds(int rule, int roomType) { return GetRoomOdds(rule, roomType); }
    public double CalcuDisOdds(int rule, string number) { return GetSpecialOdds(rule, number); }
    public double SeekMoneyOdds(int rule, string number) { return GetSpecialOdds(rule, number); }
    public LotteryProto.oneBet BrokeDownBet(LotteryProto.oneRoom room, string number, string bet, int betType, int betType2) { return CreateBet(room, number, bet, betType, betType2); }
    public void UpdateSlipDisplay(GameObject totalObj, List<LotteryProto.oneBet> bets) { SetSlipTotal(totalObj, bets); }
    public void WriteAllJetton(GameObject totalObj, List<LotteryProto.oneBet> bets) { SetSlipTotal(totalObj, bets); }
}
