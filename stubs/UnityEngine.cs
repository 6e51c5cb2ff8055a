// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: the objects and components that the scripts call, and no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed or missing object tests false and equals null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Copies the object with its components and children, in the original's active state.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var from = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(from, null);
			copy.name = from.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		static GameObject Copy(GameObject from, Transform parent) {
			var copy = new GameObject(from.name) { activeSelf = from.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = from.transform.localPosition;
			copy.transform.eulerAngles = from.transform.eulerAngles;
			copy.transform.localScale = from.transform.localScale;
			foreach (var c in from.components)
				if (!(c is Transform)) copy.components.Add(c.Clone(copy));
			foreach (Transform child in from.transform) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>
		/// Only GameObjects can be destroyed here, and a component fails the cast, while Unity can
		/// destroy a single component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Player.doomed.Add(((GameObject)obj, Time.time + t)); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }
		public void SetActive(bool value) { activeSelf = value; }

		public void SetActiveRecursively(bool state) {
			activeSelf = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}

		// Finds active objects only.
		public static GameObject Find(string name) { return Player.scene.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		internal Component Clone(GameObject to) {
			var c = (Component)MemberwiseClone();
			c.gameObject = to;
			return c;
		}
	}

	// Positions are kept relative to the parent; parents' rotation and scale are not applied.
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				if (up) up.children.Remove(this);
				up = value;
				if (up) up.children.Add(this);
			}
		}

		public Vector3 position {
			get { return up ? up.position + localPosition : localPosition; }
			set { localPosition = up ? value - up.position : value; }
		}

		public Quaternion rotation { get { return new Quaternion { euler = eulerAngles }; } set { eulerAngles = value.euler; } }
		public Quaternion localRotation { get { return rotation; } }
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the named method, as a coroutine when it returns one.
		public void StartCoroutine(string methodName, object value) { Call(methodName, value); }
		public void StopCoroutine(string methodName) { Player.routines.RemoveAll(r => r.owner == this && r.name == methodName); }

		internal void Call(string method, object arg) {
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator routine)
				Player.Run(this, method, routine);
		}
	}

	// A box in x and y from the object's position and scale.
	public class Collider : Component {
		public bool isTrigger;

		/// <summary>
		/// The ray's direction and maxDistance are ignored and hit is left empty. Unlike Unity's
		/// Raycast, it only tests whether the ray's origin falls inside the box.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			return gameObject.activeInHierarchy && Overlaps(ray.origin, new Vector3());
		}

		internal bool Overlaps(Vector3 at, Vector3 size) {
			var p = transform.position;
			var s = transform.localScale;
			return Math.Abs(p.x - at.x) * 2 < s.x + size.x && Math.Abs(p.y - at.y) * 2 < s.y + size.y;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
	}

	public class Renderer : Component {
		public Material material;
	}

	// A blank material: there is no art.
	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Disabling the source here leaves isPlaying unchanged, while Unity stops the sound.
	/// </summary>
	public class AudioSource : Behaviour {
		public float time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
