/*
 * Fills the Text component on this object with a string from LocManager, chosen by locID when it
 * is positive and otherwise by locType. Refresh runs on Start and on every OnEnable. The setters
 * store a new id and refresh at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGame13LocText : MonoBehaviour
{
	public int locID;
	public SicboTextId locType;  

    /// <summary>
    /// Stores the enum as an int in locID, so it overrides locType; an enum value of 0 or below
    /// falls back to locType instead.
    /// </summary>
    public void ChangeLocId(SicboTextId type) {
        locID   = (int)type;
        Refresh();
    }

    void Start()
    {
       Refresh();
    }

	void OnRefresh()
	{
		Refresh();
	}

    void OnEnable()
    {
        Refresh();
    }

    public void fcu(int id) 
    {
        locID = id;
        Refresh();
    }



    public void Refresh()
    {
        string str = string.Empty;
        if(locID > 0) {
            str     = RenteZo<LocManager>.GetInstance().GetText((SicboTextId)locID);

        } else {
            str     = RenteZo<LocManager>.GetInstance().GetText(locType);
        }

        // A null or empty result clears the label rather than leaving the old text.
        if (null != str && str.Length > 0)
        {
            // Turns <cm> markers into commas and <br> markers into newlines.
            str = str.Replace("<cm>", ",");
            GetComponent<Text>().text = str.Replace("<br>", "\n");
        }
        else
        {
            GetComponent<Text>().text = string.Empty;
        }
    }

	public void batr()
	{
		// Same lookup and formatting as Refresh.
		string str = string.Empty;
		if (locID > 0) {
			str = RenteZo<LocManager>.GetInstance().GetText((SicboTextId)locID);
		} else {
			str = RenteZo<LocManager>.GetInstance().GetText(locType);
		}

		if (null != str && str.Length > 0)
		{
			str = str.Replace("<cm>", ",");
			GetComponent<Text>().text = str.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	void OnReload()
	{
		Refresh();
	}

	public void bats(int id) {
		locID = id;
		Refresh();
	}

	public void SetLocId(SicboTextId type) {
		locID = (int)type;
		Refresh();
	}
}
