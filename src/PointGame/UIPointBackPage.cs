/*
 * A slide-in back panel for the point game room. It slides its root image in from off-screen and
 * back out again, and offers close, sit/stand, back-to-room and rules buttons. The refresh methods
 * look for the logged-in account's id in the room member list to choose the stand-up or sit-down
 * look, then tween the root to anchor zero. Closing, from a button or from event id 7, plays a
 * sound and slides the root off by its own width or height before UIManager hides the page. The
 * sit/stand button sends a stand-up request, shows a room-full tip, or checks coins before opening
 * the take-coin page. Back-to-room asks for confirmation before sending a back-to-lobby request.
 */
using UnityEngine;
using DG.Tweening;
using ClientProto;
using DominoProto;
using UnityEngine.UI;
using System;

namespace PointGame
{
    public class UIPointBackPage : MonoBehaviour
    {
        #region private variables
        /// <summary>
        /// Panel whose RectTransform is tweened in and out; its sizeDelta gives the distance it
        /// slides when hidden.
        /// </summary>
        [SerializeField]
        private Image mRootImage;
        [SerializeField]
        private Button mCloseButton;
        [SerializeField]
        private Button mCloseMask;
        [SerializeField]
        private Button mStandOprButton;
        [SerializeField]
        private Button mBackToRoomButton;
        [SerializeField]
        private Button mRulesButton;
        [SerializeField]
        private Button mRulesCloseButton;
        /// <summary>
        /// Besides being a close button for the rules page, its parent's child named "Root" is the
        /// image slid away when the rules close.
        /// </summary>
        [SerializeField]
        private Button mRulesColseButton2;
        /// <summary>
        /// Exactly one of this image and the down image is active after a refresh: up when the
        /// player is seated, down when not.
        /// </summary>
        [SerializeField]
        private Image mStandOprUpImage;
        [SerializeField]
        private Image mStandOprDownImage;
        [SerializeField]
        private Text mStandOprText;
        #endregion

        #region private methods
        /// <summary>
        /// Handler for event id 7, registered in Start; it follows the same sound-then-slide-out
        /// path as the close button.
        /// </summary>
        private void BackLobbyEvent (int eventId, object param)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            ReceiveSelectPlayerInfo();
        }

        private void BackLobbyEventHandleBackRoomEvent (int eventId, object param)
        {
        }
        /// <summary>
        /// The tween target is looked up through mRulesColseButton2's parent before that field is
        /// cleared below, so clearing the fields does not stop the running tween. The rules page is
        /// hidden only once the 0.3 s slide to local x -777 completes.
        /// </summary>
        private void OnCloseRulesClick ()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            mRulesColseButton2.transform.parent.transform.Find("Root").GetComponent<Image>().rectTransform.DOLocalMoveX(-777f, 0.3f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                UIManager.HidePage(UGUIHelper.S_RULESPAGE_POINTGAME);
            });
            // Listeners are removed and both rule button fields nulled straight away, not after
            // the tween; OnDestroy checks for null before touching them again.
            mRulesCloseButton.onClick.RemoveAllListeners();
            mRulesCloseButton = null;
            mRulesColseButton2.onClick.RemoveAllListeners();
            mRulesColseButton2 = null;
        }
        private void OnRulesClick ()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // Opens the rules page through UIManager with false as the second argument.
            UIManager.ShowPage(UGUIHelper.S_RULESPAGE_POINTGAME, false);
        }
        
        /// <summary>
        /// Returns the lowest chair index from 0 to 8 that no member occupies. For example, members
        /// on chairs 0, 1 and 3 give 2. It returns 0 when there is no room data or when all nine
        /// chairs are taken.
        /// </summary>
        private int GetAbleChairIndex()
        {
            int ableChairIndex = 0;
            var lobbyData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (lobbyData != null)
            {
                var memberList = lobbyData.memberlist;
                int memberCount = memberList.Length;
                // The outer loop's bound of 9 fixes the range of chairs searched, whatever the
                // room's own member limit is.
                for (int i = 0; i < 9; i++)
                {
                    bool isIExist = false;
                    for (int j = 0; j < memberCount; j++)
                    {
                        RoomMember roomMember = memberList[j];
                        int chair = roomMember.chair;
                        if (i == chair)
                        {
                            isIExist = true;
                            break;
                        }
                    }
                    if (!isIExist)
                    {
                        ableChairIndex = i;
                        break;
                    }
                }
            }
            return ableChairIndex;
        }

        /// <summary>
        /// Slides the panel off-screen and then hides the back page. With a width of 600 the root
        /// moves to anchor x -600 after a 0.1 s delay over 0.4 s with OutQuad easing, and HidePage
        /// runs only in OnComplete.
        /// </summary>
        private void ReceiveSelectPlayerInfo()
        {
            float width = mRootImage.rectTransform.sizeDelta.x;
            float height = mRootImage.rectTransform.sizeDelta.y;
            // The axis is chosen by the GameObject name, compared in lower case: a name ending in
            // "v" or "V" slides vertically to -height, any other name slides horizontally to
            // -width.
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                mRootImage.rectTransform.DOAnchorPosY(-height, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    UIManager.HidePage(UGUIHelper.S_BACKPAGE_POINTGAME);
                });
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(-width, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    UIManager.HidePage(UGUIHelper.S_BACKPAGE_POINTGAME);
                });
            }
        }
        #endregion

        #region life circle
        // Use this for initialization
        private void Start ()
        {
            // Both listeners are registered with method delegates so that OnDestroy can remove the
            // same ones by id.
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(7, this.BackLobbyEvent);
            RenteZo<GlobalEventNotify>.GetInstance().AddListener(8, this.BackLobbyEventHandleBackRoomEvent);

        }
        void OnDestroy ()
        {
            // Removal runs only when an instance already exists, which is checked with
            // GetInstanceWithoutCreate rather than GetInstance.
            if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(7, this.BackLobbyEvent);
                RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(8, this.BackLobbyEventHandleBackRoomEvent);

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
            // The rule buttons may already be null because OnCloseRulesClick clears them. Both are
            // cleared only when the first is still set.
            if (mRulesCloseButton != null)
            {
                mRulesCloseButton.onClick.RemoveAllListeners();
                mRulesColseButton2.onClick.RemoveAllListeners();
            }
            mRulesCloseButton = null;
            mRulesColseButton2 = null;
        }
        /// <summary>
        /// Button listeners are attached on each enable. OnDisable detaches the mask, close, stand
        /// and back-room listeners.
        /// </summary>
        private void OnEnable()


        {
            mCloseMask.onClick.AddListener(HandleCloseButtonClick);
            mCloseButton.onClick.AddListener(HandleCloseButtonClick);
            mStandOprButton.onClick.AddListener(HandleStandOprButtonClick);
            mBackToRoomButton.onClick.AddListener(HandleBackRoomButtonClick);
            mRulesButton.onClick.AddListener(OnRulesClick);
        }
        private void OnDisable()


        {
            mCloseMask.onClick.RemoveListener(HandleCloseButtonClick);
            mCloseButton.onClick.RemoveListener(HandleCloseButtonClick);
            mStandOprButton.onClick.RemoveListener(HandleStandOprButtonClick);
            mBackToRoomButton.onClick.RemoveListener(HandleBackRoomButtonClick);
        }
        #endregion
        #region Event Notification Handle
        
        /// <summary>
        /// 设置坐下/起立按钮,离开房间按钮需要的数据
        /// </summary>
        public void UpdateStandOprState()
        {
            //判断有无自己
            bool bHave = false;
            // If there is no account or no room data, bHave stays false and the panel shows the
            // sit-down state.
            var account = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (account != null)
            {
                var id = account.id;
                var lobbyData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
                if (lobbyData != null)
                {
                    int memberCount = lobbyData.memberlist.Length;
                    for (var i = 0; i < memberCount; ++i)
                    {
                        RoomMember roomMember = lobbyData.memberlist[i];
                        if (roomMember.id == id)
                        {
                            bHave = true;
                            break;
                        }
                    }
                }
            }
            // A seated player sees the up image and stand-up text; anyone not in the member list
            // sees the down image and sit-down text, both taken from LocManager.
            if(bHave)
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

            // Slides the panel back to anchor 0 on the same axis that ReceiveSelectPlayerInfo uses
            // to hide it, with the same 0.1 s delay and 0.4 s duration.
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                mRootImage.rectTransform.DOAnchorPosY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                });
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                });
            }
        }
        
        #endregion

        #region UI event handle
        private void HandleCloseButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLOSE));
            ReceiveSelectPlayerInfo();
        }
        /// <summary>
        /// Resets the current function to the default and the current game to an empty string, then
        /// asks for confirmation.
        /// </summary>
        private void HandleSwitchRoomButtonClick()
        {
            Debug.LogError("BackLobbyEvent");

            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Default);
            RenteZo<GameManager>.GetInstance().SetCurrentFuncGame(string.Empty);
            ShowNoticeMessage();
        }
        private void HandleBackRoomButtonClick()
        {
            Debug.LogError("BackLobbyEventHandleBackRoomEvent");

            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // The function and game id are set before the confirmation box opens, so they stay
            // changed even if the player cancels.
            RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_DominoPage);
            RenteZo<GameManager>.GetInstance().SetCurrentFuncGame(RootForPointGame.GetInstance().mGameID);

            ShowNoticeMessage();
        }
        
        /// <summary>
        /// Shows the OK/Cancel box and routes its result to MessageBoxBtnClick. If the page object
        /// lacks a UIMessageBoxPage, no text is set and no callback is wired.
        /// </summary>
        private void ShowNoticeMessage()
        {
            GameObject goMessageBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
            UIMessageBoxPage uiMsgBoxPage = goMessageBox.GetComponent<UIMessageBoxPage>();
            if (uiMsgBoxPage != null)
            {
                uiMsgBoxPage.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_NOTICE_TITLE), 
                    RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BACKPAGE_BACK_MAKESURE), MessageBoxBtnClick);
            }
        }

        private void MessageBoxBtnClick(enMessageBoxCallBackEvent ret)
        {
            // The box is hidden for either answer. Only OK shows the network tips page and sends
            // the JSON-serialized back-lobby request; Cancel just closes.
            UIManager.HidePage(UIManager.MessageBoxPagePath);

            if (ret == enMessageBoxCallBackEvent.OK)
            {
                UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
                string message = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY
                {
                    cmd = 32,
                });
                NetManager.Send(message, false);
            }
        }


        private void HandleStandOprButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // Membership and fullness are worked out from the same room data before any decision
            // is made.
            bool bHave = false;
            bool bIsFull = false;
            string mRoomId = String.Empty;
            var account = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (account != null)
            {
                var id = account.id;
                var lobbyData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
                if (lobbyData != null)
                {
                    mRoomId = lobbyData.roomid;
                    int memberCount = lobbyData.memberlist.Length;
                    // The room counts as full when the member count equals roomInfo.maxmember; for
                    // example, 9 members with a maximum of 9 is full. Fullness is only consulted
                    // for a player who is not already seated.
                    if (memberCount == RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.maxmember)
                    {
                        bIsFull = true;
                    }
                    for (int i = 0; i < memberCount; ++i)
                    {
                        RoomMember roomMember = lobbyData.memberlist[i];
                        if (roomMember.id == id)
                        {
                            bHave = true;
                            break;
                        }
                    }
                }
            }
#pragma warning disable
            string message = string.Empty;
            // A seated player always gets a stand-up request, shown with the network tips page,
            // regardless of coins or fullness.
            if (bHave)
            {
                message = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_STANDUP
                {
                    cmd = 30,

                });
                UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
                NetManager.Send(message, false);
            }
            else
            {
                // An unseated player in a full room only sees a one-second tip, and no request is
                // sent.
                if (bIsFull)
                {
                    GameObject goTips = UIManager.ShowPage(UIManager.TipsPagePath, false);
                    if (goTips != null)
                    {
                        UITipsPage uiTipsPage = goTips.GetComponent<UITipsPage>();
                        if (uiTipsPage != null)
                        {
                            string mSitDownFailTip = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_FULL);
                            uiTipsPage.OpenTipsPage(mSitDownFailTip, 1f);
                        }
                    }
                }
                else
                {
                    var ob1 = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
                    // The room's fixRoomPrivate string is parsed as JSON into FixRoomTexasInfo to
                    // get the minGold and maxGold limits used below.
                    DominoProto.FixRoomTexasInfo info = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(ob1.roomInfo.fixRoomPrivate);
                    // With 500 coins and a minGold of 1000, the not-enough-money tip is shown and
                    // the method returns with the panel still open.
                    if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < info.minGold)
                    {
                        RootForPointGame.GetInstance().ShowTips(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                        return;
                    }

                    long coin = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
                    // The panel starts sliding out before the take-coin page is opened on top.
                    ReceiveSelectPlayerInfo();

                    GameObject goTakeCoin = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
                    if (goTakeCoin != null)
                    {
                        UITakeCoinPage uiTakeCoinPage = goTakeCoin.GetComponent<UITakeCoinPage>();
                        if (uiTakeCoinPage != null)
                        {
                            // Passes the player's coins, the room's coin limits, and the game and
                            // room ids, plus fixed values for the remaining parameters.
                            uiTakeCoinPage.HandleOpenCoinPageEvent(coin, info.minGold, info.maxGold, ob1.gameid, ob1.roomid, 1, -1, true, 0L);
                        }
                    }
                }
            }
#pragma warning restore

        }

        /// <summary>
        /// Same search as GetAbleChairIndex: the lowest free chair from 0 to 8, or 0 when there is
        /// no room data or every chair is occupied.
        /// </summary>
        private int GetAbleSitDownChairIndex()
        {
            int ableChairIndex = 0;
            var lobbyData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            if (lobbyData != null)
            {
                var memberList = lobbyData.memberlist;
                int memberCount = memberList.Length;
                for (int i = 0; i < 9; i++)
                {
                    bool isIExist = false;
                    for (int j = 0; j < memberCount; j++)
                    {
                        RoomMember roomMember = memberList[j];
                        int chair = roomMember.chair;
                        if (i == chair)
                        {
                            isIExist = true;
                            break;
                        }
                    }
                    if (!isIExist)
                    {
                        ableChairIndex = i;
                        break;
                    }
                }
            }
            return ableChairIndex;
        }
        #endregion

        #region trigger UI animation
        /// <summary>
        /// 展示退出赛场ui
        /// </summary>
        public void RefreshStandOprView()
        {
            #region 设置不同站姿状态下按钮显示状态
            // Same membership check and button state as UpdateStandOprState, followed by the same
            // slide-in to anchor 0.
            bool bHave = false;
            var account = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (account != null)
            {
                var id = account.id;
                var lobbyData = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
                if (lobbyData != null)
                {
                    int memberCount = lobbyData.memberlist.Length;
                    for (var i = 0; i < memberCount; ++i)
                    {
                        RoomMember roomMember = lobbyData.memberlist[i];
                        if (roomMember.id == id)
                        {
                            bHave = true;
                            break;
                        }
                    }
                }
            }
            if (bHave)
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
            #endregion

            // The axis follows the same rule as the slide-out, so the panel returns along the path
            // it left by.
            if (gameObject.name.ToLower().EndsWith("v"))
            {
                mRootImage.rectTransform.DOAnchorPosY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                });
            }
            else
            {
                mRootImage.rectTransform.DOAnchorPosX(0, 0.4f).SetDelay(0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                });
            }
        }
        #endregion

        /// <summary>
        /// Clears the seat selection to -1 before starting a quick match for "5" with the current
        /// room's type. It reads GetRoomEnterBody without a null check, so it needs room data to be
        /// present.
        /// </summary>
        private void OnMakeSure()
        {
            RenteZo<LobbyManager>.GetInstance().SetSelectSeat(-1);

            RenteZo<LobbyManager>.GetInstance().StartQuickMatch("5", RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody().roomInfo.roomtype, -1, -1);
        }
    }
}
