/*
 * Runs the table scene of a point-based card game as a MonoBehaviour singleton that drives UI and
 * animation from server messages. Awake stores the instance and fixes the screen orientation.
 * InitGame clears the per-table lists and then subscribes handlers to GlobalEventNotify and to the
 * end-of-hand callbacks of mGameResultControl. Incoming game events pass a logic-sequence check
 * before they reach per-event handlers, which update players, chips and cards. Chip flights,
 * jackpot counters and the move-history text share state through mRunTweenerDic, mAllGameChip and
 * the localized templates filled by AddHisItem.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using PointGame;

public partial class RootForPointGame : MonoBehaviour
{
    #region Unity基本接口
    /// <summary>
    /// Stores the singleton before any other code can call GetInstance, which returns null until
    /// this has run. It then pins the screen to landscape-left and turns off both portrait
    /// auto-rotations.
    /// </summary>
    private void Awake()
    {
        _instance = this;

        //强制游戏横屏
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
    }

    public static RootForPointGame GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Prepares a new table session. Awake pinned the screen to LandscapeLeft; switching to
    /// AutoRotation while portrait stays disabled lets the device turn between the two landscape
    /// sides only. The player and card lists are cleared before listeners are added and before
    /// InitTableUser, so the rebuilt table does not keep entries from an earlier session.
    /// </summary>
    private void InitGame()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;

        //打开声音
        SoundManager.GetInstance().Play_BGM(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_BACKGROUND), true);

        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_GAME_IN));

        mSendHandCard = null;
        mGamePlayerList.Clear();
        mPublicPokerList.Clear();

        // Both the jackpot push and the game-reconnect events are bound to HandleJackPotPush.
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_GameStart, HandleGameStartEvent);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_ClientStatusChanged, HandleClientStatusChangedEvent);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_RoomMemberStatusChanged, HandleRoomMemberStatusChangedEvent);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_UserAction, HandleClientActionDirect);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_ApplyLeave, HandleApplyLeaveEvent);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_UpdateSitdown, HandleUpdateSitdownEvent);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_JackPot_Push, HandleJackPotPush);
        GlobalEventNotify.GetInstance().AddListener((int)GlobalEventType.enGlobalEvent_GameReconnect, HandleJackPotPush);

        // These callbacks run the end-of-hand sequence from mGameResultControl: revealing the
        // other players' cards, paying the pot, showing a jackpot win, ending the hand and setting
        // final chip values.
        mGameResultControl.OnShowPlayerCard += ShowOtherPlayersCards;
        mGameResultControl.OnShowPot += OnShowPot;
        mGameResultControl.OnEnd += OnEnd;
        mGameResultControl.OnShowJackPotWin += ShowJackPotWin;
        mGameResultControl.OnSetFinalJetton += this.SetResultFinalJetton;

        // A selected seat of -1 means no seat has been chosen yet; SelectDefaultSeat acts only
        // while the seat is below zero.
        mNextQueryJeackPotTime = -1;
        LobbyManager.GetInstance().SetSelectSeat(-1);
        InitTableUser();
        LobbyManager.GetInstance().GetCancelSitList().Clear(); //清空空中座位
    }

    /// <summary>
    /// Interrupts every running table animation so a new state can be drawn over a clean table.
    /// Each coroutine field is set to null after it is stopped, so a second call skips the stops
    /// that already happened. The result control is stopped last.
    /// </summary>
    private void StopGameAnimations()
    {
        if (mChipTextChangeCor != null)
        {
            StopCoroutine(mChipTextChangeCor); //普通筹码结算时停掉移动筹码
            mChipTextChangeCor = null;
            // Stopping the chip coroutine part-way can leave the PK object mid-move, so it is
            // snapped back to slot 0 and hidden.
            SetPkGoPosition(0);
        }

        if (mPkGoTweener != null)
        {
            // Passing true to Kill first jumps each tween to its end value, so the PK object and
            // its text keep their final positions instead of freezing halfway.
            mPkGoTweener.Kill(true);
            mPkTxtTweener.Kill(true);
        }
        if (pkCoroutine != null)
        {
            StopCoroutine(pkCoroutine); //停掉PK动画
            pkCoroutine = null;
            SetPkGoPosition(0);         //PK动画紧急回位到座位0
        }
        // Also stops the end-of-hand sequence, so its callbacks do not fire against the state that
        // follows.
        mGameResultControl.Stop();
    }
    #endregion

    #region 消息回调响应
    /// <summary>
    /// Clears the all-in chip piles and rebuilds the seated players after a room reset. It does
    /// nothing when the room has no enter body yet.
    /// </summary>
    private void HandleRoomResetEvent(int eventId, object data)
    {
        var roomInfo = LobbyManager.GetInstance().GetRoomEnterBody();
        if (roomInfo == null)
            return;

        if (roomInfo.isReconnect)
        {
            ClientProto.FixRoomInfo rinfo = roomInfo.roomInfo;
            DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(rinfo.fixRoomPrivate);
            // On reconnect, the server's private room JSON carries a logic sequence. If it is
            // nonzero and equal to mLogicSeq, the table already shows that state and the reset is
            // skipped; for example, a server value of 57 with a local value of 57 returns here. A
            // value of 0 always falls through to the reset.
            if (texasInfo.logicSeq != 0 && texasInfo.logicSeq == mLogicSeq)
            {
                return;
            }
        }

        // Each all-in chip root must have children named "Chips" and "Chips (1)" to "Chips (7)".
        // Transform.Find returns null for a missing child, which would throw here. The first chip
        // is also given sprite 0 back, so an old denomination does not show when the root is used
        // again.
        for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
        {

            mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
            mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);

            mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);

            mGame5AllinChipsRoot[i].SetActive(false);
        }
        // The seats are rebuilt only after every chip root has been hidden.
        InitTableUser();
    }

    /// <summary>
    /// Plays the click sound, restarts the "ui_quan" state of the back button's animator from its
    /// start on layer 0, then opens the back page. The page's stand-up options are refreshed only
    /// when the page was created and carries UIPointBackPage.
    /// </summary>
    private void OnBackButtonClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
        if (mBackAnimator != null)
        {
            mBackAnimator.Play("ui_quan", 0, 0);
        }

        GameObject gameprefab = UIManager.ShowPage(PointGame.UGUIHelper.S_BACKPAGE_POINTGAME, false);

        if (gameprefab != null)
        {
            UIPointBackPage page = gameprefab.GetComponent<UIPointBackPage>();

            if (page != null)
            {
                page.RefreshStandOprView();
            }
        }
    }

    /// <summary>
    /// Returns the table to an empty, between-hands look: no community cards, no all-in chip piles,
    /// no player cards, the user bar closed and the start effect turned off.
    /// </summary>
    private void ResetTable()
    {
        {
            mPublicPokerList.Clear();
            for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
            {

                mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);

                mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);

                mGame5AllinChipsRoot[i].SetActive(false);
            }

            // The pot counter text is reset to zeros only when a pot tween exists. The tween is
            // completed first, so it cannot overwrite the zeros on a later frame.
            if (mTablePotChange != null)
            {
                mTablePotChange.Kill(true); //奖池tween
                mTableJackPotText.text = "000000000";
            }

            // Each player view drops its own cards; the player entries themselves stay in the
            // list.
            for (int playerIndex = 0; playerIndex < mGamePlayerList.Count; ++playerIndex)
            {
                mGamePlayerList[playerIndex].ClearPoker();
            }

            if (mUserBar != null)
            {
                mUserBar.close();
            }

            StartGameEffect(false);
        }
    }

    private void SetButtonInteractable(Button button, bool interactable)
    {
        button.interactable = interactable;
    }

    /// <summary>
    /// Keeps the created page in mEscapeMessageBox and shows an OK/Cancel box whose answer is
    /// handled by OnEscapeConfirm.
    /// </summary>
    private void ShowEscapeMessageBox()
    {
        mEscapeMessageBox = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        UIMessageBoxPage messageBox = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (messageBox != null)
        {
            messageBox.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, LocManager.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), LocManager.GetInstance().GetText(GeneralTextId.KEY_ESCAPE_TABLE), OnEscapeConfirm);
        }
    }

    /// <summary>
    /// The event data must be a JackPotPushEventInfo, or the cast throws.
    /// </summary>
    private void HandleJackPotPushEvent(int eventId, object data)
    {
        JackPotPushEventInfo eventInfo = (JackPotPushEventInfo)data;

        ClientProto.SC_CMD_JACKPOT_PUSH pot = eventInfo.push;

        // JumpJackPotValue runs while mCurJumpValue still holds the previous value; the new coin
        // value is stored only afterwards.
        JumpJackPotValue(pot.body.coin);
        mCurJumpValue = pot.body.coin;
    }

    private void HandleRoomMemberStatusChangedEvent(int eventId, object data)
    {

    }

    /// <summary>
    /// totalPot 根据赢家一起给牌桌筹码结算
    /// 赢家配合牌局结算，赢家牌桌位置生成筹码
    /// 主池输赢筹码，赢的筹码根据各个玩家筹码重新分配生成，会有精确的筹码飞入动画
    /// </summary>
    /// <param name="potResult"></param>
    /// <param name="isFold"></param>
    public void ShowPotResult(DominoProto.PotCmpRes potResult, bool isFold)
    {

        // Shows the result panel for 4 seconds, then pays the table chips to the first entry of
        // CmpPlayerList only. The list must therefore hold at least one player.
        ShowResult(potResult, 4f, isFold);

        // The history text type handed to GiveTableChip is 75 when the pot was won by a fold and
        // 74 otherwise.
        int betType = isFold ? 75 : 74;

        GiveTableChip(potResult.CmpPlayerList[0].nickName, betType, potResult.CmpPlayerList[0].winJetton, potResult.CmpPlayerList[0].feeJetton,
            potResult.CmpPlayerList[0].cardType, potResult.CmpPlayerList[0].cardList);
    }

    /// <summary>
    /// 设置跑到任意位置
    /// </summary>
    /// <param name="index"></param>
    private void SetPkGoPosition(int index)
    {
        // Copies the position and scale of slot index onto the PK object, and only the position
        // onto its text, then hides both. The index must be valid in both mPkGoTf and mPkTxtTf.
        mTablePKGo.transform.position = mPkGoTf[index].position;
        mTablePKGo.transform.localScale = mPkGoTf[index].localScale;

        if (mTablePkTxt != null)
        {
            mTablePkTxt.transform.position = mPkTxtTf[index].position;
        }

        //隐藏PK动画
        mTablePKGo.SetActive(false);
        mTablePkTxt.SetActive(false);
    }

    /// <summary>
    /// 获取字符串
    /// </summary>
    /// <param name="betType"></param>
    private string GetRoomTypeName(RoomType betType)
    {
        // Maps a room tier to its localized tab label. Any room type that is not listed returns an
        // empty string.
        string roomTypeName = string.Empty;
        switch (betType)
        {
            case RoomType.enRoomType_Smallest:
                roomTypeName = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                roomTypeName = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                roomTypeName = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                roomTypeName = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                roomTypeName = LocManager.GetInstance().GetText(GeneralTextId.KEY_ROOMLIST_TAP_VIP);
                break;
        }
        return roomTypeName;
    }

    private static void PrintDealerSwitchDone()
    {
        print("-----------D切换位置动画播放完毕-----------");
    }

    private static void PrintDealerMoveDone()
    {
        print("-----------D切换位置动画播放完毕-----------");
    }

    /// <summary>
    /// Adds one history line for a winner. Null cards add nothing. A winType of 1 shows the two
    /// point totals, types 2 to 5 append a localized hand name, 0 adds nothing, and any other
    /// nonzero type adds the name prefix alone.
    /// </summary>
    private void AddWinTypeHistory(string playerName, int[] cards, int winType)
    {
        string targetMessage = string.Empty;
        if (cards == null)
        {
            return;
        }

        //普通牌局
        if (winType == 1)
        {
            // Each card counts as the sum of its ones and tens digits. For cards {23, 47, 56}: the
            // first side is (3+2)%10 = 5 plus (7+4)%10 = 1, which gives 6. The second side is 6+5
            // = 11, and 11 % 10 = 1. The line then reads "6/1". With fewer than two cards, both
            // sides stay 0.
            int p1Point = 0;
            int p2Point = 0;

            if (cards.Length >= 2)
            {
                p1Point += (cards[0] % 10 + cards[0] / 10 % 10) % 10;
                p1Point += (cards[1] % 10 + cards[1] / 10 % 10) % 10;
                p1Point %= 10;

                //-----庄家点数
                for (int i = 2; i < cards.Length; ++i)
                {
                    // Cards from index 2 onward are summed without a per-card modulo. Because the
                    // total is reduced modulo 10 afterwards, the result is the same.
                    p2Point += cards[i] % 10 + cards[i] / 10 % 10;
                }
                p2Point %= 10;
            }

            targetMessage = "<color=#ffffff>  " + playerName + " : </color>" + p1Point + "/" + p2Point;

            AddHisItem(targetMessage);
            return;
        }

        // The player name is wrapped in a white color tag, followed by a localized hand name
        // chosen by winType.
        targetMessage = "<color=#ffffff>  " + playerName + " : </color>";
        switch (winType)
        {
            case 2:
                targetMessage += LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                break;
            case 5:
                targetMessage += LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SIX_GOD);
                break;
            case 3:
                targetMessage += LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                break;
            case 4:
                targetMessage += LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                break;
        }

        // A type with no case still reaches here with only the name prefix; only 0 is dropped.
        if (winType != 0)
        {
            AddHisItem(targetMessage);
        }
    }

    /// <summary>
    /// Builds a DOTween tween that moves the text's anchored Y to targetY and keeps its X. The
    /// duration is taken from mJumpTime.
    /// </summary>
    private DG.Tweening.Tween CreateJumpTween(UnityEngine.UI.Text text, float targetY, float time)
    {
        var tw = DG.Tweening.DOTween.To(() => text.rectTransform.anchoredPosition, delegate (Vector2 pos)
          {
              text.rectTransform.anchoredPosition = pos;
          }, new Vector2(text.rectTransform.anchoredPosition.x, targetY), mJumpTime);
        // Each tween is kept in mJumpTweenerLst so that code holding the list can stop them
        // together.
        mJumpTweenerLst.Add(tw);
        return tw;
    }

    //筹码移动
    private void MoveBetChips(long betMoney, GameObject showChipsRoot = null, bool isTextAni = false, float betNumInterval = 0.1f, bool noChipMove = false)
    {

        //判断筹码飞入父级对象
        if (showChipsRoot == null)
        {
            // Without an explicit root, the chips fly into the parent of the player's own bet
            // text.
            showChipsRoot = GetSelfBetText(false).transform.parent.gameObject;
        }

        //判断筹码归回
        {
            // A bet box collapsed to a Y scale of 0 would hide the chip, so it is opened to full
            // scale before the chip is made. Any other scale is left unchanged.
            if (showChipsRoot.GetComponent<RectTransform>().localScale == new Vector3(1, 0, 1))
            {
                showChipsRoot.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            }
        }

        // The chip sprite is picked from the bet amount. The coroutine is stored in chipsCoroutine
        // so it can be reached after it starts.
        int index = GetBetIndex(betMoney);

        chipsCoroutine = StartCoroutine(IECreateBetMoney(index, true, showChipsRoot, betMoney, betNumInterval, noChipMove));
    }

    /// <summary>
    /// Creates one chip copied from the mBetMoneyGo template under chipsRoot. It sets the chip's
    /// amount text and sprite, plays its fly animation and then either destroys it or tweens it to
    /// the centre of the root. betIndex must be a valid index into mChipsImage.
    /// </summary>
    private IEnumerator IECreateBetMoney(int betIndex, bool createMulti, GameObject chipsRoot, long betMoney, float betNumInterval = 0.1f, bool noChipMove = false)
    {
        // A zero-second wait still suspends the coroutine once, so the chip is built on a later
        // frame than the call.
        yield return new WaitForSeconds(0f);
        GameObject go;
        go = Instantiate(mBetMoneyGo);
        go.transform.SetParent(chipsRoot.transform);

        go.transform.localScale = mBetMoneyGo.transform.localScale;
        go.transform.localPosition = mBetMoneyGo.transform.localPosition;

        // The root's own place among its siblings chooses the fly clip. A root at sibling index 2
        // plays "ChipFly_3", so each seat's root needs a matching Animator state. After the clip
        // starts, the chip is moved to the last sibling so it draws above the others.
        int betRootIndex = chipsRoot.transform.GetSiblingIndex();
        go.transform.SetSiblingIndex(betRootIndex);

        Image chipsImage = go.GetComponent<Image>();
        Text chipsText = go.transform.Find("Text").GetComponent<Text>();

        chipsText.text = NumberFormatter.Format(betMoney);
        chipsImage.sprite = mChipsImage[betIndex];

        go.SetActive(true);
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CHIP));

        //播放飞入动画
        go.GetComponent<Animator>().Play("ChipFly_" + (betRootIndex + 1), -1, 0);

        //设置飞入终点层级最高
        go.transform.SetAsLastSibling();

        // Unity names every clone of the template "<name>(Clone)", so all chips share one key. A
        // new chip kills and replaces the tween of the previous one, and only the latest chip's
        // move is tracked.
        if (mRunTweenerDic.ContainsKey(go.name))
        {
            mRunTweenerDic[go.name].Kill();
            mRunTweenerDic.Remove(go.name);
        }

        // With noChipMove, the chip is destroyed in the same frame it was shown, so only the sound
        // is left. Otherwise, with createMulti, it slides to the root's origin over 0.5 seconds.
        if (noChipMove)
        {
            GameObject.Destroy(go);
        }
        else if (createMulti)
        {
            Tween tw;
            tw = go.transform.DOLocalMove(Vector3.zero, 0.5f);
            mRunTweenerDic.Add(go.name, tw);
        }

        // The root that received the last chip is recorded by name.
        mLastBetRootName = chipsRoot.name;
        // The trailing 0.2-second wait keeps the coroutine running a little after the chip starts
        // moving.
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Builds and launches a chip in the same steps and with the same shared-name tween replacement
    /// as IECreateBetMoney.
    /// </summary>
    private IEnumerator CreateBetMoney(int betIndex, bool createMulti, UnityEngine.GameObject chipsRoot, long betMoney, float betNumInterval = 0.1f, bool noChipMove = false)
    {
        yield return new WaitForSeconds(0f);
        GameObject go;
        go = UnityEngine.Object.Instantiate(mBetMoneyGo) as UnityEngine.GameObject;
        go.transform.SetParent(chipsRoot.transform);

        go.transform.localScale = mBetMoneyGo.transform.localScale;
        go.transform.localPosition = mBetMoneyGo.transform.localPosition;

        int betRootIndex = chipsRoot.transform.GetSiblingIndex();
        go.transform.SetSiblingIndex(betRootIndex);

        Image chipsImage = go.GetComponent<Image>();
        Text chipsText = go.transform.Find("Text").GetComponent<Text>();

        chipsText.text = NumberFormatter.Format(betMoney);
        chipsImage.sprite = mChipsImage[betIndex];

        go.SetActive(true);
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CHIP));

        go.GetComponent<Animator>().Play("ChipFly_" + (betRootIndex + 1), -1, 0);

        go.transform.SetAsLastSibling();

        if (mRunTweenerDic.ContainsKey(go.name))
        {
            mRunTweenerDic[go.name].Kill();
            mRunTweenerDic.Remove(go.name);
        }

        if (noChipMove)
        {
            UnityEngine.GameObject.Destroy(go);
        }
        else if (createMulti)
        {
            Tween tw;
            tw = go.transform.DOLocalMove(Vector3.zero, 0.5f);
            mRunTweenerDic.Add(go.name, tw);
        }

        mLastBetRootName = chipsRoot.name;
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Handler for the result control's OnShowPot. It shows the result for 4 seconds and pays the
    /// first compared player only, using history type 75 for a fold win and 74 otherwise.
    /// </summary>
    public void OnShowPot(DominoProto.PotCmpRes potResult, bool isFold)
    {
        ShowResult(potResult, 4f, isFold);

        int betType = isFold ? 75 : 74;

        GiveTableChip(potResult.CmpPlayerList[0].nickName, betType, potResult.CmpPlayerList[0].winJetton, potResult.CmpPlayerList[0].feeJetton,
            potResult.CmpPlayerList[0].cardType, potResult.CmpPlayerList[0].cardList);
    }

    /// <summary>
    /// The jackpot sound and the 3-second display of winJetton happen only when the jackpot page
    /// was created and carries UIPointWinJackpotPage.
    /// </summary>
    public void ShowJackPotWin(DominoProto.JackpotRes jackpotRes)
    {
        Debug.LogError("showJackPotWin");
        UnityEngine.GameObject gameprefab = UIManager.ShowPage(UGUIHelper.S_WINJACKPOTPAGE_POINTGAME, false);
        if (gameprefab != null)
        {
            UIPointWinJackpotPage page = gameprefab.GetComponent<UIPointWinJackpotPage>();
            if (page != null)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_JACKPOT));
                page.ShowInfo(jackpotRes.winJetton, 3f);
            }
        }
    }

    /// <summary>
    /// Plays the click sound, restarts the chat button's "ui_quan" animation, then opens the chat
    /// page.
    /// </summary>
    private void OnChatButtonClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
        if (mChatAnimator != null)
        {
            mChatAnimator.Play("ui_quan", 0, 0);
        }

        GameObject gameprefab = UIManager.ShowPage(PointGame.UGUIHelper.S_CHATPAGE_POINTGAME, false);

        if (gameprefab != null)
        {
            // The if statement is the body of this foreach. Every UIPointChatPage under the
            // created page is initialised with the shared history and the chat or history mode
            // flag.
            foreach (UIPointChatPage page in gameprefab.GetComponentsInChildren<UIPointChatPage>())

            if (page != null)
            {
                page.DoInit(moveHistory, mChatPageIsChat);
            }
        }
    }
    #endregion

    #region Event相关
    /// <summary>
    /// Runs the same reconnect sequence check, all-in chip clearing and seat rebuild as
    /// HandleRoomResetEvent, here for a sit-down update.
    /// </summary>
    private void HandleUpdateSitdownEvent(int eventId, object data)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body enterBodyInfo = LobbyManager.GetInstance().GetRoomEnterBody();
        if (enterBodyInfo == null)
        {
            return;
        }

        if (enterBodyInfo.isReconnect)
        {
            ClientProto.FixRoomInfo roomInfo = enterBodyInfo.roomInfo;
            DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
            if (texasInfo.logicSeq != 0 && texasInfo.logicSeq == mLogicSeq)
            {
                return;
            }
        }

        for (int i = 0; i < mGame5AllinChipsRoot.Length; ++i)
        {

            mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
            mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);

            mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);

            mGame5AllinChipsRoot[i].SetActive(false);
        }

        InitTableUser();
    }

    /// <summary>
    /// Fills a localized result template with the player name, formatted money and fee, the point
    /// totals of the cards and a card-type text, then adds it to the history.
    /// </summary>
    private void AddResultHistory(string playerName, int textType, long money, long fee, int cardType, int[] cards)
    {
        string textId = LocManager.GetInstance().GetText((DominoTextId)textType);
        textId = textId.Replace(MOVEHIS_KEY_NAME, playerName);
        textId = textId.Replace(MOVEHIS_KEY_MONEY, NumberFormatter.Format(money));

        string cardsText = string.Empty;
        if (cards != null)
        {
            int p1Point = 0;
            int p2Point = 0;
            if (cards.Length >= 2)
            {
                // Here a zero digit counts as 10. Since both totals are reduced modulo 10 at the
                // end, this gives the same points as counting it as 0. For cards {30, 47, 56}: the
                // first side is 3+10+4+7 = 24, so 4, and the second side is 5+6 = 11, so 1, which
                // gives "4/1".
                for (int i = 0; i < 2; ++i)
                {
                    int orgP1 = cards[i] % 10;         //----一张牌的个位数
                    int orgP2 = cards[i] / 10 % 10;    //----一张牌的十位数
                    p1Point += orgP2 == 0 ? 10 : orgP2;
                    p1Point += orgP1 == 0 ? 10 : orgP1;
                }
            }
            if (cards.Length >= 3)
            {
                for (int i = 2; i < cards.Length; ++i)
                {
                    int cardP1 = cards[i] % 10;
                    int cardP2 = cards[i] / 10 % 10;
                    p2Point += cardP2 == 0 ? 10 : cardP2;
                    p2Point += cardP1 == 0 ? 10 : cardP1;
                }
            }

            // With a single card, neither loop runs and the text is "0/0". With null cards, the
            // card placeholder becomes an empty string.
            p1Point %= 10;
            p2Point %= 10;
            cardsText = p1Point + "/" + p2Point;
        }

        textId = textId.Replace(MOVEHIS_KEY_CARD, cardsText);

        textId = textId.Replace(MOVEHIS_KEY_CARDTYPE, CardTypeJudgeLogic.GetCardTypeText(cards));
        textId = textId.Replace(MOVEHIS_KEY_FEE, NumberFormatter.Format(fee));

        AddHisItem(textId);
    }

    /// <summary>
    /// Chooses a seat only when none is selected yet. It starts from seat 0 and uses the row of
    /// mSetOpenSet for the room's maximum member count, so that count must be a valid row index.
    /// </summary>
    private void SelectDefaultSeat()
    {
        if (LobbyManager.GetInstance().GetSelectSeat() < 0)
        {
            int mPlayerCnt = LobbyManager.GetInstance().GetRoomEnterBody().roomInfo.maxmember;
            int j = 0;
            LobbyManager.GetInstance().SetSelectSeat(0);

            // Positive entries before column 4 are counted in j, and the first positive entry at
            // column 4 or later sets the seat to the member count minus j. For a 6-member row with
            // positives at columns 0, 1 and 5, the seat is 6 - 2 = 4. If no later column is
            // positive, seat 0 stays selected.
            for (int i = 0; i < mSetOpenSet.GetLength(1); ++i)
            {
                if (mSetOpenSet[mPlayerCnt, i] > 0)
                {
                    if (i >= 4)
                    {
                        LobbyManager.GetInstance().SetSelectSeat(mPlayerCnt - j);
                        return;
                    }
                    ++j;
                }
            }
        }
    }

    /// <summary>
    /// Applies a sit-down message. The event data must be a SitdownEventInfo. It updates or adds
    /// the member in the stored room member list, refreshes the matching player view and then calls
    /// ApplyLeave.
    /// </summary>
    private void HandleSitdownEvent(int eventId, object data)
    {
        SitdownEventInfo eventInfo = (SitdownEventInfo)data;

        int characterId = LobbyManager.GetInstance().GetCharId();
        // When the seat in the message equals the local character id, only the notice is shown and
        // nothing else is updated.
        if (characterId == eventInfo.seat)
        {
            ShowApplyLeaveNotice(eventInfo.sitdownInfo.member.name);
            return;
        }

        // Messages whose logic sequence IsErrorMsg rejects are dropped before any table state
        // changes.
        if (IsErrorMsg(eventInfo.sitdownInfo.logicSeq))
        {
            return;
        }
        Debug.Log(" ========================== HandleUpdateSitdownEvent ==========================" + eventInfo.sitdownInfo.chair + " " + eventInfo.sitdownInfo.member.jetton);
        ShowApplyLeaveNotice(eventInfo.sitdownInfo.member.name);

        int Mepos = eventInfo.seat;
        // A negative seat means the sit-down failed, and only the failure message box is shown.
        if (Mepos < 0)
        {
            GameObject gameprefab = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);

            if (gameprefab != null)
            {
                UIMessageBoxPage page = gameprefab.GetComponent<UIMessageBoxPage>();

                if (page != null)
                {
                    page.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_TITLE), LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_SITDOWN_FAIL_CONTENT),
                                    OnSitdownFailConfirm);
                }
            }
            return;
        }

        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_PLAYER_SIT));
        RoomMember member = eventInfo.sitdownInfo.member;
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().GetRoomEnterBody();
        ClientProto.RoomMember[] player = roomInfo.memberlist;
        bool isFind = false;
        // Every stored member with the same id gets the new address, chair, ready flag and chip
        // count.
        for (int i = 0; i < player.Length; ++i)
        {
            if (player[i].id == member.id)
            {
                isFind = true;
                player[i].ip = member.ip;
                player[i].chair = member.chair;
                player[i].bReady = member.bReady;
                player[i].jetton = member.jetton;
            }
        }

        if (!isFind)
        {
            // Arrays cannot grow, so a new member is added by copying the old list into an array
            // one longer and putting the member last.
            roomInfo.memberlist = new ClientProto.RoomMember[player.Length + 1];
            for (int i = 0; i < player.Length; ++i)
            {
                roomInfo.memberlist[i] = player[i];
            }
            roomInfo.memberlist[player.Length] = member;
        }

        // With no player views yet, the whole seating is rebuilt from the room data; Mepos must
        // then be a valid index into mGamePlayerList. The same full rebuild happens when the local
        // account is the one sitting down. Any other player only has their own seat filled.
        if (mGamePlayerList.Count < 1)
        {
            ResetMemeberChair(LobbyManager.GetInstance().GetRoomEnterBody());
            if (mIsGameStart)
            {
                mGamePlayerList[Mepos].OnGameStart();
            }
        }
        else
        {
            AccountBaseInfo userInfo = LoginManager.GetInstance().GetAccountBaseInfo();
            if (userInfo.id == member.id)
            {
                ResetMemeberChair(LobbyManager.GetInstance().GetRoomEnterBody());
                if (mIsGameStart)
                {
                    mGamePlayerList[Mepos].OnGameStart();
                }
            }
            else
            {
                mGamePlayerList[Mepos].SetPlayer(member, Mepos, mRoomID);
                m_3DController.SwitchStronger(member);
                if (mIsGameStart)
                {
                    mGamePlayerList[Mepos].OnGameStart();
                }
            }
        }

        if (Mepos == characterId)
        {
            Debug.Log("Waiting for a new game!!");
        }
        // Runs after every path that reached a valid seat.
        ApplyLeave();
    }

    /// <summary>
    /// Clears each player's effects, then turns over the hole cards of every compared player except
    /// the local character.
    /// </summary>
    public void ShowOtherPlayersCards(DominoProto.SC_SUBS_COMP_CARDS_RES compCardsRes)
    {
        DominoProto.CmpPlayer[] resultPlayerList = compCardsRes.AllPlayerCmpRes;
        int characterId = LobbyManager.GetInstance().GetCharId();

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearEffect();
        }

        for (int i = 0; i < resultPlayerList.Length; i++)
        {
            if (characterId != resultPlayerList[i].CharId)
            {
                m_3DController.PlayerCardDown(resultPlayerList[i].CharId, resultPlayerList[i].holeCards, true);
            }
        }
    }

    /// <summary>
    /// Dispatches one game event in two passes. The first pass drops the event if IsErrorMsg
    /// rejects the logic sequence carried by its payload. Event types with no case in that pass,
    /// such as show-last-card, are never checked.
    /// </summary>
    private void HandleGameEvent(int eventId, object data)
    {
        GameEventInfo eventInfo = (GameEventInfo)data;

        bool isError = false;
        switch (eventInfo.eventType)
        {
            case (int)GameEventType.enEvent_RefreshTable:
                isError = IsErrorMsg(eventInfo.refreshInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerDealPoker:
                isError = IsErrorMsg(eventInfo.dealPokerInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerIdle:
                isError = IsErrorMsg(eventInfo.idleInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerReady:
                isError = IsErrorMsg(eventInfo.readyInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerBet:
                isError = IsErrorMsg(eventInfo.betInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerAllin:
                isError = IsErrorMsg(eventInfo.allinInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerFold:
                isError = IsErrorMsg(eventInfo.foldInfo.logicSeq);
                break;
            case (int)GameEventType.enEvent_PlayerTimeout:
                isError = IsErrorMsg(eventInfo.timeoutInfo.logicSeq);
                break;
        }

        if (isError)
        {
            return;
        }

        // Ready, bet-changed, pot-changed and leave events pass the check but have no action here.
        switch (eventInfo.eventType)
        {
            case (int)GameEventType.enEvent_RefreshTable:
                HandleRefreshEvent(eventInfo.refreshInfo);
                break;
            case (int)GameEventType.enEvent_PlayerDealPoker:
                HandlePlayerDealPokerEvnet(eventInfo.dealPokerInfo);
                break;
            case (int)GameEventType.enEvent_PlayerIdle:
                HandlePlayerIdleEvent(eventInfo.idleInfo);
                break;
            case (int)GameEventType.enEvent_PlayerReady:
                break;
            case (int)GameEventType.enEvent_PlayerBet:
                HandlePlayerBetEvent(eventInfo.betInfo);
                break;
            case (int)GameEventType.enEvent_PlayerAllin:
                HandlePlayerAllinEvent(eventInfo.allinInfo, true);
                break;
            case (int)GameEventType.enEvent_PlayerFold:
                HandlePlayerFoldEvent(eventInfo.foldInfo);
                break;
            case (int)GameEventType.enEvent_PlayerBetChanged:
                break;
            case (int)GameEventType.enEvent_TablePotChanged:
                break;
            case (int)GameEventType.enEvent_PlayerLeave:
                break;
            case (int)GameEventType.enEvent_PlayerTimeout:
                {
                    HandlePlayerTimeOutEvent(eventInfo.timeoutInfo);
                    break;
                }
            case (int)GameEventType.enEvent_PlayerShowLastCard:
                {
                    HandlePlayerShowLastCardEvent(eventInfo.showLastCardInfo);
                    break;
                }
        }
    }

    /// <summary>
    /// Reveals a player's last card. The mask is hidden only when the card belongs to the local
    /// character.
    /// </summary>
    private void ShowPlayerLastCard(DominoProto.SC_SUBS_SHOW_LAST_CARD lastCard)
    {
        int characterId = LobbyManager.GetInstance().GetCharId();
        bool hideMask = (characterId == lastCard.iCharId);
        m_3DController.ShowLastCard(lastCard.iCharId, lastCard.card, true, true, hideMask);
    }

    private void HandlePlayerShowLastCardEvent(DominoProto.SC_SUBS_SHOW_LAST_CARD lastCard)
    {
        int characterId = LobbyManager.GetInstance().GetCharId();
        bool hideMask = (characterId == lastCard.iCharId);
        m_3DController.ShowLastCard(lastCard.iCharId, lastCard.card, true, true, hideMask);
    }
    #endregion

    #region 牌面相关
    /// <summary>
    /// Coroutine version of the reveal. It clears effects, waits 0.7 seconds, turns over every
    /// other player's hole cards, then stays open for 3 more seconds.
    /// </summary>
    private IEnumerator IEShowOtherCards(DominoProto.SC_SUBS_COMP_CARDS_RES compCardsRes)
    {
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearEffect();
        }
        yield return new WaitForSeconds(0.7f);

        DominoProto.SC_SUBS_COMP_CARDS_RES showCardAndWinningsMsgBody = compCardsRes;
        int characterId = LobbyManager.GetInstance().GetCharId();
        for (int i = 0; i < showCardAndWinningsMsgBody.AllPlayerCmpRes.Length; ++i)
        {
            if (characterId == showCardAndWinningsMsgBody.AllPlayerCmpRes[i].CharId)
            {
                continue;
            }
            m_3DController.PlayerCardDown(showCardAndWinningsMsgBody.AllPlayerCmpRes[i].CharId, showCardAndWinningsMsgBody.AllPlayerCmpRes[i].holeCards);
        }

        yield return new WaitForSeconds(3.0f);
    }

    /// <summary>
    /// Later checks overwrite earlier ones, so all-in wins over call and call wins over check. For
    /// a check flag with a call value of 200 and an all-in value of 0, the call text is formatted
    /// with 200. With no flag and both values at 0, the text is empty.
    /// </summary>
    private string GetBetNoticeText(DominoProto.SC_SUBS_NOTICE_BET noticeBet)
    {
        bool bShowCheck = noticeBet.bShowCheck;
        long callValue = noticeBet.callValue;
        long allInVal = noticeBet.iAllInVal;

        string message = string.Empty;
        if (bShowCheck)
        {
            message = LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_TIPS_NOTE_2);
        }
        if (callValue > 0)
        {
            message = string.Format(LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_TIPS_NOTE_1), callValue);
        }
        if (allInVal > 0)
        {
            message = string.Format(LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_TIPS_NOTE_0), allInVal);
        }
        return message;
    }
    #endregion

    #region 需要重用或者未分类部分
    public int GetSmallBlind()
    {
        return mSmallBlind;
    }

    /// <summary>
    /// The amount is written as raw digits through ToString, not through NumberFormatter.
    /// </summary>
    private void AddChipsHistory(string playerName, long money)
    {
        string textId = LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_MOVEHISTORY_ADDCHIPS);
        textId = textId.Replace(MOVEHIS_KEY_NAME, playerName);
        textId = textId.Replace(MOVEHIS_KEY_MONEY, money.ToString());
        AddHisItem(textId);
    }

    /// <summary>
    /// Adds a bet to mAllGameChip, the running total of the table. It lights and expands the bet
    /// box, flies a chip into it, then counts the player's bet text and the table total up over 0.5
    /// seconds each.
    /// </summary>
    public void AddBetChips(long money, UnityEngine.UI.Text betText)
    {
        mAllGameChip += money;

        betText.transform.parent.GetComponent<UnityEngine.Animator>().enabled = true; //发光动画
        betText.transform.parent.GetComponent<UnityEngine.RectTransform>().DOScaleY(1, 0.4f); //按动画展开下注框
        MoveBetChips(money, betText.transform.parent.gameObject, true, 0.1f, false);
        JumpChipValue(money, betText, false, true, OnBetTextJumpEnd, 0.5f); //下注往上的值
        JumpChipValue(mAllGameChip, mTableJackPotText, true, false, null, 0.5f); //当前主池往上的值
    }

    /// <summary>
    /// The new-hand line is filled with the hand number and ends with a newline, which separates
    /// hands in the history.
    /// </summary>
    private void AddGameStartHistory(int gameNum)
    {
        string gameStartStr = LocManager.GetInstance().GetText(DominoTextId.KEY_GAME5_MOVEHISTORY_GAME_START);
        gameStartStr = gameStartStr.Replace(MOVEHIS_KEY_GAMENUM, gameNum.ToString());
        gameStartStr += "\n";
        AddHisItem(gameStartStr);
    }

    /// <summary>
    /// Maps bet type codes to localized templates: 1 fold, 2 check, 3 all-in, 4 call, 5 bet, 7
    /// blind and 8 raise. Any other code logs an error and adds no line.
    /// </summary>
    private void AddBetHistory(string playerName, int betType, long money)
    {
        DominoTextId textId;

        if (betType == 1)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_FORD;
        }
        else if (betType == 2)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_CHECK;
        }
        else if (betType == 3)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_ALLIN;
        }
        else if (betType == 4)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_CALL;
        }
        else if (betType == 8)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_RAISE;
        }
        else if (betType == 5)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_BET;
        }
        else if (betType == 7)
        {
            textId = DominoTextId.KEY_GAME5_MOVEHISTORY_BLIND;
        }
        else
        {
            Debug.LogError("Wrong!!! no BetType:" + betType);
            return;
        }
        string textIdAll = LocManager.GetInstance().GetText(textId);
        textIdAll = textIdAll.Replace(MOVEHIS_KEY_NAME, playerName);
        textIdAll = textIdAll.Replace(MOVEHIS_KEY_MONEY, money.ToString());
        AddHisItem(textIdAll);
    }

    /// <summary>
    /// 申请回大厅
    /// </summary>
    private void OnEscapeConfirm(enMessageBoxCallBackEvent result)
    {
        // The message box is closed for both answers. Only OK sets the current function and game,
        // shows the network tips page and asks the server to return to the lobby.
        UIManager.HidePage(UIManager.MessageBoxPagePath);

        if (result == enMessageBoxCallBackEvent.OK)
        {
            GameManager.GetInstance().SetCurrentFunc(FuncType.enFunc_DominoPage);
            GameManager.GetInstance().SetCurrentFuncGame(mGameID);
            UIManager.ShowPage(UIManager.NetTipsPage_PATH, false);
            // The return request is sent as JSON with only its command field set.
            ClientProto.CS_CMD_ROOM_BACKLOBBY body = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
            body.cmd = (int)ServerCmd.CMD_ROOM_BACKLOBBY;
            string bodyJson = JsonUtility.ToJson(body);
            NetManager.Send(bodyJson, false);
        }
    }
    #endregion
}
