using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat of the Bandar dice table: the player sitting there (name, chips on the table), the
/// bet, the two dice and the result; for a looker the "sit here" button, which asks for the
/// buy-in of this chair.
/// </summary>
public class UIGame8Player : MonoBehaviour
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
    private Text mDiceText;
    [SerializeField]
    private GameObject mBanderIcon;//Bander标志
    [SerializeField]
    private GameObject mDownIcon;//Bander的位置 在座位间移动
    [SerializeField]
    private GameObject mGrey;//本局没有参加
    [SerializeField]
    private GameObject mWaitTips;
    [SerializeField]
    private GameObject mWin;

    /// <summary>
    /// The player here brought more chips than the bandar's buy-in, so may be the bandar.
    /// </summary>
    public bool isBander;

    private string mRoomID = string.Empty;
    private int mChairID = -1;
    private string mName = string.Empty;
    private long mJetton;
    private Vector3 mDownPos;

    private void Awake()
    {
        mDownPos = mDownIcon.transform.position;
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
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BanderDaDuSoundId.BANDERDADU_UICLICK));
        UIBandarSaKongBuyPage.OpenBuyIn(UIManager.DA_DU_ZHUANG_BUY_PAGE_PATH, mRoomID, mChairID + 1);
    }

    /// <summary>
    /// 初始化座位 没有玩家
    /// </summary>
    public void InitChair(string roomId, int chair)
    {
        mRoomID = roomId;
        mChairID = chair;
        mName = string.Empty;
        mJetton = 0;
        isBander = false;
        mPlayer.SetActive(false);
        mGrey.SetActive(false);
        mWaitTips.SetActive(false);
        mBanderIcon.SetActive(false);
        ResetPlayer();
    }

    public void BanderSit(RoomMember member, bool isMe, bool bander)
    {
        mName = member.name;
        mJetton = member.jetton;
        isBander = bander;
        mPlayer.SetActive(true);
        mNameText.text = member.name;
        mNameText.color = isMe ? Color.yellow : Color.white;
        mJettonText.text = WelrovoUtils.CountByDot(member.jetton);
        mSitButton.gameObject.SetActive(false);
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
        mSitButton.gameObject.SetActive(show);
    }

    /// <summary>
    /// 本局不参加的灰色遮罩
    /// </summary>
    public void PlayerVisitble(bool show)
    {
        mGrey.SetActive(show && mName.Length > 0);
    }

    public void TipsVisitble(bool show)
    {
        mWaitTips.SetActive(show && mName.Length > 0);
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
        mDownIcon.SetActive(show);
        if (!show)
        {
            return null;
        }
        mDownIcon.transform.position = from != null ? from.position : mDownPos;
        return mDownIcon.transform.DOMove(mDownPos, from != null ? 0.5f : 0f);
    }

    public Transform GetDownTreasform()
    {
        return mDownIcon.activeSelf ? mDownIcon.transform : null;
    }

    /// <summary>
    /// 下注 显示赌注和桌上的筹码
    /// </summary>
    public void PlayerBetStakes(bool show, long bet, long jetton, bool isNew, bool result)
    {
        mJetton = jetton;
        mJettonText.text = WelrovoUtils.CountByDot(jetton);
        mBetText.gameObject.SetActive(show && bet > 0);
        mBetText.text = WelrovoUtils.CountByDot(bet);
        if (isNew && show && bet > 0)
        {
            mBetText.transform.localScale = Vector3.zero;
            mBetText.transform.DOScale(Vector3.one, result ? 0f : 0.3f);
        }
    }

    /// <summary>
    /// 加筹码后桌上的筹码
    /// </summary>
    public void PlayerBet(long jetton)
    {
        mJetton = jetton;
        mJettonText.text = WelrovoUtils.CountByDot(jetton);
    }

    /// <summary>
    /// 骰子 转动中或者停下的点数
    /// </summary>
    public void TurnDice(bool turning, int dice1, int dice2)
    {
        mDiceText.gameObject.SetActive(mName.Length > 0);
        mDiceText.text = turning ? "? ?" : dice1 + " " + dice2;
    }

    public void PlayerGameResult(bool win, long winJetton, long lostJetton, long totalJetton, long bet)
    {
        mJetton = totalJetton;
        mJettonText.text = WelrovoUtils.CountByDot(totalJetton);
        mResultText.gameObject.SetActive(true);
        mResultText.text = win ? "+" + WelrovoUtils.CountByDot(winJetton) : WelrovoUtils.CountByDot(lostJetton);
        mResultText.color = win ? Color.green : Color.red;
    }

    public void ShowBetPanel(int minCoin, int maxCoin, long jetton, int seconds)
    {
        UIBandarSaKongStakesPage.OpenStakes(UIManager.DA_DU_ZHUANG_STAKES_PAGE_PATH, minCoin, maxCoin, jetton, mChairID);
    }

    public void ResetPlayer()
    {
        mBetText.gameObject.SetActive(false);
        mResultText.gameObject.SetActive(false);
        mDiceText.gameObject.SetActive(false);
        mWin.SetActive(false);
    }
}
