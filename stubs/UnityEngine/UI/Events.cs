// Part of the Unity stand-in: UnityEngine.Events, the UI's events (runtime listeners only).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		// Runtime listeners are not serialized: a copy made by Instantiate starts with none.
		[NonSerialized] List<Delegate> listeners;

		protected void Add(Delegate call) { if (call != null) (listeners ??= new List<Delegate>()).Add(call); }

		// Removes every registration of the same target and method.
		protected void Remove(Delegate call) { listeners?.RemoveAll(d => d.Equals(call)); }

		public void RemoveAllListeners() { listeners?.Clear(); }

		// Listeners added or removed while the event runs take effect from the next Invoke.
		protected Delegate[] Calls() { return listeners?.ToArray() ?? Array.Empty<Delegate>(); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (UnityAction call in Calls()) call(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in Calls()) call(arg0); }
	}
}
