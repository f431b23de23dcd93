/*
 * Lets the player pick one of four bet sub-types for the current row, and exposes the chosen bet
 * type and odds through Game16BetItem. bdwj or ApplyRoomOdds must run first: they write the room
 * odds for types 701 to 704 into the labels, and ClickOne later parses the clicked label back into
 * odds. A click highlights one button, sets betType to 700 plus the mapped sub-type, and asks the
 * shared UIGame40Root to select the curItemId row and show its keys. Clicking the selected button
 * again deselects it.
 */
using LotteryProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game16Item2 : MonoBehaviour, Game16BetItem
{
    /// <summary>
    /// Button index to sub-type: index 0 maps to 3, 1 to 4, 2 to 1, 3 to 2. It must match both the
    /// switch in ClickOne and the oddsT slots filled in bdwj and ApplyRoomOdds.
    /// </summary>
    private static readonly int[] typeByIndex = new int[] { 3, 4, 1, 2 };

    [SerializeField]
    private Button[] toogleType;

    /// <summary>
    /// Sub-type of the highlighted button as listed in typeByIndex, or -1 when none is highlighted;
    /// ClickOne compares it with typeByIndex to detect a second click on the same button.
    /// </summary>
    private int typeLast = -1;

    [SerializeField]
    private Text[] oddsT;

    private int curItemId;

    /// <summary>
    /// Last highlighted button. It stays set after a deselecting click, so ResetSelection can still
    /// hide its Image and clear typeLast.
    /// </summary>
    private GameObject curBtn;

    /// <summary>
    /// Zero means nothing is selected; otherwise it is 700 plus typeLast.
    /// </summary>
    private int betType = 0;

    private float odds = 0f;

    public void bdwg(int itemId)
    {
        this.curItemId = itemId;
    }

    /// <summary>
    /// Does the same as ClearSelection.
    /// </summary>
    public void bdwm()
    {
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    public void ClearSelection()
    {
        // Closes the keys before dropping the selection, because ResetSelection alone leaves them
        // open.
        UIGame40Root.GetInstance().CloseKeys();
        this.betType = 0;
        this.ResetSelection();
    }

    public void SetCurrentItem(int itemId)
    {
        this.curItemId = itemId;
    }

    public float GetOdds()
    {
        return this.odds;
    }

    public int bdwk()
    {
        return this.betType;
    }

    public float bdwl()
    {
        return this.odds;
    }

    /// <summary>
    /// Does the same as ApplyRoomOdds.
    /// </summary>
    public void bdwj(oneRoom info)
    {
        // The labels are filled out of order so that slot i holds the odds for 700 plus
        // typeByIndex[i]: slot 2 gets 701, slot 3 gets 702, slot 0 gets 703 and slot 1 gets 704.
        WriteAllCoinData.WritePlainOdds(this.oddsT[2], UIGame40Root.GetInstance().GetRoomOdds(701,9).odds);
        WriteAllCoinData.WritePlainOdds(this.oddsT[3], UIGame40Root.GetInstance().GetRoomOdds(702, 9).odds);
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], UIGame40Root.GetInstance().GetRoomOdds(703, 9).odds);
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], UIGame40Root.GetInstance().GetRoomOdds(704, 9).odds);
    }

    void OnDisable()
    {
        // Removes the listeners that OnEnable adds, so enabling the object again does not attach a
        // second ClickOne to each button.
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            this.toogleType[i].onClick.RemoveAllListeners();
        }
    }

    public void ApplyRoomOdds(oneRoom room)
    {
        WriteAllCoinData.WritePlainOdds(this.oddsT[2], UIGame40Root.GetInstance().GetRoomOdds(701, 9).odds);
        WriteAllCoinData.WritePlainOdds(this.oddsT[3], UIGame40Root.GetInstance().GetRoomOdds(702, 9).odds);
        WriteAllCoinData.WritePlainOdds(this.oddsT[0], UIGame40Root.GetInstance().GetRoomOdds(703, 9).odds);
        WriteAllCoinData.WritePlainOdds(this.oddsT[1], UIGame40Root.GetInstance().GetRoomOdds(704, 9).odds);
    }

    /// <summary>
    /// Does the same as ResetSelection.
    /// </summary>
    public void bdwh()
    {
        this.betType = 0;
        if (this.curBtn != null)
        {
            this.curBtn.transform.Find("Image").gameObject.SetActive(false);
            this.curBtn = null;
            this.typeLast = -1;
        }
    }

    void Start()
    {

    }

    public int GetBetType()
    {
        return this.betType;
    }

    private void ClickOne(int index)
    {
        // The clicked button is toggled and every other button has its Image hidden, so at most
        // one stays highlighted. The loop needs toogleType and oddsT to hold at least four
        // entries.
        for (int i = 0; i < 4; i++)
        {
            if (index == i)
            {
                if (this.typeLast == typeByIndex[index])
                {
                    this.typeLast = -1;
                    this.toogleType[index].transform.Find("Image").gameObject.SetActive(false);
                    UIGame40Root.GetInstance().CloseKeys();
                    this.betType = 0;
                    this.odds = 0f;
                }
                else
                {
                    this.toogleType[index].transform.Find("Image").gameObject.SetActive(true);
                    this.curBtn = this.toogleType[index].gameObject;

                    // A substring over the full length is the whole text, so odds is the label's
                    // number as written by bdwj; float.Parse throws if that text is empty or not
                    // numeric.
                    this.odds = float.Parse(this.oddsT[index].text.Substring(0, this.oddsT[index].text.Length));
                    UIGame40Root.GetInstance().ClearRows();
                    UIGame40Root.GetInstance().SelectRow(curItemId);
                    UIGame40Root.GetInstance().ShowKeys();
                    switch (index)
                    {
                        case 0:
                            this.typeLast = 3;
                            break;
                        case 1:
                            this.typeLast = 4;
                            break;
                        case 2:
                            this.typeLast = 1;
                            break;
                        case 3:
                            this.typeLast = 2;
                            break;
                    }
                    // Example: index 0 maps to sub-type 3, so betType is 703, which matches the
                    // odds written into oddsT[0].
                    this.betType = 700 + this.typeLast;
                }
            }
            else
            {
                this.toogleType[i].transform.Find("Image").gameObject.SetActive(false);
            }
        }
    }

    public void ResetSelection()
    {
        // odds is not cleared here, so GetOdds keeps returning the last chosen value until the
        // next click.
        this.betType = 0;
        if (this.curBtn != null)
        {
            this.curBtn.transform.Find("Image").gameObject.SetActive(false);
            this.curBtn = null;
            this.typeLast = -1;
        }
    }

    void OnEnable()
    {
        for (int i = 0; i < this.toogleType.Length; i++)
        {
            // Copies the loop counter because the lambda would otherwise capture the one shared
            // variable, and every button would call ClickOne with the final count.
            int index = i;
            this.toogleType[i].onClick.AddListener(()=>ClickOne(index));
        }
    }
}
