/*
 * Shows a chat bubble holding either text or an animated emotion and hides it again after a few
 * seconds. OnShowTalk fills the content, sets showUntilTime and activates the object; Update
 * deactivates it once real time passes that moment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGame14Talk : MonoBehaviour
{
	/// <summary>
	/// Real-time deadline; before any OnShowTalk call it is 0, so an active object is hidden on its
	/// first Update.
	/// </summary>
	private float showUntilTime;

	[SerializeField]
	private Image mContentBack;

	[SerializeField]
	private Text mContentWord;

	[SerializeField]
	private Image mContentEmotion;

	private void Update()
	{
		if (Time.realtimeSinceStartup > showUntilTime)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void OnShowTalk(bool isEmotion, string wordOrtexture, Sprite[] sprites)
	{
		showUntilTime = Time.realtimeSinceStartup + 3f;
		if (isEmotion)
		{
			// Emotions stay 4 seconds instead of the 3 set above.
			showUntilTime = Time.realtimeSinceStartup + 4f;
			mContentBack.gameObject.SetActive(false);
			mContentWord.gameObject.SetActive(false);
			mContentEmotion.gameObject.SetActive(true);
			mContentBack.rectTransform.sizeDelta = new Vector2(100f, mContentBack.rectTransform.sizeDelta.y);
			Sprite sprite = null;
			UISpriteAnimation component = mContentEmotion.GetComponent<UISpriteAnimation>();
			List<Sprite> list = new List<Sprite>();
			// Collects frames named wordOrtexture plus "_" and a two-digit number, starting at 01
			// and stopping at the first missing number or after 99; for "smile" that means
			// smile_01, smile_02 and so on.
			for (int i = 1; i < 100; i++)
			{
				sprite = null;
				for (int j = 0; j < sprites.Length; j++)
				{
					if (sprites[j].name == wordOrtexture + "_" + i.ToString().PadLeft(2, '0'))
					{
						sprite = sprites[j];
						break;
					}
				}
				if (sprite != null)
				{
					list.Add(sprite);
				}
				else
				{
					break;
				}
			}
			// With no matching frame the Image keeps its previous sprite and the animation gets an
			// empty list.
			if (0 < list.Count)
			{
				mContentEmotion.sprite = list[0];
			}
			component.SpriteFrames = list;
			component.Loop = true;
			component.FPS = 6f;
			component.SetSize(false);
		}
		else
		{
			mContentBack.gameObject.SetActive(true);
			mContentWord.gameObject.SetActive(true);
			mContentEmotion.gameObject.SetActive(false);
			mContentWord.text = wordOrtexture;
			// The back width is 75% of the text's preferred width plus 30. Example: preferredWidth
			// 200 gives 150, above 70, so the text is 201 wide and the back 180; preferredWidth 80
			// gives 60, so both widths are fixed at 100.
			float num = mContentWord.preferredWidth * 0.75f;
			if (70f < num)
			{
				mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(mContentWord.preferredWidth + 1f, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
				mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(30f + num, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
			}
			else
			{
				mContentWord.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, mContentWord.GetComponent<RectTransform>().sizeDelta.y);
				mContentBack.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, mContentBack.GetComponent<RectTransform>().sizeDelta.y);
			}
		}
		base.gameObject.SetActive(true);
	}
}
