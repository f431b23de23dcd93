/// <summary>
/// The bank page of the builds other than the live app (UIManager.BankPagePath): the Gartaro bank's
/// withdrawal and records.
/// </summary>
public class UIBankPage : UIBankGartaroPage
{
}
