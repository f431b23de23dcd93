/*
 * Shows the betting history of one period as a popup list, one row per bet. OpenHistroyItem must
 * run first: it picks bet mode or win mode from a string, stores the period number, hooks both
 * close buttons and shows the object. SetData then clears old rows, writes the title and builds
 * one row per bet from the prefab. Both the mode flag and the period are read while the rows are
 * built. CloseHistoryItem unhooks the buttons, destroys the rows and hides the popup.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;


namespace Game7
{
	/// ------------------------------------------------------------------
	/// <summary>
	/// 游戏7的历史记录详情
	/// </summary>
	/// -----------------------------------------------------------------
	public class UIGame7DataHistroyItem : MonoBehaviour
	{

        #region Common Function 公共功能

        /// <summary>
        /// 为UI文本赋值，并自动调整字体大小，以显示完全
        /// 
        /// 不要自己手动赋值，而应该调用 本方法来更改文本
        /// </summary>
        private void WriteTextValue(Text text, string str)
		{
			// A missing Text is logged and skipped, so one broken row child does not stop the
			// other fields being written.
			if( text == null )
			{
				Debug.LogError("<color=09FF00>no text now</color>");
				return;
			}
			
			text.text = str;
			
			// The size fit runs after the text is set, since it works on the new content; 16 is
			// passed as the second argument.
			UIGame7Config.AutoFixTextSize(text, 16);
		}

        #endregion 公共功能


        /// <summary>
        /// 根据bet的对象返回字符串
        /// </summary>
        public static string GetBetTypeNameByOneBet(RouletteProto.oneBet oneOneBet)
		{
			// Any betType other than 0 to 8, or a betStart that no branch matches, falls through
			// and returns this placeholder.
			string result = "error";

			if( oneOneBet == null )
			{
				return result;
			}

			switch( oneOneBet.betType )
			{
			// Type 0 is a single number and is shown as the raw betStart, e.g. betStart 17 gives
			// "17", with no lookup.
			case 0:
				result = oneOneBet.betStart + string.Empty;
				break;
			case 1:
				if( oneOneBet.betStart == UIGame7Config.BET_START_RED )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_RED);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_BLACK )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_BLACK);
				}
				break;
			case 2:
				if( oneOneBet.betStart == UIGame7Config.BET_START_SMALL )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_SMALL);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_BIG_50 
				        || oneOneBet.betStart == UIGame7Config.BET_START_BIG_2436 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_BIG);
				}
				break;
			case 3:
				if( oneOneBet.betStart == UIGame7Config.BET_START_ODD )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_ODD);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_EVEN )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_EVEN);

				}
				break;
			case 5:
				if( oneOneBet.betStart == UIGame7Config.BET_START_TWOTOONE1 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_TWOTOONE1);
					
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_TWOTOONE2 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_TWOTOONE2);
					
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_TWOTOONE3 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_TWOTOONE3);
				}
				break;
			case 7:
				// As with BIG, two betStart values each map to one label here.
				if( oneOneBet.betStart == UIGame7Config.BET_START_BIGEVEN_2436
				   || oneOneBet.betStart == UIGame7Config.BET_START_BIGEVEN_50  )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_BIGEVEN);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_BIGODD_2436 
				        || oneOneBet.betStart == UIGame7Config.BET_START_BIGODD_50 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_BIGODD);
				}
				break;
			case 8:
				if( oneOneBet.betStart == UIGame7Config.BET_START_SMALLODD )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_SMALLODD);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_SMALLEVEN )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_SMALLEVEN);
				}
				break;
			case 6:
				if( oneOneBet.betStart == UIGame7Config.BET_START_HEAD0 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_HEAD0);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_HEAD1 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_HEAD1);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_HEAD2 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_HEAD2);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_HEAD3 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_HEAD3);
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_HEAD4 )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_HEAD4);
				}
				break;
			case 4:
				if( oneOneBet.betStart == UIGame7Config.BET_START_FIRSTTWELVE )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_FIRSTTWELVE);
					
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_SECONDTWELVE )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_SECONDTWELVE);
					
				}
				else if( oneOneBet.betStart == UIGame7Config.BET_START_THIRDTWELVE )
				{
					result = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BET_TYPE_THIRDTWELVE);
				}
				break;
			}
			
			return result;
		}

        /// <summary>
        /// 获取输赢金额的字符串显示
        /// </summary>
        private string GetWinLoseStr(long winloseMoney)
        {
			string resultStr = null;

			// Only a negative amount uses the lose template; zero and positive amounts use the win
			// template. The signed value goes to CountByDot unchanged.
			if (  winloseMoney < 0 )
			{
				// Fills {WIN} and removes the colored ({NUM}) segment, so the shared template
				// shows the amount alone.
				resultStr = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_STR_LOSE).Replace("{WIN}",WelrovoUtils.CountByDot(winloseMoney)).Replace("<color=#f5e100>({NUM})</color>",string.Empty);
			}
			else 
			{
				 resultStr = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_STR_WIN).Replace("{WIN}",WelrovoUtils.CountByDot(winloseMoney)).Replace("<color=#f5e100>({NUM})</color>",string.Empty);
			}

			return resultStr;
        }


		#region Inspecter

		/// <summary>
		/// 当前 所在的期数
		/// </summary>
		private int CurProide = 0;

		/// <summary>
		/// 是否显示胜利的金额和输的金额，如果是其他显示情况，则 这个值不是true。（这就是过滤用的，根本上是先过滤最终效果）
		/// </summary>
		private bool IsShowWinValue = true;


		/// <summary>
		/// 历史记录的一条信息
		/// </summary>
		[SerializeField]
		private GameObject mTextWinGo = null;
		
		/// <summary>
		/// 单条条目的预制体
		/// </summary>
		[SerializeField]
		private GameObject mOneTiaoPrefab = null;
		
		/// <summary>
		/// 条目放在哪里的容器
		/// </summary>
		[SerializeField]
		private GameObject mValueContent = null;
		
		/// <summary>
		/// 关闭的按钮
		/// </summary>
		[SerializeField]
		private Button mCloseButton = null;

		/// <summary>
		/// A second close target, wired to the same handler as mCloseButton.
		/// </summary>
		[SerializeField]
		private Button mBkgCloseButton = null;
		
		/// <summary>
		/// 标题
		/// </summary>
		[SerializeField]
		private Text mTitleText = null;
		
		#endregion Inspecter

		
		
		#region Function


		/// <summary>
		/// 点击关闭的回调
		/// </summary>
		public void CloseHistoryItem()
		{
            // Removing the listeners matches the AddListener calls in OpenHistroyItem. Each open
            // should be paired with one close so the buttons do not keep extra handlers.
            mCloseButton.onClick.RemoveListener(this.CloseHistoryItem);
            mBkgCloseButton.onClick.RemoveListener(this.CloseHistoryItem);
            this.ClearAllData();
			this.gameObject.SetActive(false);
		}

        /// <summary>
        /// 清空显示的数据
        /// </summary>
        private void ClearAllData()
		{
			// Destroy takes effect at the end of the frame, so childCount stays fixed during the
			// loop and index-based access reaches every child. Rows added in the same frame, as
			// SetData does, sit beside the old ones until then.
			for( int index = 0 ; index < mValueContent.transform.childCount ; ++index )
			{
				UnityEngine.Object.Destroy(mValueContent.transform.GetChild(index).gameObject);
			}
		}

		#endregion Function


		#region Callback

		private void Start()
		{

		}

		/// <summary>
		/// 销毁时释放引用
		/// </summary>
		private void OnDestroy()
		{
			mOneTiaoPrefab = null;
			mValueContent = null;
			mCloseButton = null;
			mBkgCloseButton = null;
			mTitleText = null;
		}

		#endregion Callback

		#region Public Function for outer


		/// <summary>
		/// 历史详情单子的初始化工作
		/// </summary>
		public void OpenHistroyItem(int period, string windStr)
		{
            // A string that matches neither constant leaves IsShowWinValue and mTextWinGo as the
            // last open set them. A null windStr throws here.
            if (windStr.CompareTo(UIGame7Config.HISTORY_SPECIAL_TYEP_BET) == 0)
            {
                IsShowWinValue = false;
				mTextWinGo.SetActive(false);
            }
            else if (windStr.CompareTo(UIGame7Config.HISTORY_SPECIAL_TYEP_WIN) == 0)
            {
                IsShowWinValue = true;
				mTextWinGo.SetActive(true);
            }

            if (mTitleText)
            {
                // The title is blanked so nothing stale shows before SetData writes it.
                mTitleText.text = string.Empty;
            }

            mCloseButton.onClick.AddListener(this.CloseHistoryItem);
            mBkgCloseButton.onClick.AddListener(this.CloseHistoryItem);
            // Rows built later by AddData show this stored period, not a value from each bet.
            CurProide = period;
			this.gameObject.SetActive(true);		
		}

		/// <summary>
		/// 首先清空数据,要使用哪一个条数 就去获取那个，然后写值
		/// </summary>
		public void SetData(RouletteProto.HistoryBet[] arrBet, int[] shaizi)
		{
			ClearAllData();

			if (mTitleText)
			{
				// Win mode shows the result numbers from shaizi in the title; bet mode uses a
				// fixed title with no arguments.
				if (IsShowWinValue)
				{
					// Each number of the result is its own format argument: {0} is the first, {1} the second.
					mTitleText.text = string.Format(RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_WINTITLE), Array.ConvertAll(shaizi, b => (object)b));
				}
				else
				{
					mTitleText.text = RenteZo<LocManager>.GetInstance().GetText(RouletteTextId.KEY_GAME7_HISTORY_DETAIL_BETTITLE);
				}
			}
			
			// A null arrBet throws here; an empty array leaves just the title and no rows.
			for( int index = 0 ; index < arrBet.Length ; ++index )
			{
                AddData(arrBet[index]);
			}
        }

		private void AddData(RouletteProto.HistoryBet oneData)
		{
            if (mValueContent == null || mOneTiaoPrefab == null)
			{
				Debug.LogError("misssing gameObject perfab at history detail page.");
				return;
			}

            // In win mode only bets with a positive win get a row; in bet mode every bet is
            // listed.
            if (oneData.win <= 0 && IsShowWinValue == true)
            {
                return;
            }

            GameObject go = GameObject.Instantiate(mOneTiaoPrefab) as GameObject;

			if( go == null )
			{
				return ;
			}
			
			// Setting parent keeps the world transform, so scale, position and rotation are reset
			// to local defaults right after.
			go.transform.parent = mValueContent.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;

			go.transform.localRotation = Quaternion.Euler(Vector3.zero);

            try
            {
				// Win mode stamps the row with winTime, bet mode with the bet's time.
				long time = IsShowWinValue? oneData.winTime: oneData.time;

                // The value is read as milliseconds from the Unix epoch: integer division drops
                // the leftover milliseconds, then seven hours are added before formatting. For
                // example, 90061500 gives 90061 seconds, which shows as 02/01/1970  08:01:01.
                WriteTextValue(go.transform.Find("text_time").GetComponent<Text>(), new System.DateTime(1970, 1, 1).AddSeconds(time / 1000).AddHours(7).ToString("dd/MM/yyyy  HH:mm:ss"));

				WriteTextValue(go.transform.Find("text_periode").GetComponent<Text>(), CurProide+string.Empty);

				// Any bet with no matching label shows "error" in this column, not an exception.
				WriteTextValue(go.transform.Find("text_bet").GetComponent<Text>(), GetBetTypeNameByOneBet(oneData.bet));

				WriteTextValue(go.transform.Find("text_odds").GetComponent<Text>(), oneData.odds+string.Empty);

				WriteTextValue(go.transform.Find("text_amount").GetComponent<Text>(), WelrovoUtils.CountByDot(oneData.bet.betCount));

				WriteTextValue(go.transform.Find("text_winlose").GetComponent<Text>(),GetWinLoseStr(oneData.win));

				// Bet mode hides the win/lose column, though its text has been written.
				go.transform.Find("text_winlose").GetComponent<Text>().gameObject.SetActive(IsShowWinValue);

				//默认是不显示的，所以要 隐藏，现在显示出来
				go.SetActive(true);
			}
			catch (Exception exp)
			{
				Debug.LogError("<color=09FF00FF>" + exp.Message + "</color>");
				// The error is logged and rethrown. The row already added to the container stays
				// inactive, since SetActive(true) is not reached, and later bets in SetData are
				// not added.
				throw;
			}

        }

		#endregion Public Function for outer
	}
}
