using UnityEngine;

/// <summary>
/// Root script of the first scene. It starts the managers and the network, registers the states
/// and pushes the first one, then drives the network and the states every frame.
/// </summary>
public class Boot : RenteZo<Boot>
{
	private bool mStarted;

	/// <summary>
	/// Like GetInstance, for callers that only need some Boot to ask.
	/// </summary>
	public static Boot SafeInstance()
	{
		return GetInstance();
	}

	/// <summary>
	/// Runs in Start, once the first scene's other objects (DyUIRoot, Camera) exist. The UI root
	/// and the camera are kept across scene loads like the managers, so pages outlive a game
	/// scene.
	/// </summary>
	private void Start()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		GameObject uiRoot = GameObject.Find("DyUIRoot");
		if (uiRoot != null)
		{
			Object.DontDestroyOnLoad(uiRoot);
		}
		GameObject camera = GameObject.Find("Camera");
		if (camera != null)
		{
			Object.DontDestroyOnLoad(camera);
		}
		// The sound manager plays music on the first source and effects on the other two.
		for (int i = 0; i < 3; i++)
		{
			base.gameObject.AddComponent<AudioSource>();
		}
		base.gameObject.AddComponent<SoundManager>().Init();
		RenteZo<GameManager>.GetInstance().Init();
		NetManager.Init();
		StateManager.RegisterState("CStateLaunch", new CStateLaunch());
		StateManager.RegisterState("CStateLogo", new CStateLogo());
		StateManager.RegisterState("CStateDownload", new CStateDownload());
		StateManager.RegisterState("CStateLogin", new CStateLogin());
		StateManager.RegisterState("CStateHome", new CStateHome());
		StateManager.RegisterState("CStateGame", new CStateGame());
		StateManager.PushStateByName("CStateLaunch");
		mStarted = true;
	}

	private void Update()
	{
		if (!mStarted)
		{
			return;
		}
		NetManager.Update();
		StateManager.Update();
	}

	public void OnConnect(string ip, int port)
	{
		NetManager.StartConnect(ip, port);
	}

	/// <summary>
	/// The device's push token; a desktop player has none, so it is empty.
	/// </summary>
	public string GetToken()
	{
		return string.Empty;
	}

	/// <summary>
	/// Drops the running states and the connection and starts again from the first state.
	/// </summary>
	public void Restart()
	{
		NetManager.fnStopSocket();
		StateManager.ClearStack();
		StateManager.PushStateByName("CStateLaunch");
	}

	/// <summary>
	/// Forgets the account and the room of an earlier session before the login state starts.
	/// </summary>
	public void ResetData()
	{
		RenteZo<LoginManager>.GetInstance().mAccountBaseInfo = null;
		RenteZo<LobbyManager>.GetInstance().SetRoomList(null);
	}

	/// <summary>
	/// The VIP skin of a game: horizontal background, two tables, chair and vertical background,
	/// loaded from Resources/VipUI/&lt;gameId&gt;/.
	/// </summary>
	public Sprite[] GetVipUISprites(string gameId)
	{
		string[] names = new string[] { "bg", "table0", "table1", "chair", "bgV" };
		Sprite[] sprites = new Sprite[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			sprites[i] = Resources.Load<Sprite>("VipUI/" + gameId + "/" + names[i]);
		}
		return sprites;
	}
}
