/*
 * Animates two cards between a shared source image and their layout slots. Play only stores a due
 * time. Update polls those times and, once one passes, snaps that card to the source at half scale
 * and tweens it back to its saved local position. initFalshCardAniamtion runs the reverse, sliding
 * both cards onto the source and hiding them. Each instance takes two consecutive ids from the
 * static counter on first use, so its sequences can be killed by string id. Every public entry
 * calls initUI first, so the ids and saved positions exist before anything reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/*
 * description：发牌动画（闪电五张的组合）
 */
public class UIGame4SendCardAnimation : MonoBehaviour {
    /// <summary>
    /// 棋牌动画专用
    /// </summary>
    public static int seqId = 1;

    /// <summary>
    /// Only indices 0 and 1 are used, matching mPosArray, moveTweener and mWillMoveTime.
    /// </summary>
    [SerializeField]
    private Image[] mPokerImage;

    /// <summary>
    /// Its world position is the start point of each deal and the end point of the reverse move.
    /// </summary>
    [SerializeField]
    private Image mTargetPokerImage;

    private bool isInit;

    /// <summary>
    /// Card 0 uses this id and card 1 uses this id + 1, each prefixed with "seq".
    /// </summary>
    private int mSeqId;

    /// <summary>
    /// Captured once from the images' starting local positions; every deal tweens back to these.
    /// </summary>
    private Vector3[] mPosArray = new Vector3[2];

    private Tweener[] moveTweener = new Tweener[2];

    /// <summary>
    /// Time.time at which a card's deal begins; -1 means nothing is pending.
    /// </summary>
    private float[] mWillMoveTime = new float[2];

    // Use this for initialization
    void Awake() {
        initUI();

    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="_index"></param>
    /// <param name="_time"></param>
    public void Play(int _index, float _time) {
        initUI();
        // Stops this card's deal sequence before rescheduling. Ids come in pairs from
        // the shared counter, so other instances are not affected.
        DOTween.Kill("seq" + (mSeqId + _index));
        if (moveTweener[_index] != null && moveTweener[_index].IsActive()) {
            moveTweener[_index].Kill(false);
            moveTweener[_index] = null;
        }
        // The deal starts a quarter of _time later; Play(1, 2f) at Time.time 10 starts card 1 at
        // 10.5.
        mWillMoveTime[_index] = Time.time + _time / 4f;
        // The card stays hidden until Update shows it at the source.
        mPokerImage[_index].gameObject.SetActive(false);
    }

    /// <summary>
    /// 发牌动画（但是后设置成闪电牌）
    /// </summary>
    public void initFalshCardAniamtion() {
        initUI();
        // Clearing the due times keeps Update from starting a deal that would fight the reverse
        // move.
        mWillMoveTime[0] = -1;
        mWillMoveTime[1] = -1;
        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));
        for (int i = 0; i < moveTweener.Length; i++) {
            if (moveTweener[i] != null && moveTweener[i].IsActive()) {
                moveTweener[i].Kill(false);
                moveTweener[i] = null;
            }
        }
        // The tweens are stored so later calls can kill them; each card hides when its one-second
        // move completes.
        moveTweener[0] = mPokerImage[0].rectTransform.DOMove(mTargetPokerImage.transform.position, 1f).SetEase(Ease.OutQuad).OnComplete(HideFirstCard);
        moveTweener[1] = mPokerImage[1].rectTransform.DOMove(mTargetPokerImage.transform.position, 1f).SetEase(Ease.OutQuad).OnComplete(HideSecondCard);
    }

    /// <summary>
    /// 停止所有动画
    /// </summary>
    public void stopAnimation() {
        initUI();
        // The same teardown as initFalshCardAniamtion without new tweens. Kill(false) skips
        // OnComplete, so a card stopped mid-move stays visible where it stopped.
        mWillMoveTime[0] = -1;
        mWillMoveTime[1] = -1;
        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));
        for (int i = 0; i < moveTweener.Length; i++) {
            if (moveTweener[i] != null && moveTweener[i].IsActive()) {
                moveTweener[i].Kill(false);
                moveTweener[i] = null;
            }
        }
    }

    /// <summary>
    /// 当时更新之类的
    /// </summary>
    void Update() {
        // The > 0 test ignores -1. Resetting to -1 before animating makes each scheduled deal fire
        // once.
        if (mWillMoveTime[0] > 0 && mWillMoveTime[0] < Time.time) {
            mWillMoveTime[0] = -1;
            mPokerImage[0].transform.position = mTargetPokerImage.transform.position;
            mPokerImage[0].gameObject.SetActive(true);
            mPokerImage[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            Sequence seq = DOTween.Sequence();
            seq.SetId<Sequence>("seq" + mSeqId);
            seq.Append(mPokerImage[0].rectTransform.DOLocalMove(mPosArray[0], 0.5f).SetEase(Ease.OutQuad));
            // Inserting at time 0 runs the 0.4 s scale alongside the 0.5 s move, so the card
            // reaches full size just before it arrives.
            seq.Insert(0, mPokerImage[0].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad));
        }

        if (mWillMoveTime[1] > 0 && mWillMoveTime[1] < Time.time) {
            mWillMoveTime[1] = -1;
            mPokerImage[1].transform.position = mTargetPokerImage.transform.position;
            mPokerImage[1].gameObject.SetActive(true);
            mPokerImage[1].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            Sequence seq = DOTween.Sequence();
            seq.SetId<Sequence>("seq" + (mSeqId + 1));
            Debug.LogError("seq:" + seq.id);
            seq.Append(mPokerImage[1].rectTransform.DOLocalMove(mPosArray[1], 0.5f).SetEase(Ease.OutQuad));
            seq.Insert(0, mPokerImage[1].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad));
        }
    }

    /// <summary>
    /// 闪电牌移动完成
    /// </summary>
    void HideSecondCard() {
        mPokerImage[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// 闪电牌移动完成
    /// </summary>
    void HideFirstCard() {
        mPokerImage[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// 几牌动画 重新初始化数据
    /// </summary>
    public void HepaiClear() {
        initUI();
        mWillMoveTime[0] = -1;
        mWillMoveTime[1] = -1;
        DOTween.Kill("seq" + mSeqId);
        DOTween.Kill("seq" + (mSeqId + 1));
        for (int i = 0; i < moveTweener.Length; i++) {
            if (moveTweener[i] != null && moveTweener[i].IsActive()) {
                moveTweener[i].Kill(false);
                moveTweener[i] = null;
            }
        }
        // Both cards end visible, at full scale, in their layout slots.
        mPokerImage[0].gameObject.SetActive(true);
        mPokerImage[0].transform.localScale = new Vector3(1f, 1f, 1f);
        // A saved position equal to Vector3.zero is skipped, and the image stays where it is.
        if (mPosArray[0] != Vector3.zero) {
            mPokerImage[0].rectTransform.localPosition = mPosArray[0];
        }
        mPokerImage[1].gameObject.SetActive(true);
        mPokerImage[1].transform.localScale = new Vector3(1f, 1f, 1f);
        if (mPosArray[1] != Vector3.zero) {
            mPokerImage[1].rectTransform.localPosition = mPosArray[1];
        }
    }

    private void initUI()
    {
        // This runs once per instance. Stepping the counter by 2 reserves one id per card: the
        // first instance gets 1 and 2, the next 3 and 4. Positions are captured here, so this must
        // run before any tween moves the images, which Awake ensures.
        if (!isInit)
        {
            mSeqId = seqId;
            seqId += 2;
            isInit = true;
            mPosArray[0] = mPokerImage[0].transform.localPosition;
            mPosArray[1] = mPokerImage[1].transform.localPosition;
        }
    }
}
