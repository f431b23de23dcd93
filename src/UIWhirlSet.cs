/*
 * Switches a UI between a landscape root and a portrait root, locks the device orientation to
 * match, and saves the choice under the PlayerPrefs key "Screen" (1 landscape, 2 portrait). Each
 * enable reapplies the saved choice, and SetScreenLayout or SetScreenLayout2 can change it later;
 * both resolve the two roots through findUiName before toggling them.
 */
using System;
using UnityEngine;

public class UIWhirlSet : MonoBehaviour
{
	[SerializeField]
	private GameObject m_HorizontalGo;

	[SerializeField]
	private GameObject m_VerticalGo;

	private Camera cam;

	/// <summary>
	/// Fills whichever root was not assigned in the Inspector, choosing between two child layouts
	/// by whether a Canvas_H child exists. If a path is missing, Find returns null and the
	/// .gameObject access throws.
	/// </summary>
	private void findUiName()
	{
		if (base.transform.Find("Canvas_H") == null)
		{
			if (m_HorizontalGo == null)
			{
				m_HorizontalGo = base.transform.Find("CanvasH/Root_H").gameObject;
			}
			if (m_VerticalGo == null)
			{
				m_VerticalGo = base.transform.Find("CanvasV/Root_V").gameObject;
			}
		}
		else
		{
			if (m_HorizontalGo == null)
			{
				m_HorizontalGo = base.transform.Find("Canvas_H/Root_H").gameObject;
			}
			if (m_VerticalGo == null)
			{
				m_VerticalGo = base.transform.Find("Canvas_H (1)/Root_V").gameObject;
			}
		}
	}

	private void OnEnable()
	{
		cam = UnityEngine.Object.FindObjectOfType<Camera>();
		// Any value but 2, including 0 when the key was never saved, gives landscape.
		if (PlayerPrefs.GetInt("Screen") == 2)
		{
			SetScreenLayout(false);
		}
		else
		{
			SetScreenLayout(true);
		}
	}

	private void Update()
	{
	}

	public void SetScreenLayout(bool isHoriz)
	{
		findUiName();
		if (isHoriz)
		{
			// Landscape lets both landscape sides autorotate and blocks both portrait ones; the
			// portrait branch does the reverse.
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			PlayerPrefs.SetInt("Screen", 1);
		}
		else
		{
			Screen.orientation = ScreenOrientation.Portrait;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			PlayerPrefs.SetInt("Screen", 2);
		}
		m_HorizontalGo.SetActive(isHoriz);
		m_VerticalGo.SetActive(!isHoriz);
	}

	public void SetScreenLayout2(bool isHoriz)
	{
		findUiName();
		if (isHoriz)
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			PlayerPrefs.SetInt("Screen", 1);
		}
		else
		{
			Screen.orientation = ScreenOrientation.Portrait;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			PlayerPrefs.SetInt("Screen", 2);
		}
		m_HorizontalGo.SetActive(isHoriz);
		m_VerticalGo.SetActive(!isHoriz);
	}

	private void Start()
	{
	}
}
