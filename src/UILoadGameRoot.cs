/*
 * Drives a loading screen's progress bars and screen orientation until the screen destroys itself.
 * Start sets up to three bars to their start sizes, derived from the screen size, and launches the
 * StartLoad coroutine. Each frame, Update grows the bars toward four fifths of their travel until
 * IsLoadingSuccess is set and the minimum display time has passed. It then eases the bars to full
 * size and destroys the object. On non-Windows platforms it also switches the whirl manager's
 * screen type from accelerometer tilt and records the choice in GameManager's enableVertical.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class UILoadGameRoot : MonoBehaviour
{
	[SerializeField]
	private RectTransform mLoadingBar;

	[SerializeField]
	private RectTransform mLoadingBarForRealV;

	[SerializeField]
	private RectTransform m_LoadingBarV;

	[SerializeField]
	private global::Game12.UIGame12WhirlManager m_WhirlManager;

	[SerializeField]
	private bool m_bLoadIsNumberGame;

	[SerializeField]
	private bool m_bUseRealWhril;

	/// <summary>
	/// Widths are sizeDelta.x values, so a negative number makes the bar shorter than its anchored
	/// size and 0 means full length.
	/// </summary>
	private float StartLoadingBarWidth;

	private float EndLoadingBarWidth;

	private float EndLoadingBarHigh;

	private float CurLoadingBarWidth;

	private float StartLoadingTime;

	private float EndLoadingTime;

	private bool IsLoadingSuccess;

	private float StartLoadingBarWidthV;

	private float EndLoadingBarWidthV;

	private float EndLoadingBarHighV;

	private float CurLoadingBarWidthV;

	/// <summary>
	/// Minimum seconds the bar stays up, measured against realtimeSinceStartup.
	/// </summary>
	private float MustLoadingTime = 1f;

	/// <summary>
	/// Growth in sizeDelta units per second, which Start sets to a fifth of the full travel.
	/// </summary>
	private float LoadingStep = 0.3f;

	private float LoadingStepV = 0.3f;

	private void Start()
	{
		// Orientation is handled here only when the real whirl option is off, allowing both
		// landscape directions and neither portrait one.
		if (!m_bUseRealWhril)
		{
			Screen.orientation = ScreenOrientation.AutoRotation;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortraitUpsideDown = false;
		}
		if (m_bLoadIsNumberGame)
		{
			m_WhirlManager.enabled = true;
			m_WhirlManager.SetScreenType((!RenteZo<GameManager>.GetInstance().enableVertical) ? ScreenType.NumberGamePortrait : ScreenType.NumberGameLandscape);
		}
		else if ((bool)m_WhirlManager)
		{
			m_WhirlManager.enabled = false;
		}
		if ((bool)m_WhirlManager)
		{
			m_WhirlManager.enabled = false;
		}
		// For example, a 1920-pixel-wide screen gives a start width of -1910 and an end width of
		// 0, so LoadingStep becomes 382 per second.
		StartLoadingBarWidth = 0f - (float)(Screen.width - 10);
		EndLoadingBarWidth = 0f;
		if ((bool)mLoadingBar)
		{
			mLoadingBar.sizeDelta = new Vector2(StartLoadingBarWidth, mLoadingBar.sizeDelta.y);
		}
		if (mLoadingBarForRealV != null)
		{
			mLoadingBarForRealV.sizeDelta = new Vector2(StartLoadingBarWidth, mLoadingBarForRealV.sizeDelta.y);
		}
		LoadingStep = (EndLoadingBarWidth - StartLoadingBarWidth) / 5f;
		if (m_LoadingBarV != null)
		{
			// The vertical bar mirrors the horizontal one on sizeDelta.y, using the screen height
			// minus 5.
			StartLoadingBarWidthV = 0f - (float)(Screen.height - 5);
			EndLoadingBarWidthV = 0f;
			m_LoadingBarV.sizeDelta = new Vector2(m_LoadingBarV.sizeDelta.x, StartLoadingBarWidthV);
			LoadingStepV = (EndLoadingBarWidthV - StartLoadingBarWidthV) / 5f;
			m_LoadingBarV.localScale = new Vector2(1f, 1f);
		}
		// Real time is used, so Time.timeScale does not affect the minimum display time.
		StartLoadingTime = Time.realtimeSinceStartup;
		if ((bool)mLoadingBar)
		{
			mLoadingBar.localScale = new Vector2(1f, 1f);
		}
		if (mLoadingBarForRealV != null)
		{
			mLoadingBarForRealV.localScale = new Vector2(1f, 1f);
		}
		StartCoroutine(StartLoad());
	}

	private void Awake()
	{
		if (!m_bUseRealWhril)
		{
			if (Input.deviceOrientation != DeviceOrientation.Portrait || Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown)
			{
				Screen.orientation = ScreenOrientation.LandscapeLeft;
			}
			else
			{
				Screen.orientation = ScreenOrientation.AutoRotation;
				Screen.autorotateToPortrait = false;
				Screen.autorotateToLandscapeLeft = true;
				Screen.autorotateToLandscapeRight = true;
				Screen.autorotateToPortraitUpsideDown = false;
			}
		}
	}

	private void OnDestroy()
	{
		mLoadingBar = null;
		mLoadingBarForRealV = null;
		m_LoadingBarV = null;
		m_WhirlManager = null;
		m_bLoadIsNumberGame = false;
	}

	private void UpdateLoadingBar()
	{
		// Growth continues until loading succeeds, and also while a success that arrived within
		// MustLoadingTime of the start is still inside that window.
		bool stillGrowing = !IsLoadingSuccess || (EndLoadingTime - StartLoadingTime < MustLoadingTime && StartLoadingTime + MustLoadingTime > Time.realtimeSinceStartup);
		if (stillGrowing)
		{
			// Growth stops at 80% of the travel, four steps past the start; the sign checks let
			// the same test work whichever way the step points. With the example above, the limit
			// is -1910 + 1528 = -382, reached after about four seconds of frames.
			float limit = StartLoadingBarWidth + LoadingStep * 4f;
			if ((bool)mLoadingBar && (mLoadingBar.sizeDelta.x < limit && LoadingStep > 0f || mLoadingBar.sizeDelta.x > limit && LoadingStep < 0f))
			{
				mLoadingBar.sizeDelta = new Vector2(mLoadingBar.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
			}
			if (mLoadingBarForRealV != null && (mLoadingBarForRealV.sizeDelta.x < limit && LoadingStep > 0f || mLoadingBarForRealV.sizeDelta.x > limit && LoadingStep < 0f))
			{
				mLoadingBarForRealV.sizeDelta = new Vector2(mLoadingBarForRealV.sizeDelta.x + LoadingStep * Time.deltaTime, EndLoadingBarHigh);
			}
			float limitV = StartLoadingBarWidthV + LoadingStepV * 4f;
			if ((bool)m_LoadingBarV && (m_LoadingBarV.sizeDelta.y < limitV && LoadingStepV > 0f || m_LoadingBarV.sizeDelta.y > limitV && LoadingStepV < 0f))
			{
				m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, m_LoadingBarV.sizeDelta.y + LoadingStepV * Time.deltaTime);
			}
			return;
		}
		// After loading, the bar moves halfway to the end width each frame, since SmoothStep at
		// 0.5 returns the midpoint. Once it is within 0.0156 of the end, or if mLoadingBar is
		// null, the object is destroyed. The other bars follow mLoadingBar's progress and do not
		// decide when to stop.
		if ((bool)mLoadingBar && (mLoadingBar.sizeDelta.x < EndLoadingBarWidth - 0.0156f && LoadingStep > 0f || mLoadingBar.sizeDelta.x > EndLoadingBarWidth + 0.0156f && LoadingStep < 0f))
		{
			mLoadingBar.sizeDelta = new Vector2(Mathf.SmoothStep(mLoadingBar.sizeDelta.x, EndLoadingBarWidth, 0.5f), EndLoadingBarHigh);
			if (mLoadingBarForRealV != null)
			{
				mLoadingBarForRealV.sizeDelta = new Vector2(Mathf.SmoothStep(mLoadingBarForRealV.sizeDelta.x, EndLoadingBarWidth, 0.5f), EndLoadingBarHigh);
			}
			if ((bool)m_LoadingBarV)
			{
				m_LoadingBarV.sizeDelta = new Vector2(EndLoadingBarHighV, Mathf.SmoothStep(m_LoadingBarV.sizeDelta.y, EndLoadingBarWidthV, 0.5f));
			}
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Update()
	{
		UpdateLoadingBar();
		if (!m_bUseRealWhril && (bool)m_WhirlManager && Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
		{
			// A tilt of 0.8 on either x or y triggers a switch; both checks can run in the same
			// frame, and the y check runs last.
			if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
			{
				// enableVertical is set only when ChangeScreenType returns true for the requested mode.
				if (m_WhirlManager.ChangeScreenType(ScreenType.VerticalScreen))
				{
					RenteZo<GameManager>.GetInstance().enableVertical = false;
				}
			}
			if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
			{
				if (m_WhirlManager.ChangeScreenType(ScreenType.HorizontalScreen))
				{
					RenteZo<GameManager>.GetInstance().enableVertical = true;
				}
			}
		}
	}

}
