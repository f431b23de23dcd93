/*
 * Drives a game table's text panel. It writes the player name, balance, bet, limits, period and
 * win/lose labels, each mirrored to an H and a V copy. It also runs a one-second countdown whose
 * number, tick sound and background colour change as it runs. Callers start the countdown with
 * StartBetCountdown, StartWaitCountdown, StartCountdown or SyncCountdown, and switch phase with
 * ShowStopStatus, ShowDealingStatus and ShowResultStatus. Update shares CurTimeCount, CurCount,
 * IsCount and IsRecetCount with these methods, performs each per-second step and calls
 * ShowIsWinAni on the root once the count drops below zero. Animated number changes go through
 * MovPlayerConfirmBetText and are recorded so StopAllTweens can kill them.
 */
namespace Game12
{
	using UnityEngine;
	using System.Collections.Generic;
	using UnityEngine.UI;
	using DG.Tweening;

	public class UIGame12TextInfo : MonoBehaviour
	{
		#region Variables
		[SerializeField]
		private Text                   mTitleText;					//标题

		[SerializeField]
		private Text					mPlayerInfoTextH;	//名字和账户信息
		[SerializeField]
		private Text					mPlayerInfoTextV;

		[SerializeField]
		private Text					mPlayerNumbTextH;	//当前玩家账户金额
		[SerializeField]
		private Text					mPlayerNumbTextV;

		[SerializeField]
		private Image					mPlayerHeadImage;	//头像

		[SerializeField]
		private Text					mConfirmBetTextH;		//当前玩家押注状况
		[SerializeField]
		private Text					mConfirmBetTextV;

		[SerializeField]
		private Text					mLimitInfoTextH;		//盘口信息
		[SerializeField]
		private Text					mLimitInfoTextV;

		[SerializeField]
		private Text					mPeriodeTextH;		//期数信息
		[SerializeField]
		private Text					mPeriodeTextV;

		/// <summary>
		/// Holds the realtimeSinceStartup moment at which Update next decrements CurTimeCount;
		/// StartCountdown sets it to the current time so the first step happens at once.
		/// </summary>
		private float					CurCount = 0;		//倒计时更新速度计时器
		private float 					TimeCount = 0;
		[SerializeField]
		private Text					mDaojishiInfoTextH;	//倒计时信息显示（如等待发牌等）
		[SerializeField]
		private Text					mDaojishiInfoTextV;

		[SerializeField]
		private Text					mDaojishiStopTextH;	//倒计时最后停止显示信息
		[SerializeField]
		private Text					mDaojishiStopTextV;

		[SerializeField]
		private Text					mDaojishiNumTextH;	//倒计时倒数显示
		[SerializeField]
		private Text					mDaojishiNumTextV;

		/// <summary>
		/// Index 0 is the top of the green band and the highest value SyncCountdown accepts,
		/// indexes 1 and 2 bound the yellow band, and index 3 is the lowest value SyncCountdown
		/// accepts.
		/// </summary>
		private float[] 				TimeClip = {80f,40f,15f,0f};		//倒计时断点
		private float					CurTimeCount = 80f;					//当前倒计时数字
		private bool					IsChangeColor;						//倒计时是否允许改变
		private bool					IsRecetCount;						//是否重新开始倒计时
		private bool					IsCount;							//是否在倒计时
		/// <summary>
		/// Starts false, so the first step that falls in 1..11 only arms it and plays no sound; it
		/// is cleared again when the count ends.
		/// </summary>
		private bool					IsTick;								//是否播放倒计时滴答声
		private bool					IsTimer;

		[SerializeField]
		private Text					mWinLoseText;						//赢得多少分

		[SerializeField]
		private Image					mDaojishiVerticalBKGImg;			//倒计时背景图（左右不一样） 竖屏使用
		[SerializeField]
		private Image					mDaojishiHorizontalBKGImg;			//倒计时背景图（左右不一样）	横屏使用

		private Color					ResultStatusBgImgColor = new Color (1f, 0.7607843f, 0f);		//派发筹码时，倒计时背景图颜色
		private Color					StartDealingBgImgColor = new Color (0.023529412f, 0.7254902f, 0.7490196f);		//发牌时，倒计时背景图颜色
		/// <summary>
		/// One-shot flag set by ShowStopStatus: the next coloured step paints
		/// StartDealingBgImgColor instead of the band colour, then clears the flag.
		/// </summary>
		private bool					IsResultBgImgColor;					//是否显示开奖时的背景图颜色

		private bool					IsStartDealing; 					//记录一下发牌阶段，做特殊处理
		private float					CountForDealingSHow;				//发牌阶段显示文字时间
		private float					StartDealingShowTextTime = 3f;		//发牌显示时间

		/// <summary>
		/// Every tween started by MovPlayerConfirmBetText is added here and stays until
		/// StopAllTweens clears the list.
		/// </summary>
		private List<Tweener>			TweenerLst = new List<Tweener>();	//用来记录当前在运行的且应该被杀掉的tweener
		#endregion

		#region Monobehaviour API
		private void Start ()
		{
			if (mPlayerHeadImage)
			{
				// Missing account info, or a null or empty icon string, leaves id 0; otherwise the
				// string is parsed as the numeric icon id.
				int iconid = 0;
				ClientProto.AccountBaseInfo baseInfo = LoginManager.GetInstance().GetAccountBaseInfo();
				if (baseInfo != null)
				{
					string icon = baseInfo.icon;
					if (icon == null || (icon != null && icon.Length == 0))
					{
						iconid = 0;
					}
					else
					{
						iconid = int.Parse(icon);
					}
				}
				Sprite headSprite = UIManager.GetHeadIconSprite(iconid);
				mPlayerHeadImage.sprite = headSprite;
			}

			mDaojishiInfoTextH.color = Color.black;
		}

		private void Update()
		{
			if (TimeCount <= Time.realtimeSinceStartup)			//检查是否要开始更新倒数
			{
				TimeCount = Time.realtimeSinceStartup + 1f;
			}
			if (IsCount)
			{
				// Runs once per second of real time, or at once when IsRecetCount was set by
				// SyncCountdown or ShowStopStatus; realtimeSinceStartup keeps the pace independent
				// of Time.timeScale.
				if (CurCount <= Time.realtimeSinceStartup || IsRecetCount)		//倒数计时
				{
					IsRecetCount = false;
					// The tick sounds only for displayed values 1 through 11, and only after
					// IsTick has been armed by an earlier step.
					if(1f <= CurTimeCount && CurTimeCount <= 11f && IsTick)
					{
						SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(OglokSoundId.OGLOK_TICK));
					}
					else
					{
						if(!IsTick)IsTick = true;
						if(!IsTimer)IsTimer = true;
					}
					// A count of 0 becomes -1 here: counting and ticks stop, the win animation is
					// requested, and the clamp below still displays (0). A count already below
					// zero skips both the decrement and the colour change.
					if (CurTimeCount >= 0)		//变现数字张弛感
					{
						--CurTimeCount;
						if(CurTimeCount < 0)
						{
							IsCount = false;
							IsTick = false;
							UIGame12Root.Instance.ShowIsWinAni();
						}
						IsChangeColor = true;
						CurCount = Time.realtimeSinceStartup + 1f;
					}
					else
					{
						IsChangeColor = false;
					}
					if (IsChangeColor)
						CurTimeCount = Mathf.Clamp( CurTimeCount, 0, CurTimeCount);
					mDaojishiNumTextH.text = "(" + CurTimeCount + ")";
					mDaojishiNumTextV.text = "(" + CurTimeCount + ")";

					if (IsChangeColor)		//变换背景颜色
					{
						Color color = Color.green;
						float num = 0;

						// Green band, 80 down to just above 40: red rises from 0 to 1. For
						// example, 60 gives r = (80-60)/40 = 0.5, so the colour is (0.5, 1, 0).
						if (TimeClip[0] >= CurTimeCount && CurTimeCount > TimeClip[1])
						{
							color = Color.green;
							num = 1f * (TimeClip[0] - CurTimeCount) / (TimeClip[0] - TimeClip[1]);
							color.r = num;
						}

						else if (TimeClip[1] >= CurTimeCount && CurTimeCount > TimeClip[2])
						{
							// Yellow band, 40 down to just above 15: green falls from 1 toward 0.
							// For example, 30 gives g = 1 - (40-30)/25 = 0.6, so the colour is (1,
							// 0.6, 0).
							color = new Color(1,1,0);
							num = 1f - 1f * (TimeClip[1] - CurTimeCount) / (TimeClip[1] - TimeClip[2]);
							color.g = num;
						}

						else
						{
							// Values of 15 and below, and any value above 80, stay red.
							color = Color.red;
						}
						// After ShowStopStatus, this paints the dealing colour for that single
						// final step, so the stop display does not turn red.
						mDaojishiVerticalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : color;
						mDaojishiHorizontalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : color;
						if(IsResultBgImgColor)
							IsResultBgImgColor = false;
					}
				}
			}
		}
		private void OnDestroy()
		{
			mPlayerInfoTextH            = null;
			mPlayerInfoTextV            = null;
			mPlayerNumbTextH            = null;
			mPlayerNumbTextV            = null;
			mConfirmBetTextH            = null;
			mConfirmBetTextV            = null;
			mLimitInfoTextH				= null;
			mLimitInfoTextV				= null;
			mPeriodeTextH               = null;
			mPeriodeTextV               = null;
			mDaojishiInfoTextH           = null;
			mDaojishiInfoTextV           = null;
			mDaojishiStopTextH           = null;
			mDaojishiStopTextV           = null;
			mDaojishiNumTextH            = null;
			mDaojishiNumTextV            = null;
			mDaojishiVerticalBKGImg = null;
			mDaojishiHorizontalBKGImg = null;

			TweenerLst = null;
		}
		#endregion

		#region Public Function
		//标题
		public void SetTitle(string title)
		{
			mTitleText.text = title;
		}

		//名字和账户信息
		public void UpdatePlayerInfo(string playerName, long amount, bool isTween, float delay)
		{
			// The amount label is only updated when its name label exists. With isTween set, the
			// amount animates from the label's current number; otherwise it is written at once.
			if (mPlayerInfoTextH)
			{
				mPlayerInfoTextH.text = playerName;
				if (mPlayerNumbTextH)
				{
					if (isTween)
						MovPlayerConfirmBetText(mPlayerNumbTextH, amount, delay, -1f);
					else
						mPlayerNumbTextH.text = WelrovoUtils.CountByDot(amount);
				}
			}
			if (mPlayerInfoTextV)
			{
				mPlayerInfoTextV.text = playerName;
				if (mPlayerNumbTextV)
				{
					if (isTween)
						MovPlayerConfirmBetText(mPlayerNumbTextV, amount, delay, -1f);
					else
						mPlayerNumbTextV.text = WelrovoUtils.CountByDot(amount);
				}
			}
		}

		//当前玩家押注状况
		public void UpdateConfirmBet(long amount, bool isTween, float delay = 0f)
		{
			// Both copies must be present; otherwise nothing is updated.
			if (mConfirmBetTextH && mConfirmBetTextV)
			{
				if (isTween)
				{
					MovPlayerConfirmBetText(mConfirmBetTextH, amount, delay, -1f);
					MovPlayerConfirmBetText(mConfirmBetTextV, amount, delay, -1f);
				}
				else
				{
					mConfirmBetTextH.text = WelrovoUtils.CountByDot(amount);
					mConfirmBetTextV.text = WelrovoUtils.CountByDot(amount);
				}
			}
		}

		//盘口信息
		public void SetLimitInfo(long min, long max)
		{
			if (mLimitInfoTextH)
				mLimitInfoTextH.text = Game7.UIGame7Config.GetKg(min) + "-" + Game7.UIGame7Config.GetKg(max);
			if (mLimitInfoTextV)
				mLimitInfoTextV.text = Game7.UIGame7Config.GetKg(min) + "-" + Game7.UIGame7Config.GetKg(max);
		}

		//期数信息
		public void SetPeriodText(string period)
		{
			if (mPeriodeTextH)
				mPeriodeTextH.text = period;
			if (mPeriodeTextV)
				mPeriodeTextV.text = period;
		}

		//赢得多少分
		public void UpdateWinLose(long score = 0L)
		{
			mWinLoseText.text = WelrovoUtils.CountByDot(score);
			// Zero counts as a win and is shown green.
			if (score >= 0L)
				mWinLoseText.color = Color.green;
			else
				mWinLoseText.color = Color.red;
		}

		//暂停或继续倒计时
		public void SetCountPause(bool pause)
		{
			IsCount = !pause;
		}

		//同步倒计时数字
		public void SyncCountdown(int count)
		{
			// Values outside 0..80 are ignored. IsRecetCount forces an immediate step that
			// decrements, so syncing 30 displays (29) on the next frame.
			if (TimeClip[0] >= count && count >= TimeClip[3])
			{
				CurTimeCount = count;
				IsRecetCount = true;
				IsCount = true;
			}
		}

		//开始押注倒计时
		public void StartBetCountdown(int total, int remain)
		{
			mDaojishiInfoTextH.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			mDaojishiInfoTextV.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			StartCountdown(total, remain);
		}

		//等待倒计时
		public void StartWaitCountdown(int total, int remain)
		{
			mDaojishiInfoTextH.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			mDaojishiInfoTextV.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			StartCountdown(total, remain);
		}

		public void StartCountdown(int total, int remain)
		{
			CountForDealingSHow = 0f;
			IsStartDealing = false;
			// Because CurCount is set to the current time, the next Update steps at once: a remain
			// of 20 shows as (19) on the first frame.
			CurCount = Time.realtimeSinceStartup;
			IsCount = true;
			CurTimeCount = remain;
			mDaojishiInfoTextH.enabled = true;
			mDaojishiInfoTextV.enabled = true;
			mDaojishiNumTextH.enabled = true;
			mDaojishiNumTextV.enabled = true;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
		}

		//停止押注
		public void ShowStopStatus()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
			// With the count at 0 and IsRecetCount set, the next Update (if counting is still on)
			// drops the count to -1. That ends counting and calls ShowIsWinAni, while
			// IsResultBgImgColor keeps the step in the dealing colour.
			CurTimeCount = 0f;
			IsRecetCount = true;
			IsResultBgImgColor = true;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = true;
			mDaojishiStopTextH.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_STOP);
			mDaojishiStopTextH.color = Color.black;
			mDaojishiStopTextV.enabled = true;
			mDaojishiStopTextV.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_STOP);
			mDaojishiStopTextV.color = Color.black;
			mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
			mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
			IsStartDealing = true;
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
		}

		//发牌阶段
		public void ShowDealingStatus()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
			// IsRecetCount is cleared, so any remaining step waits for the next one-second mark
			// instead of running at once.
			IsRecetCount = false;
			CurTimeCount = 0f;
			IsStartDealing = true;
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = true;
			mDaojishiStopTextH.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_DEALING);
			mDaojishiStopTextH.color = Color.black;
			mDaojishiStopTextV.enabled = true;
			mDaojishiStopTextV.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_DEALING);
			mDaojishiStopTextV.color = Color.black;
			mDaojishiVerticalBKGImg.color = StartDealingBgImgColor;
			mDaojishiHorizontalBKGImg.color = StartDealingBgImgColor;
		}

		//开奖阶段
		public void ShowResultStatus()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
			// A value of -1 is already below zero, so a still-running Update skips the decrement
			// and the colour change and leaves the result colour set below.
			CurTimeCount = -1f;
			IsRecetCount = false;
			IsStartDealing = false;
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
			mDaojishiHorizontalBKGImg.color = ResultStatusBgImgColor;
		}

		//杀掉所有正在运行的tweener
		public void StopAllTweens()
		{
			print("text info stop tween now");
			// Kill(false) stops each tween without completing it, so its OnComplete does not write
			// the final value; each label keeps whatever interim number it was showing.
			for (int i = 0; i < TweenerLst.Count; i++)
			{
				if (TweenerLst[i] != null)
					TweenerLst[i].Kill(false);
			}
			TweenerLst.Clear();
		}
		#endregion

		#region Private Function
		//玩家押注改变  玩家押注状况
		private Tweener MovPlayerConfirmBetText(Text t, long l, float f = 0, float f2 = -1)
		{
			var target = t; 	//当前需要进行改变的UI
			var bol    = l;		//目标数字

			// -1 is the sentinel that selects the configured default tween duration.
			if (f2 == -1) f2 = Game7.UIGame7Config.TWEEN_TIME_TEXTJUMP;

			long it = 0;
			// The current value is read back from the label: the part after the last ':' with
			// commas removed. If that text does not parse as a number, no tween runs and the target
			// is written at once.
			var us = target.text.Split(':');
			if (long.TryParse(us[us.Length - 1].Replace(",", string.Empty), out it))
			{
				// The label already shows the target: no tween is started and null is returned.
				if (it == bol)
				{
					return null;
				}
				Tweener tw = null;
				// Interim values pass through float and are truncated to long, so large amounts
				// may be approximate while tweening; OnComplete writes the exact long target.
				tw = DOTween.To((x) =>
					{ target.text = WelrovoUtils.CountByDot((long) x); }, (float)it, (float)bol, f2).SetDelay(f).OnComplete(() =>
					{ target.text = WelrovoUtils.CountByDot(bol); });
				TweenerLst.Add(tw);
				return tw;
			}
			target.text = WelrovoUtils.CountByDot(bol);
			return null;
		}
		#endregion
	}
}
