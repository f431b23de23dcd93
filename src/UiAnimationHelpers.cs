/*
 * Static helpers for the game's UI. They hold shared timing, scale and colour constants, and build
 * DOTween animations that count numbers up on texts, pulse a text's scale or spin a RectTransform.
 * They also shift particle renderers' sorting orders relative to a canvas, format doubles and
 * floats, and keep the sound-effect and music switches in PlayerPrefs. Finally, they open a bank
 * page chosen by app identifier and platform. Most helpers come in pairs, an extension method and
 * a plain static with the same body. Each tween helper hands back its Tweener, so the caller can
 * chain callbacks on it or kill it.
 */
using DG.Tweening;
using DG.Tweening.Core;
using Game18;
using System;
using UnityEngine;
using UnityEngine.UI;

internal static class UiAnimationHelpers
{
	internal static readonly float ShortDuration = 0.25f;

	internal static readonly float LongDuration = 3f;

	internal static readonly float TextTweenDuration = 2f;

	internal static readonly float ScalePulseDuration = 1f;

	internal static readonly float ReelSpeedFactor = 0.9f;

	internal static readonly float ExitScale = 1.5f;

	internal static readonly float EnterScale = 1.5f;

	internal static readonly float LockTime = 3f;

	internal static readonly float BaseSpeed = 10f;

	internal static readonly int MaxPercent = 100;

	internal static readonly string[] ColorNames = new string[]
	{
		"White",
		"Red",
		"Black",
		"Blue",
		"Yellow"
	};

	internal static readonly float DoubleScale = 2f;

	internal static readonly int ScoreCap = 5000;

	internal static readonly int ItemsPerRow = 10;

	internal static readonly float FlyHeight = 8f;

	internal static readonly float WinPulseScale = 1.5f;

	internal static readonly float FadeSeconds = 4f;

	internal static readonly float UnitDelay = 1f;

	internal static readonly float BigWinScale = 1.5f;

	internal static readonly float HalfDelay = 0.5f;

	internal static readonly float DoubleDelay = 2f;

	internal static readonly float ReelStopDelay = 1.5f;

	internal static readonly int SpinCount = 5;

	internal static readonly float ShakeDuration = 3f;

	internal static readonly float ShakeStrength = 0.1f;

	internal static readonly float ShakeLength = 1.5f;

	internal static readonly float HoldTime = 0.5f;

	internal static readonly float TapDelay = 0.3f;

	internal static readonly float FadeInTime = 0.5f;

	internal static readonly int RetryLimit = 10;

	internal static readonly float IdleTime = 1f;

	internal static readonly float AutoPlayDelay = 3f;

	internal static readonly float BlinkInterval = 0.2f;

	internal static readonly float BlinkDuration = 0.2f;

	internal static readonly float SlideDistance = 6.5f;

	internal static readonly float SlideDuration = 0.3f;

	internal static readonly float JitterAmount = 0.05f;

	internal static readonly float ZoomFactor = 0.6f;

	internal static readonly float SpinDuration = 1f;

	internal static readonly float PopDuration = 1f;

	internal static readonly float GlowTime = 3f;

	internal static readonly float CoinRainSpeed = 20f;

	internal static readonly float FlashTime = 1f;

	internal static readonly float ExpandTime = 2f;

	internal static readonly float LoopWait = 5f;

	internal static readonly float StepTime = 1f;

	internal static readonly float MiniDelay = 0.5f;

	internal static readonly float CountUpDuration = 2f;

	internal static readonly float ShrinkTime = 2f;

	internal static readonly float ShrinkDelay = 0.5f;

	internal static readonly float MaxFlightSpeed = 8f;

	/// <summary>
	/// Both arc tables are symmetric five-step sequences that rise to a peak and return to 0; every
	/// entry in the large table is exactly twice the matching small entry (60 to 120, 75 to 150).
	/// </summary>
	internal static readonly float[] ArcAnglesSmall = new float[]
	{
		0f,
		60f,
		75f,
		60f,
		0f
	};

	internal static readonly float[] ArcAnglesLarge = new float[]
	{
		0f,
		120f,
		150f,
		120f,
		0f
	};

	internal static readonly float OrbitTime = 3f;

	internal static readonly float DropHeight = 1f;

	internal static readonly float HighlightAlpha = 0.7f;

	internal static readonly float RotationSpeed = 600f;

	internal static readonly float TurnTime = 2f;

	internal static readonly float HoldSeconds = 4f;

	/// <summary>
	/// Nine colours built with the three-argument Color constructor, so each has an alpha of 1.
	/// </summary>
	internal static readonly Color[] ParticleColors = new Color[]
	{
		new Color(1f, 0f, 1f),
		new Color(1f, 0.5f, 1f),
		new Color(1f, 1f, 0f),
		new Color(1f, 1f, 0.5f),
		new Color(0f, 0.5f, 1f),
		new Color(0f, 1f, 1f),
		new Color(0f, 1f, 0f),
		new Color(0f, 1f, 0.5f),
		new Color(1f, 0.5f, 0.5f)
	};

	/// <summary>
	/// Rebases the particle renderers onto the canvas: the renderer at index 1 ends at
	/// canvas.sortingOrder + 1 and the others keep their offsets from it. For example, with a
	/// canvas order of 10 and renderer orders [x, 3, 5, 2], the result is [x, 11, 13, 10]. Entry 0
	/// is never changed, inactive children are included, and a null canvas or fewer than two
	/// renderers leaves everything as it was.
	/// </summary>
	internal static void SetParticleSortingOrderPlain(ParticleSystem particleSystem, Canvas canvas)
	{
		if (canvas != null)
		{
			Renderer[] componentsInChildren = particleSystem.GetComponentsInChildren<Renderer>(true);
			if (componentsInChildren != null && componentsInChildren.Length > 1)
			{
				int sortingOrder = canvas.sortingOrder;
				int num = componentsInChildren[1].sortingOrder;
				for (int i = 1; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].sortingOrder = componentsInChildren[i].sortingOrder - num + sortingOrder + 1;
				}
			}
		}
	}

	/// <summary>
	/// Extension form of SetParticleSortingOrderPlain, with the same rebasing and the same early
	/// exits.
	/// </summary>
	internal static void SetParticleSortingOrder(this ParticleSystem particleSystem, Canvas canvas)
	{
		if (canvas != null)
		{
			Renderer[] componentsInChildren = particleSystem.GetComponentsInChildren<Renderer>(true);
			if (componentsInChildren != null && componentsInChildren.Length > 1)
			{
				int sortingOrder = canvas.sortingOrder;
				int num = componentsInChildren[1].sortingOrder;
				for (int i = 1; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].sortingOrder = componentsInChildren[i].sortingOrder - num + sortingOrder + 1;
				}
			}
		}
	}

	/// <summary>
	/// The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2; no rounding takes
	/// place.
	/// </summary>
	internal static long ToLongValue(this double dl)
	{
		long result = 0L;
		result = (long)dl;
		return result;
	}

	internal static long ToLongValuePlain(double value)
	{
		long result = 0L;
		result = (long)value;
		return result;
	}

	/// <summary>
	/// "N2" uses the current culture, so the output has group separators and two decimals, for
	/// example 1234.5 gives "1,234.50" under an en-US culture. The other three formatters below
	/// share this format.
	/// </summary>
	internal static string FormatTwoDecimalsPlain(double value)
	{
		return value.ToString("N2");
	}

	internal static string FormatTwoDecimals(this double value)
	{
		return value.ToString("N2");
	}

	internal static string FormatFloatTwoDecimals(float value)
	{
		return value.ToString("N2");
	}

	internal static string FormatFloatTwoDecimalsExt(this float value)
	{
		return value.ToString("N2");
	}

	internal static DG.Tweening.Tweener TweenTextNumberAlt(Text text, long from, long to, bool firstWinOfFeature = false)
	{
		// The literals 0.25 and 3 equal ShortDuration and LongDuration, but the fields themselves
		// are not read here, so changing those fields does not change this duration.
		float duration = 0.25f;
		if (firstWinOfFeature)
		{
			duration = 3f;
		}
		// The count runs on float, so values above 16,777,216 no longer land on every whole
		// number; the last frame, at the end value, shows the exact amount.
		return DOTween.To(new DOSetter<float>(delegate(float value)
		{
			// Below the end value the count is floored, so a tween from 0 to 1000 that reaches
			// 499.6 on a frame shows 499. Floor goes downward for negative values too: -3.2 shows
			// -4.
			long num = value == (float)to ? to : (long)Mathf.Floor(value);
			text.text = WelrovoUtils.CountByDot(num);
		}), (float)from, (float)to, duration);
	}

	/// <summary>
	/// Extension twin of TweenTextNumberAlt, with the same 0.25 or 3 second duration and the same
	/// display rule.
	/// </summary>
	internal static DG.Tweening.Tweener TweenTextNumber(this Text text, long from, long to, bool firstWinOfFeature = false)
	{
		float duration = 0.25f;
		if (firstWinOfFeature)
		{
			duration = 3f;
		}
		return DOTween.To(new DOSetter<float>(delegate(float value)
		{
			long num = value == (float)to ? to : (long)Mathf.Floor(value);
			text.text = WelrovoUtils.CountByDot(num);
		}), (float)from, (float)to, duration);
	}

	internal static DG.Tweening.Tweener PulseTextScale(this Text text, float scale)
	{
		// With a loop count of 1 the tween plays once, from the current scale to scale over
		// ScalePulseDuration, and the text is left at that scale when it finishes.
		return text.transform.DOScale(scale, UiAnimationHelpers.ScalePulseDuration).SetLoops(1, LoopType.Yoyo);
	}

	internal static DG.Tweening.Tweener PulseTextScalePlain(Text text, float scale)
	{
		return text.transform.DOScale(scale, UiAnimationHelpers.ScalePulseDuration).SetLoops(1, LoopType.Yoyo);
	}

	/// <summary>
	/// The getter always returns the captured from, so the long value runs from from to to over the
	/// caller's duration.
	/// </summary>
	internal static DG.Tweening.Tweener TweenImageNumber(this UIGame18ImageNumberText target, long from, long to, float duration)
	{
		return DOTween.To(new DOGetter<long>(delegate
		{
			return from;
		}), delegate(long value)
		{
			// The value is written with plain ToString, not WelrovoUtils.CountByDot as in the Text
			// helpers, so the output has no grouping: 12500 shows as "12500".
			target.text = value.ToString();
		}, to, duration);
	}

	internal static DG.Tweening.Tweener TweenImageNumberPlain(UIGame18ImageNumberText target, long from, long to, float duration)
	{
		return DOTween.To(new DOGetter<long>(delegate
		{
			return from;
		}), delegate(long value)
		{
			target.text = value.ToString();
		}, to, duration);
	}

	/// <summary>
	/// Counts up over TextTweenDuration (2 s). On every update it also resizes the parent's
	/// "image_text_bkg" child to the text's preferred width plus 100 and its preferred height.
	/// </summary>
	internal static DG.Tweening.Tweener TweenTextNumberShort(this Text text, long from, long to)
	{
		return DOTween.To(new DOSetter<float>(delegate(float value)
		{
			long num = value == (float)to ? to : (long)Mathf.Floor(value);
			text.text = WelrovoUtils.CountByDot(num);
			// The number is written before this block, so when the parent or the "image_text_bkg"
			// child is missing the count still runs, and the error is logged once per update.
			try
			{
				RectTransform component = text.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>();
				component.sizeDelta = new Vector2(text.preferredWidth + 100f, text.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError("Can't find free game total win text parent. " + ex.Message);
			}
		}), (float)from, (float)to, UiAnimationHelpers.TextTweenDuration);
	}

	/// <summary>
	/// Same body as TweenTextNumberShort, in plain static form.
	/// </summary>
	internal static DG.Tweening.Tweener TweenTextNumberNoFlag(Text text, long from, long to)
	{
		return DOTween.To(new DOSetter<float>(delegate(float value)
		{
			long num = value == (float)to ? to : (long)Mathf.Floor(value);
			text.text = WelrovoUtils.CountByDot(num);
			try
			{
				RectTransform component = text.transform.parent.Find("image_text_bkg").GetComponent<RectTransform>();
				component.sizeDelta = new Vector2(text.preferredWidth + 100f, text.preferredHeight);
			}
			catch (Exception ex)
			{
				Debug.LogError("Can't find free game total win text parent. " + ex.Message);
			}
		}), (float)from, (float)to, UiAnimationHelpers.TextTweenDuration);
	}

	internal static DG.Tweening.Tweener SpinRectTransform(this RectTransform rectTransform, Action onComplete = null)
	{
		// Drives the z angle from 0 to -360 over SpinDuration, giving one full turn. The Euler
		// angle is rebuilt from the setter value on every update.
		return DOTween.To(new DOSetter<float>(delegate(float value)
		{
			rectTransform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, value));
		}), 0f, -360f, UiAnimationHelpers.SpinDuration).OnComplete(delegate
		{
			// The rotation is snapped to zero before onComplete runs. The callback runs only if
			// the tween completes, not if it is killed first.
			rectTransform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			if (onComplete != null)
			{
				onComplete();
			}
		});
	}

	internal static DG.Tweening.Tweener SpinRectTransformDetached(RectTransform rectTransform, Action onComplete = null)
	{
		// Plain static twin of SpinRectTransform, with the same turn, reset and callback order.
		return DOTween.To(new DOSetter<float>(delegate(float value)
		{
			rectTransform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, value));
		}), 0f, -360f, UiAnimationHelpers.SpinDuration).OnComplete(delegate
		{
			rectTransform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
			if (onComplete != null)
			{
				onComplete();
			}
		});
	}

	/// <summary>
	/// A missing key reads as 0, so sound effects count as off until a value above 0 has been
	/// stored.
	/// </summary>
	internal static bool IsSfxOff()
	{
		if (PlayerPrefs.GetInt(GameSceneId.SfxSwitchKey, 0) > 0)
		{
			return false;
		}
		return true;
	}

	internal static void SaveSfxOption(bool rop)
	{
		// Passing true stores 1, so IsSfxOff then returns false; passing false stores 0.
		int value = (!rop) ? 0 : 1;
		PlayerPrefs.SetInt(GameSceneId.SfxSwitchKey, value);
		// The preference is written before the sound manager call, so anything that call reads
		// from PlayerPrefs sees the new value.
		RenteZo<SoundManager>.GetInstance().OtherSEStop_Stop();
	}

	/// <summary>
	/// Music version of IsSfxOff: a missing or non-positive MusicSwitchKey value means music is
	/// off.
	/// </summary>
	internal static bool IsMusicOffCheck()
	{
		if (PlayerPrefs.GetInt(GameSceneId.MusicSwitchKey, 0) > 0)
		{
			return false;
		}
		return true;
	}

	internal static void SaveMusicOption(bool rop)
	{
		int value = (!rop) ? 0 : 1;
		PlayerPrefs.SetInt(GameSceneId.MusicSwitchKey, value);
		// As with sound effects, the setting is saved first and then the BGM mute state is
		// refreshed through the same RenteZo<SoundManager> instance.
		RenteZo<SoundManager>.GetInstance().Refresh_BGM_Mute();
	}

	/// <summary>
	/// Same check as IsSfxOff, on SfxSwitchKey.
	/// </summary>
	internal static bool IsSfxOffCheck()
	{
		if (PlayerPrefs.GetInt(GameSceneId.SfxSwitchKey, 0) > 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same steps as SaveMusicOption: store 1 or 0, then refresh the BGM mute state.
	/// </summary>
	internal static void SaveMusicOptionAlt(bool rop)
	{
		int value = (!rop) ? 0 : 1;
		PlayerPrefs.SetInt(GameSceneId.MusicSwitchKey, value);
		RenteZo<SoundManager>.GetInstance().Refresh_BGM_Mute();
	}

	/// <summary>
	/// Same check as IsMusicOffCheck.
	/// </summary>
	internal static bool IsMusicOff()
	{
		if (PlayerPrefs.GetInt(GameSceneId.MusicSwitchKey, 0) > 0)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Same steps as SaveSfxOption: store 1 or 0, then call OtherSEStop_Stop.
	/// </summary>
	internal static void SaveSfxOptionAlt(bool rop)
	{
		int value = (!rop) ? 0 : 1;
		PlayerPrefs.SetInt(GameSceneId.SfxSwitchKey, value);
		RenteZo<SoundManager>.GetInstance().OtherSEStop_Stop();
	}

	internal static void OpenBankPage(bool rzd)
	{
		// Builds whose identifier differs from LoginManager.NORMAL_APP_LIVE_ID, and every Windows
		// player, get the vertical bank page; the rest get UIBankGartaroPage.
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// If ShowPage returns null, or the page lacks the expected component, nothing more
			// happens. rzd is passed through unchanged, together with fixed values for the
			// remaining arguments.
			GameObject gameObject = UIManager.ShowPage(UIManager.BankPagePath, false);
			if (gameObject != null)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(rzd, true, string.Empty, false);
				}
			}
		}
		else
		{
			GameObject gameObject2 = UIManager.ShowPage(UIManager.BankPage2Path, false);
			if (gameObject2 != null)
			{
				UIBankGartaroPage component2 = gameObject2.GetComponent<UIBankGartaroPage>();
				if (component2 != null)
				{
					component2.OpenBankPage(rzd, true, string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Same branching and the same arguments as OpenBankPage, with roe passed in place of rzd.
	/// </summary>
	internal static void OpenBankPageByState(bool roe)
	{
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject gameObject = UIManager.ShowPage(UIManager.BankPagePath, false);
			if (gameObject != null)
			{
				UIBankPageForVertical component = gameObject.GetComponent<UIBankPageForVertical>();
				if (component != null)
				{
					component.OpenBankPage(roe, true, string.Empty, false);
				}
			}
		}
		else
		{
			GameObject gameObject2 = UIManager.ShowPage(UIManager.BankPage2Path, false);
			if (gameObject2 != null)
			{
				UIBankGartaroPage component2 = gameObject2.GetComponent<UIBankGartaroPage>();
				if (component2 != null)
				{
					component2.OpenBankPage(roe, true, string.Empty);
				}
			}
		}
	}
}
