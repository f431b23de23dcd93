/*
 * Shows a chat bubble above a player that hides itself after a fixed real-time delay: 3 seconds
 * for text, 4 for an emotion. ShowTalkBubble sets the deadline, fills either the text or the
 * animated emotion, and activates the object; Update then deactivates it once the deadline passes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5Talk : MonoBehaviour
    {
        /// <summary>
        /// Real-time deadline; while it is still 0, an active bubble hides on its first frame.
        /// </summary>
        private float showUntilTime;

        [SerializeField]
        private Image mContentBack;

        [SerializeField]
        private Text mContentWord;

        [SerializeField]
        private Image mContentEmotion;

        void Update()
        {
            // Update runs only while the object is active, so the check stops as soon as it hides
            // the bubble.
            if (Time.realtimeSinceStartup > this.showUntilTime)
            {
                this.gameObject.SetActive(false);
            }
        }

        public void ShowTalkBubble(bool isEmotion, string content, Sprite[] emotionsprites)
        {
            // Text uses the default of 3 seconds; the emotion branch overrides it to 4.
            this.showUntilTime = Time.realtimeSinceStartup + 3;
            if (isEmotion)
            {
                this.showUntilTime = Time.realtimeSinceStartup + 4;
                this.mContentBack.gameObject.SetActive(false);
                this.mContentWord.gameObject.SetActive(false);
                this.mContentEmotion.gameObject.SetActive(true);
                // The background is hidden for emotions but still reset to width 100.
                this.mContentBack.rectTransform.sizeDelta = new Vector2(100, this.mContentBack.rectTransform.sizeDelta.y);
                Sprite sprite = null;
                UISpriteAnimation uisa = this.mContentEmotion.GetComponent<UISpriteAnimation>();
                System.Collections.Generic.List<Sprite> emotions = new System.Collections.Generic.List<Sprite>();
                // Frames are looked up by name as content plus "_" plus a two-digit index starting
                // at 01, for up to 99 frames.
                for (int i = 1; i < 100; i++)
                {
                    sprite = null;
                    for (int j = 0; j < emotionsprites.Length; j++)
                    {
                        // Example: content "e3" looks for "e3_01", then "e3_02" and so on; each
                        // index scans the whole sprite array.
                        if (emotionsprites[j].name == content + "_" + i.ToString().PadLeft(2, '0'))
                        {
                            sprite = emotionsprites[j];
                            break;
                        }
                    }

                    if (sprite != null)
                    {
                        emotions.Add(sprite);
                    }
                    else
                    {
                        // The first missing index ends the search, so frames after a gap are never
                        // used; with no "_01" frame the list is empty and the current sprite is
                        // left unchanged.
                        break;
                    }
                }

                if (emotions.Count > 0)
                {
                    this.mContentEmotion.sprite = emotions[0];
                }

                // mContentEmotion must carry a UISpriteAnimation; the collected frames loop at 6
                // frames per second from the start.
                uisa.SpriteFrames = emotions;
                uisa.Loop = true;
                uisa.FPS = 6;
                uisa.ResetToBeginning(false);
            }
            else
            {
                this.mContentBack.gameObject.SetActive(true);
                this.mContentWord.gameObject.SetActive(true);
                this.mContentEmotion.gameObject.SetActive(false);
                this.mContentWord.text = content;
                // The text is assigned before preferredWidth is read, because that width depends
                // on the current content.
                float width = this.mContentWord.preferredWidth * 0.75f;
                if (width > 70)
                {
                    this.mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(this.mContentWord.preferredWidth + 1, this.mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                    // Example: preferredWidth 200 gives width 150, so the text box becomes 201
                    // wide and the background 180.
                    this.mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30 + width, this.mContentBack.GetComponent<RectTransform>().sizeDelta.y);
                }
                else
                {
                    // Short text, with a preferredWidth up to about 93, gets a fixed width of 100
                    // for both the text and the background.
                    this.mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100, this.mContentWord.GetComponent<RectTransform>().sizeDelta.y);
                    this.mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100, this.mContentBack.GetComponent<RectTransform>().sizeDelta.y);
                }
            }

            // Activated last, so Update starts checking the deadline only after the content is in
            // place.
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// Passes its arguments straight to ShowTalkBubble.
        /// </summary>
        public void DisplayTalk(bool isEmotion, string content, Sprite[] emotionsprites)
        {
            ShowTalkBubble(isEmotion, content, emotionsprites);
        }
    }
}
