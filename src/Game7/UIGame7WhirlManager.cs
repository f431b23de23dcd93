/*
 * Moves a set of UI RectTransforms between two layouts, one per screen orientation, and swaps
 * their sprites to match. Each layout is copied from reference RectTransforms. InitWhirl places
 * every target at once and records the current orientation. ChangeWhirl and the test button then
 * animate to the other layout through DoWhirl using DOTween. Running tweens are kept in TweenerLst
 * and finished before each new transition, so two transitions never overlap.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using enSceneStatus = ScreenType;
namespace Game7
{
    /// <summary>
    /// One animated target with a reference transform and a sprite for each orientation: slot 0 is
    /// used for HorizontalScreen and slot 1 for any other status.
    /// </summary>
    [System.Serializable]
    public class TFData
    {
        [Tooltip("将被控制选择的对象")]
        public RectTransform TargetTf;
        [Tooltip("数组存值顺序为：【0】横屏 【1】竖屏")]
        public RectTransform[] hengShuTf = new RectTransform[2];
        [Tooltip("旋转对象显示的图片")]
        public Sprite[] hengShuImg = new Sprite[2];
    }
    public class UIGame7WhirlManager : MonoBehaviour
    {

        [Tooltip("将要旋转的对象和它对应的位置存在这里面")]
        [SerializeField]
        List<TFData> mTargetWhirl = new List<TFData> { new TFData { } };
        [SerializeField] private Button mTextButton;//测试动画的按钮

        [SerializeField]
        Sprite[] mTableImg;

        enSceneStatus CurSceneStaus;
        /// <summary>
        /// Tweens of the latest transition; StopAllTween finishes and clears them.
        /// </summary>
        List<Tweener> TweenerLst = new List<Tweener>();

        /// <summary>
        /// Duration in seconds of every move, scale and rotate tween.
        /// </summary>
        float WhirlTime = .5f;
        /// <summary>
        /// Call this before ChangeWhirl, since ChangeWhirl compares against the status stored here.
        /// It needs at least 12 entries in mTargetWhirl and an mTableImg entry at (int)type+1; for
        /// example, type 3 puts sprites 3 and 4 into entries 2 and 11.
        /// </summary>
        public void InitWhirl(enTableType type,enSceneStatus sen)
        {
            mTargetWhirl[2].hengShuImg[0] = mTableImg[(int)type];
            mTargetWhirl[11].hengShuImg[1] = mTableImg[(int)type+1];
            this.CurSceneStaus = sen;
            var index = CurSceneStaus == enSceneStatus.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf)
                {
                    var curWhirlIndex = i;
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        // World position, scale, rotation and size are all copied, so the target
                        // matches its reference exactly, with no animation.
                        mTargetWhirl[curWhirlIndex].TargetTf.position = mTargetWhirl[curWhirlIndex].hengShuTf[index].position;
                        mTargetWhirl[curWhirlIndex].TargetTf.localScale = mTargetWhirl[curWhirlIndex].hengShuTf[index].localScale;
                        mTargetWhirl[curWhirlIndex].TargetTf.eulerAngles = mTargetWhirl[curWhirlIndex].hengShuTf[index].eulerAngles;
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        // With no reference for this orientation, the Y and Z scale become 0,
                        // which collapses the target so it is not shown.
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        // The target or one of its children must carry an Image, otherwise this
                        // line throws.
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }
                }
            }
        }
        /// <summary>
        /// Returns true only when the status differs and an animation started; passing the current
        /// status does nothing.
        /// </summary>
        public bool ChangeWhirl(enSceneStatus a)
        {
            if (a != CurSceneStaus)
            {
                this.CurSceneStaus = a;
                DoWhirl();
                return true;
            }
            return false;
        }
        private void StopAllTween()
        {
            if (TweenerLst != null)
            {
                for (int i = 0; i < TweenerLst.Count; i++)
                {
                    if (TweenerLst[i] != null)
                    {
                        // Kill(true) completes the tween first, so its target lands on that
                        // tween's end value instead of stopping midway.
                        TweenerLst[i].Kill(true);
                    }
                }
                TweenerLst.Clear();
            }
        }
        /// <summary>
        /// Removes the click handler and drops references; because TweenerLst becomes null,
        /// StopAllTween checks for null.
        /// </summary>
        private void OnDestroy()
        {
            if (mTextButton)
            {
                mTextButton.onClick.RemoveListener(TestClick);
            }
            mTextButton = null;
            mTableImg = null;
            mTargetWhirl = null;
            TweenerLst = null;
        }
        public enSceneStatus GetCurScenceStatus()
        {
            return CurSceneStaus;
        }
        private void DoWhirl(float a = -1)
        {
            a = a == -1 ? WhirlTime : a;
            StopAllTween();
            var index = CurSceneStaus == enSceneStatus.HorizontalScreen ? 0 : 1;
            for (int i = 0; i < mTargetWhirl.Count; i++)
            {
                if (mTargetWhirl[i].TargetTf) {
                    var indexForTween = i;
                    if (mTargetWhirl[i].hengShuTf[index])
                    {
                        // The snapping flag rounds positions to whole values; OnComplete then sets
                        // the exact reference position, read when the tween ends.
                        TweenerLst.Add(mTargetWhirl[indexForTween].TargetTf.DOMove(mTargetWhirl[i].hengShuTf[index].position, WhirlTime, true).OnComplete(() => { mTargetWhirl[indexForTween].TargetTf.position = mTargetWhirl[indexForTween].hengShuTf[index].position; })) ;


                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DOScale(mTargetWhirl[i].hengShuTf[index].localScale, WhirlTime).OnComplete(() => { 
                            mTargetWhirl[indexForTween].TargetTf.localScale = mTargetWhirl[indexForTween].hengShuTf[index].localScale; }));

                        TweenerLst.Add(mTargetWhirl[i].TargetTf.DORotate(mTargetWhirl[i].hengShuTf[index].eulerAngles, WhirlTime).OnComplete(() => { mTargetWhirl[indexForTween].TargetTf.eulerAngles = mTargetWhirl[indexForTween].hengShuTf[index].eulerAngles; }));
                        // Size is not animated; it jumps to the new layout at once while position,
                        // scale and rotation tween.
                        mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                    }
                    else
                    {
                        mTargetWhirl[i].TargetTf.localScale = new Vector3(1, 0);
                    }
                    if (mTargetWhirl[i].hengShuImg[index] != null)
                    {
                        mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                    }
                }
            }
        }
        private void TestClick()
        {
            // Toggles between the two orientations without the change check in ChangeWhirl, so
            // every click animates.
            CurSceneStaus = CurSceneStaus == enSceneStatus.HorizontalScreen ? enSceneStatus.VerticalScreen : enSceneStatus.HorizontalScreen;
            DoWhirl();
        }

        /// <summary>
        /// Wires the test button, if one is assigned, to flip the layout on each click.
        /// </summary>
        private void Start()
        {
            if (mTextButton)
            {
                mTextButton.onClick.AddListener(TestClick);
            }
        }
    }
}
