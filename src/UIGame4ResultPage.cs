/*
 * Presents a hand's result. ShowInfoAnim takes the card type of the first compared player and
 * plays a matching sound for types 10 down to 7. It then shows only the result item for that type
 * and opens the panel by scaling its root image vertically. Each call first hides every item, so
 * at most one stays visible.
 */
using DG.Tweening;
using TexaspokerProto;
using UnityEngine;
using UnityEngine.UI;


public class UIGame4ResultPage : MonoBehaviour
{
    [SerializeField] private UIGame4ResultItem[] mResultItemArray;
    
    [SerializeField] private Image mRootImage;
    
    #region Unity lifecycle


    // Use this for initialization
    void Start()
    {

    }

    private void OnDisable()
    {
    }

    #endregion
    

    private static void OnOpenComplete()
    {
    }

    #region
    public void ShowInfoAnim(PotCmpRes msg, float hideTime)
    {

        // CmpPlayerList needs at least one entry; only the first player's cardType is used.
        CmpPlayer[] cmpPlayerList = msg.CmpPlayerList;
        int[] tplKeyCardArray = msg.ShowKeyCard;
        int toatalDesType = msg.winNoticeType;

        // A zero card type is logged but still processed, and then fails the range check below.
        if (cmpPlayerList[0].cardType == 0)
        {
            Debug.LogError("cardType is 0 !!!");
        }

        for (int i = 0; i < mResultItemArray.Length; i++)
        {
            mResultItemArray[i].gameObject.SetActive(false);
        }

        if (cmpPlayerList[0].cardType == 10)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE("Texas_cardtype_royalflush");
        }

        else if (cmpPlayerList[0].cardType == 9)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE("Texas_cardtype_straightflush");
        }

        else if (cmpPlayerList[0].cardType == 8)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE("Texas_cardtype_fourofakind");
        }

        else if (cmpPlayerList[0].cardType == 7)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE("Texas_cardtype_fullhouse");
        }


        // Items are indexed by cardType - 1, so type 10 uses the tenth item; types outside 1 to
        // the array length log an error and leave every item hidden.
        if (cmpPlayerList[0].cardType - 1 >= 0 && cmpPlayerList[0].cardType - 1 < mResultItemArray.Length)
        {
            mResultItemArray[cmpPlayerList[0].cardType - 1].showItem(tplKeyCardArray, toatalDesType);
        }
        else
        {
            Debug.LogError("类型 " + (cmpPlayerList[0].cardType - 1) + " 不存在 ！！！！");
        }

        // The Y scale goes to 1 over 0.25 seconds from its current value; the completion callback
        // does nothing.
        mRootImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad).OnComplete(OnOpenComplete);
    }

    #endregion


    void OnDestroy()
    {
        mResultItemArray = null;
        mRootImage = null;
    }

    #region Open more Page Info

    private void OnEnable()
    {
    }
    #endregion
}
