/*
 * Drives a three-tier jackpot purchase panel. SetBuyJackpotMoney stores each tier's amount, and a
 * click checks the account's coin balance before sending a buy request on game "4", subcommand 6.
 * The reply handler for that same pair shows a tip and highlights the tier whose amount matches
 * the server's value, both here and on an optional linked panel. Selection lives only in the check
 * images' active flags, sprites and text colours, which the click handlers read back.
 * SetBuyJackpotMoney must run before SetSelectedJackpot, because matching compares against the
 * stored amounts.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIGame4BuyJackpot : MonoBehaviour
{
    private void OnEnable()
    {
        // The reply handler is registered on enable and removed on disable, so replies arrive only
        // while this panel is active.
        NetManager.AddSubCmdHandler("4", 6, new NetManager.EventHandlerNetPkgMsg(this.OnGameBuyJackpotRsp));
        this.m500Button.onClick.AddListener(new UnityAction(this.On500ButtonClick));
        this.m1000Button.onClick.AddListener(new UnityAction(this.On1000ButtonClick));
        this.m2000Button.onClick.AddListener(new UnityAction(this.On2000ButtonClick));
    }

    private void OnDisable()
    {
        NetManager.RemoveSubCmdHandler("4", 6, new NetManager.EventHandlerNetPkgMsg(this.OnGameBuyJackpotRsp));
        // UnityEvent removal matches by target and method, so a fresh delegate for the same method
        // removes the one added in OnEnable.
        this.m500Button.onClick.RemoveListener(new UnityAction(this.On500ButtonClick));
        this.m1000Button.onClick.RemoveListener(new UnityAction(this.On1000ButtonClick));
        this.m2000Button.onClick.RemoveListener(new UnityAction(this.On2000ButtonClick));
    }

    private void OnDestroy()
    {
        this.m500Button = null;
        this.m1000Button = null;
        this.m2000Button = null;
        this.m500Text = null;
        this.m1000Text = null;
        this.m2000Text = null;
        this.mSelectedSprite = null;
        this.mUnSelectedSprite = null;
    }

    /// <summary>
    /// Restores the unselected look on all three tiers, but leaves the stored amounts and button
    /// visibility as they are.
    /// </summary>
    public void Init()
    {
        this.m500Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
        this.m1000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
        this.m2000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
        this.m500CheckImg.gameObject.SetActive(false);
        this.m1000CheckImg.gameObject.SetActive(false);
        this.m2000CheckImg.gameObject.SetActive(false);
        this.m500Text.color = this.mUnChooseColor;
        this.m1000Text.color = this.mUnChooseColor;
        this.m2000Text.color = this.mUnChooseColor;
    }

    /// <summary>
    /// A tier whose amount is zero or negative gets its button hidden. Nothing here shows a button
    /// again, so a button hidden by an earlier call stays hidden even if a later call gives that
    /// tier a positive amount.
    /// </summary>
    public void SetBuyJackpotMoney(int mBuy1, int mBuy2, int mBuy3)
    {
        this.mBuyJackpotMoney1 = mBuy1;
        this.mBuyJackpotMoney2 = mBuy2;
        this.mBuyJackpotMoney3 = mBuy3;
        this.m500Text.text = NumberFormatter.Format(mBuy1);
        this.m1000Text.text = NumberFormatter.Format(mBuy2);
        this.m2000Text.text = NumberFormatter.Format(mBuy3);
        if (mBuy1 <= 0)
        {
            this.m500Button.gameObject.SetActive(false);
        }
        if (mBuy2 <= 0)
        {
            this.m1000Button.gameObject.SetActive(false);
        }
        if (mBuy3 <= 0)
        {
            this.m2000Button.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Matching tries tier 1, then 2, then 3, so when two tiers share an amount the first one wins.
    /// A positive value that matches no tier changes nothing: with tiers 500/1000/2000 and buyMoney
    /// 700, the previous check marks, sprites and colours all stay.
    /// </summary>
    public void SetSelectedJackpot(int buyMoney)
    {
        if (buyMoney <= 0)
        {
            this.m500CheckImg.gameObject.SetActive(false);
            this.m1000CheckImg.gameObject.SetActive(false);
            this.m2000CheckImg.gameObject.SetActive(false);
        }
        else if (buyMoney == this.mBuyJackpotMoney1)
        {
            this.m500CheckImg.gameObject.SetActive(true);
            this.m1000CheckImg.gameObject.SetActive(false);
            this.m2000CheckImg.gameObject.SetActive(false);
        }
        else if (buyMoney == this.mBuyJackpotMoney2)
        {
            this.m500CheckImg.gameObject.SetActive(false);
            this.m1000CheckImg.gameObject.SetActive(true);
            this.m2000CheckImg.gameObject.SetActive(false);
        }
        else if (buyMoney == this.mBuyJackpotMoney3)
        {
            this.m500CheckImg.gameObject.SetActive(false);
            this.m1000CheckImg.gameObject.SetActive(false);
            this.m2000CheckImg.gameObject.SetActive(true);
        }
        // A second pass applies the same matching rule to the button sprites and label colours.
        if (buyMoney <= 0)
        {
            this.m500Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m1000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m2000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m500Text.color = this.mUnChooseColor;
            this.m1000Text.color = this.mUnChooseColor;
            this.m2000Text.color = this.mUnChooseColor;
            return;
        }
        if (buyMoney == this.mBuyJackpotMoney1)
        {
            this.m500Button.GetComponent<Image>().sprite = this.mSelectedSprite;
            this.m1000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m2000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m500Text.color = this.mChooseColor;
            this.m1000Text.color = this.mUnChooseColor;
            this.m2000Text.color = this.mUnChooseColor;
            return;
        }
        if (buyMoney == this.mBuyJackpotMoney2)
        {
            this.m500Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m1000Button.GetComponent<Image>().sprite = this.mSelectedSprite;
            this.m2000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m500Text.color = this.mUnChooseColor;
            this.m1000Text.color = this.mChooseColor;
            this.m2000Text.color = this.mUnChooseColor;
            return;
        }
        if (buyMoney == this.mBuyJackpotMoney3)
        {
            this.m500Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m1000Button.GetComponent<Image>().sprite = this.mUnSelectedSprite;
            this.m2000Button.GetComponent<Image>().sprite = this.mSelectedSprite;
            this.m500Text.color = this.mUnChooseColor;
            this.m1000Text.color = this.mUnChooseColor;
            this.m2000Text.color = this.mChooseColor;
        }
    }

    private void OnGameBuyJackpotRsp(NetPkgMsg pack)
    {
        if (pack != null)
        {
            string text = string.Empty;
            SC_CMD_GAME_MESSAGE datas = pack.Parse<SC_CMD_GAME_MESSAGE>();
            // The body's privatedata field carries a JSON string, which JsonUtility turns into the
            // reply object.
            TexaspokerProto.SC_SUBS_BUY_JACKPOT sc_SUBS_BUY_JACKPOT = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_BUY_JACKPOT>(datas.body.privatedata);
            if (sc_SUBS_BUY_JACKPOT.result)
            {
                // On success, a jackpotVal of 0 picks a different tip text and clears every
                // highlight through SetSelectedJackpot.
                if (sc_SUBS_BUY_JACKPOT.jackpotVal == 0)
                {
                    text = RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_4);
                }
                else
                {
                    text = string.Format(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_1), sc_SUBS_BUY_JACKPOT.jackpotVal);
                }
                this.SetSelectedJackpot(sc_SUBS_BUY_JACKPOT.jackpotVal);
                // Only the linked panel's highlight is updated here; it shows no tip of its own
                // from this call.
                if (this.mSyncAnotherBuyScript != null)
                {
                    this.mSyncAnotherBuyScript.SetSelectedJackpot(sc_SUBS_BUY_JACKPOT.jackpotVal);
                }
            }
            else
            {
                // On failure the selection is left as it was, and only the tip is shown, formatted
                // with the returned jackpotVal.
                text = string.Format(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_2), sc_SUBS_BUY_JACKPOT.jackpotVal);
            }
            this.ShowTips(text);
        }
    }

    /// <summary>
    /// Opens the shared tips page and passes it the text; if the page or its UITipsPage component
    /// is missing, no tip is shown.
    /// </summary>
    private void ShowTips(string tips)
    {
        GameObject gameObject = UIManager.ShowPage(UIManager.TipsPagePath, false);
        if (gameObject != null)
        {
            UITipsPage component = gameObject.GetComponent<UITipsPage>();
            if (component != null)
            {
                component.OpenTipsPage(tips, 1f);
            }
        }
    }

    /// <summary>
    /// The click sound plays before the account check, so a null account still plays the sound but
    /// sends nothing.
    /// </summary>
    private void On500ButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (accountBaseInfo != null)
        {
            long coin = accountBaseInfo.coin;
            // A tier is blocked only when the balance is below its amount and that tier is not
            // already checked. With 300 coins and tier 1 at 500, an unchecked tier shows tip 0,
            // while a checked tier still sends a request for 500.
            if (coin < (long)this.mBuyJackpotMoney1 && !this.m500CheckImg.gameObject.activeSelf)
            {
                this.ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_0));
                return;
            }
            this.OnGameBuyJackpotReq(this.mBuyJackpotMoney1);
        }
    }

    private void On1000ButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (accountBaseInfo != null)
        {
            long coin = accountBaseInfo.coin;
            // Same rule as tier 1, using tier 2's amount and check image.
            if (coin < (long)this.mBuyJackpotMoney2 && !this.m1000CheckImg.gameObject.activeSelf)
            {
                this.ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_0));
                return;
            }
            this.OnGameBuyJackpotReq(this.mBuyJackpotMoney2);
        }
    }

    private void On2000ButtonClick()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);
        AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
        if (accountBaseInfo != null)
        {
            long coin = accountBaseInfo.coin;
            // Same rule as tier 1, using tier 3's amount and check image.
            if (coin < (long)this.mBuyJackpotMoney3 && !this.m2000CheckImg.gameObject.activeSelf)
            {
                this.ShowTips(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_GAME4_BUY_JACKPOT_TIPS_0));
                return;
            }
            this.OnGameBuyJackpotReq(this.mBuyJackpotMoney3);
        }
    }

    /// <summary>
    /// Serializes the chosen amount to JSON and sends it on the same "4"/6 pair that
    /// OnGameBuyJackpotRsp listens on. The highlight changes only when the reply arrives.
    /// </summary>
    private void OnGameBuyJackpotReq(int buyMoney)
    {
        string json = JsonUtility.ToJson(new TexaspokerProto.CS_SUBS_BUY_JACKPOT
        {
            jackpotVal = buyMoney
        });
        UIManager.SendGameMessage(ServerCmd.CMD_GAME_MESSAGE, "4", 6, json);
    }

    /// <summary>
    /// The buttons, check images and labels are bound by position to tiers 1, 2 and 3. The numbers
    /// in their names are labels only; the real amounts come from SetBuyJackpotMoney.
    /// </summary>
    [SerializeField]
    private Button m500Button;

    [SerializeField]
    private Button m1000Button;

    [SerializeField]
    private Button m2000Button;

    /// <summary>
    /// A check image's active flag is the selection state that the click handlers read to skip the
    /// balance check.
    /// </summary>
    [SerializeField]
    private Image m500CheckImg;

    [SerializeField]
    private Image m1000CheckImg;

    [SerializeField]
    private Image m2000CheckImg;

    [SerializeField]
    private Text m500Text;

    [SerializeField]
    private Text m1000Text;

    [SerializeField]
    private Text m2000Text;

    [SerializeField]
    private Sprite mSelectedSprite;

    [SerializeField]
    private Sprite mUnSelectedSprite;

    /// <summary>
    /// An optional second panel that mirrors this one's selection after a successful reply; null
    /// means no mirroring.
    /// </summary>
    [SerializeField]
    private UIGame4BuyJackpot mSyncAnotherBuyScript;

    /// <summary>
    /// These stay zero until SetBuyJackpotMoney runs, so before then no positive value can match a
    /// tier.
    /// </summary>
    private int mBuyJackpotMoney1;

    private int mBuyJackpotMoney2;

    private int mBuyJackpotMoney3;

    /// <summary>
    /// White label colour used for tiers that are not chosen.
    /// </summary>
    private Color mUnChooseColor = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// Gold label colour used for the chosen tier.
    /// </summary>
    private Color mChooseColor = new Color(1f, 0.83921569f, 0.098039217f, 1f);
}
