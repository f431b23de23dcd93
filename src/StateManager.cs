using System.Collections.Generic;
/// <summary>
/// Keeps registered states by name and a stack whose top is the running state; a change is recorded
/// as pending and applied on the next Update unless forced immediate.
/// </summary>
public class StateManager
{
	private static Dictionary<string, CStateBase> stateMap = new Dictionary<string, CStateBase>();

	private static Stack<CStateBase> stateStack = new Stack<CStateBase>();

	private static string pendingStateName;

	private static string previousStateName;

	public static void ReleaseAllStates()
	{
		UnregisterState("CStateLaunch");
		UnregisterState("CStateLogo");
		UnregisterState("CStateDownload");
		UnregisterState("CStateLogin");
		UnregisterState("CStateHome");
		UnregisterState("CStateGame");
	}

	/// <summary>
	/// Duplicate names are ignored, so OnStateRegister runs once per registered state and a second registration
	/// leaves the first one in place.
	/// </summary>
	public static void RegisterState(string name, CStateBase state)
	{
		if (name == null || state == null)
		{
			return;
		}
		if (stateMap.ContainsKey(name))
		{
			return;
		}
		state.OnStateRegister();
		stateMap.Add(name, state);
	}

	/// <summary>
	/// Runs OnStateUnregister before removal; an unknown or null name returns null and changes nothing.
	/// </summary>
	private static CStateBase UnregisterState(string name)
	{
		if (name == null)
		{
			return null;
		}
		if (!stateMap.TryGetValue(name, out var value))
		{
			return null;
		}
		value.OnStateUnregister();
		stateMap.Remove(name);
		return value;
	}

	/// <summary>
	/// Replaces the top of the stack rather than stacking on it, so depth stays at most one through
	/// ChangeState. Re-entering the state already on top is a no-op, but the previous name is still
	/// updated.
	/// </summary>
	private static void ApplyPendingState()
	{
		stateMap.TryGetValue(pendingStateName, out var value);
		previousStateName = pendingStateName;
		pendingStateName = null;
		// Peek throws on an empty stack, so the first state must be pushed some other way before a
		// change is applied.
		if (value == null || value == stateStack.Peek())
		{
			return;
		}
		PopState();
		PushState(value);
	}

	/// <summary>
	/// Pops without calling OnStateResume on the states below, since they are being removed too.
	/// </summary>
	public static void ClearStack()
	{
		while (stateStack.Count > 0)
		{
			CStateBase state = stateStack.Pop();
			state.OnStateExit();
		}
	}

	/// <summary>
	/// When the game scene for the entered room cannot be loaded, the pending state becomes login
	/// instead, and the error text is either shown at once (coming from login) or stored as the
	/// back-to-login reason.
	/// </summary>
	public static void ChangeState(string name, bool immediate = false)
	{
		if (name == null)
		{
			return;
		}
		pendingStateName = name;
		if (name == "CStateGame")
		{
			ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = RenteZo<LobbyManager>.GetInstance().GetRoomEnterBody();
			if (roomEnterBody != null)
			{
				string gameid = roomEnterBody.gameid;
				if (!RenteZo<GameManager>.GetInstance().BHaveGameNameCheck(gameid))
				{
					UIManager.HidePage(UIManager.WaitTipsPage_PATH);
					string text = RenteZo<LocManager>.GetInstance().GetText(global::GeneralTextId.KEY_LOAD_SCENE_ERROR);
					text = text.Replace("{GAMENAME}", GameTypeUtil.GetLabelByGameType(gameid));
					text = text.Replace("{HC}", "\n");
					// Coming from login there is no return trip to login that would show the
					// reason, so the message is shown now.
					if (previousStateName == "CStateLogin")
					{
						GameManager.ProcessUserBox(text, GameManager.ProcessEvent.enType_Box, string.Empty);
					}
					else
					{
						RenteZo<LoginManager>.GetInstance().mBackLoginReason = text;
					}
					pendingStateName = "CStateLogin";
					return;
				}
			}
		}
		if (immediate)
		{
			ApplyPendingState();
		}
	}

	public static void Update()
	{
		if (pendingStateName != null)
		{
			ApplyPendingState();
		}
		CStateBase state = GetCurrentState();
		if (state != null)
		{
			state.OnStateUpdate();
		}
	}

	public static void PushStateByName(string name)
	{
		if (name != null)
		{
			stateMap.TryGetValue(name, out var value);
			PushState(value);
		}
	}

	/// <summary>
	/// The old top is told via OnStatePause before the new state enters, so two states are never entered at
	/// once.
	/// </summary>
	private static void PushState(CStateBase state)
	{
		if (state != null)
		{
			if (stateStack.Count > 0)
			{
				stateStack.Peek().OnStatePause();
			}
			stateStack.Push(state);
			state.OnStateEnter();
		}
	}

	/// <summary>
	/// The state now exposed on top gets OnStateResume after the popped one has run OnStateExit.
	/// </summary>
	private static CStateBase PopState()
	{
		if (stateStack.Count == 0)
		{
			return null;
		}
		CStateBase state = stateStack.Pop();
		state.OnStateExit();
		if (stateStack.Count > 0)
		{
			stateStack.Peek().OnStateResume();
		}
		return state;
	}

	/// <summary>
	/// The registered name of the running state, or null before the first state is pushed.
	/// </summary>
	public static string GetCurStateName()
	{
		CStateBase state = GetCurrentState();
		foreach (KeyValuePair<string, CStateBase> pair in stateMap)
		{
			if (pair.Value == state)
			{
				return pair.Key;
			}
		}
		return null;
	}

	public static string GetPreviousStateName()
	{
		return previousStateName;
	}

	private static CStateBase GetCurrentState()
	{
		if (stateStack.Count <= 0)
		{
			return null;
		}
		return stateStack.Peek();
	}
}
