// Stand-in for Unity's built-in components and assets (not Unity's code): Transform, Renderer and
// its material, audio, animation, the character controller over a ground plane at y = 0, colliders
// and rigidbodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parent == null ? v : parent.TransformPoint(v);
		}

		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 v = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		/// <summary>Turns by Euler angles in local space.</summary>
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Walks the path below this transform, inactive children included.</summary>
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Gives a new shader for any name; Unity's Shader.Find gives null when no shader of that
		/// name exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored in this stub; Unity's Texture2D keeps them as its size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { name = source.name; shader = source.shader; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public Material material = new Material(Shader.Find("Diffuse"));
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool mute;

		/// <summary>
		/// Prints even when mute is set; a muted Unity AudioSource plays no sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + clip.name); }
		public void Stop() { }
	}

	public class AnimationClip : Object
	{
		public float length { get; internal set; }
	}

	public class AnimationState
	{
		internal string name;
		public float speed = 1;
		public WrapMode wrapMode;
		public AnimationClip clip;
	}

	/// <summary>Plays one clip at a time; Play and CrossFade start it from 0.</summary>
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		double startedAt;

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, clip = clip }; }

		public bool Play(string name)
		{
			playing = this[name];
			startedAt = Host.now;
			return playing != null;
		}

		/// <summary>
		/// The play mode is ignored here; in Unity it chooses which other animations stop.
		/// </summary>
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void CrossFade(string name) { Play(name); }
		public void Stop() { playing = null; }

		public bool IsPlaying(string name)
		{
			return playing != null && playing.name == name
				&& (playing.wrapMode != WrapMode.Once || (Host.now - startedAt) * playing.speed < playing.clip.length);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>Moves over a ground plane at y = 0, never below it.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		/// <summary>
		/// Adds the force straight to velocity; Unity's default force mode scales it by mass and
		/// the physics time step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque; }
	}

	public class ControllerColliderHit
	{
		internal ControllerColliderHit(Collider collider) { this.collider = collider; }

		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Collision { }
}
