// Part of the Unity stand-in: WWW fetches through HttpClient (file:// from disk); isDone is polled by the frame loop.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task<byte[]> m_Task;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Url = url;
			m_Task = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)
				? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath))
				: s_Client.GetByteArrayAsync(url);
		}

		readonly string m_Url;
		public bool isDone { get { return m_Task.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
		public string error
		{
			get
			{
				if (!isDone || m_Task.Status == TaskStatus.RanToCompletion) return null;
				Exception e = m_Task.Exception?.GetBaseException();
				return e == null ? "Aborted" : e.Message;
			}
		}
		/// <summary>
		/// Progress is only 0 or 1 here; Unity reports the fraction downloaded.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public byte[] bytes { get { return isDone && error == null ? m_Task.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get
			{
				// The downloaded bytes are never decoded into this texture, unlike Unity.
				if (m_Texture == null) m_Texture = new Texture2D { name = Path.GetFileName(m_Url) };
				return m_Texture;
			}
		}
		public void Dispose() { }
	}
}
