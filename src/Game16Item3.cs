/*
 * Two-button version of the same bet picker, in which each button is one sub-type and the chosen
 * bet type is 601 or 602. bdwu or ApplyRoomOdds fill the two labels from the room odds for 601 and
 * 602. ClickOne reads the clicked label back as odds, highlights only that button, and asks
 * UIGame40Root to select the curItemId row and show its keys. A second click on the selected
 * button clears betType and odds and closes the keys.
 */
using LotteryProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game16Item3 : MonoBehaviour, Game16BetItem
{
    [SerializeField]
    private Button[] toogleType;

    /// <summary>
    /// Holds the button index itself (0 or 1), or -1 when nothing is selected.
    /// </summary>
    private int typeLast = -1;

    [SerializeField]
    private Text[] oddsT;

    private int curItemId;

    private GameObject curBtn;

    private int betType = 0;

    private float odds = 0f;

    /// <summary>
    /// Does the same as ApplyRoomOdds.
    /// </summary>
    public void bdwu(LotteryProto.oneRoom room)
    {
        int num = UIGame40Root.GetInstance().GetRoomOdds(601, 8).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(602, 8).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], num);
    }

    void OnDisable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            this.toogleType[i].onClick.RemoveAllListeners();
        }
    }

    public void ApplyRoomOdds(LotteryProto.oneRoom room)
    {
        int num = UIGame40Root.GetInstance().GetRoomOdds(601, 8).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], num);
        num = UIGame40Root.GetInstance().GetRoomOdds(602, 8).odds;
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], num);
    }

    void Start()
    {

    }


    public void SetCurrentItem(int itemId)
    {
        this.curItemId = itemId;
    }

    /// <summary>
    /// typeLast is reset whether or not a button is highlighted. odds keeps its last value.
    /// </summary>
    public void ResetSelection()
    {
        this.betType = 0;
        this.typeLast = -1;
        if (this.curBtn != null)
        {
            this.curBtn.transform.Find("Image").gameObject.SetActive(false);
            this.curBtn = null;
        }
    }

    public void bdwr(int itemId)
    {
        this.curItemId = itemId;
    }

    /// <summary>
    /// Does the same as ResetSelection.
    /// </summary>
    public void bdws()
    {
        this.betType = 0;
        this.typeLast = -1;
        if (this.curBtn != null)
        {
            this.curBtn.transform.Find("Image").gameObject.SetActive(false);
            this.curBtn = null;
        }
    }

    public int GetBetType()
    {
        return this.betType;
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
                    UIGame40Root.GetInstance().CloseKeys();
                    this.betType = 0;
                    this.odds = 0f;
                }
                else
                {
                    this.typeLast = index;
                    this.toogleType[index].transform.Find("Image").gameObject.SetActive(true);
                    this.curBtn = this.toogleType[index].gameObject;
                    // Example: index 1 gives betType 602, the type whose odds went into oddsT[1].
                    this.betType = 601 + this.typeLast;
                    // Reads the odds back from the label text written by bdwu; float.Parse throws
                    // on empty or non-numeric text.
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

    public void ClearSelection()
    {
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    public float bdww()
    {
        return this.odds;
    }

    void OnEnable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            int index = i;
            this.toogleType[i].onClick.AddListener(() => this.ClickOne(index));
        }
    }

    public int bdwv()
    {
        return this.betType;
    }

    /// <summary>
    /// Does the same as ClearSelection.
    /// </summary>
    public void bdwx()
    {
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    public float GetOdds()
    {
        return this.odds;
    }
}
