// A plain stand-in for the Unity engine: the scenes and the frame loop (Start, Update, contacts,
// OnGUI, destruction, scene switch). The host registers the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly Dictionary<string, Func<GameObject[]>> scenes = new Dictionary<string, Func<GameObject[]>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		internal static string next;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// Every object goes and the named scene's objects enter it.
		public static void Load(string name) {
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			touching.Clear();
			scene = name;
			Console.WriteLine("scene " + name);
			foreach (GameObject g in scenes[name]()) Enter(g);
		}

		internal static void Enter(GameObject g) {
			objects.Add(g);
			Call(g, "Awake", null);
		}

		public static void Frame() {
			Input.NextFrame();
			foreach (GameObject g in objects.ToArray()) {
				if (!g.activeSelf) continue;
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour m && !m.started) {
						m.started = true;
						Call(m, "Start", null);
					}
					Call(c, "Update", null);
				}
			}
			Contacts();
			GUI.drawn.Clear();
			foreach (GameObject g in objects.ToArray())
				if (g.activeSelf) Call(g, "OnGUI", null);
			foreach (GameObject g in doomed) {
				g.destroyed = true;
				objects.Remove(g);
			}
			doomed.Clear();
			if (next != null) {
				string name = next;
				next = null;
				Load(name);
			}
		}

		// Enter only: a pair of active boxes that starts to overlap, one of them with a Rigidbody2D.
		static void Contacts() {
			List<Collider2D> boxes = new List<Collider2D>();
			foreach (GameObject g in objects)
				if (g.activeSelf) boxes.AddRange(g.components.FindAll(c => c is Collider2D).ConvertAll(c => (Collider2D)c));
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					Collider2D a = boxes[i], b = boxes[j];
					if (a.gameObject.GetComponent<Rigidbody2D>() is null && b.gameObject.GetComponent<Rigidbody2D>() is null) continue;
					Vector3 pa = a.transform.position, pb = b.transform.position;
					float reach = (a.size + b.size) / 2;
					if (Math.Abs(pa.x - pb.x) >= reach || Math.Abs(pa.y - pb.y) >= reach) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered) {
				if (!a.gameObject.activeSelf || !b.gameObject.activeSelf) continue;
				if (a.isTrigger || b.isTrigger) {
					Call(a.gameObject, "OnTriggerEnter2D", b);
					Call(b.gameObject, "OnTriggerEnter2D", a);
				} else {
					Call(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Call(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
		}

		// Calls the named method on the target, or on each component of a GameObject; true if any had it.
		internal static bool Call(object target, string name, object value) {
			if (target is GameObject g) {
				bool any = false;
				foreach (Component c in g.components.ToArray()) any |= Call(c, name, value);
				return any;
			}
			MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			return true;
		}
	}
}
