/*
 * Fills a detail panel for one winning-number record, mirrored on the obj and objS control sets.
 * The title shows the first number, or all three numbers when the d3d3d2Specail flag is set. Row 1
 * is chosen by the d3d3d2Specail and d4d3d2 flags. Rows 2 to 12 are each shown or hidden by their
 * own bool flag, then all are given the number, their own index and shioWinBetType through
 * NumberDataItem. Close plays the click sound and hides the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame40LotteryNumberData : MonoBehaviour
{
    /// <summary>
    /// Index 0 is never touched here; indices 1 to 12 are set directly, so obj and objS need at
    /// least 13 entries, and objS at least as many as obj.
    /// </summary>
    [SerializeField] GameObject[] obj;
    [SerializeField] Text txtTital;
    [SerializeField] Button close;

    [SerializeField] GameObject[] objS;
    [SerializeField] Text txtTitalS;
    [SerializeField] Button closeS;


    /// <summary>
    /// The plain title is set first and replaced only in the d3d3d2Specail case.
    /// </summary>
    public void SetData(ClientProto.winNumber_Lottery info)
    {
        txtTital.text = "Number:" + info.number1st;
        txtTitalS.text = "Number:" + info.number1st;
        // d3d3d2Specail is checked before d4d3d2, so when both are set, row 1 gets mode 1 with the
        // second and third numbers.
        if (info.d3d3d2Specail)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().SetData(info.number1st, 1, info.number2st, info.number3st, 0);
            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().SetData(info.number1st, 1, info.number2st, info.number3st, 0);
            txtTital.text = "Number:" + info.number1st + "/" + info.number2st + "/" + info.number3st;
            txtTitalS.text = "Number:" + info.number1st + "/" + info.number2st + "/" + info.number3st;
        }
        else if (info.d4d3d2)
        {
            obj[1].SetActive(true);
            // This branch passes mode 0 with empty second and third numbers and a zero last
            // argument.
            obj[1].GetComponent<NumberDataItem>().SetData(info.number1st, 0, string.Empty, string.Empty, 0);
            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().SetData(info.number1st, 0, string.Empty, string.Empty, 0);
        }
        else
        {
            obj[1].SetActive(false);
            objS[1].SetActive(false);
        }

        // Each row from 2 to 12 follows a single flag, and its visibility is set before its data.
        obj[2].SetActive(info.jitu);
        obj[3].SetActive(info.bebas);
        obj[4].SetActive(info.bebas2d);
        obj[5].SetActive(info.naga);
        obj[6].SetActive(info.shio);
        obj[7].SetActive(info.tepi);
        obj[8].SetActive(info.dasar);
        obj[9].SetActive(info.s5050);
        obj[10].SetActive(info.silangHomo);
        obj[11].SetActive(info.kembangKempis);
        obj[12].SetActive(info.kombinasi);

        objS[2].SetActive(info.jitu);
        objS[3].SetActive(info.bebas);
        objS[4].SetActive(info.bebas2d);
        objS[5].SetActive(info.naga);
        objS[6].SetActive(info.shio);
        objS[7].SetActive(info.tepi);
        objS[8].SetActive(info.dasar);
        objS[9].SetActive(info.s5050);
        objS[10].SetActive(info.silangHomo);
        objS[11].SetActive(info.kembangKempis);
        objS[12].SetActive(info.kombinasi);
        // The loop also reaches hidden rows, passing each row's index as its type so
        // NumberDataItem can tell the rows apart.
        for (int i = 2; i < obj.Length; i++)
        {
            obj[i].GetComponent<NumberDataItem>().SetData(info.number1st, i, string.Empty, string.Empty, info.shioWinBetType);
            objS[i].GetComponent<NumberDataItem>().SetData(info.number1st, i, string.Empty, string.Empty, info.shioWinBetType);
        }

    }


    /// <summary>
    /// Plays the click sound through LocManager's sound-name lookup before hiding the detail page.
    /// </summary>
    void Close()
    {
        RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        UIManager.HidePage(UIManager.GAME40_NUMBARDATA_PATH);
    }


    // Update is called once per frame
    void Update()
    {

    }

    private void Start()
    {
    }


    /// <summary>
    /// Added here and removed in OnDisable, so each close button keeps one handler per enable.
    /// </summary>
    void OnEnable()
    {
        close.onClick.AddListener(Close);
        closeS.onClick.AddListener(Close);
    }


    /// <summary>
    /// Performs the same steps as SetData.
    /// </summary>
    public void SetData2(ClientProto.winNumber_Lottery info)
    {
        txtTital.text = "Number:" + info.number1st;
        txtTitalS.text = "Number:" + info.number1st;
        if (info.d3d3d2Specail)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().SetData(info.number1st, 1, info.number2st, info.number3st, 0);
            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().SetData(info.number1st, 1, info.number2st, info.number3st, 0);
            txtTital.text = "Number:" + info.number1st + "/" + info.number2st + "/" + info.number3st;
            txtTitalS.text = "Number:" + info.number1st + "/" + info.number2st + "/" + info.number3st;
        }
        else if (info.d4d3d2)
        {
            obj[1].SetActive(true);
            obj[1].GetComponent<NumberDataItem>().SetData(info.number1st, 0, string.Empty, string.Empty, 0);
            objS[1].SetActive(true);
            objS[1].GetComponent<NumberDataItem>().SetData(info.number1st, 0, string.Empty, string.Empty, 0);
        }
        else
        {
            obj[1].SetActive(false);
            objS[1].SetActive(false);
        }

        obj[2].SetActive(info.jitu);
        obj[3].SetActive(info.bebas);
        obj[4].SetActive(info.bebas2d);
        obj[5].SetActive(info.naga);
        obj[6].SetActive(info.shio);
        obj[7].SetActive(info.tepi);
        obj[8].SetActive(info.dasar);
        obj[9].SetActive(info.s5050);
        obj[10].SetActive(info.silangHomo);
        obj[11].SetActive(info.kembangKempis);
        obj[12].SetActive(info.kombinasi);

        objS[2].SetActive(info.jitu);
        objS[3].SetActive(info.bebas);
        objS[4].SetActive(info.bebas2d);
        objS[5].SetActive(info.naga);
        objS[6].SetActive(info.shio);
        objS[7].SetActive(info.tepi);
        objS[8].SetActive(info.dasar);
        objS[9].SetActive(info.s5050);
        objS[10].SetActive(info.silangHomo);
        objS[11].SetActive(info.kembangKempis);
        objS[12].SetActive(info.kombinasi);
        for (int i = 2; i < obj.Length; i++)
        {
            obj[i].GetComponent<NumberDataItem>().SetData(info.number1st, i, string.Empty, string.Empty, info.shioWinBetType);
            objS[i].GetComponent<NumberDataItem>().SetData(info.number1st, i, string.Empty, string.Empty, info.shioWinBetType);
        }

    }

    void OnDisable()
    {
        close.onClick.RemoveListener(Close);
        closeS.onClick.RemoveListener(Close);

    }
}
