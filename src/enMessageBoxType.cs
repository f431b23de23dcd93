/// <summary>
/// Which buttons UIMessageBoxPage shows.
/// </summary>
public enum enMessageBoxType
{
	enMessageBoxType_OK,
	enMessageBoxType_OKCANCEL,
	enMessageBoxType_OK_NO_CLOSE,
	enMessageBoxType_READ_CLOSE
}
