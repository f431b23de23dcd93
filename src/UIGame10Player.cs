using System.Collections;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat of a Bandar domino table (ADuQ, and Bandar Q): the player sitting there, the bet, the
/// two tiles face down or open with their point, and the result (see UIBandarSeat).
/// </summary>
public class UIGame10Player : UIBandarSeat
{
    [SerializeField]
    private Text mCardText;//亮开的牌和点数
    [SerializeField]
    private GameObject mCardBack;//扣着的两张牌
    [SerializeField]
    private GameObject mChipIcon;//Bander的筹码 在座位间移动
    [SerializeField]
    private GameObject mWaitIcon;

    private int[] mCards;
    private Vector3 mChipPos;

    protected override string BuyPagePath
    {
        get { return RenteZo<LobbyManager>.GetInstance().GetAtGameType() == "9" ? UIManager.DA_DU_ZHUANG_Q_BUY_PAGE_PATH : UIManager.DA_DU_ZHUANG_A_DU_Q_BUY_PAGE_PATH; }
    }

    protected override string ClickSound { get { return CommonSound.CLICK; } }

    private void Awake()
    {
        mChipPos = mChipIcon.transform.position;
    }

    /// <summary>
    /// 初始化座位 没有玩家
    /// </summary>
    public void ShowRoomType(string roomId, int chair)
    {
        InitSeat(roomId, chair);
        mWaitIcon.SetActive(false);
        mChipIcon.SetActive(false);
    }

    /// <summary>
    /// 等待下一局的样子
    /// </summary>
    public void ShowRoomType(bool waiting)
    {
        mGrey.SetActive(waiting && Seated);
    }

    public void ShowWaitIcon(bool show)
    {
        mWaitIcon.SetActive(show && Seated);
    }

    public void SitDownTable(RoomMember member, bool isMe)
    {
        SeatPlayer(member, isMe);
    }

    public string GetPlayerName()
    {
        return mName;
    }

    public long GetTableJetton()
    {
        return mJetton;
    }

    public void ShowBander(bool show)
    {
        mBanderIcon.SetActive(show);
    }

    public void HideBander()
    {
        mBanderIcon.SetActive(false);
    }

    public void ShowGerenalCoin(bool show, long bet, long jetton, bool isNew)
    {
        ShowStakes(show, bet, jetton, isNew);
    }

    public void ShowSelfCoin(long jetton)
    {
        SetJetton(jetton);
    }

    public void SetChipsMoneyRotation()
    {
        KeepTextsUpright();
    }

    /// <summary>
    /// 座位上的两张牌 open 为亮开 show 为扣着显示
    /// </summary>
    public void ShowGerenalyBandar(bool open, bool show, bool anim)
    {
        mCardBack.SetActive(Seated && show && !open);
        mCardText.gameObject.SetActive(Seated && open && mCards != null);
        if (anim && mCardBack.activeSelf)
        {
            mCardBack.transform.localScale = Vector3.zero;
            mCardBack.transform.DOScale(Vector3.one, 0.3f);
        }
    }

    /// <summary>
    /// 发到座位上的牌 扣着
    /// </summary>
    public void OnDrawOnturnTableCrad(int[] cards)
    {
        mCards = cards;
        mCardBack.SetActive(Seated && !mCardText.gameObject.activeSelf);
    }

    /// <summary>
    /// 亮牌 null 时亮开发到的牌
    /// </summary>
    public void OnGerenalyHitCrad(int[] cards)
    {
        if (cards != null && cards.Length > 0)
        {
            mCards = cards;
        }
        if (mCards == null || mCards.Length < 2)
        {
            return;
        }
        mCardBack.SetActive(false);
        mCardText.gameObject.SetActive(true);
        mCardText.text = TileText(mCards[0]) + " " + TileText(mCards[1]) + " = " + CardPoint(mCards);
    }

    public IEnumerator PlayShowCardAnim(int[] cards)
    {
        mCardBack.transform.DOScale(new Vector3(0f, 1f, 1f), 0.15f);
        yield return new WaitForSeconds(0.15f);
        mCardBack.transform.localScale = Vector3.one;
        OnGerenalyHitCrad(cards);
    }

    /// <summary>
    /// 自己看完的牌亮在自己的座位上
    /// </summary>
    public void ShowWangFaCards(int[] cards)
    {
        OnGerenalyHitCrad(cards);
    }

    public void GerenlaAnimation(bool win, long winJetton, long lostJetton, long totalJetton, long bet)
    {
        ShowResult(win, winJetton, lostJetton, totalJetton);
        OnGerenalyHitCrad(null);
    }

    public void SliverBottomMusicWIN(bool win)
    {
        mWin.SetActive(win);
    }

    /// <summary>
    /// Bander的筹码 从原来的座位移过来
    /// </summary>
    public Tween MoveChip(bool show, Transform from, bool anim)
    {
        return MoveMark(mChipIcon, mChipPos, show, from);
    }

    public Transform GetChipTransform()
    {
        return mChipIcon.activeSelf ? mChipIcon.transform : null;
    }

    public void ResetSeat()
    {
        HideRound();
    }

    protected override void HideRound()
    {
        base.HideRound();
        mCards = null;
        mCardText.gameObject.SetActive(false);
        mCardBack.SetActive(false);
    }

    /// <summary>
    /// A tile is its two ends as a two-digit number, e.g. 25 is the 2|5 tile.
    /// </summary>
    public static string TileText(int tile)
    {
        return tile / 10 % 10 + "|" + tile % 10;
    }

    /// <summary>
    /// The point of a hand: the pips of its tiles added, last digit only (e.g. 2|5 and 3|6 make 6).
    /// </summary>
    public static int CardPoint(int[] tiles)
    {
        int sum = 0;
        for (int i = 0; i < tiles.Length; i++)
        {
            sum += tiles[i] / 10 % 10 + tiles[i] % 10;
        }
        return sum % 10;
    }
}
