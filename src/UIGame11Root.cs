/*
 * Runs a six-seat Bandar Sakong table on top of UIBandarTableRoot. BuildTable rebuilds every seat
 * from the room-enter snapshot. OnGameMessage applies live events, dropping each one for which
 * ProcessNeedRevertGame returns true on its logicSeq. Seat views are the tab6 entries, indexed by
 * chair. The base class drives seating through the SeatCount, IsSeatTaken, ShowSitButton,
 * SeatPlayer, ClearChair and ResetSeats overrides. The static _instance lets other pages reach the
 * live table between Awake and OnDestroy.
 */
using ClientProto;
using DaduProto;
using FixRoomTexasInfo = DaduProto.FixRoomTexasInfo;
using UnityEngine;

/// <summary>
/// Bandar Sakong (game 11): each player at the table bets against the bandar and gets three cards;
/// the hand's point is its ranks added (pictures count 10), last digit; three pictures beat three
/// aces, which beat any point; the higher hand wins the bet from the other side, a tie goes to the
/// bandar. The messages are the dice table's (DaduProto, sub-commands as UIGame8Root reads them).
/// </summary>
public class UIGame11Root : UIBandarTableRoot
{
    [SerializeField]
    private UIGame11Player[] tab6 = new UIGame11Player[6];
    /// <summary>
    /// The big card faces by card code: four blocks of 16, ranks 1 to 13 in each.
    /// </summary>
    [SerializeField]
    private Sprite[] mPokerBig = new Sprite[64];

    private static UIGame11Root _instance;

    public static UIGame11Root GetInstance()
    {
        return _instance;
    }

    protected override string GameId { get { return "11"; } }

    protected override string RulePagePath { get { return UIManager.SA_KONG_RULE_PAGE_PATH; } }

    protected override string ClickSound { get { return RenteZo<LocManager>.GetInstance().GetSoundName(BanderSKSoundId.BANDERSK_UICLICK); } }

    private void Awake()
    {
        _instance = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Only the table that owns _instance clears it, so a newer table set in its own Awake
        // survives an older one's destroy.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Clears the seat; Clear hides the add-coin label's holder, and the seat itself stays shown.
    /// </summary>
    private void ClearSeat(int chair)
    {
        tab6[chair].Clear();
        tab6[chair].gameObject.SetActive(true);
    }

    public Sprite GetGamePokerBigSprite(int card)
    {
        // Card codes outside 0 to 63 give null instead of throwing: 70 gives null, and 17 gives
        // mPokerBig[17].
        return card >= 0 && card < mPokerBig.Length ? mPokerBig[card] : null;
    }

    protected override void OpenRulePage(GameObject page)
    {
        page.GetComponent<UIGame11Rule>();
    }

    protected override void BuildTable()
    {
        SC_CMD_ROOM_ENTER_body packet = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        // Without a room-enter body the table is left exactly as it was.
        if (packet == null)
        {
            return;
        }
        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_BanderSK);
        FixRoomTexasInfo info = JsonUtility.FromJson<FixRoomTexasInfo>(packet.roomInfo.fixRoomPrivate);
        SC_SUBS_GAME_STATUS status = info.gameStatus;
        string myId = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        ShowRoom(packet, info.minGold, info.maxGold, status.gameUniqueId, status.logicSeq, status.button, status.vedioAddress);
        for (int i = 0; i < tab6.Length; i++)
        {
            ClearChair(i);
            // When the status list is shorter than tab6, the extra seats stay cleared.
            ChairStatus chair = i < status.chairStatusList.Length ? status.chairStatusList[i] : null;
            RoomMember member = FindMember(packet.memberlist, i);
            // A seat is filled only when its status is set and a member sits on that chair index.
            if (chair == null || !chair.bIsSet || member == null)
            {
                continue;
            }
            tab6[i].GetUserInfo(member, member.id == myId);
            // The button chair is marked as bandar only when the game is not in its wait state.
            tab6[i].SetBanderState(i == status.button && status.gameStatus != GS.enGameState_wait);
            tab6[i].SetWaitState(!chair.isPlaying);
            tab6[i].AddCoin(chair.bet > 0, chair.bet, chair.jetton, false);
            if (chair.cardList.Length == 3)
            {
                // Cards open for the player's own chair, or for every chair once the state is
                // result. The other hands are laid down without GameCardInfo or a point.
                DealCards(i, chair.cardList, i == myChair || status.gameStatus == GS.enGameState_result);
            }
            if (i == myChair)
            {
                isPlay = chair.isPlaying;
                // The stakes label shows the packet minus the chips at the table: allPacketJetton
                // 10000 with jetton 3000 shows 7000, grouped.
                myStakes.text = WelrovoUtils.CountByDot(chair.allPacketJetton - chair.jetton);
            }
        }
        RefreshSeats();
    }

    protected override int SeatCount { get { return tab6.Length; } }

    protected override bool IsSeatTaken(int chair)
    {
        // A seat counts as taken exactly when its player name is non-empty.
        return tab6[chair].PlayerName.Length > 0;
    }

    protected override void ShowSitButton(int chair, bool show)
    {
        tab6[chair].SetSitState(show);
    }

    protected override void SeatPlayer(int chair, RoomMember member, bool isMe, bool isPlaying)
    {
        tab6[chair].GetUserInfo(member, isMe);
        tab6[chair].SetWaitState(!isPlaying);
    }

    protected override void ClearChair(int chair)
    {
        // InitChair binds the seat to this room and chair before it is cleared and its bandar mark
        // removed.
        tab6[chair].InitChair(mRoomID, chair);
        ClearSeat(chair);
        tab6[chair].SetBanderState(false);
    }

    protected override void ResetSeats()
    {
        for (int i = 0; i < tab6.Length; i++)
        {
            ClearSeat(i);
        }
    }

    /// <summary>
    /// 三张牌发到座位上 open 时翻开并显示点数
    /// </summary>
    private void DealCards(int chair, int[] cards, bool open)
    {
        tab6[chair].EnterChair();
        // Reads exactly three cards, so callers must pass a three-card list; both callers check
        // Length == 3.
        for (int i = 0; i < 3; i++)
        {
            tab6[chair].ShowCardOnTable(cards[i]);
            if (open)
            {
                tab6[chair].GameCardInfo(i);
            }
        }
        if (open)
        {
            // The point is worked out from all three cards only after they are turned.
            tab6[chair].CalutorIndex(cards);
        }
    }

    protected override void OnGameMessage(object data)
    {
        BandarGameEvent evt = (BandarGameEvent)data;
        // Handles sub-commands 1 to 7 and 9 to 11; any other value is ignored. A case does nothing
        // when ProcessNeedRevertGame returns true for its logicSeq.
        switch (evt.cmd)
        {
            case 1:
                if (!ProcessNeedRevertGame(evt.handCard.logicSeq) && evt.handCard.cardList.Length == 3)
                {
                    // Only the hand dealt to the player's own chair opens as it arrives.
                    DealCards(evt.handCard.charId, evt.handCard.cardList, evt.handCard.charId == myChair);
                }
                break;
            case 2:
                if (!ProcessNeedRevertGame(evt.sendBet.logicSeq) && evt.sendBet.betCount > 0)
                {
                    tab6[evt.sendBet.iCharId].AddCoin(true, evt.sendBet.betCount, evt.sendBet.totalJetton);
                }
                break;
            case 3:
                if (!ProcessNeedRevertGame(evt.willSameGame.logicSeq)) HandleWill(evt.willSameGame.iCharId, 3, evt.willSameGame.willSameGame);
                break;
            case 4:
                if (!ProcessNeedRevertGame(evt.willLobby.logicSeq)) HandleWill(evt.willLobby.iCharId, 4, evt.willLobby.willLobby);
                break;
            case 5:
                if (!ProcessNeedRevertGame(evt.willStandUp.logicSeq)) HandleWill(evt.willStandUp.iCharId, 5, evt.willStandUp.willStandUp);
                break;
            case 6:
                if (!ProcessNeedRevertGame(evt.compCards.logicSeq)) HandleResult(evt.compCards);
                break;
            case 7:
                if (!ProcessNeedRevertGame(evt.gameStart.logicSeq)) HandleGameStart(evt.gameStart);
                break;
            case 9:
                if (!ProcessNeedRevertGame(evt.stopBet.logicSeq)) HandleStopBet(evt.stopBet);
                break;
            case 10:
                // waitTime is divided by 1000 for the countdown: 4500 becomes 4.5.
                if (!ProcessNeedRevertGame(evt.dealing.logicSeq)) mCountDown = evt.dealing.waitTime / 1000f;
                break;
            case 11:
                // Only the player's own add-chips event changes the seat money and the stakes
                // label.
                if (!ProcessNeedRevertGame(evt.addChips.logicSeq) && evt.addChips.iCharId == myChair)
                {
                    tab6[myChair].ShowPlayerMoney(evt.addChips.addToJetton);
                    myStakes.text = WelrovoUtils.CountByDot(evt.addChips.allPacketJetton - evt.addChips.addToJetton);
                }
                break;
        }
    }

    private void HandleGameStart(SC_SUBS_GAME_START start)
    {
        string myId = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        ShowRoundStart(start.gameUniqueId, start.waitTime, start.button);
        for (int i = 0; i < tab6.Length; i++)
        {
            // Every seat's bandar mark is set from bandarId as it stands after ShowRoundStart.
            tab6[i].SetBanderState(i == bandarId);
        }
        for (int i = 0; i < start.playerIdList.Length; i++)
        {
            ChairStatus chair = start.playerIdList[i];
            tab6[chair.charId].SetWaitState(!chair.isPlaying);
            tab6[chair.charId].AddCoin(chair.bet > 0, chair.bet, chair.jetton, false);
            // The player's chair is found by account id in the start list, so myChair follows the
            // server's seating each round.
            if (chair.playerid == myId)
            {
                myChair = chair.charId;
                isPlay = chair.isPlaying;
                // Only a playing seat that is not the bandar gets the stakes page, opened with
                // minCoin, maxCoin and that seat's jetton.
                if (isPlay && myChair != bandarId)
                {
                    tab6[myChair].ShowStakesPage(minCoin, maxCoin, chair.jetton, myChair);
                }
            }
        }
    }

    private void HandleStopBet(SC_SUBS_GAME_STOP_BET stop)
    {
        // Betting has closed, so the stakes page is hidden before the confirmed bets are shown.
        UIManager.HidePage(UIManager.SA_KONG_STAKES_PAGE_PATH);
        long allBet = 0;
        for (int i = 0; i < stop.chairBetSure.Length; i++)
        {
            betSure bet = stop.chairBetSure[i];
            tab6[bet.charId].AddCoin(bet.bet > 0, bet.bet, bet.totalJetton, false);
            // The table total adds up the confirmed bets: bets of 200 and 300 show 500.
            allBet += bet.bet;
            ShowBetTaken(bet.charId, bet.allPacketJetton);
        }
        AllStakes.text = WelrovoUtils.CountByDot(allBet);
    }

    private void HandleResult(SC_SUBS_COMP_CARDS_RES result)
    {
        for (int i = 0; i < result.AllPlayerCmpRes.Length; i++)
        {
            CmpPlayer player = result.AllPlayerCmpRes[i];
            UIGame11Player seat = tab6[player.CharId];
            // The player's own cards were already opened when dealt, so only other full hands are
            // turned and given their point here.
            if (player.holeCards.Length == 3 && player.CharId != myChair)
            {
                for (int j = 0; j < 3; j++)
                {
                    seat.GameCardInfo(j);
                }
                seat.CalutorIndex(player.holeCards);
            }
            seat.SetWinState(player.winJetton > 0);
            // The amount lost is passed as the negated win: a winJetton of -300 marks a loss of
            // 300.
            seat.GameOver(player.winJetton > 0, player.winJetton, -player.winJetton, player.totalJetton, player.totalJetton);
            ShowSelfResult(player.playerid, player.winJetton, player.allPacketJetton, player.totalJetton);
        }
        // The result stays on the table for 6 seconds before ClearResult runs.
        StartCoroutine(ClearResult(6f));
    }
}
