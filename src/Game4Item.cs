/*
 * One row of a 2D bet list: SetTwoNumData or SetMoreTwoNumData fills in the row's labels from one
 * room's odds data, and the clear button reports the row's index to its owner. Each setter picks
 * an odds type from the chosen digit position and the root's layout. It writes the general odds,
 * discount and subtotal through ShowOdds, then overwrites the odds with a number-specific value
 * when the room lists one. The two digits go on a pair of the first four buttons, picked by
 * position. OnEnable and OnDisable attach and detach the clear handler, so clicks reach clearD
 * only while the row is enabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Game4Item : MonoBehaviour
{
    /// <summary>
    /// Receives the row's curItemId; the row only reports the click and leaves any removal to the
    /// handler.
    /// </summary>
    public delegate void ClearDataDelegate(int index);

    [SerializeField]
    private Button[] numsBtn;

    [SerializeField]
    private Text txtType;

    [SerializeField]
    private Text txtOdds;

    [SerializeField]
    private Text txtDiscount;

    [SerializeField]
    private Text txtSubtotal;

    [SerializeField]
    private Button payBet;

    [SerializeField]
    private Button btnClear;

    /// <summary>
    /// Set from the index argument of either setter and passed back through clearD, so the owner
    /// can tell which row asked to be cleared.
    /// </summary>
    [HideInInspector]
    public int curItemId;

    public ClearDataDelegate clearD;

    private bool openFlash;

    private GameObject curBtn;

    private int curLuckNum;

    private int multiple;

    private int index = -1;

    private int[] numBet = new int[4] { -1, -1, -1, -1 };

    /// <summary>
    /// Stake text read by ShowOdds and CheckOdds through long.Parse; the empty starting value would
    /// throw FormatException, so a setter must assign it before either runs.
    /// </summary>
    private string curBet = string.Empty;

    private int targetLuckNum = 9;

    private string numType = string.Empty;

    /// <summary>
    /// Undoes the AddListener in OnEnable, so a disabled row stops forwarding clicks to clearD.
    /// </summary>
    private void OnDisable()
    {
        btnClear.onClick.RemoveListener(clearLuckNum);
    }

    private void ResetBet()
    {
        // Attaches the same handler OnEnable adds; ResetGame4Item detaches it.
        btnClear.onClick.AddListener(clearLuckNum);
    }

    /// <summary>
    /// Finds the first specailOdds entry whose betType matches, then searches its details for
    /// targetNum and writes that odds into singleOdds; if nothing matches, the text keeps whatever
    /// it held.
    /// </summary>
    private void SetX3NumAndOdds(LotteryProto.oneRoom info, int betType, string targetNum, Text singleOdds)
    {
        for (int i = 0; i < info.specailOdds.Length; i++)
        {
            if (info.specailOdds[i].betType != betType)
            {
                continue;
            }
            for (int k = 0; k < info.specailOdds[i].detail.Length; k++)
            {
                if (info.specailOdds[i].detail[k].specalNum == targetNum)
                {
                    WriteAllCoinData.WriteText(singleOdds,
                        info.specailOdds[i].detail[k].odds);
                    break;
                }
            }

            // Leaves after the first entry with this bet type even when none of its details
            // matched, so later entries of the same type are never searched.
            break;
        }
    }

    void Start()
    {
    }

    private void OnEnable()
    {
        btnClear.onClick.AddListener(clearLuckNum);
    }

    /// <summary>
    ///     普通设置2D
    /// </summary>
    public void SetTwoNumData(int index, string money, string num, int type, LotteryProto.oneRoom info)
    {
        // Stored before any lookup so a clear click on this row reports the new index even if a
        // later step fails.
        curItemId = index;
        multiple = info.multiple;
        Debug.Log("当前ID为: " + (index + 1) + " 当前数字为：" + num);
        // The type label moves only when the saved Screen setting is 1; otherwise it keeps its
        // scene position.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtType.GetComponent<RectTransform>().anchoredPosition = new Vector2(-130f, 16f);
        }

        txtType.transform.Find("TYPEM").gameObject.SetActive(true);
        txtType.text = "2D"; //设置TYPE
        curBet = money;
        payBet.transform.Find("TextNum").GetComponent<Text>().text = money;
        // Starts at 0, or at 20 when the root's speace4D is 2; the position case below adds to
        // this base.
        var curx3Index = 0; //当前的X3下标
        if (UIGame40Root.GetInstance().speace4D == 2)
        {
            curx3Index += 20;
        }

        switch (type)
        {
            case 0:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text =
                    RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_FRONT);
                // Position adds to the base: front 3, middle 4, rear 5. With speace4D == 2 the
                // base is 20, so front gives 23, middle 24 and rear 25.
                curx3Index += 3;
                break;
            case 1:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text =
                    RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_MIDDLE1);
                curx3Index += 4;
                break;
            case 2:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text =
                    RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_REAR);
                curx3Index += 5;
                break;
            default:
                Debug.LogError("当前选择的类型不对");
                break;
        }

        // Must run after curBet is assigned, because ShowOdds parses it for the discount and
        // subtotal.
        ShowOdds(info, curx3Index);
        //单个特码Odds数据
        for (int i = 0; i < info.specailOdds.Length; i++)
        {
            // Replaces the general odds just written with a number-specific value when the first
            // entry of this bet type lists num; SetX3NumAndOdds below repeats the same lookup with
            // the same result.
            if (info.specailOdds[i].betType != curx3Index)
            {
                continue;
            }

            for (int k = 0; k < info.specailOdds[i].detail.Length; k++)
            {
                if (info.specailOdds[i].detail[k].specalNum == num)
                {
                    WriteAllCoinData.WriteText(txtOdds,
                        info.specailOdds[i].detail[k].odds);
                    break;
                }
            }

            break;
        }

        SetX3NumAndOdds(info, curx3Index, num, txtOdds);

        // 21 and 22 are the alternate layout's 4D and 3D types, which carry two extra special odds
        // shown in TextOdds1 and TextOdds2 (Game2Item shows three odds for them too). A 2D row
        // (23 to 25, or 3 to 5) shows only the main odds text.
        if (curx3Index == 21)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            SetX3NumAndOdds(info, 28, num, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            SetX3NumAndOdds(info, 29, num, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }
        else if (curx3Index == 22)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            SetX3NumAndOdds(info, 26, num, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            SetX3NumAndOdds(info, 27, num, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }

        // Hides all four digit labels first, so digits left by an earlier call at other positions
        // do not stay visible.
        for (int j = 0; j < 4; j++)
        {
            numsBtn[j].transform.Find("TextNum").gameObject.SetActive(false);
        }

        // The type value is the first button used. For example, num "57" with type 1 shows "5" on
        // button 1 and "7" on button 2. num needs at least two characters.
        for (int i = 0; i < 2; i++)
        {
            numsBtn[i + type].transform.Find("TextNum").GetComponent<Text>().text = num[i].ToString();
            numsBtn[i + type].transform.Find("TextNum").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Looks up the first general odds entry with this bet type and writes its odds. Discount is
    /// stake × multiple × disc_2d/10000 and subtotal is the rest. For example, stake "100",
    /// multiple 8 and disc_2d 500 give a 0.05 rate, so 40 discount and 760 subtotal. If no entry
    /// matches, all three labels stay unchanged.
    /// </summary>
    private void ShowOdds(LotteryProto.oneRoom info, int optionType)
    {
        for (int i = 0; i < info.odds.Length; i++)
        {
            if (info.odds[i].betType == optionType)
            {
                Debug.Log("当前我的钱为 ：" + curBet + " 当前的DISC ：" + info.disc.disc_2d);
                WriteAllCoinData.WriteText(txtOdds, info.odds[i].odds);
                // The float product is cast to long, which truncates toward zero before CountByDot
                // formats it.
                txtDiscount.text = WelrovoUtils.CountByDot((long)(long.Parse(curBet) * info.multiple *
                                                             (info.disc.disc_2d/10000f)));
                txtSubtotal.text = WelrovoUtils.CountByDot((long)(long.Parse(curBet) * info.multiple *
                                                             (1f - (info.disc.disc_2d/10000f))));
                break;
            }
        }
    }

    private void Game4ItemInit()
    {
    }

    private void ResetGame4Item()
    {
        btnClear.onClick.RemoveListener(clearLuckNum);
    }

    private void UpdateGame4Item()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    ///     显示赔率
    /// </summary>
    private void CheckOdds(LotteryProto.oneRoom info, int optionType)
    {
        // Same lookup and arithmetic as ShowOdds, writing to the same three labels.
        for (int i = 0; i < info.odds.Length; i++)
        {
            if (info.odds[i].betType == optionType)
            {
                Debug.Log("当前我的钱为 ：" + curBet + " 当前的DISC ：" + info.disc.disc_2d);
                WriteAllCoinData.WriteText(txtOdds, info.odds[i].odds);
                txtDiscount.text = WelrovoUtils.CountByDot((long)(long.Parse(curBet) * info.multiple *
                                                             (info.disc.disc_2d/10000f)));
                txtSubtotal.text = WelrovoUtils.CountByDot((long)(long.Parse(curBet) * info.multiple *
                                                             (1f - (info.disc.disc_2d/10000f))));

                break;
            }
        }
    }

    /// <summary>
    ///     清除数字
    /// </summary>
    private void clearLuckNum()
    {
        // Calling Invoke directly throws NullReferenceException when no handler has been assigned
        // to clearD.
        clearD.Invoke(curItemId);
    }

    /// <summary>
    /// 显示特码数字和赔率
    /// </summary>
    private void ShowSpecialNumAndOdds(LotteryProto.oneRoom room, int specialBetType, string specialNum, Text oddsText)
    {
        // Same first-matching-type, first-matching-number lookup as SetX3NumAndOdds: it breaks
        // after the first entry of specialBetType and leaves oddsText unchanged when no detail
        // matches.
        for (int s = 0; s < room.specailOdds.Length; s++)
        {
            if (room.specailOdds[s].betType == specialBetType)
            {
                for (int d = 0; d < room.specailOdds[s].detail.Length; d++)
                {
                    if (room.specailOdds[s].detail[d].specalNum == specialNum)
                    {
                        WriteAllCoinData.WriteText(oddsText, room.specailOdds[s].detail[d].odds);
                        break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    ///     为凑够8倍功能而设置数据
    /// </summary>
    public void SetMoreTwoNumData(int index, string money, string num, int type, LotteryProto.oneRoom info)
    {
        // Runs the same steps as SetTwoNumData in the same order, so the two must be changed
        // together to keep rows filled the same way.
        curItemId = index;
        multiple = info.multiple;
        Debug.Log("当前ID为: " + (index + 1) + " 当前数字为：" + num);
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            txtType.GetComponent<RectTransform>().anchoredPosition = new Vector2(-130f, 16f);
        }

        txtType.transform.Find("TYPEM").gameObject.SetActive(true);
        txtType.text = "2D"; //设置TYPE
        curBet = money;
        payBet.transform.Find("TextNum").GetComponent<Text>().text = money;
        int curx3Index = 0; //当前的X3下标
        if (UIGame40Root.GetInstance().speace4D == 2)
        {
            curx3Index += 20;
        }

        switch (type)
        {
            case 0:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text =
                    RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_FRONT);
                curx3Index += 3;
                break;
            case 1:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text =
                    RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_MIDDLE1);
                curx3Index += 4;
                break;
            case 2:
                txtType.transform.Find("TYPEM").GetComponent<Text>().text =
                    RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_REAR);
                curx3Index += 5;
                break;
            default:
                Debug.LogError("当前选择的类型不对");
                break;
        }

        ShowOdds(info, curx3Index);
        //单个特码Odds数据
        for (int i = 0; i < info.specailOdds.Length; i++)
        {
            if (info.specailOdds[i].betType != curx3Index)
            {
                continue;
            }

            for (int k = 0; k < info.specailOdds[i].detail.Length; k++)
            {
                if (info.specailOdds[i].detail[k].specalNum == num)
                {
                    WriteAllCoinData.WriteText(txtOdds,
                        info.specailOdds[i].detail[k].odds);
                    break;
                }
            }

            break;
        }

        SetX3NumAndOdds(info, curx3Index, num, txtOdds);

        if (curx3Index == 21)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            SetX3NumAndOdds(info, 28, num, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            SetX3NumAndOdds(info, 29, num, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }
        else if (curx3Index == 22)
        {
            txtOdds.transform.Find("TextOdds1").gameObject.SetActive(true);
            txtOdds.transform.Find("TextOdds2").gameObject.SetActive(true);
            SetX3NumAndOdds(info, 26, num, txtOdds.transform.Find("TextOdds1").GetComponent<Text>());
            SetX3NumAndOdds(info, 27, num, txtOdds.transform.Find("TextOdds2").GetComponent<Text>());
        }

        for (int j = 0; j < 4; j++)
        {
            numsBtn[j].transform.Find("TextNum").gameObject.SetActive(false);
        }

        for (int i = 0; i < 2; i++)
        {
            numsBtn[i + type].transform.Find("TextNum").GetComponent<Text>().text = num[i].ToString();
            numsBtn[i + type].transform.Find("TextNum").gameObject.SetActive(true);
        }
    }

    private void ClearCurrentItem()
    {
        // Same report as clearLuckNum, sending this row's curItemId to clearD.
        clearD.Invoke(curItemId);
    }
}
