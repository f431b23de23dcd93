/// <summary>
/// The vertical bank page of the builds other than the live app (UIManager.BankPagePath): the
/// Gartaro bank's withdrawal and records in both layouts.
/// </summary>
public class UIBankPageForVertical : UIBankGartaroPageForVertical
{
	/// <summary>
	/// As OpenBankPage(hideTabs, lobby, code); every caller passes false for the last argument and
	/// nothing reads it.
	/// </summary>
	public void OpenBankPage(bool hideTabs, bool lobby, string code, bool flag)
	{
		OpenBankPage(hideTabs, lobby, code);
	}
}
