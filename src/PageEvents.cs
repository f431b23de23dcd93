using System;

/// <summary>
/// The page events of the table: opening the check-card page and closing it, run by Execute.
/// </summary>
public static class PageEvents
{
	/// <summary>
	/// The cards are dealt to the check-card page: the card sound plays.
	/// </summary>
	public static readonly Action OpenCheckCardPage = () => RenteZo<SoundManager>.GetInstance().Play_SE(CommonSound.CLICK);

	public static Action GetClosePageEvent()
	{
		return () => UIManager.HidePage(UIManager.CheckCardPagePath);
	}

	public static void Execute(Action pageEvent)
	{
		if (pageEvent != null)
		{
			pageEvent();
		}
	}
}
