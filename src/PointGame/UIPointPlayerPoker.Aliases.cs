/*
 * Forwarding layer: each public method here takes another name and argument shape and calls one
 * member of the same partial class. All the behaviour lives in those target methods. Some forwards
 * drop, fix or reinterpret arguments, so a change to either side has to keep the mapping below.
 */
using DG.Tweening;
using UnityEngine;

namespace PointGame
{
    /// <summary>
    /// The seat view's members under the names its seat (UIPointPlayer) and the chips animation call them by, each
    /// handed on to the member of this view that does it.
    /// </summary>
    public partial class UIPointPlayerPoker
    {
        public void cardMessageAddOne(bool isMine, int card) { PlayThrowCard(isMine, card); }

        public Transform getCoinSenderTrans() { return mChipsText.transform; }

        /// <summary>
        /// The countdown always stops. Card animations stop only when clearCard is true.
        /// </summary>
        public void removeClockAndClearCard(bool clearCard)
        {
            StopTimeCutdown();
            if (clearCard)
            {
                StopAllCardAnimation();
            }
        }

        public void removeClock() { StopTimeCutdown(); }

        public void StopWait() { HideTimeCutdown(); }

        public void betInfo(Game5.enBetActionType bet, long chips, bool isUserClick) { SetBet(bet, chips, isUserClick); }

        public void refreshUI(ClientProto.RoomMember member) { SetRoomMember(member); }

        public Tween movePlayerTrans(bool show, Transform from, bool quick) { return MoveBankerIcon(show, from, quick); }

        public void refreshPlayerChip(long chips, bool isPlaying, bool animate) { RefreshChips(chips, isPlaying, animate); }

        /// <summary>
        /// Both arguments are ignored, and the seat is cleared the same way every time.
        /// </summary>
        public void playLeaveAni(int roomCount, bool isPlaying) { ClearPlayer(); }

        public void PlayComparePokerSay() { UpdateCardPoints(); }

        public void ComparePoker(DominoProto.CmpPlayer player, int[] cards) { HighlightCards(player, cards); }

        /// <summary>
        /// MoveChip and SetMoney make the same SetChips call, so they behave identically.
        /// </summary>
        public void MoveChip(long chips, bool animate) { SetChips(chips, animate); }

        public void SetMoney(long chips, bool animate) { SetChips(chips, animate); }

        public long getPlayerChip() { return GetChipCount(); }

        public string GetUserId() { return GetMemberId(); }

        /// <summary>
        /// The int becomes a bool: 1 passes true, while 0 or -1 passes false.
        /// </summary>
        public void showCardPoint(int show, int cardCount) { ShowCardPoints(show > 0, cardCount); }

        /// <summary>
        /// The flag is inverted: a win passes false to SetGray, and a loss passes true.
        /// </summary>
        public void showWin(bool win) { SetGray(!win); }

        public UIPointSendCardAnimation GetUISendCardAnim() { return GetSendCardAnim(); }

        public void openPoker() { PlayOpenCard(); }

        public void showTips(string tips, float time) { ShowCardTypeAndFee(tips, time); }

        public void showPotCompare(DominoProto.PotCmpRes result) { ShowPotResult(result); }

        /// <summary>
        /// anim is unused. The second argument is always false, and show is passed third.
        /// </summary>
        public void refreshHistory(DominoProto.hisMemberInfo member, bool show, bool anim) { ShowHistoryMember(member, false, show); }

        public void clearHistory() { ResetResult(); }

        public void resetState() { ResetPlayer(); }

        public void hideCompare() { ClearResult(); }
    }
}
