/*
 * Keeps the attached Text component showing localized text, refreshing on Start, OnEnable and
 * language callbacks, and whenever an id setter stores a new locID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUILocText : MonoBehaviour
{
	public int	locID;
	public GeneralTextId	locType;
	
	public void ChangeLocId(GeneralTextId type)
	{
		this.locID = (int)type;
		this.Refresh();
	}

	public void Refresh()
	{
		string txt = string.Empty;
		// A positive locID takes priority over locType; every setter writes only locID, so locType
		// is used only while locID is zero or negative.
		if (this.locID > 0)
			txt = RenteZo<LocManager>.GetInstance().GetText((GeneralTextId)this.locID);
		else
			txt = RenteZo<LocManager>.GetInstance().GetText(this.locType);

		if (txt != null && txt.Length > 0)
		{
			// Literal <br> markers become newlines; null or empty text clears the label.
			base.GetComponent<Text>().text = txt.Replace("<br>", "\n");
		}
		else
		{
			base.GetComponent<Text>().text = string.Empty;
		}
	}

	private void OnChangeLanguage()
	{
		this.Refresh();
	}

	public void RefreshText()
	{
		this.Refresh();
	}

	// Startで初回処理
	private void Start ()
	{
		this.Refresh();
	}

	private void OnLocalize()
	{
		this.Refresh();
	}

	private void OnEnable()
	{
		this.Refresh();
	}

	public void ChangeLocId(int id)
	{
		this.locID = id;
		
		Refresh();
	}

	public void SetLocId(int id)
	{
		this.locID = id;
		Refresh();
	}

	public void SetLocId(GeneralTextId type)
	{
		this.locID = (int)type;
		Refresh();
	}
}
