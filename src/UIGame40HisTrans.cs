/*
 * Shows the lottery history as pages of five entries. RequestHistory shows the wait page, sends a
 * history query through NetManager and subscribes OnHistoryTrans to global event 11. The reply is
 * stored in his, which sets the page count, resets to page one and fills the rows. The previous
 * and next buttons of both control sets step curTab within 1..allTab and redraw through
 * updateData, which fills two parallel row sets, obj and objS, with the same entries. Button
 * listeners are added in OnEnable and removed in OnDisable; the event listener is removed in
 * OnDestroy.
 */
using ClientProto;
using System;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class UIGame40HisTrans : MonoBehaviour
{
    #region 定义变量
    /// <summary>
    /// Rows for one page. updateData touches indexes 0 to 4, and each row needs a
    /// UIGame40HisTransItem to receive its entry.
    /// </summary>
    [SerializeField] GameObject[] obj;
    [SerializeField] Text txtTab;
    [SerializeField] Button lastBtn;
    [SerializeField] Button nextBtn;
    [SerializeField] Button closeBtn;
    [SerializeField] Button close2Btn;

    /// <summary>
    /// Mirror of the controls above. Every handler writes both page labels and both row sets, so
    /// the two always show the same page.
    /// </summary>
    [SerializeField] GameObject[] objS;
    [SerializeField] Text txtTabS;
    [SerializeField] Button lastBtnS;
    [SerializeField] Button nextBtnS;
    [SerializeField] Button closeBtnS;
    [SerializeField] Button close2BtnS;


    /// <summary>
    /// Holds the latest reply. It is assigned only in OnHistoryTrans, and updateData reads it,
    /// including when the pager buttons are clicked.
    /// </summary>
    HistoryWaitProto his = default(HistoryWaitProto);

    //当前页数
    int curTab = 1;
    //总页数
    double allTab = 1f;
    #endregion
    #region 系统函数
    // Use this for initialization
    void Start()
    {

    }
    #endregion

    #region 自定义函数

    public void RequestHistory()
    {
        UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
        var str = JsonUtility.ToJson(new CS_SUBS_QUERY_LOTTERY_HISTORY
        {
            cmd = 106,
            countryType = 0,
            isBetList = false,
        });
        NetManager.Send(str, false);
        // Removing before adding means repeated requests leave OnHistoryTrans subscribed once
        // instead of stacking handlers.
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(11, OnHistoryTrans);
        RenteZo<GlobalEventNotify>.GetInstance().AddListener(11, OnHistoryTrans);
    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        RenteZo<GlobalEventNotify>.GetInstance().RemoveListener(11, OnHistoryTrans);
    }

    void OnEnable()
    {
        lastBtn.onClick.AddListener(lastBtnClick);

        nextBtn.onClick.AddListener(nextBtnClick);

        closeBtn.onClick.AddListener(closeClick);

        close2Btn.onClick.AddListener(closeClick);

        //换方案按钮
        lastBtnS.onClick.AddListener(lastBtnClick);

        nextBtnS.onClick.AddListener(nextBtnClick);

        closeBtnS.onClick.AddListener(closeClick);

        close2BtnS.onClick.AddListener(closeClick);
    }

    private void nextBtnClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        // curTab is an int and allTab a double, so the comparison widens curTab. On the last page
        // the click still redraws the same page.
        if (curTab < allTab)
        {
            curTab++;
        }
        txtTab.text = curTab + "/" + allTab;
        txtTabS.text = curTab + "/" + allTab;
        updateData();
    }

    void closeClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));
        UIManager.HidePage(UIManager.GAME40_TRANSACTION_PATH);
    }
    private void lastBtnClick()
    {
        SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(LotterySoundId.Lottery_CLICK));

        if (curTab > 1)
        {
            curTab--;
        }
        txtTab.text = curTab + "/" + allTab;
        txtTabS.text = curTab + "/" + allTab;
        updateData();
    }

    void OnHistoryTrans(int tag, object o)
    {
        // Pages hold five entries each: 12 entries give Math.Ceiling(2.4) = 3 pages, and 0 entries
        // give 0 pages, shown as 1/0.
        his = (HistoryWaitProto)o;
        //分页数
        allTab = Math.Ceiling(his.hisBriefEntrys.Count / 5f);
        curTab = 1;
        txtTab.text = curTab + "/" + allTab;
        txtTabS.text = curTab + "/" + allTab;
        // curTab is reset here, so a reply with fewer pages cannot leave curTab past the new last
        // page.
        updateData();
    }

    private void OnDisable()
    {
        lastBtn.onClick.RemoveListener(lastBtnClick);
        nextBtn.onClick.RemoveListener(nextBtnClick);
        closeBtn.onClick.RemoveListener(closeClick);
        close2Btn.onClick.RemoveListener(closeClick);

        lastBtnS.onClick.RemoveListener(lastBtnClick);
        nextBtnS.onClick.RemoveListener(nextBtnClick);
        closeBtnS.onClick.RemoveListener(closeClick);
        close2BtnS.onClick.RemoveListener(closeClick);
    }
    //更新
    void updateData()
    {
        //单页所需填满的
        int singleTab = 0;
        // A full page takes five rows; otherwise the remainder does. With 12 entries, page 2 has
        // 10 <= 12, so 5 rows; page 3 has 15 > 12, so 12 % 5 = 2 rows. With no entries there are 0
        // rows, and all rows are hidden.
        if (curTab * 5 <= his.hisBriefEntrys.Count)
        {
            singleTab = 5;
        }
        else
        {
            singleTab = his.hisBriefEntrys.Count % 5;
        }

        for (int i = 0; i < 5; i++)
        {
            if (i >= singleTab)
            {
                //预制体的隐藏
                obj[i].SetActive(false);
                objS[i].SetActive(false);
            }
            else
            {
                obj[i].SetActive(true);
                // Page 3, row 1 maps to entry (3 - 1) * 5 + 1 = 11.
                var item = his.hisBriefEntrys[(curTab - 1) * 5 + i];
                obj[i].GetComponent<UIGame40HisTransItem>().InitUI(item);
                objS[i].SetActive(true);
                objS[i].GetComponent<UIGame40HisTransItem>().InitUI(item);
            }
        }
    }
    #endregion

}
