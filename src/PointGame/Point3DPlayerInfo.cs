/*
 * Controls one seat in a 3D table view. It shows a seated player's name, chips and head texture,
 * or an invite or sit-down prompt when the seat is empty, depending on the player mode. Most
 * redraws go through FillAmountWithPlayer, which clears the seat with turnToNothingStatus and then
 * either fills it from the stored room member or picks the empty-seat prompt. SetPlayerMode,
 * ChangePlayerMode and ClearPlayer reuse it, so the seat shows the stored member and the mode
 * together. Countdown calls are passed on to the head mask component, history records are drawn
 * separately, and a head click opens a profile, logs an invite or starts a sit-down with a coin
 * check.
 */
using UnityEngine;
using DominoProto;
using PLAYERMODE = Game5.enPlayerMode;
namespace PointGame
{
    internal sealed class Point3DPlayerInfo : MonoBehaviour
    {
        [SerializeField] Material m_HeadMaterial;
        [SerializeField] TextMesh m_NameText;
        [SerializeField] TextMesh m_ChipText;
        [SerializeField] TextMesh m_ChairText;
        [SerializeField] TextMesh m_SpecialForHistoryText;
        [SerializeField] GameObject m_SitdownGo;
        [SerializeField] GameObject m_InviteGo;
        [SerializeField] GameObject m_HeadGo;
        [SerializeField] GameObject m_DGo;
        [SerializeField] GameObject m_HeadBlackMaskGo;
        [SerializeField] GameObject m_ClickInUIRootGo;
        [SerializeField] Point3DPlayerHeadMask m_HeadMaskScp;
        [SerializeField] Game5.UIGame5PlayerResult m_SpecialForHisResult;
        PLAYERMODE _playerMode;
        /// <summary>
        /// Stays -1 until Init, ReFreshPlayer or a non-null member sets it. SitDown sends this
        /// value to the take-coin page.
        /// </summary>
        int _chairId = -1;
        /// <summary>
        /// Null means the seat is empty; both click handlers branch on it.
        /// </summary>
        ClientProto.RoomMember _playerInfo;//当前玩家的数据
        internal void ResetPlayer()
        {
            // Hides the separate click target as well, so the seat and its clickable area stay in
            // step.
            gameObject.SetActive(false);
            if (m_ClickInUIRootGo != null)
            {
                m_ClickInUIRootGo.SetActive(false);
            }
        }
        internal void HidePlayer()
        {
            gameObject.SetActive(false);
            if (m_ClickInUIRootGo != null)
            {
                m_ClickInUIRootGo.SetActive(false);
            }
        }
        internal void ShowPlayer()
        {
            // Shows the click target along with the seat.
            gameObject.SetActive(true);
            if (m_ClickInUIRootGo != null)
            {
                m_ClickInUIRootGo.SetActive(true);
            }
        }
        internal void ActivePlayer()
        {
            gameObject.SetActive(true);
            if (m_ClickInUIRootGo != null)
            {
                m_ClickInUIRootGo.SetActive(true);
            }
        }
        /// <summary>
        /// 初始化玩家
        /// </summary>
        /// <param name="p"></param>
        internal void Init(int p)
        {
            // p is the zero-based chair, so the label reads p + 1 (chair 0 shows "1"). The member
            // is cleared, the countdown stopped and the black mask removed before the prompt is
            // chosen, so a reused seat starts empty.
            _chairId = p;

            _playerInfo = null;
            turnToNothingStatus();
            SetHeadMask();

            UpdateStatus(false);

            if (m_ChairText != null)
            {
                m_ChairText.text = (p + 1).ToString();
            }

            // Only Game and Watch modes show a prompt here, and any other mode leaves both hidden.
            // FillAmountWithPlayer instead shows the sit-down prompt for other modes.
            if (_playerMode == PLAYERMODE.enPlayerMode_Game)//开局之前
            {
                if (m_InviteGo != null)
                {
                    m_InviteGo.SetActive(true);
                }
            }
            else if (_playerMode == PLAYERMODE.enPlayerMode_Watch)//旁观
            {
                if (m_SitdownGo != null)
                {
                    m_SitdownGo.SetActive(true);
                }
            }
        }


        public void OnHeadBgClick()
        {
            // A seated player toggles the profile page, an empty seat in Game mode goes to the
            // invite handler, and any other empty seat tries to sit down.
            if (_playerInfo != null)
            {
                OnHeadClickShowDetailHis();
            }
            else if (_playerMode == PLAYERMODE.enPlayerMode_Game)
            {
                OnHeadClickInome();
            }
            else
            {
                SitDown();
            }

        }

        void OnHeadClickShowDetailHis()
        {
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));

            // If the profile page is already on top, the click closes it. Otherwise the page is
            // opened and every InfoDetailForPointGame under it gets the stored member.
            if (UGUIHelper.S_PROFILEPAGE_POINTGAME.Equals(UIManager.GetTopPageName()))
            {
                GameObject goScp = UIManager.GetTopPage();
                if (goScp != null)
                {
                    InfoDetailForPointGame comp_InfoDetailForPointGame = goScp.GetComponent<InfoDetailForPointGame>();
                    if (comp_InfoDetailForPointGame != null)
                    {
                        comp_InfoDetailForPointGame.CloseSelf();
                    }
                }
            }
            else
            {
                GameObject goScp = UIManager.ShowPage(UGUIHelper.S_PROFILEPAGE_POINTGAME, false);
                if (goScp != null)
                {
                    InfoDetailForPointGame[] allScpList = goScp.GetComponentsInChildren<InfoDetailForPointGame>();
                    if (allScpList != null)
                    {
                        foreach (var item in allScpList)
                        {
                            if (item != null)
                            {
                                item.Init(_playerInfo);
                            }
                        }
                    }
                }
            }
        }
        void Update()
        {
        }

        /// <summary>
        /// 显示获胜
        /// </summary>
        internal void ShowWinUI()
        {
            if (m_SpecialForHisResult != null)
            {
                m_SpecialForHisResult.ShowWinState(true);
            }
        }

        internal void ResetWinUI()
        {
            if (m_SpecialForHisResult != null)
            {
                m_SpecialForHisResult.ResetWinEffects();
            }
        }

        /// <summary>
        /// 刷新FillAmount
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <param name="toIndex"></param>
        internal void HideSearchIcon(int currentIndex, int toIndex)
        {
            // Does the same as FillAmount: it starts the head mask countdown, with both arguments
            // in milliseconds.
            if (m_HeadMaskScp != null)
            {
                m_HeadMaskScp.FillAmount(currentIndex, toIndex);
            }
        }

        /// <summary>
        /// 显示出来历史玩家的信息
        /// </summary>
        /// <param name="p"></param>
        internal void ShowHisPlayerInfoUI(DominoProto.hisMemberInfo p)
        {
            // Draws a history record without touching _playerInfo, so later clicks still act on
            // whatever member was stored.
            turnToNothingStatus();

            if (m_ChairText != null)
            {
                m_ChairText.text = (p.iChairId + 1).ToString();
            }
            // A betState of 1 labels the seat FOLD; any other value clears the label.
            if (p.betState == 1)
            {
                UpdateStatus(true);
                if (m_SpecialForHistoryText != null)
                {
                    m_SpecialForHistoryText.text = "FOLD";
                }
            }
            else
            {
                if (m_SpecialForHistoryText != null)
                {
                    m_SpecialForHistoryText.text = string.Empty;
                }
            }
            UpdateStatus(false);
            // An empty history seat shows only the invite prompt. A filled one shows the name,
            // winnings, fee, head texture and, when the winnings are positive, the win state with
            // the hand's card type text.
            if (p.bIsSet == false)
            {
                if (m_InviteGo != null)
                {
                    m_InviteGo.SetActive(true);
                }
            }
            else
            {
                if (m_NameText != null)
                {
                    m_NameText.text = p.name;
                }
                if (m_ChipText != null)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // The winnings come first, and the fee goes on a second line only when it is
                    // positive, using the localized template with {MONEY} replaced.
                    sb.Append(NumberFormatter.Format(p.winJetton));
                    if (p.feeJetton > 0)
                    {
                        sb.Append("\n");
                        sb.Append(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE)
                            .Replace("{MONEY}", p.feeJetton.ToString()));
                    }

                    m_ChipText.text = sb.ToString();
                }

                //头像
                if (m_HeadMaterial != null)
                {
                    m_HeadMaterial.mainTexture = GetHeadTexture(p.icon);
                }
                if (m_HeadGo != null)
                {
                    m_HeadGo.SetActive(true);
                }

                if (m_SpecialForHisResult != null)
                {
                    if (p.winJetton > 0)
                    {

                        string handCard = CardTypeJudgeLogic.GetCardTypeText(p.handCards);
                        m_SpecialForHisResult.ShowWinState(true, handCard);
                    }
                }
            }
        }

        internal void ShowHistoryPlayerInfo(DominoProto.hisMemberInfo p)
        {
            ShowHisPlayerInfoUI(p);
        }

        /// <summary>
        /// 玩家能否操作DGo,即特效
        /// </summary>
        /// <param name="b"></param>
        internal void CanActDlight(bool b)
        {
            // Toggles the effect object whose position GetAppearPosition also reads.
            if (m_DGo != null)
            {
                m_DGo.SetActive(b);
            }
        }

        #region cj

        internal void ResetWithChairStatus(ChairStatus p)
        {
            // A null status is ignored. An unset chair shows "-" for name and chips and leaves the
            // black mask unchanged. A set chair turns the mask on when the player is not playing.
            if (p == null) return;

            if (m_NameText != null)
            {
                m_NameText.text = p.bIsSet ? p.playerNickName : "-";
            }
            if (m_ChipText != null)
            {
                m_ChipText.text = p.bIsSet ? NumberFormatter.Format(p.totalJetton) : "-";
            }
            if (p.bIsSet == true)
            {
                UpdateStatus(!p.isPlaying);
            }
        }
        #endregion

        internal void FillAmount(int currentIndex, int toIndex)
        {
            // Starts the head mask countdown; see Point3DPlayerHeadMask.FillAmount for how the two
            // values become a start time and a duration.
            if (m_HeadMaskScp != null)
            {
                m_HeadMaskScp.FillAmount(currentIndex, toIndex);
            }
        }
        internal void SetFinishMoeny(long beforeMoney, long curMoney, long fee)
        {
            // Builds three lines: previous chips, then "+" and the gain, then the localized fee.
            // Example: 1000, 200 and 10 give the formatted 1000, "+" with the formatted 200, and
            // the fee text with {MONEY} replaced by the formatted 10.
            if (m_ChipText != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(NumberFormatter.Format(beforeMoney));
                sb.Append("\n");
                sb.Append("+");
                sb.Append(NumberFormatter.Format(curMoney));
                sb.Append("\n");
                string sFee = NumberFormatter.Format(fee);
                sb.Append(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", sFee));
                m_ChipText.text = sb.ToString();
            }
        }
        internal void FinishGetMoney(long beforeMoney, long winjetton, long fee)
        {
            // Uses the same three-line layout as SetFinishMoeny.
            if (m_ChipText != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(NumberFormatter.Format(beforeMoney));
                sb.Append("\n");
                sb.Append("+");
                sb.Append(NumberFormatter.Format(winjetton));
                sb.Append("\n");
                string sFee = NumberFormatter.Format(fee);
                sb.Append(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_FEE).Replace("{MONEY}", sFee));
                m_ChipText.text = sb.ToString();
            }
        }
        public void OnInfoClick()
        {
            // Routes clicks the same way as OnHeadBgClick.
            if (_playerInfo != null)
            {
                OnHeadClickShowDetailHis();
            }
            else if (_playerMode == PLAYERMODE.enPlayerMode_Game)
            {
                OnHeadClickInome();
            }
            else
            {
                SitDown();
            }
        }
        internal Vector3 GetAppearPosition()
        {
            // Falls back to the world origin when no effect object is assigned.
            if (m_DGo != null)
            {
                return m_DGo.transform.position;
            }
            return Vector3.zero;
        }

        /// <summary>
        /// 重置玩家信息界面
        /// </summary>
        internal void ReFreshPlayer(int l)
        {
            // Resets the seat the same way as Init, including the mode-specific prompt.
            _chairId = l;
            _playerInfo = null;
            turnToNothingStatus();
            SetHeadMask();

            UpdateStatus(false);

            if (m_ChairText != null)
            {
                m_ChairText.text = (l + 1).ToString();
            }

            if (_playerMode == PLAYERMODE.enPlayerMode_Game)//开局之前
            {
                if (m_InviteGo != null)
                {
                    m_InviteGo.SetActive(true);
                }
            }
            else if (_playerMode == PLAYERMODE.enPlayerMode_Watch)//旁观
            {
                if (m_SitdownGo != null)
                {
                    m_SitdownGo.SetActive(true);
                }
            }
        }

        void turnToNothingStatus()
        {
            // Hides both prompts and the head and puts "-" in the name and chip text. Callers then
            // show whichever prompt they need. The chair label and the black mask are left as they
            // are.
            if (m_InviteGo != null)
            {
                m_InviteGo.SetActive(false);
            }
            if (m_SitdownGo != null)
            {
                m_SitdownGo.SetActive(false);
            }
            if (m_HeadGo != null)
            {
                m_HeadGo.SetActive(false);
            }
            if (m_NameText != null)
            {
                m_NameText.text = "-";
            }
            if (m_ChipText != null)
            {
                m_ChipText.text = "-";
            }
        }

        internal void CanActDyingLight(bool v)
        {
            if (m_DGo != null)
            {
                m_DGo.SetActive(v);
            }
        }
        void OnHeadClickInome()
        {
            // Only plays the click sound and writes a log line; no invite is sent from here.
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            //缺少好友系统,重邀
            Debug.Log("邀请好友");
        }

        internal void FillAmountWithPlayer(ClientProto.RoomMember player)
        {
            // The member is stored before the seat is cleared, so mode changes later redraw the
            // same member.
            _playerInfo = player;
            turnToNothingStatus();
            if (player != null)
            {
                // A seated member also takes over the chair id, so the seat follows player.chair
                // rather than the index given to Init.
                _chairId = player.chair;
                if (m_HeadGo != null)
                {
                    m_HeadGo.SetActive(true);
                }
                if (m_HeadMaterial != null)
                {
                    m_HeadMaterial.mainTexture = GetHeadTexture(player.icon);
                }
                if (m_NameText != null)
                {
                    m_NameText.text = player.name;
                }

                ShowChipText(player.jetton);
                // A member that is not ready gets the black mask over the head.
                UpdateStatus(!player.bReady);
            }
            else
            {
                // Empty seat: Game mode shows the invite prompt, while Watch and every other mode
                // show the sit-down prompt. The black mask is then removed.
                if (_playerMode == PLAYERMODE.enPlayerMode_Game)
                {
                    if (m_InviteGo != null)
                    {
                        m_InviteGo.SetActive(true);
                    }
                }
                else if (_playerMode == PLAYERMODE.enPlayerMode_Watch)
                {
                    if (m_SitdownGo != null)
                    {
                        m_SitdownGo.SetActive(true);
                    }
                }
                else
                {
                    //规定替补也能好坐下
                    if (m_SitdownGo != null)
                    {
                        m_SitdownGo.SetActive(true);
                    }
                }
                UpdateStatus(false);
            }
        }

        internal void SetPlayer(ClientProto.RoomMember player)
        {
            FillAmountWithPlayer(player);
        }

        internal void SetPlayerMode(PLAYERMODE mode)
        {
            // Redraws with the stored member so that the empty-seat prompt matches the new mode.
            _playerMode = mode;
            FillAmountWithPlayer(_playerInfo);
        }

        internal void ChangePlayerMode(PLAYERMODE mode)
        {
            _playerMode = mode;
            FillAmountWithPlayer(_playerInfo);
        }

        internal void ClearPlayer()
        {
            // Dropping the member before the redraw turns the seat into the empty layout for the
            // current mode.
            _playerInfo = null;
            SetPlayerMode(_playerMode);
        }

        internal void ClearPlayerInfo()
        {
            _playerInfo = null;
            SetPlayerMode(_playerMode);
        }

        internal void ShowHeadMask(bool v)
        {
            if (m_HeadBlackMaskGo != null)
            {
                m_HeadBlackMaskGo.SetActive(v);
            }
        }

        #region cq
        private Texture GetHeadTexture(string v)
        {
            // Looks up the head texture by its icon key from the game root.
            return RootForPointGame.GetInstance().GetHeadIconTexture(v);
        }

        internal void ShowChipText(long v)
        {
            if (m_ChipText != null)
            {
                m_ChipText.text = NumberFormatter.Format(v);
            }
        }
        #endregion

        internal void SetChipText(long v)
        {
            if (m_ChipText != null)
            {
                m_ChipText.text = NumberFormatter.Format(v);
            }
        }

        /// <summary>
        /// Passing true shows the black overlay over the head. Callers pass "not ready" or "not
        /// playing" here.
        /// </summary>
        internal void UpdateStatus(bool v)
        {
            if (m_HeadBlackMaskGo != null)
            {
                m_HeadBlackMaskGo.SetActive(v);
            }
        }

        internal Vector3 GetAppearPositionSitdown()
        {
            if (m_DGo != null)
            {
                return m_DGo.transform.position;
            }
            return Vector3.zero;
        }

        internal void InitDominoPlayer(ChairStatus player)
        {
            // Applies the same rules as ResetWithChairStatus.
            if (player == null) return;

            if (m_NameText != null)
            {
                m_NameText.text = player.bIsSet ? player.playerNickName : "-";
            }
            if (m_ChipText != null)
            {
                m_ChipText.text = player.bIsSet ? NumberFormatter.Format(player.totalJetton) : "-";
            }
            if (player.bIsSet == true)
            {
                UpdateStatus(!player.isPlaying);
            }
        }

        void SitDown()
        {
            // Reads the room's minGold and maxGold from the JSON held in fixRoomPrivate.
            ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            DominoProto.FixRoomTexasInfo FixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomEnterBody.roomInfo.fixRoomPrivate);

            // Coins equal to minGold are enough; only a strictly smaller balance gets the
            // localized tip and stops here.
            if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin <
                FixRoomInfo.minGold)
            {
                RootForPointGame.GetInstance().ShowTips(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }

            Debug.Log("坐下:" + _chairId);
            SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));

            long currentCoin = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
            GameObject take_coin_page_go = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
            if (take_coin_page_go != null)
            {
                UITakeCoinPage comp_page = take_coin_page_go.GetComponent<UITakeCoinPage>();
                if (comp_page != null)
                {
                    // The take-coin page receives the current coins, the room limits, the game id,
                    // the room type and this seat's chair id.
                    comp_page.HandleOpenCoinPageEvent(currentCoin, FixRoomInfo.minGold, FixRoomInfo.maxGold, roomEnterBody.gameid,
                        RootForPointGame.GetInstance().GetSelfSitdownRoomType(), 1, _chairId, true, 0L);
                }
            }
            // The object's name is parsed as the seat number and stored on the game root. A
            // non-numeric name makes TryParse write 0 there and skip the print.
            if (int.TryParse(gameObject.name, out RootForPointGame.GetInstance().mCurSitNum))
            {
                print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }

        void Start()
        {

        }

        internal void SetHeadMask()
        {
            // Stops the countdown and hides the mask object, which also keeps its timeout sound
            // from playing.
            if (m_HeadMaskScp != null)
            {
                m_HeadMaskScp.StopFillAmount();
            }
        }

        internal void StopHeadMask()
        {
            if (m_HeadMaskScp != null)
            {
                m_HeadMaskScp.StopFillAmount();
            }
        }
    }
}
