/*
 * Shows a paged list of lottery winning-number records, five rows per page, on two mirrored sets
 * of controls (the plain fields and the ones ending in S). ClickInquire or ClickInquire2 sends a
 * command-107 request for one country key and registers PrintRank for the LOTTERY_WIN_NUMBER
 * event. When the reply arrives, PrintRank stores it in reversed order and computes the page
 * count. curTableFunc2 then fills the rows for the current page, and NextTable and LastTable move
 * between pages. AddOption fills both dropdowns and cnType, which Update polls so that a new
 * country selection sends a fresh request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIGame40LotteryNumber : MonoBehaviour
{
    /// <summary>
    /// Every visible change is written to both control sets; Update reads only one of the two
    /// dropdowns, chosen by the "Screen" PlayerPrefs value.
    /// </summary>
    [SerializeField] Button nextBtn;
    [SerializeField] Button lastBtn;
    [SerializeField] Button cloaseBtn;
    [SerializeField] Text tableTxt;
    [SerializeField] GameObject[] obj;
    [SerializeField] Dropdown dropdown;

    [SerializeField] Button nextBtnS;
    [SerializeField] Button lastBtnS;
    [SerializeField] Button cloaseBtnS;
    [SerializeField] Text tableTxtS;
    [SerializeField] GameObject[] objS;
    [SerializeField] Dropdown dropdownS;

    /// <summary>
    /// his holds the last server reply and dataReverse holds its lists in reverse order; curTable
    /// is a 1-based page number and allTable is the page count.
    /// </summary>
    ClientProto.SC_WIN_NUMBER_LOTTERY his = new ClientProto.SC_WIN_NUMBER_LOTTERY();
    int curTable = 1;
    int allTable = 1;
    List<ClientProto.winNumber_Lottery> dataReverse = new List<ClientProto.winNumber_Lottery>();
    /// <summary>
    /// cnType maps a dropdown option index to its country key; curCountr is the key that was last
    /// requested or selected.
    /// </summary>
    List<int> cnType = new List<int>() ;
    int curCountr = 0;
    bool sendGameInfo = false;


    /// <summary>
    /// Loops over obj.Length but also indexes objS, so objS needs at least as many entries as obj.
    /// </summary>
    void AllGameObj(bool isOn)
    {
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].gameObject.SetActive(isOn);
            objS[i].gameObject.SetActive(isOn);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        AllGameObj(false);
    }

  

    /// <summary>
    /// Listeners are added here and removed in OnDisable, so each enable/disable cycle keeps one
    /// handler per button.
    /// </summary>
    void OnEnable()
    {
        cloaseBtn.onClick.AddListener(Close);
        nextBtn.onClick.AddListener(NextTable);
        lastBtn.onClick.AddListener(LastTable);

        cloaseBtnS.onClick.AddListener(Close);
        nextBtnS.onClick.AddListener(NextTable);
        lastBtnS.onClick.AddListener(LastTable);
    }
    /// <summary>
    /// 查询
    /// </summary>
    public void ClickInquire(int type = 0, bool isHide = false)
    {
        Debug.Log("查询中奖号码 信息");
        tableTxt.text = "1/1";
        tableTxtS.text = "1/1";
        AllGameObj(false);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        ClientProto.CS_WIN_NUMBER_LOTTERY send = new ClientProto.CS_WIN_NUMBER_LOTTERY();
        send.cmd = 107;
        if (isHide)
        {
            dropdown.gameObject.SetActive(false);
            dropdownS.gameObject.SetActive(false);
            send.countryType = type;
        }
        else
        {
            send.countryType = curCountr;
        }
        NetManager.Send(JsonUtility.ToJson(send), false);

        // Removing before adding keeps a single PrintRank registration however many times a query
        // is sent.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOTTERY_WIN_NUMBER, PrintRank);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.LOTTERY_WIN_NUMBER, PrintRank);
    }


    void Close()
    {
        UIManager.HidePage(UIManager.GAME40_NUMBAR_PATH);
    }
    /// <summary>
    /// Works out how many rows the current page holds. For example, with 12 records page 1 holds 5
    /// because 5 &lt;= 12, while page 3 holds 12 % 5 = 2 because 15 &gt; 12. Rows past that count
    /// are hidden.
    /// </summary>
    void curTableFunc2()
    {
        int tableNumber = 0;
        if ((curTable * 5) <= his.lists.Length)
        {
            tableNumber = 5;
        }
        else
        {
            tableNumber = his.lists.Length % 5;
        }
        // Assumes obj and objS each hold at least five row objects.
        for (int i = 0; i < 5; i++)
        {
            if (i >= tableNumber)
            {
                obj[i].SetActive(false);
                objS[i].SetActive(false);
            }
            else
            {
                obj[i].SetActive(true);
                // Page 3, row 1 reads dataReverse[(3-1)*5+1] = dataReverse[11], which is the first
                // record in the server's list.
                obj[i].GetComponent<NumberItem>().SetData(dataReverse[(curTable - 1) * 5 + i]);

                objS[i].SetActive(true);
                objS[i].GetComponent<NumberItem>().SetData(dataReverse[(curTable - 1) * 5 + i]);
            }
        }
    }

    /// <summary>
    /// Stays on page 1 when already there, but still rewrites the labels and redraws the rows.
    /// </summary>
    void LastTable()
    {
        if (curTable > 1)
        {
            curTable--;
        }
        tableTxt.text = curTable + "/" + allTable;
        tableTxtS.text = curTable + "/" + allTable;
        curTableFunc2();
    }

    void NextTable()
    {
        if (curTable < allTable)
        {
            curTable++;
        }
        tableTxt.text = curTable + "/" + allTable;
        tableTxtS.text = curTable + "/" + allTable;
        curTableFunc2();
    }


    /// <summary>
    /// The Values and Keys of an unchanged Dictionary enumerate in the same order, so option i
    /// lines up with cnType[i]. Keys are appended to cnType. An empty dictionary with no earlier
    /// keys makes cnType[0] throw.
    /// </summary>
    public void AddOption(Dictionary<int, string> countrType = null)
    {
        if (countrType != null)
        {
            List<string> options = new List<string>();
            foreach (var c in countrType.Values)
            {
                options.Add(c);
            }

            foreach (var c in countrType.Keys)
            {
                cnType.Add(c);
            }


            this.dropdown.ClearOptions();
            this.dropdown.AddOptions(options);
            this.dropdownS.ClearOptions();
            this.dropdownS.AddOptions(options);
            // Selecting the first key here means Update sends no request while dropdown index 0
            // still maps to it.
            curCountr = cnType[0];
     
        }
    }


    /// <summary>
    /// Handles the LOTTERY_WIN_NUMBER event; data must be an SC_WIN_NUMBER_LOTTERY. An empty list
    /// returns early, leaving the rows hidden and the labels at "1/1" from the query.
    /// </summary>
    void PrintRank(int type, object data)
    {
                his = (ClientProto.SC_WIN_NUMBER_LOTTERY)data;
        if (his.lists.Length == 0)
            return;
        dataReverse.Clear();
        for (int i = his.lists.Length - 1; i >= 0; i--)
        {
            dataReverse.Add(his.lists[i]);
        }
        // Dividing by 5f avoids integer division, e.g. 12 / 5f = 2.4, which rounds up to 3 pages.
        allTable = (int)Math.Ceiling(his.lists.Length / 5f);
        curTable = 1;
        tableTxt.text = "1/" + allTable;
        tableTxtS.text = "1/" + allTable;
        curTableFunc2();

    }


    void OnDisable()
    {
        cloaseBtn.onClick.RemoveListener(Close);
        nextBtn.onClick.RemoveListener(NextTable);
        lastBtn.onClick.RemoveListener(LastTable);

        cloaseBtnS.onClick.RemoveListener(Close);
        nextBtnS.onClick.RemoveListener(NextTable);
        lastBtnS.onClick.RemoveListener(LastTable);
    }


    /// <summary>
    /// Performs the same steps as AddOption.
    /// </summary>
    public void AddOption2(Dictionary<int, string> countrType = null)
    {
        if (countrType != null)
        {
            List<string> options = new List<string>();
            foreach (var c in countrType.Values)
            {
                options.Add(c);
            }

            foreach (var c in countrType.Keys)
            {
                cnType.Add(c);
            }


            this.dropdown.ClearOptions();
            this.dropdown.AddOptions(options);
            this.dropdownS.ClearOptions();
            this.dropdownS.AddOptions(options);
            curCountr = cnType[0];
        }
    }
    /// <summary>
    /// 查询
    /// </summary>
    public void ClickInquire2(int type = 0, bool isHide = false)
    {
        Debug.Log("查询中奖号码 信息");
        tableTxt.text = "1/1";
        tableTxtS.text = "1/1";
        AllGameObj(false);
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        ClientProto.CS_WIN_NUMBER_LOTTERY send = new ClientProto.CS_WIN_NUMBER_LOTTERY();
        send.cmd = 107;
        if (isHide)
        {
            dropdown.gameObject.SetActive(false);
            dropdownS.gameObject.SetActive(false);
            send.countryType = type;
        }
        else
        {
            send.countryType = curCountr;
        }
        NetManager.Send(JsonUtility.ToJson(send), false);

        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOTTERY_WIN_NUMBER, PrintRank);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener((int)enGlobalEvents.LOTTERY_WIN_NUMBER, PrintRank);
    }
    /// <summary>
    /// PrintRank is registered by the query methods rather than OnEnable, so it stays registered
    /// while the object is disabled and is removed only here.
    /// </summary>
    void OnDestroy()
    {
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener((int)enGlobalEvents.LOTTERY_WIN_NUMBER, PrintRank);
    }

    /// <summary>
    /// Polls every frame: a dropdown index that maps to a key other than curCountr updates
    /// curCountr and sends a new query.
    /// </summary>
    void Update()
    {
        // dropdown.value 对应的是列表index
        if (cnType.Count > 0)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                if (curCountr != cnType[dropdown.value])
                {
                    curCountr = cnType[dropdown.value];
                    ClickInquire();
                }
            }
            else
            {
                if (curCountr != cnType[dropdownS.value])
                {
                    curCountr = cnType[dropdownS.value];
                    ClickInquire();
                }
            }
            
          
            
        }
    }
}
