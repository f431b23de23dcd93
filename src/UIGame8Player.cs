/*
 * Shows one seat of the dice table on top of the shared Bandar seat. Most methods forward to base
 * members to seat or clear a player and to show stakes, chips and the result. This class adds the
 * dice text, a waiting tip and the bandar marker. The marker's scene position is captured in Awake
 * and handed to MoveMark on each move as this seat's spot. InitChair resets the bandar flag and
 * hides the tip and marker, and HideRound also hides the dice between rounds.
 */
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat of the Bandar dice table: the player sitting there, the bet, the two dice and the
/// result (see UIBandarSeat).
/// </summary>
public class UIGame8Player : UIBandarSeat
{
    [SerializeField]
    private Text mDiceText;
    [SerializeField]
    private GameObject mDownIcon;//Bander的位置 在座位间移动
    [SerializeField]
    private GameObject mWaitTips;

    /// <summary>
    /// The player here brought more chips than the bandar's buy-in, so may be the bandar.
    /// </summary>
    public bool isBander;

    /// <summary>
    /// World position of the marker as laid out in the scene. It is passed to MoveMark as this
    /// seat's spot whenever the marker comes here.
    /// </summary>
    private Vector3 mDownPos;

    protected override string BuyPagePath { get { return UIManager.DA_DU_ZHUANG_BUY_PAGE_PATH; } }

    protected override string ClickSound { get { return RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK); } }

    private void Awake()
    {
        // This reads the world position once, before any move, so the marker must already sit at
        // its seat in the scene when Awake runs.
        mDownPos = mDownIcon.transform.position;
    }

    /// <summary>
    /// 初始化座位 没有玩家
    /// </summary>
    public void InitChair(string roomId, int chair)
    {
        // The flag is cleared before InitSeat so that an empty chair never keeps the last
        // occupant's bandar flag.
        isBander = false;
        InitSeat(roomId, chair);
        mWaitTips.SetActive(false);
        mDownIcon.SetActive(false);
    }

    public void BanderSit(RoomMember member, bool isMe, bool bander)
    {
        // The flag is stored as given; this seat does not compare the chips with any buy-in.
        isBander = bander;
        SeatPlayer(member, isMe);
    }

    public string GetBanderName()
    {
        return mName;
    }

    public long GetJetton()
    {
        return mJetton;
    }

    public void LookerIsOrNotVisitble(bool show)
    {
        ShowSitButton(show);
    }

    /// <summary>
    /// 本局不参加的灰色遮罩
    /// </summary>
    public void PlayerVisitble(bool show)
    {
        // The mask appears only when someone is seated, so an empty chair stays unmasked even when
        // show is true.
        mGrey.SetActive(show && Seated);
    }

    public void TipsVisitble(bool show)
    {
        // Same rule as the grey mask: an empty chair never shows the waiting tip.
        mWaitTips.SetActive(show && Seated);
    }

    public void BanderWait(bool show)
    {
        mBanderIcon.SetActive(show);
    }

    public void PlayerWinVisitble(bool show)
    {
        mWin.SetActive(show);
    }

    /// <summary>
    /// Bander的位置 从原来的座位移过来
    /// </summary>
    public Tween DownIsOrNotVisitble(bool show, Transform from, bool anim)
    {
        // Returns MoveMark's tween so the caller can wait on it or kill it. The from argument can
        // be the transform another seat gives through GetDownTreasform.
        return MoveMark(mDownIcon, mDownPos, show, from);
    }

    public Transform GetDownTreasform()
    {
        // Null means the marker is hidden at this seat. activeSelf ignores the parents, so a
        // marker under a hidden parent still counts here.
        return mDownIcon.activeSelf ? mDownIcon.transform : null;
    }

    public void PlayerBetStakes(bool show, long bet, long jetton, bool isNew, bool result)
    {
        // The new-bet flag survives only outside a result: isNew true with result true passes
        // false.
        ShowStakes(show, bet, jetton, isNew && !result);
    }

    /// <summary>
    /// 加筹码后桌上的筹码
    /// </summary>
    public void PlayerBet(long jetton)
    {
        SetJetton(jetton);
    }

    /// <summary>
    /// 骰子 转动时点数为0 停下后显示点数
    /// </summary>
    public void TurnDice(bool turn, int dice1, int dice2)
    {
        // Only a seated player's dice text is visible.
        mDiceText.gameObject.SetActive(Seated);
        // A first die of 0 means the dice are still turning: 3 and 5 give "3 5", while 0 and 0
        // give "? ?".
        mDiceText.text = dice1 > 0 ? dice1 + " " + dice2 : "? ?";
    }

    public void PlayerGameResult(bool win, long winJetton, long lostJetton, long totalJetton, long bet)
    {
        ShowResult(win, winJetton, lostJetton, totalJetton);
    }

    public void ShowBetPanel(int minCoin, int maxCoin, long jetton, int seconds)
    {
        // Opens the DaDu stakes page with the table's limits and this seat's chair id.
        UIBandarSaKongStakesPage.OpenStakes(UIManager.DA_DU_ZHUANG_STAKES_PAGE_PATH, minCoin, maxCoin, jetton, mChairID);
    }

    public void ResetPlayer()
    {
        HideRound();
    }

    protected override void HideRound()
    {
        // The base clears its round marks first, then the dice text is hidden too.
        base.HideRound();
        mDiceText.gameObject.SetActive(false);
    }
}
