/*
 * Shows a room member's profile panel. InitView or InitMemberView sets the head icon, name and
 * chip labels, resizes each label and its background, then slides the root image to X 0. The close
 * button and the mask both play a sound and call CloseAni, which slides the panel away and hides
 * the page when that tween ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
public class UIPointProfilePage : MonoBehaviour
{
	[SerializeField]
	private Image mRootImage;

	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mCloseMask;

	[SerializeField]
	private Image mHeadIconImage;

	[SerializeField]
	private Text mNameText;

	[SerializeField]
	private Text mChips;

	[SerializeField]
	private Text mChipsAll;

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
	/// A null or empty icon string falls back to head icon key 0; any other value must be integer
	/// text, since int.Parse throws otherwise.
	/// </summary>
	public void InitView(ClientProto.RoomMember u)
	{
		int key = 0;
		if (u.icon == null || (u.icon != null && u.icon.Length == 0))
		{
			key = 0;
		}
		else
		{
			key = int.Parse(u.icon);
		}
		mHeadIconImage.sprite = UIManager.GetHeadIconSprite(key);
		// The total-chips row appears only for the logged-in account and shows account coin minus
		// the member's jetton, e.g. coin 5000 with jetton 1200 shows 3800 after CountByDot
		// formatting.
		if (u.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
		{
			mChipsAll.transform.parent.gameObject.SetActive(true);
			mChipsAll.text = WelrovoUtils.CountByDot(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - u.jetton);
			UpdateSize(mChipsAll);
		}
		else
		{
			mChipsAll.transform.parent.gameObject.SetActive(false);
		}
		mChips.text = WelrovoUtils.CountByDot(u.jetton);
		UpdateSize(mChips);
		mNameText.text = u.name;
		// Slides in over 0.4 s after a 0.1 s delay.
		mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
			.OnComplete(delegate
			{
			});
	}

	private static void OnMoveAniComplete()
	{
		// CloseAni ends here, releasing the helper's block mask.
		UIManager.HidePage(UGUIHelper.S_PROFILEPAGE_POINTGAME);
	}

	/// <summary>
	/// Labels wider than 66 grow to fit: a preferred width of 80 makes the label 44+80+1 = 125 and
	/// the sibling "bkg" 124 wide, while narrower text resets them to 66 and 100. The "bkg" height
	/// is copied from the sibling "Image", so both must sit under the label's parent.
	/// </summary>
	private void UpdateSize(Text text)
	{
		if (text.preferredWidth > 66f)
		{
			text.GetComponent<RectTransform>().sizeDelta = new Vector2(44f + text.preferredWidth + 1f, text.GetComponent<RectTransform>().sizeDelta.y);
			text.transform.parent.Find("bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(44f + text.preferredWidth, text.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y);
		}
		else
		{
			text.GetComponent<RectTransform>().sizeDelta = new Vector2(66f, text.GetComponent<RectTransform>().sizeDelta.y);
			text.transform.parent.Find("bkg").GetComponent<RectTransform>().sizeDelta = new Vector2(100f, text.transform.parent.Find("Image").GetComponent<RectTransform>().sizeDelta.y);
		}
	}

	/// <summary>
	/// Paired with the removal in OnDisable, so re-enabling the page does not register the handler
	/// twice.
	/// </summary>
	private void OnEnable()
	{
		mCloseMask.onClick.AddListener(OnClosePanelClick);
		mCloseButton.onClick.AddListener(OnClosePanelClick);
	}

	private void Start()
	{
	}

	public void ShowAni()
	{
		// The target X is 0, the same in-view position that InitView moves the panel to.
		float x = 0f;
		mRootImage.rectTransform.DOAnchorPosX(x, 0.3f).SetEase(Ease.OutQuad);
	}

	public void CloseAni()
	{
		// Moves the panel by its own width from the open position, and the page is hidden only
		// when this 0.3 s tween completes.
		float x = mRootImage.rectTransform.sizeDelta.x;
		TweenSettingsExtensions.OnComplete(mRootImage.rectTransform.DOAnchorPosX(x, 0.3f).SetEase(Ease.OutQuad), OnMoveAniComplete);
	}

	private void OnDisable()
	{
		mCloseMask.onClick.RemoveListener(OnClosePanelClick);
		mCloseButton.onClick.RemoveListener(OnClosePanelClick);
	}

	/// <summary>
	/// Runs the same steps as InitView.
	/// </summary>
	public void InitMemberView(ClientProto.RoomMember u)
	{
		int key = 0;
		if (u.icon == null || (u.icon != null && u.icon.Length == 0))
		{
			key = 0;
		}
		else
		{
			key = int.Parse(u.icon);
		}
		mHeadIconImage.sprite = UIManager.GetHeadIconSprite(key);
		if (u.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
		{
			mChipsAll.transform.parent.gameObject.SetActive(true);
			mChipsAll.text = WelrovoUtils.CountByDot(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - u.jetton);
			UpdateSize(mChipsAll);
		}
		else
		{
			mChipsAll.transform.parent.gameObject.SetActive(false);
		}
		mChips.text = WelrovoUtils.CountByDot(u.jetton);
		UpdateSize(mChips);
		mNameText.text = u.name;
		mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad)
			.OnComplete(delegate
			{
			});
	}

	/// <summary>
	/// Plays the close sound before starting the exit tween.
	/// </summary>
	private void OnClosePanelClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
		CloseAni();
	}
}
}
