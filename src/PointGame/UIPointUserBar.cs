/*
 * Shows and tracks the player's pre-selected action in the point game. open picks which action
 * items are visible for the current betting situation, adjusts the stored choice in
 * RootForPointGame to fit, highlights it, and slides the bar into view; close and close1 move it
 * back down to local y -110. Clicking an item maps its GameObject name to an operation code, keeps
 * at most one item from index 1 up lit, and saves or clears that code as the stored choice.
 * showChoice and onCallClick change the highlight from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using DominoProto;
using UnityEngine.EventSystems;
namespace PointGame
{
    public class UIPointUserBar : MonoBehaviour
    {
        //跟注
        public const int TYPE_OPEN_BET = 0;
        //过/跟任何
        public const int TYPE_OPEN_CALL = 1;
        //AllIn 跟注 弃牌
        public const int TYPE_OPEN_ALLIN = 2;
        /// <summary>
        /// Indexed by operation code as OnBtnClick assigns it: 1 Fold, 2 CheckFold, 3 Check, 4
        /// CallAny, 5 Call, 6 AllIn. open reads indices 0 to 7, so the array needs at least eight
        /// entries.
        /// </summary>
        [SerializeField] UIPointUserBarItem[] mUserBarItemArray;

        [SerializeField] Image mRootImage;

        /// <summary>
        /// Holds the slide tween last started by open or close1, so close can stop it before
        /// snapping the bar down.
        /// </summary>
        private Tween mCloseTween;
        // Use this for initialization
        void Start()
        {

        }
        void OnDestroy()
        {
            mUserBarItemArray = null;
            mRootImage = null;
        }
        void OnEnable()
        {
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    // Adding here and removing in OnDisable stops the handler from piling up over
                    // repeated disable/enable cycles.
                    EventTriggerListener.Get(mUserBarItemArray[i].gameObject).onClick += OnBtnClick;
                }
            }
        }
        void OnDisable()
        {
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    EventTriggerListener.Get(mUserBarItemArray[i].gameObject).onClick -= OnBtnClick;
                }
            }
        }

        /// <summary>
        /// 服务器通知的切换
        /// </summary>
        public void showChoice(SC_SUBS_PRE_SELECTION sC_SUBS_PRE_SELECTION)
        {
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].off();
                }
            }
            // selectRes is used directly as an item index; a value of 0 or below leaves every item
            // off.
            int type = sC_SUBS_PRE_SELECTION.selectRes;
            if (type > 0)
            { 
                mUserBarItemArray[type].on();
            }
        }

        public void onCallClick()
        {
            //取消之前的Call选择
            if (RootForPointGame.GetInstance().getPreSelect() == 5)
            {
                RootForPointGame.GetInstance().setPreSelect(0);
                mUserBarItemArray[5].off();
            }
        }

        /// <summary>
        /// 打开
        /// </summary>
        public void open(int type)
        {
            //游戏开始的时候需要重置
            int preSelect = RootForPointGame.GetInstance().getPreSelect();
            // Slot i decides whether item i is visible; slots 0 and 7 are never set, so those
            // items are always hidden after open.
            bool[] showArray = new bool[8];
            //bet fold checkfold check callany call allin
            if (type == TYPE_OPEN_BET)
            {
                showArray[1] = true;
                showArray[2] = true;
                showArray[3] = true;
                showArray[4] = true;
            }
            else if (type == TYPE_OPEN_CALL)
            {
                showArray[1] = true;
                showArray[4] = true;
                showArray[5] = true;
                // Maps the stored choice onto the items still shown: CheckFold (2) becomes Fold
                // (1), and Check (3) is cleared.
                if (preSelect == 2)
                {
                    RootForPointGame.GetInstance().setPreSelect(1);
                }
                if (preSelect == 3)
                {
                    RootForPointGame.GetInstance().setPreSelect(0);
                }
            }
            else if (type == TYPE_OPEN_ALLIN)
            {
                showArray[1] = true;
                showArray[6] = true;
                // Each test uses the preSelect read at the top, so one rewrite never feeds
                // another; for example a stored CallAny (4) becomes AllIn (6), and item 6 is then
                // lit below.
                if (preSelect == 2)
                {
                    RootForPointGame.GetInstance().setPreSelect(1);
                }
                if (preSelect == 3)
                {
                    RootForPointGame.GetInstance().setPreSelect(0);
                }
                //只有跟注
                if (preSelect == 4)
                {
                    RootForPointGame.GetInstance().setPreSelect(6);
                }
                if (preSelect == 5)
                {
                    RootForPointGame.GetInstance().setPreSelect(0);
                }
            }

            // Clears every highlight first, so only the stored choice is lit once visibility is
            // set.
            for (int i = 0; i < mUserBarItemArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].off();
                }
            }
            // Runs over all eight slots whatever the array length, so a shorter array throws here.
            for (int i = 0; i < showArray.Length; i++)
            {
                if (mUserBarItemArray[i] != null)
                {
                    if (showArray[i])
                    {
                        mUserBarItemArray[i].gameObject.SetActive(true); 
                    }
                    else
                    {
                        mUserBarItemArray[i].gameObject.SetActive(false); 
                    }
                }
            }
            //初始化之前的选择
            if (RootForPointGame.GetInstance().getPreSelect() > 0)
            {
                // Reads the stored choice again, because the branches above may have rewritten it.
                mUserBarItemArray[RootForPointGame.GetInstance().getPreSelect()].on();
            }
            // Slides the bar to local y 0 over 0.4 s after a 0.1 s delay, and keeps the tween so
            // close can kill it.
            mCloseTween = mRootImage.rectTransform.DOLocalMoveY(0, 0.4f).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(delegate ()
            {

            });
        }   

        public void close()
        {
            if (mCloseTween != null)
            {
                mCloseTween.Kill();
                mCloseTween = null;
            }
            // Jumps straight to y -110, the same resting position close1 animates to.
            mRootImage.rectTransform.localPosition = new Vector3(mRootImage.rectTransform.localPosition.x, -110, mRootImage.rectTransform.localPosition.z);
        }

        //关闭盘
        public void close1()
        {
            // Animated form of close; the field is cleared once the slide finishes.
            mCloseTween = mRootImage.rectTransform.DOLocalMoveY(-110, 0.4f).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(delegate ()
            {
                mCloseTween = null;
            });
        }

        private void OnBtnClick(GameObject go, PointerEventData eventData)
        {
            RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
            UIPointUserBarItem uIPointUserBarItem = go.GetComponent<UIPointUserBarItem>();
            if (uIPointUserBarItem != null) {
                uIPointUserBarItem.playFast();
            }
            //清理掉
            string name = go.name;
            // A name not in the list leaves operType at 0, so item 0 is toggled below and the
            // stored choice ends up 0 either way.
            int operType = 0;
            //Fold CheckFold Check CallAny Call AllIn
            if (name.Equals("FoldButton"))
            {
                operType = 1;
            }
            else if (name.Equals("CheckFoldButton"))
            {
                operType = 2;
            }
            else if (name.Equals("CheckButton"))
            {
                operType = 3;
            }
            else if (name.Equals("CallAnyButton"))
            {
                operType = 4;
            }
            else if (name.Equals("CallButton"))
            {
                operType = 5;
            }
            else if (name.Equals("AllInButton"))
            {
                operType = 6;
            }
            // Starts at 1, so item 0 is never switched off here.
            for (int i = 1; i < mUserBarItemArray.Length; i++)
            {
                if (i != operType && mUserBarItemArray[i] != null)
                {
                    mUserBarItemArray[i].off();
                }
            }
            // Clicking a lit item clears the choice; otherwise it is lit and stored. For example,
            // a second click on CallButton turns item 5 off and sets the pre-selection to 0.
            if (operType < mUserBarItemArray.Length)
            {
                if (mUserBarItemArray[operType].isOn())
                {
                    Debug.Log("UnSelcet:" + operType);
                    mUserBarItemArray[operType].off();
                    RootForPointGame.GetInstance().setPreSelect(0);
                }
                else
                {
                    mUserBarItemArray[operType].on();
                    Debug.Log("Select:" + operType);
                    RootForPointGame.GetInstance().setPreSelect(operType);
                }
            }
        }

    }
}
