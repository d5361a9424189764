// A plain stand-in for the Unity engine: objects, components and the messages between them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool a_null = a is null || a.destroyed, b_null = b is null || b.destroyed;
			return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) {
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");
			clone.transform.position = prefab.transform.position;
			clone.transform.rotation = prefab.transform.rotation;
			foreach (Component c in prefab.components) {
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			Engine.Enter(clone);
			return clone;
		}
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }
	}

	public class GameObject : Object {
		public readonly Transform transform = new Transform();
		public readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;

		public GameObject(string name, params Type[] parts) {
			this.name = name;
			foreach (Type t in parts) AddComponent(t);
		}
		public GameObject gameObject { get { return this; } }
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t) {
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			// Serialized GUIStyle fields are never null in Unity.
			foreach (FieldInfo f in t.GetFields())
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		// Calls the named method, private ones too, on every component; with no receiver it
		// prints an error and goes on.
		public void SendMessage(string methodName, object value = null) {
			if (!Engine.Call(this, methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Camera : Component {
		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects)
					if (g.activeSelf && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}
		// Orthographic: 5 units above and below the camera, z = camera z + the depth given.
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			float unit = 10f / Screen.height;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	// A square box of the given size.
	public class Collider2D : Component {
		public float size = 1;
		public bool isTrigger;
	}

	public class Rigidbody2D : Component { }

	public class Collision2D {
		public GameObject gameObject;
	}

	public class TextAsset : Object {
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}
}
