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
		public static void Log(object message, Object context) { Send(message, LogType.Log); }
		public static void LogWarning(object message) { Send(message, LogType.Warning); }
		public static void LogWarning(object message, Object context) { Send(message, LogType.Warning); }
		public static void LogError(object message) { Send(message, LogType.Error); }
		public static void LogError(object message, Object context) { Send(message, LogType.Error); }
		public static void LogFormat(string format, params object[] args) { Send(string.Format(format, args), LogType.Log); }
		public static void LogWarningFormat(string format, params object[] args) { Send(string.Format(format, args), LogType.Warning); }
		public static void LogErrorFormat(string format, params object[] args) { Send(string.Format(format, args), LogType.Error); }
		public static void LogException(Exception exception) { Send(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) Send("Assertion failed", LogType.Assert); }
		public static void Assert(bool condition, object message) { if (!condition) Send(message, LogType.Assert); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		static void Send(object message, LogType type, string stack = "")
		{
			string text = message == null ? "Null" : message is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : message.ToString();
			if (Engine.Verbose && (type == LogType.Error || type == LogType.Exception || type == LogType.Assert))
				Console.Error.WriteLine(type + ": " + text + (string.IsNullOrEmpty(stack) ? "" : "\n" + stack));
			Application.Report(text, stack ?? "", type);
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian = 18, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hindi }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;
		public static event Action quitting;

		internal static void Report(string text, string stack, LogType type)
		{
			logMessageReceived?.Invoke(text, stack, type);
			logMessageReceivedThreaded?.Invoke(text, stack, type);
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static string identifier { get { return "com.DefaultCompany.Game"; } }
		public static string productName { get { return "Game"; } }
		public static string companyName { get { return "DefaultCompany"; } }
		public static string version { get { return "1.0.0"; } }
		public static string unityVersion { get { return "2019.4.0f1"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string persistentDataPath { get { return Dir("persistent"); } }
		public static string temporaryCachePath { get { return Dir("cache"); } }
		static string Dir(string name)
		{
			string d = Path.Combine(Path.GetTempPath(), "unity-standin", name);
			Directory.CreateDirectory(d);
			return d;
		}

		// The desktop player opens no browser: the request is logged, which is all a test can see of it.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); quitting?.Invoke(); }
		public static void Quit(int exitCode) { Quit(); }
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Resolution
	{
		public int width, height, refreshRate;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static bool fullScreen { get; set; }
		public static float dpi { get { return 96f; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		internal static void ResetDefaults()
		{
			width = 1920; height = 1080; fullScreen = false;
			orientation = ScreenOrientation.LandscapeLeft;
			autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	// The desktop has no touches, no accelerometer and no mouse: only the keys the player presses (Engine.KeysDown).
	public static class Input
	{
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static DeviceOrientation deviceOrientation { get { return Engine.DeviceOrientation; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
		public static bool touchSupported { get { return false; } }
		public static bool multiTouchEnabled { get; set; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool anyKeyDown { get { return Engine.KeysDown.Count > 0; } }
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetKey(KeyCode key) { return Engine.KeysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	// Kept in memory for the life of the process; Engine.Reset keeps them, as an app restart does.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static void SetFloat(string key, float value) { s_Values[key] = value; }
		public static void SetString(string key, string value) { s_Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return s_Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
		public static void DeleteKey(string key) { s_Values.Remove(key); }
		public static void DeleteAll() { s_Values.Clear(); }
		public static void Save() { }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	// A desktop ping: done at once, 0 ms for an address, -1 for none.
	public sealed class Ping
	{
		public Ping(string address) { ip = address; time = string.IsNullOrEmpty(address) ? -1 : 0; }
		public string ip { get; }
		public bool isDone { get { return true; } }
		public int time { get; }
		public void DestroyPing() { }
	}

	public static class GL
	{
		public static void IssuePluginEvent(IntPtr callback, int eventID) { }
	}

	// There is no Java on the desktop: every call fails as it does off Android, and the callers catch it.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { throw NoJava(); }
		internal AndroidJavaObject() { }
		internal static Exception NoJava() { return new InvalidOperationException("AndroidJavaObject is only supported on Android"); }
		public T Call<T>(string methodName, params object[] args) { throw NoJava(); }
		public void Call(string methodName, params object[] args) { throw NoJava(); }
		public T GetStatic<T>(string fieldName) { throw NoJava(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw NoJava(); }
		public void CallStatic(string methodName, params object[] args) { throw NoJava(); }
		public void Dispose() { }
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
			return true;
		}
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector2 local;
			ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local);
			return rect.rect.Contains(local);
		}
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return new Vector2(worldPoint.x + Screen.width / 2f, worldPoint.y + Screen.height / 2f); }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum VerticalWrapMode { Truncate, Overflow }
	public enum HorizontalWrapMode { Wrap, Overflow }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
