/*
 * Runs a three-option jackpot purchase panel. SetJackpotMoney stores three prices, labels the
 * buttons with them and hides any button whose price is not positive. A click checks the player's
 * coins and then sends a buy request carrying that price. The server reply handler shows a tip and
 * moves the check mark to the returned value. Button listeners and the handler for sub-command 6
 * are added in OnEnable and removed in OnDisable, so replies are handled only while this object is
 * enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5BuyJackpot : MonoBehaviour
    {
        /// <summary>
        /// Optional second panel that gets the same check-mark update after a successful purchase,
        /// so both panels show the same choice; when null, nothing is synced.
        /// </summary>
        [SerializeField] private UIGame5BuyJackpot mSyncAnotherBuyScript;

        [SerializeField] private Button m500Button;
        [SerializeField] private Button m1000Button;
        [SerializeField] private Button m2000Button;

        [SerializeField] private Image  m500CheckImg;
        [SerializeField] private Image  m1000CheckImg;
        [SerializeField] private Image  m2000CheckImg;
        
        [SerializeField] Text m500Text;
        [SerializeField] Text m1000Text;
        [SerializeField] Text m2000Text;

        /// <summary>
        /// Init resets all three labels to this white.
        /// </summary>
        private Color mUnChooseColor = new Color(1, 1, 1, 1);
        private Color mChooseColor   = new Color(255/255f, 214/255f, 25/255f, 1);
        
        /// <summary>
        /// Prices in button order, filled by SetJackpotMoney. UpdateCheckState compares server
        /// values against them, so they must be set before a reply arrives. The 500/1000/2000 names
        /// do not limit them; they hold whatever was passed in.
        /// </summary>
        private int mBuyJackpotMoney1;
        private int mBuyJackpotMoney2;
        private int mBuyJackpotMoney3;

        void OnEnable()
        {
            // Game "5" and sub-command 6 match the sub-command that DoBuyJackpot sends, so each
            // buy reply is routed back here.
            NetManager.AddSubCmdHandler("5", 6, OnProcGameMsg);
            m500Button.onClick.AddListener(On500ButtonClick);
            m1000Button.onClick.AddListener(On1000ButtonClick);
            m2000Button.onClick.AddListener(On2000ButtonClick);
        }
        
        /// <summary>
        /// A value of zero or less clears every check. Otherwise the first price equal to the value
        /// gets the only visible check. A value that matches no price leaves the checks as they
        /// were. Example: with prices 500/1000/2000 and value 1000, only the middle check shows. If
        /// two prices are equal, the earlier branch wins.
        /// </summary>
        public void UpdateCheckState(int buyJackpotValue)
        {
            if (buyJackpotValue <= 0) {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (buyJackpotValue == mBuyJackpotMoney1)
            {
                m500CheckImg.gameObject.SetActive(true);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (buyJackpotValue == mBuyJackpotMoney2)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(true);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (buyJackpotValue == mBuyJackpotMoney3)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(true);
            }
        }
        
        void Start()
        {
        }

        private void On500ButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().PlaySoundEffect(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            // Without account info the click only plays the sound and sends nothing.
            var tAccountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (tAccountBaseInfo != null)
            {
                // The request is blocked only when coins are below the price and this option is
                // not already checked. Clicking the checked option goes to the server even with
                // low coins. Example: 300 coins, price 500, unchecked gives the tip and no
                // request.
                var tPlayerMoney = tAccountBaseInfo.coin;
                
                //金币不足 点击金币不足按钮 <=>不是已购买按钮
                if (tPlayerMoney < mBuyJackpotMoney1 && !m500CheckImg.gameObject.activeSelf)
                {
                    //提示金币不足
                    String tTip = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_0);
                    ShowTipsUI(tTip);
                    return;
                }
                
                // 向游戏服务器请求
                DoBuyJackpot(mBuyJackpotMoney1);
            }
        }
        
        /// <summary>
        /// Same flow as On500ButtonClick, using the third price and third check image.
        /// </summary>
        private void On2000ButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().PlaySoundEffect(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            var tAccountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (tAccountBaseInfo != null)
            {
                var tPlayerMoney = tAccountBaseInfo.coin;
                
                //金币不足 点击金币不足按钮 <=>不是已购买按钮
                if (tPlayerMoney < mBuyJackpotMoney3 && !m2000CheckImg.gameObject.activeSelf)
                {
                    //提示金币不足
                    String tTip = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_0);
                    ShowTipsUI(tTip);
                    return;
                }
                
                // 向游戏服务器请求
                DoBuyJackpot(mBuyJackpotMoney3);
            }
        }
        
        /// <summary>
        /// Prices of zero or less hide their button. This method never reactivates a button, so a
        /// later positive price does not bring a hidden button back.
        /// </summary>
        public void SetJackpotMoney(int buyMoney1, int buyMoney2, int buyMoney3)
        {
            mBuyJackpotMoney1 = buyMoney1;
            mBuyJackpotMoney2 = buyMoney2;
            mBuyJackpotMoney3 = buyMoney3;
            m500Text.text = NumberFormatter.Format(buyMoney1);
            m1000Text.text = NumberFormatter.Format(buyMoney2);
            m2000Text.text = NumberFormatter.Format(buyMoney3);
            if (buyMoney1 <= 0)
            {
                m500Button.gameObject.SetActive(false);
            }
            if (buyMoney2 <= 0)
            {
                m1000Button.gameObject.SetActive(false);
            }
            if (buyMoney3 <= 0)
            {
                m2000Button.gameObject.SetActive(false);
            }
        }
        
        private void OnProcGameMsg(NetPkgMsg msg)
        {
            if (msg != null)
            {
                String toptip = String.Empty;
                // The reply JSON sits in the message body's privatedata and carries a result flag
                // and jackpotVal.
                var scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
                DominoProto.SC_SUBS_BUY_JACKPOT buyorscb = JsonUtility.FromJson<DominoProto.SC_SUBS_BUY_JACKPOT>(scMsg.body.privatedata);
                //成功了   
                if (buyorscb.result)
                {
                    // A successful reply with value 0 uses its own tip text, and UpdateCheckState
                    // then clears all checks.
                    if (buyorscb.jackpotVal == 0)
                    {
                        toptip = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_4);
                    }
                    else
                    {
                        toptip = String.Format(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_1),
                            buyorscb.jackpotVal);  
                    }
                    //更新UI
                    UpdateCheckState(buyorscb.jackpotVal);
                    //同步另一个购买页面 保持一致
                    if (mSyncAnotherBuyScript != null)
                    {
                        // Only successful replies reach the linked panel; failures leave both
                        // panels' checks untouched.
                        mSyncAnotherBuyScript.UpdateCheckState(buyorscb.jackpotVal);
                    }
                }
                else
                {
                    // On failure the checks stay unchanged and the tip is formatted with the
                    // returned value.
                    toptip = String.Format(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_2),
                        buyorscb.jackpotVal);
                }

                // Every non-null reply ends with a tip, whichever branch ran.
                ShowTipsUI(toptip);
            }
        }

        private void On1000ButtonClick()
        {
            RenteZo<SoundManager>.GetInstance().PlaySoundEffect(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            var tAccountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (tAccountBaseInfo != null)
            {
                var tPlayerMoney = tAccountBaseInfo.coin;
                
                //金币不足 点击金币不足按钮 <=>不是已购买按钮
                if (tPlayerMoney < mBuyJackpotMoney2 && !m1000CheckImg.gameObject.activeSelf)
                {
                    //提示金币不足
                    String tTip = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_0);
                    ShowTipsUI(tTip);
                    return;
                }
                
                // 向游戏服务器请求
                DoBuyJackpot(mBuyJackpotMoney2);
            }
        }

        private void ShowTipsUI(String tips)
        {
            // If the tips page or its UITipsPage component cannot be obtained, the text is
            // silently dropped.
            var pTipPage = UIManager.ShowPage(UIManager.TipsPagePath, false);
            if (pTipPage != null)
            {
                UITipsPage tpp = (UITipsPage) pTipPage.GetComponent<UITipsPage>();
                if (tpp != null)
                {
                    tpp.OpenTipsPage(tips, 1f);
                }
            }
        }

        /// <summary>
        /// Sends only; the UI changes later, when OnProcGameMsg receives the reply. The price is
        /// serialized to JSON and sent with the current game id from UIGame5Root and sub-command 6.
        /// </summary>
        private void DoBuyJackpot(int buyJackpotValue)
        {
            DominoProto.CS_SUBS_BUY_JACKPOT buyjackpot = new DominoProto.CS_SUBS_BUY_JACKPOT();
            buyjackpot.jackpotVal = buyJackpotValue;
            var jackpotMsg    = JsonUtility.ToJson(buyjackpot);
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE,
                UIGame5Root.GetInstance().mGameID, 
                6, jackpotMsg);
        }

        void OnDestroy()
        {
            // Unity calls OnDisable before OnDestroy on an enabled object, so listeners are
            // already removed before these references are cleared.
            m500Button = null;
            m1000Button = null;
            m2000Button = null;
            m500Text = null;
            m1000Text = null  ;
            m2000Text = null;
        }

        void OnDisable()
        {
            // Mirrors OnEnable exactly. Without this, a disabled panel would keep handling
            // replies, and re-enabling it would add duplicate click listeners.
            NetManager.RemoveSubCmdHandler("5", 6, OnProcGameMsg);
            m500Button.onClick.RemoveListener(On500ButtonClick);
            m1000Button.onClick.RemoveListener(On1000ButtonClick);
            m2000Button.onClick.RemoveListener(On2000ButtonClick);
        }

        /// <summary>
        /// Hides all checks and whitens the labels. Prices and button visibility are left as they
        /// are.
        /// </summary>
        public void Init()
        {
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);
            m500Text.color   = mUnChooseColor;
            m1000Text.color  = mUnChooseColor;
            m2000Text.color  = mUnChooseColor;
        }
    }
}
