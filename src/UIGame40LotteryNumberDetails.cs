/*
 * Shows who won a lottery period, in two parallel layouts of five rows each. QueryWinners shows
 * the wait page, sends the winner request for a period and country, and registers WinWonner for
 * the reply event. WinWonner writes the title and the rows into both layouts, and hides any rows
 * the reply does not fill. LateUpdate then keeps the second layout's row heights tied to the
 * height of their name text. The close buttons are wired only while the object is enabled, and
 * both hide this page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;

public class UIGame40LotteryNumberDetails : MonoBehaviour {
    // winner1
    [SerializeField]
    private GameObject[] winner;

    [SerializeField]
    private Text txtTitle;

    [SerializeField]
    private Button close;

    // winner2
    [SerializeField]
    private GameObject[] winnerS;

    [SerializeField]
    private Text txtTitleS;

    [SerializeField]
    private Button closeS;

    private void Update()
    {
    }
    void OnDestroy()
    {
        // Dropping the reply listener here keeps a reply that arrives later from calling into a
        // destroyed component.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOTTERY_WIN_WINNER, this.WinWonner);
    }
    void LateUpdate()
    {
       // Only row 0 is checked. When its height differs from its name text's height, all five rows
       // are resized to the name height plus 60. For example, a 40-high name gives a 100-high row.
       if(winnerS[0].GetComponent<RectTransform>().sizeDelta.y != winnerS[0].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y){
            for (int i = 0; i < 5; i++)
            {             
                winnerS[i].GetComponent<RectTransform>().sizeDelta = new Vector2(600, winnerS[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y+60);     
            }
       }
    }
    // 关闭界面
    void OnDisable()
    {
        // This pairs with OnEnable, so enabling the object again does not stack duplicate click
        // handlers.
        close.onClick.RemoveListener(closeView);
        closeS.onClick.RemoveListener(closeView);
    }
    public void QueryWinners(string periode, int countryType)
    {
        Debug.Log("查询中奖号码的人数");
        // 开启转菊花
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        string msg = JsonUtility.ToJson(new CS_WIN_WINNER_Lottery()
        {
            cmd = (int)ServerCmd.CMD_WIN_WINNER,
            periode = periode,
            countryType = countryType,
        });
        NetManager.Send(msg, false);

        //注册消息接收
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOTTERY_WIN_WINNER, this.WinWonner);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.LOTTERY_WIN_WINNER, this.WinWonner);
    }
    // 启动
    void Start()
    {

    }
    // 查询中奖号码
    private void WinWonner(int msgCmd, object msgData)
    {

        ClientProto.SC_WIN_WINNER_LOTTERY le = (ClientProto.SC_WIN_WINNER_LOTTERY)msgData;
        string countryType = string.Empty;
        // A country code not listed here leaves the name empty, so the title then begins with "-".
        switch (le.countryType)
        {
            case 1:
                countryType = "INDOLOTERE 11.30"; // ID
                break;
            case 3:
                countryType = "CHINA4D";
                break;
            case 2:
                countryType = "KOREA"; // KOREA
                break;
            case 4:
                countryType = "SINGAPORE"; // SGP
                break;
            case 5:
                countryType = "SINGAPORE49"; // SGP2
                break;
            case 6:
                countryType = "INDOLOTERE 17.30";
                break;
        }
        txtTitle.text = countryType + "-" + le.periode + " Winner";
        txtTitleS.text = countryType + "-" + le.periode + " Winner";


        for (int i = 0; i < 5; i++)
        {
            // Rows past the reply's entry count are hidden. A reply with two entries shows only
            // rows 0 and 1.
            if (i < le.detail.Length)
            {
                // A gameShow value not listed here leaves the row's type text as it was.
                switch (le.detail[i].gameShow)
                {
                    case "2D_FRONT":
                        winner[i].transform.Find("TextType").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DFRONT);
                        winnerS[i].transform.Find("TextType").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DFRONT);
                        break;
                    case "2D_MIDDLE":
                        winner[i].transform.Find("TextType").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DMIDDLE);
                        winnerS[i].transform.Find("TextType").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DMIDDLE);
                        break;
                    case "2D_REAR":
                        winner[i].transform.Find("TextType").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DREAR);
                        winnerS[i].transform.Find("TextType").GetComponent<Text>().text = RenteZo<LocManager>.GetInstance().GetText(LotteryTextId.KEY_GAMETYPE_2DREAR);
                        break;
                }
                winner[i].transform.Find("TextName").GetComponent<Text>().text = le.detail[i].winner;
                // Rows in the first layout are 943.4 wide and 120 taller than their name text.
                winner[i].GetComponent<RectTransform>().sizeDelta= new Vector2(943.4f, winner[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y+120);
                winner[i].SetActive(true);
                winnerS[i].transform.Find("TextName").GetComponent<Text>().text = le.detail[i].winner; 
                // This sets the name height plus 20, but LateUpdate replaces it with the name
                // height plus 60 once row 0 no longer matches its text.
                winnerS[i].GetComponent<RectTransform>().sizeDelta= new Vector2(600, winnerS[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y+20);
                Debug.Log("高度为："+winnerS[i].transform.Find("TextName").GetComponent<RectTransform>().sizeDelta.y);
                winnerS[i].SetActive(true);
            }
            else
            {
                winner[i].SetActive(false);
                winnerS[i].SetActive(false);
            }
        }
    }

    // 开启界面时
    void OnEnable()
    {
        // Both layouts' close buttons share one handler.
        close.onClick.AddListener(closeView);
        closeS.onClick.AddListener(closeView);
    }
    void closeView(){ // 关闭界面
        UIManager.HidePage(UIManager.GAME40_NUMBARDETAILS_PATH);
    }
}
