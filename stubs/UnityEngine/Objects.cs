// Stand-in for Unity's UnityEngine objects and components: only the members that the scripts in
// src/ and the host call. Nothing is rendered and no sound is played: an Animator keeps the last
// trigger asked for, an AudioSource whether it plays, its volume and mute. A Collider is a box of
// a set size around its object; Rigidbody and Collider are moved and tested by Engine's physics.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>Copies the name, tag, activity and placement; components are not copied.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = original.tag;
			clone.SetActive (original.activeSelf);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.Register (this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal IEnumerable<Component> Components { get { return components; } }

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.Register (c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Engine.Invoke (this, methodName, time); }
		public bool IsInvoking (string methodName) { return Engine.IsInvoking (this, methodName); }
		public void StartCoroutine (System.Collections.IEnumerator routine) { Engine.StartCoroutine (routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>Only the hierarchy: a child is active in the hierarchy while its parent is.</summary>
		public Transform parent;
		public Vector3 localEulerAngles { get { return rotation.eulerAngles; } }
		public void Rotate (Vector3 eulers) { Rotate (eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			rotation = relativeTo == Space.World ? Quaternion.Euler (eulers) * rotation : rotation * Quaternion.Euler (eulers);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;
		/// <summary>As Unity's default force mode, each call is a force over one physics step: force /
		/// mass x Time.fixedDeltaTime is added to the velocity, whatever the frame's length.</summary>
		public void AddForce (Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>The box's size, centred on its object's position.</summary>
		public Vector3 size = new Vector3 (1, 1, 1);

		/// <summary>Whether the path from one point to another passes through the box, and where
		/// along it (0 to 1) it enters.</summary>
		internal bool Hits (Vector3 from, Vector3 to, out float entry)
		{
			Vector3 c = transform.position;
			float[] start = { from.x - c.x, from.y - c.y, from.z - c.z };
			float[] move = { to.x - from.x, to.y - from.y, to.z - from.z };
			float[] half = { size.x / 2, size.y / 2, size.z / 2 };
			float first = 0, last = 1;
			entry = 0;
			for (int i = 0; i < 3; i++)
			{
				if (move[i] == 0)
				{
					if (Mathf.Abs (start[i]) > half[i]) return false;
					continue;
				}
				float a = (-half[i] - start[i]) / move[i], b = (half[i] - start[i]) / move[i];
				first = System.Math.Max (first, System.Math.Min (a, b));
				last = System.Math.Min (last, System.Math.Max (a, b));
				if (first > last) return false;
			}
			entry = first;
			return true;
		}
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision (GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class TrailRenderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string> ();
		/// <summary>The name of the last trigger asked for, null before any.</summary>
		public string lastTrigger { get; private set; }

		public static int StringToHash (string name)
		{
			int hash = 0;
			foreach (char ch in name) hash = unchecked (hash * 31 + ch);
			names[hash] = name;
			return hash;
		}

		public void SetTrigger (int id) { lastTrigger = names.TryGetValue (id, out string n) ? n : id.ToString (); }
	}

	public class Texture2D : Object
	{
		public Texture2D (int width, int height) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
