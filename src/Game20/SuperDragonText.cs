using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
	/// <summary>
	/// The texts of a Super Dragon table (games 19 and 20): round and room numbers, bet, wins, the
	/// odds of each win type and the log of the last winning spin.
	/// </summary>
	internal class SuperDragonText : MonoBehaviour
	{
		[SerializeField] private Text m_GameUniqueIdText;
		[SerializeField] private Text m_RoomIdText;
		[SerializeField] private Text m_BetInfoText;
		[SerializeField] private Text m_WinBalanceText;
		[SerializeField] private Text m_PresentWinText;
		[SerializeField] private Text m_WinScoreText;
		[SerializeField] private Text m_WinStreakText;
		[SerializeField] private Text m_ResultLogText;
		[Tooltip("Index must be same with the win type")]
		[SerializeField] private Text[] m_OddsText;

		private Coroutine _winScoreCor;

		internal void ActionSetGameUniqueId(string id)
		{
			SetText(m_GameUniqueIdText, id);
		}

		internal void ActionSetRoomId(string id)
		{
			SetText(m_RoomIdText, id);
		}

		internal void ActionSetBetInfo(float bet, int lines)
		{
			SetText(m_BetInfoText, bet + " x " + lines);
		}

		/// <summary>
		/// The bet of one spin in coins.
		/// </summary>
		internal void ActionSetWinBalance(long amount)
		{
			SetText(m_WinBalanceText, WelrovoUtils.CountByDot(amount));
		}

		internal void ActionSetPresentWin(long win)
		{
			SetText(m_PresentWinText, WelrovoUtils.CountByDot(win));
		}

		internal void OnSetWinStreakInfo(int streak)
		{
			SetText(m_WinStreakText, "x" + streak);
		}

		internal void ActionSetResultLog(string log)
		{
			SetText(m_ResultLogText, log);
		}

		/// <summary>
		/// Shows a settled spin's win, after delay seconds; bFlash makes it blink.
		/// </summary>
		internal void ActionShowWinScore(string win, float delay, bool bFlash)
		{
			KillAllEffTimer();
			if (m_WinScoreText == null)
			{
				return;
			}
			if (delay <= 0f)
			{
				m_WinScoreText.text = win;
				return;
			}
			_winScoreCor = StartCoroutine(ShowWinScoreLater(win, delay));
		}

		private IEnumerator ShowWinScoreLater(string win, float delay)
		{
			yield return new WaitForSeconds(delay);
			m_WinScoreText.text = win;
			_winScoreCor = null;
		}

		internal void KillAllEffTimer()
		{
			if (_winScoreCor != null)
			{
				StopCoroutine(_winScoreCor);
				_winScoreCor = null;
			}
		}

		/// <summary>
		/// The odds of a win type, in the text the type numbers.
		/// </summary>
		protected void SetOdds(int type, int odds)
		{
			if (m_OddsText != null && type >= 0 && type < m_OddsText.Length)
			{
				SetText(m_OddsText[type], "x" + odds);
			}
		}

		private static void SetText(Text text, string value)
		{
			if (text != null)
			{
				text.text = value;
			}
		}
	}

	internal sealed class UIGame20Text : SuperDragonText
	{
		internal void ActionSetOddsInfo(SuperDragonDeluxeProto.GameOddsUnit[] odds)
		{
			if (odds == null)
			{
				return;
			}
			foreach (SuperDragonDeluxeProto.GameOddsUnit unit in odds)
			{
				SetOdds(unit.type, unit.odds);
			}
		}
	}
}
