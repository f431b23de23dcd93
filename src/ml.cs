/// <summary>
/// Base of the states that StateManager keeps by name. Each hook does nothing unless a state
/// overrides it.
/// </summary>
public abstract class ml
{
	/// <summary>
	/// Called once when the state is registered.
	/// </summary>
	public virtual void xz()
	{
	}

	/// <summary>
	/// Called once when the state is unregistered.
	/// </summary>
	public virtual void ya()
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
	public virtual void yb()
	{
	}

	/// <summary>
	/// Called when the state leaves the stack.
	/// </summary>
	public virtual void yd()
	{
	}

	/// <summary>
	/// Called when another state is pushed over this one.
	/// </summary>
	public virtual void ye()
	{
	}

	/// <summary>
	/// Called when the state above this one is popped and this one runs again.
	/// </summary>
	public virtual void yf()
	{
	}
}
