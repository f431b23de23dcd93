/*
 * A numeric keypad panel that builds a positive long from digit-button clicks. Init must be called
 * once to wire the listeners, and OpenPage resets the value to zero before each showing. Digits
 * append to mNowNum and Delete drops the last digit. OK hides the panel and passes the value to
 * onInputOk, but only when it is above zero; Close hides it and reports 0 through onInputClose.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game7
{
	public class UIGame7TableInputChips : MonoBehaviour
	{
		public delegate void InputOk_Delegate(long inputNum);

		public InputOk_Delegate onInputOk;

		public InputOk_Delegate onInputClose;

		[SerializeField]
		private Button mCloseBtn;

		[SerializeField]
		private Button mOkBtn;

		[SerializeField]
		private Button mDeleteBtn;

		[SerializeField]
		private Button[] mNumberButton;

		[SerializeField]
		private Text mNumText;

		private long mNowNum;

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void Init()
		{
			for (int i = 0; i < mNumberButton.Length; i++)
			{
				// Digit buttons go through EventTriggerListener rather than Button.onClick. Each
				// button's GameObject name must parse as an int, and HandNumberEvent uses that
				// value as the digit.
				EventTriggerListener.Get(mNumberButton[i].gameObject).onClick += HandNumberEvent;
			}
			mCloseBtn.onClick.AddListener(HandCloseEvent);
			mOkBtn.onClick.AddListener(HandOKEvent);
			mDeleteBtn.onClick.AddListener(HandDeleteEvent);
			mNumText.text = string.Empty;
		}

		private void OnDestroy()
		{
			mCloseBtn.onClick.RemoveAllListeners();
			mOkBtn.onClick.RemoveAllListeners();
			mDeleteBtn.onClick.RemoveAllListeners();
			for (int i = 0; i < mNumberButton.Length; i++)
			{
				EventTriggerListener.Get(mNumberButton[i].gameObject).onClick = null;
			}
			onInputOk = null;
			onInputClose = null;
			mCloseBtn = null;
			mOkBtn = null;
			mDeleteBtn = null;
			mNumberButton = null;
			mNumText = null;
		}

		public void OpenPage()
		{
			mNowNum = 0L;
			SetNumShow();
		}

		private void HandNumberEvent(GameObject num, PointerEventData pd)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
			// The 18-character cap applies to the text as formatted by SetNumShow, not to the raw
			// digit count.
			if (mNumText.text.Length < 18)
			{
				int num2 = int.Parse(num.name);
				// For example, mNowNum 12 plus a button named "3" gives 12 * 10 + 3 = 123.
				mNowNum = mNowNum * 10 + num2;
				SetNumShow();
			}
		}

		private void HandOKEvent()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
			// A value of zero means nothing was entered, so an error tip shows for 2 seconds and
			// the panel stays open.
			if (mNowNum > 0)
			{
				base.gameObject.SetActive(false);
				if (onInputOk != null)
				{
					onInputOk(mNowNum);
				}
			}
			else
			{
				UIGame7Root.Instance.ShowTips(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_INPUT_ERROR), 2f);
			}
		}

		private void HandCloseEvent()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
			base.gameObject.SetActive(false);
			if (onInputClose != null)
			{
				onInputClose(0L);
			}
		}

		private void HandDeleteEvent()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_CLICK2));
			// Integer division drops the last digit, so 123 becomes 12, and 0 stays 0.
			mNowNum /= 10;
			SetNumShow();
		}

		private void SetNumShow()
		{
			// Zero shows as empty text, so a blank display and a value of 0 are the same state.
			if (mNowNum == 0L)
			{
				mNumText.text = string.Empty;
			}
			else
			{
				mNumText.text = WelrovoUtils.CountByDot(mNowNum);
			}
		}
	}
}
