using System.Collections;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat of a Bandar domino table (ADuQ, and Bandar Q): the player sitting there (name, chips on
/// the table), the bet, the two tiles face down or open with their point, and the result; for a
/// looker the "sit here" button, which asks for the buy-in of this chair.
/// </summary>
public class UIGame10Player : MonoBehaviour
{
    [SerializeField]
    private Button mSitButton;
    [SerializeField]
    private GameObject mPlayer;
    [SerializeField]
    private Text mNameText;
    [SerializeField]
    private Text mJettonText;
    [SerializeField]
    private Text mBetText;
    [SerializeField]
    private Text mResultText;
    [SerializeField]
    private Text mCardText;//亮开的牌和点数
    [SerializeField]
    private GameObject mCardBack;//扣着的两张牌
    [SerializeField]
    private GameObject mBanderIcon;
    [SerializeField]
    private GameObject mChipIcon;//Bander的筹码 在座位间移动
    [SerializeField]
    private GameObject mWaitIcon;
    [SerializeField]
    private GameObject mGrey;//本局没有参加
    [SerializeField]
    private GameObject mWin;

    private string mRoomID = string.Empty;
    private int mChairID = -1;
    private string mName = string.Empty;
    private long mJetton;
    private int[] mCards;
    private Vector3 mChipPos;

    private void Awake()
    {
        mChipPos = mChipIcon.transform.position;
    }

    private void OnEnable()
    {
        mSitButton.onClick.AddListener(OnSitClick);
    }

    private void OnDisable()
    {
        mSitButton.onClick.RemoveListener(OnSitClick);
    }

    private void OnSitClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        string path = RenteZo<LobbyManager>.GetInstance().GetAtGameType() == "9" ? UIManager.DA_DU_ZHUANG_Q_BUY_PAGE_PATH : UIManager.DA_DU_ZHUANG_A_DU_Q_BUY_PAGE_PATH;
        UIBandarSaKongBuyPage.OpenBuyIn(path, mRoomID, mChairID + 1);
    }

    /// <summary>
    /// 初始化座位 没有玩家
    /// </summary>
    public void ShowRoomType(string roomId, int chair)
    {
        mRoomID = roomId;
        mChairID = chair;
        mName = string.Empty;
        mJetton = 0;
        mPlayer.SetActive(false);
        mGrey.SetActive(false);
        mWaitIcon.SetActive(false);
        mBanderIcon.SetActive(false);
        ResetSeat();
    }

    /// <summary>
    /// 等待下一局的样子
    /// </summary>
    public void ShowRoomType(bool waiting)
    {
        mGrey.SetActive(waiting && mName.Length > 0);
    }

    public void ShowWaitIcon(bool show)
    {
        mWaitIcon.SetActive(show && mName.Length > 0);
    }

    public void ShowSitButton(bool show)
    {
        mSitButton.gameObject.SetActive(show);
    }

    public void SitDownTable(RoomMember member, bool isMe)
    {
        mName = member.name;
        mJetton = member.jetton;
        mPlayer.SetActive(true);
        mNameText.text = member.name;
        mNameText.color = isMe ? Color.yellow : Color.white;
        mJettonText.text = WelrovoUtils.CountByDot(member.jetton);
        mSitButton.gameObject.SetActive(false);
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

    /// <summary>
    /// 下注 显示赌注和桌上的筹码
    /// </summary>
    public void ShowGerenalCoin(bool show, long bet, long jetton, bool isNew)
    {
        mJetton = jetton;
        mJettonText.text = WelrovoUtils.CountByDot(jetton);
        mBetText.gameObject.SetActive(show && bet > 0);
        mBetText.text = WelrovoUtils.CountByDot(bet);
        if (isNew && show && bet > 0)
        {
            mBetText.transform.localScale = Vector3.zero;
            mBetText.transform.DOScale(Vector3.one, 0.3f);
        }
    }

    public void ShowSelfCoin(long jetton)
    {
        mJetton = jetton;
        mJettonText.text = WelrovoUtils.CountByDot(jetton);
    }

    /// <summary>
    /// 座位上的文字在桌子转动后保持正向
    /// </summary>
    public void SetChipsMoneyRotation()
    {
        mJettonText.transform.rotation = Quaternion.identity;
        mBetText.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// 座位上的两张牌 open 为亮开 show 为扣着显示
    /// </summary>
    public void ShowGerenalyBandar(bool open, bool show, bool anim)
    {
        bool seated = mName.Length > 0;
        mCardBack.SetActive(seated && show && !open);
        mCardText.gameObject.SetActive(seated && open && mCards != null);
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
        mCardBack.SetActive(mName.Length > 0 && !mCardText.gameObject.activeSelf);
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
        mJetton = totalJetton;
        mJettonText.text = WelrovoUtils.CountByDot(totalJetton);
        mResultText.gameObject.SetActive(true);
        mResultText.text = win ? "+" + WelrovoUtils.CountByDot(winJetton) : WelrovoUtils.CountByDot(lostJetton);
        mResultText.color = win ? Color.green : Color.red;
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
        mChipIcon.SetActive(show);
        if (!show)
        {
            return null;
        }
        mChipIcon.transform.position = from != null ? from.position : mChipPos;
        return mChipIcon.transform.DOMove(mChipPos, from != null ? 0.5f : 0f);
    }

    public Transform GetChipTransform()
    {
        return mChipIcon.activeSelf ? mChipIcon.transform : null;
    }

    public void ResetSeat()
    {
        mCards = null;
        mBetText.gameObject.SetActive(false);
        mResultText.gameObject.SetActive(false);
        mCardText.gameObject.SetActive(false);
        mCardBack.SetActive(false);
        mWin.SetActive(false);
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
