/*
 * Shows the result panel for one pot. It plays a hand-type sound, activates the one result item
 * matching the first player's cardType, and scales the root image in vertically. ShowPot only
 * passes through to Show.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DominoProto;

namespace PointGame
{
    public class UIPointResultPage : MonoBehaviour
    {
        [SerializeField] private UIPointResultItem[] mResultItemArray;
        [SerializeField] private Image mRootImage;

        void Start()
        {
        }

        void OnDestroy()
        {
            mResultItemArray = null;
            mRootImage = null;
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }

        /// <summary>
        /// CmpPlayerList must hold at least one entry, since element 0 alone chooses the sound and
        /// the item.
        /// </summary>
        public void Show(PotCmpRes objPot, float objDelayTime)
        {
            CmpPlayer[] cmpPlayerRes = objPot.CmpPlayerList;
            int[] showKeyCard = objPot.ShowKeyCard;
            int objNoticeType = objPot.winNoticeType;
            //cardType 牌型
            if (cmpPlayerRes[0].cardType == 0)
            {
                Debug.LogError($"cardType is 0 !!!");
            }

            //先全部隐藏
            for (int i = 0; i < mResultItemArray.Length; i++)
            {
                mResultItemArray[i].gameObject.SetActive(false);
            }

            // Only cardType 2 to 5 have a sound; other values play nothing.
            if (cmpPlayerRes[0].cardType == 2)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_BI_SERIES));
            }
            else if (cmpPlayerRes[0].cardType == 3)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SMALL_SERIES));
            }
            else if (cmpPlayerRes[0].cardType == 4)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_TWIN_SERIES));
            }
            else if (cmpPlayerRes[0].cardType == 5)
            {
                RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_SIX_GOD));
            }

            //展示对应的项
            if (cmpPlayerRes[0].cardType >= 1 && cmpPlayerRes[0].cardType - 1 < mResultItemArray.Length)
            {
                mResultItemArray[cmpPlayerRes[0].cardType - 1].ShowResult(showKeyCard, objNoticeType);
            }
            else
            {
                Debug.LogError("类型 " + (cmpPlayerRes[0].cardType - 1) + " 不存在 ！！！！");
            }

            // The vertical scale runs to 1 over 0.25 seconds whether or not an item was shown.
            mRootImage.rectTransform.DOScaleY(1, 0.25f).SetEase(Ease.OutQuad).OnComplete(delegate()
            {
            });
        }

        public void ShowPot(PotCmpRes pot, float delayTime)
        {
            Show(pot, delayTime);
        }
    }
}
