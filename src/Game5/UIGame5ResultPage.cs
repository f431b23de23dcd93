/*
 * Shows the hand type reached in one pot. Init hides every result item, plays the sound for the
 * first player's cardType, shows the item picked by that type and then scales the root image up.
 * cmpPlayerList must hold at least one player, because only its first entry's cardType decides
 * what is shown.
 */
using DG.Tweening;
using DominoProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// 游戏5结果页面
    /// </summary>
    public class UIGame5ResultPage : MonoBehaviour
    {
        [SerializeField]
        private UIGame5ResultItem[] mResultItemArray;

        [SerializeField]
        private Image mRootImage;
        
        private void Start()
        {
            
        }

        /// <summary>
        /// Completion callback of the root tween; its body is empty, so finishing the tween
        /// triggers nothing.
        /// </summary>
        private static void SetTweenerDone()
        {
            
        }

        #region 生命周期

        private void OnDestroy()
        {
            mResultItemArray = null;
            mRootImage = null;
        }

        private void OnDisable()
        {
            
        }
        
        private void OnEnable()
        {
            
        }

        #endregion

        public void Init(PotCmpRes cmpRes, float time)
        {
            CmpPlayer[] cmpPlayerList = cmpRes.CmpPlayerList;
            int[] showKeyCard = cmpRes.ShowKeyCard; // 大乌龟特有的cardNumber 取value
            int resultType = cmpRes.winNoticeType;

            // A cardType of 0 also falls into the out-of-range branch below, since it maps to
            // index -1, so it logs twice.
            if (cmpPlayerList[0].cardType == 0)
            {
                Debug.LogError("cardType is 0 !!!");
            }

            //变更皮肤
            for (int i = 0; i < mResultItemArray.Length; i++)
            {
                mResultItemArray[i].gameObject.SetActive(false);
            }

            // Types 2 to 5 have their own sounds; any other type plays none here.
            if (cmpPlayerList[0].cardType == 2)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_BI_SERIES));
            }
            else if (cmpPlayerList[0].cardType == 3)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_SMALL_SERIES));
            }
            else if (cmpPlayerList[0].cardType == 4)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_TWIN_SERIES));
            }
            else if (cmpPlayerList[0].cardType == 5)
            {
                SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_SIX_GOD));
            }

            // Item index is cardType - 1: cardType 3 shows mResultItemArray[2] with the pot's
            // ShowKeyCard and winNoticeType, while a type past the array length only logs.
            if (cmpPlayerList[0].cardType - 1 >= 0 && cmpPlayerList[0].cardType - 1 < mResultItemArray.Length)
            {
                mResultItemArray[cmpPlayerList[0].cardType - 1].ShowPanel(showKeyCard,resultType);
            }
            else
            {
                Debug.LogError("类型 " + (cmpPlayerList[0].cardType - 1) + " 不存在 ！！！！");
            }
            
            // Animates from the root's current Y scale to 1 over 0.25 s; if it already sits at 1
            // there is no visible growth.
            mRootImage.rectTransform.DOScaleY(1f, 0.25f).SetEase(Ease.OutQuad).OnComplete(SetTweenerDone);
        }
    }
}
