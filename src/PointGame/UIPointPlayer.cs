/*
 * Drives one seat at a card table. Almost every call is forwarded to one of two UIPointPlayerPoker
 * child views, and mMode picks which one: Game or Watch. Three root objects are switched so the
 * seat shows as occupied, as an invite slot or as a sit-down slot. The seat also keeps its own
 * state: chair id, member id and name, the chips put in this round, the last bet state, and
 * playing and fold flags. Forwarded calls read this state or reset it. SetPlayer or SetPlayerInfo
 * fills or empties the seat, PlayerLeave empties it and clears round state, and SetPosition places
 * it using the 5-seat or 7-seat layout from RootForPointGame. Most public methods come in pairs
 * with different names and identical bodies.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using enPlayerMode = Game5.enPlayerMode;
using enBetState = Game5.enBetActionType;

namespace PointGame
{
    public partial class UIPointPlayer : MonoBehaviour
    {
        /// <summary>
        /// Child view used when mMode is Game. History replay (SetHistoryPlayer) and tips
        /// (ShowTips) always use this view, whatever the mode.
        /// </summary>
        [SerializeField]
        private UIPointPlayerPoker mUIGame4PlayerPokerGame;
        /// <summary>
        /// Child view used when mMode is Watch. Several methods compare this field to the Game view
        /// by reference. When both fields hold the same component, isOponMode returns false and
        /// ShowTips does nothing.
        /// </summary>
        [SerializeField]
        private UIPointPlayerPoker mUIGame4PlayerPokerWatch;
        /// <summary>
        /// Shown while a member occupies the seat and hidden when it is empty. After SetPlayer, at
        /// most one of this root, the invite root and the sit-down root is visible.
        /// </summary>
        [SerializeField]
        private GameObject mPokerRootObj;
        /// <summary>
        /// Shown for an empty seat in Game mode, and by PlayerLeave or ShowStatus(false).
        /// </summary>
        [SerializeField]
        private GameObject mInviteRootObj;
        /// <summary>
        /// Shown for an empty seat in Watch mode, always through showSeatSitdown.
        /// </summary>
        [SerializeField]
        private GameObject mSitdownRootObj;
        /// <summary>
        /// Wired to Invite in OnEnable and unwired in OnDisable.
        /// </summary>
        [SerializeField]
        private Button mInviteButton;
        /// <summary>
        /// Wired to OnSitDown in OnEnable and unwired in OnDisable. showSeatSitdown sets its
        /// enabled flag.
        /// </summary>
        [SerializeField]
        private Button mSitdownButton;
        /// <summary>
        /// Speech bubble target for showTalk and ShowPlayerTalk. Neither method checks it for null,
        /// so it must be assigned before either is called.
        /// </summary>
        [SerializeField]
        private Game5.UIGame5Talk mTalk;
        [SerializeField]
        private UIPointPlayerChip mPlayerStartUpChip;
        /// <summary>
        /// Selects which child view receives forwarded calls. If the value is neither Game nor
        /// Watch, those calls do nothing, getters return null or 0, and SetPlayer leaves both child
        /// views untouched.
        /// </summary>
        [SerializeField]
        private enPlayerMode mMode;
        /// <summary>
        /// Stored by SetPlayer and passed to the take-coin page when the user sits down.
        /// </summary>
        private string mRoomID;
        /// <summary>
        /// Running total of chips this seat has put in during the current round. PlayerBet adds to
        /// it, SetTurnChip overwrites it, and ClearTurnChip, ResetTurnChip and ResetOneRound set it
        /// to 0.
        /// </summary>
        private long mTurnAllChip;
        /// <summary>
        /// Last bet action, stored as the int value of enBetState. ResetBetState and ClearBetState
        /// set it to 0.
        /// </summary>
        private int mBetState;
        /// <summary>
        /// Whether the seat is in the current hand. IsValid reads it, refreshPlayerChip and
        /// playLeaveAni receive it, and PlayerLeave and ResetOneRound clear it.
        /// </summary>
        [SerializeField]
        private bool mIsPlaying;
        /// <summary>
        /// Fold flag. ClearPoker, SetFold and FoldPlayer set it to true. SetPlayer clears it only
        /// when it fills a seat in Game mode and the Game view exists.
        /// </summary>
        [SerializeField]
        private bool isPlayerFold;
        /// <summary>
        /// Fallback position for a 5-seat room when SetPosition gets pos -1. If it is null in a
        /// 5-seat room, SetPosition deactivates the whole seat object, whatever pos is.
        /// </summary>
        [SerializeField]
        private Transform playerFivePosition;
        /// <summary>
        /// Fallback position for a 7-seat room, with the same rules as playerFivePosition.
        /// </summary>
        [SerializeField]
        private Transform playerSevenPosition;
        /// <summary>
        /// RemoveClock and ResetClock stop this coroutine when the handle is non-null.
        /// </summary>
        private Coroutine mPlayerMoveCor;
        /// <summary>
        /// Stays -1 until SetPlayer is called. It is logged by OnSitDown and passed to the
        /// take-coin page.
        /// </summary>
        private int mChairID = -1;
        /// <summary>
        /// Filled from the room member by SetPlayer and emptied by ResetOneRound. Emptying the seat
        /// through SetPlayer(null, ...) leaves it unchanged.
        /// </summary>
        private string mID = string.Empty;
        private string mName = string.Empty;
        /// <summary>
        /// Set by SetPosition to the given count, or to RootForPointGame.getRoomCount() when
        /// roomCount is -1. Only 5 and 7 position the seat.
        /// </summary>
        private int mCurRoomCount = -1;
        /// <summary>
        /// Last seat index given to SetPosition; -1 means use the inspector fallback position.
        /// </summary>
        private int mCurPosition = -1;
        private float PLAYER_MOVE_TIME = 0.5f;

        /// <summary>
        /// True only in Game mode when this GameObject is named exactly "PlayerInfo_0 (0)".
        /// Renaming that object makes every IsMine-gated behaviour stop, such as card messages and
        /// compare speech.
        /// </summary>
        public bool IsMine
        {
            get { return mMode == enPlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)"; }
        }

        /// <summary>
        /// Same test as IsMine.
        /// </summary>
        public bool IsMineSeat
        {
            get { return mMode == enPlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)"; }
        }

        /// <summary>
        /// Returns -1 until SetPlayer or SetPlayerInfo has run. ChairId returns the same field.
        /// </summary>
        public int ChairID
        {
            get { return mChairID; }
        }

        public int ChairId
        {
            get { return mChairID; }
        }

        /// <summary>
        /// IsPlayerFold and IsFold read and write the same field, isPlayerFold.
        /// </summary>
        public bool IsPlayerFold
        {
            get { return isPlayerFold; }
            set { isPlayerFold = value; }
        }

        public bool IsFold
        {
            get { return isPlayerFold; }
            set { isPlayerFold = value; }
        }

        /// <summary>
        /// Unlike most forwarders here, this chooses the view by activeSelf, not by mMode. The Game
        /// view wins if both are active. The Game view gets IsMine, so only the local seat's view
        /// gets true; the Watch view always gets false. If neither view is active, the card message
        /// is dropped.
        /// </summary>
        internal void AddCardMessage(int a)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.cardMessageAddOne(IsMine, a);
            }
            else if(mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.cardMessageAddOne(false, a);
            }
        }

        /// <summary>
        /// Same behaviour as AddCardMessage.
        /// </summary>
        internal void AddCardMessageOne(int a)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.cardMessageAddOne(IsMine, a);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.cardMessageAddOne(false, a);
            }
        }

        /// <summary>
        /// Returns the chip-origin transform from the view for the current mode. It returns null
        /// when that view is unassigned or the mode is neither Game nor Watch, so callers must
        /// handle null.
        /// </summary>
        public Transform GetCoinSenderTrans()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getCoinSenderTrans();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getCoinSenderTrans();
                }
            }
            return null;
        }

        /// <summary>
        /// Same behaviour as GetCoinSenderTrans.
        /// </summary>
        public Transform GetCoinSenderTransform()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getCoinSenderTrans();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getCoinSenderTrans();
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the send-card animation through GetUISendCardAnim, which uses the current mode's
        /// view, and starts it. A null animation is silently skipped.
        /// </summary>
        public void SendCardAnimation()
        {
            UIPointSendCardAnimation cardAnimation = GetUISendCardAnim();
            if (cardAnimation != null)
            {
                cardAnimation.ShowCardByTime();
            }
        }

        /// <summary>
        /// Same behaviour as SendCardAnimation.
        /// </summary>
        public void PlaySendCardAnimation()
        {
            UIPointSendCardAnimation cardAnimation = GetUISendCardAnim();
            if (cardAnimation != null)
            {
                cardAnimation.ShowCardByTime();
            }
        }

        /// <summary>
        /// Stops the current mode's send-card animation. Does nothing when GetUISendCardAnim
        /// returns null.
        /// </summary>
        public void SendCardAnimationOver()
        {
            UIPointSendCardAnimation cardAnimation = GetUISendCardAnim();
            if (cardAnimation != null)
            {
                cardAnimation.StopAnimation();
            }
        }

        /// <summary>
        /// Same behaviour as SendCardAnimationOver.
        /// </summary>
        public void OnSendCardAnimationOver()
        {
            UIPointSendCardAnimation cardAnimation = GetUISendCardAnim();
            if (cardAnimation != null)
            {
                cardAnimation.StopAnimation();
            }
        }

        public void UpdatePond(long turnAllChip, long pond, long t2)
        {
        }

        public void UpdatePondInfo(long turnAllChip, long pond, long t2)
        {
        }

        /// <summary>
        /// Drops the references to the child views, roots, buttons and coroutine handle. The button
        /// listeners are removed in OnDisable, which Unity calls before OnDestroy on an enabled
        /// component.
        /// </summary>
        void OnDestroy()
        {
            mUIGame4PlayerPokerGame = null;
            mUIGame4PlayerPokerWatch = null;
            mPokerRootObj = null;
            mInviteRootObj = null;
            mSitdownRootObj = null;
            mInviteButton = null;
            mSitdownButton = null;
            mPlayerMoveCor = null;
        }

        /// <summary>
        /// Adds the button listeners on each enable. OnDisable removes the same delegates, so
        /// enable/disable cycles don't add a handler twice.
        /// </summary>
        void OnEnable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.AddListener(Invite);
            }
            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.AddListener(OnSitDown);
            }
        }

        /// <summary>
        /// Removes exactly the handlers that OnEnable added.
        /// </summary>
        void OnDisable()
        {
            if (mInviteButton != null)
            {
                mInviteButton.onClick.RemoveListener(Invite);
            }
            if (mSitdownButton != null)
            {
                mSitdownButton.onClick.RemoveListener(OnSitDown);
            }
        }

        /// <summary>
        /// 移除闹钟和清除牌
        /// </summary>
        public void ClearPoker()
        {
            // Only the view for the current mode is cleared. The seat is marked folded only when
            // that view exists, so a missing view leaves the fold flag as it was.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.removeClockAndClearCard(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.removeClockAndClearCard(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// 移除闹钟和清除牌
        /// </summary>
        public void RemoveClockAndClearCard()
        {
            // Same behaviour as ClearPoker: clears the clock and cards of the current mode's view
            // and marks the seat folded.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.removeClockAndClearCard(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.removeClockAndClearCard(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Unlike ClearPoker, this acts on both views whatever the mode. It then stops the movement
        /// coroutine and resets both views through ResetPokerState.
        /// </summary>
        public void RemoveClock()
        {
            ClearEffect();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.removeClock();
            }

            // The reference check keeps removeClock from running twice when the Game and Watch
            // fields hold the same component.
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.removeClock();
            }
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            ResetPokerState();
        }

        /// <summary>
        /// Same steps as RemoveClock. SetPlayer and SetPlayerInfo call it first, so a reused seat
        /// drops its old clock and view state before new member data is shown.
        /// </summary>
        public void ResetClock()
        {
            ClearEffect();
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.removeClock();
            }

            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.removeClock();
            }
            if (mPlayerMoveCor != null)
            {
                StopCoroutine(mPlayerMoveCor);
            }
            ResetPokerState();
        }

        public void ClearEffect()
        {
        }

        /// <summary>
        /// ForbidClockAnimate
        /// </summary>
        public void ForbidClockAnimate()
        {
            // DOTween.Kill by id stops every tween registered under ids Move0 to Move6, not only
            // this seat's. Another seat's tweens with those ids stop too.
            DG.Tweening.DOTween.Kill("Move1");
            DG.Tweening.DOTween.Kill("Move2");
            DG.Tweening.DOTween.Kill("Move3");
            DG.Tweening.DOTween.Kill("Move4");
            DG.Tweening.DOTween.Kill("Move5");
            DG.Tweening.DOTween.Kill("Move6");
            DG.Tweening.DOTween.Kill("Move0");
        }

        /// <summary>
        /// 玩家进行本轮的有效动作
        /// </summary>
        public void PlayerBet(enBetState _enBet, long _iMoney, bool isUserClick = false)
        {
            // Adds the new chips to the round total and passes the total, not the increment, to
            // betInfo. Example: total 100, _iMoney 50 gives mTurnAllChip 150, and betInfo receives
            // 150. The total and bet state are updated even when no view matches the mode.
            mTurnAllChip += _iMoney;
            mBetState = (int)_enBet;
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.betInfo(_enBet, mTurnAllChip, isUserClick);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.betInfo(_enBet, mTurnAllChip, isUserClick);
                }
            }
        }

        /// <summary>
        /// 玩家进行本轮的有效动作
        /// </summary>
        public void OnPlayerBet(enBetState _enBet, long _iMoney, bool isUserClick = false)
        {
            // Same behaviour as PlayerBet: adds to the round total, stores the bet state and sends
            // the new total to the current mode's view.
            mTurnAllChip += _iMoney;
            mBetState = (int)_enBet;
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.betInfo(_enBet, mTurnAllChip, isUserClick);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.betInfo(_enBet, mTurnAllChip, isUserClick);
                }
            }
        }

        /// <summary>
        /// 清空这轮压的金币
        /// </summary>
        public void ClearTurnChip()
        {
            // With the total at 0, SendAnimation and PointAnimation skip their chip animation.
            mTurnAllChip = 0;
        }

        /// <summary>
        /// 清空这轮压的金币
        /// </summary>
        public void ResetTurnChip()
        {
            // Same as ClearTurnChip.
            mTurnAllChip = 0;
        }

        /// <summary>
        /// 设置玩家
        /// </summary>
        public void SetPlayer(ClientProto.RoomMember cNetPlayerRoom, int iChairID, string roomID)
        {
            // The chair and room are stored and the clock is reset before the member is examined,
            // so they change even when the seat is being emptied.
            mChairID = iChairID;
            mRoomID = roomID;
            ResetClock();
            // A non-null member fills the seat: the poker root is shown, the invite and sit-down
            // roots are hidden, and only the current mode's child view is activated and refreshed
            // from the member.
            if (cNetPlayerRoom != null)
            {
                mID = cNetPlayerRoom.id;
                mName = cNetPlayerRoom.name;
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                // Only Game mode clears the fold flag here. In Watch mode the flag keeps its
                // previous value.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.refreshUI(cNetPlayerRoom);
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.refreshUI(cNetPlayerRoom);
                    }
                }

            }
            else
            {
                // A null member empties the seat: the poker root and both views are hidden. mID
                // and mName keep their previous values on this path; ResetOneRound or PlayerLeave
                // clears them.
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                // An empty seat shows the invite slot in Game mode and the sit-down slot in Watch
                // mode.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }
                    if (mSitdownRootObj != null)
                    {
                        showSeatSitdown();
                    }
                }
            }
        }

        /// <summary>
        /// 设置玩家
        /// </summary>
        public void SetPlayerInfo(ClientProto.RoomMember cNetPlayerRoom, int iChairID, string roomID)
        {
            // Same behaviour as SetPlayer, branch for branch.
            mChairID = iChairID;
            mRoomID = roomID;
            ResetClock();
            if (cNetPlayerRoom != null)
            {
                mID = cNetPlayerRoom.id;
                mName = cNetPlayerRoom.name;
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.refreshUI(cNetPlayerRoom);
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                    }
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.refreshUI(cNetPlayerRoom);
                    }
                }
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
                }
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                    if (mSitdownRootObj != null)
                    {
                        mSitdownRootObj.gameObject.SetActive(false);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(false);
                    }
                    if (mSitdownRootObj != null)
                    {
                        showSeatSitdown();
                    }
                }
            }
        }

        /// <summary>
        /// 玩家移动
        /// </summary>
        public Tween MovePlayer(bool bShow, Transform startTransform, bool bImmediate = false)
        {
            // When bShow is true, returns the tween from the current mode's view, or null if none
            // matches. When bShow is false, both views are told to hide with no start transform,
            // and the result is always null.
            if (bShow)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.movePlayerTrans(true, startTransform, bImmediate);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.movePlayerTrans(true, startTransform, bImmediate);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.movePlayerTrans(false, null, false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.movePlayerTrans(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards directly to mTalk with no null check.
        /// </summary>
        public void showTalk(bool _bIsOtherShow, string _strTalk, Sprite[] sprites)
        {
            mTalk.ShowTalkBubble(_bIsOtherShow, _strTalk, sprites);
        }

        /// <summary>
        /// Same as showTalk.
        /// </summary>
        public void ShowPlayerTalk(bool _bIsOtherShow, string _strTalk, Sprite[] sprites)
        {
            mTalk.ShowTalkBubble(_bIsOtherShow, _strTalk, sprites);
        }

        /// <summary>
        /// 玩家移动
        /// </summary>
        public Tween movePlayerTrans(bool bShow, Transform startTransform, bool bImmediate = false)
        {
            // Same behaviour as MovePlayer.
            if (bShow)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.movePlayerTrans(true, startTransform, bImmediate);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.movePlayerTrans(true, startTransform, bImmediate);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.movePlayerTrans(false, null, false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.movePlayerTrans(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Empty until SetPlayer fills the seat. ResetOneRound empties it again.
        /// </summary>
        public string GetName()
        {
            return mName;
        }

        /// <summary>
        /// Forwards the coin value with the current mIsPlaying flag, so the view can show the chip
        /// count for a player in or out of the hand. bInvite is passed through unchanged.
        /// </summary>
        public void refreshPlayerChip(long coin, bool bInvite = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.refreshPlayerChip(coin, mIsPlaying, bInvite);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.refreshPlayerChip(coin, mIsPlaying, bInvite);
                }
            }
        }

        /// <summary>
        /// Same behaviour as refreshPlayerChip.
        /// </summary>
        public void RefreshChip(long coin, bool bInvite = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.refreshPlayerChip(coin, mIsPlaying, bInvite);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.refreshPlayerChip(coin, mIsPlaying, bInvite);
                }
            }
        }

        /// <summary>
        /// 重置这一轮
        /// </summary>
        private void ResetOneRound()
        {
            // Clears identity, round total and playing flag only. Chair id, bet state, fold flag
            // and all UI objects stay as they were. SetMode, InitMode, PlayerLeave and
            // OnPlayerLeave call it.
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        /// <summary>
        /// Reference comparison of the two view fields. It returns true when they differ, including
        /// when only one is null, and false when they are the same component or both null.
        /// </summary>
        public bool isOponMode()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calls StopWait on each non-null view field, whatever the mode.
        /// </summary>
        public void StopWait()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.StopWait();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.StopWait();
            }
        }

        /// <summary>
        /// Same behaviour as StopWait.
        /// </summary>
        public void StopWaiting()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.StopWait();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.StopWait();
            }
        }

        /// <summary>
        /// 坐下 配桌位
        /// </summary>
        void OnSitDown()
        {
            // Room limits come from the room-enter body: fixRoomPrivate holds JSON that is parsed
            // into FixRoomTexasInfo to read minGold and maxGold.
            ClientProto.SC_CMD_ROOM_ENTER_body enterRoomInfo = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            DominoProto.FixRoomTexasInfo textasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(enterRoomInfo.roomInfo.fixRoomPrivate);
            // The sit-down is refused when the account coin is below minGold. Example: coin 500
            // and minGold 1000 show the not-enough-money tip and return before any page opens.
            if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < textasInfo.minGold)
            {
                // 当前金额未达最小带入金额，请先充值
                 RootForPointGame.GetInstance().ShowTips(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                 return;
            }
            Debug.Log("坐下:" + mChairID);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            long userCoin = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
            // Opens the take-coin page and passes it the current coin, the room limits, game id,
            // room id and chair id. If the page or its UITakeCoinPage component is missing, this
            // step is skipped.
            GameObject dlg_framelayer = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
            if (dlg_framelayer != null)
            {
                UITakeCoinPage uiPoker = dlg_framelayer.GetComponent<UITakeCoinPage>();
                if (uiPoker != null)
                {
                    uiPoker.HandleOpenCoinPageEvent(userCoin, textasInfo.minGold, textasInfo.maxGold, enterRoomInfo.gameid, mRoomID, 1, mChairID, true, 0L);
                }
            }
            // Reads the seat number from this object's name. Example: "PlayerInfo_0 (3)" splits on
            // the space to "(3)", the parentheses are stripped to "3", and mCurSitNum becomes 3.
            // The name must contain a space before the bracketed number. If parsing fails,
            // TryParse writes 0 into mCurSitNum.
            if (Int32.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out RootForPointGame.GetInstance().mCurSitNum))
            {
                MonoBehaviour.print("cur Click is " + RootForPointGame.GetInstance().mCurSitNum);
            }
        }

        /// <summary>
        /// 邀请
        /// </summary>
        void Invite()
        {
            // Plays the click sound and writes a log line; nothing else happens.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// bGetIsPlay and IsPlaying both return mIsPlaying.
        /// </summary>
        public bool bGetIsPlay()
        {
            return mIsPlaying;
        }

        public bool IsPlaying()
        {
            return mIsPlaying;
        }

        /// <summary>
        /// setPlaying and SetIsPlaying both write mIsPlaying.
        /// </summary>
        public void setPlaying(bool _bIsPlaying)
        {
            mIsPlaying = _bIsPlaying;
        }

        public void SetIsPlaying(bool _bIsPlaying)
        {
            mIsPlaying = _bIsPlaying;
        }

        /// <summary>
        /// SetBetState and SetCurBetState both store the raw int without checking it against
        /// enBetState.
        /// </summary>
        public void SetBetState(int _enBetState)
        {
            mBetState = _enBetState;
        }

        public void SetCurBetState(int _enBetState)
        {
            mBetState = _enBetState;
        }

        /// <summary>
        /// Plays the chip animation with move set to true only when the round total is non-zero.
        /// </summary>
        public void SendAnimation(UIPointPlayerChip.eDirection _dir)
        {
            if (mTurnAllChip != 0)
            {
                PlayChipAnimation(_dir, true);
            }
        }

        public void PlayChipAnimation(UIPointPlayerChip.eDirection _dir, bool bMove = false)
        {
        }

        public void PlayChipMoveAnimation(UIPointPlayerChip.eDirection _dir, bool bMove = false)
        {
        }

        public string getUserId()
        {
            return mID;
        }

        public string getUid()
        {
            return mID;
        }

        void Start()
        {

        }

        public void SetPlayRule()
        {
        }

        public void SetPlayGame()
        {
        }

        public void OnGameStart()
        {
        }

        public void InitPositions()
        {
        }

        public void InitSeatPositions()
        {
        }

        public void SetPosition(int pos = -1, int roomCount = -1)
        {
            // roomCount -1 means the count is read from RootForPointGame. pos -1 means the seat's
            // own inspector anchor is used; otherwise the position comes from RootForPointGame's
            // seat table for that room size.
            mCurRoomCount = roomCount == -1 ? RootForPointGame.GetInstance().getRoomCount() : roomCount;
            mCurPosition = pos;
            //当前为5人用5人坐标，否则七人坐表
            switch (mCurRoomCount)
            {
                // Example: SetPosition(2) in a 5-seat room moves the seat to
                // getSeatPos(2).transform.position.
                case 5:
                    if (playerFivePosition == null)
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.transform.position = pos == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().getSeatPos(pos).transform.position;
                    }
                    break;
                // The 7-seat layout uses getSevenSeatPos instead of getSeatPos.
                case 7:
                    if (playerSevenPosition == null)
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.transform.position = pos == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().getSevenSeatPos(pos).transform.position;
                    }
                    break;
                // Any other count logs an error and leaves the position unchanged, while
                // mCurRoomCount still keeps that count.
                default:
                    {
                        Debug.LogError("error player postion count :" + mCurRoomCount);
                    }
                    break;
            }

            // pos -1 also plays the leave animation on both views with the room count and playing
            // flag. This runs even when the count fell into the error branch.
            if (pos == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.playLeaveAni(mCurRoomCount, mIsPlaying);
                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.playLeaveAni(mCurRoomCount, mIsPlaying);
            }
        }

        /// <summary>
        /// Same behaviour as SetPosition.
        /// </summary>
        public void UpdatePosition(int pos = -1, int roomCount = -1)
        {
            mCurRoomCount = roomCount == -1 ? RootForPointGame.GetInstance().getRoomCount() : roomCount;
            mCurPosition = pos;
            //当前为5人用5人坐标，否则七人坐表
            switch (mCurRoomCount)
            {
                case 5:
                    if (playerFivePosition == null)
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.transform.position = pos == -1 ? playerFivePosition.position : RootForPointGame.GetInstance().getSeatPos(pos).transform.position;
                    }
                    break;
                case 7:
                    if (playerSevenPosition == null)
                    {
                        this.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.transform.position = pos == -1 ? playerSevenPosition.position : RootForPointGame.GetInstance().getSevenSeatPos(pos).transform.position;
                    }
                    break;
                default:
                    {
                        Debug.LogError("error player postion count :" + mCurRoomCount);
                    }
                    break;
            }

            if (pos == -1)
            {
                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.playLeaveAni(mCurRoomCount, mIsPlaying);
                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.playLeaveAni(mCurRoomCount, mIsPlaying);
            }
        }

        /// <summary>
        /// 对比手牌  说话
        /// </summary>
        public void showComparedSay()
        {
            // Runs only for the local seat (IsMine) with an active Game view. Watch-mode seats
            // never play the compare speech.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsMine)
            {
                mUIGame4PlayerPokerGame.PlayComparePokerSay();
            }
        }

        /// <summary>
        /// 对比手牌  说话
        /// </summary>
        public void PlayCompareSay()
        {
            // Same behaviour as showComparedSay.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsMine)
            {
                mUIGame4PlayerPokerGame.PlayComparePokerSay();
            }
        }

        /// <summary>
        /// ForbidClockAnimate
        /// </summary>
        public void KillMoveTweens()
        {
            // Same global kill of tween ids Move0 to Move6 as ForbidClockAnimate.
            DG.Tweening.DOTween.Kill("Move1");
            DG.Tweening.DOTween.Kill("Move2");
            DG.Tweening.DOTween.Kill("Move3");
            DG.Tweening.DOTween.Kill("Move4");
            DG.Tweening.DOTween.Kill("Move5");
            DG.Tweening.DOTween.Kill("Move6");
            DG.Tweening.DOTween.Kill("Move0");
        }

        /// <summary>
        /// true swaps a visible invite slot for the sit-down slot, and false swaps a visible
        /// sit-down slot for the invite slot. If the source root isn't active, as on an occupied
        /// seat, nothing changes.
        /// </summary>
        public void ShowStatus(bool _b)
        {
            if (_b)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        showSeatSitdown();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Same behaviour as ShowStatus.
        /// </summary>
        public void ShowSeatStatus(bool _b)
        {
            if (_b)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                    {
                        showSeatSitdown();
                    }
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                    if (mInviteRootObj != null)
                    {
                        mInviteRootObj.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Same as GetName.
        /// </summary>
        public string GetPlayerName()
        {
            return mName;
        }

        /// <summary>
        /// GetBetState and GetCurBetState return the stored int; it is 0 after a reset.
        /// </summary>
        public int GetBetState()
        {
            return mBetState;
        }

        public int GetCurBetState()
        {
            return mBetState;
        }

        /// <summary>
        /// ResetBetState and ClearBetState both set the bet state to 0.
        /// </summary>
        public void ResetBetState()
        {
            mBetState = 0;
        }

        public void ClearBetState()
        {
            mBetState = 0;
        }

        /// <summary>
        /// True only when this object is itself active and the seat is in the hand. activeSelf
        /// ignores whether a parent is inactive.
        /// </summary>
        public bool IsValid()
        {
            bool bIsValid = false;
            if (this.gameObject.activeSelf && mIsPlaying)
            {
                bIsValid = true;
            }
            return bIsValid;
        }

        /// <summary>
        /// Same test as IsValid.
        /// </summary>
        public bool IsPlayerValid()
        {
            bool bIsValid = false;
            if (this.gameObject.activeSelf && mIsPlaying)
            {
                bIsValid = true;
            }
            return bIsValid;
        }

        /// <summary>
        /// 对比手牌
        /// </summary>
        public void ComparePoker(DominoProto.CmpPlayer cmpResD,int[] cardIdsD)
        {
            // Forwards the compare result and card ids to the current mode's view.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ComparePoker(cmpResD, cardIdsD);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ComparePoker(cmpResD, cardIdsD);
                }
            }
        }

        /// <summary>
        /// 对比手牌
        /// </summary>
        public void ComparePlayerPoker(DominoProto.CmpPlayer cmpResD, int[] cardIdsD)
        {
            // Same behaviour as ComparePoker.
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ComparePoker(cmpResD, cardIdsD);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ComparePoker(cmpResD, cardIdsD);
                }
            }
        }

        /// <summary>
        /// Forwards with the flag set to true, exactly as MoveChip does.
        /// </summary>
        public void MoveChip4Other(long _chip)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.MoveChip(_chip, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.MoveChip(_chip, true);
                }
            }
        }

        /// <summary>
        /// Moves chips on the current mode's view, always passing true as the second argument.
        /// </summary>
        public void MoveChip(long _chip)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.MoveChip(_chip, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.MoveChip(_chip, true);
                }
            }
        }

        /// <summary>
        /// Returns the chip count from the current mode's view, or 0 when no view matches. Callers
        /// can't tell that case apart from a real zero.
        /// </summary>
        public long GetPlayerChip()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPlayerChip();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPlayerChip();
                }
            }
            return 0;
        }

        /// <summary>
        /// Same behaviour as GetPlayerChip.
        /// </summary>
        public long GetCoin()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.getPlayerChip();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.getPlayerChip();
                }
            }
            return 0;
        }

        /// <summary>
        /// Only sets the fold flag; no view is updated. The flag is set only when the current
        /// mode's view exists.
        /// </summary>
        public void SetFold()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Same behaviour as SetFold.
        /// </summary>
        public void FoldPlayer()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Passes both values unchanged to showCardPoint on the current mode's view.
        /// </summary>
        public void ShowCardPoint(int a, int b)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showCardPoint(a, b);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showCardPoint(a, b);
                }
            }
        }

        /// <summary>
        /// Same behaviour as ShowCardPoint.
        /// </summary>
        public void ShowPokerPoint(int a, int b)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showCardPoint(a, b);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showCardPoint(a, b);
                }
            }
        }

        /// <summary>
        /// Forwards the win flag to the current mode's view.
        /// </summary>
        public void ShowWin(bool _b)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showWin(_b);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showWin(_b);
                }
            }
        }

        /// <summary>
        /// Same behaviour as ShowWin.
        /// </summary>
        public void ShowWinEffect(bool _b)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showWin(_b);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showWin(_b);
                }
            }
        }

        /// <summary>
        /// Returns the current mode's send-card animation, or null. SendCardAnimation and the stop
        /// methods depend on this result.
        /// </summary>
        public UIPointSendCardAnimation GetUISendCardAnim()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetUISendCardAnim();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetUISendCardAnim();
                }
            }
            return null;
        }

        /// <summary>
        /// Same behaviour as GetUISendCardAnim.
        /// </summary>
        public UIPointSendCardAnimation GetSendCardAnimation()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetUISendCardAnim();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetUISendCardAnim();
                }
            }
            return null;
        }

        /// <summary>
        /// Reveals the cards on the current mode's view.
        /// </summary>
        public void OpenPoker()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.openPoker();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.openPoker();
                }
            }
        }

        /// <summary>
        /// Same behaviour as OpenPoker.
        /// </summary>
        public void ShowPoker()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.openPoker();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.openPoker();
                }
            }
        }

        /// <summary>
        /// Empties the seat in this order: the playing flag and poker root first, then the
        /// empty-seat slot for the mode, then the view state and round data are reset, then both
        /// clocks are removed, and last the Watch view is hidden. The Game view stays active.
        /// iTurnJetton is only logged.
        /// </summary>
        public void PlayerLeave(long iTurnJetton)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    showSeatSitdown();
                }
            }
            ResetPokerState();
            ResetOneRound();
            Debug.LogError("iTurnJetton:" + iTurnJetton);
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.removeClock();
            }
            // The reference check keeps removeClock from running twice when both fields hold the
            // same component.
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.removeClock();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Same behaviour and order as PlayerLeave.
        /// </summary>
        public void OnPlayerLeave(long iTurnJetton)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
            {
                mPokerRootObj.gameObject.SetActive(false);
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    showSeatSitdown();
                }
            }
            ResetPokerState();
            ResetOneRound();
            Debug.LogError("iTurnJetton:" + iTurnJetton);
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.removeClock();
            }
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.removeClock();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Overwrites the round total, whereas PlayerBet adds to it. The value is logged through
        /// Debug.LogError.
        /// </summary>
        public void SetTurnChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }

        /// <summary>
        /// Same as SetTurnChip.
        /// </summary>
        public void SetTurnAllChip(long chip)
        {
            Debug.LogError("SetTurnChip：" + chip);
            mTurnAllChip = chip;
        }

        /// <summary>
        /// Shows the tip only in Game mode and only when the two view fields hold different
        /// components. Otherwise the tip is dropped.
        /// </summary>
        public void ShowTips(string tips, float time = -1f)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.showTips(tips, time);
            }
        }

        /// <summary>
        /// Same behaviour as ShowTips.
        /// </summary>
        public void ShowTip(string tips, float time = -1f)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.showTips(tips, time);
            }
        }

        /// <summary>
        /// Round data is cleared before the mode changes. The child views are not switched here;
        /// the next SetPlayer activates the view that matches the new mode.
        /// </summary>
        public void SetMode(enPlayerMode mode, bool bActive)
        {
            ResetOneRound();
            mMode = mode;
            gameObject.SetActive(bActive);
        }

        /// <summary>
        /// Same behaviour as SetMode.
        /// </summary>
        public void InitMode(enPlayerMode mode, bool bActive)
        {
            ResetOneRound();
            mMode = mode;
            gameObject.SetActive(bActive);
        }

        /// <summary>
        /// Forwards the pot comparison result to the current mode's view.
        /// </summary>
        public void ShowPotCompare(DominoProto.PotCmpRes potCmpRes)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showPotCompare(potCmpRes);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showPotCompare(potCmpRes);
                }
            }
        }

        /// <summary>
        /// Same behaviour as ShowPotCompare.
        /// </summary>
        public void ComparePot(DominoProto.PotCmpRes potCmpRes)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.showPotCompare(potCmpRes);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.showPotCompare(potCmpRes);
                }
            }
        }

        /// <summary>
        /// History display ignores mMode: the Game view is always activated and the Watch view
        /// hidden. memberInfo must be non-null and the Game view must be assigned. bIsSet chooses
        /// between an occupied seat refreshed from history and an invite slot with history cleared.
        /// </summary>
        public void SetHistoryPlayer(DominoProto.hisMemberInfo memberInfo, bool bShow, bool bAnim = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (memberInfo.bIsSet)
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.refreshHistory(memberInfo, bShow, bAnim);
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.clearHistory();
            }
        }

        /// <summary>
        /// Same behaviour as SetHistoryPlayer.
        /// </summary>
        public void ShowHistoryPlayer(DominoProto.hisMemberInfo memberInfo, bool bShow, bool bAnim = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
            }
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);
            }
            if (memberInfo.bIsSet)
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(true);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(false);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.refreshHistory(memberInfo, bShow, bAnim);
            }
            else
            {
                if (mPokerRootObj != null)
                {
                    mPokerRootObj.gameObject.SetActive(false);
                }
                if (mInviteRootObj != null)
                {
                    mInviteRootObj.gameObject.SetActive(true);
                }
                if (mSitdownRootObj != null)
                {
                    mSitdownRootObj.gameObject.SetActive(false);
                }
                mUIGame4PlayerPokerGame.clearHistory();
            }
        }

        /// <summary>
        /// Resets both views whatever the mode.
        /// </summary>
        public void ResetPokers()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.resetState();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.resetState();
            }
        }

        /// <summary>
        /// Same as ResetPokers. RemoveClock, ResetClock and PlayerLeave call it.
        /// </summary>
        public void ResetPokerState()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.resetState();
            }
            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.resetState();
            }
        }

        /// <summary>
        /// Hides the comparison display on the current mode's view.
        /// </summary>
        public void HideCompare()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.hideCompare();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.hideCompare();
                }
            }
        }

        /// <summary>
        /// Same behaviour as HideCompare.
        /// </summary>
        public void HideComparePoker()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.hideCompare();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.hideCompare();
                }
            }
        }

        /// <summary>
        /// Activates the sit-down root and leaves mSitdownButton enabled. mSitdownButton must be
        /// assigned whenever mSitdownRootObj is.
        /// </summary>
        public void showSeatSitdown()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < RootForPointGame.GetInstance().getBaseChip() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        /// <summary>
        /// Same behaviour as showSeatSitdown.
        /// </summary>
        public void ShowSitdown()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < RootForPointGame.GetInstance().getBaseChip() * 2)
                {
                    mSitdownButton.enabled = true;
                }
                else
                {
                    mSitdownButton.enabled = true;
                }
            }
        }

        /// <summary>
        /// IsDummy and IsDummyPlayer always return false.
        /// </summary>
        public bool IsDummy()
        {
            return false;
        }

        public bool IsDummyPlayer()
        {
            return false;
        }

        /// <summary>
        /// Same reference comparison as isOponMode.
        /// </summary>
        public bool isOponMode4Bet()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same behaviour as SendAnimation: plays the chip animation only when the round total is
        /// non-zero.
        /// </summary>
        public void PointAnimation(UIPointPlayerChip.eDirection _dir)
        {
            if (mTurnAllChip != 0)
            {
                PlayChipAnimation(_dir, true);
            }
        }

        /// <summary>
        /// Returns the round total, the same value as GetTurnAllChip.
        /// </summary>
        public long GetBlind()
        {
            return mTurnAllChip;
        }

        public long GetTurnAllChip()
        {
            return mTurnAllChip;
        }
    }
}
