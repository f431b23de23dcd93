using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the Text on this object from localized text, again on Start, on enable and whenever the id
/// changes.
/// </summary>
public class UIGame13LocText : MonoBehaviour
{
	public int locID;
	public SicboTextId locType;  

    public void fcv(SicboTextId type) {
        locID   = (int)type;
        fct();
    }

    void Start()
    {
       fct();
    }

	void OnRefresh()
	{
		fct();
	}

    void OnEnable()
    {
        fct();
    }

    public void fcu(int id) 
    {
        locID = id;
        fct();
    }



    public void fct()
    {
        string str = string.Empty;
        // A positive locID takes priority; zero or a negative value falls back to the locType set
        // in the Inspector.
        if(locID > 0) {
            str     = RenteZo<LocManager>.GetInstance().GetText((SicboTextId)locID);

        } else {
            str     = RenteZo<LocManager>.GetInstance().GetText(locType);
        }

        // "<cm>" becomes a comma and "<br>" a line break; a null or empty lookup clears the label
        // instead of leaving stale text.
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

	public void batr()
	{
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
		fct();
	}

	public void bats(int id) {
		locID = id;
		fct();
	}

	public void batt(SicboTextId type) {
		locID = (int)type;
		fct();
	}
}
