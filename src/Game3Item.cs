using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the 4D/3D/2D combination list (Game3Combinations): the arrangement it stands for, its
/// stake times the room's multiple, and a delete button that hands the row's index back to the list.
/// </summary>
public class Game3Item : MonoBehaviour
{
    [SerializeField] private Text txtNum;
    [SerializeField] private Text txtBet;
    [SerializeField] private Button btnDelete;

    [HideInInspector]
    public int curItemId;

    public Action<int> clearD;

    void OnEnable()
    {
        btnDelete.onClick.AddListener(OnDelete);
    }

    void OnDisable()
    {
        btnDelete.onClick.RemoveListener(OnDelete);
    }

    public void SetMoney(int itemId, string bet, string number, LotteryProto.oneRoom room)
    {
        curItemId = itemId;
        txtNum.text = number;
        txtBet.text = WelrovoUtils.CountByDot(long.Parse(bet) * room.multiple);
    }

    void OnDelete()
    {
        if (clearD != null)
        {
            clearD(curItemId);
        }
    }
}
