/*
 * Holds the client's account session and decides which app skin is running. Login, register,
 * fixed-room, language and ad requests are built as JSON commands and sent through NetManager. The
 * replies come back to handlers that RegisterNetworkHandlers attaches. The login reply fills the
 * account info and feature flags, and the game-list reply reads those flags to pick the next
 * screen. The skin is worked out once from Application.identifier and cached in static fields, and
 * the skin flags read it. Init or Initialize must run before any reply arrives, and OnDestroy
 * detaches the handlers again.
 */
using System;
using ClientProto;
using UnityEngine;

/// <summary>
/// A single instance shared across the app; code in this class reaches it through
/// RenteZo&lt;LoginManager&gt;.GetInstance() rather than through this.
/// </summary>
public sealed class LoginManager : RenteZo<LoginManager>
{
	internal bool mIsInitialized;

	/// <summary>
	/// Set only by Register or NetClientRegister, and read back when the register reply succeeds so
	/// the new account can log straight in; Login does not set it.
	/// </summary>
	private string mAccountName;

	private string mPassword;

	/// <summary>
	/// Stays null until a login reply with result true; IsLogin, IsAgentUser and LocalUserIsVip
	/// test it for null, but SetAllCoin, SetCoin and RefreshPlayerGlobalJetton write its coin field
	/// without a check.
	/// </summary>
	public AccountBaseInfo mAccountBaseInfo;

	public SC_CMD_GAMELIST_body mGameListBody;

	public SC_CMD_SERVERLIST_body mServerListBody;

	/// <summary>
	/// These skin flags stay false until Init or Initialize fills them from CurrentHuanpiType.
	/// </summary>
	public static bool IsSkin5;

	public static bool IsSkin6;

	public static bool IsVerticalMode;

	public static bool IsSkin12;

	public static bool IsSkin11;

	public static bool IsBankRequireRule = true;

	public static bool IsOpenDomino;

	public static bool IsOpen7Poker;

	/// <summary>
	/// Filled as a side effect of _FindHuanpiType, so it holds a value only after CurrentHuanpiType
	/// has been read once.
	/// </summary>
	private static string _huanpiName = string.Empty;

	/// <summary>
	/// None marks the cache as not yet computed; _FindHuanpiType never returns None, so the lookup
	/// runs at most once.
	/// </summary>
	private static HuanpiType _huanpiType = HuanpiType.None;

	public string mBackLoginReason = string.Empty;

	/// <summary>
	/// Starts true, so the cashier counts as shown until a login reply sets the server's value.
	/// </summary>
	private bool mIsShowCashier = true;

	public static bool isGetAdUrl;

	private bool mIsShowChat;

	private bool mIsShowTrend;

	public static bool isDuoMiNo;

	/// <summary>
	/// Sent in every login and register body; the login handler treats errmsg "329" as an outdated
	/// client.
	/// </summary>
	public static int version = 219;

	/// <summary>
	/// Stays at -1 until the first Update, which keeps OnApplicationFocus from acting before any
	/// frame has run.
	/// </summary>
	public float focusTime = -1f;

	public static bool isDownLoadFromWebSite = true;

	private string mUpdateUrl = string.Empty;

	/// <summary>
	/// Entry 0 is sent as the app id on Android in place of the real identifier, and it is also the
	/// fallback skin name when the identifier matches nothing.
	/// </summary>
	public static string[] NORMAL_APP_ID = new string[]
	{
		"com.psnwer.nsp"
	};

	public static string NORMAL_APP_LIVE_ID = "com.CalriTia.THGameLive";

	/// <summary>
	/// Each entry is a comma-separated list of identifiers that share one skin. The entry at index
	/// i maps to HuanpiType 1 + i, and its first identifier becomes the skin name, so reordering
	/// entries renumbers the skins. The 25 entries fill values 1 to 25.
	/// </summary>
	private static string[] HUAN_PI_IDS = new string[]
	{
		"com.spi.soer,com.qlxq.lxgk,com.fixbig.fix,com.fixbig.fix2",
		"com.cjscm.bcwo,com.hunsan.pr,com.erskin.er,com.erskin.er2",
		"com.acpae.oer,com.haixing.bucuo,com.haixing.bucuo2",
		"com.mamin.sgcba,com.puset.bli,com.shangpin.hong,com.shangpin.hong2",
		"com.tangkas.eig,com.tangkas.eig2",
		"com.kuafen.ideb,com.fengkuang.bbb,com.fengkuang.bbb2",
		"com.sqq.be4,com.verydd.nnn,com.verydd.nnn2",
		"com.eighter.eiger,com.eighter.eiger2",
		"com.giu.lakg,com.ggg.hong,com.ggg.hong2",
		"com.chidouzi.chi,com.chidouzi.chi2",
		"com.peltalio.sss",
		"com.valvinia.bbd2222",
		"com.pabu.dsfz,com.sgp.swd,com.sgp.swd2",
		"com.taldetra.fun,com.taldetra.fun2",
		"com.roul.ette,com.roul.tte",
		"com.sixten.spl,com.sixten.spl2",
		"com.valvinia.bbd",
		"com.svtm.fegw,com.svtm.fegw2",
		"com.edwcs.fced,com.edwcs.fced2",
		"net.cynolio.game,com.ndcb.fgcw,com.ndcb.fgcw2",
		"com.ttneg.fxg,com.ttneg.fxg2",
		"net.games.mkv,com.dssg.cceg,com.dssg.cceg2",
		"com.wtgtc.hgtc,com.wttc.hghs,com.wttc.hghs2",
		"com.ecwt.begc,com.ecwt.begc2",
		"com.wtca.gctw,com.wtca.gctw2"
	};

	public AudioClip sceneBackMusic { get; private set; }

	public AudioClip gameBackMusic { get; private set; }

	internal bool IsPublish { get; private set; }

	internal string GameDownloadUrlBase { get; set; }

	public int[] GameIds { get; private set; }

	internal int[] NewIconGameIds { get; private set; }

	internal int CenterGameId { get; private set; }

	public bool IsChips { get; private set; }

	internal bool IsNewHuanpi { get; private set; }

	internal string UpdateUrl
	{
		get
		{
			return this.mUpdateUrl;
		}
	}

	public string HuanpiName
	{
		get
		{
			// CurrentHuanpiType never settles on None, so this returns _huanpiName in practice,
			// and the read also fills it.
			if (LoginManager.CurrentHuanpiType != HuanpiType.None)
			{
				return LoginManager._huanpiName;
			}
			return string.Empty;
		}
	}

	public bool IsHuanpi
	{
		get
		{
			// True for values 1 to 25, the skins drawn from HUAN_PI_IDS; Normal (0) and
			// Normal_Live (-1) fall outside.
			return 1 <= (int)LoginManager.CurrentHuanpiType && (int)LoginManager.CurrentHuanpiType < 26;
		}
	}

	public bool IsSkin11Copy
	{
		get
		{
			return LoginManager._IsSkin11Copy();
		}
	}

	private static HuanpiType CurrentHuanpiType
	{
		get
		{
			// This is lazy: the first read runs the identifier search and later reads return the
			// cached value.
			if (LoginManager._huanpiType == HuanpiType.None)
			{
				LoginManager._huanpiType = LoginManager._FindHuanpiType();
			}
			return LoginManager._huanpiType;
		}
	}

	/// <summary>
	/// Clears the session, attaches the reply handlers and caches the skin flags. IsVerticalMode
	/// and IsBankRequireRule are forced true whatever the skin.
	/// </summary>
	public void Init()
	{
		this.mAccountName = null;
		this.mPassword = null;
		this.mAccountBaseInfo = null;
		this.mGameListBody = null;
		this.mServerListBody = null;
		this.RegisterNetworkHandlers();
		LoginManager.IsSkin5 = LoginManager._IsSkin5();
		LoginManager.IsSkin6 = LoginManager._IsSkin6();
		LoginManager.IsVerticalMode = true;
		LoginManager.IsSkin12 = LoginManager._IsSkin12();
		LoginManager.IsSkin11 = LoginManager._IsSkin11();
		LoginManager.IsBankRequireRule = true;
		// Values 18 to 25 are the enum members Huanpi_17 to Huanpi_24. For example, the eighteenth
		// HUAN_PI_IDS entry (index 17) gives value 18, so IsNewHuanpi is true.
		this.IsNewHuanpi = 18 <= (int)LoginManager.CurrentHuanpiType && (int)LoginManager.CurrentHuanpiType <= 25;
	}

	/// <summary>
	/// Does the same steps as Init in the same order.
	/// </summary>
	public void Initialize()
	{
		this.mAccountName = null;
		this.mPassword = null;
		this.mAccountBaseInfo = null;
		this.mGameListBody = null;
		this.mServerListBody = null;
		this.RegisterNetworkHandlers();
		LoginManager.IsSkin5 = LoginManager._IsSkin5();
		LoginManager.IsSkin6 = LoginManager._IsSkin6();
		LoginManager.IsVerticalMode = true;
		LoginManager.IsSkin12 = LoginManager._IsSkin12();
		LoginManager.IsSkin11 = LoginManager._IsSkin11();
		LoginManager.IsBankRequireRule = true;
		this.IsNewHuanpi = 18 <= (int)LoginManager.CurrentHuanpiType && (int)LoginManager.CurrentHuanpiType <= 25;
	}

	/// <summary>
	/// Clears the lobby room list first, which _OnGameListRES later uses to choose between
	/// CStateGame and the home view. The wait page stays up until a reply handler hides it.
	/// </summary>
	public void Login(string aUserAccount, string aUserPassword, bool aLoginTwiceAccount = false)
	{
		Debug.LogError("APPiD:" + Application.identifier);
		RenteZo<LobbyManager>.GetInstance().SetRoomList(null);
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		// Media is always "android" whatever the platform, while appId is the real identifier off
		// Android and NORMAL_APP_ID[0] on it.
		CS_CMD_LOGIN_body body = new CS_CMD_LOGIN_body
		{
			account = aUserAccount,
			password = aUserPassword,
			version = LoginManager.version,
			isLoginTwice = aLoginTwiceAccount,
			deviceToken = Boot.SafeInstance().GetToken(),
			appId = ((Application.platform != RuntimePlatform.Android) ? Application.identifier : LoginManager.NORMAL_APP_ID[0]),
			website = LoginManager.isDownLoadFromWebSite,
			media = "android",
			language = UIDropDown.GetLanguageString()
		};
		CS_CMD_LOGIN cs_CMD_LOGIN = new CS_CMD_LOGIN
		{
			cmd = 1
		};
		cs_CMD_LOGIN.body = body;
		string sData = JsonUtility.ToJson(cs_CMD_LOGIN);
		// The reply arrives as CMD_LOGIN and is handled by _OnLoginRES.
		NetManager.Send(sData, false);
	}

	/// <summary>
	/// Keeps the credentials in fields because the register reply carries no account, and
	/// _OnRegisterRES needs them to log in automatically.
	/// </summary>
	public void Register(string aUserAccount, string aUserPassword, string aRegisterEmailAccount, string aRegisterPhoneNumberAccount)
	{
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		this.mAccountName = aUserAccount;
		this.mPassword = aUserPassword;
		CS_CMD_REGISTER_body body = new CS_CMD_REGISTER_body
		{
			account = aUserAccount,
			password = aUserPassword,
			email = aRegisterEmailAccount,
			phone = aRegisterPhoneNumberAccount,
			website = LoginManager.isDownLoadFromWebSite,
			appid = ((Application.platform != RuntimePlatform.Android) ? Application.identifier : LoginManager.NORMAL_APP_ID[0]),
			version = LoginManager.version,
			media = "android",
			language = UIDropDown.GetLanguageString()
		};
		CS_CMD_REGISTER cs_CMD_REGISTER = new CS_CMD_REGISTER
		{
			cmd = 2
		};
		cs_CMD_REGISTER.body = body;
		string sData = JsonUtility.ToJson(cs_CMD_REGISTER);
		NetManager.Send(sData, false);
	}

	/// <summary>
	/// Each server command maps to one handler here, and every request method in this class relies
	/// on its reply handler being attached.
	/// </summary>
	private void RegisterNetworkHandlers()
	{
		NetManager.AddCmdHandler(ServerCmd.CMD_REGISTER, new NetManager.EventHandlerNetPkgMsg(this._OnRegisterRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_LOGIN, new NetManager.EventHandlerNetPkgMsg(this._OnLoginRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_GAMELIST, new NetManager.EventHandlerNetPkgMsg(this._OnGameListRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_SERVERLIST, new NetManager.EventHandlerNetPkgMsg(this._OnServerListRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_QUERY_CURRENTFIXROOM, new NetManager.EventHandlerNetPkgMsg(this._OnQueryFixRoomRES));
		NetManager.AddCmdHandler(ServerCmd.CMD_ASSET_CHG, new NetManager.EventHandlerNetPkgMsg(this._OnAssetChg));
		NetManager.AddCmdHandler(ServerCmd.CMD_GET_URL_AD, new NetManager.EventHandlerNetPkgMsg(this._OnGetUrlAd));
	}

	/// <summary>
	/// Builds new delegates for the removal. Delegates over the same method and target compare
	/// equal, so these match the ones that were added.
	/// </summary>
	private void UnRegisterNetworkHandlers()
	{
		NetManager.RemoveCmdHandler(ServerCmd.CMD_REGISTER, new NetManager.EventHandlerNetPkgMsg(this._OnRegisterRES));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_LOGIN, new NetManager.EventHandlerNetPkgMsg(this._OnLoginRES));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_GAMELIST, new NetManager.EventHandlerNetPkgMsg(this._OnGameListRES));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_SERVERLIST, new NetManager.EventHandlerNetPkgMsg(this._OnServerListRES));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_QUERY_CURRENTFIXROOM, new NetManager.EventHandlerNetPkgMsg(this._OnQueryFixRoomRES));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_ASSET_CHG, new NetManager.EventHandlerNetPkgMsg(this._OnAssetChg));
		NetManager.RemoveCmdHandler(ServerCmd.CMD_GET_URL_AD, new NetManager.EventHandlerNetPkgMsg(this._OnGetUrlAd));
	}

	/// <summary>
	/// Hides the wait page before any check, so it also closes when the message is null.
	/// </summary>
	private void _OnRegisterRES(NetPkgMsg aHandle)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (aHandle != null)
		{
			SC_CMD_REGISTER sC_CMD_REGISTER = aHandle.Parse<SC_CMD_REGISTER>();
			if (sC_CMD_REGISTER.body.result)
			{
				GameObject page = UIManager.ShowPage(UIManager.TipsPagePath, false);
				if (page != null)
				{
					UITipsPage component = page.GetComponent<UITipsPage>();
					if (component != null)
					{
						component.OpenTipsPage(RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_REGISTER_SUCCESS), 1f);
					}
				}
				UIManager.HidePage(UIManager.REGISTER_PAGE_PATH);
				// Saves the just-registered account and password to PlayerPrefs under the login
				// keys, then logs in with them; this works only if mAccountName and mPassword
				// still hold the values from the matching Register call.
				PlayerPrefs.SetString(Defs.LOGIN_UUID_KEY, this.mAccountName);
				PlayerPrefs.SetString(Defs.LOGIN_PSWD_KEY, this.mPassword);
				UILoginPage.GetInstance().AutoLogin(this.mAccountName, this.mPassword);
			}
			else
			{
				GameManager.ProcessUserBox(sC_CMD_REGISTER.body.errmsg, GameManager.ProcessEvent.enType_Box, string.Empty);
			}
		}
	}

	/// <summary>
	/// On success it stores the account and the server's feature flags and leaves the wait page up
	/// for _OnGameListRES to hide; on failure it shows a message box instead.
	/// </summary>
	private void _OnLoginRES(NetPkgMsg aHandle)
	{
		if (aHandle != null)
		{
			SC_CMD_LOGIN sC_CMD_LOGIN = JsonUtility.FromJson<SC_CMD_LOGIN>(aHandle.body);
			// Taken before the result check, so even a failed login updates the download base.
			this.GameDownloadUrlBase = sC_CMD_LOGIN.body.gameDownloadUrlBase;
			if (sC_CMD_LOGIN.body.result)
			{
				this.mAccountBaseInfo = sC_CMD_LOGIN.body.data;
				this.mIsShowCashier = sC_CMD_LOGIN.body.isShowCashier;
				this.mIsShowChat = sC_CMD_LOGIN.body.isShowChat;
				this.mIsShowTrend = sC_CMD_LOGIN.body.isShowChat_game5;
				this.GameIds = sC_CMD_LOGIN.body.gameId;
				this.IsChips = sC_CMD_LOGIN.body.isChips;
				this.NewIconGameIds = sC_CMD_LOGIN.body.newIconGameId;
				this.CenterGameId = sC_CMD_LOGIN.body.centerGameId;
				PlayerPrefs.SetString(Defs.NORMAL_LOGO_NAME, sC_CMD_LOGIN.body.logoUrl);
				// Stores which logo variant to use, chosen by IsChips.
				PlayerPrefs.SetInt(Defs.IS_SMLOGO, (!this.IsChips) ? Defs.IS_SMLOGO_NO : Defs.IS_SMLOGO_YES);
				return;
			}
			UIManager.HidePage(UIManager.WaitTipsPage_PATH);
			GameObject page = UIManager.ShowPage(UIManager.MessageBoxPagePath, false);
			if (page != null)
			{
				UIMessageBoxPage component = page.GetComponent<UIMessageBoxPage>();
				if (component != null)
				{
					// Only this error code opens the outdated-version box, whose OK button opens
					// mUpdateUrl through _OnMessageBoxClick_ExitQuit; any other code closes the
					// box again and hands errmsg to GameManager.ProcessUserBox.
					if (sC_CMD_LOGIN.body.errmsg == "329")
					{
						Debug.LogError("loginRes.body.updateUrl:" + sC_CMD_LOGIN.body.updateUrl);
						this.mUpdateUrl = sC_CMD_LOGIN.body.updateUrl;
						component.SetMsgBox(enMessageBoxType.enMessageBoxType_OK, RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_NOTICE_TITLE), RenteZo<LocManager>.GetInstance().GetText(GeneralTextId.KEY_VERSION_IS_OLD), new enMessageBoxCallBack(this._OnMessageBoxClick_ExitQuit));
					}
					else
					{
						UIManager.HidePage(UIManager.MessageBoxPagePath);
						GameManager.ProcessUserBox(sC_CMD_LOGIN.body.errmsg, GameManager.ProcessEvent.enType_Box, string.Empty);
					}
				}
			}
			// Runs on every failed login, whether or not the message box page could be found.
			Debug.LogError("Login Account Failed !!! Error Msg : " + sC_CMD_LOGIN.body.errmsg);
		}
	}

	public bool IsShowBalance()
	{
		// Whenever the left clause is true the right one is too, so the result always equals
		// mIsShowCashier.
		return (this.mIsShowCashier && this.IsSkin11Copy) || this.mIsShowCashier;
	}

	/// <summary>
	/// Returns the same value as IsShowBalance.
	/// </summary>
	public bool IsBalanceShown()
	{
		return (this.mIsShowCashier && this.IsSkin11Copy) || this.mIsShowCashier;
	}

	/// <summary>
	/// Here and down to GetServerList, each getter has a twin under another name that returns the
	/// same field.
	/// </summary>
	public bool IsShowCashier()
	{
		return this.mIsShowCashier;
	}

	public bool IsCashierShown()
	{
		return this.mIsShowCashier;
	}

	public bool IsShowChat()
	{
		return this.mIsShowChat;
	}

	public bool IsChatShown()
	{
		return this.mIsShowChat;
	}

	public bool IsShowTrend()
	{
		return this.mIsShowTrend;
	}

	public bool IsTrendShown()
	{
		return this.mIsShowTrend;
	}

	public AccountBaseInfo GetAccountBaseInfo()
	{
		return this.mAccountBaseInfo;
	}

	public AccountBaseInfo GetAccountInfo()
	{
		return this.mAccountBaseInfo;
	}

	public SC_CMD_GAMELIST_body GetGameListBody()
	{
		return this.mGameListBody;
	}

	public SC_CMD_GAMELIST_body GetGameList()
	{
		return this.mGameListBody;
	}

	public SC_CMD_SERVERLIST_body GetServerListBody()
	{
		return this.mServerListBody;
	}

	public SC_CMD_SERVERLIST_body GetServerList()
	{
		return this.mServerListBody;
	}

	/// <summary>
	/// Keeps the last server list body; a null parse only logs, and the previous list stays.
	/// </summary>
	private void _OnServerListRES(NetPkgMsg aHandle)
	{
		if (aHandle != null)
		{
			SC_CMD_SERVERLIST sC_CMD_SERVERLIST = JsonUtility.FromJson<SC_CMD_SERVERLIST>(aHandle.body);
			if (sC_CMD_SERVERLIST != null)
			{
				this.mServerListBody = sC_CMD_SERVERLIST.body;
			}
			else
			{
				Debug.LogError("Actor is not create !!!");
			}
		}
	}

	/// <summary>
	/// Builds and sends the same login command as Login.
	/// </summary>
	public void NetClientLogin(string vAccountName, string vPassword, bool vLoginTwiceAccount = false)
	{
		Debug.LogError("APPiD:" + Application.identifier);
		RenteZo<LobbyManager>.GetInstance().SetRoomList(null);
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		CS_CMD_LOGIN_body body = new CS_CMD_LOGIN_body
		{
			account = vAccountName,
			password = vPassword,
			version = LoginManager.version,
			isLoginTwice = vLoginTwiceAccount,
			deviceToken = Boot.SafeInstance().GetToken(),
			appId = ((Application.platform != RuntimePlatform.Android) ? Application.identifier : LoginManager.NORMAL_APP_ID[0]),
			website = LoginManager.isDownLoadFromWebSite,
			media = "android",
			language = UIDropDown.GetLanguageString()
		};
		CS_CMD_LOGIN cs_CMD_LOGIN = new CS_CMD_LOGIN
		{
			cmd = 1
		};
		cs_CMD_LOGIN.body = body;
		string sData = JsonUtility.ToJson(cs_CMD_LOGIN);
		NetManager.Send(sData, false);
	}

	/// <summary>
	/// Does the same as Register, including storing the credentials for the auto-login after
	/// registration.
	/// </summary>
	public void NetClientRegister(string vAccountName, string vPassword, string vRegisterEmailAccount, string vRegisterPhoneNumberAccount)
	{
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		this.mAccountName = vAccountName;
		this.mPassword = vPassword;
		CS_CMD_REGISTER_body body = new CS_CMD_REGISTER_body
		{
			account = vAccountName,
			password = vPassword,
			email = vRegisterEmailAccount,
			phone = vRegisterPhoneNumberAccount,
			website = LoginManager.isDownLoadFromWebSite,
			appid = ((Application.platform != RuntimePlatform.Android) ? Application.identifier : LoginManager.NORMAL_APP_ID[0]),
			version = LoginManager.version,
			media = "android",
			language = UIDropDown.GetLanguageString()
		};
		CS_CMD_REGISTER cs_CMD_REGISTER = new CS_CMD_REGISTER
		{
			cmd = 2
		};
		cs_CMD_REGISTER.body = body;
		string sData = JsonUtility.ToJson(cs_CMD_REGISTER);
		NetManager.Send(sData, false);
	}

	private void Update()
	{
		// Records the time of the last frame that ran, so that when focus returns the gap since
		// then can be measured.
		this.focusTime = Time.realtimeSinceStartup;
	}

	private void OnApplicationFocus(bool focusStatus)
	{
		Debug.LogError(string.Concat(new object[]
		{
			"applicationFocus:",
			focusStatus,
			":",
			this.focusTime,
			":",
			Time.realtimeSinceStartup
		}));
		// Shows the wait page when focus comes back more than 200 seconds after the last frame,
		// outside the login state. Example: last frame at 100 s, focus back at 350 s, gap 250 >
		// 200, so the page shows.
		if (focusStatus && this.focusTime > 0f && Time.realtimeSinceStartup - this.focusTime > 200f && StateManager.GetCurStateName() != "CStateLogin")
		{
			UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		}
	}

	public AudioClip GetSceneBackMusic()
	{
		return this.sceneBackMusic;
	}

	public AudioClip GetGameBackMusic()
	{
		return this.gameBackMusic;
	}

	/// <summary>
	/// SetBackMusic and ChangeBackMusic both replace the scene and game clips together.
	/// </summary>
	public void SetBackMusic(AudioClip bgMusic, AudioClip brMusic)
	{
		this.sceneBackMusic = bgMusic;
		this.gameBackMusic = brMusic;
	}

	public void ChangeBackMusic(AudioClip bgMusic, AudioClip brMusic)
	{
		this.sceneBackMusic = bgMusic;
		this.gameBackMusic = brMusic;
	}

	/// <summary>
	/// Sends command 46; only the reply decides whether a room is joined.
	/// </summary>
	public void QueryFixRoom(string gameId)
	{
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		CS_CMD_QUERY_CURRENTFIXROOM cS_CMD_QUERY_CURRENTFIXROOM = new CS_CMD_QUERY_CURRENTFIXROOM
		{
			cmd = 46,
			body = new CS_CMD_QUERY_CURRENTFIXROOM_body
			{
				gameid = gameId
			}
		};
		string sData = JsonUtility.ToJson(cS_CMD_QUERY_CURRENTFIXROOM);
		NetManager.Send(sData, false);
	}

	/// <summary>
	/// Same request as QueryFixRoom.
	/// </summary>
	public void RequestFixRoom(string gameId)
	{
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		CS_CMD_QUERY_CURRENTFIXROOM request = new CS_CMD_QUERY_CURRENTFIXROOM
		{
			cmd = 46,
			body = new CS_CMD_QUERY_CURRENTFIXROOM_body
			{
				gameid = gameId
			}
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	private void _OnQueryFixRoomRES(NetPkgMsg aHandle)
	{
		// Hides the wait page even when the message is null.
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (aHandle != null)
		{
			SC_CMD_QUERY_CURRENTFIXROOM sC_CMD_QUERY_CURRENTFIXROOM = JsonUtility.FromJson<SC_CMD_QUERY_CURRENTFIXROOM>(aHandle.body);
			// Joins only when the body says the player is still in a room, passing the server's
			// game and room ids and -1 as the last argument.
			if (sC_CMD_QUERY_CURRENTFIXROOM != null && sC_CMD_QUERY_CURRENTFIXROOM.body != null && sC_CMD_QUERY_CURRENTFIXROOM.body.isInRoom)
			{
				string gameId = sC_CMD_QUERY_CURRENTFIXROOM.body.gameid;
				string roomId = sC_CMD_QUERY_CURRENTFIXROOM.body.roomid;
				RenteZo<LobbyManager>.GetInstance().JoinFixRoom(gameId, roomId, -1L);
			}
		}
	}

	private void _OnAssetChg(NetPkgMsg aHandle)
	{
		// Parses without a null check and writes the coin into mAccountBaseInfo, so it expects a
		// completed login.
		SC_CMD_ASSET_CHG sC_CMD_ASSET_CHG = aHandle.Parse<SC_CMD_ASSET_CHG>();
		this.SetAllCoin(sC_CMD_ASSET_CHG.body.coin);
		// Fires global event 18 after the coin is stored, so listeners read the new value.
		RenteZo<GlobalEventNotify>.GetInstance().FireEvent(18, null);
	}

	public void GotoGameViewAtDefaultState()
	{
		// Re-enables the GameManager, resets it to the default function, enters CStateHome and
		// then asks whether the player is still seated in a room of game "4".
		RenteZo<GameManager>.GetInstance().EnableFlag = true;
		RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Default);
		StateManager.ChangeState("CStateHome", false);
		RenteZo<LoginManager>.GetInstance().QueryFixRoom("4");
	}

	public void GotoHomeView()
	{
		// Same steps as GotoGameViewAtDefaultState.
		RenteZo<GameManager>.GetInstance().EnableFlag = true;
		RenteZo<GameManager>.GetInstance().SetCurrentFunc(FuncType.enFunc_Default);
		StateManager.ChangeState("CStateHome", false);
		RenteZo<LoginManager>.GetInstance().QueryFixRoom("4");
	}

	public void LanguageChoose()
	{
		// Sends the dropdown's current language as command 102; no reply handler is attached for
		// it here.
		CS_LANGUAGE_CHOOSE cS_LANGUAGE_CHOOSE = new CS_LANGUAGE_CHOOSE
		{
			cmd = 102,
			language = UIDropDown.GetLanguageString()
		};
		string sData = JsonUtility.ToJson(cS_LANGUAGE_CHOOSE);
		NetManager.Send(sData, false);
	}

	/// <summary>
	/// Same request as LanguageChoose.
	/// </summary>
	public void SendLanguage()
	{
		CS_LANGUAGE_CHOOSE request = new CS_LANGUAGE_CHOOSE
		{
			cmd = 102,
			language = UIDropDown.GetLanguageString()
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	/// <summary>
	/// Needs the login reply first, because the routing reads mIsShowCashier and IsChips.
	/// </summary>
	private void _OnGameListRES(NetPkgMsg aHandle)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (aHandle != null)
		{
			SC_CMD_GAMELIST sC_CMD_GAMELIST = JsonUtility.FromJson<SC_CMD_GAMELIST>(aHandle.body);
			if (sC_CMD_GAMELIST != null)
			{
				UIManager.HidePage(UIManager.WaitTipsPage_PATH);
				this.mGameListBody = sC_CMD_GAMELIST.body;
				// Routing order: with the cashier hidden, or on the live identifier off Android, a
				// kept room list leads to CStateGame and otherwise to the home view. With chips or
				// one of skins 5, 6, 11, 12, 15 or 16 it goes home. Anything else opens the
				// announcement page.
				if (!this.IsShowCashier())
				{
					if (RenteZo<LobbyManager>.GetInstance().GetRoomList() != null)
					{
						StateManager.ChangeState("CStateGame", false);
					}
					else
					{
						RenteZo<LoginManager>.GetInstance().GotoGameViewAtDefaultState();
					}
				}
				else if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.Android)
				{
					if (RenteZo<LobbyManager>.GetInstance().GetRoomList() != null)
					{
						StateManager.ChangeState("CStateGame", false);
					}
					else
					{
						RenteZo<LoginManager>.GetInstance().GotoGameViewAtDefaultState();
					}
				}
				else if (this.IsChips || LoginManager._IsSkin12() || LoginManager._IsSkin11() || LoginManager._IsSkin5() || LoginManager._IsSkin6() || LoginManager._IsSkin15() || LoginManager._IsSkin16())
				{
					RenteZo<LoginManager>.GetInstance().GotoGameViewAtDefaultState();
				}
				else
				{
					// This is the only path that shows the announcement page after the game list.
					this._AddAnnouncementPage(null);
				}
			}
			else
			{
				Debug.LogError("Actor is not create !!!");
			}
		}
	}

	private void _AddAnnouncementPage(string title = null)
	{
		// Passes the title on to OnSet only if both the page and its component are found; this
		// handler always passes null.
		GameObject page = UIManager.ShowPage(UIManager.AnnouncementPage_PATH, false);
		if (page != null)
		{
			UIAnnouncementPage component = page.GetComponent<UIAnnouncementPage>();
			if (component != null)
			{
				component.OnSet(title);
			}
		}
	}

	private void _OnGetUrlAd(NetPkgMsg aHandle)
	{
		UIManager.HidePage(UIManager.WaitTipsPage_PATH);
		if (aHandle != null)
		{
			SC_GET_URL_AD sC_GET_URL_AD = JsonUtility.FromJson<SC_GET_URL_AD>(aHandle.body);
			// Marked as fetched even when the server says not to show the ad or sends no URL.
			LoginManager.isGetAdUrl = true;
			if (sC_GET_URL_AD.isShow && sC_GET_URL_AD.url != null && sC_GET_URL_AD.url != string.Empty)
			{
				GameObject page = UIManager.ShowPage(UIManager.UrlAdsPage_PATH, false);
				if (page != null)
				{
					// Uses GetComponent without a null check, unlike the other page lookups in
					// this class.
					page.GetComponent<UIUrlAds>().OpenUrlAds(sC_GET_URL_AD.url);
				}
			}
		}
	}

	public void GetUrlAd()
	{
		// Clears the room list like Login does, then sends command 83 with the same app-id rule as
		// the login body.
		RenteZo<LobbyManager>.GetInstance().SetRoomList(null);
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		string sData = JsonUtility.ToJson(new CS_GET_URL_AD
		{
			appId = ((Application.platform != RuntimePlatform.Android) ? Application.identifier : LoginManager.NORMAL_APP_ID[0]),
			cmd = 83
		});
		NetManager.Send(sData, false);
	}

	public void RequestUrlAd()
	{
		// Same request as GetUrlAd.
		RenteZo<LobbyManager>.GetInstance().SetRoomList(null);
		UIManager.ShowPage(UIManager.WaitTipsPage_PATH, false);
		CS_GET_URL_AD request = new CS_GET_URL_AD
		{
			appId = ((Application.platform != RuntimePlatform.Android) ? Application.identifier : LoginManager.NORMAL_APP_ID[0]),
			cmd = 83
		};
		NetManager.Send(JsonUtility.ToJson(request), false);
	}

	private void _OnMessageBoxClick_ExitQuit(enMessageBoxCallBackEvent inEvent)
	{
		UIManager.HidePage(UIManager.MessageBoxPagePath);
		// Opens whatever URL the last "329" login reply carried; the field stays empty if that
		// reply never came.
		Application.OpenURL(this.mUpdateUrl);
	}

	private void OnDestroy()
	{
		// Detaches every handler RegisterNetworkHandlers attached, so replies do not reach a
		// destroyed instance.
		this.UnRegisterNetworkHandlers();
	}

	/// <summary>
	/// Checks in order: an exact match in NORMAL_APP_ID gives Normal, the live identifier gives
	/// Normal_Live, a match in HUAN_PI_IDS gives the skin for that entry, and anything else falls
	/// back to Normal with NORMAL_APP_ID[0] as the name. For example, an identifier listed second
	/// in the third entry gives index 2, so value 3 (Huanpi_3), and the name is that entry's first
	/// identifier.
	/// </summary>
	private static HuanpiType _FindHuanpiType()
	{
		HuanpiType huanpiType = HuanpiType.None;
		string identifier = Application.identifier;
		for (int i = 0; i < LoginManager.NORMAL_APP_ID.Length; i++)
		{
			if (identifier.CompareTo(LoginManager.NORMAL_APP_ID[i]) == 0)
			{
				huanpiType = HuanpiType.Normal;
				LoginManager._huanpiName = LoginManager.NORMAL_APP_ID[i];
				break;
			}
		}
		// Checked only after no NORMAL_APP_ID entry matched.
		if (huanpiType == HuanpiType.None && identifier.CompareTo(LoginManager.NORMAL_APP_LIVE_ID) == 0)
		{
			huanpiType = HuanpiType.Normal_Live;
			LoginManager._huanpiName = LoginManager.NORMAL_APP_LIVE_ID;
		}
		if (huanpiType == HuanpiType.None && LoginManager.HUAN_PI_IDS != null)
		{
			int index = Array.FindIndex<string>(LoginManager.HUAN_PI_IDS, new Predicate<string>(LoginManager._IsIdentifierInList));
			// FindIndex returns -1 when nothing matches, which this range test rejects.
			if (0 <= index && index < LoginManager.HUAN_PI_IDS.Length)
			{
				huanpiType = (HuanpiType)(1 + index);
				LoginManager._huanpiName = LoginManager.HUAN_PI_IDS[index].Split(new char[]
				{
					','
				})[0];
			}
		}
		if (huanpiType == HuanpiType.None)
		{
			huanpiType = HuanpiType.Normal;
			LoginManager._huanpiName = LoginManager.NORMAL_APP_ID[0];
		}
		Debug.Log(string.Concat(new object[]
		{
			"------get huanpi name is :::::  ",
			(int)huanpiType,
			" ",
			huanpiType.ToString()
		}));
		return huanpiType;
	}

	/// <summary>
	/// Splits a HUAN_PI_IDS entry on commas and needs an exact, case-sensitive match of one part
	/// with Application.identifier.
	/// </summary>
	private static bool _IsIdentifierInList(string ids)
	{
		string[] array = ids.Split(new char[]
		{
			','
		});
		if (array == null)
		{
			return false;
		}
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].CompareTo(Application.identifier) == 0)
			{
				return true;
			}
		}
		return false;
	}

	private static bool _IsSkin5()
	{
		// The skin checks below compare the cached type with one enum member each, so the first
		// call triggers the identifier search.
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_5;
	}

	private static bool _IsSkin6()
	{
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_6;
	}

	private static bool _IsSkin11()
	{
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_11;
	}

	private static bool _IsSkin12()
	{
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_12;
	}

	private static bool _IsSkin15()
	{
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_15;
	}

	private static bool _IsSkin16()
	{
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_16;
	}

	private static bool _IsSkin11Copy()
	{
		// Huanpi_11_COPY has value 17, which is the seventeenth HUAN_PI_IDS entry (index 16).
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_11_COPY;
	}

	public static bool _IsSkin22()
	{
		return LoginManager.CurrentHuanpiType == HuanpiType.Huanpi_22;
	}

	public bool IsHuanpiSkin()
	{
		// Returns the same test as the IsHuanpi property.
		return 1 <= (int)LoginManager.CurrentHuanpiType && (int)LoginManager.CurrentHuanpiType < 26;
	}

	public bool IsSkin11CopyActive()
	{
		return LoginManager._IsSkin11Copy();
	}

	public string GetHuanpiName()
	{
		// Returns the same value as the HuanpiName property.
		if (LoginManager.CurrentHuanpiType != HuanpiType.None)
		{
			return LoginManager._huanpiName;
		}
		return string.Empty;
	}

	public void SetAllCoin(long coin)
	{
		// Writes into mAccountBaseInfo, so it expects a completed login; SetCoin below does the
		// same.
		Debug.LogError("SetAllCoin:" + coin);
		this.mAccountBaseInfo.coin = coin;
	}

	public void SetCoin(long coin)
	{
		Debug.LogError("SetAllCoin:" + coin);
		this.mAccountBaseInfo.coin = coin;
	}

	internal string GetUpdateUrl()
	{
		return this.mUpdateUrl;
	}

	public bool IsShowChips()
	{
		return this.IsChips;
	}

	internal bool GetIsPublish()
	{
		return this.IsPublish;
	}

	internal string GetGameDownloadUrlBase()
	{
		return this.GameDownloadUrlBase;
	}

	internal void SetGameDownloadUrlBase(string value)
	{
		this.GameDownloadUrlBase = value;
	}

	public int[] GetGameIds()
	{
		return this.GameIds;
	}

	internal int[] GetNewIconGameIds()
	{
		return this.NewIconGameIds;
	}

	internal int GetCenterGameId()
	{
		return this.CenterGameId;
	}

	internal bool GetIsNewHuanpi()
	{
		return this.IsNewHuanpi;
	}

	/// <summary>
	/// The game resources are ready once the config has been read this start (UILogo clears the
	/// "CStateDownload" flag); until then the download page fetches them.
	/// </summary>
	public bool CheckResCacheReady()
	{
		// A missing key reads as true, so on a first run this reports not ready.
		return !PlayerPrefsHelper.GetBool("CStateDownload", true);
	}

	/// <summary>
	/// Offline while no link to the server is up.
	/// </summary>
	public bool IsOfflineMode()
	{
		return NetManager.GetConnectStatus() != ConnectStatus.enConnectStatus_Connected;
	}

	public bool LocalUserIsVip()
	{
		// False before login; otherwise any vip value above 0 counts.
		return this.mAccountBaseInfo != null && this.mAccountBaseInfo.vip > 0;
	}

	/// <summary>
	/// Declared values are relied on by number: the range checks use 1 to 25 and 18 to 25, and
	/// _FindHuanpiType casts 1 + index straight to this type.
	/// </summary>
	private enum HuanpiType
	{
		/// <summary>
		/// int.MinValue serves only as the not-yet-computed marker for _huanpiType.
		/// </summary>
		None = int.MinValue,
		Normal_Live = -1,
		Normal = 0,
		Huanpi_1 = 1,
		Huanpi_2 = 2,
		Huanpi_3 = 3,
		Huanpi_4 = 4,
		Huanpi_5 = 5,
		Huanpi_6 = 6,
		Huanpi_7 = 7,
		Huanpi_8 = 8,
		Huanpi_9 = 9,
		Huanpi_10 = 10,
		Huanpi_11 = 11,
		Huanpi_12 = 12,
		Huanpi_13 = 13,
		Huanpi_14 = 14,
		Huanpi_15 = 15,
		Huanpi_16 = 16,
		Huanpi_11_COPY = 17,
		/// <summary>
		/// From here on the member names run one below their values, because Huanpi_11_COPY takes
		/// 17.
		/// </summary>
		Huanpi_17 = 18,
		Huanpi_18 = 19,
		Huanpi_19 = 20,
		Huanpi_20 = 21,
		Huanpi_21 = 22,
		Huanpi_22 = 23,
		Huanpi_23 = 24,
		Huanpi_24 = 25,
		End = 26
	}

	// What the store and take-coin pages read of the account. No login of this server names an
	// invite environment or a monthly card, so those stay empty.

	internal string InviteIdInvironmentName { get; private set; }

	internal bool hasWeChatInviteId
	{
		// Always false as long as nothing in this class sets InviteIdInvironmentName.
		get { return !string.IsNullOrEmpty(this.InviteIdInvironmentName); }
	}

	/// <summary>
	/// Changes only through updateChargeTotal.
	/// </summary>
	internal long ChargeTotal { get; private set; }

	/// <summary>
	/// Logged in on the live app, whose cashier is the Gartaro bank.
	/// </summary>
	internal bool IsLiveLogin
	{
		// Compares the identifier directly, so it does not depend on the cached skin type.
		get { return Application.identifier == LoginManager.NORMAL_APP_LIVE_ID; }
	}

	/// <summary>
	/// The account may take more coins to a table than it holds and buy the rest: its cashier shows.
	/// </summary>
	internal bool AllowMoney()
	{
		// Returns the cashier flag from the login reply, and that flag is true before any reply.
		return this.IsShowCashier();
	}

	internal static bool isNaturalMonthUser()
	{
		// Always false.
		return false;
	}

	/// <summary>
	/// Accounts of this server log in by name and password, never through Facebook.
	/// </summary>
	internal bool IsLoginByFacebook()
	{
		return false;
	}

	/// <summary>
	/// The player's purchases so far, as the server counts them.
	/// </summary>
	internal void updateChargeTotal(long chargeTotal)
	{
		// Replaces the stored total rather than adding to it.
		this.ChargeTotal = chargeTotal;
	}

	/// <summary>
	/// The balance the server holds for the player after a table.
	/// </summary>
	public void RefreshPlayerGlobalJetton(long jetton)
	{
		// Like SetAllCoin, it overwrites the coin on the stored account and needs a completed
		// login.
		mAccountBaseInfo.coin = jetton;
	}

	/// <summary>
	/// Logged in while the server's account answer is held.
	/// </summary>
	public bool IsLogin()
	{
		// Stays true after a later failed login, since only Init, Initialize or a successful reply
		// change the field.
		return this.mAccountBaseInfo != null;
	}

	/// <summary>
	/// An agent sells coins to players: the point hall shows him the cashier even when it is closed.
	/// </summary>
	public bool IsAgentUser()
	{
		// False when no account is held; otherwise it reads the isAgent flag from the login reply.
		return this.mAccountBaseInfo != null && this.mAccountBaseInfo.isAgent;
	}
}
