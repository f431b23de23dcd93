/*
 * A Unity UI page that lets the player peek at two cards by dragging upward, scrubbing a
 * "checkCard" animation by drag distance while the animator's own speed stays zero. ShowCards sets
 * the card textures and a close deadline, resets state and shows the page. The touch handlers
 * record the drag start, and OnDrag maps the upward distance to 0–1 progress while enlarging and
 * shifting the root. Update hides the page at the deadline and, after a release, eases progress
 * back to 0 or forward to close. mStopSeeTime and isWillClosePage are shared between the touch
 * handlers and Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game5
{
	public class UIGame5CheckCardPage : MonoBehaviour
	{
		public const float CLOSE_PAGE_SHOW_NORMALIZEDTIME = 0.5f;
		[SerializeField]
		private Animator ani;
		[SerializeField]
		private GameObject mRoot;
		[SerializeField]
		private Vector2 mTouchPoint;
		[SerializeField]
		private Material mCard1;
		[SerializeField]
		private Material mCard2;
		private float mMoveNormalizedTime;
		private bool isWillClosePage;
		private float mTouchTime;
		private Vector3 mStartLocalPosition;
		private Vector3 mStartLocalScale;
		private float mRootHeight;
		private float mCloseTime;

		private void Start()
		{
			this.mStartLocalPosition = this.mRoot.transform.localPosition;
			this.mStartLocalScale = this.mRoot.transform.localScale;
			this.mMoveNormalizedTime = 0f;
			// With speed 0 the clip only moves when Play is given an explicit normalized time.
			this.ani.speed = 0f;
			this.ani.Play("checkCard", 0, this.mMoveNormalizedTime);
			Debug.LogError("width:" + Screen.width + ":" + Screen.height);
			// For example, 1920x1080 gives 1080/1920*1136+1 = 640.
			this.mRootHeight = (float)Screen.height / (float)Screen.width * 1136f + 1f;
			this.mRoot.GetComponent<ButtonPointerDown>().onDrag = new ButtonPointerDown.PointEvent(this.OnDrag);
			this.mRoot.GetComponent<ButtonPointerDown>().onPointDown = new ButtonPointerDown.PointEvent(this.OnTouchDown);
			this.mRoot.GetComponent<ButtonPointerDown>().onPointUp = new ButtonPointerDown.PointEvent(this.OnTouchUp);
		}
		
		
		public void OnTouchDown(PointerEventData eventData)
		{
			if (this.isWillClosePage)
			{
				return;
			}
			Vector2 vecword;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(base.gameObject.GetComponent<RectTransform>(), new Vector2(eventData.position.x, eventData.position.y), base.gameObject.GetComponent<Canvas>().worldCamera, out vecword))
			{
				Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + vecword);
				return;
			}
			Debug.LogError("toucDown:" + vecword);
			this.mTouchTime = Time.realtimeSinceStartup;
			this.mStopSeeTime = -1f;
			this.mTouchPoint = vecword;
		}

		public void OnTouchUp(PointerEventData eventData)
		{
			if (this.isWillClosePage)
			{
				return;
			}
			// A release within 0.5 seconds of touch-down counts as a tap and hides the page.
			if (this.mTouchTime + 0.5f > Time.realtimeSinceStartup)
			{
				UIManager.HidePage(UIManager.CheckCardPagePath);
				return;
			}
			this.mStopSeeTime = Time.realtimeSinceStartup;
			// Released past halfway, Update plays forward and closes; otherwise it plays back to
			// the start.
			if (this.mMoveNormalizedTime > 0.5f)
			{
				this.isWillClosePage = true;
			}
			Debug.LogError("mMoveNormalizedTime:" + this.mMoveNormalizedTime);
		}

		public void ShowCards(int[] cards, int time)
		{
			// time is in milliseconds, so 5000 makes Update hide the page 5 seconds later.
			this.mCloseTime = Time.realtimeSinceStartup + (float)time / 1000f;
			// cards needs at least two entries.
			this.mCard1.mainTexture = UIGame5Root.GetInstance().GetCardTexture(cards[0]);
			this.mCard2.mainTexture = UIGame5Root.GetInstance().GetCardTexture(cards[1]);
			
			this.mStopSeeTime = -1f;
			this.isWillClosePage = false;
			UIManager.ShowPage(UIManager.CheckCardPagePath, false);
		}

		private void Update()
		{
			if (Time.realtimeSinceStartup > this.mCloseTime)
			{
				UIManager.HidePage(UIManager.CheckCardPagePath);
				return;
			}
			// A value of -1 means no release is pending, so a drag in progress is not overridden.
			if (this.mStopSeeTime > 0f)
			{
				float num = Time.realtimeSinceStartup - this.mStopSeeTime;
				float num2 = 0f;
				if (this.isWillClosePage)
				{
					// For example, releasing at 0.6 gives progress 1.1 after 0.5 seconds, clamped
					// to 1, and the page hides once 1.5 is passed, 0.9 seconds after release.
					num2 = num + this.mMoveNormalizedTime;
					if (num2 > 1.5f)
					{
						UIManager.HidePage(UIManager.CheckCardPagePath);
						return;
					}
					if (num2 > 1f)
					{
						num2 = 1f;
					}
				}
				else
				{
					// Progress retreats at one unit per second.
					num2 = this.mMoveNormalizedTime - num;
					if (num2 < 0f)
					{
						num2 = 0f;
					}
				}
				// The 0.75 factor means full progress reaches only three quarters of the clip.
				this.ani.Play("checkCard", 0, num2 * 0.75f);
			}
		}

		public void OnDrag(PointerEventData eventData)
		{
			if (this.isWillClosePage)
			{
				return;
			}
			Vector2 vecword;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(base.gameObject.GetComponent<RectTransform>(), new Vector2(eventData.position.x, eventData.position.y), base.gameObject.GetComponent<Canvas>().worldCamera, out vecword))
			{
				Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + vecword);
				return;
			}
			// Dragging up 150 units gives progress 0.5.
			float num = vecword.y - this.mTouchPoint.y;
			if (num < 0f)
			{
				this.mMoveNormalizedTime = 0f;
			}
			else if (num > 300f)
			{
				this.mMoveNormalizedTime = 1f;
			}
			else
			{
				this.mMoveNormalizedTime = num / 300f;
			}
			this.mStopSeeTime = -1f;
			this.mRoot.transform.localScale = new Vector3(this.mStartLocalScale.x + this.mMoveNormalizedTime / 10f, this.mStartLocalScale.y + this.mMoveNormalizedTime / 10f, this.mStartLocalScale.z + this.mMoveNormalizedTime / 10f);
			// At progress 1, scale.y 1 and mRootHeight 640, the root lowers by 640*0.1/2 = 32.
			this.mRoot.transform.localPosition = new Vector3(this.mRoot.transform.localPosition.x, this.mStartLocalPosition.y - this.mRootHeight * (this.mMoveNormalizedTime / 10f / this.mStartLocalScale.y / 2f), this.mRoot.transform.localPosition.z);
			this.ani.Play("checkCard", 0, this.mMoveNormalizedTime * 0.75f);
		}

		private float mStopSeeTime = -1f;
		public const float OPEN_A = 0.75f;
	}
}
