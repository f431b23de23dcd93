using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
	/// <summary>
	/// One cell of a reel: the symbol's image (its first child) and the glow of a special symbol
	/// (its child "special").
	/// </summary>
	internal sealed class UIGame17ScrollWhirlItem : MonoBehaviour
	{
		internal Sprite sprite
		{
			get { return transform.GetChild(0).GetComponent<Image>().sprite; }
			set { transform.GetChild(0).GetComponent<Image>().sprite = value; }
		}

		internal void ShowSpecial()
		{
			transform.Find("special").gameObject.SetActive(true);
		}

		internal void HideSpecial()
		{
			transform.Find("special").gameObject.SetActive(false);
		}
	}
}
