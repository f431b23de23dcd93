using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the seats of the Bandar dice and domino tables share: the player sitting there (name, chips
/// on the table), the bet, the result and the marks around it; for a looker the "sit here" button,
/// which asks for the buy-in of this chair.
/// </summary>
public abstract class UIBandarSeat : MonoBehaviour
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
    protected GameObject mBanderIcon;//Bander标志
    [SerializeField]
    protected GameObject mGrey;//本局没有参加
    [SerializeField]
    protected GameObject mWin;

    protected string mRoomID = string.Empty;
    protected int mChairID = -1;
    protected string mName = string.Empty;
    protected long mJetton;

    /// <summary>
    /// The buy-in page of this table.
    /// </summary>
    protected abstract string BuyPagePath { get; }

    protected abstract string ClickSound { get; }

    protected bool Seated
    {
        get { return mName.Length > 0; }
    }

    private void OnEnable()
    {
        mSitButton.onClick.AddListener(OnSitClick);
    }

    private void OnDisable()
    {
        mSitButton.onClick.RemoveListener(OnSitClick);
    }

    /// <summary>
    /// 坐下 打开买入页面
    /// </summary>
    private void OnSitClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(ClickSound);
        UIBandarSaKongBuyPage.OpenBuyIn(BuyPagePath, mRoomID, mChairID + 1);
    }

    /// <summary>
    /// 初始化座位 没有玩家
    /// </summary>
    protected void InitSeat(string roomId, int chair)
    {
        mRoomID = roomId;
        mChairID = chair;
        mName = string.Empty;
        mJetton = 0;
        mPlayer.SetActive(false);
        mGrey.SetActive(false);
        mBanderIcon.SetActive(false);
        HideRound();
    }

    protected void SeatPlayer(RoomMember member, bool isMe)
    {
        mName = member.name;
        mPlayer.SetActive(true);
        mNameText.text = member.name;
        mNameText.color = isMe ? Color.yellow : Color.white;
        SetJetton(member.jetton);
        mSitButton.gameObject.SetActive(false);
    }

    public void ShowSitButton(bool show)
    {
        mSitButton.gameObject.SetActive(show);
    }

    protected void SetJetton(long jetton)
    {
        mJetton = jetton;
        mJettonText.text = WelrovoUtils.CountByDot(jetton);
    }

    /// <summary>
    /// 下注 显示赌注和桌上的筹码
    /// </summary>
    protected void ShowStakes(bool show, long bet, long jetton, bool isNew)
    {
        SetJetton(jetton);
        mBetText.gameObject.SetActive(show && bet > 0);
        mBetText.text = WelrovoUtils.CountByDot(bet);
        if (isNew && show && bet > 0)
        {
            mBetText.transform.localScale = Vector3.zero;
            mBetText.transform.DOScale(Vector3.one, 0.3f);
        }
    }

    protected void ShowResult(bool win, long winJetton, long lostJetton, long totalJetton)
    {
        SetJetton(totalJetton);
        mResultText.gameObject.SetActive(true);
        mResultText.text = win ? "+" + WelrovoUtils.CountByDot(winJetton) : WelrovoUtils.CountByDot(lostJetton);
        mResultText.color = win ? Color.green : Color.red;
    }

    /// <summary>
    /// 座位上的文字在桌子转动后保持正向
    /// </summary>
    protected void KeepTextsUpright()
    {
        mJettonText.transform.rotation = Quaternion.identity;
        mBetText.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// The bandar's mark comes to this seat from the seat it was at (or stands here at once).
    /// </summary>
    protected static Tween MoveMark(GameObject mark, Vector3 home, bool show, Transform from)
    {
        mark.SetActive(show);
        if (!show)
        {
            return null;
        }
        mark.transform.position = from != null ? from.position : home;
        return mark.transform.DOMove(home, from != null ? 0.5f : 0f);
    }

    /// <summary>
    /// Hides the bet, the result and the win of the last round.
    /// </summary>
    protected virtual void HideRound()
    {
        mBetText.gameObject.SetActive(false);
        mResultText.gameObject.SetActive(false);
        mWin.SetActive(false);
    }
}
