/*
 * Slides a player profile panel into view, fills it with one room member's head icon, name and
 * chip count, and slides it back out before hiding the profile page through UIManager. The
 * GameObject's name picks the axis each time: a name ending in "v", in any case, moves along Y,
 * and any other name moves along X. The close button and the close mask both call OnCloseSelf,
 * which plays a click sound and then runs CloseSelf. These listeners are added in OnEnable and
 * removed in OnDisable. InitWithPlayer and Init do the same setup, and for the logged-in account
 * an extra line shows the account's coins minus the chips the member holds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using PointGame;

public class InfoDetailForPointGame : MonoBehaviour
{
    [SerializeField]
    Image mRootImage;
    [SerializeField]
    Button mCloseButton;
    [SerializeField]
    Button mCloseMask;
    [SerializeField]
    Image mHeadIconImage;
    [SerializeField]
    Text mNameText;
    [SerializeField]
    Text mChips;
    /// <summary>
    /// Shown only when the profile belongs to the logged-in account, and hidden for every other
    /// member.
    /// </summary>
    [SerializeField]
    Text mChipsAll;

    void Start()
    {

    }

    public void InitWithPlayer(RoomMember player)
    {
        int idTemp = 0;
        // A null or empty icon string falls back to head icon id 0; any other string goes through
        // int.Parse, which throws if the text is not an integer.
        if (player.icon == null || (player.icon != null && player.icon.Length == 0))
        {
            idTemp = 0;
        }
        else
        {
            idTemp = int.Parse(player.icon);
        }

        mHeadIconImage.sprite = UIManager.GetHeadIconSprite(idTemp);

        // Matching ids mean the panel shows the local account, so mChipsAll gets the localized
        // prefix plus account coin minus this member's jetton; for example, coin 5000 and jetton
        // 1200 show the prefix followed by 3800 in CountByDot format.
        if (player.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.gameObject.SetActive(true);
            mChipsAll.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE) + WelrovoUtils.CountByDot((RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - player.jetton));
        }
        else
        {
            mChipsAll.gameObject.SetActive(false);
        }
        mChips.text = WelrovoUtils.CountByDot((player.jetton));
        mNameText.text = player.name;

        // The tween brings the anchored position to 0 on the chosen axis after a 0.1 s delay, over
        // 0.4 s with OutQuad, so the panel is expected to start away from its resting position.
        if (this.gameObject.name.ToLower().EndsWith("v"))
        { 
            mRootImage.rectTransform.DOAnchorPosY(0, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                }
            );
        }
        else
        { 
            mRootImage.rectTransform.DOAnchorPosX(0, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                }
            );
        }
    }

    /// <summary>
    /// Removing here undoes the AddListener calls in OnEnable, so re-enabling does not stack extra
    /// registrations from OnEnable.
    /// </summary>
    private void OnDisable()
    {
        mCloseMask.onClick.RemoveListener(OnCloseSelf);
        mCloseButton.onClick.RemoveListener(OnCloseSelf);
    }

    private void OnDestroy()
    {
        mCloseMask = null;
        mRootImage = null;
        mCloseButton = null;
        mHeadIconImage = null;
        mNameText = null;
        mChips = null;
    }

    /// <summary>
    /// The panel slides out by its own size: down by its height on the vertical layout or right by
    /// its width otherwise. For example, a sizeDelta of (600, 400) on the vertical layout ends at y
    /// = -400. The profile page is hidden only when the tween completes.
    /// </summary>
    public void CloseSelf()
    {
        float tempWidth = mRootImage.rectTransform.sizeDelta.x;
        float tempHeight = mRootImage.rectTransform.sizeDelta.y;
        if (this.gameObject.name.ToLower().EndsWith("v"))
        { 

            mRootImage.rectTransform.DOAnchorPosY(-tempHeight, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                    UIManager.HidePage(PointGame.UGUIHelper.S_PROFILEPAGE_POINTGAME);
                }
                );
        }
        else
        {

            mRootImage.rectTransform.DOAnchorPosX(tempWidth, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                    UIManager.HidePage(PointGame.UGUIHelper.S_PROFILEPAGE_POINTGAME);
                }
                );
        }
    }

    /// <summary>
    /// Same exit motion as CloseSelf, built as one tween whose completion calls OnDestroyCallBack
    /// to hide the page.
    /// </summary>
    public void HideSelf()
    {
        Vector2 size = mRootImage.rectTransform.sizeDelta;
        Tweener hideTween;
        if (gameObject.name.ToLower().EndsWith("v"))
        {
            hideTween = mRootImage.rectTransform.DOAnchorPosY(-size.y, 0.4f, false);
        }
        else
        {
            hideTween = mRootImage.rectTransform.DOAnchorPosX(size.x, 0.4f, false);
        }
        hideTween.SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(OnDestroyCallBack);
    }

    void OnCloseSelf()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        CloseSelf();
    }

    public void Init(RoomMember playerInfo)
    {
        // Same setup as InitWithPlayer: icon fallback, local-account total line, chip text, name
        // and the slide-in tween.
        int idTemp = 0;
        if (playerInfo.icon == null || (playerInfo.icon != null && playerInfo.icon.Length == 0))
        {
            idTemp = 0;
        }
        else
        {
            idTemp = int.Parse(playerInfo.icon);
        }

        mHeadIconImage.sprite = UIManager.GetHeadIconSprite(idTemp);

        if (playerInfo.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
        {
            mChipsAll.gameObject.SetActive(true);
            mChipsAll.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE) + WelrovoUtils.CountByDot((RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - playerInfo.jetton));
        }
        else
        {
            mChipsAll.gameObject.SetActive(false);
        }
        mChips.text = WelrovoUtils.CountByDot((playerInfo.jetton));
        mNameText.text = playerInfo.name;

        if (this.gameObject.name.ToLower().EndsWith("v"))
        { 
            mRootImage.rectTransform.DOAnchorPosY(0, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                }
            );
        }
        else
        { 
            mRootImage.rectTransform.DOAnchorPosX(0, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(
                delegate ()
                {
                }
            );
        }
    }

    void OnDestroyInfo()
    {
        mCloseMask = null;
        mRootImage = null;
        mCloseButton = null;
        mHeadIconImage = null;
        mNameText = null;
        mChips = null;
    }

    void OnEnable()
    {
        mCloseMask.onClick.AddListener(OnCloseSelf);
        mCloseButton.onClick.AddListener(OnCloseSelf);
    }

    static void OnDestoryMySelf()
    {
        UIManager.HidePage(UGUIHelper.S_PROFILEPAGE_POINTGAME);
    }

    /// <summary>
    /// Registers the same handlers as OnEnable, so calling it while the object is enabled adds a
    /// second registration of each.
    /// </summary>
    void OnAddLis()
    {
        mCloseMask.onClick.AddListener(OnCloseSelf);
        mCloseButton.onClick.AddListener(OnCloseSelf);
    }

    /// <summary>
    /// Static completion target for HideSelf; it hides the same page that CloseSelf hides.
    /// </summary>
    static void OnDestroyCallBack()
    {
        UIManager.HidePage(UGUIHelper.S_PROFILEPAGE_POINTGAME);
    }

    static void OnShowCallBack()
    {
    }

    static void OnHideCallBack()
    {
    }

    void OnResetInfo()
    {
    }

    void OnRemoveLis()
    {
        mCloseMask.onClick.RemoveListener(OnCloseSelf);
        mCloseButton.onClick.RemoveListener(OnCloseSelf);
    }

    void OnCloseSelfClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        CloseSelf();
    }

}
