/// <summary>
/// Base of the states that StateManager keeps by name. Each hook does nothing unless a state
/// overrides it.
/// </summary>
public abstract class CStateBase
{
	/// <summary>
	/// Called once when the state is registered.
	/// </summary>
	public virtual void OnStateRegister()
	{
	}

	/// <summary>
	/// Called once when the state is unregistered.
	/// </summary>
	public virtual void OnStateUnregister()
	{
	}

	/// <summary>
	/// Called when the state becomes the running one.
	/// </summary>
	public virtual void OnStateEnter()
	{
	}

	/// <summary>
	/// Called every frame while the state is the running one.
	/// </summary>
	public virtual void OnStateUpdate()
	{
	}

	/// <summary>
	/// Called when the state leaves the stack.
	/// </summary>
	public virtual void OnStateExit()
	{
	}

	/// <summary>
	/// Called when another state is pushed over this one.
	/// </summary>
	public virtual void OnStatePause()
	{
	}

	/// <summary>
	/// Called when the state above this one is popped and this one runs again.
	/// </summary>
	public virtual void OnStateResume()
	{
	}
}
