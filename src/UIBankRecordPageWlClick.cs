/*
 * Handles a click on a bank record row by reading the sibling "time" Text, keeping the part before
 * the first space, playing the click sound and querying page 1 for that date. The query code sent
 * depends on _closebtn, which SetClickType or SetRecordType sets.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;


/// <summary>
/// 银行记录输赢页点击
/// </summary>
sealed class UIBankRecordPageWlClick : MonoBehaviour, IPointerClickHandler
{
    internal enum ClickType
    {
        Lobby,
        NumberGame
    }
    
    /// <summary>
    /// Defaults to Lobby, so rows never given a type send the Lobby query.
    /// </summary>
    ClickType _closebtn = ClickType.Lobby;

    public void RequestRecordOnClick(PointerEventData eventData)
    {
        // A click with no entered object plays no sound and sends no query.
        if (eventData.pointerEnter != null)
        {
            var dateStr = gameObject.transform.parent.Find("time").GetComponent<Text>().text;
            SoundManager.GetInstance().Play_SE(CommonSound.CLICK);
            // Text with no space is kept whole.
            dateStr = dateStr.Split(' ')[0];
            switch (_closebtn)
            {
                case ClickType.Lobby:
                    LobbyManager.GetInstance().QueryBankByPage(67, dateStr, 1);
                    break;
                case ClickType.NumberGame:
                    Debug.Log("cur is number game 。。。。 ");
                    LobbyManager.GetInstance().QueryBankByPage(88, dateStr, 1);
                    break;
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        RequestRecordOnClick(eventData);
    }

    internal void SetClickType(ClickType type)
    {
        _closebtn = type;
    }

    internal void SetRecordType(ClickType type)
    {
        _closebtn = type;
    }
}
