/*
 * Moves a configured set of UI RectTransforms between two layouts, one for ST_Main_View and one
 * for every other scene state, and swaps each one's sprite to match. The scene state lives in
 * CurSceneStaus. Every entry point writes it and then reads it back to choose slot 0
 * (ST_Main_View) or slot 1. SetSceneStatus, HassSceneStatus and the test button animate position,
 * scale and rotation with DOTween tweens kept in TweenerLst. NonTweenPosition and
 * SetSceneStatusUncTween apply the same values at once. In both paths sizeDelta and sprites switch
 * immediately.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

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

public class UIGameWhirlManager : MonoBehaviour 
{
    [Tooltip("将要旋转的对象和它对应的位置存在这里面")]
    [SerializeField]
    List<TFData> mTargetWhirl = new List<TFData>{ new TFData() };
    [SerializeField]
    private Button mTextButton;
    /// <summary>
    /// Holds the tweens started by the latest ChangeObjPosition call so that the next call can
    /// finish and discard them.
    /// </summary>
    List<Tweener> TweenerLst = new List<Tweener>();
    [SerializeField]
    private float WhirlTime = 0.5f;
    ESceneState CurSceneStaus;

    /// <summary>
    /// Animates every target toward the reference transform for the current state. Each target with
    /// a reference gets three tweens, for move, scale and rotate, so three entries per object are
    /// added to TweenerLst.
    /// </summary>
    private void ChangeObjPosition(float jud = -1)
    {
        jud = jud == -1 ? WhirlTime : jud;
        // Finishes the previous tweens before new ones start, so a fast second toggle begins from
        // the old end pose rather than from part-way through.
        ClearTweener();
        // Any state other than ST_Main_View selects slot 1. For example, ST_Sm_Game gives index 1.
        int index = CurSceneStaus == ESceneState.ST_Main_View ? 0 : 1;
        for (int i = 0; i < mTargetWhirl.Count; i++)
        {
            if (mTargetWhirl[i].TargetTf)
            {
                // These per-iteration copies are captured by the OnComplete lambdas. The for-loop
                // variable i is shared across iterations, so capturing it would make every
                // callback see the final count.
                int index1 = index;
                int index2 = i;
                if (mTargetWhirl[i].hengShuTf[index])
                {
                    if (mTargetWhirl[i].TargetTf.gameObject.name == "ButtonStUp")
                    {
                        Debug.Log("ButtonSmGameMoveTo:ButtonStUp:" + CurSceneStaus + ":" + mTargetWhirl[index2].TargetTf.position + ":" + mTargetWhirl[index2].hengShuTf[index1].position);
                    }
                    if (mTargetWhirl[i].TargetTf.gameObject.name == "ButtonSmGame")
                    {
                        Debug.Log("ButtonSmGameMoveTo:" + CurSceneStaus + ":" + mTargetWhirl[index2].TargetTf.position + ":" + mTargetWhirl[index2].hengShuTf[index1].position);
                    }
                    // The true argument turns on snapping, which rounds the tweened position to
                    // whole values. OnComplete then sets the exact world position.
                    TweenerLst.Add(mTargetWhirl[i].TargetTf.DOMove(mTargetWhirl[i].hengShuTf[index].position, WhirlTime, true).OnComplete(() => {
                        mTargetWhirl[index2].TargetTf.position = mTargetWhirl[index2].hengShuTf[index1].position;

                        if (mTargetWhirl[index2].TargetTf.gameObject.name == "ButtonStUp")
                        {
                            Debug.Log("ButtonSmGameMoveTo:Final:ButtonStUp:" + CurSceneStaus + ":" + mTargetWhirl[index2].TargetTf.position + ":" + mTargetWhirl[index2].hengShuTf[index1].position);
                        }
                        if (mTargetWhirl[index2].TargetTf.gameObject.name == "ButtonSmGame")
                        {
                            Debug.Log("ButtonSmGameMoveTo:Final:" + CurSceneStaus + ":" + mTargetWhirl[index2].TargetTf.position + ":" + mTargetWhirl[index2].hengShuTf[index1].position);
                        }
                    }));
                    TweenerLst.Add(mTargetWhirl[i].TargetTf.DOScale(mTargetWhirl[i].hengShuTf[index].localScale, WhirlTime).OnComplete(() => { mTargetWhirl[index2].TargetTf.localScale = mTargetWhirl[index2].hengShuTf[index1].localScale; }));
                    TweenerLst.Add(mTargetWhirl[i].TargetTf.DORotate(mTargetWhirl[i].hengShuTf[index].eulerAngles, WhirlTime, RotateMode.Fast).OnComplete(() => { mTargetWhirl[index2].TargetTf.eulerAngles = mTargetWhirl[index2].hengShuTf[index1].eulerAngles; }));
                    // sizeDelta is not tweened, so the size jumps at the start of the transition
                    // while the other properties animate.
                    mTargetWhirl[i].TargetTf.sizeDelta = mTargetWhirl[i].hengShuTf[index].sizeDelta;
                }
                else
                {
                    // When this layout has no reference transform, the object is parked at local x
                    // 10000 instead of being deactivated.
                    mTargetWhirl[i].TargetTf.localPosition = new Vector3(10000, 1, 1);
                }
                if (mTargetWhirl[i].hengShuImg[index] != null)
                {
                    // GetComponentInChildren also searches the target itself and takes the first
                    // Image it finds. A null sprite slot keeps the current sprite.
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                }
            }
        }
    }
    /// <summary>
    /// Does nothing and returns false when the state is unchanged. Otherwise it stores the new
    /// state, starts the animated transition and returns true.
    /// </summary>
    public bool SetSceneStatus (ESceneState judge)
    {
        if (judge != CurSceneStaus)
        {
            CurSceneStaus = judge;
            ChangeObjPosition();
            return true;
        }
        return false;
    }

    void Start () 
    {
        if (mTextButton)
        {
            mTextButton.onClick.AddListener(TextButtonOnClick);
        }
    }
    /// <summary>
    /// Jumps straight to the layout for the given state without checking whether the state changed,
    /// which makes it usable for initial placement.
    /// </summary>
    public void NonTweenPosition(ESceneState judge)
    {
        CurSceneStaus = judge;
        int index = CurSceneStaus == ESceneState.ST_Main_View ? 0 : 1;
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
                    mTargetWhirl[i].TargetTf.localPosition = new Vector3(10000, 1, 1);
                }
                if (mTargetWhirl[i].hengShuImg[index] != null)
                {
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                }
            }
        }
    }

    /// <summary>
    /// Behaves the same as SetSceneStatus: it animates only on a real state change and reports
    /// whether it did.
    /// </summary>
    public bool HassSceneStatus(ESceneState judge)
    {
        if (judge != CurSceneStaus)
        {
            CurSceneStaus = judge;
            ChangeObjPosition();
            return true;
        }
        return false;
    }

    void TextButtonOnClick()
    {
        // Toggles between the two states. Any state that is not ST_Main_View becomes ST_Main_View.
        CurSceneStaus = CurSceneStaus == ESceneState.ST_Main_View ? ESceneState.ST_Sm_Game : ESceneState.ST_Main_View;
        ChangeObjPosition();
    }

    void OnDestroy()
    {
        if (mTextButton)
        {
            mTextButton.onClick.RemoveListener(TextButtonOnClick);
        }
        mTextButton = null;
        mTargetWhirl = null;
        // ClearTweener checks TweenerLst for null, so it stays callable after this point.
        TweenerLst = null;
    }
    public ESceneState GetSceneStatus()
    {
        return CurSceneStaus;
    }

    public ESceneState GetCurSceneStatus()
    {
        return CurSceneStaus;
    }

    void ClearTweener()
    {
        if (TweenerLst != null)
        {
            for (int i = 0; i < TweenerLst.Count; i++)
            {
                if (TweenerLst[i] != null)
                {
                    // Kill(true) completes the tween before killing it, so its OnComplete still
                    // snaps the target to its final values.
                    TweenerLst[i].Kill(true);
                }
            }
            TweenerLst.Clear();
        }
    }

    /// <summary>
    /// Applies the target layout immediately, the same way NonTweenPosition does.
    /// </summary>
    public void SetSceneStatusUncTween(ESceneState judge)
    {
        CurSceneStaus = judge;
        int index = CurSceneStaus == ESceneState.ST_Main_View ? 0 : 1;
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
                    mTargetWhirl[i].TargetTf.localPosition = new Vector3(10000, 1, 1);
                }
                if (mTargetWhirl[i].hengShuImg[index] != null)
                {
                    mTargetWhirl[i].TargetTf.GetComponentInChildren<Image>().sprite = mTargetWhirl[i].hengShuImg[index];
                }
            }
        }
    }
}
