/*
 * Runs the options side panel of a four-chair card game room. Show sets the sit/stand button for
 * the local player and slides the panel in. The close actions, the hide-panel global event and the
 * rules action remove the page again. Every click handler is wired for both the plain and the
 * S-suffixed control sets, and Update picks which layout root is visible from the screen shape.
 * Room state comes from LobbyManager's room-enter body and LoginManager's account info. Listeners
 * are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using ClientProto;
using Big2Proto;

public class UIGame14Options : MonoBehaviour
{
	/// <summary>
	/// Each slide tween moves this image's RectTransform on local X. It sits at -418 when shown and
	/// moves to -718 when closing.
	/// </summary>
	[SerializeField]
	private Image mRootImage;

	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mCloseMask;

	[SerializeField]
	private Button RuleBtn;

	[SerializeField]
	private Button mStandOprButton;

	[SerializeField]
	private Button mBackToRoomButton;

	[SerializeField]
	private Image mStandOprUpImage;

	[SerializeField]
	private Image mStandOprDownImage;

	[SerializeField]
	private Text mStandOprText;

	/// <summary>
	/// Update collapses one of these two roots to zero height instead of deactivating it, so the
	/// objects under both roots stay active.
	/// </summary>
	[SerializeField]
	private GameObject horizontalRoot;

	[SerializeField]
	private GameObject verticalRoot;

	/// <summary>
	/// These S-suffixed controls mirror the plain ones above. They share the same handlers, except
	/// the close button, which hides at once without a tween.
	/// </summary>
	[SerializeField]
	private Button mCloseButtonS;

	[SerializeField]
	private Button RuleBtnS;

	[SerializeField]
	private Button mStandOprButtonS;

	[SerializeField]
	private Button mBackToRoomButtonS;

	[SerializeField]
	private Image mStandOprUpImageS;

	[SerializeField]
	private Image mStandOprDownImageS;

	[SerializeField]
	private Text mStandOprTextS;

	private void Start()
	{
	}

	private void Update()
	{
		// A width equal to the height counts as portrait, so the vertical root is shown in that
		// case.
		if (Screen.width > Screen.height)
		{
			this.horizontalRoot.transform.localScale = new Vector3(1f, 1f, 1f);
			this.verticalRoot.transform.localScale = new Vector3(1f, 0f, 1f);
		}
		else
		{
			this.horizontalRoot.transform.localScale = new Vector3(1f, 0f, 1f);
			this.verticalRoot.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	private void OnEnable()
	{
		this.mCloseMask.onClick.AddListener(new UnityAction(this.OnCloseClick));
		this.mCloseButton.onClick.AddListener(new UnityAction(this.OnCloseClick));
		this.RuleBtn.onClick.AddListener(new UnityAction(this.OnRuleClick));
		this.mStandOprButton.onClick.AddListener(new UnityAction(this.OnStandOprClick));
		this.mBackToRoomButton.onClick.AddListener(new UnityAction(this.OnBackToRoomClick));
		this.mCloseButtonS.onClick.AddListener(new UnityAction(this.OnCloseImmediateClick));
		this.RuleBtnS.onClick.AddListener(new UnityAction(this.OnRuleClick));
		this.mStandOprButtonS.onClick.AddListener(new UnityAction(this.OnStandOprClick));
		this.mBackToRoomButtonS.onClick.AddListener(new UnityAction(this.OnBackToRoomClick));
		// Global events 7 and 8 are routed through the GlobalEventNotify singleton. Event 7 slides
		// the panel out.
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(7, new GlobalEventCallback(this.OnHidePanelEvent));
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(8, new GlobalEventCallback(this.OnIgnoredEvent));
	}

	private void OnDisable()
	{
		// Each call builds a new delegate, but delegates that share a target and method compare
		// equal, so these calls remove the listeners added in OnEnable.
		this.mCloseMask.onClick.RemoveListener(new UnityAction(this.OnCloseClick));
		this.mCloseButton.onClick.RemoveListener(new UnityAction(this.OnCloseClick));
		this.RuleBtn.onClick.RemoveListener(new UnityAction(this.OnRuleClick));
		this.mStandOprButton.onClick.RemoveListener(new UnityAction(this.OnStandOprClick));
		this.mBackToRoomButton.onClick.RemoveListener(new UnityAction(this.OnBackToRoomClick));
		this.mCloseButtonS.onClick.RemoveListener(new UnityAction(this.OnCloseImmediateClick));
		this.RuleBtnS.onClick.RemoveListener(new UnityAction(this.OnRuleClick));
		this.mStandOprButtonS.onClick.RemoveListener(new UnityAction(this.OnStandOprClick));
		this.mBackToRoomButtonS.onClick.RemoveListener(new UnityAction(this.OnBackToRoomClick));
		RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(7, new GlobalEventCallback(this.OnHidePanelEvent));
		RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(8, new GlobalEventCallback(this.OnIgnoredEvent));
	}

	private void OnDestroy()
	{
		// GetInstanceWithoutCreate is used here so that teardown does not create the notifier just
		// to unregister from it.
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
		{
			RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(7, new GlobalEventCallback(this.OnHidePanelEvent));
			RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(8, new GlobalEventCallback(this.OnIgnoredEvent));
		}
		this.mCloseMask = null;
		this.mRootImage = null;
		this.mCloseButton = null;
		this.RuleBtn = null;
		this.mStandOprButton = null;
		this.mBackToRoomButton = null;
		this.mStandOprUpImage = null;
		this.mStandOprDownImage = null;
		this.mStandOprText = null;
		this.mStandOprUpImageS = null;
		this.mStandOprDownImageS = null;
		this.mStandOprTextS = null;
	}

	private void OnHidePanelEvent(int eventId, object data)
	{
		// The hide event uses a 0.25 s slide, shorter than the 0.3 s slide used by the close
		// button. Both end at -718 and then hide the page.
		TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOLocalMoveX(this.mRootImage.rectTransform, -718f, 0.25f, false), Ease.OutQuad).OnComplete(new TweenCallback(UIGame14Options.OnHidePanelComplete));
	}

	private void OnIgnoredEvent(int eventId, object data)
	{
	}

	private static void OnHidePanelComplete()
	{
		UIManager.HidePage(UIManager.GAME14_SETTING_PAGE_PATH);
	}

	private void OnCloseClick()
	{
		// The close sound name comes from LocManager, while the rules, sit/stand and back actions
		// play the shared click sound.
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
		TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOLocalMoveX(this.mRootImage.rectTransform, -718f, 0.3f, false), Ease.OutQuad).OnComplete(new TweenCallback(UIGame14Options.OnCloseComplete));
	}

	private static void OnCloseComplete()
	{
		UIManager.HidePage(UIManager.GAME14_SETTING_PAGE_PATH);
	}

	private void OnCloseImmediateClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(BigTwoSoundId.BigTwo_Close));
		UIManager.HidePage(UIManager.GAME14_SETTING_PAGE_PATH);
	}

	private void OnRuleClick()
	{
		// The settings page is hidden before the rules page opens, so the two panels are never
		// shown at once.
		UIManager.HidePage(UIManager.GAME14_SETTING_PAGE_PATH);
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		UIManager.ShowPage(UIManager.GAME14_RULE_PAGE_PATH, false);
	}

	private void OnBackToRoomClick()
	{
		Debug.LogError("BackLobbyEventHandleBackRoomEvent");
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		// The room type is stored in GameManager before the confirm box opens, whatever the player
		// answers. If there is no room-enter body, nothing is stored.
		SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (roomEnterBody != null)
		{
			RenteZo<GameManager>.GetInstance().SetBackRoomType(roomEnterBody.roomInfo.roomtype);
		}
		this.ShowBackConfirm();
	}

	private void ShowBackConfirm()
	{
		// The callback is attached only if the shown page has a UIMessageBoxPage component.
		// Without one, no confirm dialog is set up and nothing is sent.
		GameObject messageBoxObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
		UIMessageBoxPage messageBox = messageBoxObject.GetComponent<UIMessageBoxPage>();
		if (messageBox != null)
		{
			messageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), new enMessageBoxCallBack(this.OnBackConfirmResult));
		}
	}

	private void OnBackConfirmResult(enMessageBoxCallBackEvent button)
	{
		// The message box is closed for any button. Only OK goes on to send a request.
		UIManager.HidePage(UIManager.MessageBoxPagePath);
		if (button == enMessageBoxCallBackEvent.OK)
		{
			UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
			// This builds a PASS bet with no cards and a single-card type, serialized with
			// JsonUtility. It is sent as sub-command 7 of game "14".
			string value = JsonUtility.ToJson(new CS_SUBS_SEND_BET
			{
				cardList = null,
				betType = enTPBetState.enTPBetState_PASS,
				playCardType = enCTType.CT_SINGLE
			});
			UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "14", 7, value);
		}
	}

	private void OnStandOprClick()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		// Three outcomes are checked in priority order: seated, then full, then buy-in. For
		// example, if maxmember is 4 and there are 4 members but the player is not one of them,
		// the result is the full-room tip. If the player is among those 4, a stand-up request is
		// sent instead.
		bool isSeated = false;
		bool isFull = false;
		string sRoomID = string.Empty;
		AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (accountBaseInfo != null)
		{
			string id = accountBaseInfo.id;
			SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (roomEnterBody != null)
			{
				sRoomID = roomEnterBody.roomid;
				int memberCount = roomEnterBody.memberlist.Length;
				// Full means the member count exactly equals maxmember, read again from the same
				// room-enter body.
				if (memberCount == RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.maxmember)
				{
					isFull = true;
				}
				for (int i = 0; i < memberCount; i++)
				{
					if (roomEnterBody.memberlist[i].id == id)
					{
						isSeated = true;
						break;
					}
				}
			}
		}
		// The options page is hidden before any of the three branches runs, so the tip or buy-in
		// page opens without it.
		UIManager.HidePage(UIManager.GAME14_SETTING_PAGE_PATH);
		string value = string.Empty;
		if (isSeated)
		{
			// For a seated player, a WAIT bet with an invalid card type and no cards is sent as
			// sub-command 8.
			value = JsonUtility.ToJson(new CS_SUBS_SEND_BET
			{
				betType = enTPBetState.enTPBetState_WAIT,
				playCardType = enCTType.CT_INVALID,
				cardList = null
			});
			UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
			UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "14", 8, value);
		}
		else if (isFull)
		{
			GameObject tipsObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (tipsObject != null)
			{
				UITipsPage tipsPage = tipsObject.GetComponent<UITipsPage>();
				if (tipsPage != null)
				{
					string text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_FAIL_FULL);
					tipsPage.OpenTipsPage(text, 1f);
				}
			}
		}
		else
		{
			SC_CMD_ROOM_ENTER_body roomEnter = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			FixRoomInfo roomInfo = roomEnter.roomInfo;
			// The buy-in amount is based on smallStake, which is parsed from the room's
			// fixRoomPrivate JSON string. The player's coin balance is passed along with it.
			FixRoomBig2Info info = JsonUtility.FromJson<FixRoomBig2Info>(roomInfo.fixRoomPrivate);
			long coin = RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.coin;
			Debug.Log("当前我的钱为++++++++++++++" + coin);
			GameObject buyInObject = UIManager.ShowPage(UIManager.GAME14_BUY_PAGE_PATH, false);
			if (buyInObject != null)
			{
				UIGame14BuyIn buyIn = buyInObject.GetComponent<UIGame14BuyIn>();
				if (buyIn != null)
				{
					// sRoomID here keeps the empty string unless account info and the room-enter
					// body were both present above.
					buyIn.Init(coin, info.smallStake, sRoomID, this.FindFreeChair(), false);
				}
			}
		}
	}

	/// <summary>
	/// Scans chairs 0 to 3 and returns the first one that no member sits in. For example, with
	/// members on chairs 0 and 2, it checks chair 0 (taken) and then chair 1 (free), and returns 1.
	/// It returns 0 when the room-enter body is null or all four chairs are taken.
	/// </summary>
	private int FindFreeChair()
	{
		int result = 0;
		SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (roomEnterBody != null)
		{
			int memberCount = roomEnterBody.memberlist.Length;
			// The chair count is fixed at 4 here, not taken from the room's maxmember.
			for (int i = 0; i < 4; i++)
			{
				bool isTaken = false;
				for (int j = 0; j < memberCount; j++)
				{
					RoomMember roomMember = roomEnterBody.memberlist[j];
					int chair = roomMember.chair;
					if (i == chair)
					{
						isTaken = true;
						break;
					}
				}
				if (!isTaken)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	public void Show()
	{
		// Seated status is found by matching the account id against the member list, the same test
		// OnStandOprClick uses. So the label shown here matches the action a click will take.
		bool isSeated = false;
		AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (accountBaseInfo != null)
		{
			string id = accountBaseInfo.id;
			SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (roomEnterBody != null)
			{
				int memberCount = roomEnterBody.memberlist.Length;
				for (int i = 0; i < memberCount; i++)
				{
					RoomMember roomMember = roomEnterBody.memberlist[i];
					if (roomMember.id == id)
					{
						isSeated = true;
						break;
					}
				}
			}
		}
		if (isSeated)
		{
			// Both control sets are updated together, so either layout shows the same state when
			// orientation changes.
			this.mStandOprUpImage.gameObject.SetActive(true);
			this.mStandOprDownImage.gameObject.SetActive(false);
			this.mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_STAND_UP);
			this.mStandOprUpImageS.gameObject.SetActive(true);
			this.mStandOprDownImageS.gameObject.SetActive(false);
			this.mStandOprTextS.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_STAND_UP);
		}
		else
		{
			this.mStandOprUpImage.gameObject.SetActive(false);
			this.mStandOprDownImage.gameObject.SetActive(true);
			this.mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SIT_DOWN);
			this.mStandOprUpImageS.gameObject.SetActive(false);
			this.mStandOprDownImageS.gameObject.SetActive(true);
			this.mStandOprTextS.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SIT_DOWN);
		}
		// The panel waits 0.1 s, then eases with OutQuad to -418 over 0.4 s. The close slides run
		// from there to -718, a 300-unit move.
		TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetDelay<Tweener>(ShortcutExtensions.DOLocalMoveX(this.mRootImage.rectTransform, -418f, 0.4f, false), 0.1f), Ease.OutQuad).OnComplete(new TweenCallback(UIGame14Options.OnShowComplete));
	}

	private static void OnShowComplete()
	{
	}
}
