/*
 * Fills one played-hand entry with up to five card images and records the raw info string and its
 * number, which also becomes the GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBig2CardItem : MonoBehaviour {

    [HideInInspector]
    public string mFixPlayInfo; 
    [HideInInspector]
    public int mCurNum; 

    /// <summary>
    /// _info holds card ids separated by '?', with a trailing '?', so the last split element is
    /// skipped: "3?17?" shows two cards. All five slots are hidden first, so leftover cards from an
    /// earlier hand disappear. The ids go straight to GetCardSprite without conversion.
    /// </summary>
    public void SetCards(string _info, int _curNum)
    {
        mFixPlayInfo = _info;
        mCurNum = _curNum;
        name = _curNum.ToString();
        for (int i = 0; i < 5; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        string[] cardInfo = _info.Split('?');
        gameObject.SetActive(true);
        for (int i = 0; i < cardInfo.Length - 1; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            int id = int.Parse(cardInfo[i]);  //获取牌的号，转换为int后用于获取该ID的sprite
            transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(id);
        }
    }

    /// <summary>
    /// Has the same body as SetCards.
    /// </summary>
    public void InitCards(string _info, int _curNum)
    {
        mFixPlayInfo = _info;
        mCurNum = _curNum;
        name = _curNum.ToString();
        for (int i = 0; i < 5; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        string[] cardInfo = _info.Split('?');
        gameObject.SetActive(true);
        for (int i = 0; i < cardInfo.Length - 1; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            int id = int.Parse(cardInfo[i]);  //获取牌的号，转换为int后用于获取该ID的sprite
            transform.GetChild(i).GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(id);
        }
    }
}
