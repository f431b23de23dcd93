/*
 * Shows one result hand. Each text slot is filled with the label Game5MajiangMap gives for the
 * matching value. The optional particle object is then replayed, and the optional image gets the
 * sprite of the first value. The object is activated last.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    /// <summary>
    /// 五宝
    /// 牌型item
    /// </summary>
    public class UIGame5ResultItem : MonoBehaviour
    {

        [SerializeField]
        Text[] mPokerArray; //牌值列表

        [SerializeField]
        Image mFlushImage; //花色-雪花

        [SerializeField]
        GameObject mPaticObj;

        void OnDestroy()
        {
            mPokerArray = null;
            mFlushImage = null;
            mPaticObj = null;
        }
        void Start()
        {

        }

        void OnEnable()
        {

        }

        public void ShowPanel(int[] list, int state)
        {
            // The loop runs over the slots and not the values, so extra values are ignored. A slot
            // with no value logs an error and keeps its old text.
            for (int i = 0; i < mPokerArray.Length; i++)
            {
                if (i < list.Length)
                {
                    mPokerArray[i].text = Game5MajiangMap.GetMaJiang(list[i]);
                }
                else
                {
                    Debug.LogError("数据不一致 ！！！");
                }
            }

            // The particle object is optional; when present it is activated and its
            // ParticleSystem, if any, is played.
            if (mPaticObj != null)
            {
                mPaticObj.SetActive(true);
                ParticleSystem particle = mPaticObj.GetComponent<ParticleSystem>();
                if (particle != null)
                {
                    particle.Play();
                }
            }
            
            //特殊牌值
            if (mFlushImage != null)
            {
                // Only the first value picks the sprite.
                mFlushImage.sprite =
                    Game5MajiangMap.GetMaJiangSprite(list[0]);
            }

            gameObject.SetActive(true);
        }

        void OnDisable()
        {
        }

    }
}
