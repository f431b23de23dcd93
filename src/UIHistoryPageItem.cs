/*
 * Renders one row of the history list. SetData parses a GameHistory JSON string and shows its time
 * as a date and time, while Select and UnSelect toggle the highlight image.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TexaspokerProto;

public class UIHistoryPageItem : MonoBehaviour {

    [SerializeField]
    private Text mDateText;

    [SerializeField]
    private Image mSelectImage;

	void OnDestroy()
	{
        mDateText = null;
        mSelectImage = null;
    }
    void Start () {
		
	}

    void OnEnable()
    {

    }

    public void Select()
    {
        mSelectImage.gameObject.SetActive(true);
    }

	void OnDisable ()
    {
		
	}

    public void SetData(string _gameHistoryStr)
    {
        GameHistory _gameHistory = JsonUtility.FromJson<GameHistory>(_gameHistoryStr);
        // time is read as seconds after 1970-01-01, then shifted by seven hours before formatting;
        // e.g. 0 shows as 1970-01-01  07:00.
        int _timeStamp = _gameHistory.time;
        DateTime _startTime = new DateTime(1970, 1, 1);
        _startTime = _startTime.AddSeconds(_timeStamp);
        _startTime = _startTime.AddHours(7);
        mDateText.text = _startTime.ToString("yyyy-MM-dd  HH:mm");
    }

    public void UnSelect()
    {
        mSelectImage.gameObject.SetActive(false);
    }
}
