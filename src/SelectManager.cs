/*
 * Collects the cards picked during one touch gesture, and when the first touch ends or is
 * cancelled, moves each picked card between a resting and a raised height with a 0.3 second
 * DOTween move. Cards enter the selection through the add and drag methods, which also turn on
 * their highlight, and the highlights are turned off again at release. Only the first touch is
 * read, and the dragging state is set from its phase each frame.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SelectManager : MonoBehaviour
{
    private List<Transform> cardList = new List<Transform>();

    private List<int> cardsInfoList = new List<int>();
    
    private float commonHight;                      //所有克隆预制卡的公共的高度

    private float SelectHight = 34f;             //持续选中时的微动

    private bool isDraging;              // 是否是拖拽状态

    private bool isMoveNow = false;

    void Start()
    {
        cardList = new List<Transform>();
        isDraging = false;
        cardList.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 0)
            return;

        if (Input.GetTouch(0).phase == TouchPhase.Began)
        {
            isDraging = true;
        }

        if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
        {
            isDraging = false;
            UpDown();
            cardList.Clear();
        }
    }

    /// <summary>
    /// Adds without checking, so the same card can appear twice; the card's name must parse as an
    /// integer or int.Parse throws.
    /// </summary>
    public void bacl(Transform card)
    {
        cardList.Add(card);
        cardsInfoList.Add(int.Parse(card.name));
        card.GetComponent<CardMove>().SetHighlight(true);
        Debug.Log("当前点击起来的卡组为" + cardList.Count);
        isMoveNow = true;
    }
    public void epd(Transform card)
    {
        cardList.Add(card);
        cardsInfoList.Add(int.Parse(card.name));
        card.GetComponent<CardMove>().SetHighlight(true);
        Debug.Log("当前点击起来的卡组为" + cardList.Count);
        isMoveNow = true;
    }
    
    public void back(Transform card)
    {
        Debug.Log("当前拖拽状态"+isDraging);
        // Outside a touch gesture, entering a card changes nothing.
        if (!isDraging)
            return;
        if (!cardList.Contains(card))
        {
            cardList.Add(card);
            cardsInfoList.Add(int.Parse(card.name));
            card.GetComponent<CardMove>().SetHighlight(true);
            return;
        }
        // Entering a card already in the list removes the most recent entry, not necessarily that
        // card: with A then B selected, entering A again drops and unhighlights B.
        cardList[cardList.Count - 1].GetComponent<CardMove>().SetHighlight(false);
        cardList.RemoveAt(cardList.Count - 1);
        cardsInfoList.RemoveAt(cardsInfoList.Count - 1);
        
    }
    public void epc(Transform card) {
        Debug.Log("当前拖拽状态"+isDraging);
        if (!isDraging)
            return;
        if (!cardList.Contains(card))
        {
            cardList.Add(card);
            cardsInfoList.Add(int.Parse(card.name));
            card.GetComponent<CardMove>().SetHighlight(true);
            return;
        }
        cardList[cardList.Count - 1].GetComponent<CardMove>().SetHighlight(false);
        cardList.RemoveAt(cardList.Count - 1);
        cardsInfoList.RemoveAt(cardsInfoList.Count - 1);
    }

    
    /// <summary>
    /// 两种状态，选择那张卡就提升
    /// </summary>
    private void UpDown()
    {
        isMoveNow = false;
        for (int i = 0; i < cardList.Count; i++)
        {
            // Uses an exact comparison: a card resting at commonHight rises to SelectHight (34),
            // and any card at another height drops back to commonHight.
            if (cardList[i].localPosition.y != commonHight)
            {
                cardList[i].DOLocalMoveY(commonHight, 0.3f);
                cardList[i].GetComponent<CardMove>().SetHighlight(false);
            }
            else
            {
                cardList[i].DOLocalMoveY(SelectHight, 0.3f);
                cardList[i].GetComponent<CardMove>().SetHighlight(false);
            }
        }
        
    }

    public static SelectManager Instance;

    private void Awake()
    {
        // The last SelectManager to wake becomes the shared instance.
        Instance = this;
    }
}
