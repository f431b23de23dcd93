/*
 * Drives one betting row: the player taps the amount button or one of two digit buttons, types or
 * picks a value, and sees a discount and subtotal worked out from the amount, a multiplier, the
 * odds and a discount rate. Focus is held in curBtn and, for digit slots, in index. SetItemView
 * moves the highlight from the old button to the new one, and the LoopFlash coroutine chain blinks
 * a prompt until a value exists. KeyBoard builds curBet digit by digit and calls
 * SetDisAndSubtoVal, which fills txtDiscount, txtSubtotal, discN and subtoN. GetBetDetile and the
 * getters read that state back out, and HideCLR puts the row back to its empty placeholder state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game13Item : MonoBehaviour {

    public delegate void WriteOddsHandler();
    public WriteOddsHandler writeOdds;

    [SerializeField]
    private Text txtDiscount;

    [SerializeField]
    private Text txtSubtotal;

    [SerializeField]
    private Text txtOdds;

    [SerializeField]
    private Button payBet;

    /// <summary>
    /// Set by SetIndexId. It is passed to showChildClip, picks numType and gives the 1-based title
    /// number.
    /// </summary>
    private int curItemId = 0;

    /// <summary>
    /// Two digit slots, where -1 means the slot is not chosen yet. index selects the slot, the
    /// confirm check needs both slots to be other than -1, and both reset paths set them back to
    /// -1.
    /// </summary>
    private int[] numBet = new int[2] { -1, -1 };



    /// <summary>
    /// 记录当前点击的位置
    /// </summary>
    private int index = -1;

    /// <summary>
    /// 按下钱或者数字的时候才赋值。用于判断数字流动是否取消
    /// </summary>
    private GameObject curBtn;

    /// <summary>
    /// 流动开关
    /// </summary>
    private bool openFlash = false;

    /// <summary>
    /// 当前流动数字
    /// </summary>
    private int curLuckNum = 0;

    /// <summary>
    /// 玩家下注金额(123)
    /// </summary>
    private string curBet = string.Empty;

    /// <summary>
    /// 下注金额类型（901/902...）
    /// </summary>
    private int numType;

    /// <summary>
    /// 当前折扣
    /// </summary>
    private int curDisNum =0;

    /// <summary>
    /// 当前倍数
    /// </summary>
    private int multiple = 0;

    /// <summary>
    /// 当前赔率
    /// </summary>
    private float oddsN = 0;

    /// <summary>
    /// 当前折扣
    /// </summary>
    private float discN = 0;

    /// <summary>
    /// 当前中奖金额
    /// </summary>
    private float subtoN = 0;

    /// <summary>
    /// 动画机停止的数字
    /// </summary>
    private int stopLucklyNum = 0;
    /// <summary>
    /// The digit that CreateFlowNum steers a stored digit away from. Both reset paths set it back
    /// to 9.
    /// </summary>
    int targetLuckNum = 9;
	// Use this for initialization
	void Start () {
        // Starts the row empty: the amount button shows its placeholder, the value texts are
        // hidden and all input state is cleared.
        HideCLR();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// 下单成功后清空投注面板信息
    /// </summary>
    public void ClrBetDataAfterSuccess(){
        ((Text)transform.Find("TextDis").GetComponent<Text>()).enabled=false;
        ((Text)transform.Find("TextSubtotal").GetComponent<Text>()).enabled = false;
        ((Text)transform.Find("TextDis/Texth").GetComponent<Text>()).enabled = true;
        ((Text)transform.Find("TextSubtotal/Texth").GetComponent<Text>()).enabled = true;
        // The placeholder Text components are enabled and their GameObjects activated, so they
        // show whichever way they were hidden before.
        transform.Find("TextDis/Texth").gameObject.SetActive(true);
        transform.Find("TextSubtotal/Texth").gameObject.SetActive(true);
    }

    /// <summary>
    /// Does the same steps as ClrBetDataAfterSuccess.
    /// </summary>
    public void ClrBetDataAfterSuccess_4dpl(){
        ((Text)transform.Find("TextDis").GetComponent<Text>()).enabled = false;
        ((Text)transform.Find("TextSubtotal").GetComponent<Text>()).enabled = false;
        ((Text)transform.Find("TextDis/Texth").GetComponent<Text>()).enabled = true;
        ((Text)transform.Find("TextSubtotal/Texth").GetComponent<Text>()).enabled = true;
        transform.Find("TextDis/Texth").gameObject.SetActive(true);
        transform.Find("TextSubtotal/Texth").gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击遍历item列表
    /// </summary>
    /// <param name="curBtn"></param>
    void ClickItem(Transform curBtn) {
        // SetItemView has to run before this.curBtn is reassigned, because it restores the button
        // that is losing focus through this.curBtn.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        SetItemView(curBtn);
        this.curBtn = curBtn.gameObject;
        // If an amount was already typed, it is shown. Otherwise the TextS prompt blinks until
        // KeyBoard supplies a digit.
        if (curBet != string.Empty) {
            curBtn.Find("TextS").gameObject.SetActive(false);
            curBtn.Find("TextNum").gameObject.SetActive(true);
        } else {
            StartCoroutine("LoopFlash");
            curBtn.Find("TextNum").gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Same flow for a digit slot. SetItemView runs before index is updated, so when the previous
    /// digit button is restored, BjTextShow still reads the previous slot.
    /// </summary>
    void ClickNum_4dpl(Transform curBtn, int index) {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        SetItemView(curBtn);
        this.index = index;
        this.curBtn = curBtn.gameObject;
        if (numBet[index] != -1) {
            curBtn.Find("TextS").gameObject.SetActive(false);
            curBtn.Find("TextNum").gameObject.SetActive(true);
        } else {
            StartCoroutine("LoopFlash");
            curBtn.Find("TextNum").gameObject.SetActive(false);
        }
    }
    void ClickNum_box(Transform curBtn,int index) {
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.num;
        SetItemView(curBtn);
        this.index = index;
        this.curBtn = curBtn.gameObject;
        if (numBet[index] != -1) {
            curBtn.Find("TextS").gameObject.SetActive(false);
            curBtn.Find("TextNum").gameObject.SetActive(true);
        } else {
            StartCoroutine("LoopFlash");
            curBtn.Find("TextNum").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// One pass shows TextS for 0.7s and hides it for 0.7s, then starts a fresh LoopFlash and
    /// breaks. The while loop therefore runs only once, and blinking goes on as a chain with a 1.4s
    /// period until StopCoroutine("LoopFlash"). It reads curBtn on every step, so it acts on
    /// whichever button is focused at that moment.
    /// </summary>
    IEnumerator LoopFlash() {
        while(true) {
            curBtn.transform.Find("TextS").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.7f);
            curBtn.transform.Find("TextS").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.7f);

            StartCoroutine("LoopFlash");
            break;
        }
    }

    /// <summary>
    /// Gives one blink and then hands over to the LoopFlash chain, so stopping "LoopFlash" by name
    /// is what ends the blinking afterwards.
    /// </summary>
    IEnumerator LoopFlash_4dpl() {
        curBtn.transform.Find("TextS").gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        curBtn.transform.Find("TextS").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine("LoopFlash");
    }

    /// <summary>
    /// 设置item状态
    /// </summary>
    /// <param name="curBtn"></param>
    void SetItemView(Transform curBtn) {
        // Blinking stops first so the running chain no longer toggles TextS on the button that is
        // losing focus.
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().showNumBorder();
        UIGame40Root.GetInstance().hideChildClip();
        UIGame40Root.GetInstance().showChildClip(curItemId);
        // The new button gets its highlight background and loses its placeholder text.
        curBtn.Find("ImageBg").gameObject.SetActive(true);
        curBtn.Find("Texth").gameObject.SetActive(false);
        // this.curBtn is still the previous button here. It is restored only if it exists and
        // differs from the one clicked, and the name "ButtonBet" tells the amount button apart
        // from the digit buttons.
        if(this.curBtn != (GameObject)curBtn.gameObject&&this.curBtn!=null) {
            this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);

            if(this.curBtn.name == "ButtonBet") {
                BjTextShow(false);
                Debug.Log("上一个按钮是钱");
            } else {
                BjTextShow(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    void SetItemView_4dpl(Transform curBtn) {
        StopCoroutine("LoopFlash");
        UIGame40Root.GetInstance().showNumBorder();
        UIGame40Root.GetInstance().hideChildClip();
        UIGame40Root.GetInstance().showChildClip(curItemId);
        curBtn.Find("ImageBg").gameObject.SetActive(true);
        curBtn.Find("Texth").gameObject.SetActive(false);
        if (this.curBtn != curBtn.gameObject && this.curBtn != null) {
            this.curBtn.transform.Find("ImageBg").gameObject.SetActive(false);

            if (this.curBtn.name == "ButtonBet") {
                BjTextShow(false);
                Debug.Log("上一个按钮是钱");
            } else {
                BjTextShow(true);
                Debug.Log("上一个按钮是数字");
            }
        }
    }

    /// <summary>
    /// Works on curBtn, which inside SetItemView is the button losing focus. On the digit path it
    /// reads numBet[index], so index must still be that button's slot (0 or 1). When the value is
    /// empty, the placeholder comes back and the blinking prompt is hidden.
    /// </summary>
    void BjTextShow(bool isNum) {
        if(isNum) {
            if(numBet[index] == -1) {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            } else {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        } else {
            if(curBet == string.Empty) {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            } else {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does the same steps as BjTextShow.
    /// </summary>
    void BjTextShow_4dpl(bool isNum) {
        if (isNum) {
            if (numBet[index] == -1) {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            } else {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        } else {
            if (curBet == string.Empty) {
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
            } else {
                curBtn.transform.Find("Texth").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 遍历item列表
    /// </summary>
    /// <param name="curBtn"></param>
    void ClickItemBox(Transform curBtn) {
        // Does the same steps as ClickItem.
        UIGame40Root.GetInstance().btnData = UIGame40Root.BtnData.bet;
        SetItemView(curBtn);
        this.curBtn = curBtn.gameObject;
        if (curBet != string.Empty) {
            curBtn.Find("TextS").gameObject.SetActive(false);
            curBtn.Find("TextNum").gameObject.SetActive(true);
        } else {
            StartCoroutine("LoopFlash");
            curBtn.Find("TextNum").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 绑定确定按钮事件
    /// </summary>
    void OnEnable() {
        // The listener is added in OnEnable and removed in OnDisable, so each enable cycle holds
        // one copy. RemoveAllListeners also clears any other listener added from code.
        payBet.onClick.AddListener(ClickMyBet);
    }

    private void BindBet() {
        payBet.onClick.AddListener(ClickMyBet);
    }


    private void OnDisable() {
        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 输入框键盘事件
    /// </summary>
    /// <param name="num"></param>
    public void KeyBoard(int num) {
        // -1 deletes the last character. On an empty amount, a delete does nothing.
        if (num == -1) {    //删除
            if (curBet != string.Empty) {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        } else {
            // A leading 0 is rejected and the length is capped at betCount. With betCount 4: ""
            // plus 0 stays "", "" plus 7 gives "7", and "1234" plus 5 stays "1234".
            if (curBet == string.Empty && num != 0&& curBet.Length < UIGame40Root.GetInstance().betCount) {
                curBet += num;
            } else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount) {
                curBet += num;
            }
        }
        // curBet changes even when nothing is focused. The display is refreshed only while a
        // button is focused.
        if(curBtn != null) {
            StopCoroutine("LoopFlash");
            if(curBet != string.Empty) {
                // Recomputes the totals with the discount held at the moment of this key press.
                SetDisAndSubtoVal(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            } else {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                // An empty amount is passed as 0, which makes SetDisAndSubtoVal show the
                // placeholders.
                SetDisAndSubtoVal(0, 0);
            }
        }
    }
    /// <summary>
    /// Does the same steps as KeyBoard.
    /// </summary>
    public void KeyBoard_4dpl(int num) {
        if (num == -1) {    //删除
            if (curBet != string.Empty) {
                curBet = curBet.Substring(0, curBet.Length - 1);
            }
        } else {
            if (curBet == string.Empty && num != 0 && curBet.Length < UIGame40Root.GetInstance().betCount) {
                curBet += num;
            } else if (curBet != string.Empty && curBet.Length < UIGame40Root.GetInstance().betCount) {
                curBet += num;
            }
        }
        if (curBtn != null) {
            StopCoroutine("LoopFlash");
            if (curBet != string.Empty) {
                SetDisAndSubtoVal(curDisNum, int.Parse(curBet));
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = curBet;
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            } else {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
                SetDisAndSubtoVal(0, 0);
            }
        }
    }

    /// <summary>
    /// 设置item相应文本提示
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    void SetDisAndSubtoVal(float a, int b) {
        // a is a discount rate in ten-thousandths and b is the typed amount, so bet_num = b *
        // multiple. For example, b 100 and multiple 2 give 200.
        float bet_num = (b * multiple);
        // With non-negative odds, discount = bet_num * a / 10000 and subtotal = bet_num minus the
        // discount. For example, 200 with a 1500 gives 30 and 170. The texts truncate to long,
        // while discN and subtoN keep the float values.
        if(oddsN >= 0) {
            txtDiscount.text= WelrovoUtils.CountByDot((long)((bet_num) * (a / 10000)));
            txtSubtotal.text= WelrovoUtils.CountByDot((long)(bet_num - ((bet_num) * (a / 10000))));
            discN =  (bet_num * (a / 10000));
            subtoN =  bet_num - (bet_num * (a / 10000));
        } else {
            // With negative odds the base is bet_num * (1 - oddsN). For example, oddsN -0.5 and
            // bet_num 200 give 300, and with a 1500 the discount is 45 and the subtotal is 255.
            txtDiscount.text = WelrovoUtils.CountByDot((long)((bet_num * oddsN * -1 + bet_num) * (a / 10000)));
            txtSubtotal.text = WelrovoUtils.CountByDot((long)(bet_num * oddsN * -1 + bet_num - ((bet_num * oddsN * -1 + bet_num) * (a / 10000))));
            Debug.Log("当前的ODDS: "+oddsN+ " 当前的discount："+ curDisNum);
            discN = ((bet_num * oddsN * -1 + bet_num) * (a / 10000));
            subtoN = bet_num * oddsN * -1 + bet_num - ((bet_num * oddsN * -1 + bet_num) * (a / 10000));
        }
        // The values are computed either way. The placeholders show instead when numType is 0 (no
        // id from 0 to 5 was set) or the amount is 0.
        if (numType == 0 || b == 0) {
            ((Text)transform.Find("TextDis").GetComponent<Text>()).enabled = false;
            ((Text)transform.Find("TextSubtotal").GetComponent<Text>()).enabled = false;
            ((Text)transform.Find("TextDis/Texth").GetComponent<Text>()).enabled = true;
            ((Text)transform.Find("TextSubtotal/Texth").GetComponent<Text>()).enabled = true;
        } else {
            ((Text)transform.Find("TextDis").GetComponent<Text>()).enabled = true;
            ((Text)transform.Find("TextSubtotal").GetComponent<Text>()).enabled = true;
            ((Text)transform.Find("TextDis/Texth").GetComponent<Text>()).enabled = false;
            ((Text)transform.Find("TextSubtotal/Texth").GetComponent<Text>()).enabled = false;
        }
    }

    /// <summary>
    /// Uses the same formulas and visibility rule as SetDisAndSubtoVal.
    /// </summary>
    void SetDisAndSubtoVal_4dpl(float a, int b) {
        float bet_num = (b * multiple);
        if (oddsN >= 0) {
            txtDiscount.text = WelrovoUtils.CountByDot((long)(bet_num * (a / 10000)));
            txtSubtotal.text = WelrovoUtils.CountByDot((long)(bet_num - (bet_num * (a / 10000))));
            discN = bet_num * (a / 10000);
            subtoN = bet_num - (bet_num * (a / 10000));
        } else {
            txtDiscount.text = WelrovoUtils.CountByDot((long)((bet_num * oddsN * -1 + bet_num) * (a / 10000)));
            txtSubtotal.text = WelrovoUtils.CountByDot((long)(bet_num * oddsN * -1 + bet_num - ((bet_num * oddsN * -1 + bet_num) * (a / 10000))));
            Debug.Log("当前的ODDS: " + oddsN + " 当前的discount：" + curDisNum);
            discN = (bet_num * oddsN * -1 + bet_num) * (a / 10000);
            subtoN = bet_num * oddsN * -1 + bet_num - ((bet_num * oddsN * -1 + bet_num) * (a / 10000));
        }
        if (numType == 0 || b == 0) {
            transform.Find("TextDis").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = false;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = true;
        } else {
            transform.Find("TextDis").GetComponent<Text>().enabled = true;
            transform.Find("TextSubtotal").GetComponent<Text>().enabled = true;
            transform.Find("TextDis/Texth").GetComponent<Text>().enabled = false;
            transform.Find("TextSubtotal/Texth").GetComponent<Text>().enabled = false;
        }
    }

    /// <summary>
    /// 生成流动数字
    /// </summary>
    void CreateFlowNum() {
        // An unset slot draws Random.Range(0, 9), which with int arguments gives 0 to 8. A set
        // slot starts from its stored digit, shifted off targetLuckNum. With the target at 9, a
        // stored 9 becomes 8.
        if(numBet[index] == -1) {
            curLuckNum = Random.Range(0, 9);
        } else {
            curLuckNum = numBet[index];
            if(curLuckNum == targetLuckNum) {
                if(curLuckNum != 0) {
                    curLuckNum--;
                } else {
                    curLuckNum = 9;
                }
            }
        }
    }

    /// <summary>
    /// Does the same steps as CreateFlowNum.
    /// </summary>
    void CreateFlowNum_4dpl() {
        if (numBet[index] == -1) {
            curLuckNum = Random.Range(0, 9);
        } else {
            curLuckNum = numBet[index];
            if (curLuckNum == targetLuckNum) {
                if (curLuckNum != 0) {
                    curLuckNum--;
                } else {
                    curLuckNum = 9;
                }
            }
        }
    }

    /// <summary>
    /// 改变按钮数据
    /// </summary>
    /// <param name="b"></param>
    public void UpDateItemVal(int b) {
        // Does nothing without focus. index must be the slot set by a digit click.
        if (curBtn != null) {
            StopCoroutine("LoopFlash");
            numBet[index] = b;
            if(b !=-1) {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = b.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            } else {
                // -1 clears the slot and brings the blinking prompt back.
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            // The confirm state is checked again after every change to a slot.
            CheckBtnSelect();
        }
    }

    public void UpDateItemVal_4dpl(int b) {
        if (curBtn != null) {
            StopCoroutine("LoopFlash");
            numBet[index] = b;
            if (b != -1) {
                curBtn.transform.Find("TextNum").GetComponent<Text>().text = b.ToString();
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("TextNum").gameObject.SetActive(true);
            } else {
                curBtn.transform.Find("TextNum").gameObject.SetActive(false);
                StartCoroutine("LoopFlash");
            }
            CheckBtnSelect();
        }
    }

    /// <summary>
    /// 禁用流动动画机
    /// </summary>
    public void UnCla_box() {
        // Uses the CalendarAni on the focused button's child named "GameObject", so curBtn must be
        // set.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().BanAnim();
    }
    public void UnCla_4dpl() {
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().BanAnim();
    }

    /// <summary>
    /// 返回item状态
    /// </summary>
    public void Cancel() {
        if(curBtn != null) {
            // Blinking is stopped before curBtn is cleared below, so the chain does not run on
            // after focus is gone.
            StopCoroutine("LoopFlash");
            ///脱离焦点的时候关闭背景
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            ///是数字的时候，按钮焦点转移的时候，就会显示提示文字
            if (index != -1 && curBtn.name != "ButtonBet") {
                // The index -1 test comes first, so numBet is never read with -1.
                if (numBet[index] == -1) {
                    curBtn.transform.Find("TextS").gameObject.SetActive(false);
                    curBtn.transform.Find("Texth").gameObject.SetActive(true);
                }
            }

            if (curBet == string.Empty) {
                if (curBtn.name == "ButtonBet") {
                    curBtn.transform.Find("TextS").gameObject.SetActive(false);
                    curBtn.transform.Find("Texth").gameObject.SetActive(true);
                }
            }
            // With index and curBtn cleared, KeyBoard and UpDateItemVal skip their display updates
            // until the next click.
            index = -1;
            curBtn = null;

        }
    }

    public void Cancel_4dpl() {
        if (curBtn != null) {
            StopCoroutine("LoopFlash");
            curBtn.transform.Find("ImageBg").gameObject.SetActive(false);
            // Short-circuit && checks index before numBet[index] is read.
            if (index != -1 && numBet[index] == -1 && curBtn.name != "ButtonBet") {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            if (curBet == string.Empty && curBtn.name == "ButtonBet") {
                curBtn.transform.Find("TextS").gameObject.SetActive(false);
                curBtn.transform.Find("Texth").gameObject.SetActive(true);
            }
            index = -1;
            curBtn = null;
        }
    }

    /// <summary>
    /// 重置界面（玩家体注完成后重置界面）
    /// </summary>
    public void ResetView() {
        // HideCLR already resets the UI, stops blinking and clears these fields. The assignments
        // below set the same values again.
        HideCLR();

        openFlash = false;
        curBtn = null;
        index = -1;
        for(int i = 0; i < numBet.Length; i++) {
            numBet[i] = -1;
        }
        curBet = string.Empty;

        curLuckNum = 0;
        targetLuckNum = 9;

        discN = 0;
        subtoN = 0;
    }

    public void HideCLR() {
        // The amount button is reset directly through payBet, without relying on curBtn.
        payBet.transform.Find("ImageBg").gameObject.SetActive(false);
        payBet.transform.Find("TextS").gameObject.SetActive(false);
        payBet.transform.Find("TextNum").gameObject.SetActive(false);
        payBet.transform.Find("Texth").gameObject.SetActive(true);
        ClrBetDataAfterSuccess();

        // multiple, oddsN, curDisNum, numType and curItemId are not touched, so they carry over
        // into the next bet.
        openFlash = false;
        StopCoroutine("LoopFlash");
        curBtn = null;
        index = -1;
        for (int i = 0; i < numBet.Length; i++) {
            numBet[i] = -1;
        }
        curBet = string.Empty;

        curLuckNum = 0;
        targetLuckNum = 9;

        discN = 0;
        subtoN = 0;
    }

    /// <summary>
    /// 两个数字都选择后才显示确定按钮
    /// </summary>
    void GetDiffNum() {
        // Gives the same result as CheckBtnSelect: {3,-1} passes false and {3,7} passes true.
        if(numBet[0]==-1|| numBet[1] == -1) {
            UIGame40Root.GetInstance().HideSure(false);
        } else {
            UIGame40Root.GetInstance().HideSure(true);
        }
    }

    void CheckBtnSelect() {
        // Passes true only when both slots hold a digit. For example, {3,-1} gives false and {3,7}
        // gives true.
        if (numBet[0] == -1 || numBet[1] == -1) {
            UIGame40Root.GetInstance().HideSure(false);
        } else {
            UIGame40Root.GetInstance().HideSure(true);
        }
    }

    /// <summary>
    /// 设置倍数
    /// </summary>
    /// <param name="num"></param>
    public void SetMultiple(int num) {
        // The multiplier scales the typed amount in GetBetNumber, GetBetDetile and
        // SetDisAndSubtoVal. The shown totals update only on the next KeyBoard call.
        multiple = num;
    }

    public void SetMultiple_4dpl(int num) {
        multiple = num;
    }

    /// <summary>
    /// 获取item的中奖金额
    /// </summary>
    /// <returns></returns>
    public long GetSubto() {
        // The cast truncates toward zero, so 254.7 becomes 254.
        return (long)subtoN;
    }

    private void OnBet() {
        ClickItem(payBet.transform);
    }

    /// <summary>
    /// 确定按钮
    /// </summary>
    void ClickMyBet() {
        ClickItem(payBet.transform);           //状态初始化
    }

    /// <summary>
    /// 获取下注金额
    /// </summary>
    /// <returns></returns>
    public int GetBetNumber() {
        // An empty amount gives 0. Otherwise, for example, "250" with multiple 2 gives 500,
        // computed in int.
        if(curBet == string.Empty) {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    public int GetBetNumber_4dpl() {
        if (curBet == string.Empty) {
            return 0;
        }
        return int.Parse(curBet) * multiple;
    }

    /// <summary>
    /// 待选item下注信息
    /// </summary>
    /// <returns></returns>
    public LotteryProto.oneBet GetBetDetile() {
        // curBet must not be empty, because long.Parse throws FormatException on an empty string.
        // The jetton is multiplied in long.
        LotteryProto.oneBet curOneBet = new LotteryProto.oneBet();
        curOneBet.countryType = UIGame40Root.GetInstance().curCountryId;
        // curGameId is used as roomType when it is 4 or more. Otherwise speace4D is used.
        if(UIGame40Root.GetInstance().curGameId >= 4) {
            curOneBet.roomType = UIGame40Root.GetInstance().curGameId;
        } else {
            curOneBet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        curOneBet.betType = numType;
        // betNumber is fixed at "0" and betType_2 at 0. The bet is carried by betType (numType)
        // and betJetton.
        curOneBet.betNumber = "0";
        curOneBet.betJetton = long.Parse(curBet) * multiple;
        curOneBet.betType_2 = 0;
        return curOneBet;
    }

    /// <summary>
    /// Builds the same bet as GetBetDetile, with the same non-empty curBet requirement.
    /// </summary>
    public LotteryProto.oneBet GetBetDetile_4dpl() {
        LotteryProto.oneBet curOneBet = new LotteryProto.oneBet();
        curOneBet.countryType = UIGame40Root.GetInstance().curCountryId;
        if (UIGame40Root.GetInstance().curGameId >= 4) {
            curOneBet.roomType = UIGame40Root.GetInstance().curGameId;
        } else {
            curOneBet.roomType = UIGame40Root.GetInstance().speace4D;
        }
        curOneBet.betType = numType;
        curOneBet.betNumber = "0";
        curOneBet.betJetton = long.Parse(curBet) * multiple;
        curOneBet.betType_2 = 0;
        return curOneBet;
    }

    /// <summary>
    /// 让动画机暂停下来
    /// </summary>
    /// <param name="zfzf"></param>
    public void StopLK(int zfzf) {
        ///如果之前是-1，１号位，赋初值
        int num = 0; 
        // The start digit is the slot's stored digit, or 0 when the slot is unset.
        if (numBet[index] != -1) {
            num = numBet[index];
        }
        ///如果相等就＋1
        if(num== zfzf) {
            // A stop equal to the start is bumped: 0 goes to 1, 9 goes to 0, and any other digit
            // goes up by one. For example, start 4 and stop 4 give 5, so the stop passed on never
            // equals the start.
            if (zfzf == 0) {
                zfzf = 1;
            } else if (zfzf == 9) {
                zfzf = 0;
            } else {
                zfzf++;
            }
        }
        stopLucklyNum = zfzf;
        // Needs a focused curBtn and a valid index. stopLucklyNum keeps the adjusted stop digit.
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().CtlAnimation(num, zfzf);
    }

    /// <summary>
    /// 获取item中折扣金额
    /// </summary>
    /// <returns></returns>
    public long GetDisness() {
        return (long)discN;
    }

    public long GetDisness_4dpl() {
        return (long)discN;
    }

    private void OutFridge() {
        HideCLR();
    }
    
    /// <summary>
    /// 控制停止哪个数字的动画机
    /// </summary>
    /// <param name="zfzf"></param>
    public void StopLik(int zfzf) {
        // Works the same way as StopLK: the start is the stored digit or 0, and the stop is bumped
        // off it.
        int num = 0;
        if(numBet[index] != -1) {
            num = numBet[index];
        }
        if(num== zfzf) {
            if(zfzf == 0) {
                zfzf = 1;
            } else if(zfzf == 9) {
                zfzf = 0;
            } else {
                zfzf++;
            }
        }
        stopLucklyNum = zfzf;
        curBtn.transform.Find("GameObject").GetComponent<CalendarAni>().CtlAnimation(num, zfzf);
    }

    /// <summary>
    /// 获取其中一个item的中奖金额
    /// </summary>
    /// <returns></returns>
    public long GetSubtos() {
        return (long)subtoN;
    }

    /// <summary>
    /// 解除绑定事件
    /// </summary>
    void UnbindBet() {
        // Clears the listeners on payBet in the same way OnDisable does.
        payBet.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 设置item序号及下注类型
    /// </summary>
    /// <param name="idd"></param>
    public void SetIndexId(int idd) {
        // The title is shown 1-based, so id 0 shows "1.". Ids 0 to 5 map to bet types in the order
        // 901, 903, 905, 902, 904, 906. Any other id leaves numType as it was, which is 0 if never
        // set, and that keeps the values hidden.
        curItemId = idd;
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";

        switch(curItemId) {
            case 0:
                numType = 901;
                break;
            case 1:
                numType = 903;
                break;
            case 2:
                numType = 905;
                break;
            case 3:
                numType = 902;
                break;
            case 4:
                numType = 904;
                break;
            case 5:
                numType = 906;
                break;
        }
    }

    /// <summary>
    /// Sets the title and numType in the same way as SetIndexId.
    /// </summary>
    public void SetIndexId_4dpl(int idd) {
        curItemId = idd;
        transform.Find("TextTitle").GetComponent<Text>().text = (curItemId + 1) + ".";

        switch (curItemId) {
            case 0:
                numType = 901;
                break;
            case 1:
                numType = 903;
                break;
            case 2:
                numType = 905;
                break;
            case 3:
                numType = 902;
                break;
            case 4:
                numType = 904;
                break;
            case 5:
                numType = 906;
                break;
        }
    }

    /// <summary>
    /// 获取下注类型
    /// </summary>
    /// <returns></returns>
    public int GetNumType() {
        return numType;
    }

    public int GetNumType_4dpl() {
        return numType;
    }

    /// <summary>
    /// 记录折扣比
    /// </summary>
    /// <param name="ticketDiscs"></param>
    public void GetDisOdds(LotteryProto.roomDisc ticketDiscs) {
        // disc_normal becomes the rate a, in ten-thousandths, for the next KeyBoard call. The
        // texts already on screen are not recomputed here.
        curDisNum = ticketDiscs.disc_normal;
    }

    public void GetDisOdds_4dpl(LotteryProto.roomDisc ticketDiscs) {
        curDisNum = ticketDiscs.disc_normal;
    }

    /// <summary>
    /// 设置赔率并显示
    /// </summary>
    /// <param name="aanim"></param>
    public void WriteOddsIOS(int aanim) {
        // oddsN = aanim / 10000f, so -5000 gives -0.5. Its sign picks the branch in
        // SetDisAndSubtoVal. txtOdds receives the raw aanim.
        oddsN = aanim / 10000f;
        WriteAllCoinData.coinAndroidText(txtOdds, aanim);
    }

    /// <summary>
    /// 设置赔率并显示
    /// </summary>
    /// <param name="aanim"></param>
    public void WriteOddsAndroid(int aanim) {
        // Sets oddsN and the odds text in the same way as WriteOddsIOS.
        oddsN = aanim / 10000f;
        WriteAllCoinData.coinAndroidText(txtOdds, aanim);
    }
}
