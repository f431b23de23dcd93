/*
 * Drives a four-page rules panel where each arrow button shows one neighbouring page and hides the
 * rest, and the close button hides the whole panel through UIManager. Every page switch goes
 * through CanvasController and is repeated on an optional second instance, so two layouts of the
 * panel stay on the same page. Start binds each button to its callback and OnDestroy removes the
 * same pairs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PointGame
{
	public class UIPointRulesPage : MonoBehaviour
	{
		[SerializeField] private Button mPage1RightBtn;
		[SerializeField] private Button mPage2LeftBtn;
		[SerializeField] private Button mPage2RightBtn;
		[SerializeField] private Button mPage3LeftBtn;
		[SerializeField] private Button mPage3RightBtn;
		[SerializeField] private Button mPage4LeftBtn;
		[SerializeField] private Button mCloseButton;
		[SerializeField] private GameObject mPg1;
		[SerializeField] private GameObject mPg2;
		[SerializeField] private GameObject mPg3;
		[SerializeField] private GameObject mPg4;
		/// <summary>
		/// Optional twin panel kept in step with this one; when null, only this panel changes page.
		/// </summary>
		[SerializeField] private UIPointRulesPage mAnotherRulePageForVertical;

		/// <summary>
		/// Forward from page 1 to page 2, the same page Page3LeftBtnCallBack returns to.
		/// </summary>
		void Page1RightBtn()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			CanvasController(false, true, false, false);
			if (mAnotherRulePageForVertical != null)
			{
				// The twin gets only CanvasController, not this callback, so it plays no second
				// click sound and does not pass the switch back to this panel.
				mAnotherRulePageForVertical.CanvasController(false, true, false, false);
			}
		}

		private void Page3RightBtnCallBack()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			CanvasController(false, false, false, true);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.CanvasController(false, false, false, true);
			}
		}

		/// <summary>
		/// Sets each page's active state from its own flag. Callers pass exactly one true so one
		/// page shows, but nothing checks this: all false leaves every page hidden and several
		/// trues leave several active at once.
		/// </summary>
		internal void CanvasController(bool Pg1On, bool Pg2On, bool Pg3On, bool Pg4On)
		{
			mPg1.SetActive(Pg1On);
			mPg2.SetActive(Pg2On);
			mPg3.SetActive(Pg3On);
			mPg4.SetActive(Pg4On);
		}

		private void Page2LeftBtnCallBack()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			CanvasController(true, false, false, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.CanvasController(true, false, false, false);
			}
		}

		void OnDestroy()
		{
			mPage1RightBtn.onClick.RemoveListener(Page1RightBtn);
			mPage2LeftBtn.onClick.RemoveListener(Page2LeftBtnCallBack);
			mPage2RightBtn.onClick.RemoveListener(Page2RightBtnCallBack);
			mPage3LeftBtn.onClick.RemoveListener(Page3LeftBtnCallBack);
			mPage3RightBtn.onClick.RemoveListener(Page3RightBtnCallBack);
			mPage4LeftBtn.onClick.RemoveListener(Page4LeftBtnCallback);
			mCloseButton.onClick.RemoveListener(CloseButtonCallBack);
		}

		// Use this for initialization
		void Start()
		{
			// Each listener added here has a matching RemoveListener in OnDestroy, so a new button
			// needs a line in both places.
			mPage1RightBtn.onClick.AddListener(Page1RightBtn);
			mPage2LeftBtn.onClick.AddListener(Page2LeftBtnCallBack);
			mPage2RightBtn.onClick.AddListener(Page2RightBtnCallBack);
			mPage3LeftBtn.onClick.AddListener(Page3LeftBtnCallBack);
			mPage3RightBtn.onClick.AddListener(Page3RightBtnCallBack);
			mPage4LeftBtn.onClick.AddListener(Page4LeftBtnCallback);
			mCloseButton.onClick.AddListener(CloseButtonCallBack);
		}

		void Page3LeftBtnCallBack()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			CanvasController(false, true, false, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.CanvasController(false, true, false, false);
			}
		}
		void CloseButtonCallBack()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			// Hides the panel by its page name; the active page is not reset here.
			UIManager.HidePage(UGUIHelper.S_RULESPAGE_POINTGAME);
		}
		/// <summary>
		/// Back from page 4 to page 3, the same target as Page2RightBtnCallBack.
		/// </summary>
		void Page4LeftBtnCallback()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			CanvasController(false, false, true, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.CanvasController(false, false, true, false);
			}
		}

		void Page2RightBtnCallBack()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(DominoSoundId.DOMINO_CLICK));
			CanvasController(false, false, true, false);
			if (mAnotherRulePageForVertical != null)
			{
				mAnotherRulePageForVertical.CanvasController(false, false, true, false);
			}
		}
	}
}
