/*
 * A member profile panel. Show fills in the icon, name and chips, and slides the panel in. Hide
 * slides it out, then asks UIManager to close the page. A GameObject name ending in "h" picks
 * horizontal sliding, otherwise vertical. OpenMyProfile builds the member to show. Both close
 * buttons route to Hide while the page is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIGame4ProfilePage : MonoBehaviour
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

	private void OnEnable()
	{
		mCloseMask.onClick.AddListener(OnCloseClick);
		mCloseButton.onClick.AddListener(OnCloseClick);
	}

	private void OnDisable()
	{
		mCloseMask.onClick.RemoveListener(OnCloseClick);
		mCloseButton.onClick.RemoveListener(OnCloseClick);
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

	private void OnCloseClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		Hide();
	}

	public void Show(ClientProto.RoomMember member)
	{
		int num = 0;
		// A null or empty icon falls back to head icon 0. Anything else is parsed as an integer
		// index.
		if (member.icon == null || (member.icon != null && member.icon.Length == 0))
		{
			num = 0;
		}
		else
		{
			num = int.Parse(member.icon);
		}
		this.mHeadIconImage.sprite = UIManager.GetHeadIconSprite(num);
		// Only for your own seat is the total shown, as account coins minus chips at the table.
		// For example, 5000 coins and 1200 chips gives 3800.
		if (member.id == RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().id)
		{
			this.mChipsAll.gameObject.SetActive(true);
			this.mChipsAll.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_PROFILE_ALLMONEY_PRE) + NumberFormatter.Format(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin - member.jetton);
		}
		else
		{
			this.mChipsAll.gameObject.SetActive(false);
		}
		this.mChips.text = NumberFormatter.Format(member.jetton);
		this.mNameText.text = member.name;
		// The check is case-insensitive, since the name is lowered before EndsWith.
		if (base.gameObject.name.ToLower().EndsWith("h"))
		{
			// Show slides the horizontal variant in to x 0; Hide slides it back out to x 418.
			this.mRootImage.rectTransform.DOAnchorPosX(0f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
		}
		else
		{
			// The vertical variant slides up to y 0. Hide sends it back down to y -888.
			this.mRootImage.rectTransform.DOAnchorPosY(0f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad);
		}
	}

	public void Hide()
	{
		if (base.gameObject.name.ToLower().EndsWith("h"))
		{
			// The page is closed only in the tween's OnComplete, so it disappears after the slide
			// finishes.
			this.mRootImage.rectTransform.DOAnchorPosX(418f, 0.4f, false).SetEase(Ease.OutQuad).OnComplete(() => UIManager.HidePage(UIManager.Game4ProfilePagePath));
		}
		else
		{
			this.mRootImage.rectTransform.DOAnchorPosY(-888f, 0.4f, false).SetEase(Ease.OutQuad).OnComplete(() => UIManager.HidePage(UIManager.Game4ProfilePagePath));
		}
	}

	/// <summary>
	/// The player's own profile: his seat's member, or his account when he only watches.
	/// </summary>
	public void OpenMyProfile()
	{
		ClientProto.AccountBaseInfo info = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		// This account-based member, with chair -1, is used when no seat entry matches.
		ClientProto.RoomMember member = new ClientProto.RoomMember { id = info.id, name = info.name, icon = info.icon, chair = -1 };
		ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (body != null && body.memberlist != null)
		{
			// There is no break, so if the id appears twice, the last matching entry wins.
			for (int i = 0; i < body.memberlist.Length; i++)
			{
				if (body.memberlist[i].id == info.id)
				{
					member = body.memberlist[i];
				}
			}
		}
		Show(member);
	}
}
