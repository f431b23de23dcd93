/*
 * Drives a Unity UI panel for a timed betting round: paired H and V text fields show the player
 * name and balance, confirmed bet, bet limits, game id and win or loss, and a countdown area
 * switches between counting, dealing, stop and result displays. Callers set values through the
 * Show methods. Balances and bets can be counted up or down with DOTween via SetNumAsyn, which
 * records each tween so HideAnimations can kill it. The countdown is a per-second tick in Update,
 * driven by flags and counters that SetDaojishiInfoShow, SetCurCountTime, SetCountPause and the
 * phase methods set. When the count passes zero, Update stops counting and calls
 * UIGame13Root.Instance.ShowNoMoreBet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using DG.Tweening;
using DG;
namespace Game13
{
	public class UIGame13TextInfo : MonoBehaviour {

		[SerializeField]private Text mTitleText;

		[SerializeField]private Text mPlayerInfoTextH;
		[SerializeField]private Text mPlayerInfoTextV;

		[SerializeField]private Text mPlayerNumbTextH;
		[SerializeField]private Text mPlayerNumbTextV;

		[SerializeField]private Image mPlayerHeadImage;

		[SerializeField]private Text mConfirmBetTextH;
		[SerializeField]private Text mConfirmBetTextV;

		[SerializeField]private Text mLimitInfoTextH;
		[SerializeField]private Text mLimitInfoTextV;

		[SerializeField]private Text mPeriodeTextH;
		[SerializeField]private Text mPeriodeTextV;

		[SerializeField]private Text mDaojishiInfoTextH;
		[SerializeField]private Text mDaojishiInfoTextV;
		[SerializeField]private Text mDaojishiStopTextH;
		[SerializeField]private Text mDaojishiStopTextV;
		[SerializeField]private Text mDaojishiNumTextH;
		[SerializeField]private Text mDaojishiNumTextV;

		[SerializeField]private Text mWinLoseText;

		[SerializeField]private Image mDaojishiVerticalBKGImg;
		[SerializeField]private Image mDaojishiHorizontalBKGImg;




		/// <summary>
		/// CurCount is the realtimeSinceStartup value at which the next countdown tick is due;
		/// Update moves it one second ahead after each tick.
		/// </summary>
		float CurCount = 0, TimeCount = 0;
		/// <summary>
		/// Countdown band limits in seconds, from high to low: above 40 up to 80 fades green to
		/// yellow, above 15 up to 40 fades yellow to red, and 15 or below is solid red. The first
		/// and last entries also bound what SetCurCountTime accepts.
		/// </summary>
		float[] TimeClip = new float[]{ 80,40,15,0};
		/// <summary>
		/// A value of -1 is the result state set by ShowGameResult, which Update does not
		/// decrement.
		/// </summary>
		float CurTimeCount = 80;//当前血操作剩余时间
		bool IsChangeColor = false;
		/// <summary>
		/// When set, Update runs a tick on its next frame even if CurCount is not yet due, then
		/// clears the flag.
		/// </summary>
		bool IsRecetCount = false;
		bool IsCount = false;
		/// <summary>
		/// Gates the tick sound: a pass with this false plays nothing and sets it, so the first
		/// tick after a countdown starts or ends is always silent.
		/// </summary>
		bool IsTick = false;
		bool IsTimer = false;
		bool IsResultBgImgColor = false;
		bool IsStartDealing = false;
		float CountForDealingSHow = 0;
		float StartDealingShowTextTime = 3;

		/// <summary>
		/// Background colours for the result phase (ShowGameResult) and for the dealing and stop
		/// phases (ShowGameCountDown, ShowGameResultTime).
		/// </summary>
		Color ResultStatusBgImgColor = new Color (1, 0.7607843f, 0, 1);
		Color StartDealingBgImgColor = new Color (0.023529412f, 0.7254902f, 0.7490196f, 1);
		List<Tweener> TweenerLst = new List<Tweener>();

		/// <summary>
		/// Writes the same text to whichever of the two game id labels is assigned and skips a
		/// missing one.
		/// </summary>
		public void ShowGameID(string text){
			if(mPeriodeTextH)
				mPeriodeTextH.text = text;
			if(mPeriodeTextV)
				mPeriodeTextV.text = text;
		}

		public void SetTextContent(string text)
		{
			// Requires mTitleText to be assigned, since there is no null check here.
			mTitleText.text = text;
		}

		/// <summary>
		/// 玩家信息资料;
		/// </summary>
		public void ShowPlayerInfo(string playerName,long money,bool isTween,float startDelay){
			// Each number label is updated only when its matching name label is assigned. With
			// isTween the balance counts from the value currently shown; otherwise it is written
			// at once through CountByDot.
			if (mPlayerInfoTextH) {
				mPlayerInfoTextH.text = playerName;
				if (mPlayerNumbTextH) {
					if (isTween) {
						SetNumAsyn (mPlayerNumbTextH, money, startDelay);
					} else {
						mPlayerNumbTextH.text = WelrovoUtils.CountByDot (money);
					}
				}
			}

			if (mPlayerInfoTextV) {
				mPlayerInfoTextV.text = playerName;
				if (mPlayerNumbTextV) {
					if (isTween) {
						SetNumAsyn (mPlayerNumbTextV, money, startDelay);
					} else {
						mPlayerNumbTextV.text = WelrovoUtils.CountByDot (money);
					}
				}
			}
		}

		private void Start()
		{
			// The head icon id comes from the account's icon string. Null, empty or missing
			// account info gives 0; anything else goes through int.Parse, which throws on a
			// non-numeric string.
			if (mPlayerHeadImage) {
				var id = 0;
				AccountBaseInfo accountBaseInfo = LoginManager.GetInstance().GetAccountBaseInfo();
				if (accountBaseInfo != null)
				{
					string headGateID = accountBaseInfo.icon;//获得头像/
					if (headGateID == null || (headGateID != null && headGateID.Length == 0))
					{
						id = 0;
					}
					else
					{
						id = int.Parse(headGateID);
					}
				}
				var image = UIManager.GetHeadIconSprite (id);
				mPlayerHeadImage.sprite = image;
			}
			mDaojishiInfoTextH.color = Color.black;//倒计时全部都是猎者是黑色 颜色变化在mDaojishiNumText/mDaojishiNumText
		}

		public void ShowBetCoin(long money,bool isTween,float startDelay = 0){
			// Both bet labels must be assigned, or neither is touched.
			if (mConfirmBetTextH && mConfirmBetTextV) {
				if (isTween) {
					SetNumAsyn (mConfirmBetTextH, money, startDelay);
					SetNumAsyn (mConfirmBetTextV, money, startDelay);
				} else {
					mConfirmBetTextH.text = WelrovoUtils.CountByDot (money);
					mConfirmBetTextV.text = WelrovoUtils.CountByDot (money);
				}
			}
		}

		public void ShowLimitMinMax(long minimumLimit, long maximumLimit)
		{
			if(mLimitInfoTextH)
			{
				// Shown as min-max, with each bound formatted by Game7.UIGame7Config.GetKg.
				mLimitInfoTextH.text = Game7.UIGame7Config.GetKg(minimumLimit) + "-" + Game7.UIGame7Config.GetKg(maximumLimit);
			}
			if(mLimitInfoTextV)
			{
				mLimitInfoTextV.text = Game7.UIGame7Config.GetKg(minimumLimit) + "-" + Game7.UIGame7Config.GetKg(maximumLimit);
			}
		}


		/// <summary>
		/// 等待时间倒计时
		/// </summary>
		/// <param name="daojishiNum">Daojishi number..</param>
		public void ShowTitleGameTime(int startTime,int daojishiNum){
			mDaojishiInfoTextH.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);
			mDaojishiInfoTextV.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_WAITE);

			SetDaojishiInfoShow (startTime, daojishiNum);
		}
		/// <summary>
		/// 倒计时开始
		/// </summary>
		/// <param name="daojishiNum">Daojishi number.</param>
		public void ShowTableGameTime(int startTime,int daojishiNum)
		{
			mDaojishiInfoTextH.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);
			mDaojishiInfoTextV.text = LocManager.GetInstance().GetText(RouletteTextId.KEY_GAME7_TIME_START);

			SetDaojishiInfoShow (startTime, daojishiNum);
		}

		/// <summary>
		/// Restarts the countdown. Setting CurCount to now makes the next Update tick at once, so
		/// with daojishiNum 30 the label shows (29) on the first frame, tinted yellow with green 1
		/// - (40 - 29) / 25 = 0.56.
		/// </summary>
		public void SetDaojishiInfoShow(int startTime,int daojishiNum){
			CountForDealingSHow = 0;
			IsStartDealing = false;
			CurCount = Time.realtimeSinceStartup ;
			IsCount = true;
			CurTimeCount = daojishiNum;
			mDaojishiInfoTextH.enabled = true;
			mDaojishiInfoTextV.enabled = true;
			mDaojishiNumTextH.enabled = true;
			mDaojishiNumTextV.enabled = true;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
		}

		/// <summary>
		/// 设置倒计时暂停
		/// </summary>
		public void SetCountPause(bool isPause)
		{
			// Pausing leaves CurCount as it is, so on resume a tick whose time has already passed
			// runs on the next frame.
			IsCount = !isPause;
		}


		/// <summary>
		/// 设置倒计时停止 倒计时显示为-1
		/// </summary>
		public void ShowGameResult()
		{
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
			// With the count at -1, Update takes its no-decrement branch, so the result colour set
			// below is not replaced by a countdown colour.
			CurTimeCount = -1;
			IsRecetCount = false;
			IsStartDealing = false;//操作阶段 -> 洗牌阶段 IsStartDealing->false
			mDaojishiInfoTextH.enabled = false;
			mDaojishiInfoTextV.enabled = false;
			mDaojishiNumTextH.enabled = false;
			mDaojishiNumTextV.enabled = false;
			mDaojishiStopTextH.enabled = false;
			mDaojishiStopTextV.enabled = false;
			mDaojishiVerticalBKGImg.color = ResultStatusBgImgColor;
			mDaojishiHorizontalBKGImg.color = ResultStatusBgImgColor;
		}

		/// <summary>
		/// region等开始显示等待阶段
		/// </summary>
		public void ShowGameCountDown(){
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
			IsRecetCount = false;
			// If counting is still on, the next due tick takes this 0 to -1, stops the count and
			// calls ShowNoMoreBet.
			CurTimeCount = 0;
			IsStartDealing = true;
			CountForDealingSHow = Time.realtimeSinceStartup + StartDealingShowTextTime;//几秒显示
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

		/// <summary>
		/// 结果阶段显示
		/// </summary>
		public void ShowGameResultTime(){
			mDaojishiVerticalBKGImg.enabled = true;
			mDaojishiHorizontalBKGImg.enabled = true;
			CurTimeCount = 0;
			// If counting is on, IsRecetCount forces that final tick on the next frame: 0 drops to
			// -1, counting stops, ShowNoMoreBet is called, the label shows (0), and
			// IsResultBgImgColor keeps the dealing colour rather than red.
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

		/// <summary>
		/// 玩家赢钱结果
		/// </summary>
		/// <param name="winLoseMoney">Win lose money.</param>
		public void ShowWinCoin(long winLoseMoney = 0)
		{
			mWinLoseText.text = WelrovoUtils.CountByDot (winLoseMoney);

			// Zero counts as a win and is shown green.
			if (winLoseMoney >= 0) {
				mWinLoseText.color = Color.green;
			} else {
				mWinLoseText.color = Color.red;
			}
		}



		/// <summary>
		/// A duration of -1 means the shared Game7.UIGame7Config.TWEEN_TIME_TEXTJUMP is used.
		/// </summary>
		private Tweener SetNumAsyn(Text target, long bol, float startDelay = 0, float duration = -1)
		{
			if(duration == -1)
				duration = Game7.UIGame7Config.TWEEN_TIME_TEXTJUMP;
			long curBol= 0;
			// The start value is read back from the label: the part after the last ':' with commas
			// removed, so "Bet: 1,200" parses as 1200, because long.TryParse allows leading
			// spaces. If parsing fails, nothing is written and null is returned.
			string[] arr = target.text.Split(':');
			if(long.TryParse(arr[arr.Length-1].Replace(",", string.Empty), out curBol))
			{
				// Equal values start no tween.
				if(curBol == bol)
					return null;

				Tweener tempTween = null;
				tempTween = DOTween.To (delegate(float obj) {
					// The tween runs on a float, so each step is truncated to a long before it is
					// formatted.
					long PreBet = (long)obj;
					long Awards = PreBet;
					target.text = WelrovoUtils.CountByDot(Awards);
				}, curBol, bol, duration).SetDelay(startDelay)
					.OnComplete (() => {
						target.text = WelrovoUtils.CountByDot (bol);});
				
				// Kept so HideAnimations can kill the tween before it finishes.
				TweenerLst.Add (tempTween);
				
				return tempTween;
				}
				return null;
		}

		void Update()
		{
			if (TimeCount <= Time.realtimeSinceStartup) {
				TimeCount = Time.realtimeSinceStartup + 1;
			}
			if(IsCount){
				// A tick runs once a second according to CurCount, or at once when IsRecetCount is
				// set.
				if (CurCount <= Time.realtimeSinceStartup || IsRecetCount) {
					IsRecetCount = false;
					// The sound plays while 1 to 11 seconds remain before the decrement, so it
					// accompanies the labels (10) down to (0).
					if (1 <= CurTimeCount && CurTimeCount <= 11 && IsTick) {
						SoundManager.GetInstance ().Play_SE (LocManager.GetInstance ().GetSoundName (SicboSoundId.SICBO_TICK)); //设置倒出音效
					} else {
						if (!IsTick) {
							IsTick = true;
						}

						if (!IsTimer) {
							IsTimer = true;
						}
					}

					// Only a non-negative count decrements, and reaching -1 ends the countdown.
					// The -1 state from ShowGameResult takes the else branch, where CurCount is
					// not advanced.
					if (CurTimeCount >= 0)
					{
						CurTimeCount--;
						if (CurTimeCount < 0)
						{
							IsCount = false;
							IsTick = false;
							UIGame13Root.Instance.ShowNoMoreBet();
						}

						IsChangeColor = true;
						CurCount = Time.realtimeSinceStartup+ 1;
					}
					else
					{
						IsChangeColor = false;
					}
					if (IsChangeColor)
						CurTimeCount = Mathf.Clamp (CurTimeCount, 0, CurTimeCount);
					mDaojishiNumTextH.text = "(" + CurTimeCount + ")";
					mDaojishiNumTextV.text = "(" + CurTimeCount + ")";

					if (IsChangeColor) {
						Color targetColor = Color.green;
						float colorFloat = 0;

						// Example: at 60 the colour is (0.5, 1, 0), green with red (80 - 60) / 40;
						// at 20 it is (1, 0.2, 0), yellow with green 1 - 20 / 25; at 15 or below
						// it is red.
						if (TimeClip [0] >= CurTimeCount && CurTimeCount > TimeClip [1]) {
							targetColor = Color.green;
							colorFloat = (1.0f * (TimeClip [0] - CurTimeCount) / (TimeClip [0] - TimeClip [1]));
							targetColor.r = colorFloat;
						} else if(TimeClip [1] >= CurTimeCount && CurTimeCount > TimeClip [2]) {
							targetColor = new Color (255f / 255f, 255f / 255f, 0f / 255, 1);
							colorFloat = 1 - (1.0f * (TimeClip [1] - CurTimeCount) / (TimeClip [1] -TimeClip [2]));
							targetColor.g = colorFloat;
						} else {
							targetColor = Color.red;
						}

						// After ShowGameResultTime, one pass keeps the dealing colour instead of the
						// countdown colour. The flag is then cleared, so later passes use the
						// gradient.
						mDaojishiVerticalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : targetColor;
						mDaojishiHorizontalBKGImg.color = IsResultBgImgColor ? StartDealingBgImgColor : targetColor;

						if(IsResultBgImgColor){
							IsResultBgImgColor = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// 设置当前倒计时时间（用于断线重连）;
		/// 时间小于11秒自动播放声音.
		/// </summary>
		/// <param name="time">Time.</param>
		public void SetCurCountTime(int time)
		{
			// Accepts only 0 to 80 inclusive and ignores other values. The forced tick decrements
			// at once, so SetCurCountTime(25) shows (24) on the next frame.
			if(TimeClip[0] >= time && time >= TimeClip[3])
			{
				CurTimeCount = time ; //当前血操作剩余时间
				IsRecetCount = true;
				IsCount = true;
			}
		}

		public void HideAnimations()
		{
			print ("text info stop tween now");
			// Null entries are skipped, and the list is emptied so the next call starts with no
			// entries.
			for (int i = 0; i < TweenerLst.Count; i++) {
				if (TweenerLst [i] != null) {
					TweenerLst[i].Kill ();
				}
			}
			TweenerLst.Clear ();
		}

		private void OnDestroy()
		{
			// HideAnimations and tweened updates must run before this, because TweenerLst is set
			// to null here as well.
			mPlayerInfoTextH = null;
			mPlayerInfoTextV = null;
			mPlayerNumbTextH = null;
			mPlayerNumbTextV = null;
			mConfirmBetTextH = null;
			mConfirmBetTextV = null;
			mLimitInfoTextH = null;
			mLimitInfoTextV = null;
			mPeriodeTextH = null;
			mPeriodeTextV = null;
			mDaojishiInfoTextH = null;
			mDaojishiInfoTextV = null;
			mDaojishiStopTextH = null;
			mDaojishiStopTextV = null;
			mDaojishiNumTextH = null;
			mDaojishiNumTextV = null;
			mDaojishiVerticalBKGImg = null;
			mDaojishiHorizontalBKGImg = null;
			TweenerLst = null;
		}
			
	}

}
