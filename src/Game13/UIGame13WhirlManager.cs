/*
 * Moves each configured UI element between two preset layouts, one for horizontal and one for
 * vertical screens, by copying position, scale, rotation, size and an optional sprite from that
 * orientation's slot transform. WhirlSelf applies a layout at once. ChangeScreen and the optional
 * button's click go through Whirl, which animates the change with DOTween. Every tween is stored
 * in TweenerLst so the next switch can first force the running ones to finish. The current
 * orientation is kept in CurSceneStaus, which decides the slot index.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ScreenState = ScreenType;

namespace Game13
{
    /// <summary>
    /// 旋转对象
    /// </summary>
    public class UIGame13WhirlManager : MonoBehaviour
    {
        [Tooltip("将要旋转的对象和它对应的位置存在这里面")]
        [SerializeField]
        List<TFData> mTargetWhirl=new List<TFData>(){new  TFData()};
        [SerializeField]
        Button mTextButton;
        /// <summary>
        /// 状态
        /// </summary>
        ScreenState CurSceneStaus;
        /// <summary>
        /// 使用缓动组件的集合
        /// </summary>
        List<Tweener> TweenerLst = new List<Tweener>();
        /// <summary>
        /// 旋转时间
        /// </summary>
        float WhirlTime = 0.5f;
        /// <summary>
        /// 旋转
        /// </summary>
        void Whirl(float nfd = -1)
        {
            nfd = nfd == -1 ? WhirlTime : nfd;
            //旋转前清除旋转的对象身上的所有使用缓动组建
            OnClearTweener();
            // HorizontalScreen picks slot 0; any other state picks slot 1.
            int index = CurSceneStaus == ScreenState.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    // Copies the loop index so each OnComplete closure reads this iteration's
                    // element, not the final value of i.
                    int cur = i;
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        // The snapping flag rounds the tweened position to whole values, so
                        // OnComplete then sets the exact slot position.
                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOMove(mTargetWhirl[i].hengShuTf[index].position, WhirlTime, true)
                            .OnComplete(() =>
                            {
                                mTargetWhirl[cur].TargetTf.position = mTargetWhirl[cur].hengShuTf[index].position;
                            }));

                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOScale(mTargetWhirl[i].hengShuTf[index].localScale,
                            WhirlTime).OnComplete(() =>
                        {
                            mTargetWhirl[cur].TargetTf.localScale = mTargetWhirl[cur].hengShuTf[index].localScale;
                        }));
                        TweenerLst.Add((mTargetWhirl[i].TargetTf.DORotate(mTargetWhirl[i].hengShuTf[index].eulerAngles,
                            WhirlTime)).OnComplete(() =>
                        {
                            mTargetWhirl[cur].TargetTf.eulerAngles = mTargetWhirl[cur].hengShuTf[index].eulerAngles;

                        }));
                        // Size is applied immediately rather than tweened, so the rect jumps to
                        // its new size while it moves.
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        // With no slot for this orientation, scale (1,0,0) flattens the element to
                        // nothing, hiding it.
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    // The sprite is replaced only when one is set for this orientation; it goes to
                    // the first Image found on the target or its children.
                    if(mTargetWhirl[i].hengShuImg[index]!=null)
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                }
                
            }

        }

        /// <summary>
        /// Sets the state even when it is unchanged and applies the layout instantly, with no
        /// animation.
        /// </summary>
        public void WhirlSelf(ScreenState nff)
        {
            OnClearTweener();
            CurSceneStaus = nff;
            int index = CurSceneStaus == ScreenState.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        mTargetWhirl[i].TargetTf.position = mTargetWhirl[i].hengShuTf[index].position;

                        mTargetWhirl[i].TargetTf.localScale = mTargetWhirl[i].hengShuTf[index].localScale;

                        mTargetWhirl[i].TargetTf.eulerAngles = mTargetWhirl[i].hengShuTf[index].eulerAngles;

                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    if(mTargetWhirl[i].hengShuImg[index]!=null)
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];

                }
            }
        }
        /// <summary>
        /// 清除旋转的对象身上的所有使用缓动组建
        /// </summary>
        void OnClearTweener()
        {
            // Needed because OnDestroy sets the list to null.
            if (TweenerLst != null)
            {
                for (int i = 0; i < TweenerLst.Count; i++)
                {
                    if (TweenerLst[i] != null)
                    {
                        // Kill(true) completes each tween before killing it, so its OnComplete
                        // snaps the element to the end values of the previous switch.
                        TweenerLst[i].Kill(true);
                    }
                }
                TweenerLst.Clear();
            }
        }

        /// <summary>
        /// Returns true only when the state differed and an animated switch was started; a repeated
        /// state does nothing.
        /// </summary>
        public bool ChangeScreen(ScreenState state)
        {
            if (state != CurSceneStaus)
            {
                CurSceneStaus = state;
                //根据当前状态进行转换状态
                Whirl();
                return true;
            }
            else
            {
                return false;

            }
        }
        void OnClick()
        {
            // Horizontal becomes vertical; every other state becomes horizontal.
            CurSceneStaus = CurSceneStaus == ScreenState.HorizontalScreen ? ScreenState.VerticalScreen : ScreenState.HorizontalScreen;

            Whirl();


        }
        void Start()
        {
            if(mTextButton)
            mTextButton.onClick.AddListener(OnClick);
        }
        void OnDestroy()
        {
            if(mTextButton)
            mTextButton.onClick.RemoveListener(OnClick);
            // Dropping these references makes any later OnClearTweener call skip its work.
            mTextButton = null;
            mTargetWhirl = null;
            TweenerLst = null;
        }
        public ScreenState GetScreenState()
        {
            return CurSceneStaus;
        }
    }
    [Serializable]
    public class TFData
    {
        [Tooltip("将被控制选择的对象")]
        public RectTransform TargetTf;
        [Tooltip("数组存值顺序为：【0】横屏 【1】竖屏")]
        public RectTransform[] hengShuTf = new RectTransform[2];
        [Tooltip("旋转对象显示的图片")]
        public Sprite[] hengShuImg = new Sprite[2];
    }

}
