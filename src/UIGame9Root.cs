/*
 * Runs the domino table's view. BuildTable rebuilds every seat from the room-enter packet: the
 * seated players, bets, bandar mark and cards. OnGameMessage then applies each numbered game
 * message to the seats in tab8, dropping it when ProcessNeedRevertGame rejects its logic sequence.
 * A round goes through start (marks, and the stakes page for the local player), stop bet (the
 * totals), send cards (the peek panel and a timed auto-show) and result, which stops the
 * coroutines and clears the board after six seconds. myChair, isPlay and mCountDown are shared
 * between the handlers, so later messages of a round rely on the values set by earlier ones.
 */
using System.Collections;
using AduQProto;
using ClientProto;
using FixRoomTexasInfo = AduQProto.FixRoomTexasInfo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bandar Q (game 9): each player at the table bets against the bandar, gets two domino tiles,
/// peeks at them (the big tiles of HandCard) and may show them; the higher point (the pips added,
/// last digit) wins the bet from the other side, a tie goes to the bandar. The messages are the
/// ADuQ table's (AduQProto, sub-commands as UIGame10Root reads them).
/// </summary>
public class UIGame9Root : UIBandarTableRoot
{
    [SerializeField]
    private UIGame10Player[] tab8 = new UIGame10Player[8];
    [SerializeField]
    private GameObject HandCard;//偷看手牌
    /// <summary>
    /// The 28 domino tiles, the double blank first (see SetBrick).
    /// </summary>
    [SerializeField]
    private Sprite[] mBricks = new Sprite[28];

    /// <summary>
    /// The live table, returned by GetInstance. It is null before Awake and after OnDestroy.
    /// </summary>
    private static UIGame9Root _instance;

    public static UIGame9Root GetInstance()
    {
        return _instance;
    }

    protected override string GameId { get { return "9"; } }

    protected override string RulePagePath { get { return UIManager.DA_DU_ZHUANG_Q_RULE_PAGE_PATH; } }

    protected override string ClickSound { get { return RenteZo<LocManager>.GetInstance().GetSoundName(BanderQSoundId.BANDERQ_UICLICK); } }

    private void Awake()
    {
        _instance = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // The field is cleared only if it still points here, so destroying an older table does not
        // wipe a newer one's instance.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    protected override void OpenRulePage(GameObject page)
    {
        page.GetComponent<UIGame9Rule>();
    }

    protected override void BuildTable()
    {
        SC_CMD_ROOM_ENTER_body packet = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        // Without a room-enter packet nothing is built, and the seats keep what they show.
        if (packet == null)
        {
            return;
        }
        RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_BanderQ);
        // The room's private info arrives as a JSON string inside the packet. Its gameStatus
        // carries the per-chair state read below.
        FixRoomTexasInfo info = JsonUtility.FromJson<FixRoomTexasInfo>(packet.roomInfo.fixRoomPrivate);
        SC_SUBS_GAME_STATUS status = info.gameStatus;
        string myId = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        ShowRoom(packet, info.minGold, info.maxGold, status.gameUniqueId, status.logicSeq, status.button, status.vedioAddress);
        HandCard.SetActive(false);
        // Each seat is first reset to an empty chair of this room. It is filled only when it has a
        // status entry marked set and a matching member, so a status list shorter than tab8 leaves
        // the remaining seats empty.
        for (int i = 0; i < tab8.Length; i++)
        {
            tab8[i].ShowRoomType(mRoomID, i);
            ChairStatus chair = i < status.chairStatusList.Length ? status.chairStatusList[i] : null;
            RoomMember member = FindMember(packet.memberlist, i);
            if (chair == null || !chair.bIsSet || member == null)
            {
                continue;
            }
            tab8[i].SitDownTable(member, member.id == myId);
            tab8[i].ShowGerenalCoin(chair.bet > 0, chair.bet, chair.jetton, false);
            // The bandar mark needs a started game: with gameStatus 0 the button seat stays
            // unmarked.
            tab8[i].ShowBander(i == status.button && status.gameStatus > 0);
            tab8[i].ShowWaitIcon(!chair.isPlaying);
            // Cards are laid on the seat when present and turned up only if shown or if the round
            // is at its result.
            if (chair.cardList.Length > 0)
            {
                tab8[i].OnDrawOnturnTableCrad(chair.cardList);
                if (chair.isShowCard || status.gameStatus == (int)GameStatus.enGameState_result)
                {
                    tab8[i].OnGerenalyHitCrad(chair.cardList);
                }
            }
            if (i == myChair)
            {
                isPlay = chair.isPlaying;
                // The stakes text is the coins not brought to the table, formatted by CountByDot:
                // 50000 held with 20000 on the table shows 30000.
                myStakes.text = WelrovoUtils.CountByDot(chair.allPacketJetton - chair.jetton);
            }
        }
        RefreshSeats();
    }

    protected override int SeatCount { get { return tab8.Length; } }

    protected override bool IsSeatTaken(int chair)
    {
        // A seat counts as taken by its shown player name, not by the room data.
        return tab8[chair].GetPlayerName().Length > 0;
    }

    protected override void ShowSitButton(int chair, bool show)
    {
        tab8[chair].ShowSitButton(show);
    }

    protected override void SeatPlayer(int chair, RoomMember member, bool isMe, bool isPlaying)
    {
        tab8[chair].SitDownTable(member, isMe);
        tab8[chair].ShowWaitIcon(!isPlaying);
    }

    protected override void ClearChair(int chair)
    {
        tab8[chair].ShowRoomType(mRoomID, chair);
    }

    protected override void ResetSeats()
    {
        for (int i = 0; i < tab8.Length; i++)
        {
            tab8[i].ResetSeat();
        }
    }

    protected override void OnGameMessage(object data)
    {
        // The cast throws unless the data is a GameLogicCmdMessage. Only the body field that
        // matches cmd is read.
        GameLogicCmdMessage message = (GameLogicCmdMessage)data;
        switch (message.cmd)
        {
            case 1:
                // Each branch checks that body's logicSeq first. When ProcessNeedRevertGame
                // returns true, the message is not applied.
                if (!ProcessNeedRevertGame(message.sendHandCard.logicSeq)) HandleSendCards(message.sendHandCard);
                break;
            case 2:
                // A bet of 0 leaves the seat as it is.
                if (!ProcessNeedRevertGame(message.sendBet.logicSeq) && message.sendBet.betCount > 0)
                {
                    tab8[message.sendBet.iCharId].ShowGerenalCoin(true, message.sendBet.betCount, message.sendBet.totalJetton, true);
                }
                break;
            case 3:
                // Sub-commands 3, 4 and 5 share HandleWill, which gets the sub-command number to
                // tell the wishes apart.
                if (!ProcessNeedRevertGame(message.willSameGame.logicSeq)) HandleWill(message.willSameGame.iCharId, 3, message.willSameGame.willSameGame);
                break;
            case 4:
                if (!ProcessNeedRevertGame(message.willLobby.logicSeq)) HandleWill(message.willLobby.iCharId, 4, message.willLobby.willLobby);
                break;
            case 5:
                if (!ProcessNeedRevertGame(message.willStandUp.logicSeq)) HandleWill(message.willStandUp.iCharId, 5, message.willStandUp.willStandUp);
                break;
            case 6:
                if (!ProcessNeedRevertGame(message.compCardsRes.logicSeq)) HandleResult(message.compCardsRes);
                break;
            case 7:
                if (!ProcessNeedRevertGame(message.gameStart.logicSeq)) HandleGameStart(message.gameStart);
                break;
            case 9:
                if (!ProcessNeedRevertGame(message.stopBet.logicSeq)) HandleStopBet(message.stopBet);
                break;
            case 10:
                // The dealing wait arrives in milliseconds and mCountDown holds seconds, so 6000
                // gives 6. AutoShowCards times itself from this value.
                if (!ProcessNeedRevertGame(message.dealing.logicSeq)) mCountDown = message.dealing.waitTime / 1000f;
                break;
            case 11:
                // Only the local player's chips change here.
                if (!ProcessNeedRevertGame(message.addChips.logicSeq) && message.addChips.iCharId == myChair)
                {
                    // The seat shows addToJetton minus the bet: 3000 on the table with a 1000 bet
                    // shows 2000.
                    tab8[myChair].ShowSelfCoin(message.addChips.addToJetton - message.addChips.bet);
                    myStakes.text = WelrovoUtils.CountByDot(message.addChips.allPacketJetton - message.addChips.addToJetton);
                }
                break;
            case 13:
                // A show-card message has no logicSeq check and is applied as it comes. When it is
                // the local player's, the peek panel closes.
                StartCoroutine(tab8[message.showCard.charId].PlayShowCardAnim(message.showCard.cardList));
                if (message.showCard.charId == myChair)
                {
                    HandCard.SetActive(false);
                }
                break;
        }
    }

    private void HandleGameStart(SC_SUBS_GAME_START start)
    {
        string myId = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        // bandarId is read after ShowRoundStart, which gets the new button.
        ShowRoundStart(start.gameUniqueId, start.waitTime, start.button);
        HandCard.SetActive(false);
        for (int i = 0; i < tab8.Length; i++)
        {
            // Every seat is redrawn so that last round's bandar loses its mark.
            tab8[i].ShowBander(i == bandarId);
        }
        for (int i = 0; i < start.playerIdList.Length; i++)
        {
            ChairStatus chair = start.playerIdList[i];
            tab8[chair.charId].ShowWaitIcon(!chair.isPlaying);
            tab8[chair.charId].ShowGerenalCoin(chair.bet > 0, chair.bet, chair.jetton, false);
            if (chair.playerid == myId)
            {
                // myChair comes from matching the account id in the start message and stays set
                // for the rest of the round.
                myChair = chair.charId;
                isPlay = chair.isPlaying;
                // The bandar does not bet, and a player sitting out gets no stakes page.
                if (isPlay && myChair != bandarId)
                {
                    UIBandarSaKongStakesPage.OpenStakes(UIManager.DA_DU_ZHUANG_Q_STAKES_PAGE_PATH, minCoin, maxCoin, chair.jetton, myChair);
                }
            }
        }
    }

    private void HandleStopBet(SC_SUBS_GAME_STOP_BET stop)
    {
        // Any still open stakes page closes because bets are no longer taken.
        UIManager.HidePage(UIManager.DA_DU_ZHUANG_Q_STAKES_PAGE_PATH);
        long allBet = 0;
        for (int i = 0; i < stop.chairBetSure.Length; i++)
        {
            betSure bet = stop.chairBetSure[i];
            tab8[bet.charId].ShowGerenalCoin(bet.bet > 0, bet.bet, bet.totalJetton, false);
            // allBet sums the confirmed bets, so 1000 and 2000 make 3000 for the table total.
            allBet += bet.bet;
            ShowBetTaken(bet.charId, bet.allPacketJetton);
        }
        AllStakes.text = WelrovoUtils.CountByDot(allBet);
        for (int i = 0; i < tab8.Length; i++)
        {
            tab8[i].ShowGerenalyBandar(false, true, true);
        }
    }

    /// <summary>
    /// 发牌 自己的牌出现在偷看界面
    /// </summary>
    private void HandleSendCards(SC_SUBS_SEND_HAND_CARD cards)
    {
        tab8[cards.charId].OnDrawOnturnTableCrad(cards.cardList);
        // Only the local, playing player's hand of at least two tiles opens the peek panel. Other
        // hands are only laid on their seats.
        if (cards.charId == myChair && isPlay && cards.cardList.Length >= 2)
        {
            tab8[myChair].ShowGerenalyBandar(false, false, false);
            HandCard.SetActive(true);
            UIGame9DragCard dragCard = HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>();
            dragCard.mCardBegin();
            dragCard.UpdataCardText(cards.cardList);
            // The old click handler is removed before the new one is set, so a second deal does
            // not send the show request twice.
            dragCard.RemoveOnClick();
            dragCard.SetOnClickEvent(OnShowCardClick);
            // The auto-show runs alongside the peek. HandleResult's StopAllCoroutines ends it if
            // the result comes first.
            StartCoroutine(AutoShowCards(cards.cardList));
        }
    }

    /// <summary>
    /// 看牌时间到 自己的牌翻开亮在座位上
    /// </summary>
    private IEnumerator AutoShowCards(int[] cards)
    {
        // Waits one second less than the dealing countdown but never under half a second: 6 waits
        // 5, and 1 waits 0.5. It uses whatever mCountDown holds at this moment.
        yield return new WaitForSeconds(Mathf.Max(mCountDown - 1f, 0.5f));
        UIGame9DragCard dragCard = HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>();
        // The tiles are turned face up on the panel. After one more second the panel closes and
        // the tiles are shown on the seat.
        dragCard.CardIsBackTo(false);
        dragCard.mClickHind(cards);
        yield return new WaitForSeconds(1f);
        HandCard.SetActive(false);
        tab8[myChair].ShowWangFaCards(cards);
    }

    /// <summary>
    /// 亮牌 所有人都能看到自己的牌
    /// </summary>
    private void OnShowCardClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(ClickSound);
        // This only sends the request. The panel closes when show-card message 13 comes back for
        // this chair.
        SendRequest(13);
    }

    private void HandleResult(SC_SUBS_COMP_CARDS_RES result)
    {
        // Stops every coroutine of this component, including a pending auto-show, so none of them
        // touches the seats after the result is drawn.
        StopAllCoroutines();
        HandCard.SetActive(false);
        for (int i = 0; i < result.AllPlayerCmpRes.Length; i++)
        {
            CmpPlayer player = result.AllPlayerCmpRes[i];
            // An empty holeCards list leaves the seat's cards as they were.
            if (player.holeCards.Length > 0)
            {
                tab8[player.CharId].OnDrawOnturnTableCrad(player.holeCards);
            }
            tab8[player.CharId].GerenlaAnimation(player.winJetton > 0, player.winJetton, player.winJetton, player.totalJetton, player.bet);
            tab8[player.CharId].SliverBottomMusicWIN(player.winJetton > 0);
            ShowSelfResult(player.playerid, player.winJetton, player.allPacketJetton, player.totalJetton);
        }
        // The board is cleared six seconds after the result.
        StartCoroutine(ClearResult(6f));
    }

    /// <summary>
    /// 拼接牌 砖块为两位数 十位和个位是两头的点数
    /// </summary>
    public void SetBrick(Image image, int brick)
    {
        // A tile's ends are its tens and units digits, taken in either order, so 35 and 53 are the
        // same tile. Digits above the tens are dropped by % 10.
        int low = Mathf.Min(brick / 10 % 10, brick % 10);
        // Low 3 and high 5 give index 3*12/2 + 2 = 20. The tile 0|0 gives 0, and 6|6 gives 27, the
        // last sprite.
        int high = Mathf.Max(brick / 10 % 10, brick % 10);
        // Tiles in order 0|0, 0|1 ... 0|6, 1|1 ... 6|6: the row of the low end starts at low*(15-low)/2.
        image.sprite = mBricks[low * (15 - low) / 2 + high - low];
    }
}
