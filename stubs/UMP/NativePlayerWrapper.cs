// Stand-in for the Universal Media Player's native player: keeps the stream address, the play state
// and the clock; decodes nothing, so frames stay at 0 and the video has no size.
using System;
using UnityEngine;

namespace UMP
{
	public class NativePlayerWrapper
	{
		private static int s_NextIndex;
		private readonly int m_Index;
		private string m_DataSource;
		private PlayerState m_State = PlayerState.Empty;
		private float m_Rate = 1f;
		private int m_Volume = 100;
		private float m_StartTime;
		private long m_PausedTime;

		/// <summary>
		/// The options are ignored in this stub, unlike UMP, which passes them on to the native
		/// player it creates.
		/// </summary>
		public NativePlayerWrapper(PlayerOptions options)
		{
			m_Index = s_NextIndex++;
		}

		public int GetNativeIndex() { return m_Index; }

		public void SetDataSource(string path, object arg)
		{
			m_DataSource = path;
			m_State = PlayerState.Opening;
			m_PausedTime = 0;
		}

		/// <summary>
		/// Plays when an address is set; without one the player reports an error and refuses.
		/// </summary>
		public bool PlayerPlay(object arg)
		{
			if (string.IsNullOrEmpty(m_DataSource))
			{
				m_State = PlayerState.EncounteredError;
				return false;
			}
			if (m_State != PlayerState.Paused)
			{
				m_PausedTime = 0;
			}
			m_StartTime = Time.time - m_PausedTime / 1000f / m_Rate;
			m_State = PlayerState.Playing;
			return true;
		}

		public void PlayerPause(object arg)
		{
			if (m_State == PlayerState.Playing)
			{
				m_PausedTime = PlayerGetTime(null);
				m_State = PlayerState.Paused;
			}
		}

		public void PlayerStop(object arg)
		{
			m_State = PlayerState.Stopped;
			m_PausedTime = 0;
		}

		public void PlayerRelease(object arg)
		{
			m_State = PlayerState.Empty;
			m_DataSource = null;
		}

		public bool PlayerIsReady(object arg) { return m_State == PlayerState.Playing || m_State == PlayerState.Paused; }
		public PlayerState PlayerGetState() { return m_State; }
		public object PlayerGetStateValue() { return m_DataSource; }
		public object GetPlatformPlayer() { return this; }

		public float PlayerGetRate(object arg) { return m_Rate; }
		public void PlayerSetRate(float rate, object arg) { m_Rate = rate; }

		/// <summary>
		/// A live stream has no length.
		/// </summary>
		public long PlayerGetLength(object arg) { return 0; }

		public long PlayerGetTime(object arg)
		{
			if (m_State == PlayerState.Playing)
			{
				return (long)((Time.time - m_StartTime) * 1000f * m_Rate);
			}
			return m_PausedTime;
		}

		public void PlayerSetTime(long time, object arg)
		{
			m_PausedTime = time;
			m_StartTime = Time.time - time / 1000f / m_Rate;
		}

		/// <summary>
		/// Position is always 0 and setting it does nothing in this stub, unlike UMP, where it
		/// reads and seeks the place in the media as a fraction of its length.
		/// </summary>
		public float PlayerGetPosition(object arg) { return 0f; }
		public void PlayerSetPosition(float position, object arg) { }

		public int PlayerGetVolume(object arg) { return m_Volume; }
		public void PlayerSetVolume(int volume, object arg) { m_Volume = volume; }

		public int PlayerVideoFramesCounter(object arg) { return 0; }
		public int PlayerVideoWidth(object arg) { return 0; }
		public int PlayerVideoHeight(object arg) { return 0; }

		public MediaTrackInfo[] PlayerAudioGetTracks(object arg) { return new MediaTrackInfo[0]; }
		public int PlayerAudioGetTrack(object arg) { return -1; }
		public void PlayerAudioSetTrack(int id, object arg) { }
		public MediaTrackInfo[] PlayerSpuGetTracks(object arg) { return new MediaTrackInfo[0]; }
		public int PlayerSpuGetTrack(object arg) { return -1; }
		public void PlayerSpuSetTrack(int id, object arg) { }
		public bool PlayerSpuSetFile(Uri path) { return false; }

		public void NativeSetPixelsBuffer(IntPtr buffer, int width, int height) { }
		public void NativeUpdatePixelsBuffer() { }
		public void NativeSetTexture(IntPtr texture) { }
		public void NativeUpdateFrameBuffer() { }
		/// <summary>
		/// No render callback is ever given here, unlike UMP, which returns a native function for
		/// Unity to call when it renders.
		/// </summary>
		public IntPtr NativeGetUnityRenderCallback() { return IntPtr.Zero; }
	}
}
