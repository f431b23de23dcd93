/*
 * Deals up to four card images out of a source image into fanned slots, growing each from half to
 * full size. Play only records a due time for one card. Update checks those times each frame and
 * builds DOTween sequences, tagging them with this instance's ids so later calls can kill them.
 * initUI reserves a block of four ids from a shared static counter and captures the resting
 * positions unless SetStartPos set them first. StopAnimation, ShowCardByTime and SetPlayCardByTime
 * each cancel pending and running tweens, then stop, gather the cards back, or snap them into
 * place.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace PointGame {
	//전체 애니메이션 발송
	public class UIPointSendCardAnimation : MonoBehaviour {
        
		[SerializeField]
		private Image[] mPokerImage;
		[SerializeField]
		private Image mTargetPokerImage;

		private Vector3[] mPosArray = new Vector3[4];
		/// <summary>
		/// Shared by all instances: each initUI takes four ids in a row, so the first instance uses
		/// "seq1" to "seq4" and the second uses "seq5" to "seq8".
		/// </summary>
		public static int seqId = 1;
		private bool isInit;
		private bool isChange;
		private int mSeqId;
		/// <summary>
		/// Slots 0 to 3 hold the move tweens and slots 4 to 7 hold the scale tweens that
		/// ShowCardByTime creates.
		/// </summary>
		private Tweener[] moveTweener = new Tweener[8];
		/// <summary>
		/// One due time per card; -1 means nothing is pending, and only values above zero are ever
		/// launched.
		/// </summary>
		private float[] mWillMoveTime = new float[4];
		private int curCardCount;
        private void Awake()
        {
            this.initUI();
        }

		private void Update()
		{
			// Below three, every one of the first three cards that is due is launched into one
			// sequence. Moves are appended, so two cards due in the same frame slide one after the
			// other, while all their scales start at time 0.
			if (this.curCardCount < 3)
			{
				Sequence sequence = DOTween.Sequence();
				for (int i = 0; i < 3; i++)
				{
					if (this.mWillMoveTime[i] > 0f && this.mWillMoveTime[i] < Time.time)
					{
						sequence.SetId("seq" + (this.mSeqId + i));
						this.mWillMoveTime[i] = -1f;
						this.mPokerImage[i].transform.position = this.mTargetPokerImage.transform.position;
						this.mPokerImage[i].gameObject.SetActive(true);
						this.mPokerImage[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						sequence.Append(this.mPokerImage[i].rectTransform.DOLocalMove(this.mPosArray[i], 0.5f, false).SetEase(Ease.OutQuad));
						sequence.Insert(0f, this.mPokerImage[i].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad));
					}
				}
			}
			else if (this.curCardCount == 3 && this.mWillMoveTime[3] > 0f && this.mWillMoveTime[3] < Time.time)
			{
				this.mWillMoveTime[3] = -1f;
				this.mPokerImage[3].transform.position = this.mTargetPokerImage.transform.position;
				this.mPokerImage[3].gameObject.SetActive(true);
				this.mPokerImage[3].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				Sequence sequence = DOTween.Sequence();
				sequence.SetId("seq" + (this.mSeqId + 3));
				// Only the fourth card's move ends in OnLastCardMoved, which may hide the card
				// again once it lands.
				sequence.Append(this.mPokerImage[3].rectTransform.DOLocalMove(this.mPosArray[3], 0.5f, false).SetEase(Ease.OutQuad).OnComplete(this.OnLastCardMoved));
				sequence.Insert(0f, this.mPokerImage[3].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.4f).SetEase(Ease.OutQuad));
			}
		}

		private void OnLastCardMoved()
		{
			// Asks the UIPointPlayer two parents up whether the fourth card should stay hidden.
			if (this.transform.parent.parent.GetComponent<UIPointPlayer>().ShouldHideLastCard())
			{
				this.mPokerImage[3].gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// cardIndex picks the card and also becomes curCardCount, which picks the branch in
		/// Update. Example: delay 2 puts the due time 0.5 s from now, and the card stays hidden
		/// until then.
		/// </summary>
		public void Play(int cardIndex, float delay)
		{
			this.curCardCount = cardIndex;
			this.initUI();
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			// Only the move tween with the same index is killed here, not its scale tween.
			if (this.moveTweener[cardIndex] != null && this.moveTweener[cardIndex].IsActive())
			{
				this.moveTweener[cardIndex].Kill(false);
				this.moveTweener[cardIndex] = null;
			}
			this.mWillMoveTime[cardIndex] = Time.time + delay / 4f;
			this.mPokerImage[cardIndex].gameObject.SetActive(false);
		}
		/// <summary>
		/// Example: start (0,0) gives slots (0,0), (30,7), (60,4) and (90,-4). isChange keeps
		/// initUI from overwriting these, but only if this runs before initUI's first call.
		/// </summary>
		public void SetStartPos(Vector3 startPos)
		{
			this.mPosArray[0] = new Vector3(startPos.x, startPos.y, 0f);
			this.mPosArray[1] = new Vector3(startPos.x + 30f, startPos.y + 7f, 0f);
			this.mPosArray[2] = new Vector3(startPos.x + 60f, startPos.y + 4f, 0f);
			this.mPosArray[3] = new Vector3(startPos.x + 90f, startPos.y - 4f, 0f);
			this.isChange = true;
		}

		public void StopAnimation()
		{
			this.initUI();
			this.mWillMoveTime[0] = -1f;
			this.mWillMoveTime[1] = -1f;
			this.mWillMoveTime[2] = -1f;
			this.mWillMoveTime[3] = -1f;
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			for (int i = 0; i < this.moveTweener.Length; i++)
			{
				if (this.moveTweener[i] != null && this.moveTweener[i].IsActive())
				{
					this.moveTweener[i].Kill(false);
					this.moveTweener[i] = null;
				}
			}
		}

		public void ShowCardByTime()
		{
			this.initUI();
			this.mWillMoveTime[0] = -1f;
			this.mWillMoveTime[1] = -1f;
			this.mWillMoveTime[2] = -1f;
			this.mWillMoveTime[3] = -1f;
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			for (int i = 0; i < this.moveTweener.Length; i++)
			{
				if (this.moveTweener[i] != null && this.moveTweener[i].IsActive())
				{
					this.moveTweener[i].Kill(false);
					this.moveTweener[i] = null;
				}
			}
			// Each card flies back to the source over 1 s and then hides; j is a copy of i, so
			// each closure hides its own card.
			for (int i = 0; i < 4; i++)
			{
				int j = i;
				this.moveTweener[j] = this.mPokerImage[j].rectTransform.DOMove(this.mTargetPokerImage.transform.position, 1f, false).SetEase(Ease.OutQuad).OnComplete(delegate
				{
					this.mPokerImage[j].gameObject.SetActive(false);
				});
				this.moveTweener[j + 4] = this.mPokerImage[j].rectTransform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 0.4f).SetEase(Ease.OutQuad);
			}
		}
		public void SetPlayCardByTime(int cnt = 3, bool show = true)
		{
			this.initUI();
			this.mWillMoveTime[0] = -1f;
			this.mWillMoveTime[1] = -1f;
			this.mWillMoveTime[2] = -1f;
			this.mWillMoveTime[3] = -1f;
			DOTween.Kill("seq" + this.mSeqId, false);
			DOTween.Kill("seq" + (this.mSeqId + 1), false);
			DOTween.Kill("seq" + (this.mSeqId + 2), false);
			DOTween.Kill("seq" + (this.mSeqId + 3), false);
			for (int i = 0; i < this.moveTweener.Length; i++)
			{
				if (this.moveTweener[i] != null && this.moveTweener[i].IsActive())
				{
					this.moveTweener[i].Kill(false);
					this.moveTweener[i] = null;
				}
			}

			// Under a parent named "PokerGame", the cards are cleared but never shown.
			if (transform.parent.gameObject.name == "PokerGame")
			{
				return;
			}
			for (int i = 0; i < cnt && show; i++)
			{
				this.mPokerImage[i].gameObject.SetActive(true);
				this.mPokerImage[i].transform.localScale = new Vector3(1f, 1f, 1f);
				// A slot at the origin is treated as unset, so that card keeps its current
				// position.
				if (this.mPosArray[i] != Vector3.zero)
				{
					this.mPokerImage[i].rectTransform.localPosition = this.mPosArray[i];
				}
			}
		}
		/// <summary>
		/// Runs its body once per instance; Awake normally makes that first call.
		/// </summary>
		private void initUI()
        {
			if (this.isInit)
			{
				return;
			}
			this.mSeqId = UIPointSendCardAnimation.seqId;
			UIPointSendCardAnimation.seqId += 4;
			this.isInit = true;
			if (!this.isChange)
			{
				this.mPosArray[0] = this.mPokerImage[0].transform.localPosition;
				this.mPosArray[1] = this.mPokerImage[1].transform.localPosition;
				this.mPosArray[2] = this.mPokerImage[2].transform.localPosition;
				this.mPosArray[3] = this.mPokerImage[3].transform.localPosition;
			}
		}
        private void Start()
        {

		}
	}
}
