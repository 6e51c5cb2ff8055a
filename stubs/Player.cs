// Stand-in for the Unity player's frame loop and a plain 2D physics, with the calls that the host (example/, tests/) drives it by.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Player {
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(GameObject, float)> doomed = new List<(GameObject, float)>();
		internal static string next;
		static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>(), started = new HashSet<Behaviour>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static Action<string> build;
		static int frame;

		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator it;
			public int frame;
			public float until;
		}

		// A fresh run: empty scene and settings, then the host builds the first scene.
		public static void Start(Action<string> scenes, string first) {
			scene.Clear();
			routines.Clear();
			doomed.Clear();
			awoken.Clear();
			started.Clear();
			contacts.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = frame = 0;
			build = scenes;
			Load(first);
		}

		static void Load(string name) {
			Application.loadedLevelName = name;
			build(name);
		}

		public static void Press(float x, float y) { Mouse(x, y, true, false); }
		public static void Release(float x, float y) { Mouse(x, y, false, true); }

		static void Mouse(float x, float y, bool down, bool up) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = down;
			Input.up = up;
			Frame();
		}

		// Frames of 1/30 s.
		public static void Wait(float seconds) {
			for (var i = 0; i < Math.Round(seconds * 30); i++) Frame();
		}

		public static void Frame() {
			Time.deltaTime = 1f / 30;
			// Objects made during the frame are not started, so they wait for the next one.
			var all = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			// Awake runs at the next frame here, whereas Unity calls it as soon as an active
			// object gets the component.
			foreach (var b in all)
				if (b.gameObject.activeInHierarchy && awoken.Add(b)) b.Call("Awake", null);
			foreach (var b in all)
				if (b.enabled && b.gameObject.activeInHierarchy && started.Add(b)) {
					b.Call("Start", null);
					b.Call("Main", null);
				}
			Step();
			foreach (var b in all)
				if (Live(b)) b.Call("Update", null);
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && r.frame < frame && r.until <= Time.time) Resume(r);
			foreach (var b in all)
				if (Live(b)) b.Call("LateUpdate", null);
			foreach (var d in doomed.ToArray())
				if (d.Item2 <= Time.time) {
					doomed.Remove(d);
					Kill(d.Item1);
				}
			Input.down = Input.up = false;
			if (next != null) {
				foreach (var g in scene.ToArray())
					if (!Kept(g)) Kill(g);
				contacts.Clear();
				var name = next;
				next = null;
				Load(name);
			}
			frame++;
			Time.time += Time.deltaTime;
		}

		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy && started.Contains(b); }
		static bool Kept(GameObject g) { return g.kept || g.transform.parent && Kept(g.transform.parent.gameObject); }

		internal static void Run(MonoBehaviour owner, string name, IEnumerator it) {
			var r = new Routine { owner = owner, name = name, it = it };
			routines.Add(r);
			Resume(r);
		}

		// yield null waits for the next frame, WaitForSeconds for its time; a deactivated object's routines stop, as in Unity.
		static void Resume(Routine r) {
			if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.it.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		static void Kill(GameObject g) {
			foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
			g.transform.parent = null;
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			scene.Remove(g);
		}

		// Bodies turn by their angular velocity; new overlaps and ended solid ones are told to both objects.
		static void Step() {
			foreach (var g in scene)
				if (g.activeInHierarchy && g.rigidbody) g.transform.eulerAngles.z += g.rigidbody.angularVelocity.z * 57.29578f * Time.deltaTime;
			var all = scene.Where(g => g.activeInHierarchy && g.collider).Select(g => g.collider).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (var i = 0; i < all.Length; i++)
				for (var j = i + 1; j < all.Length; j++)
					if (all[i].Overlaps(all[j].transform.position, all[j].transform.localScale)) now.Add((all[i], all[j]));
			foreach (var p in now)
				if (!contacts.Contains(p)) Tell(p, p.Item1.isTrigger || p.Item2.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
			foreach (var p in contacts)
				if (!now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger) Tell(p, "OnCollisionExit");
			contacts = now;
		}

		static void Tell((Collider a, Collider b) p, string message) {
			foreach (var m in p.a.gameObject.components.OfType<MonoBehaviour>().ToArray()) m.Call(message, p.b);
			foreach (var m in p.b.gameObject.components.OfType<MonoBehaviour>().ToArray()) m.Call(message, p.a);
		}
	}
}
