// Not part of Unity's API: the stand-in's host side, what the engine does by itself and no script
// calls. Levels and their builders, the frame step, input, reachability, and the calls into scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static int suspend, frame;
		internal static double now;
		internal static float realDelta;
		internal static string levelToLoad;
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Set once Application.Quit ran: the host stops.</summary>
		public static bool quit;
		/// <summary>Exceptions thrown by scripts; like the engine, the host logs them and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		public static IList<GameObject> Objects { get { return objects.ToArray(); } }
		public static IDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		public static void RegisterLevel(string name, Action build)
		{
			levels[name] = build;
		}

		/// <summary>Empties the scene, the stored settings and the clock, as at a fresh launch.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			invokes.Clear();
			pending.Clear();
			errors.Clear();
			PlayerPrefs.values.Clear();
			levelToLoad = Application.loadedLevelName = null;
			quit = false;
			Time.timeScale = 1;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Input.held.Clear();
			Input.EndFrame();
		}

		public static void SetReachability(NetworkReachability reachability)
		{
			Application.internetReachability = reachability;
		}

		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		public static void Pointer(Vector3 position, bool down)
		{
			Input.mousePosition = position;
			Input.mouseDown = down;
			Input.mouseUp = !down;
		}

		/// <summary>An animation clip of that name and length, as imported with the model.</summary>
		public static AnimationClip Clip(string name, float length)
		{
			return new AnimationClip { name = name, length = length };
		}

		/// <summary>What the character controller reports when it runs into that collider.</summary>
		public static ControllerColliderHit Hit(Collider collider)
		{
			return new ControllerColliderHit(collider);
		}

		/// <summary>Whether a script on that object has the method, as SendMessage's receiver check tells.</summary>
		public static bool Receives(GameObject go, string method)
		{
			return go.components.Exists(c => c is MonoBehaviour && Method(c.GetType(), method) != null);
		}

		/// <summary>Sends a message to every script, as the application does.</summary>
		public static void Broadcast(string method, object value = null)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed) go.SendMessage(method, value);
			}
		}

		/// <summary>One frame of dt seconds: the level asked for, Starts, Updates, Invokes, coroutines.</summary>
		public static void Step(float dt)
		{
			frame++;
			realDelta = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.realtimeSinceStartup += dt;
			now += Time.deltaTime;
			if (levelToLoad != null) Load();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.enabledNow && !b.started && !b.destroyed)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.enabledNow && b.started && !b.destroyed) Call(b, "Update");
			}
			foreach (Invocation i in invokes.ToArray())
			{
				bool due = now + 1e-4 >= i.at;
				if (due || i.owner.destroyed) invokes.Remove(i);
				if (due && !i.owner.destroyed) Call(i.owner, i.method);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && (c.resumeAt >= 0 ? now + 1e-4 >= c.resumeAt : frame > c.frame)) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			Input.EndFrame();
		}

		static void Load()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null) Object.Destroy(go);
			}
			coroutines.Clear();
			invokes.Clear();
			foreach (string key in levels.Keys)
			{
				if (string.Equals(key, name, StringComparison.OrdinalIgnoreCase)) name = key;
			}
			Console.WriteLine("LoadLevel " + name);
			Application.loadedLevelName = name;
			suspend++;
			try { levels[name](); }
			finally { suspend--; }
			Flush();
		}

		/// <summary>Wakes the scripts added while a level or a copy was being built: every Awake, then every OnEnable.</summary>
		internal static void Flush()
		{
			if (suspend > 0) return;
			MonoBehaviour[] added = pending.ToArray();
			pending.Clear();
			foreach (MonoBehaviour b in added)
			{
				if (!b.destroyed && b.gameObject.active && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
			foreach (MonoBehaviour b in added)
			{
				if (!b.destroyed && b.gameObject.active) b.Activate();
			}
		}

		internal static void Advance(Coroutine c)
		{
			try
			{
				if (c.done || !c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e);
				return;
			}
			var wait = c.routine.Current as WaitForSeconds;
			c.frame = frame;
			c.resumeAt = wait == null ? -1 : now + wait.seconds;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) found = m;
				}
			}
			return methods[(type, name)] = found;
		}

		internal static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m != null) Call(b, m, null);
		}

		internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			Console.WriteLine("Exception: " + e);
			errors.Add(e);
		}
	}
}
