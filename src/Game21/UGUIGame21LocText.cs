/*
 * Fills the UGUI Text on the same object with a localized string from the LocManager singleton,
 * and refreshes it when the object is enabled or its id changes. A positive locID wins over the
 * locType field. Every id setter writes locID and then calls UpdateText.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
	public class UGUIGame21LocText : MonoBehaviour
	{
		public int locID;

		public BirdsPartyTextId locType;

		public UGUIGame21LocText()
		{
		}

		/// <summary>
		///   <para>set loc text.</para>
		/// </summary>
		public void SetLocText()
		{
			string str = string.Empty;
			// If locID is zero or negative, the lookup falls back to locType, so locType only
			// matters while locID is not positive. For example, locID 5 is cast to the enum and
			// looked up, and locType is ignored.
			if (locID > 0)
			{
				str = RenteZo<LocManager>.GetInstance().GetText((BirdsPartyTextId)locID);
			}
			else
			{
				str = RenteZo<LocManager>.GetInstance().GetText(locType);
			}
			if (str != null && str.Length > 0)
			{
				// Localized strings mark line breaks as <br> and commas as {CM}; both are turned
				// into real characters before display.
				str = str.Replace("<br>", "\n");
				str = str.Replace("{CM}", ",");
				if (GetComponent<Text>() != null)
				{
					GetComponent<Text>().text = str;
				}
				else
				{
					Debug.Log("-------------loc error---------" + base.gameObject.name);
				}
			}
			else
			{
				GetComponent<Text>().text = string.Empty;
			}
		}

		private void OnEnable()
		{
			UpdateText();
		}

		private void Start()
		{
		}

		public void ChangeType(BirdsPartyTextId id)
		{
			locID = (int)id;
			UpdateText();
		}

		/// <summary>
		///   <para>set loc text.</para>
		/// </summary>
		public void UpdateText()
		{
			string str = string.Empty;
			if (locID > 0)
			{
				str = RenteZo<LocManager>.GetInstance().GetText((BirdsPartyTextId)locID);
			}
			else
			{
				str = RenteZo<LocManager>.GetInstance().GetText(locType);
			}
			if (str != null && str.Length > 0)
			{
				str = str.Replace("<br>", "\n");
				str = str.Replace("{CM}", ",");
				if (GetComponent<Text>() != null)
				{
					GetComponent<Text>().text = str;
				}
				else
				{
					Debug.Log("-------------loc error---------" + base.gameObject.name);
				}
			}
			else
			{
				GetComponent<Text>().text = string.Empty;
			}
		}

		public void SetLocType(BirdsPartyTextId id)
		{
			locID = (int)id;
			UpdateText();
		}

		public void SetLocId(int id)
		{
			locID = id;
			UpdateText();
		}

		/// <summary>
		/// This is the int overload. Passing zero or below makes the text revert to locType.
		/// </summary>
		public void ChangeType(int id)
		{
			locID = id;
			UpdateText();
		}
	}
}
