/*
 * Fills the Text on the same object with a localized Big2TextId string, taken from locID when it
 * is positive and from locType otherwise. Every setter stores the id and refreshes at once, and
 * the text is also refreshed on enable and on start.
 */
using UnityEngine;
using UnityEngine.UI;


public class UGUIGame14LocText : MonoBehaviour
{
	public int locID;
    public Big2TextId locType;
    public void SetLocPhrase(Big2TextId _id) {
        locID = (int)_id;
        UpdateText();
    }
	// Use this for initialization
	void OnEnable () {
        UpdateText();
	}
    public void SetLocId(int _locID)
    {
        locID = _locID;
        UpdateText();
    }
	
    void Start()
    {
        UpdateText();
    }

    public void SetLocText(int a) {
        locID = a;
        UpdateText();
    }

    /// <summary>
    /// A null or empty lookup clears the Text; otherwise each &lt;br&gt; becomes a line break.
    /// </summary>
    public void UpdateText()
    {
        string result = string.Empty;
        if (locID > 0)
        {
            result = LocManager.GetInstance().GetText((Big2TextId)locID);
        }
        else
        {
            result = LocManager.GetInstance().GetText(locType);
        }
        if(result != null && result.Length > 0)
            GetComponent<Text>().text = result.Replace("<br>","\n");
        else
            GetComponent<Text>().text = string.Empty;
    }
	public void UpdateUITxt()
	{
		string result = string.Empty;
		if (locID > 0)
		{
			result = LocManager.GetInstance().GetText((Big2TextId)locID);
		}
		else
		{
			result = LocManager.GetInstance().GetText(locType);
		}
		if(result != null && result.Length > 0)
			GetComponent<Text>().text = result.Replace("<br>","\n");
		else
			GetComponent<Text>().text = string.Empty;
	}

    public void SetLocText(Big2TextId a) {
        locID = (int)a;
        UpdateText();
    }
	
}
