/*
 * Marks a card as selected by showing or hiding its first child, and forwards pointer-down and
 * pointer-enter events on the card to the card manager reached through UIGame14Root, passing the
 * card's own transform.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class CardMove : MonoBehaviour,IPointerDownHandler,IPointerEnterHandler
{
    private Transform mask;
    // Start is called before the first frame update
    void Start()
    {
        mask = transform.GetChild(0);
    }

    public void SetHighlight(bool isSH) // isSelected highLight
    {
        // The lazy lookup covers calls that arrive before Start has run; it needs the card to have
        // at least one child.
        if (mask == null) mask = transform.GetChild(0);
        mask.gameObject.SetActive(isSH);
    }

    public void bacg(bool isSH)
    {
        if (mask == null) mask = transform.GetChild(0);
        mask.gameObject.SetActive(isSH);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnCardDown(transform);
    }

    public void OnPointerDownAlt(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnCardDown(transform);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnCardEnter(transform);
    }

    public void OnPointerEnterAlt(PointerEventData eventData)
    {
        UIGame14Root.GetInstance().cardManager.OnCardEnter(transform);
    }
}
