/*
 * Drives a game screen's info panel: the player name and chips, bet totals, limit range, period,
 * win/lose amount, a wall clock, and a countdown with its coloured ring, side bars and background.
 * Most texts exist in an H and a V copy, and the setters write both, usually behind Unity null
 * checks so that missing references are skipped. Callers start a countdown through the CountFor
 * methods, which set a localized caption and then call StartCount. Update then steps the countdown
 * once per real-time second, plays a tick near the end and calls
 * UIGame7Root.Instance.ShowTipsWithTime0 when it passes zero. The stop and dealing methods swap
 * the countdown for a black status text that Update hides after three seconds, and number changes
 * can animate through DOTween tweens kept in a list for cancelling.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Game7
{
	/// <summary>
	/// A MonoBehaviour: Start loads the head icon, Update runs the clock and countdown each frame,
	/// and OnDestroy drops the references.
	/// </summary>
	public class UIGame7TextInfo : MonoBehaviour
	{
		[SerializeField]
		private Text mTitleText;

		[SerializeField]
		private Text mPlayerInfoTextH;

		[SerializeField]
		private Text mPlayerInfoTextV;

		[SerializeField]
		private Text mPlayerNumbTextH;

		[SerializeField]
		private Text mPlayerNumbTextV;

		[SerializeField]
		private Image mPlayerHeadImage;

		[SerializeField]
		private Text mTotalChipsTextH;

		[SerializeField]
		private Text mTotalChipsTextV;

		[SerializeField]
		private Text mConfirmBetTextH;

		[SerializeField]
		private Text mConfirmBetTextV;

		[SerializeField]
		private Text mLimitInfoTextH;

		[SerializeField]
		private Text mLimitInfoTextV;

		[SerializeField]
		private Text mPeriodeTextH;

		[SerializeField]
		private Text mPeriodeTextV;

		[SerializeField]
		private Text mPeriodeLiveText;

		[SerializeField]
		private Text mTimeInfoText;

		[SerializeField]
		private Text mDaojishiInfoTextH;

		[SerializeField]
		private Text mDaojishiInfoTextV;

		[SerializeField]
		private Text mDaojishiStopTextH;

		[SerializeField]
		private Text mDaojishiStopTextV;

		[SerializeField]
		private Text mDaojishiNumTextH;

		[SerializeField]
		private Text mDaojishiNumTextV;

		[SerializeField]
		private Text mWinLoseText;

		[SerializeField]
		private Image mDaojishiLeftImg;

		[SerializeField]
		private Image mDaojishiRightImg;

		[SerializeField]
		private Image mDaojishiQuanImg;

		[SerializeField]
		private Image mDaojishiVerticalBKGImg;

		/// <summary>
		/// Each countdown and status method shows this root, and Update hides it again when the
		/// three-second status display ends.
		/// </summary>
		[SerializeField]
		private GameObject mBuzhidaoshishaRoot;

		/// <summary>
		/// Realtime at which the next countdown step is due. StartCount sets it to now, so the
		/// first step runs on the next Update.
		/// </summary>
		private float CurCount;

		/// <summary>
		/// Realtime at which the clock text is next refreshed. It starts at 0, so the first Update
		/// writes the clock.
		/// </summary>
		private float TimeCount;

		/// <summary>
		/// 80 is the top of the accepted range and the value at which the side bars reach full
		/// width. 40 and 15 split the colour bands, and 0 is the lower bound checked by SetCount
		/// and RectCount.
		/// </summary>
		private float[] TimeClip = new float[4]
		{
			80f,
			40f,
			15f,
			0f
		};

		/// <summary>
		/// Seconds left. -1 marks the hidden result state. Update decrements before displaying, so
		/// a start value of 10 first shows 9.
		/// </summary>
		private float CurTimeCount = 80f;

		/// <summary>
		/// Seconds of real time the stop or dealing text stays visible before Update hides it.
		/// </summary>
		private float StartDealingShowTextTime = 3f;

		/// <summary>
		/// Background colour set by HideForResult and Clear.
		/// </summary>
		private Color ResultStatusBgImgColor = new Color(1f, 194f / 255f, 0f);

		/// <summary>
		/// Background colour behind the stop and dealing texts, also kept for one step after
		/// StopCount or ResetForStop.
		/// </summary>
		private Color StartDealingBgImgColor = new Color(6f / 255f, 185f / 255f, 191f / 255f);

		/// <summary>
		/// True on steps where a non-negative count was decremented; colours and bar widths are
		/// refreshed only then.
		/// </summary>
		private bool IsChangeColor;

		/// <summary>
		/// Forces the next Update to run a step at once, without waiting for CurCount.
		/// </summary>
		private bool IsRecetCount;

		/// <summary>
		/// Switch for stepping. It is cleared when the count passes zero and by the pause methods.
		/// </summary>
		private bool IsCount;

		/// <summary>
		/// Gates the tick sound. It is false at first and after each run ends, and the first step
		/// that would otherwise tick only sets it back to true.
		/// </summary>
		private bool IsTick;

		private bool IsTimer;

		/// <summary>
		/// One-shot flag set by StopCount and ResetForStop. The next coloured step paints the
		/// vertical background in the dealing colour instead of the countdown colour, then clears
		/// the flag.
		/// </summary>
		private bool IsResultBgImgColor;

		/// <summary>
		/// Pending hide of the status text, due when realtime passes CountForDealingSHow.
		/// </summary>
		private bool IsStartDealing;

		private float CountForDealingSHow;

		/// <summary>
		/// Tweens started by the number-jump helpers, kept so they can be killed together.
		/// </summary>
		private List<Tweener> TweenerLst = new List<Tweener>();

		/// <summary>
		/// Ends the countdown and shows the localized stop text for three seconds. CurTimeCount 0
		/// plus IsRecetCount makes the next Update, if counting is still on, step to -1. That step
		/// turns counting off, calls ShowTipsWithTime0 and clamps the shown value to 0.
		/// </summary>
		public void StopCount()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			CurTimeCount = 0f;
			IsRecetCount = true;
			IsResultBgImgColor = true;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			// On a Unity object, (bool) is false for a null or destroyed reference. The ring's
			// parent object is what gets hidden or shown.
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: false);
			}
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = true;
			mDaojishiStopTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_STOP);
			mDaojishiStopTextH.color = Color.black;
			mDaojishiStopTextV.enabled = true;
			mDaojishiStopTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_STOP);
			mDaojishiStopTextV.color = Color.black;
			mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
			IsStartDealing = true;
			// Update hides the status text once realtime passes this deadline.
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
		}

		/// <summary>
		/// Writes only when both copies exist. With b true, both numbers animate from their current
		/// text after delay c; otherwise the formatted value is set at once.
		/// </summary>
		public void SetConfirmBetText(long a, bool b, float c = 0f)
		{
			if ((bool)mConfirmBetTextH && (bool)mConfirmBetTextV)
			{
				if (b)
				{
					LetTextNumberJump(mConfirmBetTextH, a, c);
					LetTextNumberJump(mConfirmBetTextV, a, c);
				}
				else
				{
					mConfirmBetTextH.text = WelrovoUtils.CountByDot(a);
					mConfirmBetTextV.text = WelrovoUtils.CountByDot(a);
				}
			}
		}

		/// <summary>
		/// The live text prefixes the period with a localized label, while the H and V texts get
		/// the bare value.
		/// </summary>
		public void SetPeriodeInfo(string periode)
		{
			if ((bool)mPeriodeTextH)
			{
				mPeriodeTextH.text = periode;
			}
			if ((bool)mPeriodeTextV)
			{
				mPeriodeTextV.text = periode;
			}
			if ((bool)mPeriodeLiveText)
			{
				mPeriodeLiveText.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TEXT_PERIODE) + periode;
			}
		}

		/// <summary>
		/// Writes the same three texts as SetPeriodeInfo.
		/// </summary>
		public void SetPeriodeText(string periode)
		{
			if ((bool)mPeriodeTextH)
			{
				mPeriodeTextH.text = periode;
			}
			if ((bool)mPeriodeTextV)
			{
				mPeriodeTextV.text = periode;
			}
			if ((bool)mPeriodeLiveText)
			{
				mPeriodeLiveText.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TEXT_PERIODE) + periode;
			}
		}

		/// <summary>
		/// Shows the two limits formatted by GetKg and joined by a dash.
		/// </summary>
		public void SetLimitText(long a, long b)
		{
			if ((bool)mLimitInfoTextH)
			{
				mLimitInfoTextH.text = UIGame7Config.GetKg(a) + "-" + UIGame7Config.GetKg(b);
			}
			if ((bool)mLimitInfoTextV)
			{
				mLimitInfoTextV.text = UIGame7Config.GetKg(a) + "-" + UIGame7Config.GetKg(b);
			}
		}

		/// <summary>
		/// Loads the logged-in account's head icon, then sets the left and right bar references to
		/// null, so later colour and size updates skip them through their checks.
		/// </summary>
		private void Start()
		{
			if ((bool)mPlayerHeadImage)
			{
				int num = 0;
				ClientProto.AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
				if (accountBaseInfo != null)
				{
					string icon = accountBaseInfo.icon;
					// A null or empty icon gives index 0. Any other text goes through int.Parse,
					// which throws on a non-numeric value.
					num = ((icon != null && (icon == null || icon.Length != 0)) ? int.Parse(icon) : 0);
				}
				Sprite setIconSprite = UIManager.GetHeadIconSprite(num);
				mPlayerHeadImage.sprite = setIconSprite;
			}
			if ((bool)mDaojishiRightImg)
			{
				mDaojishiRightImg = null;
			}
			if ((bool)mDaojishiLeftImg)
			{
				mDaojishiLeftImg = null;
			}
		}

		/// <summary>
		/// Sets the localized waiting caption on both info texts, then starts the countdown from
		/// countTime.
		/// </summary>
		public void CountForWaiting(int startTime, int countTime)
		{
			mDaojishiInfoTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			mDaojishiInfoTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			StartCount(startTime, countTime);
		}

		/// <summary>
		/// Same steps as CountForWaiting.
		/// </summary>
		public void CountForWaite(int startTime, int countTime)
		{
			mDaojishiInfoTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			mDaojishiInfoTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			StartCount(startTime, countTime);
		}

		/// <summary>
		/// Each number text is written only inside its name text's check, so a missing name text
		/// also leaves its number unchanged. With jump set, the chip count animates after delay.
		/// </summary>
		public void SetPlayerInfo(string playerName, long chips, bool jump, float delay)
		{
			if ((bool)mPlayerInfoTextH)
			{
				mPlayerInfoTextH.text = playerName;
				if ((bool)mPlayerNumbTextH)
				{
					if (jump)
					{
						LetTextNumberJump(mPlayerNumbTextH, chips, delay);
					}
					else
					{
						mPlayerNumbTextH.text = WelrovoUtils.CountByDot(chips);
					}
				}
			}
			if ((bool)mPlayerInfoTextV)
			{
				mPlayerInfoTextV.text = playerName;
				if ((bool)mPlayerNumbTextV)
				{
					if (jump)
					{
						LetTextNumberJump(mPlayerNumbTextV, chips, delay);
					}
					else
					{
						mPlayerNumbTextV.text = WelrovoUtils.CountByDot(chips);
					}
				}
			}
		}

		/// <summary>
		/// Values outside 0..80 are ignored. Inside the range, IsRecetCount makes the next Update
		/// step at once, so SetCount(30) shows 29 on the next frame. CurCount is left as it was.
		/// </summary>
		public void SetCount(int count)
		{
			if (TimeClip[0] >= (float)count && (float)count >= TimeClip[3])
			{
				CurTimeCount = count;
				IsRecetCount = true;
				IsCount = true;
			}
		}

		/// <summary>
		/// Shows the dealing caption for three seconds. Unlike StopCount it sets no IsRecetCount
		/// and no one-step background colour, so an active count reaches its end on its regular
		/// one-second step.
		/// </summary>
		public void ShowDealing()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			IsRecetCount = false;
			CurTimeCount = 0f;
			IsStartDealing = true;
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: false);
			}
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = true;
			mDaojishiStopTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_DEALING);
			mDaojishiStopTextH.color = Color.black;
			mDaojishiStopTextV.enabled = true;
			mDaojishiStopTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_DEALING);
			mDaojishiStopTextV.color = Color.black;
			mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Drops the serialized references and the tween list. mTitleText, mPlayerHeadImage,
		/// mWinLoseText and mPeriodeLiveText are left set.
		/// </summary>
		private void ReleaseReferences()
		{
			mPlayerInfoTextH = null;
			mPlayerInfoTextV = null;
			mPlayerNumbTextH = null;
			mPlayerNumbTextV = null;
			mTotalChipsTextH = null;
			mTotalChipsTextV = null;
			mConfirmBetTextH = null;
			mConfirmBetTextV = null;
			mLimitInfoTextH = null;
			mLimitInfoTextV = null;
			mPeriodeTextH = null;
			mPeriodeTextV = null;
			mTimeInfoText = null;
			mDaojishiInfoTextH = null;
			mDaojishiInfoTextV = null;
			mDaojishiStopTextH = null;
			mDaojishiStopTextV = null;
			mDaojishiNumTextH = null;
			mDaojishiNumTextV = null;
			mDaojishiLeftImg = null;
			mDaojishiRightImg = null;
			mDaojishiQuanImg = null;
			mDaojishiVerticalBKGImg = null;
			mBuzhidaoshishaRoot = null;
			TweenerLst = null;
		}

		/// <summary>
		/// Same writes as SetPlayerInfo, with jump and delay optional.
		/// </summary>
		public void SetPlayerInfoText(string playerName, long chips, bool jump = false, float delay = 0f)
		{
			if ((bool)mPlayerInfoTextH)
			{
				mPlayerInfoTextH.text = playerName;
				if ((bool)mPlayerNumbTextH)
				{
					if (jump)
					{
						LetTextNumberJump(mPlayerNumbTextH, chips, delay);
					}
					else
					{
						mPlayerNumbTextH.text = WelrovoUtils.CountByDot(chips);
					}
				}
			}
			if ((bool)mPlayerInfoTextV)
			{
				mPlayerInfoTextV.text = playerName;
				if ((bool)mPlayerNumbTextV)
				{
					if (jump)
					{
						LetTextNumberJump(mPlayerNumbTextV, chips, delay);
					}
					else
					{
						mPlayerNumbTextV.text = WelrovoUtils.CountByDot(chips);
					}
				}
			}
		}

		/// <summary>
		/// Pausing only stops stepping. CurCount keeps its old deadline, so after a long pause the
		/// next step runs on the first Update.
		/// </summary>
		public void SetCountPaused(bool paused)
		{
			IsCount = !paused;
		}

		/// <summary>
		/// Kills each recorded tween, skipping null entries, and empties the list. DOTween's Kill
		/// does not run OnComplete, so a text keeps whatever value it showed at that moment.
		/// </summary>
		public void KillTweens()
		{
			MonoBehaviour.print("text info stop tween now");
			for (int i = 0; i < TweenerLst.Count; i++)
			{
				if (TweenerLst[i] != null)
				{
					TweenerLst[i].Kill();
				}
			}
			TweenerLst.Clear();
		}

		/// <summary>
		/// Zero counts as a win and shows green; negative amounts show red.
		/// </summary>
		public void ShowWinLose(long winLose = 0L)
		{
			mWinLoseText.text = WelrovoUtils.CountByDot(winLose);
			if (winLose >= 0)
			{
				mWinLoseText.color = Color.green;
			}
			else
			{
				mWinLoseText.color = Color.red;
			}
		}

		/// <summary>
		/// Same formatting and colours as ShowWinLose.
		/// </summary>
		public void SetWinLose(long a = 0L)
		{
			mWinLoseText.text = WelrovoUtils.CountByDot(a);
			if (a >= 0)
			{
				mWinLoseText.color = Color.green;
			}
			else
			{
				mWinLoseText.color = Color.red;
			}
		}

		/// <summary>
		/// Writes only when both copies exist. The animated path starts at once, with the
		/// configured default duration.
		/// </summary>
		public void SetTotalBetText(long a, bool b, float c = 0f)
		{
			if ((bool)mTotalChipsTextH && (bool)mTotalChipsTextV)
			{
				if (b)
				{
					LetTextNumberJump(mTotalChipsTextH, a);
					LetTextNumberJump(mTotalChipsTextV, a);
				}
				else
				{
					mTotalChipsTextH.text = WelrovoUtils.CountByDot(a);
					mTotalChipsTextV.text = WelrovoUtils.CountByDot(a);
				}
			}
		}

		/// <summary>
		/// Starts a countdown of b seconds. It cancels any pending status-text hide, shows the
		/// ring, number and caption texts, and hides the stop texts.
		/// </summary>
		public void StartCount(int a, int b)
		{
			CountForDealingSHow = 0f;
			IsStartDealing = false;
			// Setting CurCount to now makes the next Update run the first step immediately.
			CurCount = Time.realtimeSinceStartup;
			IsCount = true;
			CurTimeCount = b;
			mDaojishiInfoTextH.enabled = true;
			mDaojishiInfoTextV.enabled = true;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: true);
			}
			mDaojishiNumTextH.enabled = true;
			mDaojishiNumTextV.enabled = true;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
			mDaojishiVerticalBKGImg.enabled = true;
		}

		/// <summary>
		/// Hides the countdown texts and the ring and colours the background for the result state.
		/// With CurTimeCount at -1, any steps that still run skip the colour branch.
		/// </summary>
		public void HideForResult()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			CurTimeCount = -1f;
			IsRecetCount = false;
			IsStartDealing = false;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: false);
			}
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Timing uses realtimeSinceStartup, so the clock and the countdown ignore Time.timeScale.
		/// </summary>
		private void Update()
		{
			if (TimeCount <= Time.realtimeSinceStartup)
			{
				TimeCount = Time.realtimeSinceStartup + 1f;
				mTimeInfoText.text = DateTime.Now.ToString("HH:mm:ss");
			}
			// A step runs once per second of real time, or at once when IsRecetCount is set.
			if (IsCount && (CurCount <= Time.realtimeSinceStartup || IsRecetCount))
			{
				IsRecetCount = false;
				// Ticks while the value before the decrement is 1 to 11, that is, while 0 to 10 is
				// about to be shown.
				if (1f <= CurTimeCount && CurTimeCount <= 11f && IsTick)
				{
					RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_TICK));
				}
				else
				{
					if (!IsTick)
					{
						IsTick = true;
					}
					if (!IsTimer)
					{
						IsTimer = true;
					}
				}
				// At 0 the decrement gives -1. That ends counting and calls ShowTipsWithTime0
				// once, and the clamp below shows 0.
				if (CurTimeCount >= 0f)
				{
					CurTimeCount -= 1f;
					if (CurTimeCount < 0f)
					{
						IsCount = false;
						IsTick = false;
						UIGame7Root.Instance.ShowTipsWithTime0();
					}
					IsChangeColor = true;
					CurCount = Time.realtimeSinceStartup + 1f;
				}
				else
				{
					IsChangeColor = false;
				}
				if (IsChangeColor)
				{
					// Mathf.Clamp with a minimum of 0 raises -1 to 0 and leaves positive values
					// unchanged.
					CurTimeCount = Mathf.Clamp(CurTimeCount, 0f, CurTimeCount);
				}
				mDaojishiNumTextH.text = CurTimeCount + string.Empty;
				mDaojishiNumTextV.text = CurTimeCount + string.Empty;
				if (IsChangeColor)
				{
					Color color = Color.green;
					float num = 0f;
					// Above 40 the colour is green with red rising: 60 gives red (80-60)/40 = 0.5.
					// From 40 down to just above 15 it is yellow with green falling: 20 gives
					// green 1-(40-20)/25 = 0.2. At 15 and below it is red.
					if (TimeClip[0] >= CurTimeCount && CurTimeCount > TimeClip[1])
					{
						color = Color.green;
						num = 1f * (TimeClip[0] - CurTimeCount) / (TimeClip[0] - TimeClip[1]);
						color.r = num;
					}
					else if (TimeClip[1] >= CurTimeCount && CurTimeCount > TimeClip[2])
					{
						color = new Color(1f, 1f, 0f);
						num = 1f - 1f * (TimeClip[1] - CurTimeCount) / (TimeClip[1] - TimeClip[2]);
						color.g = num;
					}
					else
					{
						color = Color.red;
					}
					mDaojishiInfoTextH.color = color;
					if ((bool)mDaojishiLeftImg)
					{
						mDaojishiLeftImg.color = color;
					}
					if ((bool)mDaojishiRightImg)
					{
						mDaojishiRightImg.color = color;
					}
					mDaojishiQuanImg.color = color;
					mDaojishiNumTextH.color = color;
					// After StopCount or ResetForStop, the background keeps the dealing colour for
					// one step.
					mDaojishiVerticalBKGImg.color = (IsResultBgImgColor ? StartDealingBgImgColor : color);
					if (IsResultBgImgColor)
					{
						IsResultBgImgColor = false;
					}
					// Bar width scales with remaining time up to 65 at 80 seconds, so 40 gives
					// 32.5. The height stays 18.
					float y = 65f * (CurTimeCount / TimeClip[0]);
					if ((bool)mDaojishiLeftImg)
					{
						mDaojishiLeftImg.rectTransform.sizeDelta = new Vector2(y, 18f);
					}
					if ((bool)mDaojishiRightImg)
					{
						mDaojishiRightImg.rectTransform.sizeDelta = new Vector2(y, 18f);
					}
				}
			}
			// Ends the three-second status display. Only the V stop text is disabled; the H stop
			// text stays enabled.
			if (IsStartDealing && CountForDealingSHow < Time.realtimeSinceStartup)
			{
				mDaojishiStopTextV.enabled = false;
				mDaojishiVerticalBKGImg.enabled = false;
				mBuzhidaoshishaRoot.gameObject.SetActive(value: false);
				IsStartDealing = false;
			}
		}

		/// <summary>
		/// Same range check and reset as SetCount.
		/// </summary>
		public void RectCount(int a)
		{
			if (TimeClip[0] >= (float)a && (float)a >= TimeClip[3])
			{
				CurTimeCount = a;
				IsRecetCount = true;
				IsCount = true;
			}
		}

		/// <summary>
		/// Repeats Start's icon load and its clearing of the bar references.
		/// </summary>
		private void SetIcon()
		{
			if ((bool)mPlayerHeadImage)
			{
				int num = 0;
				ClientProto.AccountBaseInfo accountBaseInfo = RenteZo<LoginManager>.GetInstance().GetAccountBaseInfo();
				if (accountBaseInfo != null)
				{
					string icon = accountBaseInfo.icon;
					num = ((icon != null && (icon == null || icon.Length != 0)) ? int.Parse(icon) : 0);
				}
				Sprite setIconSprite = UIManager.GetHeadIconSprite(num);
				mPlayerHeadImage.sprite = setIconSprite;
			}
			if ((bool)mDaojishiRightImg)
			{
				mDaojishiRightImg = null;
			}
			if ((bool)mDaojishiLeftImg)
			{
				mDaojishiLeftImg = null;
			}
		}

		public void SetTitle(string a)
		{
			mTitleText.text = a;
		}

		/// <summary>
		/// Same steps as KillTweens.
		/// </summary>
		public void StopTween()
		{
			MonoBehaviour.print("text info stop tween now");
			for (int i = 0; i < TweenerLst.Count; i++)
			{
				if (TweenerLst[i] != null)
				{
					TweenerLst[i].Kill();
				}
			}
			TweenerLst.Clear();
		}

		/// <summary>
		/// Leaves the same state as HideForResult.
		/// </summary>
		public void Clear()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			CurTimeCount = -1f;
			IsRecetCount = false;
			IsStartDealing = false;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: false);
			}
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Same steps as ShowDealing.
		/// </summary>
		public void StartDealing()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			IsRecetCount = false;
			CurTimeCount = 0f;
			IsStartDealing = true;
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: false);
			}
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = true;
			mDaojishiStopTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_DEALING);
			mDaojishiStopTextH.color = Color.black;
			mDaojishiStopTextV.enabled = true;
			mDaojishiStopTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_DEALING);
			mDaojishiStopTextV.color = Color.black;
			mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Sets the localized start caption on both info texts, then starts the countdown from
		/// countTime.
		/// </summary>
		public void CountForStart(int startTime, int countTime)
		{
			mDaojishiInfoTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			mDaojishiInfoTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			StartCount(startTime, countTime);
		}

		/// <summary>
		/// Animates a text's number to endValue. The start is parsed from the part after the last
		/// ':' with commas removed. An unparsable or equal start returns null and leaves the text
		/// as it is. A duration of -1 selects UIGame7Config.TWEEN_TIME_TEXTJUMP.
		/// </summary>
		private Tweener JumpTextNumber(Text text, long endValue, float delay = 0f, float duration = -1f)
		{
			Text target = text;
			long endCount = endValue;
			if (duration == -1f)
			{
				duration = UIGame7Config.TWEEN_TIME_TEXTJUMP;
			}
			string[] parts = target.text.Split(':');
			long startCount;
			if (!long.TryParse(parts[parts.Length - 1].Replace(",", string.Empty), out startCount))
			{
				return null;
			}
			if (startCount == endCount)
			{
				return null;
			}
			// DOTween interpolates a float, and each update truncates it to long, so 1000 to 1500
			// shows 1250 halfway. OnComplete writes the exact end value because the float steps
			// can fall short or lose precision on large numbers.
			Tweener tweener = DOTween.To(delegate(float t)
			{
				target.text = WelrovoUtils.CountByDot((long)t);
			}, startCount, endCount, duration).SetDelay(delay).OnComplete(delegate
			{
				target.text = WelrovoUtils.CountByDot(endCount);
			});
			TweenerLst.Add(tweener);
			return tweener;
		}

		/// <summary>
		/// Setters use this to animate numeric texts. c is the delay, and a d of -1 selects the
		/// default duration. The returned tween is also stored in TweenerLst, and the result is
		/// null when nothing animates.
		/// </summary>
		private Tweener LetTextNumberJump(Text a, long b, float c = 0f, float d = -1f)
		{
			long endCount = b;
			Text target = a;
			if (d == -1f)
			{
				d = UIGame7Config.TWEEN_TIME_TEXTJUMP;
			}
			long result;
			// Only the segment after the last ':' is parsed, with commas stripped. A text that
			// does not parse gets no animation and the end value is written at once.
			if (long.TryParse(target.text.Split(':')[target.text.Split(':').Length - 1].Replace(",", string.Empty), out result))
			{
				// An equal value starts no tween and leaves the text unchanged.
				if (result == endCount)
				{
					return null;
				}
				Tweener tweener = DOTween.To(delegate(float t)
				{
					long num = (long)t;
					long num2 = num;
					target.text = WelrovoUtils.CountByDot(num2);
				}, result, endCount, d).SetDelay(c).OnComplete(delegate
				{
					target.text = WelrovoUtils.CountByDot(endCount);
				});
				TweenerLst.Add(tweener);
				return tweener;
			}
			target.text = WelrovoUtils.CountByDot(endCount);
			return null;
		}

		/// <summary>
		/// Same steps as StopCount.
		/// </summary>
		public void ResetForStop()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			CurTimeCount = 0f;
			IsRecetCount = true;
			IsResultBgImgColor = true;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: false);
			}
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = true;
			mDaojishiStopTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_STOP);
			mDaojishiStopTextH.color = Color.black;
			mDaojishiStopTextV.enabled = true;
			mDaojishiStopTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_STOP);
			mDaojishiStopTextV.color = Color.black;
			mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
			IsStartDealing = true;
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
		}

		/// <summary>
		/// Same output as SetLimitText.
		/// </summary>
		public void SetLimitInfo(long minLimit, long maxLimit)
		{
			if ((bool)mLimitInfoTextH)
			{
				mLimitInfoTextH.text = UIGame7Config.GetKg(minLimit) + "-" + UIGame7Config.GetKg(maxLimit);
			}
			if ((bool)mLimitInfoTextV)
			{
				mLimitInfoTextV.text = UIGame7Config.GetKg(minLimit) + "-" + UIGame7Config.GetKg(maxLimit);
			}
		}

		/// <summary>
		/// Holds the same clock, countdown and status-hide steps as Update.
		/// </summary>
		private void UpdateTimer()
		{
			if (TimeCount <= Time.realtimeSinceStartup)
			{
				TimeCount = Time.realtimeSinceStartup + 1f;
				mTimeInfoText.text = DateTime.Now.ToString("HH:mm:ss");
			}
			if (IsCount && (CurCount <= Time.realtimeSinceStartup || IsRecetCount))
			{
				IsRecetCount = false;
				if (1f <= CurTimeCount && CurTimeCount <= 11f && IsTick)
				{
					RenteZo<SoundManager>.GetInstance().Play_SE(RenteZo<LocManager>.GetInstance().GetSoundName(RouletteSoundId.ROULETTE_TICK));
				}
				else
				{
					if (!IsTick)
					{
						IsTick = true;
					}
					if (!IsTimer)
					{
						IsTimer = true;
					}
				}
				if (CurTimeCount >= 0f)
				{
					CurTimeCount -= 1f;
					if (CurTimeCount < 0f)
					{
						IsCount = false;
						IsTick = false;
						UIGame7Root.Instance.ShowTipsWithTime0();
					}
					IsChangeColor = true;
					CurCount = Time.realtimeSinceStartup + 1f;
				}
				else
				{
					IsChangeColor = false;
				}
				if (IsChangeColor)
				{
					CurTimeCount = Mathf.Clamp(CurTimeCount, 0f, CurTimeCount);
				}
				mDaojishiNumTextH.text = CurTimeCount + string.Empty;
				mDaojishiNumTextV.text = CurTimeCount + string.Empty;
				if (IsChangeColor)
				{
					Color color = Color.green;
					float num = 0f;
					if (TimeClip[0] >= CurTimeCount && CurTimeCount > TimeClip[1])
					{
						color = Color.green;
						num = 1f * (TimeClip[0] - CurTimeCount) / (TimeClip[0] - TimeClip[1]);
						color.r = num;
					}
					else if (TimeClip[1] >= CurTimeCount && CurTimeCount > TimeClip[2])
					{
						color = new Color(1f, 1f, 0f);
						num = 1f - 1f * (TimeClip[1] - CurTimeCount) / (TimeClip[1] - TimeClip[2]);
						color.g = num;
					}
					else
					{
						color = Color.red;
					}
					mDaojishiInfoTextH.color = color;
					if ((bool)mDaojishiLeftImg)
					{
						mDaojishiLeftImg.color = color;
					}
					if ((bool)mDaojishiRightImg)
					{
						mDaojishiRightImg.color = color;
					}
					mDaojishiQuanImg.color = color;
					mDaojishiNumTextH.color = color;
					mDaojishiVerticalBKGImg.color = (IsResultBgImgColor ? StartDealingBgImgColor : color);
					if (IsResultBgImgColor)
					{
						IsResultBgImgColor = false;
					}
					float num2 = 65f * (CurTimeCount / TimeClip[0]);
					if ((bool)mDaojishiLeftImg)
					{
						mDaojishiLeftImg.rectTransform.sizeDelta = new Vector2(num2, 18f);
					}
					if ((bool)mDaojishiRightImg)
					{
						mDaojishiRightImg.rectTransform.sizeDelta = new Vector2(num2, 18f);
					}
				}
			}
			if (IsStartDealing && CountForDealingSHow < Time.realtimeSinceStartup)
			{
				mDaojishiStopTextV.enabled = false;
				mDaojishiVerticalBKGImg.enabled = false;
				mBuzhidaoshishaRoot.gameObject.SetActive(value: false);
				IsStartDealing = false;
			}
		}

		/// <summary>
		/// Same writes as SetConfirmBetText.
		/// </summary>
		public void SetConfirmBet(long amount, bool jump, float delay = 0f)
		{
			if ((bool)mConfirmBetTextH && (bool)mConfirmBetTextV)
			{
				if (jump)
				{
					LetTextNumberJump(mConfirmBetTextH, amount, delay);
					LetTextNumberJump(mConfirmBetTextV, amount, delay);
				}
				else
				{
					mConfirmBetTextH.text = WelrovoUtils.CountByDot(amount);
					mConfirmBetTextV.text = WelrovoUtils.CountByDot(amount);
				}
			}
		}

		/// <summary>
		/// Same writes as SetTotalBetText, and the animated path also starts at once.
		/// </summary>
		public void SetTotalChips(long amount, bool jump, float delay)
		{
			if ((bool)mTotalChipsTextH && (bool)mTotalChipsTextV)
			{
				if (jump)
				{
					LetTextNumberJump(mTotalChipsTextH, amount);
					LetTextNumberJump(mTotalChipsTextV, amount);
				}
				else
				{
					mTotalChipsTextH.text = WelrovoUtils.CountByDot(amount);
					mTotalChipsTextV.text = WelrovoUtils.CountByDot(amount);
				}
			}
		}

		/// <summary>
		/// Same setup as StartCount with countTime as the count. It sets no caption, so the info
		/// texts keep their previous text.
		/// </summary>
		public void CountForStartDealing(int startTime, int countTime)
		{
			CountForDealingSHow = 0f;
			IsStartDealing = false;
			CurCount = Time.realtimeSinceStartup;
			IsCount = true;
			CurTimeCount = countTime;
			mDaojishiInfoTextH.enabled = true;
			mDaojishiInfoTextV.enabled = true;
			if ((bool)mDaojishiQuanImg)
			{
				mDaojishiQuanImg.rectTransform.parent.gameObject.SetActive(value: true);
			}
			mDaojishiNumTextH.enabled = true;
			mDaojishiNumTextV.enabled = true;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mBuzhidaoshishaRoot.gameObject.SetActive(value: true);
			mDaojishiVerticalBKGImg.enabled = true;
		}

		/// <summary>
		/// Same effect as SetCountPaused.
		/// </summary>
		public void PauseCount(bool a)
		{
			IsCount = !a;
		}

		/// <summary>
		/// Unity calls this when the object is destroyed. It clears the same references as
		/// ReleaseReferences.
		/// </summary>
		private void OnDestroy()
		{
			mPlayerInfoTextH = null;
			mPlayerInfoTextV = null;
			mPlayerNumbTextH = null;
			mPlayerNumbTextV = null;
			mTotalChipsTextH = null;
			mTotalChipsTextV = null;
			mConfirmBetTextH = null;
			mConfirmBetTextV = null;
			mLimitInfoTextH = null;
			mLimitInfoTextV = null;
			mPeriodeTextH = null;
			mPeriodeTextV = null;
			mTimeInfoText = null;
			mDaojishiInfoTextH = null;
			mDaojishiInfoTextV = null;
			mDaojishiStopTextH = null;
			mDaojishiStopTextV = null;
			mDaojishiNumTextH = null;
			mDaojishiNumTextV = null;
			mDaojishiLeftImg = null;
			mDaojishiRightImg = null;
			mDaojishiQuanImg = null;
			mDaojishiVerticalBKGImg = null;
			mBuzhidaoshishaRoot = null;
			TweenerLst = null;
		}

		/// <summary>
		/// Same steps as CountForStart.
		/// </summary>
		public void CountForStarting(int startTime, int countTime)
		{
			mDaojishiInfoTextH.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			mDaojishiInfoTextV.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			StartCount(startTime, countTime);
		}

		public void SetTitleText(string title)
		{
			mTitleText.text = title;
		}
	}
}
