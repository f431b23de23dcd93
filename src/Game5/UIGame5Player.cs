/*
 * Drives one seat at the Game5 table. It tracks the seat's panels (poker, invite, sit-down), its
 * running bet for the turn, its fold and playing flags, and its place in a five- or seven-seat
 * layout. Most public calls check mMode and forward to either the game view or the watch view: two
 * UIGame5PlayerPoker references that may be two components or the same one, while a few calls pick
 * whichever view's GameObject is active. SetPlayerInfo resets the seat, then shows a member or an
 * empty seat; SetPlayerPosition places it; ReMovePlayerPosition tweens it along the sit-down
 * points back to its fixed place. Many members come in pairs, such as Init and Init1, that run the
 * same body.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DominoProto;
using UnityEngine.EventSystems;
using ClientProto;
using System.Collections.Generic;
using DG.Tweening;
namespace Game5
{
    /// <summary>
    /// Component that sits on each seat object. IsSelfPlayer and ClickSitDownButton both read the
    /// GameObject's name, so renaming a seat object changes how it behaves.
    /// </summary>
    public class UIGame5Player : MonoBehaviour
    {
        #region 成员
        /// <summary>
        /// View that receives forwarded calls while mMode is Game. If it and the watch field point
        /// at the same component, IsMyPot and IsPlayerEachOther return false, and ResetPlayer and
        /// OnCompareResetState initialise that component once.
        /// </summary>
        [SerializeField]
        private UIGame5PlayerPoker mUIGame4PlayerPokerGame;
        /// <summary>
        /// View that receives forwarded calls while mMode is Watch. OnCompareResetState hides it at
        /// the end of a round, and SetPlayerPokerObjPanel hides it in favour of the game view
        /// whatever the mode.
        /// </summary>
        [SerializeField]
        private UIGame5PlayerPoker mUIGame4PlayerPokerWatch;
        /// <summary>
        /// Occupied-seat panel. It is shown while a member sits here or while history info marks
        /// the seat as set; an empty seat and OnCompareResetState hide it.
        /// </summary>
        [SerializeField]
        private GameObject mPokerRootObj;
        /// <summary>
        /// The invite panel and the sit-down panel below are shown one at a time by the setters in
        /// this class. The sit-down panel is always shown through UpdateSitRootObj, so its arrow
        /// child follows the coin check.
        /// </summary>
        [SerializeField]
        private GameObject mInviteRootObj;
        [SerializeField]
        private GameObject mSitdownRootObj;
        /// <summary>
        /// The click handlers for this button and the sit-down button are attached in OnEnable and
        /// removed in OnDisable.
        /// </summary>
        [SerializeField]
        private Button mInviteButton;
        [SerializeField]
        private Button mSitdownButton;
        /// <summary>
        /// Talk bubble for ShowPlayerCountdown. It is used without a null check, so it must be
        /// assigned in the inspector.
        /// </summary>
        [SerializeField]
        private UIGame5Talk mTalk;

        /// <summary>
        /// Chip display for this seat. ResetChip, AddTurnChip, OnCompareResetState and
        /// PlayerAddChipLongTouchShow use it without a null check; the other callers check it
        /// first.
        /// </summary>
        [SerializeField]
        private UIGame5PlayerChip mPlayerStartUpChip;
        /// <summary>
        /// Selects which view receives forwarded calls. It is set in the inspector and changed at
        /// run time by SetPlayerMode.
        /// </summary>
        [SerializeField]
        private enPlayerMode mMode;

        /// <summary>
        /// Chair index from SetPlayerInfo, -1 until then and again after ResetChairID.
        /// ClickSitDownButton sends it to the take-coin page.
        /// </summary>
        private int mChairID = -1;
        /// <summary>
        /// Room id from SetPlayerInfo, passed on with the sit-down request.
        /// </summary>
        private string mRoomID;
        /// <summary>
        /// Member id and name copied from the RoomMember in SetPlayerInfo. ResetPlayerInfo sets
        /// both back to empty strings.
        /// </summary>
        private string mID = string.Empty;
        private string mName = string.Empty;
        /// <summary>
        /// This seat's bets summed over the current turn. AddTurnChip adds to it, SetTurnChip
        /// overwrites it, and ClearTurnChip, SetTurnChipValue and ResetPlayerInfo zero it.
        /// PlayerAddChipLongTouch acts only while it is non-zero.
        /// </summary>
        private long mTurnAllChip;
        /// <summary>
        /// The last bet action as the int value of enBetActionType. ResetBetState and the
        /// no-argument SetBetState set it to 0.
        /// </summary>
        private int mBetState;
        /// <summary>
        /// Passed into SetPlayerTurn and SetTableLayout, and it gates PlayerAddChipLongTouchShow
        /// and IsMyPlayerName. ResetPlayerInfo and OnCompareResetState clear it.
        /// </summary>
        [SerializeField]
        private bool mIsPlaying;
        /// <summary>
        /// While true, ResidueEditHandPoker deals nothing. OpenAllPoker, SetIsSelfHand and
        /// SetPlayerState set it; SetPlayerInfo clears it when it seats a member.
        /// </summary>
        [SerializeField]
        private bool isPlayerFold;
        /// <summary>
        /// Fixed seat transforms for the five-seat and seven-seat layouts. SetPlayerPosition hides
        /// the whole seat when the transform for the current count is null. ReMovePlayerPosition
        /// ends its path at the sit-down point that shares this transform's position.
        /// </summary>
        [SerializeField]
        private Transform playerFivePosition;
        [SerializeField]
        private Transform playerSevenPosition;

        /// <summary>
        /// Seat count chosen by SetPlayerPosition, -1 before that. ReMovePlayerPosition uses the
        /// five-seat points only when it is 5, and the seven-seat points for every other value.
        /// </summary>
        private int mCurRoomCount = -1;
        /// <summary>
        /// Index of the sit-down point the seat stands on, or -1 while it is at its fixed place.
        /// ReMovePlayerPosition does nothing while it is negative, and the value forms the tween id
        /// "Move" plus the index.
        /// </summary>
        private int mCurPosition = -1;
        /// <summary>
        /// Stopped by ResetPlayer when set and cleared by OnDestroy.
        /// </summary>
        private Coroutine mPlayerMoveCor;
        /// <summary>
        /// Total seconds for one walk back to the seat; ReMovePlayerPosition divides it by the
        /// number of path points.
        /// </summary>
        private float PLAYER_MOVE_TIME = 0.5f;
        #endregion

        #region 方法
        /// <summary>
        /// True swaps the invite panel for the sit-down panel, and false swaps back, but only when
        /// the panel being hidden is active. For example, calling it with true while the invite
        /// panel is already hidden changes nothing.
        /// </summary>
        public void SetShowSitDown(bool bShow)
        {
            if (bShow == true)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf == true)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    if (mSitdownRootObj != null)
                        UpdateSitRootObj();
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf == true)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Initialises only the view for the current mode, so the other view keeps its state.
        /// ClearPoker and ResetPlayer initialise both.
        /// </summary>
        public void Init(float moveTime = 0, int chipTime = 0)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.Init();
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.Init();
            }
        }

        /// <summary>
        /// Runs the same steps as Init.
        /// </summary>
        public void Init1(float moveTime = 0, int chipTime = 0)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.Init();
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.Init();
            }
        }

        /// <summary>
        /// Stops the mode view's send-card animation. It does nothing when GetSendCardAnima returns
        /// null.
        /// </summary>
        public void ReleaseSendCardAnima()
        {
            UIGame5SendCardAnimation animation = GetSendCardAnima();
            if (animation != null)
                animation.StopPlayerAnimation();
        }

        /// <summary>
        /// Calls cloneRealtimePotEffect on the view for the current mode, if that view is assigned.
        /// </summary>
        public void AddRealtimeAnimationList()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.cloneRealtimePotEffect();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.cloneRealtimePotEffect();
                }
            }
        }

        /// <summary>
        /// Runs the same steps as AddRealtimeAnimationList.
        /// </summary>
        public void AddRealtimeAnimationList1()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.cloneRealtimePotEffect();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.cloneRealtimePotEffect();
                }
            }
        }

        /// <summary>
        /// Runs the same swap as SetShowSitDown: the target panel changes only when the other one
        /// is active.
        /// </summary>
        public void SetSitDown(bool value)
        {
            if (value == true)
            {
                if (mInviteRootObj != null && mInviteRootObj.gameObject.activeSelf == true)
                {
                    mInviteRootObj.gameObject.SetActive(false);

                    if (mSitdownRootObj != null)
                        UpdateSitRootObj();
                }
            }
            else
            {
                if (mSitdownRootObj != null && mSitdownRootObj.gameObject.activeSelf == true)
                {
                    mSitdownRootObj.gameObject.SetActive(false);

                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Passes the turn value together with the current mIsPlaying, which is read at call time.
        /// If the playing state changes for this turn, call SetIsPlaying first.
        /// </summary>
        public void SetPlayerTurn(long turn, bool noTouchEffect = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerTurn(turn, mIsPlaying, noTouchEffect);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerTurn(turn, mIsPlaying, noTouchEffect);
                }
            }
        }

        /// <summary>
        /// Ignores mMode and uses whichever view's GameObject is active, checking the game view
        /// first. The game view gets IsSelfPlayer as its flag, and the watch view always gets
        /// false.
        /// </summary>
        internal void SeePoker(int index)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.PokerObjDora(IsSelfPlayer, index);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.PokerObjDora(false, index);
            }
        }

        /// <summary>
        /// Runs the same steps as SeePoker.
        /// </summary>
        internal void SeePoker1(int index)
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.PokerObjDora(IsSelfPlayer, index);
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.PokerObjDora(false, index);
            }
        }

        /// <summary>
        /// Forwards the compared player and the card ids to SetOpenCardGray on the mode's view.
        /// </summary>
        public void SetPlayerHandPoket(CmpPlayer value, int[] arrPokerID)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetOpenCardGray(value, arrPokerID);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetOpenCardGray(value, arrPokerID);
                }
            }
        }

        /// <summary>
        /// Calls PlayFanpaiAnimation and then marks the seat folded, so later ResidueEditHandPoker
        /// calls deal nothing until SetPlayerInfo seats a member again. The flag is set only when
        /// the mode's view exists.
        /// </summary>
        public void OpenAllPoker()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayFanpaiAnimation();
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayFanpaiAnimation();
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Runs the same steps as OpenAllPoker, including setting the fold flag.
        /// </summary>
        public void OpenAllPoker1()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayFanpaiAnimation();
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayFanpaiAnimation();
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Only stores the flag; views pick it up on the next SetPlayerTurn or SetTableLayout call.
        /// </summary>
        public void SetIsPlaying(bool value)
        {
            mIsPlaying = value;
        }

        public void SetIsPlaying1(bool value)
        {
            mIsPlaying = value;
        }

        #region 界面按钮事件
        /// <summary>
        /// Plays the click sound and writes a log line; nothing else happens on an invite click.
        /// </summary>
        private void ClickInviteButton()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// Removes the same delegates that OnEnable adds, so each enable and disable cycle leaves
        /// one listener per button.
        /// </summary>
        private void OnDisable()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.RemoveListener(ClickInviteButton);
            if (mSitdownButton != null)
                mSitdownButton.onClick.RemoveListener(ClickSitDownButton);
        }

        /// <summary>
        /// Runs the same removals as OnDisable.
        /// </summary>
        private void RemoveButtonListener()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.RemoveListener(ClickInviteButton);
            if (mSitdownButton != null)
                mSitdownButton.onClick.RemoveListener(ClickSitDownButton);
        }

        /// <summary>
        /// Initialises both views whatever the mode, then calls ReleaseRealtime on the chip
        /// display. Unlike ResetPlayer, it does not reset the chip or stop movement.
        /// </summary>
        public void ClearPoker()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.Init();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.Init();
            }

            if (mPlayerStartUpChip != null)
            {
                mPlayerStartUpChip.ReleaseRealtime();
            }
        }

        /// <summary>
        /// Runs the same steps as ClearPoker.
        /// </summary>
        public void ClearPoker1()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.Init();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.Init();
            }

            if (mPlayerStartUpChip != null)
            {
                mPlayerStartUpChip.ReleaseRealtime();
            }
        }

        #endregion

        void Start()
        {

        }

        private void EmptyStart()
        {

        }

        /// <summary>
        /// Calls ShowPokerNum on both views whatever the mode, the same work as RefreshPlayerView.
        /// This overload takes no member data.
        /// </summary>
        public void SetPlayerInfo()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPokerNum();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPokerNum();
            }
        }
        #region Unity回调方法
        /// <summary>
        /// Attaches the click handlers, paired with OnDisable. UnityEvent keeps duplicate
        /// listeners, so this must not run again while they are still attached.
        /// </summary>
        private void OnEnable()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.AddListener(ClickInviteButton);
            if (mSitdownButton != null)
                mSitdownButton.onClick.AddListener(ClickSitDownButton);
        }

        /// <summary>
        /// Runs the same body as OnEnable; each extra call adds another listener, and the handler
        /// then runs once per listener.
        /// </summary>
        private void AddButtonListener()
        {
            if (mInviteButton != null)
                mInviteButton.onClick.AddListener(ClickInviteButton);
            if (mSitdownButton != null)
                mSitdownButton.onClick.AddListener(ClickSitDownButton);
        }

        /// <summary>
        /// Resets the chip display, then initialises the views, skipping the watch view when it is
        /// the same component so Init runs once. It then stops the stored coroutine and calls
        /// ShowPokerNum on both views. DOTween moves keep running; ClearPlayerMoveAction kills
        /// those.
        /// </summary>
        public void ResetPlayer()
        {
            ResetChip();

            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.Init();
            }

            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.Init();
            }

            if (mPlayerMoveCor != null)
                StopCoroutine(mPlayerMoveCor);

            RefreshPlayerView();
        }

        /// <summary>
        /// Runs the same steps as ResetPlayer. SetPlayerInfo calls this variant.
        /// </summary>
        public void ResetPlayer1()
        {
            ResetChip();

            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.Init();
            }

            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame && mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.Init();
            }

            if (mPlayerMoveCor != null)
                StopCoroutine(mPlayerMoveCor);

            RefreshPlayerView();
        }

        /// <summary>
        /// Tells the mode's view, through SetIsSelfHand(true), that the hand is its own, and sets
        /// the fold flag, which blocks ResidueEditHandPoker.
        /// </summary>
        public void SetIsSelfHand()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetIsSelfHand(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetIsSelfHand(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// Overwrites the running total instead of adding to it, and logs at error level. For
        /// example, after bets of 300 in total, SetTurnChip(50) followed by AddTurnChip(100) gives
        /// 150.
        /// </summary>
        public void SetTurnChip(long value)
        {
            Debug.LogError("SetTurnChip：" + value);
            mTurnAllChip = value;
        }

        /// <summary>
        /// Runs the same steps as SetTurnChip.
        /// </summary>
        public void SetTurnChip1(long value)
        {
            Debug.LogError("SetTurnChip：" + value);
            mTurnAllChip = value;
        }

        /// <summary>
        /// Forwards to the talk bubble.
        /// </summary>
        public void ShowPlayerCountdown(bool isshow, string text, Sprite[] numsp)
        {
            mTalk.ShowTalkBubble(isshow, text, numsp);

        }

        /// <summary>
        /// Runs the same steps as ShowPlayerCountdown.
        /// </summary>
        public void ShowPlayerCountdown1(bool isshow, string text, Sprite[] numsp)
        {
            mTalk.ShowTalkBubble(isshow, text, numsp);
        }

        /// <summary>
        /// Runs the same steps as SetIsSelfHand, so it also sets the fold flag.
        /// </summary>
        public void SetPlayerState()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetIsSelfHand(true);
                    IsPlayerFold = true;
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetIsSelfHand(true);
                    IsPlayerFold = true;
                }
            }
        }

        /// <summary>
        /// The first collected point is the one the seat already stands on, because
        /// SetPlayerPosition placed it there by index. For example, in a five-seat room with
        /// mCurPosition 3 and the fixed place at point 0, the path is points 3, 4, 0.
        /// </summary>
        public void ReMovePlayerPosition()
        {
            if (mCurPosition < 0)
                return;
            //从播放点顺序移动到坐下点
            List<Transform> paths = new List<Transform>();
            bool isSitPoint = false;
            // From the current index up to the last point. Once a point matches the fixed place,
            // later passes add nothing, so the list ends there. The positions are compared with
            // Unity's Vector3 equality, which treats vectors that lie very close together as
            // equal.
            for (int i = mCurPosition; i < mCurRoomCount; i++)
            {
                if (!isSitPoint)
                {
                    paths.Add(mCurRoomCount == 5 ? UIGame5Root.GetInstance().GetSitDownPoint(i).transform : UIGame5Root.GetInstance().GetSitDownSevenPoint(i).transform);
                    if (paths[paths.Count - 1].position == (mCurRoomCount == 5 ? playerFivePosition.position : playerSevenPosition.position))
                    {
                        isSitPoint = true;
                    }
                }
            }

            // Wraps around to the indices below mCurPosition. If no point ever matches, the path
            // holds every point in rotation order.
            for (int i = 0; i < mCurPosition; i++)
            {
                if (!isSitPoint)
                {
                    paths.Add(mCurRoomCount == 5 ? UIGame5Root.GetInstance().GetSitDownPoint(i).transform : UIGame5Root.GetInstance().GetSitDownSevenPoint(i).transform);
                    if (paths[paths.Count - 1].position == (mCurRoomCount == 5 ? playerFivePosition.position : playerSevenPosition.position))
                    {
                        isSitPoint = true;
                    }
                }
            }

            // With a single point the seat is already home, so no tween runs and the chip position
            // and table layout are not refreshed here.
            if (paths.Count > 1)
            {
                // The count includes the starting point, so the steps add up to less than
                // PLAYER_MOVE_TIME. With three points each step lasts 0.5 / 3 ≈ 0.167 s, and the
                // two steps take about 0.333 s.
                float moveTime = PLAYER_MOVE_TIME / paths.Count;
                Sequence sequence = DOTween.Sequence();
                // ClearPlayerMoveAction kills sequences by this id, and it knows only the ids for
                // indices 0 to 6.
                sequence.SetId("Move" + mCurPosition);
                if (paths.Count > 1)
                {
                    // Starts at 1 because paths[0] is where the seat already is.
                    for (int i = 1; i < paths.Count; i++)
                    {
                        int idx = i;
                        bool isLast = (idx == paths.Count - 1) ? true : false;
                        // Append returns the sequence, so each pass replaces the sequence's
                        // OnComplete. Only the last pass's callback remains, and in that pass
                        // isLast is true, so chips and views update once the whole move has
                        // finished, a two-point path's single step included.
                        sequence.Append(transform.DOMove(paths[idx].position, moveTime).SetEase(Ease.Linear)).OnComplete(delegate ()
                        {
                            if (isLast)
                            {
                                if (mPlayerStartUpChip != null)
                                    mPlayerStartUpChip.InitAtPosition(mCurRoomCount);

                                // The layout gets false as its playing flag here, whereas
                                // SetPlayerPosition at the fixed place passes mIsPlaying.
                                if (mUIGame4PlayerPokerGame != null)
                                    mUIGame4PlayerPokerGame.SetTableLayout(mCurRoomCount, false);

                                if (mUIGame4PlayerPokerWatch != null)
                                    mUIGame4PlayerPokerWatch.SetTableLayout(mCurRoomCount, false);

                            }
                        });
                    }
                }
            }
            paths.Clear();
            paths = null;
        }

        /// <summary>
        /// Runs the same steps as ReMovePlayerPosition, using the same tween id and the same
        /// per-step time.
        /// </summary>
        public void ReMovePlayerPosition1()
        {
            if (mCurPosition < 0)
                return;
            //从播放点顺序移动到坐下点
            List<Transform> paths = new List<Transform>();
            bool isSitPoint = false;
            for (int i = mCurPosition; i < mCurRoomCount; i++)
            {
                if (!isSitPoint)
                {
                    paths.Add(mCurRoomCount == 5 ? UIGame5Root.GetInstance().GetSitDownPoint(i).transform : UIGame5Root.GetInstance().GetSitDownSevenPoint(i).transform);
                    if (paths[paths.Count - 1].position == (mCurRoomCount == 5 ? playerFivePosition.position : playerSevenPosition.position))
                    {
                        isSitPoint = true;
                    }
                }
            }

            for (int i = 0; i < mCurPosition; i++)
            {
                if (!isSitPoint)
                {
                    paths.Add(mCurRoomCount == 5 ? UIGame5Root.GetInstance().GetSitDownPoint(i).transform : UIGame5Root.GetInstance().GetSitDownSevenPoint(i).transform);
                    if (paths[paths.Count - 1].position == (mCurRoomCount == 5 ? playerFivePosition.position : playerSevenPosition.position))
                    {
                        isSitPoint = true;
                    }
                }
            }

            if (paths.Count > 1)
            {
                float moveTime = PLAYER_MOVE_TIME / paths.Count;
                Sequence sequence = DOTween.Sequence();
                sequence.SetId("Move" + mCurPosition);
                if (paths.Count > 1)
                {
                    for (int i = 1; i < paths.Count; i++)
                    {
                        int idx = i;
                        bool isLast = (idx == paths.Count - 1) ? true : false;
                        sequence.Append(transform.DOMove(paths[idx].position, moveTime).SetEase(Ease.Linear)).OnComplete(delegate ()
                        {
                            if (isLast)
                            {
                                if (mPlayerStartUpChip != null)
                                    mPlayerStartUpChip.InitAtPosition(mCurRoomCount);

                                if (mUIGame4PlayerPokerGame != null)
                                    mUIGame4PlayerPokerGame.SetTableLayout(mCurRoomCount, false);

                                if (mUIGame4PlayerPokerWatch != null)
                                    mUIGame4PlayerPokerWatch.SetTableLayout(mCurRoomCount, false);

                            }
                        });
                    }
                }
            }
            paths.Clear();
            paths = null;
        }

        /// <summary>
        /// Forwards the value to SetPotValue on the mode's view. SetPlayerJetton reaches the same
        /// method with an extra animation flag.
        /// </summary>
        public void AddPotChip(long value)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPotValue(value, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPotValue(value, true);
                }
            }
        }

        /// <summary>
        /// Writes an error-level log with the chair and id when the two views are separate
        /// components, then forwards to OpenPokerFifth anyway; the log does not stop the call.
        /// </summary>
        public void ShowHandPoker(int[] arrPokerID, bool isShow)
        {
            if (IsMyPot())
            {
                Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.OpenPokerFifth(arrPokerID, isShow);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.OpenPokerFifth(arrPokerID, isShow);
                }
            }
        }

        /// <summary>
        /// Runs the same steps as ShowHandPoker.
        /// </summary>
        public void ShowHandPoker1(int[] arrPokerID, bool isShow)
        {
            if (IsMyPot())
            {
                Debug.LogError("该Player是0的玩家:" + mChairID + ":" + mID + ":");
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.OpenPokerFifth(arrPokerID, isShow);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.OpenPokerFifth(arrPokerID, isShow);
                }
            }
        }

        /// <summary>
        /// Zeroes the running turn total; the bet state is left unchanged.
        /// </summary>
        public void ClearTurnChip()
        {
            mTurnAllChip = 0;
        }

        /// <summary>
        /// Returns an empty string once ResetPlayerInfo has run.
        /// </summary>
        public string GetPlayerName()
        {
            return mName;
        }

        /// <summary>
        /// Writes the same field as SetPlayerBetState, and the same field AddTurnChip fills from
        /// the action type.
        /// </summary>
        public void SetBetState(int value)
        {
            mBetState = value;
        }

        public void SetPlayerBetState(int value)
        {
            mBetState = value;
        }

        /// <summary>
        /// Returns null when the mode's view is missing, or when mMode is neither Game nor Watch,
        /// so callers must handle null.
        /// </summary>
        public Transform GetCenterChipPoint()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetCenterChipPoint();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetCenterChipPoint();
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same steps as GetCenterChipPoint.
        /// </summary>
        public Transform GetCenterChipPoint1()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetCenterChipPoint();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetCenterChipPoint();
                }
            }
            return null;
        }

        /// <summary>
        /// Compares references of the two serialized views and gives the same result as IsMyPot.
        /// </summary>
        public bool IsPlayerEachOther()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Forwards the compare result to SetResult on the mode's view.
        /// </summary>
        public void DoPokerCmp(PotCmpRes res)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetResult(res);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetResult(res);
                }
            }
        }

        /// <summary>
        /// Adds the bet to the running total and passes the total, not the increment, to
        /// PlayerAction. For example, bets of 100 and then 200 give PlayerAction 300 on the second
        /// call.
        /// </summary>
        public void AddTurnChip(enBetActionType chipType, long iTurnJetton, bool isFrist = false)
        {
            // IsCmping stays true only when neither view is assigned and active. In that case a
            // positive bet is shown on the chip display with the FOLD type. A zero or negative bet
            // shows nothing there but still changes the total.
            bool IsCmping = true;
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf == true)
            {
                IsCmping = false;
            }

            if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf == true)
            {
                IsCmping = false;
            }

            if (IsCmping)
            {
                if (iTurnJetton > 0)
                {
                    mPlayerStartUpChip.SetChipsTypeAndValue(PokerActionType.FOLD, iTurnJetton, false);
                }
            }
            Debug.LogError("AddTurnChip：" + iTurnJetton);
            mTurnAllChip += iTurnJetton;
            // Stores the action as its int value, readable through GetBetState or
            // GetPlayerBetState.
            mBetState = (int)chipType;

            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerAction(chipType, mTurnAllChip, isFrist);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerAction(chipType, mTurnAllChip, isFrist);
                }
            }
        }

        /// <summary>
        /// Logs at error level when the two views are the same component, and returns without
        /// dealing when the seat is folded. The mode's view is used without a null check, so it
        /// must be assigned.
        /// </summary>
        public void ResidueEditHandPoker(int[] arrPokerID, bool isNotSendcard = false, float delay = 0f, bool isContinus = false, int resendNumber = -1)
        {
            if (!IsMyPot())
            {
                Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
            }
            if (IsPlayerFold == true)
            {
                return;
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.ResidueHandPoker(arrPokerID, isNotSendcard, delay, isContinus);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.ResidueHandPoker(arrPokerID, isNotSendcard, delay, isContinus);
            }
        }

        /// <summary>
        /// Clears a seat at the end of a round. It stops play, hides the poker panel, shows invite
        /// or sit-down by mode, calls ShowPokerNum on both views, clears the identity, shows any
        /// pot on the chip display, initialises the views and finally hides the watch view.
        /// </summary>
        public void OnCompareResetState(long potTotalChip)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
                mPokerRootObj.gameObject.SetActive(false);

            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    UpdateSitRootObj();
            }
            RefreshPlayerView();

            // After this, GetPlayerID and GetPlayerName return empty strings and the turn total is
            // 0.
            ResetPlayerInfo();
            Debug.LogError("iTurnJetton:" + potTotalChip);
            // The pot amount goes to the chip display only when it is positive.
            if (potTotalChip > 0)
            {
                mPlayerStartUpChip.SetChipsTypeAndValue(PokerActionType.FOLD, potTotalChip, true);
            }

            // The watch view is initialised first. The game view follows only when it is a
            // different component, so one shared component is not initialised twice.
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.Init();

            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.Init();
            }
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }

        /// <summary>
        /// Ignores mMode: it always shows the game view and hides the watch view. bIsSet then
        /// chooses between the filled panel and the invite panel.
        /// </summary>
        public void SetPlayerPokerObjPanel(hisMemberInfo info, bool isShowDoraObj, bool is7 = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

            if (mUIGame4PlayerPokerGame != null)
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);

            if (info.bIsSet == true)
            {
                //status = 1 已入座
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);

                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);

                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                // is7 is passed through, and it defaults to true.
                mUIGame4PlayerPokerGame.SetRoomMember(info, isShowDoraObj, is7);
            }
            else
            {
                //status=-1或者0 未入座或者未入座时候的坐下状态
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);

                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);

                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                mUIGame4PlayerPokerGame.Init();
            }
        }

        /// <summary>
        /// Forwards to SetWaitState on the mode's view, the same as SetIsIdle.
        /// </summary>
        public void SetUnionPokerPanel(bool show)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetWaitState(show);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetWaitState(show);
                }
            }
        }

        /// <summary>
        /// Sets the bet state to 0, the same as the no-argument SetBetState.
        /// </summary>
        public void ResetBetState()
        {
            mBetState = 0;
        }

        public string GetPlayerID()
        {
            return mID;
        }

        /// <summary>
        /// Calls ShowPokerNum only for the local player's seat, and only while its game view is
        /// active.
        /// </summary>
        public void RefreshBrandPoker()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelfPlayer)
            {
                mUIGame4PlayerPokerGame.ShowPokerNum();
            }
        }

        /// <summary>
        /// Forwards exactly as SetPlayerTurn does, with the current mIsPlaying.
        /// </summary>
        public void CreateRobitAddChipTime(long turn, bool noTouchEffect = false)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPlayerTurn(turn, mIsPlaying, noTouchEffect);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPlayerTurn(turn, mIsPlaying, noTouchEffect);
                }
            }
        }
        /// <summary>
        /// 发送本地筹码点击事件
        /// </summary>
        public void SendChipLongClickEvent()
        {
            // Only calls ShowPokerNum on the game view, under the same conditions as
            // RefreshBrandPoker.
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf && IsSelfPlayer)
            {
                mUIGame4PlayerPokerGame.ShowPokerNum();
            }
        }
        /// <summary>
        /// Picks the active view as SeePoker does, preferring the game view, and calls
        /// AddNeedServer on it.
        /// </summary>
        public void AddNeedServer()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.AddNeedServer();
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.AddNeedServer();
            }
        }

        /// <summary>
        /// Sets the chair back to -1, the value it has before SetPlayerInfo.
        /// </summary>
        private void ResetChairID()
        {
            mChairID = -1;
        }

        /// <summary>
        /// Zeroes the running turn total, the same as ClearTurnChip.
        /// </summary>
        public void SetTurnChipValue()
        {
            mTurnAllChip = 0;
        }

        /// <summary>
        /// The chair and room are stored before the reset, and the reset runs before any member
        /// data is applied. A null member turns the seat into an empty seat.
        /// </summary>
        public void SetPlayerInfo(RoomMember rm, int chairID, string RoomID)
        {
            mChairID = chairID;
            mRoomID = RoomID;
            // Clears the chips, the views and any movement, so the previous occupant's state does
            // not carry over into the new member's views.
            ResetPlayer1();
            if (rm != null)
            {
                mID = rm.id;
                mName = rm.name;

                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);

                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);

                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                // Only the view for the current mode is shown and given the member. The fold flag
                // is cleared only when that view exists.
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetRoomMember(rm);
                        // The fold flag is cleared in either mode, so dealing to the seat works
                        // again.
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);

                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.SetRoomMember(rm);
                        IsPlayerFold = false;
                    }
                }
            }
            else
            {
                // For an empty seat both views and the poker panel are hidden. Game mode shows the
                // invite panel; watch mode shows the sit-down panel through UpdateSitRootObj.
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);

                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);

                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                    if (mSitdownRootObj != null)
                        mSitdownRootObj.gameObject.SetActive(false);
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                        UpdateSitRootObj();
                }
            }
        }

        /// <summary>
        /// Runs the same steps as SetPlayerInfo, including calling ResetPlayer1 first.
        /// </summary>
        public void SetPlayerInfo1(RoomMember rm, int chairID, string RoomID)
        {
            mChairID = chairID;
            mRoomID = RoomID;
            ResetPlayer1();
            if (rm != null)
            {
                mID = rm.id;
                mName = rm.name;

                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);

                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);

                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

                    if (mUIGame4PlayerPokerGame != null)
                    {
                        mUIGame4PlayerPokerGame.gameObject.SetActive(true);
                        mUIGame4PlayerPokerGame.SetRoomMember(rm);
                        IsPlayerFold = false;
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerGame != null)
                        mUIGame4PlayerPokerGame.gameObject.SetActive(false);

                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        mUIGame4PlayerPokerWatch.gameObject.SetActive(true);
                        mUIGame4PlayerPokerWatch.SetRoomMember(rm);
                        IsPlayerFold = false;
                    }
                }
            }
            else
            {
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);

                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.gameObject.SetActive(false);

                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(true);
                    if (mSitdownRootObj != null)
                        mSitdownRootObj.gameObject.SetActive(false);
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mInviteRootObj != null)
                        mInviteRootObj.gameObject.SetActive(false);
                    if (mSitdownRootObj != null)
                        UpdateSitRootObj();
                }
            }
        }

        /// <summary>
        /// Returns null when the mode's view is missing or when mMode is neither value. The callers
        /// here check for null before use.
        /// </summary>
        public UIGame5SendCardAnimation GetSendCardAnima()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetSendCardAnimation();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same steps as ReleaseSendCardAnima.
        /// </summary>
        public void StopPlayerAnimation()
        {
            UIGame5SendCardAnimation animation = GetSendCardAnima();
            if (animation != null)
                animation.StopPlayerAnimation();
        }

        /// <summary>
        /// Returns the view's GetPotTurnMaxChip, the same as GetPotTurnMaxChip, or 0 without a
        /// view. GetPlayerTurnTotalChip instead returns the local running total.
        /// </summary>
        public long GetOnePotTurnTotalChip()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetPotTurnMaxChip();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetPotTurnMaxChip();
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 when the mode's view is missing.
        /// </summary>
        public long GetPotTurnMaxChip()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetPotTurnMaxChip();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetPotTurnMaxChip();
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the same object as GetSendCardAnima.
        /// </summary>
        public UIGame5SendCardAnimation GetRealtimeSendCardAnima()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    return mUIGame4PlayerPokerGame.GetSendCardAnimation();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    return mUIGame4PlayerPokerWatch.GetSendCardAnimation();
                }
            }
            return null;
        }
        /// <summary>
        /// Clears the identity, the turn total and the playing flag only. The chair, room, bet
        /// state, fold flag and mode are left as they are.
        /// </summary>
        private void ResetPlayerInfo()
        {
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        /// <summary>
        /// Runs the same steps as ResetPlayerInfo.
        /// </summary>
        private void ClearPlayerInfo()
        {
            mID = string.Empty;
            mName = string.Empty;
            mTurnAllChip = 0;
            mIsPlaying = false;
        }

        /// <summary>
        /// Reads the room-entry body from LobbyManager each click, so it needs a room to have been
        /// entered.
        /// </summary>
        private void ClickSitDownButton()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            // The room's private settings are kept as a JSON string and parsed on every click;
            // JsonUtility fills only the fields that FixRoomTexasInfo declares.
            DominoProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(body.roomInfo.fixRoomPrivate);
            // A coin balance below minGold shows the tip and returns before the click sound and
            // the take-coin page. For example, a balance of 500 with a minGold of 1000 only shows
            // the tip.
            if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomTexasInfo.minGold)
            {
                UIGame5Root.GetInstance().OnHaveTipsPage(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // The whole current balance is passed as the first argument, followed by the room's
            // minGold and maxGold, so the page works inside those bounds.
            long smallguess = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
            GameObject go = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
            if (go != null)
            {
                UITakeCoinPage page = go.GetComponent<UITakeCoinPage>();
                if (page != null)
                {
                    page.HandleOpenCoinPageEvent(smallguess, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, body.gameid, mRoomID, 1, mChairID, true, 0);
                }
            }
            // The seat number comes from the object's name, which must contain a space. For
            // example, "PlayerInfo_3 (3)" splits to "(3)", loses its brackets to give "3", and
            // parses as 3. TryParse writes 0 into mCurSitNum when parsing fails. This runs even
            // when the page could not be opened.
            if (int.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out UIGame5Root.GetInstance().mCurSitNum))
            {
                print("cur Click is " + UIGame5Root.GetInstance().mCurSitNum);
            }
        }

        /// <summary>
        /// Runs the same steps as ClickSitDownButton.
        /// </summary>
        private void ClickSitDownButton1()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
            DominoProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(body.roomInfo.fixRoomPrivate);
            if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < fixRoomTexasInfo.minGold)
            {
                UIGame5Root.GetInstance().OnHaveTipsPage(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_MONEY_NOT_ENOUGH));
                return;
            }
            Debug.Log("坐下:" + mChairID);
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            long smallguess = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
            GameObject go = UIManager.ShowPage(UIManager.TakeCoinPagePath, false);
            if (go != null)
            {
                UITakeCoinPage page = go.GetComponent<UITakeCoinPage>();
                if (page != null)
                {
                    page.HandleOpenCoinPageEvent(smallguess, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, body.gameid, mRoomID, 1, mChairID, true, 0);
                }
            }
            if (int.TryParse(gameObject.name.Split(' ')[1].Replace("(", string.Empty).Replace(")", string.Empty), out UIGame5Root.GetInstance().mCurSitNum))
            {
                print("cur Click is " + UIGame5Root.GetInstance().mCurSitNum);
            }
        }

        /// <summary>
        /// Shows the sit-down panel. The child named jiantou appears only when the balance is at
        /// least twice the base bet. For example, with a base bet of 50 the threshold is 100, so a
        /// balance of 80 hides it and 100 shows it.
        /// </summary>
        public void UpdateSitRootObj()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if(RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < UIGame5Root.GetInstance().GetBaseBet() * 2)
                {
                    // The button is enabled in both branches, so only the jiantou child differs.
                    mSitdownButton.enabled = true;
                    // Transform.Find with a plain name searches direct children only, so a child
                    // named jiantou must exist directly under the panel.
                    mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
                }
                else
                {
                    mSitdownButton.enabled = true;
                    mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 播放玩家超时
        /// </summary>
        /// <returns></returns>
        private IEnumerator PlayPlayerTimeout()
        {
            // Waits one second and then ends; the coroutine has no other effect.
            yield return new WaitForSeconds(1f);
        }

        private IEnumerator PlayPlayerTimeout1()
        {
            yield return new WaitForSeconds(1f);
        }

        #region Unity结束回调
        /// <summary>
        /// Drops the serialized references and the coroutine handle; no object is destroyed here
        /// and no tween is killed here.
        /// </summary>
        private void OnDestroy()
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
        /// Runs the same steps as OnDestroy.
        /// </summary>
        private void ReleaseReferences()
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
        #endregion
        #endregion
        #endregion

        #region Get||Set

        /// <summary>
        /// True when the two serialized views are different components. ShowHandPoker and
        /// ResidueEditHandPoker log on opposite results of this check.
        /// </summary>
        public bool IsMyPot()
        {
            if (mUIGame4PlayerPokerWatch != mUIGame4PlayerPokerGame)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads the flag without checking whether the GameObject is active; IsMyPlayerName checks
        /// both.
        /// </summary>
        public bool GetIsPlaying()
        {
            return mIsPlaying;
        }

        public bool GetIsPlaying1()
        {
            return mIsPlaying;
        }

        /// <summary>
        /// Returns the same value as ChairID.
        /// </summary>
        public int CurChairID
        {
            get { return mChairID; }
        }
        public int GetPlayerBetState()
        {
            return mBetState;
        }

        public int GetBetState()
        {
            return mBetState;
        }

        /// <summary>
        /// Returns the same running total as GetPlayerTurnChip.
        /// </summary>
        public long GetPlayerTurnTotalChip()
        {
            return mTurnAllChip;
        }

        /// <summary>
        /// IsPlayerFold and PlayerFold read and write the same serialized field.
        /// </summary>
        public bool IsPlayerFold
        {
            get { return isPlayerFold; }
            set { isPlayerFold = value; }
        }

        public bool PlayerFold
        {
            get { return isPlayerFold; }
            set { isPlayerFold = value; }
        }

        /// <summary>
        /// Returns false in every case, as does IsInCompare1.
        /// </summary>
        public bool IsInCompare()
        {
            return false;
        }

        public bool IsInCompare1()
        {
            return false;
        }

        /// <summary>
        /// 是否为自己
        /// </summary>
        /// <returns></returns>
        public bool IsSelfPlayer
        {
            // Needs Game mode and an exact name match, so a seat in watch mode, or a renamed seat
            // object, is never the local player.
            get { return (mMode == enPlayerMode.enPlayerMode_Game && gameObject.name == "PlayerInfo_0 (0)"); }
        }
        /// <summary>
        /// Uses the same condition as IsSelfPlayer.
        /// </summary>
        public bool IsViewPlayer
        {
            get { return (mMode == enPlayerMode.enPlayerMode_Game && (gameObject.name == "PlayerInfo_0 (0)")); }
        }

        /// <summary>
        /// Acts only while the turn total is non-zero, and always passes true as the flash flag.
        /// </summary>
        public void PlayerAddChipLongTouch(UIGame5PlayerChip.enMyChipType type)
        {
            if (mTurnAllChip != 0)
            {
                PlayerAddChipLongTouchShow(type, true);
            }
        }

        /// <summary>
        /// Runs the same steps as PlayerAddChipLongTouch.
        /// </summary>
        public void AddChipTouchLongShow(UIGame5PlayerChip.enMyChipType type)
        {
            if (mTurnAllChip != 0)
            {
                PlayerAddChipLongTouchShow(type, true);
            }
        }

        /// <summary>
        /// Clears the identity before switching the mode; panels and views are not updated here.
        /// Activating the object runs OnEnable, which attaches the button listeners.
        /// </summary>
        public void SetPlayerMode(enPlayerMode mode, bool active)
        {
            ResetPlayerInfo();
            mMode = mode;
            gameObject.SetActive(active);
        }

        /// <summary>
        /// Runs the same steps as SetPlayerMode.
        /// </summary>
        public void SetPlayerMode1(enPlayerMode mode, bool active)
        {
            ResetPlayerInfo();
            mMode = mode;
            gameObject.SetActive(active);
        }

        /// <summary>
        /// An index of -1 places the seat at its fixed transform, and any other index places it on
        /// that sit-down point. For example, a count of 7 with an index of 2 moves it onto the
        /// seventh layout's point 2.
        /// </summary>
        public void SetPlayerPosition(int index = -1, int count = -1)
        {
            // A count of -1 asks the root for the current sit-down count.
            mCurRoomCount = (count == -1) ? UIGame5Root.GetInstance().GetSitDownCount() : count;
            mCurPosition = index;
            // Only 5 and 7 are handled. Any other count logs an error and leaves the position
            // unchanged, but the count is still stored in mCurRoomCount.
            switch (mCurRoomCount)
            {
                case 5:
                    // A missing fixed transform hides the whole seat, even when an index was
                    // given.
                    if (playerFivePosition == null)
                        this.gameObject.SetActive(false);
                    else
                        this.transform.position = (index == -1) ? playerFivePosition.position : UIGame5Root.GetInstance().GetSitDownPoint(index).transform.position;
                    break;
                case 7:
                    if (playerSevenPosition == null)
                        this.gameObject.SetActive(false);
                    else
                        this.transform.position = (index == -1) ? playerSevenPosition.position : UIGame5Root.GetInstance().GetSitDownSevenPoint(index).transform.position;
                    break;
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }

            // Chips and table layout are redone only at the fixed place, using mIsPlaying. On a
            // sit-down point they wait for the end of ReMovePlayerPosition.
            if (index == -1)
            {
                if (mPlayerStartUpChip != null)
                    mPlayerStartUpChip.InitAtPosition(mCurRoomCount);

                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.SetTableLayout(mCurRoomCount, mIsPlaying);

                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.SetTableLayout(mCurRoomCount, mIsPlaying);
            }
        }

        /// <summary>
        /// Runs the same steps as SetPlayerPosition.
        /// </summary>
        public void SetPlayerPosition1(int index = -1, int count = -1)
        {
            mCurRoomCount = (count == -1) ? UIGame5Root.GetInstance().GetSitDownCount() : count;
            mCurPosition = index;
            switch (mCurRoomCount)
            {
                case 5:
                    if (playerFivePosition == null)
                        this.gameObject.SetActive(false);
                    else
                        this.transform.position = (index == -1) ? playerFivePosition.position : UIGame5Root.GetInstance().GetSitDownPoint(index).transform.position;
                    break;
                case 7:
                    if (playerSevenPosition == null)
                        this.gameObject.SetActive(false);
                    else
                        this.transform.position = (index == -1) ? playerSevenPosition.position : UIGame5Root.GetInstance().GetSitDownSevenPoint(index).transform.position;
                    break;
                default:
                    Debug.LogError("error player postion count :" + mCurRoomCount);
                    break;
            }

            if (index == -1)
            {
                if (mPlayerStartUpChip != null)
                    mPlayerStartUpChip.InitAtPosition(mCurRoomCount);

                if (mUIGame4PlayerPokerGame != null)
                    mUIGame4PlayerPokerGame.SetTableLayout(mCurRoomCount, mIsPlaying);

                if (mUIGame4PlayerPokerWatch != null)
                    mUIGame4PlayerPokerWatch.SetTableLayout(mCurRoomCount, mIsPlaying);
            }
        }

        /// <summary>
        /// Kills the move sequences for indices 0 to 6, across all seats and not just this one.
        /// Because complete is false, the OnComplete callbacks do not run, so the chip position and
        /// layout updates at the end of a move are skipped.
        /// </summary>
        public void ClearPlayerMoveAction()
        {
            DOTween.Kill("Move1", false);
            DOTween.Kill("Move2", false);
            DOTween.Kill("Move3", false);
            DOTween.Kill("Move4", false);
            DOTween.Kill("Move5", false);
            DOTween.Kill("Move6", false);
            DOTween.Kill("Move0", false);
        }

        /// <summary>
        /// Returns the same running total as GetPlayerTurnTotalChip.
        /// </summary>
        public long GetPlayerTurnChip()
        {
            return mTurnAllChip;
        }

        /// <summary>
        /// Calls Init(true) on the chip display; ResetPlayer calls this first.
        /// </summary>
        public void ResetChip()
        {
            mPlayerStartUpChip.Init(true);
        }

        public void ResetChip1()
        {
            mPlayerStartUpChip.Init(true);
        }

        /// <summary>
        /// Forwards all three values unchanged to ReCacioInstantPot on the mode's view.
        /// </summary>
        public void SetPlayerTurnChip(long allAction, long turn, long instantChip)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ReCacioInstantPot(allAction, turn, instantChip);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ReCacioInstantPot(allAction, turn, instantChip);
                }
            }
        }

        public void SetPlayerTurnChip1(long allAction, long turn, long instantChip)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ReCacioInstantPot(allAction, turn, instantChip);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ReCacioInstantPot(allAction, turn, instantChip);
                }
            }
        }

        /// <summary>
        /// Runs the same kills as ClearPlayerMoveAction.
        /// </summary>
        public void ClearPlayerMoveAction1()
        {
            DOTween.Kill("Move1", false);
            DOTween.Kill("Move2", false);
            DOTween.Kill("Move3", false);
            DOTween.Kill("Move4", false);
            DOTween.Kill("Move5", false);
            DOTween.Kill("Move6", false);
            DOTween.Kill("Move0", false);
        }

        /// <summary>
        /// Runs the same steps as UpdateSitRootObj, using the same twice-the-base-bet threshold for
        /// the jiantou child.
        /// </summary>
        public void ResetSitDownView()
        {
            if (mSitdownRootObj != null)
            {
                mSitdownRootObj.gameObject.SetActive(true);
                if (RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo().coin < UIGame5Root.GetInstance().GetBaseBet() * 2)
                {
                    mSitdownButton.enabled = true;
                    mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(false);
                }
                else
                {
                    mSitdownButton.enabled = true;
                    mSitdownRootObj.transform.Find("jiantou").gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Runs the same steps as DoPokerCmp.
        /// </summary>
        public void DoPokerCmp1(PotCmpRes res)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetResult(res);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetResult(res);
                }
            }
        }

        /// <summary>
        /// Returns the same value as CurChairID.
        /// </summary>
        public int ChairID
        {
            get { return mChairID; }
        }
        /// <summary>
        /// 邀请好友对应响应方法
        /// </summary>
        private void ClickInviteButton1()
        {
            // Runs the same steps as ClickInviteButton.
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            Debug.Log("邀请好友");
        }

        /// <summary>
        /// Returns the same field as GetPlayerName.
        /// </summary>
        public string GetPlayerName1()
        {
            return mName;
        }

        /// <summary>
        /// 玩家是否正在游戏中
        /// </summary>
        /// <returns></returns>
        public bool IsMyPlayerName()
        {
            // Uses activeSelf, so a seat whose parent is inactive still counts when its own object
            // is active and mIsPlaying is set.
            bool isPlaying = false;
            if (gameObject.activeSelf && mIsPlaying)
            {
                isPlaying = true;
            }
            return isPlaying;
        }

        /// <summary>
        /// Runs the same steps as IsMyPlayerName.
        /// </summary>
        public bool IsMyPlayerName1()
        {
            bool isPlaying = false;
            if (gameObject.activeSelf && mIsPlaying)
            {
                isPlaying = true;
            }
            return isPlaying;
        }

        /// <summary>
        /// Forwards both counts to PlayerAddChipRealtimeObj on the mode's view.
        /// </summary>
        public void SetAddChipRealtimeObj(int ReplayTims, int ReplayNums)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerAddChipRealtimeObj(ReplayTims, ReplayNums);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerAddChipRealtimeObj(ReplayTims, ReplayNums);
                }
            }
        }

        public void SetAddChipRealtimeObj1(int ReplayTims, int ReplayNums)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerAddChipRealtimeObj(ReplayTims, ReplayNums);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerAddChipRealtimeObj(ReplayTims, ReplayNums);
                }
            }
        }

        /// <summary>
        /// Calls ShowPokerNum on both views whatever the mode; when both fields hold one component,
        /// it is called on it twice.
        /// </summary>
        public void RefreshPlayerView()
        {
            if (mUIGame4PlayerPokerGame != null)
            {
                mUIGame4PlayerPokerGame.ShowPokerNum();
            }

            if (mUIGame4PlayerPokerWatch != null)
            {
                mUIGame4PlayerPokerWatch.ShowPokerNum();
            }
        }

        /// <summary>
        /// Returns the same field as GetPlayerID.
        /// </summary>
        public string GetPlayerID1()
        {
            return mID;
        }

        /// <summary>
        /// Runs the same steps as OnCompareResetState, in the same order.
        /// </summary>
        public void OnCompareResetState1(long potTotalChip)
        {
            mIsPlaying = false;
            if (mPokerRootObj != null)
                mPokerRootObj.gameObject.SetActive(false);

            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);
                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);
                if (mSitdownRootObj != null)
                    UpdateSitRootObj();
            }
            RefreshPlayerView();

            ResetPlayerInfo();
            Debug.LogError("iTurnJetton:" + potTotalChip);
            if (potTotalChip > 0)
            {
                mPlayerStartUpChip.SetChipsTypeAndValue(PokerActionType.FOLD, potTotalChip, true);
            }

            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.Init();

            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch)
            {
                mUIGame4PlayerPokerGame.Init();
            }
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs the same steps as AddNeedServer.
        /// </summary>
        public void AddNeedServer1()
        {
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerGame.AddNeedServer();
            }
            else if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf)
            {
                mUIGame4PlayerPokerWatch.AddNeedServer();
            }
        }

        /// <summary>
        /// Acts only in watch mode, where the watch view must be assigned; in game mode the call is
        /// ignored.
        /// </summary>
        public void IsActionWithoutFlop(int index)
        {
            if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.WaitNextPlayerFlop(index);
            }
        }

        /// <summary>
        /// Forwards to SetWaitState, the same as SetUnionPokerPanel.
        /// </summary>
        public void SetIsIdle(bool flag)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetWaitState(flag);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetWaitState(flag);
                }
            }
        }

        /// <summary>
        /// Calls PlayFinishedAnimation on the mode's send-card animation, when one exists.
        /// </summary>
        public void PlayFinishedPalyerAnimation()
        {
            UIGame5SendCardAnimation animation = GetSendCardAnima();
            if (animation != null)
                animation.PlayFinishedAnimation();
        }

        /// <summary>
        /// With the flash flag set, it returns the tween from the mode's view. In every other case
        /// it returns null, so callers must handle null before chaining on the result.
        /// </summary>
        public DG.Tweening.Tween ClickFlashSimpleQuaterPot(bool Isflash,  Transform quatrtChipToPoint, bool isEnd = false)
        {
            if (Isflash == true)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.UpdateSimpleQuaterPot(true, quatrtChipToPoint, isEnd);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.UpdateSimpleQuaterPot(true, quatrtChipToPoint, isEnd);
                    }
                }
            }
            else
            {
                // Clearing touches both views whatever the mode, passing a null target.
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdateSimpleQuaterPot(false, null, false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdateSimpleQuaterPot(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same steps as ClickFlashSimpleQuaterPot.
        /// </summary>
        public DG.Tweening.Tween ClickFlashSimpleQuaterPot1(bool Isflash, Transform quatrtChipToPoint, bool isEnd = false)
        {
            if (Isflash == true)
            {
                if (mMode == enPlayerMode.enPlayerMode_Game)
                {
                    if (mUIGame4PlayerPokerGame != null)
                    {
                        return mUIGame4PlayerPokerGame.UpdateSimpleQuaterPot(true, quatrtChipToPoint, isEnd);
                    }
                }
                else if (mMode == enPlayerMode.enPlayerMode_Watch)
                {
                    if (mUIGame4PlayerPokerWatch != null)
                    {
                        return mUIGame4PlayerPokerWatch.UpdateSimpleQuaterPot(true, quatrtChipToPoint, isEnd);
                    }
                }
            }
            else
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.UpdateSimpleQuaterPot(false, null, false);
                }
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.UpdateSimpleQuaterPot(false, null, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same steps as SetPlayerPokerObjPanel: it always shows the game view and hides
        /// the watch view.
        /// </summary>
        public void SetSelfPlayerPokerObjPanel(hisMemberInfo info, bool isShowDoraObj, bool is7 = true)
        {
            if (mUIGame4PlayerPokerWatch != null)
                mUIGame4PlayerPokerWatch.gameObject.SetActive(false);

            if (mUIGame4PlayerPokerGame != null)
                mUIGame4PlayerPokerGame.gameObject.SetActive(true);

            if (info.bIsSet == true)
            {
                //status = 1 已入座
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(true);

                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(false);

                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                mUIGame4PlayerPokerGame.SetRoomMember(info, isShowDoraObj, is7);
            }
            else
            {
                //status=-1或者0 未入座或者未入座时候的坐下状态
                if (mPokerRootObj != null)
                    mPokerRootObj.gameObject.SetActive(false);

                if (mInviteRootObj != null)
                    mInviteRootObj.gameObject.SetActive(true);

                if (mSitdownRootObj != null)
                    mSitdownRootObj.gameObject.SetActive(false);

                mUIGame4PlayerPokerGame.Init();
            }

        }

        /// <summary>
        /// Sets the bet state to 0, the same as ResetBetState.
        /// </summary>
        public void SetBetState()
        {
            mBetState = 0;
        }

        /// <summary>
        /// Forwards to the view's CreateRobitWaitIntroduceTime for the current mode.
        /// </summary>
        public void CreateRobitWaitIntroduceTime()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.CreateRobitWaitIntroduceTime();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.CreateRobitWaitIntroduceTime();
                }
            }
        }

        public void CreateRobitWaitIntroduceTime1()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.CreateRobitWaitIntroduceTime();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.CreateRobitWaitIntroduceTime();
                }
            }
        }

        /// <summary>
        /// Forwards to the view's ClearPlayerAction for the current mode; the turn total and bet
        /// state here are left unchanged.
        /// </summary>
        public void ClearPlayerAction()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ClearPlayerAction();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ClearPlayerAction();
                }
            }
        }

        public void ClearPlayerAction1()
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.ClearPlayerAction();
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.ClearPlayerAction();
                }
            }
        }

        /// <summary>
        /// Runs only when the two views are separate components and the mode is Game. The default
        /// time of -1 is passed through unchanged.
        /// </summary>
        public void ShowPlayerTips(string text, float time = -1f)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.ShowCardType(text, time);
            }
        }

        /// <summary>
        /// Runs the same steps as ShowPlayerTips.
        /// </summary>
        public void ShowPlayerTips1(string text, float time = -1f)
        {
            if (mUIGame4PlayerPokerGame != mUIGame4PlayerPokerWatch && mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.ShowCardType(text, time);
            }
        }

        /// <summary>
        /// Runs the same steps as PlayFinishedPalyerAnimation.
        /// </summary>
        public void PlayFinishedPalyerAnimation1()
        {
            UIGame5SendCardAnimation animation = GetSendCardAnima();
            if (animation != null)
                animation.PlayFinishedAnimation();
        }

        /// <summary>
        /// Runs the same steps as SetPlayerHandPoket.
        /// </summary>
        public void SetPlayerHandPoket1(CmpPlayer value, int[] arrPokerID)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetOpenCardGray(value, arrPokerID);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetOpenCardGray(value, arrPokerID);
                }
            }
        }

        /// <summary>
        /// 操作消息范围
        /// </summary>
        /// <param name="chipType"></param>
        /// <param name="iTurnJetton"></param>
        /// <param name="isFrist"></param>
        public void AddTurnChip1(enBetActionType chipType, long iTurnJetton, bool isFrist = false)
        {
            // Runs the same steps as AddTurnChip: the running total goes to PlayerAction, and a
            // positive bet goes to the chip display only when no view is active.
            bool IsCmping = true;
            if (mUIGame4PlayerPokerGame != null && mUIGame4PlayerPokerGame.gameObject.activeSelf == true)
            {
                IsCmping = false;
            }

            if (mUIGame4PlayerPokerWatch != null && mUIGame4PlayerPokerWatch.gameObject.activeSelf == true)
            {
                IsCmping = false;
            }

            if (IsCmping)
            {
                if (iTurnJetton > 0)
                {
                    mPlayerStartUpChip.SetChipsTypeAndValue(PokerActionType.FOLD, iTurnJetton, false);
                }
            }
            Debug.LogError("AddTurnChip：" + iTurnJetton);
            mTurnAllChip += iTurnJetton;
            mBetState = (int)chipType;

            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerAction(chipType, mTurnAllChip, isFrist);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerAction(chipType, mTurnAllChip, isFrist);
                }
            }
        }

        /// <summary>
        /// Runs the same steps as IsActionWithoutFlop.
        /// </summary>
        public void IsActionWithoutFlop1(int index)
        {
            if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.WaitNextPlayerFlop(index);
            }
        }

        /// <summary>
        /// Runs the same steps as ResetChairID.
        /// </summary>
        private void ResetChairID1()
        {
            mChairID = -1;
        }

        /// <summary>
        /// Runs the same steps as ResidueEditHandPoker, including returning early on the fold flag.
        /// </summary>
        public void ResidueEditHandPoker1(int[] arrPokerID, bool isNotSendcard = false, float delay = 0f, bool isContinus = false, int resendNumber = -1)
        {
            if (!IsMyPot())
            {
                Debug.LogError("该Player不是0的玩家:" + mChairID + ":" + mID + ":");
            }
            if (IsPlayerFold == true)
            {
                return;
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                mUIGame4PlayerPokerGame.ResidueHandPoker(arrPokerID, isNotSendcard, delay, isContinus);
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                mUIGame4PlayerPokerWatch.ResidueHandPoker(arrPokerID, isNotSendcard, delay, isContinus);
            }
        }

        /// <summary>
        /// Runs the same steps as AddPotChip.
        /// </summary>
        public void AddPotChip1(long value)
        {
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.SetPotValue(value, true);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.SetPotValue(value, true);
                }
            }
        }

        /// <summary>
        /// When the seat is not playing, it calls SetPlayerAddChipLongShow(false, 0, ...) only if
        /// the chip display's local y scale is exactly 1, then returns. When playing, it forwards
        /// the type and flash flag to the mode's view.
        /// </summary>
        public void PlayerAddChipLongTouchShow(UIGame5PlayerChip.enMyChipType type, bool isFlash = false)
        {
            if (!mIsPlaying)
            {
                if (mPlayerStartUpChip.transform.localScale.y == 1)
                {
                    mPlayerStartUpChip.SetPlayerAddChipLongShow(false, 0, type, isFlash);
                }

                return;
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerAddChipLongTouch(type, isFlash);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerAddChipLongTouch(type, isFlash);
                }
            }
        }

        /// <summary>
        /// Runs the same steps as PlayerAddChipLongTouchShow.
        /// </summary>
        public void PlayerAddChipLongTouchShow1(UIGame5PlayerChip.enMyChipType type, bool isFlash = false)
        {
            if (!mIsPlaying)
            {
                if (mPlayerStartUpChip.transform.localScale.y == 1)
                {
                    mPlayerStartUpChip.SetPlayerAddChipLongShow(false, 0, type, isFlash);
                }

                return;
            }
            if (mMode == enPlayerMode.enPlayerMode_Game)
            {
                if (mUIGame4PlayerPokerGame != null)
                {
                    mUIGame4PlayerPokerGame.PlayerAddChipLongTouch(type, isFlash);
                }
            }
            else if (mMode == enPlayerMode.enPlayerMode_Watch)
            {
                if (mUIGame4PlayerPokerWatch != null)
                {
                    mUIGame4PlayerPokerWatch.PlayerAddChipLongTouch(type, isFlash);
                }
            }
        }
        #endregion

        #region 根节点调用
        /// <summary>
        /// The view that shows the seat now: the game view for a seated player, else the watch view.
        /// </summary>
        private UIGame5PlayerPoker GetActivePoker()
        {
            // Any mode other than Game counts as watch here, whereas most forwarders above test
            // for Watch explicitly.
            return mMode == enPlayerMode.enPlayerMode_Game ? mUIGame4PlayerPokerGame : mUIGame4PlayerPokerWatch;
        }

        /// <summary>
        /// The seat's clock, second seconds left of fullTime.
        /// </summary>
        public void SetCutDown(int second, int fullTime)
        {
            // Converts seconds to milliseconds. For example, 15 seconds left of 20 becomes 15000
            // of 20000. Values above 2147483 seconds do not fit in an int after the
            // multiplication.
            if (GetActivePoker() != null)
            {
                GetActivePoker().SetCutDown(second * 1000, fullTime * 1000);
            }
        }

        /// <summary>
        /// Calls StopCutDown on the seat's view when one exists.
        /// </summary>
        public void StopCutDown()
        {
            if (GetActivePoker() != null)
            {
                GetActivePoker().StopCutDown();
            }
        }

        /// <summary>
        /// The chips the seated player has at the table.
        /// </summary>
        public long GetPlayerJetton()
        {
            // Returns 0 when there is no view; otherwise it returns the view's GetTestMemberMoney.
            return GetActivePoker() != null ? GetActivePoker().GetTestMemberMoney() : 0;
        }

        /// <summary>
        /// The anim flag is passed as the third argument to the same SetPotValue that AddPotChip
        /// calls with two.
        /// </summary>
        public void SetPlayerJetton(long jetton, bool anim)
        {
            if (GetActivePoker() != null)
            {
                GetActivePoker().SetPotValue(jetton, true, anim);
            }
        }

        /// <summary>
        /// Another player folded: his tiles leave the table and his head greys.
        /// </summary>
        public void HideShowCard()
        {
            // Does nothing when there is no view.
            if (GetActivePoker() != null)
            {
                GetActivePoker().HideShowCard();
            }
        }

        /// <summary>
        /// The local player folded: his own tiles stay, greyed.
        /// </summary>
        public void SetUnOpenCardGray()
        {
            // The cards are greyed before the head.
            if (GetActivePoker() != null)
            {
                GetActivePoker().SetUnOpenCardGray();
                GetActivePoker().SetHeadGray(true);
            }
        }

        /// <summary>
        /// The seat turned its fourth tile over: the local player's flies into his hand, another
        /// player's shows on his open row.
        /// </summary>
        public void ShowLastCard(int card)
        {
            // IsSelfPlayer is false in watch mode, so the watch view always receives the card as
            // another player's.
            if (GetActivePoker() != null)
            {
                GetActivePoker().OnSetCP(IsSelfPlayer, card);
            }
        }

        /// <summary>
        /// The last round's win banner and hand type leave the seat.
        /// </summary>
        public void HideResult()
        {
            // Does nothing when there is no view.
            if (GetActivePoker() != null)
            {
                GetActivePoker().HideResult();
            }
        }

        /// <summary>
        /// Returns the first UIGame5Card on this object or its active children, or null when there
        /// is none.
        /// </summary>
        public UIGame5Card GetCard()
        {
            return GetComponentInChildren<UIGame5Card>();
        }
        #endregion
    }
}
