// Stand-in for the Universal Media Player component the live-stream pages carry: it takes the
// stream's address and plays it on the native player stand-in (no picture).
using UnityEngine;

namespace UMP
{
	public class UniversalMediaPlayer : MonoBehaviour
	{
		private NativePlayerWrapper m_Player;
		private string m_Path = string.Empty;

		/// <summary>
		/// The stream's address; a new one stops the stream that was playing.
		/// </summary>
		public string Path
		{
			get { return m_Path; }
			set
			{
				if (m_Path != value)
				{
					Stop();
					m_Path = value ?? string.Empty;
				}
			}
		}

		public bool IsPlaying
		{
			get { return m_Player != null && m_Player.PlayerGetState() == PlayerState.Playing; }
		}

		public bool Play()
		{
			if (m_Player == null)
			{
				m_Player = new NativePlayerWrapper(new PlayerOptionsStandalone());
				m_Player.SetDataSource(MediaPlayerHelper.FormatPath(m_Path), null);
			}
			return m_Player.PlayerPlay(null);
		}

		public void Stop(bool clearTexture = true)
		{
			if (m_Player != null)
			{
				m_Player.PlayerStop(null);
				m_Player.PlayerRelease(null);
				m_Player = null;
			}
		}

		private void OnDestroy()
		{
			Stop();
		}
	}
}
