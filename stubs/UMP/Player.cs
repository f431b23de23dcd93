// Stand-in for the Universal Media Player: the native player (NativePlayerWrapper) is a device that
// takes the stream's address and reports opening, ready and playing; it decodes nothing, so there is
// no picture (no frames, size 0). Only the members the project's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UMP
{
	public enum PlayerState
	{
		Empty,
		Opening,
		Buffering,
		ImageReady,
		Prepared,
		Playing,
		Paused,
		Stopped,
		EndReached,
		EncounteredError,
	}

	public interface IPlayer
	{
		string Location { get; set; }
		bool IsPlaying { get; }
		bool Play();
		void Pause();
		void Stop();
		void Release();
	}

	public interface IPlayerAudio
	{
		int Volume { get; set; }
		bool Mute { get; set; }
	}

	public interface IPlayerSpu
	{
		bool SetSubtitleFile(Uri path);
	}

	public interface IMediaListener
	{
		void OnPlayerOpening();
		void OnPlayerBuffering(float percentage);
		void OnPlayerImageReady(Texture2D image);
		void OnPlayerPrepared(int videoWidth, int videoHeight);
		void OnPlayerPlaying();
		void OnPlayerPaused();
		void OnPlayerStopped();
		void OnPlayerEndReached();
		void OnPlayerEncounteredError();
	}

	public class PlayerOptions
	{
		/// <summary>
		/// Zero keeps the stream's own size.
		/// </summary>
		public Vector2 FixedVideoSize { get; set; } = Vector2.zero;
	}

	public class PlayerOptionsStandalone : PlayerOptions
	{
	}

	public class MediaTrackInfo
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}

	public class PlayerBufferVideo
	{
		public PlayerBufferVideo(int width, int height)
		{
			Width = width;
			Height = height;
			FramePixels = new byte[Math.Max(0, width * height * 4)];
		}

		public int Width { get; private set; }
		public int Height { get; private set; }
		public byte[] FramePixels { get; private set; }
		public IntPtr FramePixelsAddr { get { return IntPtr.Zero; } }

		public void ClearFramePixels()
		{
			FramePixels = new byte[0];
		}
	}

	public static class MediaPlayerHelper
	{
		/// <summary>
		/// A bare file path becomes a file:// address; other addresses are kept.
		/// </summary>
		public static string FormatPath(string path)
		{
			if (string.IsNullOrEmpty(path) || path.Contains("://"))
			{
				return path;
			}
			return "file://" + path;
		}

		public static Texture2D GenVideoTexture(int width, int height)
		{
			return new Texture2D { name = "VideoTexture " + width + "x" + height };
		}

		public static void ApplyTextureToRenderingObjects(Texture2D texture, GameObject[] renderingObjects)
		{
			if (renderingObjects == null)
			{
				return;
			}
			foreach (GameObject target in renderingObjects)
			{
				if (target == null)
				{
					continue;
				}
				Renderer renderer = target.GetComponent<Renderer>();
				if (renderer != null)
				{
					renderer.material.mainTexture = texture;
				}
				UnityEngine.UI.RawImage image = target.GetComponent<UnityEngine.UI.RawImage>();
				if (image != null)
				{
					image.texture = texture;
				}
			}
		}
	}
}
