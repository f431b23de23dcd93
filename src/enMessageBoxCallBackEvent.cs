/// <summary>
/// The button of UIMessageBoxPage that was pressed.
/// </summary>
public enum enMessageBoxCallBackEvent
{
	OK,
	CANCEL
}
