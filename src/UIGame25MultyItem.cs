/*
 * Animates one reel column through chained DOTween callbacks; each cycle steps every item down one
 * 143-unit slot in 0.05 s. reelAsyncStart(true) lifts the content, then swap runs cycles showing
 * rangeImg sprites until 84 cycles pass or an armed early stop is reached. The three result
 * sprites are then placed and swapResult runs three more cycles. After that, reelAsyncStart(false)
 * bounces the content and calls the root's reelStop with this object's name. jiluNum counts cycles
 * per stage, and every tween is kept so it can be killed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIGame25MultyItem : MonoBehaviour
{
    [SerializeField]
    Transform[] item;
    Vector2 start1 = new Vector2(102, 211 );
    Vector2 end1 = new Vector2(102, -647 );
    private readonly int endValue = -790;
    private readonly int startValue = 211;
    [SerializeField]
    UnityEngine.UI.Image[] results;
    /// <summary>
    /// Slot heights from 211 down to -790; a tween moves item[k] to slot k+1.
    /// </summary>
    private int[] localY = new int[8] { 211, 68, -75, -218, -361, -504, -647, -790 };
    private int[] rangeImg = new int[40];
    private int[] resultImg = new int[3];//结果

    [SerializeField]
    Transform content;
    static System.Random random;
    float speed;
    float delayTime;
    DG.Tweening.Tween t1;

    float time = 0.05f;
    /// <summary>
    /// 12 × 7 = 84 cycles make a full-length spin before results appear.
    /// </summary>
    readonly int quanshu = 12;//随机图标圈数
    private int jiluNum;
    private bool SkipA = false;
    private int pauseNum;
    /// <summary>
    /// Gains seven tweens per cycle and is emptied only by reelAsyncStart(bool) or resetReel.
    /// </summary>
    System.Collections.Generic.List<DG.Tweening.Tween> _curTweenerList = new System.Collections.Generic.List<DG.Tweening.Tween>();

    void swap()
    {

        for (int i = 0; i < 7; i++)
        {
            int index = i;  /* 用中间变量保存当前i值, note: index var has to be inside loop for closure to work */
            t1 = item[index].DOLocalMoveY(localY[index + 1], time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (index == 6)
                {
                    // Item 6 is snapped to the top, then the array rotates right by one so the
                    // last element becomes item[0].
                    item[index].localPosition = start1;

                    Transform lastItem = item[item.Length - 1];

                    for (int j = item.Length - 1; j > 0; j--)
                    {
                        item[j] = item[j - 1];
                    }
                    item[0] = lastItem;

                    jiluNum++;//记录swap的个数
                    if (jiluNum == quanshu * 7)
                    {
                        jiluNum = 0;
                        // Results go onto item[6], item[0] and item[1], and jiluNum restarts to
                        // count swapResult's cycles.
                        item[6].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[resultImg[0]];
                        item[6].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[resultImg[0]];

                        item[0].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[resultImg[1]];
                        item[0].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[resultImg[1]];

                        item[1].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[resultImg[2]];
                        item[1].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[resultImg[2]];
                        swapResult();
                        return;
                    }

                    if (jiluNum < rangeImg.Length)
                    {

                        // After the rotation, item[index] is the element formerly at index 5.
                        // After 40 cycles, sprites are left unchanged.
                        item[index].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[rangeImg[jiluNum]];

                        item[index].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[rangeImg[jiluNum]];
                    }
                    //停止滚动，出正确图片.

                    if (SkipA && jiluNum == pauseNum)
                    {
                        jiluNum = 0;//停止第一次计数
                        item[6].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[resultImg[0]];
                        item[6].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[resultImg[0]];

                        item[0].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[resultImg[1]];
                        item[0].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[resultImg[1]];

                        item[1].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[resultImg[2]];
                        item[1].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[resultImg[2]];
                        swapResult();
                        return;
                    }


                    // Each cycle starts the next from this callback.
                    swap();
                }
            });
            _curTweenerList.Add(t1);
        }

    }

    void swapResult()
    {
        for (int i = 0; i < 7; i++)
        {
            int index = i;  /* 用中间变量保存当前i值, note: index var has to be inside loop for closure to work */
            t1 = item[index].DOLocalMoveY(localY[index + 1], time * 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (index == 6)
                {

                    item[index].localPosition = start1;

                    Transform lastItem = item[item.Length - 1];

                    for (int j = item.Length - 1; j > 0; j--)
                    {
                        item[j] = item[j - 1];
                    }
                    item[0] = lastItem;

                    jiluNum++;//记录swapResult的个数
                    // Three cycles after the results were placed, the spin ends through the bounce
                    // branch.
                    if (jiluNum == 3)
                    {
                        reelAsyncStart(false);
                        return;
                    }
                    swapResult();

                }
            });
            _curTweenerList.Add(t1);
        }
    }

    public void reelAsyncStart(bool flag)
    {
        
        jiluNum = 0;
        // Killing every tracked tween keeps stale callbacks from starting another cycle.
        _curTweenerList.ForEach(c => c.Kill());
        _curTweenerList.Clear();
        if (flag)
        {
            // After delayTime, content rises to 30 over 0.3 s and drops to 0 in 0.05 s, then
            // cycling begins.
            t1 = content.DOLocalMoveY(30, 0.3f).SetEase(Ease.Linear).SetDelay(delayTime).OnComplete(() =>
            {
                content.DOLocalMoveY(0, 0.05f).SetEase(Ease.Linear).OnComplete(() =>
                {

                    swap();

                });
            });

        }
        else
        {
            // Two yoyo loops move content to -30 and back, 0.6 s in all, before reporting the
            // stop.
            t1 = content.DOLocalMoveY(-30, 0.3f).SetLoops(2, LoopType.Yoyo).OnComplete(() =>
            {

                UIGame25Root.Instance().reelStop(this.name);

            });

        }
        _curTweenerList.Add(t1);
    }

    public void resetReel()
    {
        // SkipA is cleared only here, so an early stop stays armed until resetReel runs.
        SkipA = false;
        jiluNum = 0;
        _curTweenerList.ForEach(c => c.Kill());
        _curTweenerList.Clear();
    }

    private void Update()
    {
    }

    void Start()
    {
        // Uses whatever rangeImg holds now, all zeros unless setRangeImg ran first.
        for (int i = 0; i < item.Length; i++)
        {

            item[i].Find("ImageBk").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Gem[rangeImg[i]];
            item[i].Find("ImageBk/Image").GetComponent<UnityEngine.UI.Image>().sprite = UIGame25Root.Instance().m_Multiple[rangeImg[i]];
        }
    }

    public void setRangeImg(int[] _rangeImg)
    {
        // Input must have at most 40 entries; a shorter input leaves later entries as they were.
        for (int i = 0; i < _rangeImg.Length; i++)
        {
            rangeImg[i] = _rangeImg[i];
        }

    }

    public void setResultImg(int[] _resultImg)
    {
        // Needs at least three entries, for item[6], item[0] and item[1] in that order.
        resultImg[0] = _resultImg[0]; resultImg[1] = _resultImg[1]; resultImg[2] = _resultImg[2];
    }


    public void reelAsyncStart(bool flag, int _delay)
    {
        // True is ignored. False arms the early stop at cycle _delay + 14 (e.g. _delay 2 stops
        // after cycle 16) and calls Play on every tracked tween.
        if (flag)
        {
            return;
        }
        else
        {
            SkipA = !flag;
            pauseNum = _delay + 14;//第一圈，正确的结果值停下来的值。
            _curTweenerList.ForEach(c => c.Play());
        }

    }

    public void setDelayTime(float _delayTime)
    {
        delayTime = _delayTime;
    }
}
