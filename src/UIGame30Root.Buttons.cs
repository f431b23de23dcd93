/*
 * Wires the buttons of a card-table screen, in a main set and a parallel set whose fields end in
 * S, to shared handlers. Clicks become JSON requests sent through UIManager.SendGameMessage under
 * game id "30", each action with its own sub-command number. It also runs the odds drop-down,
 * whose open or closed state is kept in openOdd, animates money labels with DOTween, and builds a
 * list of up to five picked card codes in sendCard. Count-up tweens are collected in
 * mCountJumpTweenLst so that SetMyMoney can stop them before it writes a new balance. MyStart
 * registers global events, builds the view and starts a repeating jackpot poll, and
 * UnRegisterEvents and OnDestroy undo the registrations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.SceneManagement;

public partial class UIGame30Root : MonoBehaviour {

    /// <summary>
    /// Registers click handlers for both button sets. Each pair, such as lobby and lobbyS, calls
    /// the same method, so a behaviour change belongs in the handler rather than here.
    /// </summary>
    private void initbtn()
    {
        lobby.onClick.AddListener(onLobbyBtn);
        cashier.onClick.AddListener(onChargeMoney);
        dealOrDrw.onClick.AddListener(onChangeDealOrDraw);
        btnGmable.onClick.AddListener(onGambleBtn);
        saveBtn.onClick.AddListener(onSaveMoney);
        openRule.onClick.AddListener(onOpenRule);
        openBtnMusic.onClick.AddListener(onOpenOrCloseMusicBtn);
        refreshCoin.onClick.AddListener(onRefreshMoney);

        lobbyS.onClick.AddListener(onLobbyBtn);
        cashierS.onClick.AddListener(onChargeMoney);
        dealOrDrwS.onClick.AddListener(onChangeDealOrDraw);
        btnGmableS.onClick.AddListener(onGambleBtn);
        saveBtnS.onClick.AddListener(onSaveMoney);
        openRuleS.onClick.AddListener(onOpenRule);
        openBtnMusicS.onClick.AddListener(onOpenOrCloseMusicBtn);
        refreshCoinS.onClick.AddListener(onRefreshMoney);

        for (int i = 0; i < cardArry.Length; i++)
        {
            // The copy into index is needed because a for-loop variable is one variable shared by
            // every iteration's delegate. Capturing i directly would make every button pass
            // cardArry.Length. Button i sends the 1-based id i + 1.
            int index = i + 1;
            cardArry[i].GetComponent<Button>().onClick.AddListener(delegate ()
            {
                sendCardId(index);
            });
        }

        // Assumes clickCard has at least five entries. Each button passes its own 0-based slot
        // index, copied for the same capture reason as above.
        for (int i = 0; i < 5; i++)
        {
            int index = i;
            clickCard[i].GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnclickSendNum(index);
            });
        }

        send.onClick.AddListener(testHpFive);
        openBtn.onClick.AddListener(ViewChange);
        emptyBtn.onClick.AddListener(ViewChange);
        closeBtn.onClick.AddListener(CloseView);
    }
    /// <summary>
    /// Adds the two odds handlers only when kai is true and state is GAME_NORMAL; every other
    /// combination removes them. RemoveListener works with a method group because a new delegate
    /// for the same method and target compares equal. AddListener does not check for duplicates, so
    /// two true calls without a false call between them make one click run the handler twice.
    /// </summary>
    private void ChangeBtnListener(bool kai)
    {
        if (kai && (int)state == (int)UIGame30Root.STATE.GAME_NORMAL)
        {
            changeOdds.onClick.AddListener(onChangeOdds);
            maxOdds.onClick.AddListener(onMaxOddsBtn);
        }
        else
        {
            changeOdds.onClick.RemoveListener(onChangeOdds);
            maxOdds.onClick.RemoveListener(onMaxOddsBtn);
        }
    }

    /// <summary>
    /// Unity calls this on every enable, so these registrations are repeated on each disable/enable
    /// cycle. The list matches initbtn line for line.
    /// </summary>
    private void OnEnable()
    {
        lobby.onClick.AddListener(onLobbyBtn);
        cashier.onClick.AddListener(onChargeMoney);
        dealOrDrw.onClick.AddListener(onChangeDealOrDraw);
        btnGmable.onClick.AddListener(onGambleBtn);
        saveBtn.onClick.AddListener(onSaveMoney);
        openRule.onClick.AddListener(onOpenRule);
        openBtnMusic.onClick.AddListener(onOpenOrCloseMusicBtn);
        refreshCoin.onClick.AddListener(onRefreshMoney);

        lobbyS.onClick.AddListener(onLobbyBtn);
        cashierS.onClick.AddListener(onChargeMoney);
        dealOrDrwS.onClick.AddListener(onChangeDealOrDraw);
        btnGmableS.onClick.AddListener(onGambleBtn);
        saveBtnS.onClick.AddListener(onSaveMoney);
        openRuleS.onClick.AddListener(onOpenRule);
        openBtnMusicS.onClick.AddListener(onOpenOrCloseMusicBtn);
        refreshCoinS.onClick.AddListener(onRefreshMoney);

        for (int i = 0; i < cardArry.Length; i++)
        {
            int index = i + 1;
            cardArry[i].GetComponent<Button>().onClick.AddListener(delegate ()
            {
                sendCardId(index);
            });
        }
        for (int i = 0; i < 5; i++)
        {
            int index = i;
            clickCard[i].GetComponent<Button>().onClick.AddListener(delegate ()
            {
                OnclickSendNum(index);
            });
        }

        send.onClick.AddListener(testHpFive);
        openBtn.onClick.AddListener(ViewChange);
        emptyBtn.onClick.AddListener(ViewChange);
        closeBtn.onClick.AddListener(CloseView);
    }

    /// <summary>
    /// Stops every pending count-up tween before writing the new balance. Kill(false) ends a tween
    /// without completing it, so its OnComplete, which calls MoneyGame with the older target, never
    /// runs and cannot overwrite the value set here.
    /// </summary>
    public void SetMyMoney(long nm)
    {
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach(t=> {
                t.Kill(false);
            });
            mCountJumpTweenLst.Clear();
        }

        myMoney = nm;
        
        Debug.Log("gamble结束 我的钱为" + nm);
        // Both the main and the small money labels get the same formatted balance, which keeps
        // them in step.
        textMoney.text = WelrovoUtils.CountByDot(myMoney);
        textMoneyS.text = WelrovoUtils.CountByDot(myMoney);
    }

    /// <summary>
    /// True shows the Card_back child on all five small hand slots; false hides them.
    /// </summary>
    void ShowSmall(bool show)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("Card_back").gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Small-set max-odds action: uses the last betArry index, sets openOdd to true and then calls
    /// RecycleOddsToggleClick. With an empty betArry the index becomes -1, and betArry[a] inside
    /// SelectOdds throws.
    /// </summary>
    void onMaxOdds()
    {
        
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_coinend));
        changeOdds2(betArry.Count - 1);
        SelectOdds(betArry.Count - 1);
        openOdd = true;
        RecycleOddsToggleClick();
    }

    public int GetUILogicSeq()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// Main-set max-odds action. SelectOdds runs first and, through onChangeOdds, collapses the
    /// drop-down; changeOdds2 then receives the same last index.
    /// </summary>
    void onMaxOddsBtn()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_coinend));

        SelectOdds(betArry.Count - 1);
        changeOdds2(betArry.Count - 1);
    }

    /// <summary>
    /// Sends myWinCoin under sub-command 17. The (int) cast keeps only the low 32 bits, so an
    /// amount above int.MaxValue wraps unless the build turns on overflow checking.
    /// </summary>
    void SendSaveMoney()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = (int)myWinCoin;

        Debug.Log("发送保存钱币的消息:" + myWinCoin);
        string json = UnityEngine.JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 17, json);

    }

    /// <summary>
    /// Shows or hides the child named Button on each of the five main hand slots.
    /// </summary>
    void ChangeItemBtn(bool kai)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("Button").gameObject.SetActive(kai);
        }
    }

    /// <summary>
    /// Sends the current winnings under sub-command 12. onGambleBtnFromEnd and Bett send the same
    /// payload under sub-command 14.
    /// </summary>
    void onGambleBtn()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = (int)myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);

        string json = UnityEngine.JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 12, json);
    }

    void onGambleBtnFromEnd()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = (int)myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);

        string json = UnityEngine.JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 14, json);
    }

    /// <summary>
    /// A type of 0 returns before logging. Only 8, 9, 10, 11 and 12 map to a clip; any other value
    /// logs and plays nothing.
    /// </summary>
    internal void PlayBigBunsMusic(int winCardType)
    {
        if (winCardType == 0) {
            return;
        }
        
        Debug.Log("当前游戏类型为：" + winCardType);
        switch (winCardType)
        {
            case 8:
                PlayMusic(m4kAudioClip);
                break;
            case 10:
                PlayMusic(m5kAudioClip);
                break;
            case 9:
                PlayMusic(mStrFlushAudioClip);
                break;
            case 11:
                PlayMusic(mRoyalFlushAudioClip);
                break;
            case 12:
                PlayMusic(mHappyRoyalAudioClip);
                break;

        }
    }

    public static UIGame30Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Builds the small-set view from the cached room-enter body. The table's private data is a
    /// JSON string inside roomInfo.fixRoomPrivate, and sceneInfo is JSON nested inside that, parsed
    /// only when it is non-empty.
    /// </summary>
    private void initView()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body body = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
        ClientProto.FixRoomInfo roomInfo = body.roomInfo;
        JokerPokerProto.TableInfo tableInfo = UnityEngine.JsonUtility.FromJson<JokerPokerProto.TableInfo>(roomInfo.fixRoomPrivate);
        JokerPokerProto.JokerGameStatus status = tableInfo.gameStatus;
        if (tableInfo.sceneInfo != string.Empty)
        {
            JokerPokerProto.Gamble_Scene scene = UnityEngine.JsonUtility.FromJson<JokerPokerProto.Gamble_Scene>(tableInfo.sceneInfo);
            myPlayer.handCard = scene.GambleAmount;
        }

        // The viewer counts as a spectator only when the member list is non-empty and its first
        // entry is not the logged-in account; an empty list falls to the player branch. Spectators
        // lose the cashier, money and deal controls and see viewModeS.
        if (body.memberlist.Length != 0 && body.memberlist[0].id != RenteZo<LoginManager>.GetInstance().mAccountBaseInfo.id)
        {
            Debug.Log("我是观众");
            cashierS.gameObject.SetActive(false);
            textMoneyS.transform.parent.gameObject.SetActive(false);
            dealOrDrwS.gameObject.SetActive(false);
            viewModeS.SetActive(true);
        }
        else
        {
            Debug.Log("我是玩家");
            viewModeS.SetActive(false);
        }
        winCardTypeS.SetActive(false);
        BigBounsS.gameObject.SetActive(false);
        winRayolS.SetActive(false);

        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        // A gameUniqueId of 0 hides the round label, but its text is still written.
        roomPS.gameObject.SetActive(tableInfo.gameUniqueId == 0 ? false : true);
        roomPS.text = tableInfo.gameUniqueId.ToString();

        roomIdS.text = roomInfo.roomId.ToString();

        if (body.memberlist.Length > 0)
        {
            textNameS.text = body.memberlist[0].name;
            textMoneyS.text = WelrovoUtils.CountByDot(body.memberlist[0].jetton);
            // int.Parse throws FormatException if headPageURL is not a whole number, which ends
            // initView before the button and card setup below.
            headImgS.sprite = UIManager.GetHeadIconSprite(int.Parse(myPlayer.headPageURL));
        }

        // ChangeBtnListenerS and BtnListenerS add the odds handlers only if state is already
        // GAME_NORMAL. The deal button gets the first dealOrDraw sprite before showDealorChange
        // applies the table status.
        ShowSmall(false);
        clearWinCardType(false);
        ChangeBtnListenerS(true);
        BtnListenerS(true);
        setBtnColType();
        dealOrDrwS.transform.Find("Image").GetComponent<Image>().sprite = dealOrDraw[0];
        showDealorChange(tableInfo, status);
    }
    /// <summary>
    /// Returns true while mCardR is false.
    /// </summary>
    bool haichuHph()
    {
        return !mCardR;
    }

    //初始化牌型
    private void initCard()
    {
        // Resets the small hand: empties myCard, moves each of the five slots to y = -26 while
        // keeping its x, hides the ImageC child and disables the slot's own Image.
        myCard.Clear();
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHoldS[i].GetComponent<RectTransform>().anchoredPosition.x, -26);
            fiveHoldS[i].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHoldS[i].GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// 玩家输赢
    /// </summary>
    /// <param name="isDl"> 是否是荷官发出</param>
    public void MoneyGame(long moneyValue, Text txt, bool isDl, bool isWin, UIGame30Root.OnCallBack OnComplete = null, long init = 0, bool isWinJump = false, float playTime = 0.5f)
    {
        // Counts txt from init to moneyValue over playTime seconds, truncating each interpolated
        // value to long for display. The completion handler writes the exact moneyValue because
        // float interpolation loses whole units above 16,777,216. The tween is kept in
        // mTablePotChange.
        mTablePotChange = DG.Tweening.DOTween.To(delegate (float value1)
        {
            txt.text = WelrovoUtils.CountByDot((long)value1);
        }, (float)init, (float)moneyValue, playTime).OnComplete(delegate()
        {
            txt.text = WelrovoUtils.CountByDot(moneyValue);
            // Sound on completion: isWinJump takes priority, then the isDl loss sound, then the
            // isDl win sound; with both isWinJump and isDl false nothing plays. OnComplete, when
            // given, always receives 0.5f whatever playTime was.
            if (isWinJump)
            {
                SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
            }
            else if (isDl && !isWin)
            {
                SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_BettingAward));
            }
            else if (isDl && isWin)
            {
                SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_PeterAward));
            }
            
            if (OnComplete != null)
                OnComplete(0.5f);
        });
    }

    /// <summary>
    /// Coroutine that redraws the main hand from a hold-card reply; a non-SUCCESS stRet ends it
    /// without touching any sprite. Every row of holdCards overwrites the same fiveHold slots, and
    /// a 0.2 s pause follows the slot whose 1-based position equals cur_HoldCardNum, so the rows
    /// appear one after another.
    /// </summary>
    private IEnumerator RefreshHoldCard(JokerPokerProto.SC_SUBS_HOLD_CARD body)
    {
        if (body.stRet != (uint)GameLogicProto.TienLenGameReturnCodes.SUCCESS)
            yield break;

        for (int i = 0; i < body.holdCards.Length; i++)
        {
            for (int j = 0; j < body.holdCards[i].Length; j++)
            {
                // A card code is read as code / 16 for the row and code % 16 for a rank from 1 to
                // 13, giving sprite index row * 13 + rank - 1. For example, code 17 gives 1 * 13 +
                // 1 - 1 = 13.
                fiveHold[j].GetComponent<Image>().sprite = card30[(int.Parse(body.holdCards[i][j].ToString())) / 16 * 13 + (int.Parse(body.holdCards[i][j].ToString())) % 16 - 1];
                if (j + 1 == cur_HoldCardNum)
                {
                    yield return new WaitForSeconds(0.2f);
                }
            }
        }
    }


    /// <summary>
    /// Sends an empty JSON object with the gamble client tag, casting a sub-game message type to
    /// ServerCmd, unlike the senders above, which use CMD_GAME_MESSAGE with a numeric sub-command.
    /// </summary>
    void Gamble()
    {
        UIManager.SendGameMessage((ServerCmd)ClientProto.SubGameMsgType.SUBMSG_ID_CG_MSG, "30", (int)ClientProto.FIX_ROOM_CLIENT_TAG.FIX_ROOM_CLIENT_TAG_GAMBLE, "{}");
    }


    void Bett()
    {

        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = (int)myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);

        string json = UnityEngine.JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 14, json);
    }

    /// <summary>
    /// 每一手牌押注增加的筹码数额
    /// </summary>
    /// <returns></returns>
    private long GetChip(long a)
    {
        // Integer division truncates: a = 1000 with curRoomType 3 gives 333, and a curRoomType of
        // 0 throws DivideByZeroException. GetChip1 computes the same result.
        long chip = 0;
        chip = a / curRoomType;
        return chip;
    }

    /// <summary>
    /// Small-set counterpart of ChangeBtnListener, with the same GAME_NORMAL condition and the same
    /// add/remove pairing rule.
    /// </summary>
    void BtnListenerS(bool kai)
    {
        if (kai && (int)state == (int)UIGame30Root.STATE.GAME_NORMAL)
        {
            changeOddsS.onClick.AddListener(RecycleOddsToggleClick);
            maxOddsS.onClick.AddListener(onMaxOdds);
        }
        else
        {
            changeOddsS.onClick.RemoveListener(RecycleOddsToggleClick);
            maxOddsS.onClick.RemoveListener(onMaxOdds);
        }
    }

    /// <summary>
    /// Appends a card code while fewer than five are held; a sixth pick is ignored, but the display
    /// is still redrawn. A num from 1 to 52 is split into row (num - 1) / 13 and a rank from 1 to
    /// 13 and stored as row * 16 + rank; 53 becomes 0x42.
    /// </summary>
    private void OnclickSendNum(int num)
    {
        if (sendCard.Count < 5)
        {
            if (num == 53)
            {
                sendCard.Add(0x42);
            }
            else {
                // For example, num 14 gives 13 / 13 * 16 + 1 = 17, and num 13 gives 0 * 16 + 13 =
                // 13, because a remainder of 0 is mapped to rank 13.
                int card_num = (num - 1) / 13 * 16 + (num % 13 == 0 ? 13 : num % 13);
                sendCard.Add(card_num);
            }
        
        }

        string tx = null;
        for (int i = 0; i < sendCard.Count; i++)
        {
            // 66 is 0x42, the code stored for 53, and is drawn with smlCard[52]. Other codes use
            // the row * 13 + rank - 1 index, so 17 maps back to smlCard[13], which is num - 1.
            if (sendCard[i] == 66)
            {
                clickCard[i].sprite = smlCard[52];
            }
            else {
                clickCard[i].sprite = smlCard[sendCard[i] / 16 * 13 + sendCard[i] % 16 - 1];
            }
            
            // tx starts as null, and concatenating null yields an empty string, so the text begins
            // with a space before the first code.
            tx = tx + " " + sendCard[i];
        }
        sendTxt.text = "Send : /n" + tx;
    }

    /// <summary>
    /// Plays clip on the dedicated effect source, replacing whatever clip it held. Background music
    /// is paused first only when IsPlayBGEffectSound is set. A null clip throws at clip.name.
    /// </summary>
    private void PlayMusic(AudioClip clip)
    {
        Debug.Log("当前音乐名称： " + clip.name);

        if (IsPlayBGEffectSound)
        {
            SoundManager.GetInstance().Pause_BGM();
        }
        mEffectAudioSource.clip = clip;
        mEffectAudioSource.Play();
    }

    /// <summary>
    /// Sets myOdds from betArry[a] and copies it into both odds labels. openOdd is forced to true
    /// before onChangeOdds so that call takes its closing branch, which means picking a value
    /// always collapses the drop-down.
    /// </summary>
    private void SelectOdds(int a)
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_coinend));
        myOdds = betArry[a];
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        openOdd = true;
        onChangeOdds();
    }

    /// <summary>
    /// For each small hand slot, both the card and its button call OnClickFiveHoldCard with that
    /// slot's index. The lambdas cannot be removed one by one, so the off path uses
    /// RemoveAllListeners. That also drops any other runtime listeners on these buttons, while
    /// persistent inspector listeners stay.
    /// </summary>
    private void BtnListenerModle(bool kai)
    {       
        for (int i = 0; i < fiveHoldS.Length;i++)
        {
            if (kai && (int)state == (int)UIGame30Root.STATE.GAME_NORMAL)
            {
                int num = i;
                fiveHoldS[i].onClick.AddListener(() =>
                {
                    OnClickFiveHoldCard(num);
                });
                fiveHoldBtnS[i].onClick.AddListener(() =>
                {
                    OnClickFiveHoldCard(num);
                });
            }
            else
            {
                fiveHoldS[i].onClick.RemoveAllListeners();
                fiveHoldBtnS[i].onClick.RemoveAllListeners();
            }
        }
    }

    /// <summary>
    /// 提示返回大厅
    /// </summary>
    private void ShowBackLobby()
    {
        // Opens the shared message box page. If it has no UIMessageBoxPage component nothing more
        // happens; otherwise it shows an OK/Cancel notice and passes backlobby as its callback.
        GameObject gameObject = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
        UIMessageBoxPage page = gameObject.GetComponent<UIMessageBoxPage>();
        if (page != (UIMessageBoxPage)null)
        {
            page.SetMsgBox(enMessageBoxType.enMessageBoxType_OKCANCEL, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_BACKPAGE_BACK_MAKESURE), backlobby);
        }
    }

    /// <summary>
    /// 每一手牌押注增加的筹码数额
    /// </summary>
    /// <returns></returns>
    private long GetChip1(long a)
    {
        long chip = 0;
        chip = a / curRoomType;
        return chip;
    }

    void RefreshOddShow()
    {
        ReloadOdds();
    }

    /// <summary>
    /// Picks the small-set bonus image: type 1 uses bounsRew[1] and type 2 uses bounsRew[0]; any
    /// other type only logs.
    /// </summary>
    void GetBigBreadType(int ty,long gamble,int dealerDraw,int drWin)
    {
        switch (ty)
        {
            case 1:
                BigBounsS.transform.Find("Image_Local").GetComponent<Image>().sprite = bounsRew[1];
                break;
            case 2:
                BigBounsS.transform.Find("Image_Local").GetComponent<Image>().sprite = bounsRew[0];
                break;
            default:
                Debug.Log("当前奖励没有任何触发大奖 奖励类型为 " + ty);
                break;

        }
    }

    /// <summary>
    /// Starts the audio first, then registers the global events, loads assets and runs initView.
    /// After that, SendJokerpotScore begins repeating: first ten seconds after this call, then
    /// every ten seconds. InvokeRepeating finds the method by its name string, so renaming
    /// SendJokerpotScore stops the poll without a compile error.
    /// </summary>
    public void MyStart()
    {
        IsPlayBGEffectSound = true;
        SoundManager.GetInstance().Play_BGM(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_BG), true);
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_IN));
        // These three registrations must match the RemoveListener calls in UnRegisterEvents and
        // OnDestroy. New delegates on the same method and target compare equal, so those calls can
        // remove them.
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(GlobalEvent.ONSENDJOKERPOT, this.SendJokerpotScoreHandler);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(GlobalEvent.GAMBLE, this.OnGamble);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(GlobalEvent.ONCHARGE, this.OnCharge);
        this.LoadBundleRes();

        initView();

        InvokeRepeating("SendJokerpotScore", 10, 10);
        GetFixData();

    }

    //整牌
    IEnumerator DoCards(JokerPokerProto.SC_SUBS_HOLD_CARD a)
    {
        yield break;
    }


    /// <summary>
    /// Completion handler of the closing tween in onChangeOdds; it hides the list only after the
    /// list has shrunk to zero height.
    /// </summary>
    void ShowOddsBtn()
    {
        oddsScroll.SetActive(false);
    }

    /// <summary>
    /// Must be started with StartCoroutine. After three seconds it hides every object in
    /// openOrCloseErr.
    /// </summary>
    IEnumerator OpenOrClopeError(bool a)
    {

        yield return new WaitForSeconds(3f);

        for (int i = 0; i < openOrCloseErr.Length; i++)
        {
            openOrCloseErr[i].SetActive(false);
        }
    }

    /// <summary>
    /// Toggles the odds drop-down according to openOdd. Opening activates the list first and grows
    /// it to 60 units per betArry entry, capped at 300: 3 entries give 180, and 7 would give 420,
    /// clamped to 300. Closing shrinks it to 0 and deactivates it only when the tween ends. The
    /// arrow is turned 180° while the list is open.
    /// </summary>
    void onChangeOdds()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        if (!openOdd)
        {
            oddsScroll.SetActive(true);
            int height = Math.Ceiling((float)betArry.Count) * 60 > 300 ? 300 : (int)Math.Ceiling((float)betArry.Count) * 60;
            (oddsScroll.transform as RectTransform).DOSizeDelta(new Vector2(143, height), 0.2f);
            openOdd = true;
            changeOdds.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 180);
        }
        else
        {
            (oddsScroll.transform as RectTransform).DOSizeDelta(new Vector2(143, 0), 0.2f).OnComplete(ShowOddsBtn);
            changeOdds.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 0);
            openOdd = false;
        }
    }

    /// <summary>
    /// Removes the three listeners MyStart registered, and skips everything when the non-creating
    /// accessor returns null. OnDestroy repeats this when Unity destroys the object.
    /// </summary>
    private void UnRegisterEvents()
    {
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != (RenteZo<GlobalEventNotify>)null)
        {
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(GlobalEvent.ONSENDJOKERPOT, this.SendJokerpotScoreHandler);
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(GlobalEvent.GAMBLE, this.OnGamble);
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(GlobalEvent.ONCHARGE, this.OnCharge);
        }
    }

    /// <summary>
    /// Shows the wait-tips page and then sends sub-command 18 with the winnings; RefreshMoney does
    /// the same.
    /// </summary>
    void onRefreshMoney()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = (int)myWinCoin;
        Debug.Log("发送刷新钱币的消息");
        string json = UnityEngine.JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 18, json);
    }

    public bool isAnimaEnd
    {
        get { return this.animaEnd; }
    }

    /// <summary>
    /// Does nothing when cardWinType is 0. The label sprite uses txtType[cardWinType], while
    /// cardTypeOddsS is indexed by cardWinType - 1. Type 12 hides the frame image and sizes the
    /// label 805 × 212; every other type shows the frame and sizes the label 1043 × 133.
    /// </summary>
    void showWinAnimControCom()
    {
        if (cardWinType != 0)
        {
            winCardTypeS.transform.Find("WIN").GetComponent<Image>().sprite = txtType[cardWinType];
            if (cardWinType == 12)
            {
                winCardTypeS.GetComponent<Image>().enabled = false;
                winCardTypeS.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(805, 212);
            }
            else
            {
                winCardTypeS.GetComponent<Image>().enabled = true;
                winCardTypeS.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(1043, 133);
            }
            // The outline and image on the matching cardTypeOddsS row are shown only when isDeal
            // is false.
            cardTypeOddsS[cardWinType - 1].transform.Find("name").GetComponent<Outline>().enabled = (!isDeal);
            cardTypeOddsS[cardWinType - 1].transform.Find("num").GetComponent<Outline>().enabled = (!isDeal);
            cardTypeOddsS[cardWinType - 1].transform.Find("Image").gameObject.SetActive(!isDeal);

        }


    }

    /// <summary>
    /// Removes the code at slot num when that slot exists. An empty list returns before redrawing;
    /// an out-of-range num leaves the list unchanged but still redraws. For example, [17, 5, 66]
    /// with num 1 becomes [17, 66], the codes shift left, and slots 2 to 4 show btnCirlImag[0].
    /// </summary>
    void DelSendCard(int num)
    {
        if (sendCard.Count == 0)
        {
            return;
        }
        if (sendCard.Count > num)
        {
            sendCard.RemoveAt(num);
        }


        string tx = null;
        for (int i = 0; i < 5; i++)
        {
            if (i < sendCard.Count)
            {
                if (sendCard[i] == 66)
                {
                    clickCard[i].sprite = smlCard[52];
                }
                else
                {
                    clickCard[i].sprite = smlCard[sendCard[i] / 16 * 13 + sendCard[i] % 16 - 1];
                }

                tx = tx + " " + sendCard[i];
            }
            else
            {
                clickCard[i].sprite = btnCirlImag[0];
            }
        }
        sendTxt.text = "Send : /n" + tx;
    }

    /// <summary>
    /// Starts a count-up on a label and returns its length in seconds, or 0 when the label text
    /// cannot be parsed. The current value is the part after the last ':' with commas removed, and
    /// the duration comes from the gap a = |current - test|.
    /// </summary>
    public float JumpNum(long test, Text clickbtn, bool is_five, bool isWin, float playTime, float all_time = -1)
    {
        all_time = 0f;
        long money = -1;

        string[] temp = clickbtn.text.Split(new char[] { ':' });
        if (long.TryParse(temp[temp.Length - 1].Replace(",", string.Empty), out money))
        {
            long a = money - test > 0 ? money - test : test - money;
            List<float> time_list = new List<float>();

            // A gap under 100 takes a / 100 s, so 50 gives 0.5 s. Larger gaps add one step per
            // three-digit group: 12345 gives steps of 345, 200 and 100, totalling 3.45 + 2 + 1 =
            // 6.45 s. A group below 100 is widened by 1000 when a ≥ 1000 (1050 gives 10.5 s) and
            // otherwise adds 0.
            if (a < 100)
            {
                all_time = a / 100f;
                time_list.Add(all_time);
            }
            else
            {
                for (; a > 0; a /= 10)
                {
                    long temp_b = a % 1000;
                    if (temp_b < 100)
                    {
                        temp_b = a >= 1000 ? 1000 + temp_b : 0;
                    }
                    all_time += temp_b / 100f;
                    time_list.Add(temp_b / 100f);
                    a -= temp_b;
                }
            }
            if (time_list.Count <= 0)
            {
                SoundManager.GetInstance().Play_SE_second_Stop();
                MoneyGame(test, clickbtn, is_five, isWin, null);
                return 0;
            }
            print("all time is " + all_time);
            // Created on first use; SetMyMoney kills and clears every tween stored here.
            if (mCountJumpTweenLst == null)
            {
                mCountJumpTweenLst = new List<Tween>();
            }
                long score = 0;
                // Each update shows the running score and then adds (long)time_list[0], so the
                // label climbs in fixed steps on a linear ease that starts after playTime seconds.
                // On completion, MoneyGame sets the exact test value.
                Tween t = DOTween.To(delegate(float value1)
            {
                if (isWin) clickbtn.text = WelrovoUtils.CountByDot(score);
                else clickbtn.text = WelrovoUtils.CountByDot(score);
                score += (long)time_list[0];
            }, 0, all_time, all_time).SetDelay(playTime).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                SoundManager.GetInstance().Play_SE_second_Stop();
                MoneyGame(test, clickbtn, is_five, isWin, null);
            });

            mCountJumpTweenLst.Add(t);
        }
        return all_time;
    }

    private void OnDestroy()
    {
        if (RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate() != (RenteZo<GlobalEventNotify>)null)
        {
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(GlobalEvent.ONSENDJOKERPOT, this.SendJokerpotScoreHandler);
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(GlobalEvent.GAMBLE, this.OnGamble);
            RenteZo<GlobalEventNotify>.GetInstanceWithoutCreate().RemoveListener(GlobalEvent.ONCHARGE, this.OnCharge);
        }
    }

    void RefreshMoney()
    {
        SoundManager.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        JokerPokerProto.CS_SUBS_GAME_START request = new JokerPokerProto.CS_SUBS_GAME_START();
        request.iBet = (int)myWinCoin;
        Debug.Log("发送刷新钱币的消息");
        string json = UnityEngine.JsonUtility.ToJson(request);
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "30", 18, json);
    }

    /// <summary>
    /// Kills a tween without running its completion callback. It is static so it can be passed as a
    /// method group, for example to List.ForEach.
    /// </summary>
    static void animKillNor(Tween t)
    {
        t.Kill(false);
    }
}
