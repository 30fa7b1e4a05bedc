// Stand-in for the Unity engine, which can't run here: a plain scene of GameObjects and
// components, the frame (Start, FixedUpdate, trigger messages, Update), sphere colliders with
// raycasts and triggers, and the few engine types that the scripts call. It draws nothing, plays
// no sound and has no gravity; Engine is what the host program does with a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int next;
		internal int id = ++next;
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator == (Object a, Object b) {
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return id; }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		/// <summary>
		/// Only a GameObject can be copied here: a component passed in fails the cast, whereas
		/// Unity's Instantiate also clones a component with its object.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			var t = ((GameObject)(Object)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<Object, Object> ();
			var go = Copy ((GameObject)(Object)original, map);
			go.name += "(Clone)";
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (var pair in map) {
				if (pair.Key is Component c && !(c is Transform)) {
					// Copies public fields only, and an array is copied with its elements
					// unchanged, so they still point at the original's objects; Unity also copies
					// serialized private fields and remaps references inside the cloned hierarchy.
					foreach (var f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						object v = f.GetValue (c);
						if (v is Object o && map.TryGetValue (o, out var mine)) v = mine;
						else if (v is Array a) v = a.Clone ();
						f.SetValue (pair.Value, v);
					}
				}
			}
			Engine.WakeAll (go);
			return (T)(Object)go;
		}

		static GameObject Copy (GameObject src, Dictionary<Object, Object> map) {
			var go = new GameObject (src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.components) {
				if (!(c is Transform)) map[c] = go.Attach ((Component)Activator.CreateInstance (c.GetType ()));
			}
			foreach (var t in src.transform.children) {
				var child = Copy (t.gameObject, map);
				child.transform.parent = go.transform;
				child.transform.local = t.local;
			}
			return go;
		}

		public static void Destroy (Object o) {
			// Takes effect at once and calls no OnDisable or OnDestroy, whereas Unity destroys at
			// the end of the current frame.
			if (o == null) return;
			if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			var go = (GameObject)o;
			foreach (var t in go.transform.children.ToArray ()) Destroy (t.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (var k in go.components) k.destroyed = true;
			Engine.scene.Remove (go);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, inScene = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = Attach (new Transform ());
			Engine.scene.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal T Attach<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = Attach (new T ());
			Engine.Wake (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (var c in components) {
				if (c is T t) return t;
			}
			return default (T);
		}

		public bool CompareTag (string t) { return tag == t; }

		/// <summary>
		/// Deactivating calls no OnDisable, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.WakeAll (this);
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
	}

	/// <summary>
	/// A child keeps its offset from its parent's position; rotations are not inherited.
	/// </summary>
	public class Transform : Component {
		internal Vector3 local;
		internal List<Transform> children = new List<Transform> ();
		Transform up;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		public Transform parent {
			get { return up; }
			set {
				var p = position;
				if (up != null) up.children.Remove (this);
				up = value;
				if (up != null) up.children.Add (this);
				position = p;
			}
		}

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		public void LookAt (Transform target) {
			var d = target.position - position;
			if (d.magnitude > 0f) rotation = Quaternion.LookRotation (d);
		}

		public void Translate (float x, float y, float z) {
			position = position + rotation * new Vector3 (x, y, z);
		}
	}

	/// <summary>
	/// A sphere around its object's position.
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Camera : Component {
		/// <summary>
		/// Ignores the screen point: the ray always runs from the camera along its forward, where
		/// Unity's ray depends on the point.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 point) { return new Ray (transform.position, transform.forward); }
	}

	/// <summary>
	/// Animator and Animation do nothing here; no state or clip is played.
	/// </summary>
	public class Animator : Component {
		public void Play (string state) { }
		public void SetBool (string parameter, bool value) { }
	}

	public class Animation : Component {
		public void Play () { }
	}

	public class AudioSource : Component {
		public bool isPlaying;
		/// <summary>
		/// isPlaying becomes true and never false again, whereas Unity's clears when the clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
			Console.WriteLine ("(sound " + name + ")");
		}
	}

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return MathF.Sqrt (Dot (this, this)); } }
		public Vector3 normalized { get { return this * (1f / magnitude); } }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float k) { return new Vector3 (a.x * k, a.y * k, a.z * k); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		static Quaternion Turn (float degrees, float ax, float ay, float az) {
			float s = MathF.Sin (degrees * MathF.PI / 360f);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (degrees * MathF.PI / 360f));
		}

		/// <summary>
		/// Unity's order: z first, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Turn (y, 0, 1, 0) * Turn (x, 1, 0, 0) * Turn (z, 0, 0, 1);
		}

		public static Quaternion LookRotation (Vector3 forward) {
			var d = forward.normalized;
			return Euler (-MathF.Asin (d.y) * 180f / MathF.PI, MathF.Atan2 (d.x, d.z) * 180f / MathF.PI, 0f);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (u, v) * 2f;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		/// <summary>
		/// The nearest collider that the ray enters within the distance; one holding the origin is
		/// not met, as in Unity.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			direction = direction.normalized;
			foreach (var c in Engine.Colliders ()) {
				var o = origin - c.transform.position;
				float b = Vector3.Dot (o, direction), k = Vector3.Dot (o, o) - c.radius * c.radius;
				float t = -b - MathF.Sqrt (b * b - k);
				if (k > 0f && t >= 0f && t <= maxDistance) {
					maxDistance = t;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Time {
		public static float deltaTime, unscaledDeltaTime, timeScale = 1f;
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public enum KeyCode { U }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public static class Application {
		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("(open " + url + ")"); }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}

	public static class Random {
		static System.Random numbers = new System.Random ();
		public static int Range (int min, int max) { return numbers.Next (min, max); }
	}

	/// <summary>
	/// Not Unity's: what the host program does with a scene. Objects made after Clear are loaded
	/// (Awake, OnEnable) at the first frame, once the host has set their fields.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static bool loading = true;

		public static void Clear () {
			scene.Clear ();
			touching.Clear ();
			keys.Clear ();
			loading = true;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Screen.width = 1024;
			Screen.height = 768;
		}

		/// <summary>
		/// Takes an object, with its children, out of the scene, to serve as a prefab.
		/// </summary>
		public static GameObject Prefab (GameObject go) {
			scene.Remove (go);
			go.inScene = false;
			foreach (var t in go.transform.children) Prefab (t.gameObject);
			return go;
		}

		/// <summary>
		/// The key counts as pressed during the next frame.
		/// </summary>
		public static void Press (KeyCode key) { keys.Add (key); }

		/// <summary>
		/// One frame; FixedUpdate and the triggers wait while timeScale is 0, as Unity's fixed
		/// steps do.
		/// </summary>
		public static void Frame (float seconds) {
			if (loading) {
				loading = false;
				foreach (var go in scene.ToArray ()) WakeAll (go);
			}
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			var all = scene.SelectMany (g => g.components).ToArray ();
			foreach (var c in all) {
				if (Live (c) && !c.started) {
					c.started = true;
					Call (c, "Start");
				}
			}
			if (Time.timeScale > 0f) {
				// FixedUpdate runs exactly once per unpaused frame whatever seconds is, where
				// Unity runs it in fixed steps by elapsed time.
				Send ("FixedUpdate");
				Triggers ();
			}
			Send ("Update");
			keys.Clear ();
		}

		static void Send (string message) {
			foreach (var c in scene.SelectMany (g => g.components).ToArray ()) {
				if (Live (c) && c.started) Call (c, message);
			}
		}

		static bool Live (Component c) {
			return !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<Collider> Colliders () {
			return scene.SelectMany (g => g.components).OfType<Collider> ().Where (Live);
		}

		static void Triggers () {
			var cols = Colliders ().ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < cols.Length; i++) {
				for (int j = i + 1; j < cols.Length; j++) {
					Collider a = cols[i], b = cols[j];
					if (!Live (a) || !Live (b) || a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius) continue;
					if (a.id > b.id) (a, b) = (b, a);
					now.Add ((a, b));
					Tell (a, b, touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
				}
			}
			foreach (var (a, b) in touching) {
				if (!now.Contains ((a, b)) && Live (a) && Live (b)) Tell (a, b, "OnTriggerExit");
			}
			touching = now;
		}

		static void Tell (Collider a, Collider b, string message) {
			foreach (var c in a.gameObject.components.ToArray ()) Call (c, message, b);
			foreach (var c in b.gameObject.components.ToArray ()) Call (c, message, a);
		}

		internal static void Wake (Component c) {
			if (loading || !Live (c)) return;
			if (!c.awoken) {
				c.awoken = true;
				Call (c, "Awake");
			}
			Call (c, "OnEnable");
		}

		internal static void WakeAll (GameObject go) {
			foreach (var c in go.components.ToArray ()) Wake (c);
			foreach (var t in go.transform.children.ToArray ()) WakeAll (t.gameObject);
		}

		/// <summary>
		/// Calls a script's message method, private ones included; what it throws is printed and
		/// the frame goes on, as in Unity.
		/// </summary>
		static void Call (Component c, string message, params object[] args) {
			var key = (c.GetType (), message);
			if (!methods.TryGetValue (key, out var m)) {
				methods[key] = m = c.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			}
			if (m == null) return;
			try {
				m.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + c.GetType ().Name + "." + message + ")");
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}
