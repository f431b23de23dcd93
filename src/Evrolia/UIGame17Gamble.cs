/*
 * Drives the gamble screen of a card game: it shows the stake and the possible wins, flips up to
 * five cards, lists past results, and passes colour or suit picks and leave requests to
 * UIGame17Root. Every widget exists twice, once for a horizontal and once for a vertical layout,
 * and each setter writes both copies, skipping any copy that is not assigned. OnEnable wires the
 * buttons and resets the card row and the idle deadline, and OnDisable undoes both, so the
 * listeners are never added twice. Update watches that deadline and calls GambleLeave when the
 * player stays idle too long. Number changes run as DOTween tweens that are kept in one shared
 * list, so StopGambleNumberTween can kill them all.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace Evrolia
{
	using enCardSelect = Game17New.EmGambleColor;

	sealed internal class UIGame17Gamble : MonoBehaviour
	{
		/// <summary>
		/// Widgets of the horizontal layout. Each one has a field of the same name ending in V in
		/// the vertical block below, and every method updates both.
		/// </summary>
		[Header("Horizontal")]
		[Space(10)]
		[SerializeField]
		private GameObject m_GambleWinRoot;

		[SerializeField]
		private GameObject m_OnlyPlayerHaveRoot;

		[SerializeField]
		private Button m_GambleRedButton;

		[SerializeField]
		private Button m_GambleBlackButton;

		[SerializeField]
		private Button m_GambleHongButton;

		[SerializeField]
		private Button m_GambleFangButton;

		[SerializeField]
		private Button m_GambleMeiButton;

		[SerializeField]
		private Button m_GambleHeiButton;

		[SerializeField]
		private Button m_GambleLeaveButton;

		[SerializeField]
		private Text m_GambleAmountText;

		[SerializeField]
		private Text m_GambleSuitToWinText;

		[SerializeField]
		private Text m_GambleColorToWinText;

		[SerializeField]
		private Text m_GambleLeaveWinText;

		/// <summary>
		/// Result slots. SetGambleHistoryData fills them from the newest entry onward and hides any
		/// slot it has no data for.
		/// </summary>
		[SerializeField]
		private Image[] m_HistoryImg;

		/// <summary>
		/// Card slots are filled from index 4 down to 0 through _curShowIndex, and each slot pairs
		/// with the animator at the same index in m_CardAni.
		/// </summary>
		[SerializeField]
		private Image[] m_CardImg;

		[SerializeField]
		private Animator[] m_CardAni;

		[Header("Vertical")]
		[Space(10)]
		[SerializeField]
		private GameObject m_GambleWinRootV;

		[SerializeField]
		private GameObject m_OnlyPlayerHaveRootV;

		[SerializeField]
		private Button m_GambleRedButtonV;

		[SerializeField]
		private Button m_GambleBlackButtonV;

		[SerializeField]
		private Button m_GambleHongButtonV;

		[SerializeField]
		private Button m_GambleFangButtonV;

		[SerializeField]
		private Button m_GambleMeiButtonV;

		[SerializeField]
		private Button m_GambleHeiButtonV;

		[SerializeField]
		private Button m_GambleLeaveButtonV;

		[SerializeField]
		private Text m_GambleAmountTextV;

		[SerializeField]
		private Text m_GambleSuitToWinTextV;

		[SerializeField]
		private Text m_GambleColorToWinTextV;

		[SerializeField]
		private Text m_GambleLeaveWinTextV;

		[SerializeField]
		private Image[] m_HistoryImgV;

		[SerializeField]
		private Image[] m_CardImgV;

		[SerializeField]
		private Animator[] m_CardAniV;

		/// <summary>
		/// Sprite sheets. History values index m_HistorySpt directly, and m_CardSpt is indexed
		/// through the lookup in GetCardSpr.
		/// </summary>
		[Header("Resource")]
		[Space(10)]
		[SerializeField]
		private Sprite[] m_HistorySpt;

		[SerializeField]
		private Sprite[] m_CardSpt;

		/// <summary>
		/// Card IDs in this table's order. GetCardSpr finds the position of an ID here and turns
		/// that position into an index in m_CardSpt.
		/// </summary>
		private int[] _carValue = { 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 49, 50, 51, 52, 53, 54, 55, 56, 57, 58, 59, 60, 61 };

		/// <summary>
		/// Animator state played on a card slot when its card is turned face up.
		/// </summary>
		private string _aniName = "DragonsTurnCard";

		/// <summary>
		/// Real-time deadline for the idle timeout. -1 means the timer is off, and every player
		/// action pushes it forward by ConstantDragon.limitGambleTimeOut.
		/// </summary>
		private float _fLastPlayerDoTime = -1f;

		/// <summary>
		/// Next card slot to fill. It starts at 4 and counts down, and once it drops below 0
		/// SetGambleGameCard returns without doing anything.
		/// </summary>
		private int _curShowIndex;

		/// <summary>
		/// Every running number or scale tween, kept so StopGambleNumberTween can kill them. The
		/// completion callbacks remove their own entries from this list.
		/// </summary>
		private List<Tweener> _tweenerLst = new List<Tweener>();

		private void BtClick_CardSelect_BLACK()
		{
			OnGambleSelect(enCardSelect.enCardSelect_BLACK);
		}

		private void BtClick_CardSelect_FANGKUAI()
		{
			OnGambleSelect(enCardSelect.enCardSelect_FANGKUAI);
		}

		private void BtClick_CardSelect_MEIHUA()
		{
			OnGambleSelect(enCardSelect.enCardSelect_MEIHUA);
		}

		private void BtClick_CardSelect_HEITAO()
		{
			OnGambleSelect(enCardSelect.enCardSelect_HEITAO);
		}

		private void BtClick_CardSelect_HONGXIN()
		{
			OnGambleSelect(enCardSelect.enCardSelect_HONGXIN);
		}

		private void BtClick_CardSelect_RED()
		{
			OnGambleSelect(enCardSelect.enCardSelect_RED);
		}

		/// <summary>
		/// Called from OnEnable. It sets every card back to the face-down pose, resets the slot
		/// index to 4, starts the idle deadline, and adds the click handlers that OnDisable removes
		/// again.
		/// </summary>
		private void InitGamble()
		{
			if (m_CardAni != null)
			{
				for (int idx = 0; idx < m_CardAni.Length; idx++)
				{
					m_CardAni[idx].SetBool("BackDefalut", true);
				}
			}
			if (m_CardAniV != null)
			{
				for (int idx = 0; idx < m_CardAniV.Length; idx++)
				{
					m_CardAniV[idx].SetBool("BackDefalut", true);
				}
			}
			_curShowIndex = 4;
			_fLastPlayerDoTime = Time.realtimeSinceStartup + ConstantDragon.limitGambleTimeOut;

			if (m_GambleRedButton != null)
				m_GambleRedButton.onClick.AddListener(BtClick_CardSelect_RED);

			if (m_GambleRedButtonV != null)
				m_GambleRedButtonV.onClick.AddListener(BtClick_CardSelect_RED);

			if (m_GambleBlackButton != null)
				m_GambleBlackButton.onClick.AddListener(BtClick_CardSelect_BLACK);

			if (m_GambleBlackButtonV != null)
				m_GambleBlackButtonV.onClick.AddListener(BtClick_CardSelect_BLACK);

			if (m_GambleHeiButton != null)
				m_GambleHeiButton.onClick.AddListener(BtClick_CardSelect_HEITAO);

			if (m_GambleHeiButtonV != null)
				m_GambleHeiButtonV.onClick.AddListener(BtClick_CardSelect_HEITAO);

			if (m_GambleHongButton != null)
				m_GambleHongButton.onClick.AddListener(BtClick_CardSelect_HONGXIN);

			if (m_GambleHongButtonV != null)
				m_GambleHongButtonV.onClick.AddListener(BtClick_CardSelect_HONGXIN);

			if (m_GambleMeiButton != null)
				m_GambleMeiButton.onClick.AddListener(BtClick_CardSelect_MEIHUA);

			if (m_GambleMeiButtonV != null)
				m_GambleMeiButtonV.onClick.AddListener(BtClick_CardSelect_MEIHUA);

			if (m_GambleFangButton != null)
				m_GambleFangButton.onClick.AddListener(BtClick_CardSelect_FANGKUAI);

			if (m_GambleFangButtonV != null)
				m_GambleFangButtonV.onClick.AddListener(BtClick_CardSelect_FANGKUAI);

			if (m_GambleLeaveButton != null)
				m_GambleLeaveButton.onClick.AddListener(BtClick_GambleLeave);

			if (m_GambleLeaveButtonV != null)
				m_GambleLeaveButtonV.onClick.AddListener(BtClick_GambleLeave);

			HideGambleResult();
		}

		internal void ShowGambleResult()
		{
			if (m_GambleWinRoot != null)
			{
				m_GambleWinRoot.SetActive(true);
			}
			if (m_GambleWinRootV != null)
			{
				m_GambleWinRootV.SetActive(true);
			}
		}

		internal void HideGambleResult()
		{
			if (m_GambleWinRoot != null)
			{
				m_GambleWinRoot.SetActive(false);
			}
			if (m_GambleWinRootV != null)
			{
				m_GambleWinRootV.SetActive(false);
			}
		}

		/// <summary>
		/// Plays the click sound and hands the chosen colour or suit to UIGame17Root. Deciding the
		/// result and calling back SetGambleGameCard is left to that class.
		/// </summary>
		private void OnGambleSelect(enCardSelect card)
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
			UIGame17Root.Instance().OnGambleSelect(card);
		}

		internal void SetGambleSuitToWin(long amount)
		{
			if (m_GambleSuitToWinText != null)
			{
				m_GambleSuitToWinText.text = WelrovoUtils.CountByDot(amount);
			}
			if (m_GambleSuitToWinTextV != null)
			{
				m_GambleSuitToWinTextV.text = WelrovoUtils.CountByDot(amount);
			}
		}

		internal void SetGambleColorToWin(long amount)
		{
			if (m_GambleColorToWinText != null)
			{
				m_GambleColorToWinText.text = WelrovoUtils.CountByDot(amount);
			}
			if (m_GambleColorToWinTextV != null)
			{
				m_GambleColorToWinTextV.text = WelrovoUtils.CountByDot(amount);
			}
		}

		internal void SetGambleLeaveWin(long amount)
		{
			if (m_GambleLeaveWinText != null)
			{
				m_GambleLeaveWinText.text = WelrovoUtils.CountByDot(amount);
			}
			if (m_GambleLeaveWinTextV != null)
			{
				m_GambleLeaveWinTextV.text = WelrovoUtils.CountByDot(amount);
			}
		}

		internal void EnableGambleHave(bool b)
		{
			if (m_OnlyPlayerHaveRoot != null)
			{
				m_OnlyPlayerHaveRoot.SetActive(b);
			}
			if (m_OnlyPlayerHaveRootV != null)
			{
				m_OnlyPlayerHaveRootV.SetActive(b);
			}
		}

		internal void SetGamblePlayerMoney(long amount)
		{
			if (m_GambleAmountText != null)
			{
				m_GambleAmountText.text = WelrovoUtils.CountByDot(amount);
			}
			if (m_GambleAmountTextV != null)
			{
				m_GambleAmountTextV.text = WelrovoUtils.CountByDot(amount);
			}
		}

		/// <summary>
		/// Shows one dealt card in the current slot of both layouts and plays the flip from its
		/// start (normalized time 0). It then moves to the next slot on the left and restarts the
		/// idle deadline, because a card arriving counts as player activity.
		/// </summary>
		internal void SetGambleGameCard(enCardSelect enCard, int cardID)
		{
			// The range check uses only the horizontal array. After five cards the index is -1, so
			// any further call returns here.
			if (_curShowIndex < 0 || _curShowIndex >= m_CardImg.Length)
			{
				return;
			}
			m_CardImg[_curShowIndex].sprite = GetCardSpr(cardID);
			if (m_CardImgV != null)
			{
				m_CardImgV[_curShowIndex].sprite = m_CardImg[_curShowIndex].sprite;
			}
			m_CardAni[_curShowIndex].SetBool("BackDefalut", false);
			m_CardAni[_curShowIndex].Play(_aniName, 0, 0);
			if (m_CardAniV != null)
			{
				m_CardAniV[_curShowIndex].SetBool("BackDefalut", false);
				m_CardAniV[_curShowIndex].Play(_aniName, 0, 0);
			}
			_curShowIndex--;
			_fLastPlayerDoTime = Time.realtimeSinceStartup + ConstantDragon.limitGambleTimeOut;
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_GAMBLE_TURN));
		}

		/// <summary>
		/// Copies the history values so the caller's array is left unchanged, reverses the copy,
		/// and shows one sprite per entry. A null array hides every slot in both layouts.
		/// </summary>
		internal void SetGambleHistoryData(int[] data)
		{
			if (m_HistoryImg == null)
			{
				return;
			}
			if (data == null)
			{
				for (int i = 0; i < m_HistoryImg.Length; i++)
				{
					m_HistoryImg[i].gameObject.SetActive(false);
				}
				if (m_HistoryImgV != null)
				{
					for (int i = 0; i < m_HistoryImgV.Length; i++)
					{
						m_HistoryImgV[i].gameObject.SetActive(false);
					}
				}
				return;
			}
			int[] data2 = data.Clone() as int[];
			// In-place reversal that stops when the two indices meet. For [a,b,c], step i=0 swaps
			// with j=2 to give [c,b,a], and step i=1 has j=1 and breaks. This puts the last entry
			// of data into slot 0.
			for (int i = 0; i < data2.Length; i++)
			{
				int j = data2.Length - 1 - i;
				if (j <= i)
				{
					break;
				}
				int temp = data2[i];
				data2[i] = data2[j];
				data2[j] = temp;
			}
			// When there are more entries than slots, only the first ones after the reversal are
			// shown, which are the last entries of the original array.
			int iMax = Mathf.Min(data2.Length, m_HistoryImg.Length);
			for (int i = 0; i < iMax; i++)
			{
				m_HistoryImg[i].sprite = m_HistorySpt[data2[i]];
				m_HistoryImg[i].gameObject.SetActive(true);
			}
			for (int i = iMax; i < m_HistoryImg.Length; i++)
			{
				m_HistoryImg[i].gameObject.SetActive(false);
			}
			if (m_HistoryImgV != null)
			{
				iMax = Mathf.Min(data2.Length, m_HistoryImgV.Length);
				for (int i = 0; i < iMax; i++)
				{
					m_HistoryImgV[i].sprite = m_HistorySpt[data2[i]];
					m_HistoryImgV[i].gameObject.SetActive(true);
				}
				for (int i = iMax; i < m_HistoryImgV.Length; i++)
				{
					m_HistoryImgV[i].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// The same button does two things. While auto mode is on it leaves the gamble, and
		/// otherwise it switches auto mode on.
		/// </summary>
		private void BtClick_GambleLeave()
		{
			SoundManager.GetInstance().Play_SE(LocManager.GetInstance().GetSoundName(FiveDragonSoundId.FIVEDRAGON_CLICK));
			if (UIGame17Root.Instance().IsGambleAuto())
			{
				UIGame17Root.Instance().GambleLeave();
			}
			else
			{
				UIGame17Root.Instance().GambleAuto();
			}
		}

		/// <summary>
		/// When the deadline passes, GambleLeave is called and the deadline is moved 20 seconds
		/// ahead rather than switched off, so the leave request repeats every 20 seconds until a
		/// player action or OnDisable resets it.
		/// </summary>
		private void Update()
		{
			if (_fLastPlayerDoTime != -1f && _fLastPlayerDoTime < Time.realtimeSinceStartup)
			{
				UIGame17Root.Instance().GambleLeave();
				_fLastPlayerDoTime = Time.realtimeSinceStartup + 20f;
			}
		}

		private void OnEnable()
		{
			InitGamble();
		}

		/// <summary>
		/// Turns the timer off and removes all button listeners, so the next OnEnable adds exactly
		/// one handler per button.
		/// </summary>
		void OnDisable()
		{
			_fLastPlayerDoTime = -1;
			if (m_GambleRedButton != null)
				m_GambleRedButton.onClick.RemoveAllListeners();

			if (m_GambleRedButtonV != null)
				m_GambleRedButtonV.onClick.RemoveAllListeners();

			if (m_GambleBlackButton != null)
				m_GambleBlackButton.onClick.RemoveAllListeners();

			if (m_GambleBlackButtonV != null)
				m_GambleBlackButtonV.onClick.RemoveAllListeners();

			if (m_GambleHeiButton != null)
				m_GambleHeiButton.onClick.RemoveAllListeners();

			if (m_GambleHeiButtonV != null)
				m_GambleHeiButtonV.onClick.RemoveAllListeners();

			if (m_GambleHongButton != null)
				m_GambleHongButton.onClick.RemoveAllListeners();

			if (m_GambleHongButtonV != null)
				m_GambleHongButtonV.onClick.RemoveAllListeners();

			if (m_GambleMeiButton != null)
				m_GambleMeiButton.onClick.RemoveAllListeners();

			if (m_GambleMeiButtonV != null)
				m_GambleMeiButtonV.onClick.RemoveAllListeners();

			if (m_GambleFangButton != null)
				m_GambleFangButton.onClick.RemoveAllListeners();

			if (m_GambleFangButtonV != null)
				m_GambleFangButtonV.onClick.RemoveAllListeners();

			if (m_GambleLeaveButton != null)
				m_GambleLeaveButton.onClick.RemoveAllListeners();

			if (m_GambleLeaveButtonV != null)
				m_GambleLeaveButtonV.onClick.RemoveAllListeners();
		}

		/// <summary>
		/// Finds the position n of the ID in _carValue and reorders it by index = (n % 13) * 4 + n
		/// / 13. For example, ID 33 is at n=0 and gives index 0, and ID 1 is at n=13 and gives
		/// index 1. An ID not in the table leaves n at 0, and the clamp keeps the index inside
		/// m_CardSpt.
		/// </summary>
		private Sprite GetCardSpr(int carValue)
		{
			int n = 0;
			for (int i = 0; i < _carValue.Length; i++)
			{
				if (_carValue[i] == carValue)
				{
					n = i;
					break;
				}
			}
			int i1 = n / 13;
			int i2 = n % 13;
			int idx = i2 * 4 + i1;
			idx = Mathf.Clamp(idx, 0, m_CardSpt.Length - 1);
			return m_CardSpt[idx];
		}

		/// <summary>
		/// DOTween's Kill() with no argument does not run OnComplete, so killed tweens leave the
		/// text at whatever value it showed when they stopped.
		/// </summary>
		internal void StopGambleNumberTween()
		{
			for (int i = 0; i < _tweenerLst.Count; i++)
			{
				if (_tweenerLst[i] != null)
				{
					_tweenerLst[i].Kill();
				}
			}
			_tweenerLst.Clear();
		}

		/// <summary>
		/// Counts the stake text up or down from the value it shows now to the new amount, after a
		/// delay of ConstantDragon.fTimeUnit.
		/// </summary>
		internal void OnGambleStartWithAmount(long amount)
		{
			if (m_GambleAmountText != null)
			{
				// The implicit bool test on a Unity object is also false for a destroyed object,
				// which the != null test above does not catch.
				if (m_GambleAmountText)
				{
					long target = 0;
					// Commas are removed before parsing. If parsing fails, target stays 0 and the
					// tween starts from zero.
					long.TryParse(m_GambleAmountText.text.Replace(",", string.Empty), out target);

					Tweener tweener = null;
					// The closure uses the local tweener so the callback can remove its own entry
					// from the list. When the tween finishes, the text is set to the exact
					// formatted amount.
					tweener = m_GambleAmountText.TweenTextNumber(target, amount, false).OnComplete(
						() =>
						{
							if (_tweenerLst.Contains(tweener))
								_tweenerLst.Remove(tweener);
							tweener = null;
							m_GambleAmountText.text = WelrovoUtils.CountByDot(amount);
						}).SetDelay(ConstantDragon.fTimeUnit);
					_tweenerLst.Add(tweener);
				}
			}

			if (m_GambleAmountTextV != null)
			{
				if (m_GambleAmountTextV)
				{
					long target = 0;
					long.TryParse(m_GambleAmountTextV.text.Replace(",", string.Empty), out target);

					Tweener tweener = null;
					tweener = m_GambleAmountTextV.TweenTextNumber(target, amount, false).OnComplete(
						() =>
						{
							if (_tweenerLst.Contains(tweener))
								_tweenerLst.Remove(tweener);
							tweener = null;
							m_GambleAmountTextV.text = WelrovoUtils.CountByDot(amount);
						}).SetDelay(ConstantDragon.fTimeUnit);
					_tweenerLst.Add(tweener);
				}
			}
		}

		/// <summary>
		/// Tweens the colour-win text in both layouts from its current value to the new amount,
		/// after the same delay as the stake.
		/// </summary>
		internal void ResultOfTheGamble(long amount)
		{
			if (m_GambleColorToWinText)
			{
				long target = 0;
				long.TryParse(m_GambleColorToWinText.text.Replace(",", string.Empty), out target);

				Tweener tweener = null;
				tweener = m_GambleColorToWinText.TweenTextNumber(target, amount, false)
					.OnComplete(
						() =>
						{
							if (_tweenerLst.Contains(tweener))
								_tweenerLst.Remove(tweener);
							tweener = null;
							m_GambleColorToWinText.text = WelrovoUtils.CountByDot(amount);
						}).SetDelay(ConstantDragon.fTimeUnit);
				_tweenerLst.Add(tweener);
			}

			if (m_GambleColorToWinTextV)
			{
				long target = 0;
				long.TryParse(m_GambleColorToWinTextV.text.Replace(",", string.Empty), out target);

				Tweener tweener = null;
				tweener = m_GambleColorToWinTextV.TweenTextNumber(target, amount, false)
					.OnComplete(
						() =>
						{
							if (_tweenerLst.Contains(tweener))
								_tweenerLst.Remove(tweener);
							tweener = null;
							m_GambleColorToWinTextV.text = WelrovoUtils.CountByDot(amount);
						}).SetDelay(ConstantDragon.fTimeUnit);
				_tweenerLst.Add(tweener);
			}
		}

		/// <summary>
		/// Restores a row of cards at once. The slots are filled from 4 downward, one per array
		/// entry, and each flip animation jumps to its last frame (normalized time 1) so the cards
		/// show face up with no visible turn. The idle deadline is not changed here.
		/// </summary>
		internal void OnWinGambleWithAmount(int[] cardArr)
		{
			if (cardArr == null)
			{
				return;
			}
			_curShowIndex = 4;
			// The loop ends at whichever limit comes first: the end of cardArr or the first slot
			// (index 0).
			for (int i = 0; i < cardArr.Length && 0 <= _curShowIndex && _curShowIndex < m_CardImg.Length; i++)
			{
				m_CardImg[_curShowIndex].sprite = GetCardSpr(cardArr[i]);
				if (m_CardImgV != null)
				{
					m_CardImgV[_curShowIndex].sprite = m_CardImg[_curShowIndex].sprite;
				}
				m_CardAni[_curShowIndex].SetBool("BackDefalut", false);
				m_CardAni[_curShowIndex].Play(_aniName, 0, 1f);
				if (m_CardAniV != null)
				{
					m_CardAniV[_curShowIndex].SetBool("BackDefalut", false);
					m_CardAniV[_curShowIndex].Play(_aniName, 0, 1f);
				}
				_curShowIndex--;
			}
		}

		/// <summary>
		/// Same count-up as ResultOfTheGamble, applied to the suit-win text.
		/// </summary>
		internal void OnGambleStartWithCardAmount(long amount)
		{
			if (m_GambleSuitToWinText)
			{
				long target = 0;
				long.TryParse(m_GambleSuitToWinText.text.Replace(",", string.Empty), out target);

				Tweener tweener = null;
				tweener = m_GambleSuitToWinText.TweenTextNumber(target, amount, false)
					.OnComplete(
						() =>
						{
							if (_tweenerLst.Contains(tweener))
								_tweenerLst.Remove(tweener);
							tweener = null;
							m_GambleSuitToWinText.text = WelrovoUtils.CountByDot(amount);
						}).SetDelay(ConstantDragon.fTimeUnit);
				_tweenerLst.Add(tweener);
			}

			if (m_GambleSuitToWinTextV)
			{
				long target = 0;
				long.TryParse(m_GambleSuitToWinTextV.text.Replace(",", string.Empty), out target);

				Tweener tweener = null;
				tweener = m_GambleSuitToWinTextV.TweenTextNumber(target, amount, false)
					.OnComplete(
						() =>
						{
							if (_tweenerLst.Contains(tweener))
								_tweenerLst.Remove(tweener);
							tweener = null;
							m_GambleSuitToWinTextV.text = WelrovoUtils.CountByDot(amount);
						}).SetDelay(ConstantDragon.fTimeUnit);
				_tweenerLst.Add(tweener);
			}
		}

		/// <summary>
		/// The amount comes from ConstantDragon.CeilToLong. The text counts up from 0, is set to
		/// the exact amount, and then pulses to scale 1.5. Its final callback sets the scale back
		/// to Vector3.one.
		/// </summary>
		internal void ShowGambleLeaveWin(double fGambleMoney)
		{
			long amount = ConstantDragon.CeilToLong(fGambleMoney);

			if (m_GambleLeaveWinText != null)
			{
				Tweener tweener = null;
				Tweener tweener2 = null;
				// The pulse tween is created inside the count-up's completion callback, so it
				// starts only after the count-up ends. The same callback removes both tweens from
				// the list.
				tweener = m_GambleLeaveWinText.TweenTextNumberShort(0, amount)
					.OnComplete(
						() =>
						{
							m_GambleLeaveWinText.text = WelrovoUtils.CountByDot(amount);
							tweener2 = m_GambleLeaveWinText.PulseTextScale(1.5f).OnComplete(() =>
								{
									if (_tweenerLst.Contains(tweener))
										_tweenerLst.Remove(tweener);
									if (_tweenerLst.Contains(tweener2))
										_tweenerLst.Remove(tweener2);
									m_GambleLeaveWinText.transform.localScale = Vector3.one;
								});

						});
				_tweenerLst.Add(tweener);
				_tweenerLst.Add(tweener2);
			}

			if (m_GambleLeaveWinTextV != null)
			{
				Tweener tweener = null;
				Tweener tweener2 = null;
				tweener = m_GambleLeaveWinTextV.TweenTextNumberShort(0, amount)
					.OnComplete(
						() =>
						{
							m_GambleLeaveWinTextV.text = WelrovoUtils.CountByDot(amount);
							tweener2 = m_GambleLeaveWinTextV.PulseTextScale(1.5f).OnComplete(() =>
							{
								if (_tweenerLst.Contains(tweener))
									_tweenerLst.Remove(tweener);
								if (_tweenerLst.Contains(tweener2))
									_tweenerLst.Remove(tweener2);
								m_GambleLeaveWinTextV.transform.localScale = Vector3.one;
							});
						});
				_tweenerLst.Add(tweener);
				_tweenerLst.Add(tweener2);
			}
		}
	}
}
