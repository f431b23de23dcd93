/*
 * Drives the betting keypad. Number keys report presses and releases, and the other buttons
 * forward to the UIGame40Root singleton, which holds the bet state. A press records the time and
 * the key's ImageBig child. Update shows that image once the press lasts over a second, and
 * release hides it and passes the key's number to UIGame40Root.ITouch. Callers use the public
 * setters to dim or enable buttons according to UIGame40Root.btnData and currentItem, and to
 * resize the background when the pay row shows or hides. The PlayerPrefs value "Screen" picks
 * between two layouts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIGame40Keys : MonoBehaviour
{
    #region 定义变量
    //幸运一注按钮
    [SerializeField] Button luckly;
    //删除数字
    [SerializeField] Button delete;
    //确认按钮
    [SerializeField] Button confirm;
    //人员下注按钮
    [SerializeField] GameObject[] numItems;
    //付款按钮
    [SerializeField] GameObject payObj;
    //退款
    [SerializeField] GameObject textTitle;
    [SerializeField] Button payBet;
    //背景
    [SerializeField] RectTransform img;
    //透明遮罩
    [SerializeField] GameObject imgMask;

    //点击的时间
    private bool clickD=false;
    /// <summary>
    /// Time.time at the last press; Update measures the hold against it.
    /// </summary>
    private float firstTime = 0f;
    /// <summary>
    /// Enlarged image of the key being pressed. Update shows it after a long hold, and it is hidden
    /// on release or by clearKeys.
    /// </summary>
    private GameObject curImage;

    //投注数额设置
    [SerializeField,Space(10),Header("Vertical")]
    private Button AddSlip;
    [SerializeField] Button LastAmount;
    string betNum = string.Empty;
    #endregion
    #region 系统函数
    private void Start()
    {
        AddKeyCallBack();
        // With Screen at 1, LastAmount gets no click listener here, and AddSlip and LastAmount
        // keep their scene state.
        if (PlayerPrefs.GetInt("Screen") != 1)
        {
            LastAmount.onClick.AddListener(LastAmountClick);
            SetAddSlip(false);
            SetLastAmount(false);
        }
    }

    private void OnDestroy()
    {
        delete.onClick.RemoveListener(DeleteClick);
        luckly.onClick.RemoveListener(LuckClick);
        confirm.onClick.RemoveListener(BetComfirmClick);
        AddSlip.onClick.RemoveListener(AddSlipClick);
        LastAmount.onClick.RemoveListener(LastAmountClick);
    }

    private void OnDisable()
    {
    }

    private void OnEnable()
    {

    }
    #endregion

    #region 自定义函数
    void AddKeyCallBack()
    {
        //金额点击事件给道具设置返回的方法 
        for (int i = 0; i < numItems.Length; i++)
        {
            // Each numItem needs a ButtonPointerDown. Assigning with = replaces any handler set
            // earlier rather than adding one.
            numItems[i].GetComponent<ButtonPointerDown>().onPointDown = OnPointerDown;
            numItems[i].GetComponent<ButtonPointerDown>().onPointUp = OnPointerUp;
        }
        //删除按键绑定点击事件
        delete.onClick.AddListener(DeleteClick);
        //幸运一注按键绑定点击事件
        luckly.onClick.AddListener(LuckClick);
        //确认购买	
        confirm.onClick.AddListener(BetComfirmClick);
        AddSlip.onClick.AddListener(AddSlipClick);
    }

    private void AddSlipClick()
    {
        UIGame40Root.GetInstance().AddSlip();
    }

    private void LastAmountClick()
    {
        UIGame40Root.GetInstance().UseLastAmount();
    }

    void OnPointerDown(PointerEventData eventData)
    {
        //在过了一秒后，显示图片。
        Debug.Log("鼠标按下");
        clickD = true;
        firstTime = Time.time;
        // The pressed object is taken from the raycast hit and must have a child named ImageBig.
        // The child is activated only later, by Update.
        curImage = eventData.pointerCurrentRaycast.gameObject.transform.Find("ImageBig").gameObject;        
    }
    void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("退出长按 隐藏图片");
        // Clearing clickD first stops Update from showing the image after release. The key's
        // number is parsed from the pressed object's name, so a key named "7" sends 7.
        clickD = false;
        //获取当前游戏ID和btn
        if (UIGame40Root.GetInstance().curGameId == 14)
        {
            // In game 14, a release switches the mode to bet before the number is sent.
            UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        }
        //给数据层添加数字
        UIGame40Root.GetInstance().ITouch(int.Parse(eventData.pointerPress.name));
        //可下注，图片不显示，清空。
        if(curImage!=null)
        {
            // If the key was released before one second, the image was never shown; hiding and
            // dropping it covers both cases.
            curImage.SetActive(false);
            curImage = null;  
        }
    }
    void LuckClick()
    {
        UIGame40Root.GetInstance().IbetRandomNumber();
    }
    //删除
    void DeleteClick()
    {
        UIGame40Root.GetInstance().OnDeleteClick();
    }

    //确认购买点击事件
    private void BetComfirmClick()
    {
        UIGame40Root.GetInstance().IbetSubmitBet();
    }
    //下注注
    public void SetAddSlip(bool val)
    {
        // Dimming sets alpha to 0.2 on the button and its child "Text". Disabling the Button
        // component is what stops clicks.
        if (val)
        {
            AddSlip.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            AddSlip.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            AddSlip.GetComponent<Button>().enabled = true;
        }
        else
        {
            AddSlip.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            AddSlip.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 1f, 1f, 0.2f);
            AddSlip.GetComponent<Button>().enabled = false;
        }
    }
    //显示退款按钮
    public void SetPayObj(bool val)
    {
        payObj.SetActive(val);
        // Background height follows the pay row. With Screen at 1 the size is 1122 by 156 or 91;
        // otherwise the height is 677 or 480. Hiding the row also hides payBet's TextS child, and
        // nothing here shows it again.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (val)
            {
                img.sizeDelta = new Vector2(1122, 156);
            }
            else
            {
                img.sizeDelta = new Vector2(1122, 91);
                payBet.transform.Find("TextS").gameObject.SetActive(false);
            }
        }
        else
        {
            if (val)
            {
                img.sizeDelta = new Vector2(img.anchoredPosition.x, 677);
            }
            else
            {
                img.sizeDelta = new Vector2(img.anchoredPosition.x, 480);
                payBet.transform.Find("TextS").gameObject.SetActive(false);
            }
        }
    }

    //之前的余额
    public void SetLastAmount(bool val)
    {
        // val alone cannot enable the button, because btnData must also be bet. So
        // SetLastAmount(true) outside bet mode still dims it.
        if (UIGame40Root.GetInstance().btnData == UIGame40Root.BtnData.bet && val)
        {
            LastAmount.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            LastAmount.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            LastAmount.GetComponent<Button>().enabled = true;
        }
        else
        {
            LastAmount.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            LastAmount.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 1f, 1f, 0.2f);
            LastAmount.GetComponent<Button>().enabled = false;
        }
    }

    //幸运一注按钮
    public void SetLuckly()
    {
        Debug.Log("当前游戏的ID为：" + UIGame40Root.GetInstance().curGameId + "当前的DrowRowpID为：" + UIGame40Root.GetInstance().currentItem);
        // Enabled only in bet mode and when currentItem is neither 2 nor 3.
        if (UIGame40Root.GetInstance().btnData == UIGame40Root.BtnData.bet && UIGame40Root.GetInstance().currentItem != 2 && UIGame40Root.GetInstance().currentItem != 3)
        {
            luckly.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            luckly.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            luckly.GetComponent<Button>().enabled = true;
        }
        else
        {
            luckly.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            luckly.transform.Find("Text").GetComponent<Text>().color = new Color(1f, 1f, 1f, 0.2f);
            luckly.GetComponent<Button>().enabled = false;
        }
    }


    private void Update()
    {
        //长按超过一秒后显示放大的数字图片
        if(clickD && Time.time - firstTime>1)
        {
            Debug.Log("显示图片");
            // Cleared after firing, so a hold shows the image once. A press at 3.0 s shows it on
            // the first frame after 4.0 s.
            clickD = false;
            if (curImage != null)
            {
                curImage.SetActive(true);
            }
        }        
    }
    // What the roots call on the keypad
    //数字或金额: the pay row shows while the keys enter an amount
    public void SetNum(bool isNum)
    {
        SetPayObj(!isNum);
    }

    //透明遮罩
    public void bgMask(bool isdown)
    {
        imgMask.SetActive(isdown);
    }

    //键盘升起: the buttons follow the current mode
    public void OnUrlClick()
    {
        SetLuckly();
        SetAddSlip(UIGame40Root.GetInstance().btnData == UIGame40Root.BtnData.bet);
        SetLastAmount(true);
    }

    //快速下注的背景
    public void OnUrlClickSpcialBg(bool special)
    {
        textTitle.SetActive(special);
    }

    public void clearKeys()
    {
        // Resets the entered amount and hides the enlarged image if one is held.
        betNum = string.Empty;
        if (curImage != null)
        {
            curImage.SetActive(false);
        }
    }
    #endregion
}
