/*
 * Drives a slide-in panel for a room in game 4, offering close, return to lobby, return to room,
 * quick seat and a sit/stand toggle. Show or UpdateView sets the toggle from whether the cached
 * account id appears in the room-enter member list, then slides the root image in. Closing slides
 * it out and hides the page through UIManager once the tween completes. Button listeners are bound
 * in OnEnable and unbound in OnDisable, while global events 7 and 8 are registered in Start and
 * removed in OnDestroy. The lobby and room exits share one OK/Cancel confirmation that sends the
 * back-lobby command.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame4BackPage : MonoBehaviour
{
	/// <summary>
	/// Event 7 closes the panel as if the mask were clicked, and event 8 maps to the lobby handler.
	/// </summary>
	private void RegisterEvent()
	{
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(7, new GlobalEventCallback(this.BackRoomEventHandler));
		RenteZo<GlobalEventNotify>.GetInstance().AddListener(8, new GlobalEventCallback(this.BackLobbyEventHandler));
	}

	private void DestroyEvent()
	{
		// The lookup that does not create an instance keeps teardown from building a new notifier
		// that only exists to drop listeners.
		if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
		{
			RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(7, new GlobalEventCallback(this.BackRoomEventHandler));
			RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(8, new GlobalEventCallback(this.BackLobbyEventHandler));
		}
	}

	private void BackLobbyEventHandler(int a, object b)
	{
	}

	private void BackRoomEventHandler(int a, object b)
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		this.OnBtnClickClose();
	}

	private void Start()
	{
		this.RegisterEvent();
	}

	/// <summary>
	/// Bound to both the background mask and the close button, so either one plays the close sound
	/// and slides the panel out.
	/// </summary>
	private void OnBtnClickDialogMask()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLOSE);
		this.OnBtnClickClose();
	}

	private void OnBtnClickClose()
	{
		// Objects whose name ends in "h", checked case-insensitively, slide along X to -718; all
		// others slide along Y to -888. Each tween lasts 0.4 s after a 0.1 s delay. The page is
		// hidden only in OnComplete, so it stays visible for the whole slide.
		if (base.gameObject.name.ToLower().EndsWith("h"))
		{
			ShortcutExtensions46.DOAnchorPosX(this.mRootImage.rectTransform, -718f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
			{
				UIManager.HidePage(UIManager.GetGAME4BackPagePath);
			});
		}
		else
		{
			ShortcutExtensions46.DOAnchorPosY(this.mRootImage.rectTransform, -888f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
			{
				UIManager.HidePage(UIManager.GetGAME4BackPagePath);
			});
		}
	}

	/// <summary>
	/// Resets the current function to the default before asking for confirmation. The reset happens
	/// even if the player later cancels.
	/// </summary>
	private void OnBtnClickBackLobby()
	{
		Debug.LogError("BackLobbyEvent");
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Default);
		this.OnBtnBackLobbyHintClicked();
	}

	private void OnBtnBackLobbyHintClicked()
	{
		// The message box is hidden on either answer. Only OK shows the wait-tips page and sends
		// the back-lobby request with cmd 32 as JSON.
		GameObject gameObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
		UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
		if (component != null)
		{
			component.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), delegate(enMessageBoxCallBackEvent a)
			{
				UIManager.HidePage(UIManager.MessageBoxPagePath);
				if (a == enMessageBoxCallBackEvent.OK)
				{
					UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
					string value = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY
					{
						cmd = 32
					});
					NetManager.Send(value, false);
				}
			});
		}
	}

	/// <summary>
	/// Returns the lowest chair index from 0 to 8 that no member occupies. For example, members in
	/// chairs 0, 1 and 3 give 2. It returns 0 when there is no room-enter body and also when all
	/// nine chairs are taken, so those cases cannot be told apart from a free chair 0.
	/// </summary>
	private int GetChairID()
	{
		int result = 0;
		ClientProto.SC_CMD_ROOM_ENTER_body sC_CMD_ROOM_ENTER_body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (sC_CMD_ROOM_ENTER_body != null)
		{
			int num = sC_CMD_ROOM_ENTER_body.memberlist.Length;
			for (int i = 0; i < 9; i++)
			{
				bool flag = false;
				for (int j = 0; j < num; j++)
				{
					ClientProto.RoomMember roomMember = sC_CMD_ROOM_ENTER_body.memberlist[j];
					int chair = roomMember.chair;
					if (i == chair)
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					result = i;
					break;
				}
			}
		}
		return result;
	}

	private void OnDestroy()
	{
		// Global listeners are removed here rather than in OnDisable, so they stay active while
		// the page is hidden but not yet destroyed.
		this.DestroyEvent();
		this.mCloseMask = null;
		this.mRootImage = null;
		this.mCloseButton = null;
		this.mBackToLobbyButton = null;
		this.mStandOprButton = null;
		this.mQuickSeatButton = null;
		this.mBackToRoomButton = null;
		this.mStandOprUpImage = null;
		this.mStandOprDownImage = null;
		this.mStandOprText = null;
	}

	private void OnEnable()
	{
		// Paired one-to-one with the RemoveListener calls in OnDisable. Each new UnityAction
		// compares equal to the one added earlier because it has the same target and method, so
		// re-enabling does not stack handlers.
		this.mCloseMask.onClick.AddListener(new UnityAction(this.OnBtnClickDialogMask));
		this.mCloseButton.onClick.AddListener(new UnityAction(this.OnBtnClickDialogMask));
		this.mBackToLobbyButton.onClick.AddListener(new UnityAction(this.OnBtnClickBackLobby));
		this.mStandOprButton.onClick.AddListener(new UnityAction(this.OnBtnClickStandOpr));
		this.mQuickSeatButton.onClick.AddListener(new UnityAction(this.OnBtnClickQuickSeat));
		this.mBackToRoomButton.onClick.AddListener(new UnityAction(this.OnBtnClickBackRoom));
	}

	/// <summary>
	/// Matches the current account id against the room-enter member list. A match means the player
	/// is seated, so the up image and the "stand up" text are shown. No account info, no room body,
	/// or no match gives the "sit down" state.
	/// </summary>
	public void UpdateView()
	{
		bool flag = false;
		ClientProto.AccountBaseInfo accountBaseInfoByCache = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (accountBaseInfoByCache != null)
		{
			string id = accountBaseInfoByCache.id;
			ClientProto.SC_CMD_ROOM_ENTER_body enterSC = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (enterSC != null)
			{
				int num = enterSC.memberlist.Length;
				for (int i = 0; i < num; i++)
				{
					ClientProto.RoomMember roomMember = enterSC.memberlist[i];
					if (roomMember.id == id)
					{
						flag = true;
						break;
					}
				}
			}
		}
		if (flag)
		{
			this.mStandOprUpImage.gameObject.SetActive(true);
			this.mStandOprDownImage.gameObject.SetActive(false);
			this.mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_STAND_UP);
		}
		else
		{
			this.mStandOprUpImage.gameObject.SetActive(false);
			this.mStandOprDownImage.gameObject.SetActive(true);
			this.mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SIT_DOWN);
		}
		// Slides in along the same axis that OnBtnClickClose uses for leaving: X to -418, or Y to
		// 0. The name check decides the axis in both places.
		if (base.gameObject.name.ToLower().EndsWith("h"))
		{
			ShortcutExtensions46.DOAnchorPosX(this.mRootImage.rectTransform, (float)(-418), 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
			{
			});
		}
		else
		{
			ShortcutExtensions46.DOAnchorPosY(this.mRootImage.rectTransform, 0f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
			{
			});
		}
	}

	private void OnBtnClickQuickSeat()
	{
		// Clears the target game id to -1, then starts a quick match for game "4" using the
		// current room's roomtype. This reads GetRoomEnterBody without a null check.
		RenteZo<LobbyManager>.GetInstance().SetTargetGameId(-1);
		RenteZo<LobbyManager>.GetInstance().StartQuickMatch("4", RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.roomtype, -1, -1);
	}

	/// <summary>
	/// Performs the same sit/stand check and slide-in as UpdateView, step for step.
	/// </summary>
	public void Show()
	{
		bool flag = false;
		ClientProto.AccountBaseInfo accountBaseInfoByCache = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (accountBaseInfoByCache != null)
		{
			string id = accountBaseInfoByCache.id;
			ClientProto.SC_CMD_ROOM_ENTER_body enterSC = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (enterSC != null)
			{
				int num = enterSC.memberlist.Length;
				for (int i = 0; i < num; i++)
				{
					ClientProto.RoomMember roomMember = enterSC.memberlist[i];
					if (roomMember.id == id)
					{
						flag = true;
						break;
					}
				}
			}
		}
		if (flag)
		{
			this.mStandOprUpImage.gameObject.SetActive(true);
			this.mStandOprDownImage.gameObject.SetActive(false);
			this.mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_STAND_UP);
		}
		else
		{
			this.mStandOprUpImage.gameObject.SetActive(false);
			this.mStandOprDownImage.gameObject.SetActive(true);
			this.mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SIT_DOWN);
		}
		if (base.gameObject.name.ToLower().EndsWith("h"))
		{
			ShortcutExtensions46.DOAnchorPosX(this.mRootImage.rectTransform, (float)(-418), 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
			{
			});
		}
		else
		{
			ShortcutExtensions46.DOAnchorPosY(this.mRootImage.rectTransform, 0f, 0.4f, false).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(delegate()
			{
			});
		}
	}

	private void OnBtnClickBackRoom()
	{
		Debug.LogError("BackLobbyEventHandleBackRoomEvent");
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		// Sets the room-page function and, when a room body exists, enables the room page for its
		// roomtype. It then opens the same confirmation as the lobby button, so OK still sends the
		// back-lobby command.
		RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_RoomPage);
		ClientProto.SC_CMD_ROOM_ENTER_body enterSC = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
		if (enterSC != null)
		{
			RenteZo<GameManager>.GetInstance().EnableFunctionRoomPage(enterSC.roomInfo.roomtype);
		}
		this.OnBtnBackLobbyHintClicked();
	}

	/// <summary>
	/// Decides among three outcomes. A seated player sends stand-up cmd 30. An unseated player in a
	/// full room sees a tip. Otherwise the buy-in check decides between the add-money view and the
	/// take-coin page.
	/// </summary>
	private void OnBtnClickStandOpr()
	{
		RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
		bool flag = false;
		bool flag2 = false;
		string roomid = string.Empty;
		ClientProto.AccountBaseInfo accountBaseInfoByCache = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
		if (accountBaseInfoByCache != null)
		{
			string id = accountBaseInfoByCache.id;
			ClientProto.SC_CMD_ROOM_ENTER_body enterSC = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (enterSC != null)
			{
				roomid = enterSC.roomid;
				int num = enterSC.memberlist.Length;
				// A room counts as full when the member count equals maxmember. Because the seated
				// check is tested first, a seated player in a full room still stands up.
				if (num == RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.maxmember)
				{
					flag2 = true;
				}
				for (int i = 0; i < num; i++)
				{
					ClientProto.RoomMember roomMember = enterSC.memberlist[i];
					if (roomMember.id == id)
					{
						flag = true;
						break;
					}
				}
			}
		}
		string value = string.Empty;
		if (flag)
		{
			value = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_STANDUP
			{
				cmd = 30
			});
			UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
			NetManager.Send(value, false);
		}
		else if (flag2)
		{
			// The full-room tip is shown for 1 second, and only if both the page and its
			// UITipsPage component are found.
			GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
			if (gameObject != null)
			{
				UITipsPage component = gameObject.GetComponent<UITipsPage>();
				if (component != null)
				{
					string tips = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_FAIL_FULL);
					component.OpenTipsPage(tips, 1f);
				}
			}
		}
		else
		{
			ClientProto.SC_CMD_ROOM_ENTER_body enterSC2 = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			// The room's minimum and maximum buy-in are read from the JSON in fixRoomPrivate.
			ClientProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<ClientProto.FixRoomTexasInfo>(enterSC2.roomInfo.fixRoomPrivate);
			// For example, coin 500 against minGold 1000 opens the add-money view and returns
			// early, leaving the panel open.
			if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomTexasInfo.minGold)
			{
				string text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_SITDOWN_MONEY_NOT_ENOUGH);
				UIGame4Root.Instance.ShowAddMoneyView(text);
				return;
			}
			long coin = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
			// With enough coin, the panel slides away before the take-coin page opens. That page
			// receives the balance, minGold, maxGold, game id and room id along with fixed extra
			// arguments.
			this.OnBtnClickClose();
			GameObject gameObject2 = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
			if (gameObject2 != null)
			{
				UITakeCoinPage component2 = gameObject2.GetComponent<UITakeCoinPage>();
				if (component2 != null)
				{
					component2.HandleOpenCoinPageEvent(coin, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, enterSC2.gameid, enterSC2.roomid, 1, -1, true, 0L);
				}
			}
		}
	}

	private void OnDisable()
	{
		// Unbinds exactly the handlers bound in OnEnable, so a disabled panel ignores clicks.
		this.mCloseMask.onClick.RemoveListener(new UnityAction(this.OnBtnClickDialogMask));
		this.mCloseButton.onClick.RemoveListener(new UnityAction(this.OnBtnClickDialogMask));
		this.mBackToLobbyButton.onClick.RemoveListener(new UnityAction(this.OnBtnClickBackLobby));
		this.mStandOprButton.onClick.RemoveListener(new UnityAction(this.OnBtnClickStandOpr));
		this.mQuickSeatButton.onClick.RemoveListener(new UnityAction(this.OnBtnClickQuickSeat));
		this.mBackToRoomButton.onClick.RemoveListener(new UnityAction(this.OnBtnClickBackRoom));
	}

	/// <summary>
	/// The panel image whose RectTransform is tweened in and out.
	/// </summary>
	[SerializeField]
	private Image mRootImage;

	[SerializeField]
	private Button mCloseButton;

	[SerializeField]
	private Button mCloseMask;

	[SerializeField]
	private Button mBackToLobbyButton;

	[SerializeField]
	private Button mStandOprButton;

	[SerializeField]
	private Button mQuickSeatButton;

	[SerializeField]
	private Button mBackToRoomButton;

	/// <summary>
	/// Shown while the player is seated, paired with the stand-up text.
	/// </summary>
	[SerializeField]
	private Image mStandOprUpImage;

	/// <summary>
	/// Shown while the player is not seated, paired with the sit-down text.
	/// </summary>
	[SerializeField]
	private Image mStandOprDownImage;

	/// <summary>
	/// Label of the sit/stand toggle, filled with localized text by Show and UpdateView.
	/// </summary>
	[SerializeField]
	private Text mStandOprText;
}
