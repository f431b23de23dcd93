/*
 * Holds serializable records for JsonUtility: a GameRecord for each deal, hold or gamble step of a
 * round, and MyGameRecord wrapping their list under "detail". UIGame30RecordPageItem is a
 * MonoBehaviour with empty Start and Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame30RecordPageItem : MonoBehaviour
{
    private void Update()
    {
    }

    private void Start()
    {
    }
}

[System.Serializable]
public class GameRecord
{
    public int id;

    public string periode;

    public string name;

    public string type;

    public int bet;

    public int winscore;

    public int winjackpot;

    public int endbalance;

    public string dealcardlist;

    public string holdcardlist;

    public int savetime;

    public int gambelCard;

    public int cardtype;

    public int gambelBetType;

    public string gambelSelect;

    public string gambelResult;
}

[System.Serializable]
public class MyGameRecord
{
    public List<GameRecord> detail;
}
