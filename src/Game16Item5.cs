/*
 * Three-button bet picker whose bet types depend on a row index: for item id, the buttons stand
 * for 1001, 1002 and 1003 plus 3*id. RefreshOddsForItem or bdxs must run before any click, because
 * they store id in itemId and write the three odds into the labels. ClickOne highlights one
 * button, builds betType from itemId, reads odds back from that label, and has UIGame40Root select
 * the curItemId row and show its keys. A second click on the highlighted button clears betType and
 * odds and closes the keys.
 */
using LotteryProto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game16Item5 : MonoBehaviour, Game16BetItem
{
    [SerializeField]
    private Button[] toogleType;

    private int typeLast = -1;

    [SerializeField]
    private Text[] oddsT;

    private int curItemId;

    private GameObject curBtn;

    private int betType = 0;

    /// <summary>
    /// Row index used in the bet-type arithmetic, set by RefreshOddsForItem and bdxs. It is
    /// separate from curItemId, the row that SelectRow highlights.
    /// </summary>
    private int itemId;

    private float odds = 0f;

    void Start()
    {

    }

    /// <summary>
    /// Does the same as ResetSelection.
    /// </summary>
    public void bdxp()
    {
        this.betType = 0;
        if (this.curBtn != null)
        {
            this.curBtn.transform.Find("Image").gameObject.SetActive(false);
            this.curBtn = null;
            this.typeLast = -1;
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            this.toogleType[i].onClick.RemoveAllListeners();
        }
    }

    private void ClickOne(int index)
    {
        // The bound of 3 means toogleType and oddsT need at least three entries; only the clicked
        // button can stay highlighted.
        for (int i = 0; i < 3; i++)
        {
            if (index == i)
            {
                if (this.typeLast == index)
                {
                    this.typeLast = -1;
                    this.toogleType[index].transform.Find("Image").gameObject.SetActive(false);
                    this.betType = 0;
                    this.odds = 0f;
                    UIGame40Root.GetInstance().CloseKeys();
                }
                else
                {
                    this.typeLast = index;
                    this.toogleType[index].transform.Find("Image").gameObject.SetActive(true);
                    this.curBtn = this.toogleType[index].gameObject;
                    // This must match RefreshOddsForItem: with itemId 2 and index 2 it gives 2*3 +
                    // 1003 = 1009, the type whose odds are in oddsT[2].
                    this.betType = this.itemId * 3 + (1001 + this.typeLast);
                    // Parses the whole label text, so it throws if the label was never filled with
                    // a number.
                    this.odds = float.Parse(this.oddsT[index].text.Substring(0, this.oddsT[index].text.Length));
                    UIGame40Root.GetInstance().ClearRows();
                    UIGame40Root.GetInstance().SelectRow(curItemId);
                    UIGame40Root.GetInstance().ShowKeys();
                }
            }
            else
            {
                this.toogleType[i].transform.Find("Image").gameObject.SetActive(false);

            }
        }
    }

    public void ApplyRoomOdds(oneRoom room)
    {
    }

    public void SetCurrentItem(int id)
    {
        this.curItemId = id;
    }

    /// <summary>
    /// Does the same as RefreshOddsForItem.
    /// </summary>
    public void bdxs(List<roomOdds> oddsList, int id)
    {
        this.itemId = id;

        // Example: id 2 writes the odds for 1007, 1008 and 1009 into slots 0, 1 and 2.
        int num = UIGame40Root.GetInstance().GetRoomOdds(id * 3 + 1001, 12).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(id * 3 + 1002, 12).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(id * 3 + 1003, 12).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[2], num);
    }

    public void ClearSelection()
    {
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    void OnEnable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            int index = i;
            this.toogleType[i].onClick.AddListener(() => this.ClickOne(index));
        }
    }

    public int bdxt()
    {
        return this.betType;
    }

    public void RefreshOddsForItem(List<roomOdds> oddsList, int id)
    {
        this.itemId = id;

        int num = UIGame40Root.GetInstance().GetRoomOdds(id * 3 + 1001, 12).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(id * 3 + 1002, 12).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(id * 3 + 1003, 12).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[2], num);
    }

    public void bdxo(int id)
    {
        this.curItemId = id;
    }

    /// <summary>
    /// Does the same as ClearSelection.
    /// </summary>
    public void bdxv()
    {
        // Refreshes the shared panel first, then clears the selection through ResetSelection.
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    public float GetOdds()
    {
        return this.odds;
    }

    public void bdxr(oneRoom room)
    {

    }

    /// <summary>
    /// typeLast is cleared only when a button was highlighted, and odds is left unchanged.
    /// </summary>
    public void ResetSelection()
    {
        this.betType = 0;
        if (this.curBtn != null)
        {
            this.curBtn.transform.Find("Image").gameObject.SetActive(false);
            this.curBtn = null;
            this.typeLast = -1;
        }
    }

    /// <summary>
    /// Does the same as GetOdds.
    /// </summary>
    public float bdxu()
    {
        return this.odds;
    }

    public int GetBetType()
    {
        return this.betType;
    }
}
