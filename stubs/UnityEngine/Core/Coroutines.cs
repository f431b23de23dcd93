// Part of the Unity stand-in: coroutines and what they yield, resumed by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_Method;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_WaitFrame;
		internal float m_WaitUntil;
		internal bool m_Done;
		internal Coroutine() { }

		// Runs the routine to its next yield; a nested enumerator runs at once, as Unity does.
		internal void Advance()
		{
			while (!m_Done)
			{
				IEnumerator top = m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); m_Done = true; return; }
				if (!more)
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0) { m_Done = true; Coroutines.ResumeWaiters(this); }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { m_Stack.Push(nested); continue; }
				m_Wait = y;
				m_WaitFrame = Engine.s_FrameCount;
				if (y is WaitForSeconds s) m_WaitUntil = Engine.s_Time + s.m_Seconds;
				else if (y is WaitForSecondsRealtime r) m_WaitUntil = Engine.s_RealTime + r.waitTime;
				return;
			}
		}

		internal bool Ready(bool endOfFrame)
		{
			if (m_Wait is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Engine.s_FrameCount == m_WaitFrame) return false;
			switch (m_Wait)
			{
				case WaitForSeconds _: return Engine.s_Time + 1e-4f >= m_WaitUntil;
				case WaitForSecondsRealtime _: return Engine.s_RealTime + 1e-4f >= m_WaitUntil;
				case Coroutine c: return c.m_Done;
				case CustomYieldInstruction y: return !y.keepWaiting;
				case AsyncOperation op: return op.isDone;
				default: return true;
			}
		}
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> s_All = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (owner.gameObject == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_Owner = owner, m_Root = routine, m_Method = MethodName(routine) };
			co.m_Stack.Push(routine);
			s_All.Add(co);
			co.Advance();
			return co;
		}

		// A compiler-made iterator is named "<Method>d__N".
		static string MethodName(IEnumerator routine)
		{
			string n = routine.GetType().Name;
			int close = n.IndexOf('>');
			return n.StartsWith("<") && close > 0 ? n.Substring(1, close - 1) : n;
		}

		// A routine that yielded this coroutine goes on in the same frame it ends, as in Unity.
		internal static void ResumeWaiters(Coroutine done)
		{
			foreach (Coroutine c in s_All.ToArray())
				if (c.m_Wait == done && !c.m_Done) c.Advance();
		}

		internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in s_All)
				if (c.m_Owner == (object)owner && which(c)) c.m_Done = true;
		}

		internal static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in s_All.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
				if (c.Ready(endOfFrame)) c.Advance();
			}
			s_All.RemoveAll(c => c.m_Done);
		}

		internal static void Clear() { foreach (Coroutine c in s_All) c.m_Done = true; s_All.Clear(); }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_Until = -1f;
		internal readonly float waitTime;
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				// The wait reads Time.realtimeSinceStartup, which in this stub moves by a fixed
				// step on each Engine.Step rather than with the wall clock as in Unity, so a
				// realtime wait lasts a set number of frames.
				if (m_Until < 0f) m_Until = Time.realtimeSinceStartup + waitTime;
				if (Time.realtimeSinceStartup + 1e-4f < m_Until) return true;
				m_Until = -1f;
				return false;
			}
		}
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// progress here is only 0 or 1, while Unity reports values in between as an operation
		/// runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}
}
