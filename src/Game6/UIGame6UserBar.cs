/*
 * Arranges and wires the player's action buttons for a card table: bet/save and fold, coin
 * convert/in/out, the full-house button, and a row of card buttons that copy the bet button's
 * click. Init shows or hides controls by game state. ShowBFButton, ShowSaveButton and
 * ShowBetFoldButton rebind listeners and dim or restore alpha. ShowCoinButton slides the coin
 * buttons along X through DOTween tweens tracked in mButtonFlyDic, and
 * ShowBetFoldButtonAfterSendCard stores a timestamp that Update polls to restore bet and fold a
 * second later. Fixed listeners are attached in Start and removed, with references nulled, in
 * OnDestroy; the handlers play a sound and forward to UIGame6Root.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    /// <summary>
    /// 按钮操作区，單純移動按鈕位置以及哪些要顯示
    /// 包含兌換、存入，重刷
    /// </summary>
    public class UIGame6UserBar : MonoBehaviour
    {
        /// <summary>
        /// Parameterless callback type used by the onCompletDo event below.
        /// </summary>
        private delegate void OnCompleteDo();

        /// <summary>
        /// 兌換鈕
        /// </summary>
        [SerializeField]
        UnityEngine.UI.Button[] mCardAsBetButton;

        /// <summary>
        /// 投幣購買
        /// </summary>
        [SerializeField]
        UnityEngine.UI.Button mCrditAsCoinButton;

        /// <summary>
        /// logo購買
        /// </summary>
        [SerializeField]
        UnityEngine.UI.Button mLogoAsBetButton;

        /// <summary>
        /// 滿堂紅
        /// </summary>
        [SerializeField]
        Button mFullHouseBtn;

        /// <summary>
        /// 下注鈕
        /// </summary>
        [SerializeField]
        Button mBetButton;

        /// <summary>
        /// 棄牌鈕
        /// </summary>
        [SerializeField]
        Button mFoldButton;

        /// <summary>
        /// 下分鈕
        /// </summary>
        [SerializeField]
        Button mConvertButton;

        /// <summary>
        /// 上分鈕
        /// </summary>
        [SerializeField]
        Button mCoinInButton;

        /// <summary>
        /// 退水鈕
        /// </summary>
        [SerializeField]
        Button mCoinOutButton;

        /// <summary>
        /// 重刷鈕
        /// </summary>
        [SerializeField]
        Button mCashRefreshButton;

        [SerializeField]
        Animator mBetAni;

        [SerializeField]
        Animator mFoldAni;

        /// <summary>
        /// Coin按键 root
        /// </summary>
        [SerializeField]
        GameObject mCoinBtnRoot;
        /// <summary>
        /// bet和fold的 root
        /// </summary>
        [SerializeField]
        GameObject mBetFoldRoot;
        /// <summary>
        /// fullcash rootq
        /// </summary>
        [SerializeField]
        GameObject mFullCahRoot;

        /// <summary>
        /// FUL按鈕點亮圖片
        /// </summary>
        [SerializeField]
        Sprite mFULBtnSprite;

        /// <summary>
        /// FUL按鈕灰掉的圖
        /// </summary>
        [SerializeField]
        Sprite mGrayBtnSprite;

        /// <summary>
        /// 亮起來的顏色
        /// </summary>
        Color fulTextColor = new Color(0, 0, 0, 1);
        /// <summary>
        /// 購買Credit的文字
        /// </summary>
        [SerializeField]
        Text mCashText = default(Text);
        /// <summary>
        /// 上下移動按鈕DIC
        /// </summary>
        Dictionary<string, Tween> mButtonFlyDic;
        /// <summary>
        /// 是否有上分
        /// </summary>
        bool IsShowSave = false;
        /// <summary>
        /// 按鈕Offset距離
        /// </summary>
        int mOffsetCount = 600;
        /// <summary>
        /// 出現但果
        /// </summary>
        Coroutine ShowBetBtnCor = null;

        /// <summary>
        /// 是否顯示BET
        /// </summary>
        bool IsShowBet = true;
        /// <summary>
        /// 是否顯示FOLD
        /// </summary>
        bool IsShowFold = true;
        /// <summary>
        /// 要顯示出BET與FOLD的時間
        /// </summary>
        float WillShowBetTime = -1;
        #region Damage
        /// <summary>
        /// Only nulls the two animator fields; the Animator components themselves are left on their
        /// objects.
        /// </summary>
        private void DestoryAnimator()
        {
            mBetAni = null;
            mFoldAni = null;
        }
        /// <summary>
        /// 砍掉gameobject下的的componet(防止stackoverflow)
        /// </summary>
        private void DestoryGameObject()
        {
            // Clears only the references held by this component, leaving the root GameObjects in
            // the scene; OnDestroy calls this after the listeners are removed.
            mCoinBtnRoot = null;
            mBetFoldRoot = null;
            mFullCahRoot = null;
        }
        #endregion

        public void HideBetButton()
        { }
        /// <summary>
        /// Rebinds the bet button and every card button to one handler: true routes clicks to
        /// HandleBetEvent, false to HandleSaveEvent. RemoveAllListeners comes first so repeated
        /// calls never stack handlers.
        /// </summary>
        private void ChangeBetButtonEvent(bool a)
        {
            mBetButton.onClick.RemoveAllListeners();
            if (a)
            {
                mBetButton.onClick.AddListener(HandleBetEvent);
                ChangeCardAsBetBtnClick(HandleBetEvent);
            }
            else
            {
                mBetButton.onClick.AddListener(HandleSaveEvent);
                ChangeCardAsBetBtnClick(HandleSaveEvent);
            }
        }





        /// <summary>
        /// Stops running move tweens and the restore coroutine first, so a previous round cannot
        /// move buttons after this reset. In Watcher state bet, fold, the coin root and the
        /// full-cash root are hidden; the cash text follows the same rule only when pIsShowCoin is
        /// true, otherwise its active state is left as it was.
        /// </summary>
        public void Init(UIGame6Root.LYMGameState pEntertainMode, bool pIsShowCoin = true)
        {
            StopAllTween();
            mBetButton.gameObject.SetActive(pEntertainMode != UIGame6Root.LYMGameState.Watcher);
            mFoldButton.gameObject.SetActive(pEntertainMode != UIGame6Root.LYMGameState.Watcher);
            mCoinBtnRoot.SetActive(pEntertainMode != UIGame6Root.LYMGameState.Watcher);
            mFullCahRoot.SetActive(pEntertainMode != UIGame6Root.LYMGameState.Watcher);
            if (pIsShowCoin)
                mCashText.gameObject.SetActive(pEntertainMode != UIGame6Root.LYMGameState.Watcher);
            // Resets the label to the bet text because ShowSaveButton relabels this same button as
            // save.
            mBetButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUTTON_BET);
        }
        /// <summary>
        /// SHOW BET BUTTON
        /// </summary>
        public void ShowBFButton()
        {
            // Relabels the shared button as bet, then enables bet while keeping fold as last set.
            // ChangeBetButtonEvent afterwards clears and re-adds HandleBetEvent, so the bet and
            // card buttons end with exactly one handler.
            mBetButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUTTON_BET);
            ShowBetFoldButton(false, true, true, IsShowFold);
            ChangeBetButtonEvent(true);
        }

        public void HideBFButton()
        {
            // With both flags false, bet and fold stay visible but get no listeners and are dimmed
            // to half alpha; card buttons are cleared too.
            ShowBetFoldButton(false, false, false, false);
        }

        public void ShowSaveButton()
        {
            // The bet button doubles as save: relabeled, fold disabled and dimmed, then bet and
            // card buttons pointed at HandleSaveEvent. The order matters because ShowBetFoldButton
            // clears all listeners, so the save binding must come after it.
            mBetButton.GetComponentInChildren<Text>().text = RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_BUTTON_SAVE);
            ShowBetFoldButton(false, false, true, false);
            ChangeBetButtonEvent(false);
        }

        /// <summary>
        /// 顯示CoinUI
        /// 0:0%顯示 1:1%顯示 2:2%顯示,3:3%顯示
        /// </summary>
        public void ShowCoinButton(bool IsHaveGain, bool IsHaveDelay, int RedeemPercent)
        {
            // RedeemPercent 0 hides all three buttons; any other value shows them before the
            // layout branches below.
            mConvertButton.gameObject.SetActive(RedeemPercent != 0);
            mCoinInButton.gameObject.SetActive(RedeemPercent != 0);
            mCoinOutButton.gameObject.SetActive(RedeemPercent != 0);
            // Mode 1 keeps convert at X 0 and pushes coin-in and coin-out to -600; modes 2 and 3
            // swap these. Example: RedeemPercent 2 with IsHaveDelay true tweens convert to -600
            // while coin-in and coin-out tween to 0. IsHaveDelay only chooses tween versus instant
            // placement; every call passes a delay of 0.
            if(RedeemPercent==1)
            {
                DoButtonLocalMovexX(0, IsHaveDelay, 0, mConvertButton.gameObject);
                DoButtonLocalMovexX(-mOffsetCount, IsHaveDelay, 0, mCoinInButton.gameObject, mCoinOutButton.gameObject);
            }
            else if (RedeemPercent == 2)
            {
                DoButtonLocalMovexX(-mOffsetCount, IsHaveDelay, 0, mConvertButton.gameObject);
                DoButtonLocalMovexX(0, IsHaveDelay, 0, mCoinInButton.gameObject, mCoinOutButton.gameObject);
            }
            else if (RedeemPercent == 3)
            {
                DoButtonLocalMovexX(-mOffsetCount, IsHaveDelay, 0, mConvertButton.gameObject);
                DoButtonLocalMovexX(0, IsHaveDelay, 0, mCoinInButton.gameObject, mCoinOutButton.gameObject);
                // Coin-out is hidden after its move call, so it still receives the same X target
                // as coin-in.
                mCoinOutButton.gameObject.SetActive(false);
            }
            else
                DoButtonLocalMovexX(0, false, 0, mConvertButton.gameObject, mCoinInButton.gameObject, mCoinOutButton.gameObject);
        }
        /// <summary>
        /// 更新Full按鈕能否使用
        /// </summary>
        public void ShowFulButton(bool IsHaveGain)
        {
            // The gray sprite together with the removed listener leaves the button visible but
            // inert.
            if (IsHaveGain == false)
            {
                mFullHouseBtn.GetComponent<Image>().sprite = mGrayBtnSprite;
                // RemoveListener followed by AddListener on repeated calls keeps at most one copy.
                // Repeated calls with true also keep a single handler.
                mFullHouseBtn.onClick.RemoveListener(HandleFullHouseOpenEvent);
            }
            else
            {
                mFullHouseBtn.GetComponent<Image>().sprite = mFULBtnSprite;
                mFullHouseBtn.onClick.RemoveListener(HandleFullHouseOpenEvent);
                mFullHouseBtn.onClick.AddListener(HandleFullHouseOpenEvent);
            }
            // Coin-out visibility also follows IsHaveGain here, which can override what
            // ShowCoinButton set for it.
            mCoinOutButton.gameObject.SetActive(IsHaveGain);
        }

        public void SetGameStart()
        { }
        /// <summary>
        /// 显示下注，弃牌，
        /// </summary>
        public void ShowBetFoldButton(bool IsBetActive, bool IsChangeAlpha, bool _IsBet = true, bool _IsFold = true)
        {
            // Each call starts by clearing the bet, fold and card-button listeners, so only the
            // handlers added further down remain.
            mBetButton.onClick.RemoveAllListeners();
            mFoldButton.onClick.RemoveAllListeners();
            ChangeCardAsBetBtnClick(null);
            // The flags are stored so ENAfterClick and Update can reapply the same choice later.
            IsShowBet = _IsBet;
            IsShowFold = _IsFold;
            float offsetX = 0;
            offsetX = IsBetActive ? mOffsetCount : 0;

            Color _color;
            Color _textColor;
            // IsBetActive true is a locked state: both buttons dim to alpha 0.5 and get no
            // listeners, whatever _IsBet and _IsFold say.
            if (IsBetActive)
            {
                // Only alpha changes; RGB is read back from the current color so tints set
                // elsewhere are kept.
                _color = mBetButton.GetComponent<Image>().color;
                _textColor = mBetButton.GetComponentInChildren<Text>().color;
                mBetButton.GetComponent<Image>().color = new Color(_color.r, _color.g, _color.b, 0.5f);
                mBetButton.GetComponentInChildren<Text>().color = new Color(_textColor.r, _textColor.g, _textColor.b, 0.5f);

                _color = mFoldButton.GetComponent<Image>().color;
                _textColor = mFoldButton.GetComponentInChildren<Text>().color;
                mFoldButton.GetComponent<Image>().color = new Color(_color.r, _color.g, _color.b, 0.5f);
                mFoldButton.GetComponentInChildren<Text>().color = new Color(_textColor.r, _textColor.g, _textColor.b, 0.5f);
            }
            else
            {
                // Listeners are added only for enabled buttons; a disabled one can still be
                // clicked but does nothing and is drawn at half alpha. Example: _IsBet true,
                // _IsFold false gives bet at alpha 1 with HandleBetEvent and fold at 0.5 with no
                // handler.
                if (IsShowBet)
                {
                    mBetButton.onClick.AddListener(HandleBetEvent);
                    ChangeCardAsBetBtnClick(HandleBetEvent);
                }
                if (IsShowFold)
                    mFoldButton.onClick.AddListener(HandleFlodEvent);
                _color = mBetButton.GetComponent<Image>().color;
                _textColor = mBetButton.GetComponentInChildren<Text>().color;
                mBetButton.GetComponent<Image>().color = new Color(_color.r, _color.g, _color.b, _IsBet ? 1 : 0.5f);
                mBetButton.GetComponentInChildren<Text>().color = new Color(_textColor.r, _textColor.g, _textColor.b, _IsBet ? 1 : 0.5f);

                _color = mFoldButton.GetComponent<Image>().color;
                _textColor = mFoldButton.GetComponentInChildren<Text>().color;
                mFoldButton.GetComponent<Image>().color = new Color(_color.r, _color.g, _color.b, _IsFold ? 1 : 0.5f);
                mFoldButton.GetComponentInChildren<Text>().color = new Color(_textColor.r, _textColor.g, _textColor.b, _IsFold ? 1 : 0.5f);
            }
        }
        /// <summary>
        /// 在有秀出☞☜但沒有秀出fold 與bet按鈕時，一秒後恢復bet與fold
        /// </summary>
        IEnumerator ENAfterClick()
        {
            // Locks both buttons for one second of scaled time, then restores them with whatever
            // IsShowBet and IsShowFold hold when the coroutine resumes.
            ShowBetFoldButton(true, false, IsShowBet, IsShowFold);
            yield return new WaitForSeconds(1);
            ShowBetFoldButton(false, false, IsShowBet, IsShowFold);

        }

        /// <summary>
        /// Restarts rather than stacks the lock: a pending coroutine is stopped first, so the
        /// one-second window counts from the latest call.
        /// </summary>
        private void AfterClick()
        {
            if (ShowBetBtnCor != null)
            {
                StopCoroutine(ShowBetBtnCor);
                ShowBetBtnCor = null;
            }
            ShowBetBtnCor = StartCoroutine(ENAfterClick());
        }


        public void ShowBetFoldButtonAfterSendCard()
        {
            // Uses realtimeSinceStartup, so the delay in Update ignores Time.timeScale; a second
            // call before the second has passed pushes the deadline later.
            IsShowBet = true;
            WillShowBetTime = Time.realtimeSinceStartup;

        }



        private void Update()
        {
            // WillShowBetTime of -1 means no pending request. Example: requested at 10.0 s, the
            // first frame at or after 11.0 s enables both buttons and resets the marker, so it
            // fires once. If IsShowBet turns false meanwhile, the request stays pending until it
            // is true again.
            if (WillShowBetTime != -1 && IsShowBet && Time.realtimeSinceStartup >= WillShowBetTime + 1f)
            {
                WillShowBetTime = -1;
                ShowBetFoldButton(false, true, true, true);
            }
        }
        private event OnCompleteDo onCompletDo;


        /// <summary>
        /// Kills every tracked tween, completing it by default so each button ends at its target X,
        /// and empties the dictionary before cancelling the restore coroutine. WillShowBetTime is
        /// not touched, so a pending restore in Update still fires.
        /// </summary>
        private void StopAllTween(bool pIsComplete = true)
        {
            if (mButtonFlyDic != null && mButtonFlyDic.Count > 0)
            {
                for (int i = 0; i < mButtonFlyDic.Count; i++)
                {
                    mButtonFlyDic.ElementAt(i).Value.Kill(pIsComplete);
                }
                mButtonFlyDic.Clear();
            }
            if (ShowBetBtnCor != null)
            {
                StopCoroutine(ShowBetBtnCor);
                ShowBetBtnCor = null;
            }
        }

        /// <summary>
        /// X座標移動
        /// pIsFly:是否前進
        /// </summary>
        private void DoButtonLocalMovexX(float pOffset, bool pIsFly, float pDelay, params GameObject[] targetGo)
        {
            // The dictionary is created on first use.
            mButtonFlyDic = (mButtonFlyDic != null) ? mButtonFlyDic : new Dictionary<string, Tween>();
            Tween tempTween = null;
            // pIsFly true animates; false sets X immediately. In both paths Y is kept and Z
            // becomes 0, because the Vector3 is built from two values.
            if (pIsFly)
            {
                for (int i = 0; i < targetGo.Length; i++)
                {
                    // index is a per-iteration copy for the OnComplete closure; capturing i would
                    // give the loop's final value.
                    int index = i;
                    // Inactive targets are skipped, so they neither move nor replace an existing
                    // tween entry.
                    if (!targetGo[i].activeSelf)
                    {
                        continue;
                    }
                    // An older tween under the same name is killed without completing, so the new
                    // tween starts from wherever the button currently is. Two targets sharing a
                    // name share one entry.
                    if (mButtonFlyDic.ContainsKey(targetGo[i].name))
                    {
                        mButtonFlyDic[targetGo[i].name].Kill();
                        mButtonFlyDic[targetGo[i].name] = null;
                    }
                    tempTween = targetGo[i].transform.DOLocalMoveX(pOffset, UIGame6Config.TWEEN_BUTTON_FLY_TIME).SetDelay(pDelay).OnComplete(() =>
                   {
                       // On finish the entry is removed and X is set exactly to pOffset.
                       mButtonFlyDic.Remove(targetGo[index].name);
                       tempTween = null;
                       targetGo[index].transform.localPosition = new Vector3(pOffset, targetGo[index].transform.localPosition.y);
                   });
                    // A timeScale of 6 plays the tween six times faster than
                    // UIGame6Config.TWEEN_BUTTON_FLY_TIME.
                    tempTween.timeScale = 6;                  
                    if (mButtonFlyDic.ContainsKey(targetGo[i].name))
                    {
                        mButtonFlyDic[targetGo[i].name] = tempTween;
                    }
                    else
                    {
                        mButtonFlyDic.Add(targetGo[index].name, tempTween);
                    }
                }
            }
            else
            {
                for (int i = 0; i < targetGo.Length; i++)
                {
                    targetGo[i].transform.localPosition = new Vector3(pOffset, targetGo[i].transform.localPosition.y);
                }
            }
        }

        /// <summary>
        /// These bindings never change with game state; bet, fold, full-house and card buttons are
        /// bound later by the Show methods.
        /// </summary>
        void Start()
        {
            AddButtonListener();
        }

        /// <summary>
        /// Listeners go first because RemoveButtonListener needs the button references it then
        /// nulls.
        /// </summary>
        void OnDestroy()
        {
            RemoveButtonListener();
            DestoryGameObject();
        }

        #region HANDLE
        private void HandleFullHouseOpenEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            UIGame6Root.GetInstance().ShowFullHouseLightBG();
        }

        /// <summary>
        /// Also bound to the logo button. It plays the bet sound only when CheckDelay returns true;
        /// otherwise it shows the no-chips message.
        /// </summary>
        private void HandleBetEvent()
        {
            if (UIGame6Root.GetInstance().CheckDelay())
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_BET));
            }
            else
            {
                UIGame6Root.GetInstance().ShowMessageBox(RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_INFO_NOCHIPS));
                return;
            }
        }

        private void HandleFlodEvent()
        {
            // CheckCardCanOpen(true) decides the outcome; on false the same no-chips message as
            // bet is shown.
            if (UIGame6Root.GetInstance().CheckCardCanOpen(true))
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_GAME_FOLD));
            }
            else
            {
                UIGame6Root.GetInstance().ShowMessageBox(RenteZo<LocManager>.GetInstance().GetText(SevenPokerTextId.KEY_GAME6_INFO_NOCHIPS));
                return;
            }
        }

        private void HandleConvertEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CHIPS_REDEEM));
            // Shared by the convert, coin-in and credit buttons; only this one plays the redeem
            // sound rather than the plain click.
            UIGame6Root.GetInstance().ConverCoinsOpenEvent(SITE_TYPE.CONVERT);

        }

        private void HandleCoinOutEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            UIGame6Root.GetInstance().ConverCoinsOpenEvent(SITE_TYPE.COIN_OUT);
        }

        private void HandleSaveEvent()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(SevenPokerSoundId.SevenPoker_CLICK));
            // Reached through the bet button and card buttons after ShowSaveButton has rebound
            // them.
            UIGame6Root.GetInstance().OnClickSave();
        }

        #endregion


        /// <summary>
        /// 如果要有卡片兌換點數變下注與存入快速點兌換時使用
        /// </summary>
        private void ChangeCardAsBetBtnClick(UnityEngine.Events.UnityAction action)
        {
            // All card buttons are cleared first. A null action leaves them empty; any other
            // action is added to each one, so every card button copies the bet/save button.
            for (int index = 0; index < mCardAsBetButton.Length; index++)
            {
                mCardAsBetButton[index].onClick.RemoveAllListeners();
            }
            if (action != null)
            {
                for (int index = 0; index < mCardAsBetButton.Length; index++)
                {
                    mCardAsBetButton[index].onClick.AddListener(action);
                }
            }
        }

        private void AddButtonListener()
        {
            mConvertButton.onClick.AddListener(HandleConvertEvent);
            mCoinInButton.onClick.AddListener(HandleConvertEvent);
            mCrditAsCoinButton.onClick.AddListener(HandleConvertEvent);
            mCoinOutButton.onClick.AddListener(HandleCoinOutEvent);
            mLogoAsBetButton.onClick.AddListener(HandleBetEvent);
            // The handler is taken from the UIGame6Root instance when Start runs, so that instance
            // must exist by then.
            mCashRefreshButton.onClick.AddListener(UIGame6Root.GetInstance().HandleRefreshButton);
        }
        private void RemoveButtonListener()
        {
            // Each listener is removed before its field is nulled. The card buttons are cleared
            // through ChangeCardAsBetBtnClick before the array reference is dropped, because that
            // method walks the array.
            mFullHouseBtn.onClick.RemoveListener(HandleFullHouseOpenEvent);
            mFullHouseBtn = null;
            mBetButton.onClick.RemoveAllListeners();
            mBetButton = null;
            mFoldButton.onClick.RemoveListener(HandleFlodEvent);
            mFoldButton = null;
            mConvertButton.onClick.RemoveListener(HandleConvertEvent);
            mConvertButton = null;
            mCoinInButton.onClick.RemoveListener(HandleConvertEvent);
            mCoinInButton = null;
            mCrditAsCoinButton.onClick.RemoveAllListeners();
            mCrditAsCoinButton = null;
            mCoinOutButton.onClick.RemoveListener(HandleCoinOutEvent);
            mCoinOutButton = null;
            ChangeCardAsBetBtnClick(null);
            mCardAsBetButton = null;
            mLogoAsBetButton = null;
            mCashRefreshButton.onClick.RemoveAllListeners();
            mCashRefreshButton = null;
        }

    }
}
