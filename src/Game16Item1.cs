/*
 * One bet row with four option buttons whose odds labels come from the room. RefreshOddsForItem
 * records the row index and writes the four odds into the labels and oddList. A click goes to
 * choice, which either clears the pressed option or selects it; selecting opens the input pad,
 * parses the label into odds and computes betType from the row index and the option. Only one
 * option stays highlighted, tracked by curBtn and typeLast, and the reset methods clear the
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;
using LotteryProto;
using System.Collections.Generic;

public class Game16Item1 : MonoBehaviour, Game16BetItem
{
    [SerializeField]
    Button[] toogleType;
    [SerializeField]
    Text[] oddsT;
    Dictionary<int, float> oddList = new Dictionary<int, float>();
    /// <summary>
    /// Type value of the chosen option, or -1 when none is chosen. choice compares it with the
    /// clicked button index to decide whether a click clears the option.
    /// </summary>
    int typeLast = -1;
    /// <summary>
    /// curItemId goes to changeCurGameOdds on selection. itemId, set by RefreshOddsForItem, is the
    /// row index used in betType.
    /// </summary>
    int curItemId;
    GameObject curBtn;
    int betType;
    int itemId;
    float odds;
    /// <summary>
    /// Clears betType and typeLast and hides curBtn's highlight, but leaves odds as they are.
    /// </summary>
    public void ResetSelection()
    {
        betType = 0;
        typeLast = -1;
        if (curBtn != null)
        {
            curBtn.transform.Find("Image").gameObject.SetActive(false);
            curBtn = null;
        }
    }

    public void SetCurrentItem(int Id)
    {
        curItemId = Id;
    }

    /// <summary>
    /// Unlike ResetSelection, this also closes the input pad and sets odds to 0.
    /// </summary>
    public void ResetBetSelection()
    {
        UIGame40Root.GetInstance().closeWrite();
        betType = 0;
        odds = 0;
        ResetSelectionState();
    }

    private void OnEnable()
    {
        // Num copies i so that each lambda captures its own index instead of the shared loop
        // variable.
        for (int i = 0; i < toogleType.Length; i++)
        {
            int Num = i;
            toogleType[Num].onClick.AddListener(() => { choice(Num); });
        }
    }

    void choice(int num)
    {
        // Loops over a fixed four options; every button other than num loses its highlight.
        for (int i = 0; i < 4; i++)
        {
            if (num == i)
            {
                // A matching click turns the option off: it hides the highlight, closes the pad
                // and resets betType and odds to 0.
                if (typeLast == num)
                {
                    typeLast = -1;
                    toogleType[num].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().closeWrite();
                    betType = 0;
                    odds = 0;
                }
                else
                {
                    UIGame40Root.GetInstance().openWrite();
                    UIGame40Root.GetInstance().changeCurGameOdds(curItemId);
                    UIGame40Root.GetInstance().openBetNum();
                    switch (num)
                    {
                        case 0:
                            typeLast = (int)Game16Index.MONTHER19;
                            break;
                        case 1:
                            typeLast = (int)Game16Index.REST18;
                            break;
                        case 2:
                            typeLast = (int)Game16Index.FATHER19;
                            break;
                        case 3:
                            typeLast = (int)Game16Index.MONTHERZERO;
                            break;
                    }
                    toogleType[num].transform.Find("Image").gameObject.SetActive(true);
                    curBtn = toogleType[num].gameObject;
                    // odds comes from the label text written by RefreshOddsForItem, not from
                    // oddList.
                    odds = float.Parse(oddsT[num].text.Substring(0, oddsT[num].text.Length));
                    // Each row owns four consecutive type values after GAME16_1, so the row index
                    // is scaled by 4. Example: row 2 gives 8 plus GAME16_1 plus typeLast.
                    betType = itemId * 4 + ((int)Welrania40Index.GAME16_1 + typeLast);
                    Debug.Log("当前的ODDS为: " + odds + " 当前字典的值"+ oddList.Count +"  "+ oddList[num] + "当前类型为：" + betType);
                    continue;
                }
            }
            else
            {
                toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }

    }

    public float GetOdds()
    {
        return odds;
    }

    public int GetBetType()
    {
        return betType;
    }

    public void ClearSelection()
    {
        ResetBetSelection();
    }

    public void ApplyRoomOdds(LotteryProto.oneRoom oneRoom)
    {
    }

    /// <summary>
    /// Removes all listeners, including those OnEnable added, so re-enabling does not double them.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < toogleType.Length; i++)
        {
            toogleType[i].onClick.RemoveAllListeners();
        }
    }

    public void ResetSelectionState()
    {
        ResetSelection();
    }

    public void SetCurrentItemId(int Id)
    {
        SetCurrentItem(Id);
    }

    /// <summary>
    /// Reads four odds at an enum offset plus id*4, writes each to a label and stores it divided by
    /// 10000 in oddList; for example, 19500 becomes 1.95. Labels map as 0 from GAME16_1_1, 1 from
    /// GAME16_1_4, 2 from GAME16_1_2 and 3 from GAME16_1_3.
    /// </summary>
    public void RefreshOddsForItem(List<roomOdds> groups, int id)
    {
        itemId = id;
        // Cleared first because Dictionary.Add throws on a key that is already present.
        oddList.Clear();
        // This local shadows the odds field, so refreshing leaves the selected odds unchanged.
        int odds = 0;
        odds = UIGame40Root.GetInstance().getRoomOddById((int)Welrania40Index.GAME16_1_2+id*4, 10).odds;
        WriteAllCoinData.writeCoin(oddsT[2],odds);
        oddList.Add(2, (float)odds / 10000);

        odds = UIGame40Root.GetInstance().getRoomOddById((int)Welrania40Index.GAME16_1_3 +id * 4, 10).odds;
        WriteAllCoinData.writeCoin(oddsT[3], odds);
        oddList.Add(3, (float)odds / 10000);

        odds = UIGame40Root.GetInstance().getRoomOddById((int)Welrania40Index.GAME16_1_1 +id * 4, 10).odds;
        WriteAllCoinData.writeCoin(oddsT[0], odds);
        oddList.Add(0, (float)odds / 10000);

        odds = UIGame40Root.GetInstance().getRoomOddById((int)Welrania40Index.GAME16_1_4 +id * 4, 10).odds;
        WriteAllCoinData.writeCoin(oddsT[1], odds);
        oddList.Add(1, (float)odds / 10000);
    }

    public void OnRoomLoaded(oneRoom rooms)
    {
        
    }

    public int GetSelectedBetType()
    {
       return betType;
    }

    public float GetCurrentOdds()
    {
        return odds;
    }

    public void LoadOddsForItem(List<roomOdds> groups,int Id)
    {
        RefreshOddsForItem(groups, Id);
    }

    void Start()
    {
        
    }

    
}
