/*
 * Drives a five-card joker poker screen in Unity that updates two parallel sets of views, the
 * plain ones and those whose names end in S, mostly together. The game-start handler stops pending
 * count-up tweens, stores the bet and balance from the server message, resets both view sets and
 * starts the dealing coroutines, while cardRot records that the first deal has happened. Hold
 * toggles share the myCard index list with ReloadMyCard. A test panel builds card codes in
 * sendCard and shows the server's reply with the same code-to-sprite formula. CountTextTo animates
 * a number into a Text and keeps its tweens in mCountJumpTweenLst, and ProcessNeedRevertGame
 * checks incoming sequence numbers against mLogicSeq.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

public partial class UIGame30Root : MonoBehaviour
{
    /// <summary>
    /// Leaves the game only when no normal-mode round is running; during a Gaming round in
    /// STATE.GAME_NORMAL it shows the back-title tip and returns. JokerCloseGmClick follows the
    /// same steps.
    /// </summary>
    private void OnGameStateUpdate()
    {
        if (mGameState == GameState.Gaming && state == STATE.GAME_NORMAL)
        {
            GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            // If the tip page or its UITipsPage can't be found, nothing is shown, but the method
            // still returns without leaving.
            if (obj != null)
            {
                UITipsPage component = obj.GetComponent<UITipsPage>();
                if (component != null)
                {
                    string msg = RenteZo<LocManager>.GetInstance().GetText(global::FivePokerTextId.KEY_GAME5POKER_BACKTITLE);
                    component.OpenTipsPage(msg, 1f);
                }
            }
            return;
        }
        // Only reached when no round is running: play the exit sound, then hand off through HidePage
        // and BackToLobby.
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_OUT));
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        BackToLobby();
    }
    /// <summary>
    /// Empties the held-card indexes and drops every S slot back to y = -26, the lowered position
    /// Five_holding uses, hiding its hold overlay and frame image; the plain fiveHold slots are not
    /// touched here.
    /// </summary>
    private void ReloadMyCard()
    {
        myCard.Clear();
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(fiveHoldS[i].GetComponent<RectTransform>().anchoredPosition.x, -26f);
            fiveHoldS[i].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHoldS[i].GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// 收到游戏开始服务器返回
    /// </summary>
    /// <param name="msg">Message.</param>
    private void SC_SUBS_GAME_START(JokerPokerProto.SC_SUBS_GAME_START msg)
    {
        UnityEngine.Debug.Log("游戏开始++++接收第一次卡牌++++++++");

        // Kill(false) stops earlier count-up tweens without running their OnComplete, so an old
        // animation can't later overwrite the balance set below.
        if (mCountJumpTweenLst != null)
        {
            mCountJumpTweenLst.ForEach((Action<Tween>)((Tween xta) => { xta.Kill(false); }));
            mCountJumpTweenLst.Clear();
        }

        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = msg.iBet.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = msg.iBet.ToString();

        mGameState = GameState.Gaming;
        isDeal = true;
        myWinCoin = 0;

        // myOdds and myMoney come straight from the message; the jackpot scores further down are
        // cast to int before display.
        myOdds = msg.iBet;
        myMoney = msg.allPacketJetton;
        mCardR = true;
        BigBouns.gameObject.SetActive(false);
        btnGmable.gameObject.SetActive(false);
        changeTitle.SetActive(true);
        changeTitleS.SetActive(true);
        winCardType.SetActive(false);
        ReloadOdds();
        // Restores full opacity on every card face in both sets.
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("poker").GetComponent<Image>().color = new Color(1, 1, 1, 1);
            fiveHoldS[i].transform.Find("poker").GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
        SitchCardView(false);
        IsBoltOddsBtn(false);
        RegisterDispatchMVHandle();
        SetHoldBtnStatus(true);
        ResetHeldCards();
        if (state == STATE.GAME_NORMAL)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE_second(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CHIPS_FLY));
        }
        
        // Counts textMoney toward the new balance with useFormat on and no delay; the returned
        // duration is not used.
        CountTextTo(this.myMoney, this.textMoney, true, false, -0f);
        // The period labels are hidden when periode is 0 and shown otherwise.
        roomP.transform.parent.gameObject.SetActive(msg.periode == 0 ? false : true);
        roomPS.transform.parent.gameObject.SetActive(msg.periode == 0 ? false : true);
        roomP.text = msg.periode.ToString();
        roomPS.text = msg.periode.ToString();

        //首次服务器返回
        if (cardRot == false)
        {
            // Runs only on the first start, while cardRot is still false.
            UIGame30SitchFruits.GetInstance().Clear();
            UIGame30SitchFruits.GetInstance().SetCards(msg.cardList);
        }

        // judge5joker ends true only if every card is 66; the first other card sets it false and
        // stops the scan. Example: five 66s give true, {66, 3, ...} gives false. An empty list
        // leaves the previous value.
        foreach (var i in msg.cardList)
        {
            if (i == 66)
            {
                judge5joker = true;
            }
            else
            {
                judge5joker = false;
                break;
            }
        }
        // The three coroutines get cardRot's value from before it is set true on the next lines,
        // so only the first deal passes false.
        StartCoroutine(GameStart(cardRot, msg.cardList));
        StartCoroutine(GameStartSmall(cardRot, msg.cardList));
        StartCoroutine(RevertPockerCard());
        cardRot = true;

        
        ReloadJackedOrd((int)msg.localJackpotScore, (int)msg.onlineJackpotScore);
        ReloadJacked((int)msg.localJackpotScore, (int)msg.onlineJackpotScore);

        BigBounsS.gameObject.SetActive(false);
        btnGmableS.gameObject.SetActive(false);
        changeTitleS.SetActive(true);
        winCardTypeS.SetActive(false);
        // Clears myCard so holds from the previous hand don't carry over.
        ReloadMyCard();
        StartCoroutine(ShowCardBacks(true));
        clearWinCardType(false);
        SetOddsBtnStatus(false);
        RegisterDispatchMVHandleS();
        SitchCardViewS(true);
        CountTextTo(this.myMoney, this.textMoneyS, true, false, -0f);
        roomPS.text = msg.periode.ToString();
    }


    /// <summary>
    /// Builds one button per betArry entry in each odds container; each button's label and name are
    /// the bet value, and its click passes the entry's index.
    /// </summary>
    private void init()
    {
        for (int i = 0; i < betArry.Count; i++)
        { 
            // Copies the loop index so each listener keeps its own value; capturing i directly
            // would give every button the index left after the loop ends.
            int action = i;
            GameObject openOdd = Instantiate(betOddsPerfbe);
            GameObject openOddS = Instantiate(betOddsPerfbeS);
            openOdd.transform.SetParent(oddsContainer.transform);
            openOdd.transform.localPosition = new Vector3(0, 0, 0);
            openOdd.transform.localScale = new Vector3(1, 1, 0);
            openOdd.SetActive(true);
            openOdd.transform.Find("Text").GetComponent<Text>().text = betArry[i].ToString();
            openOdd.name = betArry[i].ToString();

            openOddS.transform.SetParent(oddsContainerS.transform);
            openOddS.transform.localPosition = new Vector3(0, 0, 0);
            openOddS.transform.localScale = new Vector3(1, 1, 0);

            openOddS.SetActive(true);
            openOddS.transform.Find("Text").GetComponent<Text>().text = betArry[i].ToString();
            openOddS.name = betArry[i].ToString();
            openOdd.GetComponent<Button>().onClick.AddListener(() => onClickodds(action));
            openOddS.GetComponent<Button>().onClick.AddListener(() => onClickoddsS(action));
            // Even-indexed entries get a faint white tint, giving alternating rows.
            if (i % 2 == 0)
            {
                openOdd.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
                openOddS.GetComponent<Image>().color= new Color(1, 1, 1, 0.1f);
                openOdd.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
                openOddS.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
            }

        }

    }



    /// <summary>
    /// Resets the test panel: shows it, clears the three text fields and the pending sendCard list,
    /// hides the win banner and puts back the default sprites on all five send and receive slots.
    /// </summary>
    private void hideAndClear()
    {
        testObj.SetActive(true);
        sendTxt.text = "Send : ";
        reciveTxt.text = "RECIVE : /n";
        cardTypeTxt.text = "CardType : /n";
        sendCard.Clear();
        winCardType.SetActive(false);
        for (int i = 0; i < 5; ++i)
        {
            clickCard[i].sprite = btnCirlImag[0];
            reciveCard[i].sprite = btnCirlImag[1];
        }
    }
    /// <summary>
    /// 展开赔率buttons
    /// </summary>
    private void RecycleOddsToggleClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_CLICK));
        // openOdd tracks whether the S odds list is open, and each click flips it.
        if (!openOdd)
        {
            oddsScrollS.SetActive(true);
            // Height example: 5 bets give ceil(5)*60 = 300, not above 565, so the height is 5*90 =
            // 450; 10 bets give 600, so the cap of 565 is used.
            int height = Math.Ceiling(((float)(betArry.Count)))*60 > 565 ? 565: (int)Math.Ceiling(((float)(betArry.Count)))*90;
            oddsScrollS.transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(200, height), 0.2f);
            openOdd = true;
            changeOddsS.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0, 180);
        }
        //关闭赔率栏
        else
        {
            // On close the list shrinks to zero height over 0.2 s and is deactivated only in
            // OnComplete, so it stays visible while shrinking.
            oddsScrollS.transform.GetComponent<RectTransform>().DOSizeDelta(new Vector2(200, 0f), 0.2f).OnComplete(delegate
            {
                oddsScrollS.SetActive(false);
            });
            openOdd = false;
            changeOddsS.transform.Find("UIarrow").localRotation = Quaternion.Euler(0, 0,0);
        }
    }

    /// <summary>
    /// 点击发送卡牌
    /// </summary>
    private void sendCardId(int id)
    {
    

        // At most five codes are kept; once the list is full, further clicks add nothing, but the
        // slots and text are still redrawn.
        if (sendCard.Count < 5)
        {
            if (id == 53)
            {
                //52+17位置即大王
                sendCard.Add(66);
            }
            else
            {
                // Maps ids 1 to 52 to codes with 16 slots per block of 13: id 1 gives 1, id 13
                // gives 13, id 14 gives 17, id 52 gives 3*16+13 = 61.
                int newId = ((id - 1) / 13) * 16 + (id % 13 == 0 ? 13 : id % 13);
                sendCard.Add(newId);
            }
        }
        string send = null;
        for (int i = 0; i < sendCard.Count; ++i)
        {
            if (sendCard[i] == 66)
            {
                clickCard[i].sprite = smlCard[52];
            }
            else
            {
                // Reverses the mapping above into a sprite index counted from 0: code 17 gives
                // 1*13+1-1 = 13, code 61 gives 3*13+13-1 = 51, and code 66 uses smlCard[52].
                clickCard[i].sprite = smlCard[sendCard[i] / 16 * 13 + sendCard[i] % 16 - 1];
            }
            send = send + " " + sendCard[i];
        }
        sendTxt.text = "Send : /n" + send;
    }

    /// <summary>
    /// gm按钮关闭
    /// </summary>
    private void JokerCloseGmClick()
    {
        // Same guard and exit path as OnGameStateUpdate: during a normal-mode round it only shows
        // the tip.
        if (mGameState == GameState.Gaming && state == STATE.GAME_NORMAL)
        {
            GameObject obj = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (obj != null)
            {
                UITipsPage component = obj.GetComponent<UITipsPage>();
                if (component != null)
                {
                    string msg = RenteZo<LocManager>.GetInstance().GetText(global::FivePokerTextId.KEY_GAME5POKER_BACKTITLE);
                    component.OpenTipsPage(msg, 1f);
                }
            }
            return;
        }
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_OUT));
        UIManager.HidePage(UIManager.WaitTipsPage_PATH);
        BackToLobby();
    }
    /// <summary>
    /// 关闭赔率栏
    /// </summary>
    private void RecycleOddsHide()
    {
        // Hides the plain odds list at once, without a tween and without changing openOdd.
        oddsScroll.SetActive(false);
    }
    /// <summary>
    /// 隐藏或显示hold按钮
    /// </summary>
    private void SitchFiveholdBtn(bool active)
    {
        for(int i =0;i<5;i++)
        {
            // Only the S set's hold buttons change; SetHoldBtnStatus covers the plain set.
            fiveHoldS[i].transform.Find("Button").gameObject.SetActive(active);
        }
       
    }

    /// <summary>
    /// 获取输赢结果
    /// </summary>
    /// <param name="msg"></param>
    private void SC_SUBS_GM_MESSAGE(JokerPokerProto.SC_SUBS_GM_MESSAGE msg)
    {
        UnityEngine.Debug.Log("接收GM的结果+++++++++++++");
        string recive = null;
        // Each returned code is drawn with the same code-to-sprite formula as sendCardId;
        // reciveCard needs at least as many slots as keyCardList has entries.
        for (int i = 0; i < msg.keyCardList.Length; ++i)
        {
            recive = recive + " " + msg.keyCardList[i];
            if (msg.keyCardList[i] == 66)
            {
                reciveCard[i].sprite = smlCard[52];
            }
            else
            {
                reciveCard[i].sprite = smlCard[msg.keyCardList[i] / 16 * 13 + msg.keyCardList[i] % 16 - 1];
            }
        }

        // cardType indexes txtType directly, so it must fall within that array.
        winCardType.transform.Find("WIN").GetComponent<Image>().sprite = txtType[msg.cardType];
        winCardType.SetActive(true);

        // Clearing sendCard lets the next selection start a new set of five.
        sendCard.Clear();
        reciveTxt.text = "RECIVE : /n" + recive;
        cardTypeTxt.text = "CardType : /n" + msg.cardType.ToString();
    }

    /// <summary>
    /// 收集保存hold按钮事件，并点击显示
    /// </summary>
    /// <param name="button"></param>
    private void Five_holding(int button)
    {
        // Toggles this card's index in myCard and mirrors the change on both sets. A held card is
        // raised to y = -10 with its overlay and frame shown and its hold buttons hidden;
        // releasing it lowers it to -26 and shows the buttons again. HoldCardVertical does the
        // same.
        if (myCard.Contains(button))
        {
            //hold or delete
            myCard.Remove(button);
            fiveHold[button].transform.Find("ImageC").gameObject.SetActive(false);

            fiveHold[button].GetComponent<Image>().enabled = false;
            fiveHold[button].transform.DOLocalMoveY(-26, 0.1f);

            fiveHoldS[button].transform.Find("ImageC").gameObject.SetActive(false);

            fiveHoldS[button].GetComponent<Image>().enabled = false;
            fiveHoldS[button].transform.DOLocalMoveY(-26, 0.1f);




            UnityEngine.Debug.Log("隐藏hold 放下卡牌");

            fiveHoldBtn[button].gameObject.SetActive(true);
            fiveHoldBtnS[button].gameObject.SetActive(true);
        }
        else
        {

            myCard.Add(button);
            fiveHold[button].transform.Find("ImageC").gameObject.SetActive(true);

            fiveHold[button].GetComponent<Image>().enabled = true;
            fiveHold[button].transform.DOLocalMoveY(-10, 0.1f);

            fiveHoldS[button].transform.Find("ImageC").gameObject.SetActive(true);

            fiveHoldS[button].GetComponent<Image>().enabled = true;
            fiveHoldS[button].transform.DOLocalMoveY(-10, 0.1f);

            UnityEngine.Debug.Log("显示hold 抬起卡牌");

            fiveHoldBtn[button].gameObject.SetActive(false);
            fiveHoldBtnS[button].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 数字格式化后显示到文本
    /// </summary>
    private void SetCountText(long value, Text text, bool useFormat, bool padZero, string[] format)
    {
        string content = string.Empty;
        // padZero takes precedence over useFormat: 1234 with padZero gives "000001234", while
        // numbers of nine or more digits are left as they are.
        if (padZero)
        {
            content = value.ToString().PadLeft(9, '0');
        }
        else if (useFormat)
        {
            content = WelrovoUtils.CountByDot(value);
        }
        else
        {
            content = value.ToString();
        }
        // With a non-empty format array the text is built through SetFormattedText; otherwise the raw content
        // is assigned.
        if (format != null && format.Length != 0)
        {
            SetFormattedText(format, text, content);
        }
        else
        {
            text.text = content;
        }
    }

    /// <summary>
    /// 注册或移除赔率按钮事件
    /// </summary>
    private void IsBoltOddsBtn(bool active)
    {
        // Listeners are attached only when active is true in STATE.GAME_NORMAL, and any other call
        // removes them. AddListener doesn't check for an existing entry, so two true calls in a
        // row register the handlers twice.
        if (active && state == STATE.GAME_NORMAL)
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
    /// 发起游戏开始请求
    /// </summary>
    private void Make_gameStart()
    {
        // Only opens the rule page; nothing is sent to the server here.
        UIManager.ShowPage(UIManager.GAME30_RULE_PAGE_PATH, false);
    }

    /// <summary>
    /// 隐藏、显示牌背面
    /// </summary>
    private void Card5fbg(bool isShow)
    {
        for (int i = 0; i < 5; i++)
        {
            // Shows or hides the hold overlay and frame image on every S slot, the same parts
            // ReloadMyCard hides.
            fiveHoldS[i].transform.Find("ImageC").gameObject.SetActive(isShow);
            fiveHoldS[i].GetComponent<Image>().enabled = isShow;
        }
    }
    /// <summary>
    /// 设置hold按钮显示
    /// </summary>
    /// <param name="active"></param>
    private void SetHoldBtnStatus(bool active)
    {
        for (int i=0;i<5;i++)
        {
            // Only the plain set's hold buttons change.
            fiveHold[i].transform.Find("Button").gameObject.SetActive(active);
        }
        
    }

    /// <summary>
    /// 点击设置赔率
    /// </summary>
    /// <param name="index"></param>
    private void onClickodds(int index)
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(FivePokerSoundId.FivePoker_GAME_coinend));
        // index is the betArry position captured in init.
        myOdds = betArry[index];
        changeOdds.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        changeOddsS.transform.parent.Find("TextNum").GetComponent<Text>().text = myOdds.ToString();
        // openOdd is forced true before onChangeOdds runs.
        openOdd = true;
        onChangeOdds();
    }
    private static void KillTween(Tween tween)
    {
        // Kills without completing, like the lambda used in SC_SUBS_GAME_START.
        tween.Kill(false);
    }

    /// <summary>
    /// 设置hold按钮是否启用
    /// </summary>
    private void EnableHoldBtnS(bool active)
    {
        for (int i = 0; i < 5; i++)
        {
            fiveHoldS[i].transform.Find("Button").gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// 操作弃牌 hold
    /// </summary>
    private void HoldCardVertical(int index)
    {
        if (myCard.Contains(index))
        {
            //hod or delete
            myCard.Remove(index);
            fiveHold[index].transform.Find("ImageC").gameObject.SetActive(false);

            fiveHold[index].GetComponent<Image>().enabled = false;
            fiveHold[index].transform.DOLocalMoveY(-26, 0.1f);

            fiveHoldS[index].transform.Find("ImageC").gameObject.SetActive(false);

            fiveHoldS[index].GetComponent<Image>().enabled = false;
            fiveHoldS[index].transform.DOLocalMoveY(-26, 0.1f);

            UnityEngine.Debug.Log("隐藏hold 放下卡牌");
            fiveHoldBtn[index].gameObject.SetActive(true);
            fiveHoldBtnS[index].gameObject.SetActive(true);
        }
        else
        {
            myCard.Add(index);
            fiveHold[index].transform.Find("ImageC").gameObject.SetActive(true);

            fiveHold[index].GetComponent<Image>().enabled = true;
            fiveHold[index].transform.DOLocalMoveY(-10, 0.1f);

            fiveHoldS[index].transform.Find("ImageC").gameObject.SetActive(true);

            fiveHoldS[index].GetComponent<Image>().enabled = true;
            fiveHoldS[index].transform.DOLocalMoveY(-10, 0.1f);
            UnityEngine.Debug.Log("显示hold 抬起卡牌");
            fiveHoldBtn[index].gameObject.SetActive(false);
            fiveHoldBtnS[index].gameObject.SetActive(false);
        }

    }


    private bool ProcessNeedRevertGame(int curseq)
    {
        Debug.LogError("ISEQ:" + curseq + ":" + mLogicSeq);
        // Accepts curseq when it is zero to two ahead of the stored value. Example: with mLogicSeq
        // 5, the values 5, 6 and 7 are stored and return false, while 4 or 8 request a revert and
        // return true. After a revert, only -1, 0 or 1 is accepted next.
        if (mLogicSeq != curseq && mLogicSeq != curseq - 1 && mLogicSeq != curseq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + curseq + ":" + mLogicSeq);
            // After a revert the stored sequence is reset to -1, and SetLastSendHeartBeatTime is given a time 2
            // seconds from now.
            mLogicSeq = -1;
            NetManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetManager.SendRevertGame();
            return true;
        }
        // An accepted value replaces the stored one, so the window moves forward with each
        // message.
        mLogicSeq = curseq;
        return false;
    }

    private void ProceeTest()
    {
        ReloadJacked(localStart, onlineStart);

    }
    /// <summary>
    /// The duration comes from the gap between from and the number currently shown in text, and it
    /// is returned. If that number can't be read, the text is left untouched and 0 is returned.
    /// </summary>
    public float CountTextTo(long from, Text text, bool useFormat, bool padZero, float delay, float unused = -1f)
    {
        float tweeTime = 0.0f;

        long target = -1;
        // Splitting on ':' reads the number after a label, so "Coin:1,234" gives 1234 once the
        // commas are removed.
        string[] array = text.text.Split(new char[]
        {
                ':'
        });
        if (long.TryParse(array[array.Length - 1].Replace(",", string.Empty), out target))
        {
            List<float> nums = new List<float>();
            long tmpSrc = from;
            // t is the absolute gap between target and from.
            long t = target - tmpSrc > 0 ? target - tmpSrc : tmpSrc - target;
            // Gaps under 100 take gap/100 seconds, so a gap of 50 gives 0.5 s.
            if (t < 100) 
            {
                tweeTime = (float)t / 100;
                nums.Add(tweeTime);
            }
            else 
            {
                // Larger gaps add their low three digits at each tenfold step. Example, gap 12345:
                // 345 adds 3.45, leaving 12000 and then 1200; 200 adds 2, leaving 1000 and then
                // 100; 100 adds 1; the total is 6.45 s. A remainder below 100 while t is 1000 or
                // more counts as 1000 more, so a gap of 1050 adds 10.5 at once.
                for (; t > 0; t /= 10)
                {
                    long temp = t % 1000;
                    if (temp < 100)
                        temp = (t >= 1000 ? 1000 + temp : 0);
                    tweeTime += (float)temp / 100;

                    nums.Add((float)temp / 100);

                    t -= temp;
                }
            }
            if (nums.Count <= 0)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE_second_Stop();
                this.SetCountText(from, text, useFormat, padZero, null);
                return 0;
            }
            print("all time is " + tweeTime);
            // The tweens are kept so the next game start can kill them.
            if (mCountJumpTweenLst == null)
            {
                mCountJumpTweenLst = new List<Tween>();
            }
            tmpSrc = 0;
            // The tween runs from 0 to tweeTime over tweeTime seconds, after the given delay, showing
            // the value times 100. On completion it writes from and stops the chips-fly sound.
            var sequence = DOTween.To(delegate (float getValue) { tmpSrc = (long)(getValue * 100); this.SetCountText(tmpSrc, text, useFormat, padZero, null); }, 0, tweeTime, tweeTime).SetDelay(delay).SetEase(Ease.Linear).OnComplete(delegate () { this.SetCountText(from, text, useFormat, padZero, null); RenteZo<SoundManager>.GetInstance().Play_SE_second_Stop(); });
            mCountJumpTweenLst.Add(sequence);
        }

        return tweeTime;
    }



    /// <summary>
    /// When the effect flag is set, BGM is paused while the effect source plays and resumed once it
    /// stops. When the flag is clear, BGM is resumed if it is silent. Without an effect source,
    /// nothing changes.
    /// </summary>
    private void CheckMusicState()
    {
        if (mEffectAudioSource == null)
        {
            return;
        }
        if (this.IsPlayBGEffectSound)
        {
            if (!this.mEffectAudioSource.isPlaying)
            {
                if (!RenteZo<SoundManager>.GetInstance().isBGMPlaying())
                {
                    RenteZo<SoundManager>.GetInstance().Resume_BGM();
                }
            }
            else if (RenteZo<SoundManager>.GetInstance().isBGMPlaying())
            {
                RenteZo<SoundManager>.GetInstance().Pause_BGM();
            }
        }
        else if (!RenteZo<SoundManager>.GetInstance().isBGMPlaying())
        {
            RenteZo<SoundManager>.GetInstance().Resume_BGM();
        }
    }

    /// <summary>
    /// 隐藏、显示牌背面
    /// </summary>
    private void SetChildActive(bool isShow)
    {
        for (int i = 0; i < 5; i++)
        {
            // Toggles the Card_back child on every S slot.
            fiveHoldS[i].transform.Find("Card_back").gameObject.SetActive(isShow);
        }
    }
}
