/*
 * Two-button bet picker whose bet types depend on a row index: for item id, the buttons stand for
 * 901 + 2*id and 902 + 2*id. RefreshOddsForItem or bdxg must run before any click, because they
 * store that id in itemId and write both odds into the labels. ClickOne highlights one button,
 * rebuilds betType from itemId, parses the label into odds, and has UIGame40Root select the
 * curItemId row and show its keys. The row passed to SelectRow comes from SetCurrentItem and is
 * separate from itemId.
 */
using LotteryProto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game16Item4 : MonoBehaviour, Game16BetItem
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
    /// Row index used in the bet-type arithmetic. Only RefreshOddsForItem and bdxg set it;
    /// curItemId, by contrast, picks the row to highlight.
    /// </summary>
    private int itemId;

    private float odds = 0f;
    void OnEnable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            int index = i;
            this.toogleType[i].onClick.AddListener(() => this.ClickOne(index));
        }
    }

    public void ClearSelection()
    {
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    /// <summary>
    /// Does the same as ResetSelection.
    /// </summary>
    public void bdxd()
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
    /// Does the same as ClearSelection.
    /// </summary>
    public void bdxj()
    {
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    void OnDisable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            this.toogleType[i].onClick.RemoveAllListeners();
        }
    }

    public float bdxi()
    {
        return this.odds;
    }

    void Start()
    {

    }

    public void ApplyRoomOdds(oneRoom room)
    {
    }

    public void RefreshOddsForItem(List<roomOdds> oddsList, int id)
    {
        this.itemId = id;

        // Example: id 3 writes the odds for 907 into oddsT[0] and the odds for 908 into oddsT[1].
        int num = UIGame40Root.GetInstance().GetRoomOdds(id * 2 + 901, 11).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(id * 2 + 902, 11).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], num);
    }

    public float GetOdds()
    {
        return this.odds;
    }

    /// <summary>
    /// typeLast is cleared only when a button was highlighted, and odds keeps its last value.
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

    public void bdxc(int id)
    {
        this.curItemId = id;
    }

    private void ClickOne(int index)
    {
        // The bound of 2 means toogleType and oddsT need at least two entries.
        for (int i = 0; i < 2; i++)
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
                    // This must match the arithmetic in RefreshOddsForItem: with itemId 3 and
                    // index 1 it gives 3*2 + 902 = 908, the type whose odds sit in oddsT[1].
                    this.betType = this.itemId * 2 + (901 + this.typeLast);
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

    public void bdxf(oneRoom room)
    {

    }

    public int bdxh()
    {
        return this.betType;
    }

    /// <summary>
    /// Does the same as RefreshOddsForItem.
    /// </summary>
    public void bdxg(List<roomOdds> oddsList, int id)
    {
        this.itemId = id;

        int num = UIGame40Root.GetInstance().GetRoomOdds(id * 2 + 901, 11).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(id * 2 + 902, 11).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], num);
    }

    public int GetBetType()
    {
        return this.betType;
    }

    public void SetCurrentItem(int id)
    {
        this.curItemId = id;
    }
}
