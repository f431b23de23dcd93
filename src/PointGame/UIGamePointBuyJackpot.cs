/*
 * Shows three jackpot-purchase shortcut buttons for a point game, sends the player's pick to the
 * server and mirrors the confirmed amount as a check mark. RefreshButtonMoney must run first so
 * each button has an amount. A click compares the account's coin against that amount and sends a
 * request under SUBS_BUY_JACKPOT. The reply reaches BuyJackpot through a handler that is
 * registered only while the component is enabled. BuyJackpot shows a tip and updates the check
 * marks both here and on an optional linked instance, so the two views stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

namespace PointGame
{
    public class UIGamePointBuyJackpot : MonoBehaviour
    {
        /// <summary>
        /// The outgoing request and the reply handler registration both use this sub-command id, so
        /// the two must match for the reply to reach BuyJackpot.
        /// </summary>
        const int SUBS_BUY_JACKPOT = 6;

        [SerializeField]
        UIGamePointBuyJackpot mSyncAnotherBuyScript = null;
        [SerializeField]
        Button m500Button = null;
        [SerializeField]
        Button m1000Button = null;
        [SerializeField]
        Button m2000Button = null;
        [SerializeField]
        Image m500CheckImg = null;
        [SerializeField]
        Image m1000CheckImg = null;
        [SerializeField]
        Image m2000CheckImg = null;
        [SerializeField]
        Text m500Text = null;
        [SerializeField]
        Text m1000Text = null;
        [SerializeField]
        Text m2000Text = null;

        //未选择时的颜色
        Color mUnChooseColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        //选择时的颜色
        Color mChooseColor = new Color(1.0f, 214/255.0f, 25/255.0f, 1.0f);

        /// <summary>
        /// Slot amounts stay zero until RefreshButtonMoney runs, and BuyJackpotMoney matches server
        /// values against them by equality.
        /// </summary>
        int mBuyJackpotMoney1 = 0;
        int mBuyJackpotMoney2 = 0;
        int mBuyJackpotMoney3 = 0;

        void Start()
        {
        }

        //购买奖池
        void BuyJackpot( NetPkgMsg vData)
        {
            if (vData != null)
            {
                string str = string.Empty;
                // The outer message carries the game-specific reply as a JSON string in
                // body.privatedata.
                ClientProto.SC_CMD_GAME_MESSAGE data = vData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

                DominoProto.SC_SUBS_BUY_JACKPOT jsonData = JsonUtility.FromJson<DominoProto.SC_SUBS_BUY_JACKPOT>(data.body.privatedata);

                if (jsonData.result)
                {
                    // A successful value of zero gets its own tip, a non-zero value is formatted
                    // into the tip text, and zero also clears every check mark below.
                    if (jsonData.jackpotVal == 0)
                    {
                        str = RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_4);
                    }
                    else
                    {
                        str = string.Format(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_1), jsonData.jackpotVal);
                    }

                    //更新界面勾选
                    BuyJackpotMoney(jsonData.jackpotVal);
                    // The linked instance gets the same value so both views check the same slot.
                    if(mSyncAnotherBuyScript != null)
                    {
                        mSyncAnotherBuyScript.BuyJackpotMoney(jsonData.jackpotVal);
                    }
                }
                else
                {
                    // On failure the requested amount still goes into the tip text, and the check
                    // marks keep their previous state.
                    str = string.Format(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_2), jsonData.jackpotVal);
                }

                ShowTips(str);
            }
        }

        //500快捷按钮
        void Click500Button()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));

            ClientProto.AccountBaseInfo myInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (myInfo != null)
            {
                long milHandGoldNum = myInfo.coin;
                // The request is blocked only when coin is below the amount and this slot is
                // unchecked; for example, with coin 300, amount 500 and the slot already checked,
                // the request is still sent.
                if (milHandGoldNum < mBuyJackpotMoney1 && (m500CheckImg.gameObject.activeSelf == false))
                {
                    ShowTips(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                }
                else
                {
                    SendBuyJackpotMessage(mBuyJackpotMoney1);
                }
            }
        }

        //1000快捷按钮
        void Click1000Button()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));

            ClientProto.AccountBaseInfo myInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (myInfo != null)
            {
                long milHandGoldNum = myInfo.coin;
                // Same rule as the first slot, applied to the second amount and its check image.
                if (milHandGoldNum < mBuyJackpotMoney2 && (m1000CheckImg.gameObject.activeSelf == false))
                {
                    ShowTips(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                }
                else
                {
                    SendBuyJackpotMessage(mBuyJackpotMoney2);
                }
            }
        }

        //2000快捷按钮
        void Click2000Button()
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));

            ClientProto.AccountBaseInfo myInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (myInfo != null)
            {
                long milHandGoldNum = myInfo.coin;
                // Same rule as the first slot, applied to the third amount and its check image.
                if (milHandGoldNum < mBuyJackpotMoney3 && (m2000CheckImg.gameObject.activeSelf == false))
                {
                    ShowTips(RenteZo<LocManager>.GetInstance().GetText(DominoTextId.KEY_GAME5_BUY_JACKPOT_TIPS_0));
                }
                else
                {
                    SendBuyJackpotMessage(mBuyJackpotMoney3);
                }
            }
        }

        //请求购买
        void SendBuyJackpotMessage(int vMoney)
        {
            DominoProto.CS_SUBS_BUY_JACKPOT csBuyJackpot = new DominoProto.CS_SUBS_BUY_JACKPOT();
            csBuyJackpot.jackpotVal = vMoney;
            string strJson = JsonUtility.ToJson(csBuyJackpot);

            // The message is addressed to the current point game's id and nothing changes here;
            // the UI updates only when the reply arrives in BuyJackpot.
            UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, RootForPointGame.GetInstance().mGameID, SUBS_BUY_JACKPOT, strJson);
        }

        //购买的钱跟随游戏状态刷新发生变化
        public void BuyJackpotMoney(int vnMoney)
        {
            // Zero or less clears all marks, and a value equal to one slot checks only that slot.
            // Any other value matches no branch and leaves the marks unchanged. If two slots hold
            // the same amount, the earlier slot wins.
            if (vnMoney <= 0)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (vnMoney == mBuyJackpotMoney1)
            {
                m500CheckImg.gameObject.SetActive(true);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (vnMoney == mBuyJackpotMoney2)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(true);
                m2000CheckImg.gameObject.SetActive(false);
            }
            else if (vnMoney == mBuyJackpotMoney3)
            {
                m500CheckImg.gameObject.SetActive(false);
                m1000CheckImg.gameObject.SetActive(false);
                m2000CheckImg.gameObject.SetActive(true);
            }
        }
        
        //更新快捷按钮金额
        public void RefreshButtonMoney( int vMoney1, int vMoney2, int vMoney3 )
        {
            // Amounts are stored before the labels change, so later clicks and BuyJackpotMoney use
            // the new values.
            mBuyJackpotMoney1 = vMoney1;
            mBuyJackpotMoney2 = vMoney2;
            mBuyJackpotMoney3 = vMoney3;

            m500Text.text = NumberFormatter.Format(vMoney1);
            m1000Text.text = NumberFormatter.Format(vMoney2);
            m2000Text.text = NumberFormatter.Format(vMoney3);

            // A non-positive amount hides its button, but a positive amount never re-shows a
            // button hidden by an earlier call.
            if (vMoney1 <= 0)
                m500Button.gameObject.SetActive(false);

            if (vMoney2 <= 0)
                m1000Button.gameObject.SetActive(false);

            if (vMoney3 <= 0)
                m2000Button.gameObject.SetActive(false);
        }

        void OnEnable()
        {
            // The reply handler and click listeners are added here and removed in OnDisable, so a
            // disabled panel ignores both replies and clicks.
            NetManager.AddSubCmdHandler("5", SUBS_BUY_JACKPOT, new NetManager.EventHandlerNetPkgMsg(BuyJackpot));

            m500Button.onClick.AddListener(Click500Button);
            m1000Button.onClick.AddListener(Click1000Button);
            m2000Button.onClick.AddListener(Click2000Button);
        }

        void OnDestroy()
        {
            m500Button = null;
            m1000Button = null;
            m2000Button = null;
            m500Text = null;
            m1000Text = null;
            m2000Text = null;
        }

        void OnDisable()
        {
            // A fresh delegate for the same method and target counts as equal under C# delegate
            // equality, so this removes the handler added in OnEnable.
            NetManager.RemoveSubCmdHandler("5", SUBS_BUY_JACKPOT, new NetManager.EventHandlerNetPkgMsg(BuyJackpot));

            m500Button.onClick.RemoveListener(Click500Button);
            m1000Button.onClick.RemoveListener(Click1000Button);
            m2000Button.onClick.RemoveListener(Click2000Button);
        }

        public void Init()
        {
            // Clears every mark like BuyJackpotMoney(0) does, and also resets the label colours.
            m500CheckImg.gameObject.SetActive(false);
            m1000CheckImg.gameObject.SetActive(false);
            m2000CheckImg.gameObject.SetActive(false);


            m500Text.color = mUnChooseColor;
            m1000Text.color = mUnChooseColor;
            m2000Text.color = mUnChooseColor;
        }

        void ShowTips(string vstrTipsContext)
        {
            // Every tip goes through the same user box as a tip-type event with an empty extra
            // argument.
            GameManager.ProcessUserBox(vstrTipsContext,GameManager.ProcessEvent.enType_Tip, string.Empty);
        }
    }
}
