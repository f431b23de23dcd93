// Part of the Unity stand-in: the desktop player's Debug, Application, Screen, Input, PlayerPrefs and device calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message) { Send(message, LogType.Log); }
		/// <summary>
		/// The context object is dropped, whereas Unity uses it to link the message to that object.
		/// </summary>
		public static void Log(object message, Object context) { Send(message, LogType.Log); }
		public static void LogWarning(object message) { Send(message, LogType.Warning); }
		public static void LogError(object message) { Send(message, LogType.Error); }
		public static void LogError(object message, Object context) { Send(message, LogType.Error); }
		public static void LogFormat(string format, params object[] args) { Send(string.Format(format, args), LogType.Log); }
		public static void LogException(Exception exception) { Send(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace); }

		static void Send(object message, LogType type, string stack = "")
		{
			string text = message == null ? "Null" : message is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : message.ToString();
			if (Engine.Verbose && (type == LogType.Error || type == LogType.Exception || type == LogType.Assert))
				Console.Error.WriteLine(type + ": " + text + (string.IsNullOrEmpty(stack) ? "" : "\n" + stack));
			Application.Report(text, stack ?? "", type);
		}
	}

	public enum RuntimePlatform { WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English = 10, Indonesian = 20, Thai = 36 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		internal static void Report(string text, string stack, LogType type)
		{
			logMessageReceived?.Invoke(text, stack, type);
		}

		/// <summary>
		/// Fixed value: the platform is always reported as the Linux player.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string identifier { get { return Engine.Identifier; } }
		/// <summary>
		/// Fixed value, where Unity returns the project's own version string.
		/// </summary>
		public static string version { get { return "1.0.0"; } }
		/// <summary>
		/// Fixed value: English is returned whatever the operating system's language is.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>
		/// Always reports a local network connection, whereas Unity checks the device's actual
		/// connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		/// <summary>
		/// The program's base directory, where Unity's player gives its own data folder.
		/// </summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string persistentDataPath { get { return Dir("persistent"); } }
		static string Dir(string name)
		{
			// The folder is created under the system temp path, so files persist only as long as
			// the temp directory does.
			string d = Path.Combine(Path.GetTempPath(), "unity-standin", name);
			Directory.CreateDirectory(d);
			return d;
		}

		// The desktop player opens no browser: the request is logged, which is all a test can see of it.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		/// <summary>
		/// Only logs; unlike Unity, the process keeps running.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, AutoRotation = 5 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		/// <summary>
		/// The fullscreen flag is ignored; only the size is stored.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
		internal static void ResetDefaults()
		{
			width = 1920; height = 1080;
			orientation = ScreenOrientation.LandscapeLeft;
			autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	// The desktop has no touches, no accelerometer and no mouse: only the keys the player presses (Engine.KeysDown).
	public static class Input
	{
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static DeviceOrientation deviceOrientation { get { return Engine.DeviceOrientation; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
	}

	public enum KeyCode { Escape = 27, Q = 113, R = 114, W = 119 }

	// Kept in memory for the life of the process; Engine.Reset keeps them, as an app restart does.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static void SetString(string key, string value) { s_Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void DeleteAll() { s_Values.Clear(); }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	// A desktop ping: done at once, 0 ms for an address, -1 for none.
	public sealed class Ping
	{
		public Ping(string address) { time = string.IsNullOrEmpty(address) ? -1 : 0; }
		public bool isDone { get { return true; } }
		public int time { get; }
		public void DestroyPing() { }
	}

	public static class GL
	{
		/// <summary>
		/// Empty body: no plugin callback is ever called, unlike Unity, which runs it on the render
		/// thread.
		/// </summary>
		public static void IssuePluginEvent(IntPtr callback, int eventID) { }
	}

	// There is no Java on the desktop: every call fails as it does off Android, and the callers catch it.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { throw NoJava(); }
		internal AndroidJavaObject() { }
		internal static Exception NoJava() { return new InvalidOperationException("AndroidJavaObject is only supported on Android"); }
		public T Call<T>(string methodName, params object[] args) { throw NoJava(); }
		public void Call(string methodName, params object[] args) { throw NoJava(); }
		public T GetStatic<T>(string fieldName) { throw NoJava(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoJava(); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { throw NoJava(); }
	}

	public static class RectTransformUtility
	{
		// Screen point to the rectangle's local point, with the screen's centre at the canvas origin.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world;
			ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, rect != null ? rect.position.z : 0f);
			// Always true and the camera is ignored, whereas Unity returns false when the screen
			// ray misses the rectangle's plane.
			return true;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum VerticalWrapMode { Truncate, Overflow }
}
