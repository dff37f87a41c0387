// Stand-in for Unity's static services (not Unity's code): Time, Input, Application, PlayerPrefs
// (in memory), Screen, SleepTimeout and the engine's enums.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, Space }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum WrapMode { Default, Once, Loop, ClampForever }
	public enum PlayMode { StopSameLayer, StopAll }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float realtimeSinceStartup;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseUp;
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Names other than escape and space map to KeyCode.None, so GetKey and GetKeyDown give
		/// false for them in this stub, while Unity throws an ArgumentException for an unknown key
		/// name.
		/// </summary>
		static KeyCode Code(string name)
		{
			return name == "escape" ? KeyCode.Escape : name == "space" ? KeyCode.Space : KeyCode.None;
		}

		public static bool GetKey(string name) { return held.Contains(Code(name)); }
		public static bool GetKeyDown(string name) { return down.Contains(Code(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetButton(string button) { return button == "Jump" && held.Contains(KeyCode.Space); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDown = mouseUp = false;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Loads the level at the start of the next frame.</summary>
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}

		public static void Quit()
		{
			Host.Broadcast("OnApplicationQuit");
			Host.quit = true;
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			// This stub only writes the URL to the console, while Unity opens it.
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
