/// <summary>
/// Rows of the sound table Resources/Tables/BigTwoSound, read by LocManager.GetSoundName: the value is
/// the row's position, so the table holds one row per value in this order.
/// </summary>
public enum BigTwoSoundId
{
	BigTwo_Click = 0,
	BigTwo_Close = 1,
	BigTwo_Group = 2,
	BigTwo_HandUpCard = 3,
	BigTwo_SortCard = 4,
	BigTwo_TIMEOne = 5,
	BigTwo_TIMES = 6,
	BigTwo_UnGroup = 7,
}
