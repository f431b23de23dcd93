using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A play of the winning number's page (UIGame40LotteryNumberData): type 0 the 4D, 3D and 2D ends
/// of the first number, type 1 the three prize numbers, from 2 on the number a play reads (the
/// zodiac of its last two digits for the shio play).
/// </summary>
public class NumberDataItem : MonoBehaviour
{
	[SerializeField]
	private Text mNumberText;

	public void SetData(string number, int type, string number2, string number3, int shio)
	{
		if (type == 0)
		{
			this.mNumberText.text = "4D:" + number + " 3D:" + number.Substring(number.Length - 3) + " 2D:" + number.Substring(number.Length - 2);
		}
		else if (type == 1)
		{
			this.mNumberText.text = number + "/" + number2 + "/" + number3;
		}
		else
		{
			this.mNumberText.text = type == 6 && shio > 0 ? number + " " + shio : number;
		}
	}
}
