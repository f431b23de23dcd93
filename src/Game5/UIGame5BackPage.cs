/*
 * Implements a slide-in back menu for the Game5 room with close, rules, back-to-room and
 * stand-up/sit-down controls. ShowBackPage picks the stand or sit label from whether the local
 * account appears in the room's member list, then tweens the root image into view. Closing plays a
 * sound and tweens it out, and the page is hidden only when that tween completes. The back-to-room
 * button stores a target function and game on GameManager and opens an OK/Cancel box that sends a
 * back-lobby command on OK. The stand/sit button sends a stand-up command, shows a room-full tip,
 * or opens the take-coin page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game5
{
	public class UIGame5BackPage : MonoBehaviour
	{
		/// <summary>
		/// Panel that both ShowBackPage and HideBackPage move by tweening its anchored position.
		/// </summary>
		[SerializeField]
		private Image mRootImage;

		[SerializeField]
		private Button mCloseButton;

		[SerializeField]
		private Button mCloseMask = null;

		[SerializeField]
		private Button mStandOprButton;

		[SerializeField]
		private Button mBackToRoomButton;

		[SerializeField]
		private Button mRulesButton = null;

		[SerializeField]
		private Button mRulesCloseButton = null;

		[SerializeField]
		private Button mRulesColseButton2 = null;

		/// <summary>
		/// ShowBackPage keeps exactly one of these two images active and sets the label to match.
		/// </summary>
		[SerializeField]
		private Image mStandOprUpImage = null;

		[SerializeField]
		private Image mStandOprDownImage = null;

		[SerializeField]
		private Text mStandOprText = null;

		private void Start()
		{
			// Global events 7 and 8 are registered once here and unregistered in OnDestroy. Event
			// 7 closes the page and event 8's handler has no body.
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(7, new GlobalEventCallback(HanldeAddBackPageEvent));
			RenteZo<GlobalEventNotify>.GetInstance().AddListener(8, new GlobalEventCallback(HanldeAddPlayEvent));
		}

		private void OnEnable()
		{
			// Button handlers are attached on each enable and detached in OnDisable, so
			// re-enabling the page does not add the same handlers twice.
			mCloseMask.onClick.AddListener(OnCloseEvent);
			mCloseButton.onClick.AddListener(OnCloseEvent);
			mStandOprButton.onClick.AddListener(StandUpOrSitDown);
			mBackToRoomButton.onClick.AddListener(BackLobbyEventHandleBackRoomEvent);
			mRulesButton.onClick.AddListener(RulesButtonHandle);
		}

		private void OnDisable()
		{
			mCloseMask.onClick.RemoveListener(OnCloseEvent);
			mCloseButton.onClick.RemoveListener(OnCloseEvent);
			mStandOprButton.onClick.RemoveListener(StandUpOrSitDown);
			mBackToRoomButton.onClick.RemoveListener(BackLobbyEventHandleBackRoomEvent);
		}

		private void OnDestroy()
		{
			// Unregistering runs only when GetInstanceWithoutCreate returns a notifier.
			if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
			{
				RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(7, new GlobalEventCallback(HanldeAddBackPageEvent));
				RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(8, new GlobalEventCallback(HanldeAddPlayEvent));
			}
			mCloseMask = null;
			mRootImage = null;
			mCloseButton = null;
			mStandOprButton = null;
			mBackToRoomButton = null;
			mStandOprUpImage = null;
			mStandOprDownImage = null;
			mStandOprText = null;
			mRulesButton = null;
			// Both rules close buttons are cleared together, but only the first one is checked for
			// null.
			if (mRulesCloseButton != null)
			{
				mRulesCloseButton.onClick.RemoveAllListeners();
				mRulesColseButton2.onClick.RemoveAllListeners();
			}
			mRulesCloseButton = null;
			mRulesColseButton2 = null;
		}

		private void HanldeAddPlayEvent(int _eventID, object _data)
		{
		}

		/// <summary>
		/// Triggered by global event 7 and behaves the same as pressing a close button.
		/// </summary>
		private void HanldeAddBackPageEvent(int _eventID, object _data)
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
			HideBackPage();
		}

		private void HideBackPage()
		{
			// A name ending in "h", in any letter case, uses a horizontal layout: the panel slides
			// to x = -718 when hidden and to -418 when shown. Any other name slides vertically, to
			// y = -888 when hidden and 0 when shown. Each tween lasts 0.4 s after a 0.1 s delay.
			if (gameObject.name.ToLower().EndsWith("h"))
				mRootImage.rectTransform.DOAnchorPosX(-718, 0.4f).SetDelay(0.1f).SetEase(Ease.OutBack)
					.OnComplete(delegate()
					{
						// UIManager hides the page only after the slide-out finishes, so the
						// animation stays visible.
						UIManager.HidePage(UIManager.GetGAME5BackPagePath);
					});
			else
				mRootImage.rectTransform.DOAnchorPosY(-888, 0.4f).SetDelay(0.1f).SetEase(Ease.OutBack)
					.OnComplete(delegate()
					{
						UIManager.HidePage(UIManager.GetGAME5BackPagePath);
					});
		}

		public void ShowBackPage()
		{
			// Stays false if the account info or room data is null, so the sit-down state is
			// shown.
			bool selfInGame = false;

			var selfAccountInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
			if (selfAccountInfo != null)
			{
                string selfID = selfAccountInfo.id;
                var curRoomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
                if (curRoomInfo != null)
                {
                    int memberCnt = curRoomInfo.memberlist.Length;
                    for (int i = 0; i < memberCnt; i++)
                    {
                        ClientProto.RoomMember member = curRoomInfo.memberlist[i];
                        // Seat membership is decided only by matching the account id against
                        // member ids.
                        if (member.id == selfID)
                        {
                            selfInGame = true;
                            break;
                        }
                    }
                }
			}

            if (selfInGame)
            {
            	mStandOprUpImage.gameObject.SetActive(true);
            	mStandOprDownImage.gameObject.SetActive(false);
            	mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_STAND_UP);
            }
            else
            {
            	mStandOprUpImage.gameObject.SetActive(false);
            	mStandOprDownImage.gameObject.SetActive(true);
            	mStandOprText.text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SIT_DOWN);
            }

            if (gameObject.name.ToLower().EndsWith("h"))
            	mRootImage.rectTransform.DOAnchorPosX(-418, 0.4f).SetDelay(0.1f).SetEase(Ease.OutBack).OnComplete(()=>{});
            else
            	mRootImage.rectTransform.DOAnchorPosY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutBack).OnComplete(()=>{});
		}

		private void OnCloseEvent()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
			HideBackPage();
		}

		/// <summary>
		/// Returns the lowest chair index in 0 to 8 that no member holds. For example, members on
		/// chairs 0, 1 and 3 give 2. It returns 0 when the room data is null or all nine chairs are
		/// taken.
		/// </summary>
		private int GetEmptyChar(){
			int _empty = 0;
			var curRoomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (curRoomInfo != null)
			{
				int memberCnt = curRoomInfo.memberlist.Length;
				for (int i = 0; i < 9; i++)
				{
					bool find = false;
					for (int j = 0; j < memberCnt; j++)
					{
						ClientProto.RoomMember member = curRoomInfo.memberlist[j];
						int chair = member.chair;
						if (i == chair)
						{
							find = true;
							break;
						}
					}
					if (!find)
					{
						_empty = i;
						break;
					}
				}
			}
			return _empty;
		}

		private void HandleBackLobbyEvent()
		{
			UnityEngine.Debug.LogError("BackLobbyEvent");
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			// Clears the current function and game before asking the player to confirm.
			RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Default);
			RenteZo<GameManager>.GetInstance().SetCurrentFuncGame(string.Empty);
			//打开 确认是否 返回大厅 的提示框。
			ShowCheckBackLobbyMessageBox();
		}

		private void ShowCheckBackLobbyMessageBox()
		{
			// The message box is shown first and configured afterwards through its
			// UIMessageBoxPage component. If that component is missing, no callback is set.
			GameObject handle = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
			UIMessageBoxPage script_handle = handle.GetComponent<UIMessageBoxPage>();
			if (script_handle != null)
			{
				script_handle.SetMsgBox(
					enMessageBoxType.enMessageBoxType_OKCANCEL,
					RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_NOTICE_TITLE),
					RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BACKPAGE_BACK_MAKESURE),
					BackLobby
					);
			}
		}

        private void BackLobby(enMessageBoxCallBackEvent index)
        {
            // The box is hidden for both OK and Cancel, and only OK sends a request.
            UIManager.HidePage(UIManager.MessageBoxPagePath);
            if (enMessageBoxCallBackEvent.OK == index)
            {
                var stand_up_msg = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
                // Command 32 is serialized to JSON and sent after the network tips page is opened.
                stand_up_msg.cmd = 32;
                var str = JsonUtility.ToJson(stand_up_msg);
                UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
                NetManager.Send(str, false);
            }
        }

		private void BackLobbyEventHandleBackRoomEvent()
		{
			UnityEngine.Debug.LogError("BackLobbyEventHandleBackRoomEvent");
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			// Stores the Domino page function and the current Game5 id, then opens the same
			// confirmation box as HandleBackLobbyEvent. OK therefore sends the same command 32.
			RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_DominoPage);
			RenteZo<GameManager>.GetInstance().SetCurrentFuncGame(UIGame5Root.GetInstance().mGameID);
			//打开 确认是否 返回房间 的提示框。
			ShowCheckBackLobbyMessageBox();
		}

		private void RulesButtonHandle()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			UIManager.ShowPage(UIManager.GetGAME5RulePagePath, false).GetComponent<UIGame5RulesPage>();
		}

		private void StandUpOrSitDown(){
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			bool selfInGame = false;
			bool roomIsFull = false;
		    string roomid = "";
			var selfInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
			if (selfInfo != null)
			{
                string selfID = selfInfo.id;
                var curRoomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
                if (curRoomInfo != null)
                {
                    roomid = curRoomInfo.roomid; 
                    int memberCnt = curRoomInfo.memberlist.Length;
                    // The room counts as full when the member count equals maxmember from the same
                    // room data.
                    if(memberCnt == RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.maxmember)
                    {
                        roomIsFull = true;
                    }
                    for (int i = 0; i < memberCnt; i++)
                    {
                        ClientProto.RoomMember member = curRoomInfo.memberlist[i];
                        if (member.id == selfID)
                        {
                            selfInGame = true;
                            break;
                        }
                    }
                }
			}

            string str = string.Empty;

            //自己已经坐下则站起
            if (selfInGame)
            {
				// Being seated is checked first, so a seated player can always stand up even when
				// the room is full. The stand-up request uses command 30.
				var msg = new ClientProto.CS_CMD_ROOM_STANDUP();
                msg.cmd = 30;
    			str = JsonUtility.ToJson(msg);

    			UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);

    			NetManager.Send(str, false);
            }
            //沙發满了的情况下不能坐下
            else if(roomIsFull)
            {
				// The room-full tip is opened with a 1-second argument.
				GameObject tips_page = UIManager.ShowPage(UIManager.TipsPagePath, false);
				if (tips_page != null)
				{
					UITipsPage script_page = tips_page.GetComponent<UITipsPage>();
					if (script_page != null)
					{
						string text = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_FULL);
						script_page.OpenTipsPage(text, 1f);
					}
				}
            }
            //坐下买筹码
            else
            {
				var curRoomInfoFix = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
				// fixRoomPrivate is a JSON string that holds the room's minimum and maximum gold
				// for taking a seat.
				DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(curRoomInfoFix.roomInfo.fixRoomPrivate);
				// When coin is below minGold, the method shows a tip and returns before the page
				// is hidden, so the menu stays open.
				if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomInfo.minGold)
				{
					UIGame5Root.GetInstance().OnHaveTipsPage(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
					return;
				}
                
                // The player's whole coin balance is passed to the take-coin page as the current
                // amount.
                long cur_chip_num = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
                

                //隐藏本界面
                HideBackPage();
                //打开买筹码界面
                GameObject take_coin_page = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
                if (take_coin_page != null)
                {
                	UITakeCoinPage script_page = take_coin_page.GetComponent<UITakeCoinPage>();
                	if (script_page != null)
                	{
                		// Passes the coin balance, the room's gold limits and the current game and
                		// room ids. The trailing arguments are the fixed values 1, -1, true and 0.
                		script_page.HandleOpenCoinPageEvent(cur_chip_num,
															fixRoomInfo.minGold,
															fixRoomInfo.maxGold,
															curRoomInfoFix.gameid,
															curRoomInfoFix.roomid,
															1,
															-1,
															true,
															0L);
                	}
                }
            }
		}

	}
}
