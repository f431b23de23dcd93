/// <summary>
/// The bank's server replies as LobbyManager hands them to the bank pages (GlobalEventDef events):
/// each reply fills the one field of its kind and leaves the others null.
/// </summary>
public class GlobalEventArgs
{
	/// <summary>
	/// A failed bank query (its errmsg).
	/// </summary>
	public ClientProto.SC_CMD_QUERY_BANK m_stQueryBankCode;

	/// <summary>
	/// The records of the player's deposits and withdrawals.
	/// </summary>
	public ClientProto.SC_CMD_QUERY_BANK_STATUS m_stQueryBankStatusCode;

	/// <summary>
	/// The balance a withdrawal may take.
	/// </summary>
	public ClientProto.SC_CMD_QUERY_BANK_WITHDRAW m_stQueryWithdrawStatus;

	/// <summary>
	/// The answer to a withdrawal.
	/// </summary>
	public ClientProto.SC_CMD_INSERTBANK_WITHDRAW m_stInsertProto;

	public object m_vptrQueryBankCodeBack;

	public object m_vptrQueryBankAccount;

	public object m_stInsertInfo;

	public string m_strInsertParam;
}

/// <summary>
/// The GlobalEventNotify events of the bank: kQuery_Back carries a query reply, kInsert_Back the
/// answer to a withdrawal (both a GlobalEventArgs).
/// </summary>
public enum GlobalEventDef
{
	kQuery_Back = 20,
	kInsert_Back = 21
}
