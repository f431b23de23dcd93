/// <summary>
/// PlayerPrefs keys of the login: the remembered account and password, and the logo the server
/// names at login.
/// </summary>
public static class Defs
{
	public const string LOGIN_UUID_KEY = "LOGIN_UUID_KEY";

	public const string LOGIN_PSWD_KEY = "LOGIN_PSWD_KEY";

	public const string NORMAL_LOGO_NAME = "NORMAL_LOGO_NAME";

	public const string IS_SMLOGO = "IS_SMLOGO";

	public const int IS_SMLOGO_NO = 0;

	public const int IS_SMLOGO_YES = 1;
}
