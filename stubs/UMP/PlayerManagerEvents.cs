// Stand-in for the Universal Media Player: the player's events, handed to the listeners on the
// frame after they are raised, in order.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UMP
{
	public class PlayerManagerEvents
	{
		private readonly MonoBehaviour m_Host;
		private readonly IPlayer m_Player;
		private readonly List<KeyValuePair<PlayerState, object>> m_Pending = new List<KeyValuePair<PlayerState, object>>();
		private IEnumerator m_Listener;

		public event Action PlayerOpeningListener;
		public event Action<float> PlayerBufferingListener;
		public event Action<Texture2D> PlayerImageReadyListener;
		public event Action<int, int> PlayerPreparedListener;
		public event Action PlayerPlayingListener;
		public event Action PlayerPausedListener;
		public event Action PlayerStoppedListener;
		public event Action PlayerEndReachedListener;
		public event Action PlayerEncounteredErrorListener;

		public PlayerManagerEvents(MonoBehaviour host, IPlayer player)
		{
			m_Host = host;
			m_Player = player;
		}

		public void SetEvent(PlayerState state, object arg = null)
		{
			m_Pending.Add(new KeyValuePair<PlayerState, object>(state, arg));
		}

		/// <summary>
		/// Drops the pending events of state oldState and raises newState in their place.
		/// </summary>
		public void ReplaceEvent(PlayerState oldState, PlayerState newState, object arg)
		{
			m_Pending.RemoveAll(e => e.Key == oldState);
			SetEvent(newState, arg);
		}

		public void StartListener()
		{
			if (m_Listener == null)
			{
				Raise(PlayerState.Opening, null);
				m_Listener = Listen();
				m_Host.StartCoroutine(m_Listener);
			}
		}

		public void StopListener()
		{
			if (m_Listener != null)
			{
				m_Host.StopCoroutine(m_Listener);
				m_Listener = null;
			}
			m_Pending.Clear();
			Raise(PlayerState.Stopped, null);
		}

		public void RemoveAllEvents()
		{
			PlayerOpeningListener = null;
			PlayerBufferingListener = null;
			PlayerImageReadyListener = null;
			PlayerPreparedListener = null;
			PlayerPlayingListener = null;
			PlayerPausedListener = null;
			PlayerStoppedListener = null;
			PlayerEndReachedListener = null;
			PlayerEncounteredErrorListener = null;
		}

		private IEnumerator Listen()
		{
			while (true)
			{
				if (m_Pending.Count > 0)
				{
					List<KeyValuePair<PlayerState, object>> events = new List<KeyValuePair<PlayerState, object>>(m_Pending);
					m_Pending.Clear();
					foreach (KeyValuePair<PlayerState, object> e in events)
					{
						Raise(e.Key, e.Value);
					}
				}
				yield return null;
			}
		}

		private void Raise(PlayerState state, object arg)
		{
			switch (state)
			{
				case PlayerState.Opening: PlayerOpeningListener?.Invoke(); break;
				case PlayerState.Buffering: PlayerBufferingListener?.Invoke(arg is float f ? f : 100f); break;
				case PlayerState.ImageReady: PlayerImageReadyListener?.Invoke(arg as Texture2D); break;
				case PlayerState.Prepared:
					Vector2 size = arg is Vector2 v ? v : Vector2.zero;
					PlayerPreparedListener?.Invoke((int)size.x, (int)size.y);
					break;
				case PlayerState.Playing: PlayerPlayingListener?.Invoke(); break;
				case PlayerState.Paused: PlayerPausedListener?.Invoke(); break;
				case PlayerState.Stopped: PlayerStoppedListener?.Invoke(); break;
				case PlayerState.EndReached: PlayerEndReachedListener?.Invoke(); break;
				case PlayerState.EncounteredError: PlayerEncounteredErrorListener?.Invoke(); break;
			}
		}
	}
}
