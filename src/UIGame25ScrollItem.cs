/*
 * Animates one reel of item transforms with DOTween. Each pass tweens seven items down one slot in
 * localY. When the seventh finishes, it is reset to the top, the array is rotated so the last
 * element becomes item[0], jiluNum is incremented and the next pass starts. Silder(true) bumps
 * content up and back, then starts MoveAidt. MoveAidt writes rangeImg sprites, and after quanshu*7
 * passes, or at pauseNum when SkipA is set, it places the three resultImg sprites and switches to
 * MoveAidt2. MoveAidt2 runs three more passes and ends with Silder(false). Every chain tween goes
 * into _curTweenerList, so Pause can kill them all and GetJupiaoJilu can pause them all.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIGame25ScrollItem : MonoBehaviour
{

    [SerializeField]
    private Transform[] item;
    [SerializeField]
    private Image[] results;
    [SerializeField]
    private Transform content;
    private static System.Random random;
    private Vector2 start1 = new Vector2(102, 211);
    private Vector2 end1 = new Vector2(102, -647);
    private float speed;
    private float delayTime;
    private readonly int endValue = -790;
    private readonly int startValue = 211;
    /// <summary>
    /// Eight slot heights 143 apart; the first equals startValue and the last equals endValue.
    /// Moving item[i] to localY[i+1] shifts it down one slot.
    /// </summary>
    private int[] localY = {
														 211,
														 68,
														 -75,
														 -218,
														 -361,
														 -504,
														 -647,
														 -790
										 };
    private int[] rangeImg = new int[40];
    private int[] resultImg = new int[3];
    private Tween t1;
    private List<Tween> _curTweenerList = new List<Tween>();

    private int jiluNum;
    /// <summary>
    /// Seconds per one-slot move; a full MoveAidt run of 49 passes lasts about 3.43 s.
    /// </summary>
    private float time = 0.07f;
    private int pauseNum;
    private readonly int quanshu = 7;
    private bool SkipA = false;
    /// <summary>
    /// With b true nothing changes. With false, SkipA is set, the pass number to stop at is stored,
    /// and every tween paused by GetJupiaoJilu resumes.
    /// </summary>
    public void SetnotLight(bool b, int notlightnum)
    {
        if (b)
        {
            return;
        }
        SkipA = !b;
        pauseNum = notlightnum;
        _curTweenerList.ForEach(a =>
        {
            a.Play();
        });
    }

    /// <summary>
    /// Killed tweens don't fire OnComplete, so the recursive pass chain stops here; the counter and
    /// SkipA are reset for the next spin.
    /// </summary>
    public void Pause()
    {
        SkipA = false;
        jiluNum = 0;
        _curTweenerList.ForEach(a =>
        {
            a.Kill();
        });
        _curTweenerList.Clear();
    }

    private void MoveAidt()
    {
        for (int i = 0; i < 7; i++)
        {
            int index = i;
            t1 = item[i].DOLocalMoveY(localY[index + 1], time)
                .SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (index == 6)
                    {
                        item[index].localPosition = start1;
                        Transform lastTr = item[(item.Length - 1)];
                        for (int j = (item.Length - 1); j > 0; j--)
                        {
                            item[j] = item[j - 1];
                        }
                        item[0] = lastTr;
                        jiluNum++;
                        // quanshu*7 = 49 passes ends the free spin.
                        if (jiluNum == quanshu * 7)
                        {
                            jiluNum = 0;
                            // resultImg values index m_BothScrollIcon directly as 0-based indices.
                            item[6].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[resultImg[0]];
                            item[0].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[resultImg[1]];
                            item[1].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[resultImg[2]];
                            MoveAidt2();
                        }
                        else
                        {
                            // jiluNum can reach 48, but rangeImg has only 40 entries, so later
                            // passes keep their old sprite.
                            if (jiluNum < rangeImg.Length)
                            {
                                // After the rotation, this sprite goes to the element now stored
                                // at item[6].
                                item[index].Find("Image").
                                    GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[rangeImg[jiluNum]];
                            }
                            // For an early stop via SetnotLight(false, n), jiluNum is reset to 0
                            // so that MoveAidt2 counts its own passes from zero.
                            if (SkipA && jiluNum == pauseNum)
                            {
                                jiluNum = 0;
                                item[6].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[resultImg[0]];
                                item[0].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[resultImg[1]];
                                item[1].transform.Find("Image").GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[resultImg[2]];
                                MoveAidt2();
                            }
                            else
                            {
                                MoveAidt();
                            }
                        }
                    }
                });
            _curTweenerList.Add(t1);
        }
    }

    /// <summary>
    /// The parameter shadows the tween-duration field time; only delayTime, used before the upward
    /// bump in Silder(true), changes.
    /// </summary>
    public void Begin(float time)
    {
        delayTime = time;
    }

    private void MoveAidt2()
    {
        for (int i = 0; i < 7; i++)
        {
            int index = i;
            t1 = item[i].DOLocalMoveY(localY[index + 1], (time))
                .SetEase(Ease.Linear).OnComplete(() =>
                {
                    if (index == 6)
                    {
                        item[index].localPosition = start1;
                        Transform lastTr = item[(item.Length - 1)];
                        for (int j = (item.Length - 1); j > 0; j--)
                        {
                            item[j] = item[j - 1];
                        }
                        item[0] = lastTr;
                        jiluNum++;
                        // Three passes after the results are placed, the reel stops and bounces.
                        if (jiluNum == 3)
                        {
                            Silder(false);
                        }
                        else
                        {
                            MoveAidt2();
                        }
                    }
                });
            _curTweenerList.Add(t1);
        }
    }

    public void Silder(bool up)
    {
        jiluNum = 0;
        if (up)
        {
            t1 = content.DOLocalMoveY(30, 0.3f).SetEase(Ease.Linear).
                SetDelay(delayTime).OnComplete(() =>
                {
                    // Rises to y 30 over 0.3 s, snaps back to 0 in 0.05 s, then begins the first
                    // pass.
                    content.DOLocalMoveY(0, 0.05f).SetEase(Ease.Linear).
                        OnComplete(() =>
                        {
                            MoveAidt();
                        });
                });
        }
        else
        {
            // Yoyo with 2 loops moves content to y -30 and back, 0.6 s in total.
            t1 = content.DOLocalMoveY(-30, 0.3f).SetLoops(2, LoopType.Yoyo);
        }

        _curTweenerList.Add(t1);
    }

    /// <summary>
    /// rangeImg holds 40 entries, so the input may have at most 40.
    /// </summary>
    public void InitRandomImg(int[] randomImgs)
    {
        for (int a = 0; a < randomImgs.Length; a++)
        {
            rangeImg[a] = randomImgs[a];
        }
    }

    /// <summary>
    /// The input needs at least three entries; only the first three are copied.
    /// </summary>
    public void InitResult(int[] resultImg)
    {
        this.resultImg[0] = resultImg[0];
        this.resultImg[1] = resultImg[1];
        this.resultImg[2] = resultImg[2];
    }

    /// <summary>
    /// 返回已经滚动过的条数 ，为停止方法准备
    /// </summary>
    public int GetJupiaoJilu()
    {
        // Freezes the reel mid-pass; the returned count lets a caller pick pauseNum for
        // SetnotLight.
        _curTweenerList.ForEach(a => { a.Pause(); });

        return jiluNum;
    }

    public bool GetMoveTime()
    {
        // Returns true from pass (7-1)*7 = 42 on, during the last seven passes before 49.
        if (jiluNum >= (quanshu - 1) * 7)
        {
            return true;
        }
        return false;
    }
    // Update is called once per frame
    private void Update()
    {

    }
    void Start()
    {
        // The initial sprites come from rangeImg[i], so InitRandomImg must run before Start for
        // them to show.
        for (int i = 0; i < item.Length; i++)
        {
            item[i].Find("Image").
                                    GetComponent<Image>().sprite = UIGame25Root.root.m_BothScrollIcon[rangeImg[i]];
        }
    }
}
