/*
 * Runs the gamble screen and keeps a horizontal and a vertical layout in step. Each setter, tween
 * and card flip writes the same value to both sets of widgets and skips any widget that is
 * unassigned. Button clicks play a click sound and pass a guess or a leave request to
 * UIGame17NewRoot.Instance. The caller then sends results back through TurnCard, ShowOpenedCards,
 * SetHistory and the Set and Animate methods. Animated counters are DOTween tweeners held in
 * _tweenerLst until their completion callbacks remove them or KillAllTweens clears the list.
 * OnEnable resets the cards and an idle deadline and wires the buttons, OnDisable unwires them,
 * and Update sends a leave request when the deadline passes.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game17New
{
	using GambleColor = EmGambleColor;
	using SoundEffect = FiveDragonNewSoundId;
	/// <summary>
	/// Nearly every serialized widget comes in a horizontal and a vertical copy. The Resource
	/// sprites serve both layouts.
	/// </summary>
	internal sealed class UIGame17NewGamble : MonoBehaviour
	{
		/// <summary>
		/// Horizontal layout widgets. The card arrays are indexed by slot. TurnCard and
		/// ShowOpenedCards fill slot 4 first and do nothing for an index outside m_CardImg, so a
		/// full row needs at least five entries.
		/// </summary>
		[Header("Horizontal")]
		[Space(10f)]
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
		/// SetHistory fills these history slots from index 0 and hides any slot beyond the length
		/// of the history.
		/// </summary>
		[SerializeField]
		private Image[] m_HistoryImg;

		[SerializeField]
		private Image[] m_CardImg;

		/// <summary>
		/// Each animator needs a bool parameter named BackDefalut and a state named by _aniName. It
		/// is indexed in step with m_CardImg.
		/// </summary>
		[SerializeField]
		private Animator[] m_CardAni;

		/// <summary>
		/// Vertical mirror of the fields above. Its card arrays are indexed with the same slot as
		/// the horizontal ones, so when assigned they need at least as many entries as m_CardImg.
		/// </summary>
		[Header("Vertical")]
		[Space(10f)]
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
		/// SetHistory indexes these sprites directly by each history entry's value, so every entry
		/// must lie between 0 and Length - 1.
		/// </summary>
		[Header("Resource")]
		[Space(10f)]
		[SerializeField]
		private Sprite[] m_HistorySpt;

		/// <summary>
		/// GetCardSprite indexes this array as rank * 4 + suit, so the sprites are ordered by rank
		/// with four per rank, 52 in all for a full set.
		/// </summary>
		[SerializeField]
		private Sprite[] m_CardSpt;

		/// <summary>
		/// Last leave-win value, written by SetLeaveWin and by AnimateLeaveWin.
		/// </summary>
		private long _curWinVal;

		/// <summary>
		/// Next card slot to fill. It starts at 4 and drops by one after each card. Below 0,
		/// TurnCard does nothing until OnEnable or ShowOpenedCards sets it back to 4.
		/// </summary>
		private int _curShowIndex;

		/// <summary>
		/// 52 card codes in four runs of 13. GetCardSprite uses a code's position in this table,
		/// not the code itself, to pick the sprite.
		/// </summary>
		private int[] _carValue = new int[]
		{
			33,
			34,
			35,
			36,
			37,
			38,
			39,
			40,
			41,
			42,
			43,
			44,
			45,
			1,
			2,
			3,
			4,
			5,
			6,
			7,
			8,
			9,
			10,
			11,
			12,
			13,
			17,
			18,
			19,
			20,
			21,
			22,
			23,
			24,
			25,
			26,
			27,
			28,
			29,
			49,
			50,
			51,
			52,
			53,
			54,
			55,
			56,
			57,
			58,
			59,
			60,
			61
		};

		/// <summary>
		/// Animator state played for a flip. TurnCard starts it at normalized time 0 to run the
		/// whole flip, and ShowOpenedCards starts it at 1 to land on its last frame.
		/// </summary>
		private string _aniName = "DragonsTurnCard";

		/// <summary>
		/// Realtime deadline for the automatic leave request, where -1 means disarmed. OnEnable and
		/// TurnCard arm it, OnDisable clears it, and Update moves it 20 seconds ahead each time it
		/// fires.
		/// </summary>
		private float _fLastPlayerDoTime = -1f;

		/// <summary>
		/// Tweens started by the Animate methods. Their completion callbacks remove their own
		/// entries, and KillAllTweens empties the list. It can hold null entries.
		/// </summary>
		private List<Tweener> _tweenerLst = new List<Tweener>();

		/// <summary>
		/// Writes the value at once, with no tween. A later AnimateSuitToWin starts counting from
		/// this text because it parses the number shown.
		/// </summary>
		internal void SetSuitToWin(long value)
		{
			if (this.m_GambleSuitToWinText != null)
			{
				this.m_GambleSuitToWinText.text = WelrovoUtils.CountByDot(value);
			}
			if (this.m_GambleSuitToWinTextV != null)
			{
				this.m_GambleSuitToWinTextV.text = WelrovoUtils.CountByDot(value);
			}
		}

		/// <summary>
		/// Kill with false stops each tween without jumping to its end, so no completion callback
		/// runs and each text keeps whatever partial number it shows. Null entries are skipped.
		/// </summary>
		internal void KillAllTweens()
		{
			for (int i = 0; i < this._tweenerLst.Count; i++)
			{
				if (this._tweenerLst[i] != null)
				{
					TweenExtensions.Kill(this._tweenerLst[i], false);
				}
			}
			this._tweenerLst.Clear();
		}

		/// <summary>
		/// Count each text up or down from the number it shows now to the new value, after the
		/// Game17NewDefine.bwl delay. Both layouts share one closure, so they end on the same value.
		/// </summary>
		internal void AnimateSuitToWin(long value)
		{
			// One closure holds the target for both layouts. Each layout gets its own state object
			// so that its callback removes its own tweener and writes its own text.
			UIGame17NewGamble.SuitToWinClosure closure = new UIGame17NewGamble.SuitToWinClosure();
			closure.value = value;
			closure.owner = this;
			if (this.m_GambleSuitToWinText)
			{
				UIGame17NewGamble.SuitToWinTweenState state = new UIGame17NewGamble.SuitToWinTweenState();
				state.closure = closure;
				long currentValue = 0L;
				// Strip the thousands separators written by WelrovoUtils.CountByDot before parsing. If the parse
				// fails, the start stays at 0 and the count begins from zero.
				long.TryParse(this.m_GambleSuitToWinText.text.Replace(",", string.Empty), out currentValue);
				state.tweener = null;
				// OnComplete and SetDelay return the same tweener. It is stored in state before
				// the delay ends, so the callback can find and remove it from the list.
				state.tweener = TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isq(this.m_GambleSuitToWinText, currentValue, closure.value, false), new TweenCallback(state.OnTweenComplete)), Game17NewDefine.bwl);
				this._tweenerLst.Add(state.tweener);
			}
			// The vertical text is parsed separately, so the two counters can start from different
			// numbers yet both end on closure.value.
			if (this.m_GambleSuitToWinTextV)
			{
				UIGame17NewGamble.SuitToWinTweenStateV stateV = new UIGame17NewGamble.SuitToWinTweenStateV();
				stateV.closure = closure;
				long currentValueV = 0L;
				long.TryParse(this.m_GambleSuitToWinTextV.text.Replace(",", string.Empty), out currentValueV);
				stateV.tweener = null;
				stateV.tweener = TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isq(this.m_GambleSuitToWinTextV, currentValueV, closure.value, false), new TweenCallback(stateV.OnTweenComplete)), Game17NewDefine.bwl);
				this._tweenerLst.Add(stateV.tweener);
			}
		}

		/// <summary>
		/// The amount goes only to the big-win page. HideGambleWin undoes all three changes and
		/// runs on every OnEnable.
		/// </summary>
		internal void ShowGambleWin(long amount)
		{
			UIGame17NewBigWinPage.ShowGambleBigWin(amount);
			if (this.m_GambleWinRoot != null)
			{
				this.m_GambleWinRoot.SetActive(true);
			}
			if (this.m_GambleWinRootV != null)
			{
				this.m_GambleWinRootV.SetActive(true);
			}
		}

		/// <summary>
		/// Stores the value in _curWinVal and writes it to both texts with no animation.
		/// </summary>
		internal void SetLeaveWin(long value)
		{
			this._curWinVal = value;
			if (this.m_GambleLeaveWinText != null)
			{
				this.m_GambleLeaveWinText.text = WelrovoUtils.CountByDot(value);
			}
			if (this.m_GambleLeaveWinTextV != null)
			{
				this.m_GambleLeaveWinTextV.text = WelrovoUtils.CountByDot(value);
			}
		}

		/// <summary>
		/// Works like AnimateSuitToWin but on the amount texts. Each text starts from its parsed
		/// current number, or 0 if the parse fails, and its callback writes closure.amount.
		/// </summary>
		internal void AnimateAmount(long amount)
		{
			UIGame17NewGamble.AmountClosure closure = new UIGame17NewGamble.AmountClosure();
			closure.amount = amount;
			closure.owner = this;
			if (this.m_GambleAmountText != null)
			{
				UIGame17NewGamble.AmountTweenState state = new UIGame17NewGamble.AmountTweenState();
				state.closure = closure;
				long currentValue = 0L;
				long.TryParse(this.m_GambleAmountText.text.Replace(",", string.Empty), out currentValue);
				state.tweener = null;
				state.tweener = TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isq(this.m_GambleAmountText, currentValue, closure.amount, false), new TweenCallback(state.OnTweenComplete)), Game17NewDefine.bwl);
				this._tweenerLst.Add(state.tweener);
			}
			if (this.m_GambleAmountTextV != null)
			{
				UIGame17NewGamble.AmountTweenStateV stateV = new UIGame17NewGamble.AmountTweenStateV();
				stateV.closure = closure;
				long currentValueV = 0L;
				long.TryParse(this.m_GambleAmountTextV.text.Replace(",", string.Empty), out currentValueV);
				stateV.tweener = null;
				stateV.tweener = TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isq(this.m_GambleAmountTextV, currentValueV, closure.amount, false), new TweenCallback(stateV.OnTweenComplete)), Game17NewDefine.bwl);
				this._tweenerLst.Add(stateV.tweener);
			}
		}

		/// <summary>
		/// Finds the code's position in _carValue, splits it into suit = index / 13 and rank =
		/// index % 13, and maps it to rank * 4 + suit. Code 1 is at position 13, which gives suit
		/// 1, rank 0 and sprite 1. Code 61 is at position 51, which gives suit 3, rank 12 and
		/// sprite 51. A code missing from the table keeps index 0 and returns sprite 0.
		/// </summary>
		private Sprite GetCardSprite(int cardValue)
		{
			int index = 0;
			for (int i = 0; i < this._carValue.Length; i++)
			{
				if (this._carValue[i] == cardValue)
				{
					index = i;
					break;
				}
			}
			int suit = index / 13;
			int rank = index % 13;
			int spriteIndex = rank * 4 + suit;
			// With fewer than 52 sprites, every higher index is clamped to the last sprite.
			spriteIndex = Mathf.Clamp(spriteIndex, 0, this.m_CardSpt.Length - 1);
			return this.m_CardSpt[spriteIndex];
		}

		/// <summary>
		/// Works like AnimateSuitToWin on the color-to-win texts. Both callbacks write the shared
		/// closure.value.
		/// </summary>
		internal void AnimateColorToWin(long value)
		{
			UIGame17NewGamble.ColorToWinClosure closure = new UIGame17NewGamble.ColorToWinClosure();
			closure.value = value;
			closure.owner = this;
			if (this.m_GambleColorToWinText)
			{
				UIGame17NewGamble.ColorToWinTweenState state = new UIGame17NewGamble.ColorToWinTweenState();
				state.closure = closure;
				long currentValue = 0L;
				long.TryParse(this.m_GambleColorToWinText.text.Replace(",", string.Empty), out currentValue);
				state.tweener = null;
				state.tweener = TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isq(this.m_GambleColorToWinText, currentValue, closure.value, false), new TweenCallback(state.OnTweenComplete)), Game17NewDefine.bwl);
				this._tweenerLst.Add(state.tweener);
			}
			if (this.m_GambleColorToWinTextV)
			{
				UIGame17NewGamble.ColorToWinTweenStateV stateV = new UIGame17NewGamble.ColorToWinTweenStateV();
				stateV.closure = closure;
				long currentValueV = 0L;
				long.TryParse(this.m_GambleColorToWinTextV.text.Replace(",", string.Empty), out currentValueV);
				stateV.tweener = null;
				stateV.tweener = TweenSettingsExtensions.SetDelay<Tweener>(TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isq(this.m_GambleColorToWinTextV, currentValueV, closure.value, false), new TweenCallback(stateV.OnTweenComplete)), Game17NewDefine.bwl);
				this._tweenerLst.Add(stateV.tweener);
			}
		}

		/// <summary>
		/// If the horizontal slots are unassigned, nothing happens, even when vertical slots exist.
		/// </summary>
		internal void SetHistory(int[] history)
		{
			if (this.m_HistoryImg == null)
			{
				return;
			}
			// A null history hides every slot in both layouts. An empty array passes this check,
			// and the loops below hide all slots too.
			if (history == null)
			{
				for (int i = 0; i < this.m_HistoryImg.Length; i++)
				{
					this.m_HistoryImg[i].gameObject.SetActive(false);
				}
				if (this.m_HistoryImgV != null)
				{
					for (int j = 0; j < this.m_HistoryImgV.Length; j++)
					{
						this.m_HistoryImgV[j].gameObject.SetActive(false);
					}
				}
				return;
			}
			// Cloning leaves the caller's array unchanged. The loop swaps each k with its mirror
			// position until the two meet, so [3, 5, 9] becomes [9, 5, 3] and the last entry fills
			// slot 0.
			int[] reversed = history.Clone() as int[];
			for (int k = 0; k < reversed.Length; k++)
			{
				int opposite = reversed.Length - 1 - k;
				if (opposite <= k)
				{
					break;
				}
				int temp = reversed[k];
				reversed[k] = reversed[opposite];
				reversed[opposite] = temp;
			}
			// Shows no more entries than there are slots. With 7 entries and 5 slots, only the
			// first five reversed entries appear, and any extra slots are hidden below.
			int shownCount = Mathf.Min(reversed.Length, this.m_HistoryImg.Length);
			for (int l = 0; l < shownCount; l++)
			{
				this.m_HistoryImg[l].sprite = this.m_HistorySpt[reversed[l]];
				this.m_HistoryImg[l].gameObject.SetActive(true);
			}
			for (int m = shownCount; m < this.m_HistoryImg.Length; m++)
			{
				this.m_HistoryImg[m].gameObject.SetActive(false);
			}
			// The vertical layout uses its own slot count but the same reversed order.
			if (this.m_HistoryImgV != null)
			{
				shownCount = Mathf.Min(reversed.Length, this.m_HistoryImgV.Length);
				for (int n = 0; n < shownCount; n++)
				{
					this.m_HistoryImgV[n].sprite = this.m_HistorySpt[reversed[n]];
					this.m_HistoryImgV[n].gameObject.SetActive(true);
				}
				for (int hidden = shownCount; hidden < this.m_HistoryImgV.Length; hidden++)
				{
					this.m_HistoryImgV[hidden].gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// There are twelve click handlers, and they differ only in the selection passed to
		/// SelectCard. Each horizontal handler sends the same value as its vertical partner.
		/// </summary>
		private void OnHeiClick()
		{
			this.SelectCard(GambleColor.enCardSelect_HEITAO);
		}

		private void OnHongClick()
		{
			this.SelectCard(GambleColor.enCardSelect_HONGXIN);
		}

		/// <summary>
		/// Disarms the idle deadline and removes the listeners that OnEnable added. Pairing this
		/// with OnEnable stops handlers from stacking when the screen is enabled again.
		/// RemoveAllListeners clears only listeners added from script.
		/// </summary>
		private void OnDisable()
		{
			this._fLastPlayerDoTime = -1f;
			if (this.m_GambleRedButton != null)
			{
				this.m_GambleRedButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleRedButtonV != null)
			{
				this.m_GambleRedButtonV.onClick.RemoveAllListeners();
			}
			if (this.m_GambleBlackButton != null)
			{
				this.m_GambleBlackButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleBlackButtonV != null)
			{
				this.m_GambleBlackButtonV.onClick.RemoveAllListeners();
			}
			if (this.m_GambleHeiButton != null)
			{
				this.m_GambleHeiButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleHeiButtonV != null)
			{
				this.m_GambleHeiButtonV.onClick.RemoveAllListeners();
			}
			if (this.m_GambleHongButton != null)
			{
				this.m_GambleHongButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleHongButtonV != null)
			{
				this.m_GambleHongButtonV.onClick.RemoveAllListeners();
			}
			if (this.m_GambleMeiButton != null)
			{
				this.m_GambleMeiButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleMeiButtonV != null)
			{
				this.m_GambleMeiButtonV.onClick.RemoveAllListeners();
			}
			if (this.m_GambleFangButton != null)
			{
				this.m_GambleFangButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleFangButtonV != null)
			{
				this.m_GambleFangButtonV.onClick.RemoveAllListeners();
			}
			if (this.m_GambleLeaveButton != null)
			{
				this.m_GambleLeaveButton.onClick.RemoveAllListeners();
			}
			if (this.m_GambleLeaveButtonV != null)
			{
				this.m_GambleLeaveButtonV.onClick.RemoveAllListeners();
			}
		}

		private void OnMeiClick()
		{
			this.SelectCard(GambleColor.enCardSelect_MEIHUA);
		}

		/// <summary>
		/// Plays the click sound, then sends the guess to UIGame17NewRoot.Instance. Nothing here
		/// changes the cards, texts or idle deadline.
		/// </summary>
		private void SelectCard(GambleColor selection)
		{
			RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CLICK);
			UIGame17NewRoot.Instance.SendGambleGuess(selection);
		}

		private void OnHeiClickV()
		{
			this.SelectCard(GambleColor.enCardSelect_HEITAO);
		}

		private void OnFangClickV()
		{
			this.SelectCard(GambleColor.enCardSelect_FANGKUAI);
		}

		/// <summary>
		/// Unlike the other Animate methods, this counts from 0 rather than from the text shown,
		/// and it adds no SetDelay. The double is first converted with
		/// Game17NewDefine.ConvertToLong.
		/// </summary>
		internal void AnimateLeaveWin(double value)
		{
			UIGame17NewGamble.LeaveWinClosure closure = new UIGame17NewGamble.LeaveWinClosure();
			closure.owner = this;
			closure.value = Game17NewDefine.ConvertToLong(value);
			// _curWinVal is set before any tween starts, so it holds the target even if
			// KillAllTweens stops the count.
			this._curWinVal = closure.value;
			if (this.m_GambleLeaveWinText != null)
			{
				UIGame17NewGamble.LeaveWinTweenState state = new UIGame17NewGamble.LeaveWinTweenState();
				state.closure = closure;
				state.countTweener = null;
				state.scaleTweener = null;
				// When the count ends, OnCountComplete writes the exact value and starts the
				// second tween.
				state.countTweener = TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isr(this.m_GambleLeaveWinText, 0L, closure.value), new TweenCallback(state.OnCountComplete));
				this._tweenerLst.Add(state.countTweener);
				// scaleTweener is still null at this point, so a null entry goes into the list,
				// and KillAllTweens skips it.
				this._tweenerLst.Add(state.scaleTweener);
			}
			if (this.m_GambleLeaveWinTextV != null)
			{
				UIGame17NewGamble.LeaveWinTweenStateV stateV = new UIGame17NewGamble.LeaveWinTweenStateV();
				stateV.closure = closure;
				stateV.countTweener = null;
				stateV.scaleTweener = null;
				stateV.countTweener = TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.isr(this.m_GambleLeaveWinTextV, 0L, closure.value), new TweenCallback(stateV.OnCountComplete));
				this._tweenerLst.Add(stateV.countTweener);
				this._tweenerLst.Add(stateV.scaleTweener);
			}
		}

		private void OnBlackClick()
		{
			this.SelectCard(GambleColor.enCardSelect_BLACK);
		}

		private void OnHongClickV()
		{
			this.SelectCard(GambleColor.enCardSelect_HONGXIN);
		}

		private void OnRedClickV()
		{
			this.SelectCard(GambleColor.enCardSelect_RED);
		}

		/// <summary>
		/// Writes the amount at once. A later AnimateAmount starts counting from this text.
		/// </summary>
		internal void SetAmount(long amount)
		{
			if (this.m_GambleAmountText != null)
			{
				this.m_GambleAmountText.text = WelrovoUtils.CountByDot(amount);
			}
			if (this.m_GambleAmountTextV != null)
			{
				this.m_GambleAmountTextV.text = WelrovoUtils.CountByDot(amount);
			}
		}

		private void OnFangClick()
		{
			this.SelectCard(GambleColor.enCardSelect_FANGKUAI);
		}

		/// <summary>
		/// When the deadline passes, call SendGambleLeave on the root, then re-arm 20 seconds later so it
		/// repeats while the screen stays idle. realtimeSinceStartup ignores timeScale, so a paused
		/// or slowed game still counts down.
		/// </summary>
		private void Update()
		{
			// The check against -1 comes first so a disarmed timer never fires, since -1 is always
			// below realtimeSinceStartup.
			if (this._fLastPlayerDoTime != -1f && this._fLastPlayerDoTime < Time.realtimeSinceStartup)
			{
				UIGame17NewRoot.Instance.SendGambleLeave();
				this._fLastPlayerDoTime = Time.realtimeSinceStartup + 20f;
			}
		}

		/// <summary>
		/// Sets the next slot to the given card and flips it. After OnEnable, the first call fills
		/// slot 4 and the fifth fills slot 0. A sixth call returns at once because the index is
		/// then -1.
		/// </summary>
		internal void TurnCard(GambleColor selection, int cardValue)
		{
			if (this._curShowIndex < 0 || this._curShowIndex >= this.m_CardImg.Length)
			{
				return;
			}
			this.m_CardImg[this._curShowIndex].sprite = this.GetCardSprite(cardValue);
			if (this.m_CardImgV != null)
			{
				// The vertical layout copies the sprite already chosen, so both layouts show the
				// same card.
				this.m_CardImgV[this._curShowIndex].sprite = this.m_CardImg[this._curShowIndex].sprite;
			}
			// Setting BackDefalut to false releases the card-back state. Play at normalized time 0
			// then runs the whole flip.
			this.m_CardAni[this._curShowIndex].SetBool("BackDefalut", false);
			this.m_CardAni[this._curShowIndex].Play(this._aniName, 0, 0f);
			if (this.m_CardAniV != null)
			{
				this.m_CardAniV[this._curShowIndex].SetBool("BackDefalut", false);
				this.m_CardAniV[this._curShowIndex].Play(this._aniName, 0, 0f);
			}
			this._curShowIndex--;
			// Each turn moves the idle deadline to Game17NewDefine.bwm seconds from now, so the
			// automatic leave waits for a fresh stretch of inactivity.
			this._fLastPlayerDoTime = Time.realtimeSinceStartup + Game17NewDefine.bwm;
			RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_GAMBLE_TURN);
		}

		/// <summary>
		/// Restores cards that are already open without showing the flip. It resets the cursor to 4
		/// and puts cards[0] in slot 4, cards[1] in slot 3 and so on. A null array changes nothing.
		/// Afterward, _curShowIndex points at the next free slot for TurnCard. The idle deadline is
		/// not touched.
		/// </summary>
		internal void ShowOpenedCards(int[] cards)
		{
			if (cards == null)
			{
				return;
			}
			this._curShowIndex = 4;
			for (int i = 0; i < cards.Length; i++)
			{
				// This also covers an m_CardImg with fewer than five entries: starting at 4, the
				// loop breaks before writing anything.
				if (0 > this._curShowIndex || this._curShowIndex >= this.m_CardImg.Length)
				{
					break;
				}
				this.m_CardImg[this._curShowIndex].sprite = this.GetCardSprite(cards[i]);
				if (this.m_CardImgV != null)
				{
					this.m_CardImgV[this._curShowIndex].sprite = this.m_CardImg[this._curShowIndex].sprite;
				}
				this.m_CardAni[this._curShowIndex].SetBool("BackDefalut", false);
				this.m_CardAni[this._curShowIndex].Play(this._aniName, 0, 1f);
				if (this.m_CardAniV != null)
				{
					this.m_CardAniV[this._curShowIndex].SetBool("BackDefalut", false);
					this.m_CardAniV[this._curShowIndex].Play(this._aniName, 0, 1f);
				}
				this._curShowIndex--;
			}
		}

		/// <summary>
		/// Shows or hides the root in each layout with no other side effect.
		/// </summary>
		internal void SetOnlyPlayerHaveActive(bool active)
		{
			if (this.m_OnlyPlayerHaveRoot != null)
			{
				this.m_OnlyPlayerHaveRoot.SetActive(active);
			}
			if (this.m_OnlyPlayerHaveRootV != null)
			{
				this.m_OnlyPlayerHaveRootV.SetActive(active);
			}
		}

		private void OnBlackClickV()
		{
			this.SelectCard(GambleColor.enCardSelect_BLACK);
		}

		/// <summary>
		/// Both Leave buttons use this one handler. Depending on the root's isMyPlay state it calls
		/// either SendGambleLeave, the same call the idle timeout makes, or RequestExit.
		/// </summary>
		private void OnLeaveClick()
		{
			RenteZo<SoundManager>.GetInstance().Play_SE_ByEnum<SoundEffect>(SoundEffect.FIVEDRAGON_CLICK);
			if (UIGame17NewRoot.Instance.isMyPlay())
			{
				UIGame17NewRoot.Instance.SendGambleLeave();
			}
			else
			{
				UIGame17NewRoot.Instance.RequestExit();
			}
		}

		/// <summary>
		/// Sets every card animator to its back state, restarts the slot cursor at 4 and arms the
		/// idle deadline before wiring the buttons, so each activation starts a fresh round. The
		/// final HideGambleWin also closes any big-win page left open.
		/// </summary>
		private void OnEnable()
		{
			if (this.m_CardAni != null)
			{
				for (int i = 0; i < this.m_CardAni.Length; i++)
				{
					this.m_CardAni[i].SetBool("BackDefalut", true);
				}
			}
			if (this.m_CardAniV != null)
			{
				for (int j = 0; j < this.m_CardAniV.Length; j++)
				{
					this.m_CardAniV[j].SetBool("BackDefalut", true);
				}
			}
			this._curShowIndex = 4;
			this._fLastPlayerDoTime = Time.realtimeSinceStartup + Game17NewDefine.bwm;
			if (this.m_GambleRedButton != null)
			{
				this.m_GambleRedButton.onClick.AddListener(new UnityAction(this.OnRedClick));
			}
			if (this.m_GambleRedButtonV != null)
			{
				this.m_GambleRedButtonV.onClick.AddListener(new UnityAction(this.OnRedClickV));
			}
			if (this.m_GambleBlackButton != null)
			{
				this.m_GambleBlackButton.onClick.AddListener(new UnityAction(this.OnBlackClick));
			}
			if (this.m_GambleBlackButtonV != null)
			{
				this.m_GambleBlackButtonV.onClick.AddListener(new UnityAction(this.OnBlackClickV));
			}
			if (this.m_GambleHeiButton != null)
			{
				this.m_GambleHeiButton.onClick.AddListener(new UnityAction(this.OnHeiClick));
			}
			if (this.m_GambleHeiButtonV != null)
			{
				this.m_GambleHeiButtonV.onClick.AddListener(new UnityAction(this.OnHeiClickV));
			}
			if (this.m_GambleHongButton != null)
			{
				this.m_GambleHongButton.onClick.AddListener(new UnityAction(this.OnHongClick));
			}
			if (this.m_GambleHongButtonV != null)
			{
				this.m_GambleHongButtonV.onClick.AddListener(new UnityAction(this.OnHongClickV));
			}
			if (this.m_GambleMeiButton != null)
			{
				this.m_GambleMeiButton.onClick.AddListener(new UnityAction(this.OnMeiClick));
			}
			if (this.m_GambleMeiButtonV != null)
			{
				this.m_GambleMeiButtonV.onClick.AddListener(new UnityAction(this.OnMeiClickV));
			}
			if (this.m_GambleFangButton != null)
			{
				this.m_GambleFangButton.onClick.AddListener(new UnityAction(this.OnFangClick));
			}
			if (this.m_GambleFangButtonV != null)
			{
				this.m_GambleFangButtonV.onClick.AddListener(new UnityAction(this.OnFangClickV));
			}
			if (this.m_GambleLeaveButton != null)
			{
				this.m_GambleLeaveButton.onClick.AddListener(new UnityAction(this.OnLeaveClick));
			}
			if (this.m_GambleLeaveButtonV != null)
			{
				this.m_GambleLeaveButtonV.onClick.AddListener(new UnityAction(this.OnLeaveClick));
			}
			this.HideGambleWin();
		}

		private void OnRedClick()
		{
			this.SelectCard(GambleColor.enCardSelect_RED);
		}

		private void OnMeiClickV()
		{
			this.SelectCard(GambleColor.enCardSelect_MEIHUA);
		}

		/// <summary>
		/// Hides the big-win page and both win roots. OnEnable calls this, so the screen always
		/// opens with them hidden.
		/// </summary>
		internal void HideGambleWin()
		{
			UIGame17NewBigWinPage.HideGambleBigWin();
			if (this.m_GambleWinRoot != null)
			{
				this.m_GambleWinRoot.SetActive(false);
			}
			if (this.m_GambleWinRootV != null)
			{
				this.m_GambleWinRootV.SetActive(false);
			}
		}

		/// <summary>
		/// Writes the value at once. A later AnimateColorToWin starts counting from this text.
		/// </summary>
		internal void SetColorToWin(long value)
		{
			if (this.m_GambleColorToWinText != null)
			{
				this.m_GambleColorToWinText.text = WelrovoUtils.CountByDot(value);
			}
			if (this.m_GambleColorToWinTextV != null)
			{
				this.m_GambleColorToWinTextV.text = WelrovoUtils.CountByDot(value);
			}
		}

		/// <summary>
		/// Target and owner shared by both amount tweens from one AnimateAmount call. The state
		/// classes reach back through owner to the tween list and the texts.
		/// </summary>
		private sealed class AmountClosure
		{
			internal long amount;

			internal UIGame17NewGamble owner;
		}

		/// <summary>
		/// OnTweenComplete removes this tweener from the owner's list, drops the reference and
		/// writes the target through CountByDot, so the text ends on the exact amount.
		/// </summary>
		private sealed class AmountTweenState
		{
			internal Tweener tweener;

			internal UIGame17NewGamble.AmountClosure closure;

			internal void OnTweenComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.tweener))
				{
					this.closure.owner._tweenerLst.Remove(this.tweener);
				}
				this.tweener = null;
				this.closure.owner.m_GambleAmountText.text = WelrovoUtils.CountByDot(this.closure.amount);
			}
		}

		/// <summary>
		/// Vertical twin of AmountTweenState. It writes m_GambleAmountTextV instead.
		/// </summary>
		private sealed class AmountTweenStateV
		{
			internal Tweener tweener;

			internal UIGame17NewGamble.AmountClosure closure;

			internal void OnTweenComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.tweener))
				{
					this.closure.owner._tweenerLst.Remove(this.tweener);
				}
				this.tweener = null;
				this.closure.owner.m_GambleAmountTextV.text = WelrovoUtils.CountByDot(this.closure.amount);
			}
		}

		/// <summary>
		/// Target and owner shared by both suit-to-win tweens from one AnimateSuitToWin call.
		/// </summary>
		private sealed class SuitToWinClosure
		{
			internal long value;

			internal UIGame17NewGamble owner;
		}

		/// <summary>
		/// Removes its own tweener on completion and writes the exact value to the horizontal text.
		/// </summary>
		private sealed class SuitToWinTweenState
		{
			internal Tweener tweener;

			internal UIGame17NewGamble.SuitToWinClosure closure;

			internal void OnTweenComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.tweener))
				{
					this.closure.owner._tweenerLst.Remove(this.tweener);
				}
				this.tweener = null;
				this.closure.owner.m_GambleSuitToWinText.text = WelrovoUtils.CountByDot(this.closure.value);
			}
		}

		/// <summary>
		/// Vertical twin of SuitToWinTweenState.
		/// </summary>
		private sealed class SuitToWinTweenStateV
		{
			internal Tweener tweener;

			internal UIGame17NewGamble.SuitToWinClosure closure;

			internal void OnTweenComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.tweener))
				{
					this.closure.owner._tweenerLst.Remove(this.tweener);
				}
				this.tweener = null;
				this.closure.owner.m_GambleSuitToWinTextV.text = WelrovoUtils.CountByDot(this.closure.value);
			}
		}

		/// <summary>
		/// Target and owner shared by both color-to-win tweens from one AnimateColorToWin call.
		/// </summary>
		private sealed class ColorToWinClosure
		{
			internal long value;

			internal UIGame17NewGamble owner;
		}

		/// <summary>
		/// Removes its own tweener on completion and writes the exact value to the horizontal text.
		/// </summary>
		private sealed class ColorToWinTweenState
		{
			internal Tweener tweener;

			internal UIGame17NewGamble.ColorToWinClosure closure;

			internal void OnTweenComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.tweener))
				{
					this.closure.owner._tweenerLst.Remove(this.tweener);
				}
				this.tweener = null;
				this.closure.owner.m_GambleColorToWinText.text = WelrovoUtils.CountByDot(this.closure.value);
			}
		}

		/// <summary>
		/// Vertical twin of ColorToWinTweenState.
		/// </summary>
		private sealed class ColorToWinTweenStateV
		{
			internal Tweener tweener;

			internal UIGame17NewGamble.ColorToWinClosure closure;

			internal void OnTweenComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.tweener))
				{
					this.closure.owner._tweenerLst.Remove(this.tweener);
				}
				this.tweener = null;
				this.closure.owner.m_GambleColorToWinTextV.text = WelrovoUtils.CountByDot(this.closure.value);
			}
		}

		/// <summary>
		/// Converted leave-win value shared by both layouts' two-stage tweens.
		/// </summary>
		private sealed class LeaveWinClosure
		{
			internal long value;

			internal UIGame17NewGamble owner;
		}

		/// <summary>
		/// Runs in two stages. OnCountComplete fires first and creates scaleTweener.
		/// OnScaleComplete then removes both tweeners from the owner's list and sets localScale
		/// back to one, so the next run starts unscaled.
		/// </summary>
		private sealed class LeaveWinTweenState
		{
			internal Tweener countTweener;

			internal Tweener scaleTweener;

			internal UIGame17NewGamble.LeaveWinClosure closure;

			internal void OnScaleComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.countTweener))
				{
					this.closure.owner._tweenerLst.Remove(this.countTweener);
				}
				if (this.closure.owner._tweenerLst.Contains(this.scaleTweener))
				{
					this.closure.owner._tweenerLst.Remove(this.scaleTweener);
				}
				this.closure.owner.m_GambleLeaveWinText.transform.localScale = Vector3.one;
			}

			internal void OnCountComplete()
			{
				this.closure.owner.m_GambleLeaveWinText.text = WelrovoUtils.CountByDot(this.closure.value);
				// Passes 1.5f to Game17NewDefine.iss and chains that tweener's completion to
				// OnScaleComplete.
				this.scaleTweener = TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.iss(this.closure.owner.m_GambleLeaveWinText, 1.5f), new TweenCallback(this.OnScaleComplete));
			}
		}

		/// <summary>
		/// Vertical twin of LeaveWinTweenState, working on m_GambleLeaveWinTextV.
		/// </summary>
		private sealed class LeaveWinTweenStateV
		{
			internal Tweener countTweener;

			internal Tweener scaleTweener;

			internal UIGame17NewGamble.LeaveWinClosure closure;

			internal void OnCountComplete()
			{
				this.closure.owner.m_GambleLeaveWinTextV.text = WelrovoUtils.CountByDot(this.closure.value);
				this.scaleTweener = TweenSettingsExtensions.OnComplete<Tweener>(Game17NewDefine.iss(this.closure.owner.m_GambleLeaveWinTextV, 1.5f), new TweenCallback(this.OnScaleComplete));
			}

			internal void OnScaleComplete()
			{
				if (this.closure.owner._tweenerLst.Contains(this.countTweener))
				{
					this.closure.owner._tweenerLst.Remove(this.countTweener);
				}
				if (this.closure.owner._tweenerLst.Contains(this.scaleTweener))
				{
					this.closure.owner._tweenerLst.Remove(this.scaleTweener);
				}
				this.closure.owner.m_GambleLeaveWinTextV.transform.localScale = Vector3.one;
			}
		}
	}
}
