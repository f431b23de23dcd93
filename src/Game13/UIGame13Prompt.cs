/*
 * A timed prompt that shows either a text message on a resizable background or a sprite scaled
 * down to fit the prompt's width. Each Show method activates the object, sets the content and sets
 * IsSprite. It also stores ShowTime as the current real time plus the duration and resets
 * UpdateTime to 0, so the first Update resizes at once. While the deadline is ahead, Update calls
 * CheckText at most every half second to fit the text background. Once the deadline passes, Update
 * hides the object. batz and fcz end the prompt early by clearing IsShow and deactivating it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game13
{
    public class UIGame13Prompt : MonoBehaviour
    {
        [SerializeField]
        Text mInfoText;
        [SerializeField]
        Image mInfoImg;

        /// <summary>
        /// ShowTime is an absolute deadline on Time.realtimeSinceStartup, and UpdateTime is the
        /// earliest time for the next resize check.
        /// </summary>
        float ShowTime;
        float UpdateTime;

        /// <summary>
        /// IsShow gates all work in Update; IsSprite true makes the text resize a no-op.
        /// </summary>
        bool IsShow;
        bool IsSprite;

        /*
         * UGUI Update 함수
         */
        void OnUpdate()
        {
            // Same body as Update.
            if (IsShow)
            {
                // realtimeSinceStartup ignores Time.timeScale, so the prompt still expires while
                // the game is paused or slowed.
                if (ShowTime > Time.realtimeSinceStartup)
                {
                    if (UpdateTime <= Time.realtimeSinceStartup)
                    {
                        CheckText();
                        // For example, shown at t=10 with duration 2: the resize runs on the first
                        // frame, then near 10.5, 11 and 11.5, and the prompt hides on the first
                        // frame at or after 12.
                        UpdateTime = Time.realtimeSinceStartup + 0.5f;
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                    IsShow = false;
                }
            }
        }

        /// <summary>
        /// Stops the prompt immediately without waiting for ShowTime.
        /// </summary>
        public void batz()
        {
            IsShow = false;

            gameObject.SetActive(false);
        }

		// Update is called once per frame
		void Update()
		{
			if (IsShow)
			{
				if (ShowTime > Time.realtimeSinceStartup)
				{
					if (UpdateTime <= Time.realtimeSinceStartup)
					{
						CheckText();
						UpdateTime = Time.realtimeSinceStartup + 0.5f;
					}
				}
				else
				{
					gameObject.SetActive(false);
					IsShow = false;
				}
			}
		}

        public void ShowComment(Sprite sprite, float duration = 2f)
        {
            gameObject.SetActive(true);
            // GetComponentsInParent returns the text's own RectTransform first, so index 1 is the
            // nearest ancestor; this throws if the text has no parent RectTransform. Zeroing it
            // collapses the old text background.
            mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(0, 0);
            mInfoText.text      = string.Empty;

            mInfoImg.sprite     = sprite;
            // SetNativeSize sizes the image to the sprite's pixel dimensions before the fit loop.
            mInfoImg.SetNativeSize();

            mInfoImg.gameObject.SetActive(true);
            UpdateTime          = 0f;
            ShowTime            = Time.realtimeSinceStartup + duration;
            IsShow              = true;
            IsSprite            = true;

            // The prompt's first child is sized to the image so the two start equal.
            RectTransform rcDest            = transform.GetChild(0).GetComponent<RectTransform>();
            rcDest.sizeDelta                = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);

			float sX = 1.0f;

            // The factor drops by 0.1 each pass and multiplies the current size, so the shrink
            // compounds. A 1000-wide image in a 600-wide prompt goes 900, then 720, then 504, and
            // stops. Only width is compared, and height scales by the same factor.
            while (rcDest.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x)
            {
				sX -= 0.1f;

				rcDest.sizeDelta = new Vector2(rcDest.sizeDelta.x * sX, rcDest.sizeDelta.y * sX);
				mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * sX, mInfoImg.rectTransform.sizeDelta.y * sX);
			}
		}

        void ClearReferences()
        {
            mInfoText   = null;
            mInfoImg    = null;
        }

        /// <summary>
        /// 텍스트 좌우 얼마나 큰지 확인 맞춰주기.
        /// </summary>
        void CheckText()
        {
            if(false == IsSprite)
			{
				// The 100 adds padding, and 40 is the height of one line; the available width is
				// the prompt width minus 10.
				float length = mInfoText.preferredWidth + 100;
				float height = 40;
				float tempX = GetComponent<RectTransform>().sizeDelta.x - 10;
				if (tempX < length)
				{
					// For example, tempX 500 and length 1000 gives d=2 with no remainder, so
					// height is 120; length 800 gives d=1 with a remainder, so height is 40*3=120.
					int d = (int)(length / tempX);
					if (length % tempX == 0)
					{
						length = tempX;
						height = height * (d + 1);
					}
					else
					{
						length = tempX;
						height = height * (d + 2);
					}
				}
				// When the text fits, the background is preferredWidth+100 wide and 40 high.
				mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(length, height);
			}
            else
            {
            }
		}

		#region Method

        /*
         * 인자: 스트링값, 이미지가 나오는 시간.
         */
        public void ShowMessage(string message, float duration = 2)
        {
            gameObject.SetActive(true);
			// Logs the parent and every ancestor RectTransform on each call.
			Debug.Log(mInfoText.transform.parent.gameObject);
			RectTransform[] rtfs = mInfoText.GetComponentsInParent<RectTransform>();
			Debug.Log("rtfs : " + rtfs.Length);
			for (int i = 0; i < rtfs.Length; i++)
			{
				Debug.Log(rtfs[i] + " '''''  ");
			}

			mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(0, 0);
            mInfoText.text      = message;
            mInfoImg.gameObject.SetActive(false);
            UpdateTime          = 0f;
            // UpdateTime 0 makes the next Update resize the background at once instead of waiting
            // half a second.
            ShowTime            = Time.realtimeSinceStartup + duration;
            IsShow              = true;
            IsSprite            = false;
		}
        

        /*
         * 인자: 스트링값, 이미지가 나오는 시간.
         */
        public void ShowComment(string message, float duration = 2f)
        {
            // Same steps and state as ShowMessage.
            gameObject.SetActive(true);
			Debug.Log(mInfoText.transform.parent.gameObject);
			RectTransform[] rtfs = mInfoText.GetComponentsInParent<RectTransform>();
			Debug.Log("rtfs : " + rtfs.Length);
			for (int i = 0; i < rtfs.Length; i++)
			{
				Debug.Log(rtfs[i] + " '''''  ");
			}
			mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(0, 0);
            mInfoText.text      = message;
            mInfoImg.gameObject.SetActive(false);
            UpdateTime          = 0f;
            ShowTime            = Time.realtimeSinceStartup + duration;
            IsShow              = true;
            IsSprite            = false;
		}

        /*
         * 강제멈춤.
         */
        public void fcz()
        {
            // Same as batz.
            IsShow = false;

            gameObject.SetActive(false);
        }

        /*
         * 종료시 호출되는 함수
         */
        private void OnDestroy()
        {
            mInfoText   = null;
            mInfoImg    = null;
        }

        /// <summary>
        /// Same sizing rule as CheckText.
        /// </summary>
        void CheckTextSize()
        {
            if (false == IsSprite)
            {
                float length = mInfoText.preferredWidth + 100;
                float height = 40;
                float tempX = GetComponent<RectTransform>().sizeDelta.x - 10;
                if (tempX < length)
                {
                    int d = (int)(length / tempX);
                    if (length % tempX == 0)
                    {
                        length = tempX;
                        height = height * (d + 1);
                    }
                    else
                    {
                        length = tempX;
                        height = height * (d + 2);
                    }
                }
                mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(length, height);
            }
            else
            {

            }
        }

        /// <summary>
        /// Same as ShowComment.
        /// </summary>
        public void ShowSprite(Sprite sprite, float duration = 2f)
        {
            gameObject.SetActive(true);
            mInfoText.GetComponentsInParent<RectTransform>()[1].sizeDelta = new Vector2(0, 0);
            mInfoText.text      = string.Empty;

            mInfoImg.sprite     = sprite;
            mInfoImg.SetNativeSize();

            mInfoImg.gameObject.SetActive(true);
            UpdateTime          = 0f;
            ShowTime            = Time.realtimeSinceStartup + duration;
            IsShow              = true;
            IsSprite            = true;

            RectTransform rcDest            = transform.GetChild(0).GetComponent<RectTransform>();
            rcDest.sizeDelta                = new Vector2(mInfoImg.rectTransform.sizeDelta.x, mInfoImg.rectTransform.sizeDelta.y);

            // The shrink factor compounds exactly as in ShowComment(Sprite).
            float scale = 1.0f;

            while (rcDest.sizeDelta.x > transform.GetComponent<RectTransform>().sizeDelta.x)
            {
                scale -= 0.1f;

                rcDest.sizeDelta = new Vector2(rcDest.sizeDelta.x * scale, rcDest.sizeDelta.y * scale);
                mInfoImg.rectTransform.sizeDelta = new Vector2(mInfoImg.rectTransform.sizeDelta.x * scale, mInfoImg.rectTransform.sizeDelta.y * scale);
            }
        }

		#endregion
	}
}
