/*
 * Drives a live video panel built on a UniversalMediaPlayer on the same object. It starts, stops
 * and restarts playback, puts a placeholder texture up while a stream loads, and slides a strip of
 * buttons in and out. MyStart or MyStart2 must run first, because they fetch the player and
 * RawImage and wire the three buttons. The handlers then change the player and the
 * IsShowWaiteTexture flag, and Update reads that flag with IsPlaying each frame to show or hide
 * the live-off notice. A coroutine shows the network tip for a few seconds after each play or
 * refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UMP;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UniversalMediaPlayer))]
public class UILotteryLiveStream : MonoBehaviour
{
	[SerializeField]
	private GameObject m_LiveOffInfoGo;

	[SerializeField]
	private GameObject m_NetTipsRootGo;

	[SerializeField]
	private Button m_VedioPlayButton;

	[SerializeField]
	private Button m_VedioRefreshButton;

	[SerializeField]
	private Button m_LiveStreamButtom;

	[SerializeField]
	private RectTransform m_MoveVideoRoot;

	[SerializeField]
	private Texture2D m_WaiteTexture;

	private UniversalMediaPlayer m_UMPPlayer;

	private RawImage m_RawImage;

	/// <summary>
	/// Set by every play, refresh and focus regain, and cleared once Update sees the player
	/// playing; while it is set, the live-off notice stays hidden.
	/// </summary>
	private bool IsShowWaiteTexture;

	/// <summary>
	/// Realtime deadline, set when the strip slides in, after which Update slides it back out.
	/// </summary>
	private float CurButtonShowTime;

	private bool IsVedioButtonShow;

	private Tweener VideoButtonTweener;

	private Coroutine ShowNetTipsCor;

	/// <summary>
	/// Starts true so that Update's first pass can hide the notice as soon as a stream loads or
	/// plays.
	/// </summary>
	private bool IsShowLiveOffText = true;

	private readonly float VedioButtonShowTime = 10f;

	/// <summary>
	/// Local x of the strip when hidden; 0 is its shown position.
	/// </summary>
	private readonly float VideoButtonHideX = 60f;

	private float ShowTweenTime = 0.3f;

	private float WaitTipsShowTime = 3f;

	private void MoveVideoButton(float x)
	{
		// Killing the running tween first keeps a quick second toggle from leaving two tweens
		// moving the same transform.
		if (VideoButtonTweener != null)
		{
			VideoButtonTweener.Kill();
			VideoButtonTweener = null;
		}
		VideoButtonTweener = m_MoveVideoRoot.DOLocalMoveX(x, ShowTweenTime).OnComplete(delegate
		{
			m_MoveVideoRoot.localPosition = new Vector2(x, 0f);
		});
	}

	private void Update()
	{
		// Uses realtimeSinceStartup, so the 10 second timeout is not affected by Time.timeScale.
		if (IsVedioButtonShow && CurButtonShowTime < Time.realtimeSinceStartup)
		{
			IsVedioButtonShow = false;
			MoveVideoButton(VideoButtonHideX);
		}
		if (m_UMPPlayer != null && m_LiveOffInfoGo != null)
		{
			if (m_UMPPlayer.IsPlaying && IsShowWaiteTexture)
			{
				IsShowWaiteTexture = false;
			}
			// Right after a refresh the player is not yet playing, but the wait flag alone hides
			// the notice. Once playback has started and later stops with no pending load, the else
			// branch shows the notice again.
			if ((m_UMPPlayer.IsPlaying && IsShowLiveOffText) || (IsShowLiveOffText && IsShowWaiteTexture))
			{
				m_LiveOffInfoGo.SetActive(false);
				IsShowLiveOffText = false;
			}
			else if (!m_UMPPlayer.IsPlaying && !IsShowLiveOffText && !IsShowWaiteTexture)
			{
				m_LiveOffInfoGo.SetActive(true);
				IsShowLiveOffText = true;
			}
			// CloseThd runs on every frame that the notice is shown, not just once.
			if (IsShowLiveOffText)
			{
				CloseThd();
			}
		}
	}

	internal void ChangeLiveUrl(string str, bool IsFlipx)
	{
		// Restarts only when the path differs, so passing the current URL again does not interrupt
		// playback.
		if (m_UMPPlayer.Path.CompareTo(str) != 0)
		{
			m_UMPPlayer.Path = str;
			OnRefreshVedioButton();
		}
	}

	private void OnDestroy()
	{
		m_VedioPlayButton.onClick.RemoveAllListeners();
		m_VedioRefreshButton.onClick.RemoveAllListeners();
		m_LiveStreamButtom.onClick.RemoveAllListeners();
		if (m_UMPPlayer != null)
		{
			m_UMPPlayer.Stop();
		}
		m_UMPPlayer = null;
		m_VedioPlayButton = null;
		m_VedioRefreshButton = null;
		m_LiveStreamButtom = null;
		if (ShowNetTipsCor != null)
		{
			StopCoroutine(ShowNetTipsCor);
		}
		ShowNetTipsCor = null;
	}

	internal void ChangeLiveUrl2(string str, bool IsFlipx)
	{
		if (m_UMPPlayer.Path.CompareTo(str) != 0)
		{
			m_UMPPlayer.Path = str;
			OnRefreshVedioButton();
		}
	}

	private void ShowVedioNetError()
	{
		// Restarting the coroutine keeps the tip up for WaitTipsShowTime, counted from the latest
		// call.
		if (ShowNetTipsCor != null)
		{
			StopCoroutine(ShowNetTipsCor);
		}
		ShowNetTipsCor = StartCoroutine(ShowVedioNetErrorDelay());
	}

	private void CloseThd()
	{
		if (UIGame8Root.GetInstance() != null)
		{
			UIGame8Root.GetInstance().Close();
		}
	}

	internal void MyStart()
	{
		m_UMPPlayer = GetComponent<UniversalMediaPlayer>();
		m_RawImage = GetComponent<RawImage>();
		m_VedioPlayButton.transform.parent.localPosition = new Vector2(VideoButtonHideX, 0f);
		m_VedioPlayButton.onClick.AddListener(OnPlayVedioButton);
		m_VedioRefreshButton.onClick.AddListener(OnRefreshVedioButton);
		m_LiveStreamButtom.onClick.AddListener(OnShowVedioChangeButton);
		m_NetTipsRootGo.SetActive(false);
		m_RawImage.texture = m_WaiteTexture;
		IsShowWaiteTexture = true;
	}

	internal void CloseVedio(bool IsClose)
	{
		if (IsClose)
		{
			m_UMPPlayer.Stop();
			m_RawImage.texture = null;
			IsShowWaiteTexture = false;
		}
	}

	private IEnumerator ShowVedioNetErrorDelay()
	{
		m_NetTipsRootGo.SetActive(true);
		// WaitForSeconds uses scaled time, so a timeScale of 0 keeps the tip shown.
		yield return new WaitForSeconds(WaitTipsShowTime);
		m_NetTipsRootGo.SetActive(false);
		ShowNetTipsCor = null;
	}

	private void OnApplicationFocus(bool hasFocus)
	{
		if (hasFocus)
		{
			m_UMPPlayer.Play();
			m_RawImage.enabled = true;
			m_RawImage.texture = m_WaiteTexture;
			IsShowWaiteTexture = true;
		}
	}

	private void OnRefreshVedioButton()
	{
		ShowVedioNetError();
		// Stop followed by Play restarts playback even when it was already running.
		m_UMPPlayer.Stop();
		m_RawImage.enabled = true;
		m_UMPPlayer.Play();
		m_RawImage.texture = m_WaiteTexture;
		IsShowWaiteTexture = true;
	}

	internal void MyStart2()
	{
		m_UMPPlayer = GetComponent<UniversalMediaPlayer>();
		m_RawImage = GetComponent<RawImage>();
		m_VedioPlayButton.transform.parent.localPosition = new Vector2(VideoButtonHideX, 0f);
		m_VedioPlayButton.onClick.AddListener(OnPlayVedioButton);
		m_VedioRefreshButton.onClick.AddListener(OnRefreshVedioButton);
		m_LiveStreamButtom.onClick.AddListener(OnShowVedioChangeButton);
		m_NetTipsRootGo.SetActive(false);
		m_RawImage.texture = m_WaiteTexture;
		IsShowWaiteTexture = true;
	}

	private void OnShowVedioChangeButton()
	{
		if (IsVedioButtonShow)
		{
			MoveVideoButton(VideoButtonHideX);
			IsVedioButtonShow = false;
		}
		else
		{
			MoveVideoButton(0f);
			IsVedioButtonShow = true;
			CurButtonShowTime = Time.realtimeSinceStartup + VedioButtonShowTime;
		}
	}

	internal void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			// With the wait flag cleared, the next Update treats the player as off and shows the
			// notice. OnApplicationFocus(true) later resumes playback with the placeholder.
			m_UMPPlayer.Stop();
			m_RawImage.texture = null;
			IsShowWaiteTexture = false;
		}
	}

	private void OnPlayVedioButton()
	{
		if (m_UMPPlayer.IsPlaying)
		{
			m_UMPPlayer.Stop();
			m_RawImage.texture = null;
			// Disabling the image as well as clearing the texture hides the panel completely until
			// play is pressed again or the application regains focus.
			m_RawImage.enabled = false;
			IsShowWaiteTexture = false;
		}
		else
		{
			ShowVedioNetError();
			m_UMPPlayer.Play();
			m_RawImage.enabled = true;
			m_RawImage.texture = m_WaiteTexture;
			IsShowWaiteTexture = true;
		}
	}
}
