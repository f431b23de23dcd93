/*
 * Same pattern for RouletteTextId: a positive locID selects the string, otherwise locType does.
 * Setters store the id and refresh, and Start and OnEnable refresh too.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame7LocText : MonoBehaviour
{
	public int locID;
	public RouletteTextId locType;

	// Use this for initialization
	void Start () {
		UpdateText();
	}

	public void UpdateText()
	{
		string result = string.Empty;
		if (locID > 0)
		{
			result = LocManager.GetInstance().GetText((RouletteTextId)locID);
		}
		else
		{
			result = LocManager.GetInstance().GetText(locType);
		}

		// <br> becomes a newline; a null or empty string clears the Text.
		if(result != null && result.Length > 0)
			gameObject.GetComponent<Text>().text = result.Replace("<br>","\n");
		else
			gameObject.GetComponent<Text>().text = string.Empty;
	}
	public void SetLocText(int _locID)
	{
		locID = _locID;
		UpdateText();
	}
	public void SetLocText(RouletteTextId _locType)
	{
		locID = (int)_locType;
		UpdateText();
	}

	void OnEnable () {
		UpdateText();
	}

	public void SetLocId(int a) {
		locID = a;
		UpdateText();
	}

	public void RefreshText() {
		UpdateText();
	}

	public void SetLocType(RouletteTextId a) {
		locID = (int)a;
		UpdateText();
	}
}
