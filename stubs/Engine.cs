// Stand-in for the Unity engine's object model (not Unity's code): scene objects, components,
// scripts and their lifecycle, coroutines, Invoke, SendMessage, Instantiate and Destroy. The frame
// loop that the engine itself runs lives in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject or Component original works here; any other Object fails the cast,
			// whereas Unity can clone any Object.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			Host.suspend++;
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.suspend--;
			Host.Flush();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = go.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				// Private fields that are not serialized are copied too; Unity's copy carries over
				// only serialized fields.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
					{
						value = mapped;
					}
					else if (value is Material m && from is Renderer)
					{
						value = new Material(m);
					}
					else if (value is Object[] array)
					{
						var copy = (Object[])array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy[i] != null && map.TryGetValue(copy[i], out Object item)) copy[i] = item;
						}
						value = copy;
					}
					f.SetValue(to, value);
				}
			}
		}

		public static void Destroy(Object obj)
		{
			// Destroying a component removes its whole GameObject here, and at once; Unity removes
			// only that component, at the end of the frame.
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
			if (go.active)
			{
				go.SetBehavioursActive(false);
			}
			go.destroyed = true;
			go.transform.parent = null;
			Host.objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour b) Host.behaviours.Remove(b);
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.objects)
			{
				if (!go.active) continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) found.Add(c);
				}
			}
			var result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public GameObject gameObject { get { return this; } }

		public bool active
		{
			get { return activeSelf; }
			set
			{
				if (activeSelf == value) return;
				activeSelf = value;
				if (Host.suspend == 0) SetBehavioursActive(value);
			}
		}

		internal void SetBehavioursActive(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour b)) continue;
				if (on) b.Activate(); else b.Deactivate();
			}
		}

		/// <summary>Sets every descendant first and this object last, so its own scripts see their children already set.</summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.SetActiveRecursively(state);
			}
			active = state;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Host.behaviours.Add(b);
				Host.pending.Add(b);
				Host.Flush();
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return null;
		}

		/// <summary>
		/// Inactive children are searched too; Unity's GetComponentInChildren skips inactive
		/// objects by default.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Calls the method on each script of this object that has it; one that needs a
		/// number is not called without one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour b)) continue;
				MethodInfo m = Host.Method(b.GetType(), methodName);
				// A message that no script receives passes silently here; Unity's default
				// SendMessage logs an error when there is no receiver.
				if (m == null) continue;
				ParameterInfo[] parameters = m.GetParameters();
				if (parameters.Length == 1 && value == null && parameters[0].ParameterType.IsValueType)
				{
					Console.WriteLine("Failed to call " + b.GetType().Name + "." + methodName + ": it needs a parameter");
				}
				else
				{
					Host.Call(b, m, parameters.Length == 0 ? null : new[] { value });
				}
			}
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			foreach (GameObject go in Host.objects)
			{
				if (go.name != parts[0] || !go.active) continue;
				if (parts.Length == 1) return go;
				Transform child = go.transform.FindChild(parts[1]);
				if (child != null && child.gameObject.active) return child.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, enabledNow, started;

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Host.Call(this, "Awake");
			}
			if (!enabledNow && gameObject.active)
			{
				enabledNow = true;
				Host.Call(this, "OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (!enabledNow) return;
			enabledNow = false;
			foreach (Coroutine c in Host.coroutines)
			{
				if (c.owner == this) c.done = true;
			}
			Host.Call(this, "OnDisable");
		}

		/// <summary>
		/// A yielded Coroutine or any value other than WaitForSeconds waits one frame here; Unity
		/// waits for a yielded Coroutine to finish.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(c);
			Host.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			// An unknown method name throws a NullReferenceException here; Unity logs an error
			// instead.
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Host.now + time });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}
}
