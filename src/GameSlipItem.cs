using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of a panel's bet slip (AddToSlipBebas2DGame, AddToSlipJituGame): the number, the stake
/// and what is paid after the discount, and a delete button that hands the line's index back.
/// </summary>
public class GameSlipItem : MonoBehaviour
{
    [SerializeField] private Text txtNum;
    [SerializeField] private Text txtBet;
    [SerializeField] private Text txtPay;
    [SerializeField] private Button btnDelete;

    private int index;

    private Action<int> onDelete;

    public void SetIndex(int _index)
    {
        index = _index;
    }

    public void SetCallBack(Action<int> callBack)
    {
        onDelete += callBack;
        btnDelete.onClick.RemoveListener(OnDelete);
        btnDelete.onClick.AddListener(OnDelete);
    }

    public void UnSetCallBack(Action<int> callBack)
    {
        onDelete -= callBack;
    }

    /// <summary>Shows a bet of the slip (roomType: the play it was taken in).</summary>
    public void InitSubData(LotteryProto.oneBet bet, int roomType)
    {
        gameObject.SetActive(true);
        txtNum.text = bet.betNumber;
        txtBet.text = WelrovoUtils.CountByDot(bet.betJetton);
        txtPay.text = WelrovoUtils.CountByDot(bet.betActualJetton);
    }

    private void OnDelete()
    {
        if (onDelete != null)
        {
            onDelete(index);
        }
    }
}
