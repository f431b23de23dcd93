/*
 * Fills the UI Text on the same GameObject with a string from the LocManager singleton. The text
 * is refreshed on enable, on start and whenever the ID is changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUIGame10LocText : MonoBehaviour
{
	public int locID;
	/// <summary>
	/// Used only when locID is zero or negative. For example, with locID 0 the lookup goes by
	/// locType.
	/// </summary>
	public BanderADuQTextId locType;

	private void OnEnable()
	{
		ResetText();
	}

	private void UpdateText()
	{
		ResetText();
	}

	public void SetLocType(BanderADuQTextId inLocType)
	{
		// Stores the enum in locID, not locType, so it drives the lookup whenever its value casts
		// above zero.
		locID = (int)inLocType;
		ResetText();
	}

	private void Start()
	{
		ResetText();
	}

	public void ChangeType(BanderADuQTextId kInType)
	{
		locID = (int)kInType;
		ResetText();
	}

	public void SetText()
	{
		string text = string.Empty;
		if (locID > 0)
		{
			text = RenteZo<LocManager>.GetInstance().GetText((BanderADuQTextId)locID);
		}
		else
		{
			text = RenteZo<LocManager>.GetInstance().GetText(locType);
		}
		if (text != null && text.Length > 0)
		{
			GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	public void ChangeLocID(int kID)
	{
		locID = kID;
		ResetText();
	}

	public void SetLocID(int kID)
	{
		locID = kID;
		ResetText();
	}

	public void ResetText()
	{
		string text = string.Empty;
		if (locID > 0)
		{
			text = RenteZo<LocManager>.GetInstance().GetText((BanderADuQTextId)locID);
		}
		else
		{
			text = RenteZo<LocManager>.GetInstance().GetText(locType);
		}
		// A null or empty result clears the label. Otherwise each "<br>" marker becomes a line
		// break.
		if (text != null && text.Length > 0)
		{
			GetComponent<Text>().text = text.Replace("<br>", "\n");
		}
		else
		{
			GetComponent<Text>().text = string.Empty;
		}
	}

	private void RefreshText()
	{
		ResetText();
	}
}
