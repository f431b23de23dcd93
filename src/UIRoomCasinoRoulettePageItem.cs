/*
 * A roulette table entry in a room list: SetData and Refresh, which run identical steps, write a
 * value string, a player count and recent numbers into its Text fields. A pointer click reports
 * the configured enTableType through onClick.
 */
using Game7;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRoomCasinoRoulettePageItem : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	[SerializeField]
	private Text mIDRValueText;

	[SerializeField]
	private Text mPlayerNumText;

	[SerializeField]
	private Text[] mHistoryText;

	[SerializeField]
	private enTableType mTableType;

	public UIRoomCasinoRoulettePageItem.TableClickHandler onClick;

	private void SetHistory(int[] history)
	{
		if (this.mHistoryText == null)
		{
			return;
		}
		for (int i = 0; i < this.mHistoryText.Length; i++)
		{
			// Slots beyond the history length, or every slot when history is null, are cleared;
			// numbers beyond the slot count are not shown.
			if (history != null && i < history.Length)
			{
				Color numberColor = UIGame7Config.GetNumberColor(this.mTableType, history[i]);
				this.mHistoryText[i].text = string.Concat(history[i]);
				// Color comes from UIGame7Config per table type, with black swapped for white.
				this.mHistoryText[i].color = ((numberColor == Color.black) ? Color.white : numberColor);
			}
			else
			{
				this.mHistoryText[i].text = string.Empty;
			}
		}
	}

	public void SetData(string idrValue, int playerNum, int[] history)
	{
		// An empty value or a negative count keeps what is already shown; history is applied on
		// every call.
		if (!string.IsNullOrEmpty(idrValue))
		{
			this.SetIDRValue(idrValue);
		}
		if (playerNum >= 0)
		{
			this.SetPlayerNum(playerNum);
		}
		this.SetHistory(history);
	}

	private void SetIDRValue(string value)
	{
		this.mIDRValueText.text = value;
	}

	public void OnClickItem(PointerEventData eventData)
	{
		if (this.onClick != null)
		{
			this.onClick(this.mTableType);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Called by the EventSystem for clicks on this object; does nothing while no handler is
		// set.
		if (this.onClick != null)
		{
			this.onClick(this.mTableType);
		}
	}

	private void OnDestroy()
	{
		this.mIDRValueText = null;
		this.mPlayerNumText = null;
		this.mHistoryText = null;
		this.onClick = null;
	}

	public void Refresh(string idrValue, int playerNum, int[] history)
	{
		if (!string.IsNullOrEmpty(idrValue))
		{
			this.SetIDRValue(idrValue);
		}
		if (playerNum >= 0)
		{
			this.SetPlayerNum(playerNum);
		}
		this.SetHistory(history);
	}

	private void SetPlayerNum(int num)
	{
		this.mPlayerNumText.text = string.Concat(num);
		// Width follows the text's preferred width, and height is unchanged.
		this.mPlayerNumText.rectTransform.sizeDelta = new Vector2(this.mPlayerNumText.preferredWidth, this.mPlayerNumText.rectTransform.sizeDelta.y);
	}

	public struct RoomInfo
	{
		public string idrValue;

		public int playerNum;

		public int[] history;

		public int roomId;
	}

	public delegate void TableClickHandler(enTableType tableType);
}
