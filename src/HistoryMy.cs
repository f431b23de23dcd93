/*
 * Shows one player's row in a history view: a win or loss arrow, a bet badge sized to its text,
 * total coin, name, head icon, seat number image, and up to 13 cards. Server card ids are
 * converted to suit times 100 plus rank, sorted by rank and then by suit, and the ranks 1 and 2
 * are moved to the end. ShowCards then maps each encoded card back to a sprite index. SetInfo and
 * SetHistoryInfo are the entry points, and both run the same steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HistoryMy : MonoBehaviour
{
    [SerializeField]
    private GameObject jetton;
    [SerializeField]
    private Image head;
    [SerializeField]
    private Text myCoin;
    [SerializeField]
    private Text myName;
    [SerializeField]
    private Transform cardNormal;
    [SerializeField]
    private Image Arrow;  //输赢箭头
    [SerializeField]
    private Image sitNum; //我的座位号
    [SerializeField]
    private Sprite[] numImg;

    /// <summary>
    /// Holds encoded cards: the hundreds digit is the suit (1 to 4) and the last two digits are the
    /// rank (1 to 13), e.g. 305 is suit 3, rank 5.
    /// </summary>
    private List<int> originalCard = new List<int>();

    /// <summary>
    /// Order matters: moving rank 1 first and then rank 2 puts the 2s after the 1s; ranks [1,2,5]
    /// become [1,2,5], then [2,5,1], then [5,1,2].
    /// </summary>
    private void RefreshCards()
    {
        originalCard = SortCards(originalCard);
        MoveToEnd(1);
        MoveToEnd(2);
        ShowCards(originalCard);
    }

    /// <summary>
    /// A null list falls back to originalCard. The 13 child slots named "1" to "13" are filled in
    /// order, and slots past the list length are hidden. The suit offsets reverse ConvertCard, e.g.
    /// 305 becomes sprite 5+16=21.
    /// </summary>
    private void ShowCards(List<int> cardl)
    {
        if (cardl == null)
        {
            cardl = originalCard;
        }
        for (int i = 0; i < 13; i++)
        {
            if (i >= cardl.Count)
            {
                cardNormal.Find((i + 1).ToString()).gameObject.SetActive(false);
            }
            else
            {
                cardNormal.Find((i + 1).ToString()).gameObject.SetActive(true);
                switch (cardl[i] / 100)
                {
                    case 1:
                        cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite(cardl[i] % 100);
                        break;
                    case 2:
                        cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite((cardl[i] % 100) + 32);
                        break;
                    case 3:
                        cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite((cardl[i] % 100) + 16);
                        break;
                    case 4:
                        cardNormal.Find((i + 1).ToString()).gameObject.GetComponent<Image>().sprite = UIGame14Root.GetInstance().GetCardSprite((cardl[i] % 100) + 48);
                        break;
                }
            }
        }
    }

    void Update()
    {

    }

    /// <summary>
    /// Clears the stored hand, converts each server id, then sorts and displays.
    /// </summary>
    void InitCards(List<int> cardid)  //初始化一手牌
    {
        originalCard.Clear();
        for (int i = 0; i < cardid.Count; i++)
            originalCard.Add(ConvertCard(cardid[i]));
        RefreshCards();
    }

    void Start()
    {

    }

    /// <summary>
    /// Repeated passes move every single-digit card of rank findnum to the end one at a time, and
    /// cards keep their order relative to one another; e.g. [101,201,305] with findnum 1 becomes
    /// [305,101,201].
    /// </summary>
    void MoveToEnd(int findnum)
    {
        for (int i = 0; i < originalCard.Count - 1; i++)
        {
            for (int j = 0; j < originalCard.Count - 1 - i; j++)
            {
                if (originalCard[j] % 100 == findnum && originalCard[j] / 10 % 10 == 0)//第一个判断是找到2就把它放到最后
                {
                    int temp = originalCard[j];
                    for (int k = j; k < originalCard.Count - 1; k++)
                    {
                        originalCard[k] = originalCard[k + 1];
                    }
                    originalCard[originalCard.Count - 1] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Has the same mapping as ConvertCard: ids 1 to 13 map to 100+rank, 17 to 29 to 300+, 33 to 45
    /// to 200+, and 49 to 61 to 400+; e.g. 35 becomes 203. Any other id logs an error and returns
    /// -1.
    /// </summary>
    public int ConvertCardID(int _card)
    {

        int num = 0;
        if (_card >= 1 && _card <= 13)
        {//方块 
            num = _card;
            return num + 100;
        }
        if (_card >= 17 && _card <= 29)
        {//梅花
            num = _card - 16;
            return num + 300;
        }
        if (_card >= 33 && _card <= 45)
        { //红桃
            num = _card - 32;
            return num + 200;
        }
        if (_card >= 49 && _card <= 61)
        { //黑桃
            num = _card - 48;
            return num + 400;
        }
        else
        {
            Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + _card);
            return -1;
        }

    }

    /// <summary>
    /// Server id ranges map to suit blocks; e.g. 49 becomes 401, and 14 falls in no range, so it
    /// returns -1.
    /// </summary>
    public int ConvertCard(int card)
    {

        int num = 0;
        if (card >= 1 && card <= 13)
        {//方块 
            num = card;
            return num + 100;
        }
        if (card >= 17 && card <= 29)
        {//梅花
            num = card - 16;
            return num + 300;
        }
        if (card >= 33 && card <= 45)
        { //红桃
            num = card - 32;
            return num + 200;
        }
        if (card >= 49 && card <= 61)
        { //黑桃
            num = card - 48;
            return num + 400;
        }
        else
        {
            Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + card);
            return -1;
        }

    }

    /// <summary>
    /// Sorts the list in place and returns the same list. The first bubble pass orders by rank and
    /// keeps equal ranks in their order. The second pass swaps only adjacent cards of equal rank,
    /// so within a rank the lower suit comes first; e.g. [305,203,103] becomes [103,203,305].
    /// </summary>
    private List<int> SortCards(List<int> oldl)
    {
        for (int i = 0; i < oldl.Count - 1; i++)
        {
            for (int j = 0; j < oldl.Count - 1 - i; j++)
            {
                if (oldl[j] % 100 > oldl[j + 1] % 100)
                {
                    int temp = oldl[j];
                    oldl[j] = oldl[j + 1];
                    oldl[j + 1] = temp;
                }
            }
        }

        for (int i = 0; i < oldl.Count - 1; i++)
        {
            for (int j = 0; j < oldl.Count - 1 - i; j++)
            {
                if (oldl[j] % 100 == oldl[j + 1] % 100 && oldl[j] / 100 > oldl[j + 1] / 100)
                {
                    int temp = oldl[j];
                    oldl[j] = oldl[j + 1];
                    oldl[j + 1] = temp;
                }
            }
        }
        return oldl;
    }

    /// <summary>
    /// A coin value of zero or more uses Arrows[0]; a negative value uses Arrows[1].
    /// </summary>
    public  void SetInfo(int _selfSit, int[] cardID, long coin, long totalCoin, string name, int _icon = 0)
    {
        List<int> cardid = new List<int>();
        if (coin >= 0)
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
        }
        else
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
        }
        // TextBet is reset to the origin before its width is measured, so the shift of 20 below
        // does not add up over repeated calls.
        jetton.transform.Find("TextBet").localPosition = new Vector3(0, 0, 0);
        jetton.transform.Find("TextBet").GetComponent<Text>().text = WelrovoUtils.CountByDot(coin);
        float betWidth = jetton.transform.Find("TextBet").GetComponent<Text>().preferredWidth;
        jetton.transform.Find("TextBet").localPosition = new Vector3(jetton.transform.Find("TextBet").localPosition.x + 20f, jetton.transform.Find("TextBet").localPosition.y, 0);
        // The badge width follows the text: a preferredWidth of 100 gives a size of 160 by 25, the
        // Image at x -46 and the ImgArrow at x -70.
        jetton.GetComponent<RectTransform>().sizeDelta = new Vector2(betWidth + 60, 25);
        jetton.transform.Find("Image").localPosition = new Vector3(-(betWidth / 2 - 4), 0, 0);
        jetton.transform.Find("ImgArrow").localPosition = new Vector3(-(betWidth / 2 + 20), 0, 0);
        
        myCoin.text = WelrovoUtils.CountByDot(totalCoin);
        myName.text = name;
        head.sprite = UIManager.GetHeadIconSprite(_icon);
        Debug.Log("我的座位是+++++++++++" + _selfSit);
        // _selfSit indexes numImg directly, so it must lie within the sprite array.
        sitNum.sprite = numImg[_selfSit];
        // An empty hand hides the card row and skips InitCards, leaving originalCard as it was.
        if (cardID.Length == 0)
        {
            cardNormal.gameObject.SetActive(false);
            return;
        }
        else
        {
            cardNormal.gameObject.SetActive(true);
            for (int i = 0; i < cardID.Length; i++)
            {
                cardid.Add(cardID[i]);
            }
            InitCards(cardid);
        }
    }

    /// <summary>
    /// Does exactly the same as SetInfo.
    /// </summary>
    public  void SetHistoryInfo(int _selfSit, int[] cardID, long coin, long totalCoin, string name, int _icon = 0)
    {
        List<int> cardid = new List<int>();
        if (coin >= 0)
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[0];
        }
        else
        {
            Arrow.sprite = UIGame14Root.GetInstance().Arrows[1];
        }
        jetton.transform.Find("TextBet").localPosition = new Vector3(0, 0, 0);
        jetton.transform.Find("TextBet").GetComponent<Text>().text = WelrovoUtils.CountByDot(coin);
        float betWidth = jetton.transform.Find("TextBet").GetComponent<Text>().preferredWidth;
        jetton.transform.Find("TextBet").localPosition = new Vector3(jetton.transform.Find("TextBet").localPosition.x + 20f, jetton.transform.Find("TextBet").localPosition.y, 0);
        jetton.GetComponent<RectTransform>().sizeDelta = new Vector2(betWidth + 60, 25);
        jetton.transform.Find("Image").localPosition = new Vector3(-(betWidth / 2 - 4), 0, 0);
        jetton.transform.Find("ImgArrow").localPosition = new Vector3(-(betWidth / 2 + 20), 0, 0);

        myCoin.text = WelrovoUtils.CountByDot(totalCoin);
        myName.text = name;
        head.sprite = UIManager.GetHeadIconSprite(_icon);
        Debug.Log("我的座位是+++++++++++" + _selfSit);
        sitNum.sprite = numImg[_selfSit];
        if (cardID.Length == 0)
        {
            cardNormal.gameObject.SetActive(false);
            return;
        }
        else
        {
            cardNormal.gameObject.SetActive(true);
            for (int i = 0; i < cardID.Length; i++)
            {
                cardid.Add(cardID[i]);
            }
            InitCards(cardid);
        }
    }
}
