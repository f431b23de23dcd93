/*
 * Fills a player profile panel and slides it in, writing the same values into two parallel sets of
 * widgets: the plain fields and the ones ending in S. Update shows one of two layout roots
 * depending on screen orientation. ShowProfile and SetProfile fill both sets and slide mRootImage
 * to local x 418. The close paths play a sound and hide the page through UIManager. Button
 * listeners are added in OnEnable and removed in OnDisable, so each enable adds exactly one
 * handler per button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class Game14ProfilePage : MonoBehaviour
{
    [SerializeField]
    private Image mRootImage = null;
    [SerializeField]
    private Button mCloseButton = null;
    [SerializeField]
    private Button mCloseMask = null;
    [SerializeField]
    private Image mHeadIconImage = null;
    [SerializeField]
    private Text mNameText = null;
    [SerializeField]
    private Text mChips = null;
    [SerializeField]
    private Text mChipsAll = null;

    [SerializeField]
    private Button mCloseButtonS = null;
    [SerializeField]
    private Image mHeadIconImageS = null;
    [SerializeField]
    private Text mNameTextS = null;
    [SerializeField]
    private Text mChipsS = null;
    [SerializeField]
    private Text mChipsAllS = null;

    [SerializeField]
    private GameObject horizontalRoot;
    [SerializeField]
    private GameObject verticalRoot;

    void Start () {
    }

    /// <summary>
    /// Has the same body as SetProfile; _allCoin is displayed only when the member is the logged-in
    /// account.
    /// </summary>
    public void ShowProfile(ClientProto.RoomMember member, int _allCoin)
    {
        int iconID = 0;
        // A null or empty icon string falls back to head icon 0; any other string goes through
        // int.Parse, which throws a FormatException if it is not numeric.
        if (member.icon == null || (member.icon != null && member.icon.Length == 0))
        {
            iconID = 0;
        }
        else
        {
            iconID = int.Parse (member.icon);
        }
        mHeadIconImage.sprite = UIManager.GetHeadIconSprite(iconID);
        mHeadIconImageS.sprite = UIManager.GetHeadIconSprite(iconID);
        // Only the logged-in player's own profile shows the total-money row; the parent Text of
        // each total field gets the localized prefix label.
        if (member.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.transform.parent.gameObject.SetActive(true);
            mChipsAll.transform.parent.GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE);
            mChipsAll.text = WelrovoUtils.CountByDot(_allCoin);
            mChipsAllS.transform.parent.gameObject.SetActive(true);
            mChipsAllS.transform.parent.GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE);
            mChipsAllS.text = WelrovoUtils.CountByDot(_allCoin);
        }
        else
        {
            mChipsAll.transform.parent.gameObject.SetActive(false);
            mChipsAllS.transform.parent.gameObject.SetActive(false);
        }
        mChips.text =WelrovoUtils.CountByDot(member.jetton);//筹码
        mChipsS.text = WelrovoUtils.CountByDot(member.jetton);//筹码
        // Logs the chips brought to the table and the account coin left after them, e.g. coin 5000
        // and jetton 1200 log 3800.
        Debug.Log("当前我拿上桌子的钱为" + member.jetton + "   当前我还剩下" + (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - member.jetton));
        mNameText.text = member.name;
        mNameTextS.text = member.name;
        //先弹出界面
        Tweener tweenerDelay = mRootImage.rectTransform.DOLocalMoveX(418f, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
        {
        });
    }

    /// <summary>
    /// Hides the page at once with no slide-out, unlike _Close.
    /// </summary>
    public void Close()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
        UIManager.HidePage(UIManager.GAME14_PROFILE_PAGE_PATH);
    }

    /// <summary>
    /// Runs every frame: width greater than height shows the horizontal root, and portrait or
    /// square shows the vertical one; hiding uses a Y scale of 0, so both objects stay active.
    /// </summary>
    void Update()
    {
        if (Screen.width > Screen.height)
        {
            horizontalRoot.transform.localScale = new Vector3(1, 1, 1);
            verticalRoot.transform.localScale = new Vector3(1, 0, 1);
        }
        else
        {
            horizontalRoot.transform.localScale = new Vector3(1, 0, 1);
            verticalRoot.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    private void OnDestroy()
    {
        mCloseMask = null;
        mRootImage = null;
        mCloseButton = null;
        mHeadIconImage = null;
        mNameText = null;
        mChips = null;
        mChipsAll = null;

        mCloseButtonS = null;
        mHeadIconImageS = null;
        mNameTextS = null;
        mChipsS = null;
        mChipsAllS = null;
    }
    /// <summary>
    /// Does the same as Close and is the handler wired to mCloseButtonS.
    /// </summary>
    public void _CloseS()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
        UIManager.HidePage(UIManager.GAME14_PROFILE_PAGE_PATH);
    }

    /// <summary>
    /// Must stay paired with OnDisable; without that removal, each re-enable would stack another
    /// _Close and _CloseS call per click.
    /// </summary>
    void OnEnable()
    {
        mCloseMask.onClick.AddListener(_Close);
        mCloseButton.onClick.AddListener(_Close);
        mCloseButtonS.onClick.AddListener(_CloseS);
    }

    /// <summary>
    /// Slides the panel out to x 718 over 0.3 s, and the page is hidden only in OnComplete, after
    /// the tween ends.
    /// </summary>
    private void _Close()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
        mRootImage.rectTransform.DOLocalMoveX(718f,0.3f).SetEase(Ease.OutQuad).OnComplete(()=>{
            UIManager.HidePage(UIManager.GAME14_PROFILE_PAGE_PATH);
        });
    }
    /// <summary>
    /// Same as ShowProfile: fills both widget sets, shows the total only for the own account, then
    /// slides in.
    /// </summary>
    public void SetProfile(ClientProto.RoomMember member, int _allCoin)
    {
        int iconID = 0;
        if (member.icon == null || (member.icon != null && member.icon.Length == 0))
        {
            iconID = 0;
        }
        else
        {
            iconID = int.Parse(member.icon);
        }
        mHeadIconImage.sprite = UIManager.GetHeadIconSprite(iconID);
        mHeadIconImageS.sprite = UIManager.GetHeadIconSprite(iconID);
        if (member.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.transform.parent.gameObject.SetActive(true);
            mChipsAll.transform.parent.GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE);
            mChipsAll.text = WelrovoUtils.CountByDot(_allCoin);
            mChipsAllS.transform.parent.gameObject.SetActive(true);
            mChipsAllS.transform.parent.GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE);
            mChipsAllS.text = WelrovoUtils.CountByDot(_allCoin);
        }
        else
        {
            mChipsAll.transform.parent.gameObject.SetActive(false);
            mChipsAllS.transform.parent.gameObject.SetActive(false);
        }
        mChips.text =WelrovoUtils.CountByDot(member.jetton);//筹码
        mChipsS.text = WelrovoUtils.CountByDot(member.jetton);//筹码
        Debug.Log("当前我拿上桌子的钱为" + member.jetton + "   当前我还剩下" + (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - member.jetton));
        mNameText.text = member.name;
        mNameTextS.text = member.name;
        // Slides the root to local x 418 over 0.4 s after a 0.1 s delay; OnComplete does nothing.
        Tweener tweenerDelay = mRootImage.rectTransform.DOLocalMoveX(418f, 0.4f).SetEase(Ease.OutQuad).SetDelay(0.1f).OnComplete(() =>
        {
        });
    }

    /// <summary>
    /// Removes the same delegates OnEnable added, so the handler count stays at one per button.
    /// </summary>
    void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(_Close);
        mCloseButton.onClick.RemoveListener(_Close);
        mCloseButtonS.onClick.RemoveListener(_CloseS);
    }
}
