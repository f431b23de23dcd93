using Game6;
using UnityEngine;

/// <summary>
/// The members of the seven-card poker table that its bar, chips page and result call: the bet
/// and fold of a round, buying chips and turning them back, the FUL setting and the save of a
/// win.
/// </summary>
public partial class UIGame6Root
{
    /// <summary>
    /// The bet types of CS_SUBS_SEND_BET: a round's bet, and the fold of the hand.
    /// </summary>
    public const int BET_TYPE_BET = 5;
    public const int BET_TYPE_FOLD = 1;

    private void Start()
    {
        RenteZo<Poker7Client>.GetInstance();
        MyStart();
    }

    /// <summary>
    /// Bets the round; false, with nothing sent, when the credit is below the room's bet.
    /// </summary>
    public bool CheckDelay()
    {
        return SendBet(BET_TYPE_BET);
    }

    /// <summary>
    /// Folds the hand once cards are dealt; false before any card.
    /// </summary>
    public bool CheckCardCanOpen(bool isFold)
    {
        if (CurCard == null || CurCard.Length == 0)
        {
            return false;
        }
        return SendBet(isFold ? BET_TYPE_FOLD : BET_TYPE_BET);
    }

    public void ShowMessageBox(string message)
    {
        ShowMessageBox(enMessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), message, result => UIManager.HidePage(UIGame6Config.S_GAME6_TISHIPAGE));
    }

    /// <summary>
    /// The chips page: buying chips with the coins held, or turning the credit back into coins.
    /// </summary>
    public void ConverCoinsOpenEvent(SITE_TYPE type)
    {
        GameObject page = UIManager.ShowPage(UIGame6Config.S_GAME6_CHIPSPAGE, false);
        if (page != null)
        {
            if (type == SITE_TYPE.CONVERT)
            {
                page.GetComponent<UIGame6ButChipsPage>().OpenBuyChipPage(RoomChange, CallInCoin, AllPacketJetton, 1);
            }
            else
            {
                page.GetComponent<UIGame6ButChipsPage>().OpenBuyChipPage(RoomChange, CallInCoin, CurPlayerTotalCoin * RoomChange, 2);
            }
        }
    }

    public void SendBuyChip(int count)
    {
        CallIn(count);
    }

    public void SendReturnCoin(int count)
    {
        CallOut(count);
    }

    public void OnClickSave()
    {
        SendSave();
    }

    public void HandleRefreshButton()
    {
        RefreshBalance();
    }

    /// <summary>
    /// The FUL button: the page that picks the card of the full house.
    /// </summary>
    public void ShowFullHouseLightBG()
    {
        ShowCash();
    }

    /// <summary>
    /// The result's cards not yet on the table are dealt.
    /// </summary>
    public void TweenCardByCount(int count, int[] cards)
    {
        ShowAndChangeCardHandle(0f, cards);
    }

    /// <summary>
    /// A win was shown: the player may save it to his credit.
    /// </summary>
    public void ResultOnly()
    {
        ShowSaveButton();
    }
}
