// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, and
// Engine, the small surface that the console host drives it through. It draws, sounds and
// simulates nothing: it keeps objects, runs their messages on a clock and prints what they play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Copies a game object and its components (their fields point where the original's do),
		/// then wakes the copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject o = (GameObject)original;
			GameObject c = new GameObject(o.name + "(Clone)");
			c.SetActive(o.activeSelf);
			c.transform.position = position;
			c.transform.rotation = rotation;
			c.transform.localScale = o.transform.localScale;
			// Only this object's own components are copied, not its child transforms, while Unity
			// clones the whole hierarchy.
			foreach (Component k in o.components) {
				if (k is Transform) continue;
				Component n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				n.awoken = n.started = false;
				c.components.Add(n);
			}
			if (c.activeSelf) Engine.Awake(c);
			return c;
		}
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			// Takes effect at once and accepts only a game object, while Unity waits until the end
			// of the frame and can also destroy a single component.
			Engine.objects.Remove((GameObject)obj);
		}
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive (bool value) {
			// Only sets the flag: OnEnable and OnDisable never run, and Awake waits for the
			// engine, where Unity runs them at once.
			activeSelf = value;
		}
		/// <summary>
		/// Awake waits for the engine's next Begin here, while Unity calls it at once on an active
		/// object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Engine.After(this, time, () => Engine.Send(this, methodName));
		}
		public void StartCoroutine (string methodName) {
			StartCoroutine((IEnumerator)Engine.Send(this, methodName));
		}
		public void StartCoroutine (IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.After(this, wait == null ? 0 : wait.seconds, () => StartCoroutine(routine));
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			// Assigning null throws here, where Unity detaches the transform, and the old parent
			// keeps this one among its children.
			set { parentTransform = value; value.children.Add(this); }
		}
		public IEnumerator GetEnumerator () { return children.GetEnumerator(); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler (Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextureFormat { RGBA32 }

	public class Texture2D : Object {
		public int width, height;
		Color[] pixels;

		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Coordinates outside the texture throw or land on another row here, while Unity clamps or
		/// repeats them.
		/// </summary>
		public Color GetPixel (int x, int y) { return pixels[y * width + x]; }
		public void SetPixel (int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>Nothing to upload: the pixels above are the texture.</summary>
		public void Apply () { }
	}

	public class Sprite : Object {
		public Texture2D texture;
		/// <summary>
		/// rect, pivot and pixelsPerUnit are ignored, so the sprite is only its texture.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			return new Sprite { texture = texture };
		}
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Animator : Behaviour {
		Dictionary<string, KeyValuePair<float, string>> clips = new Dictionary<string, KeyValuePair<float, string>>();
		string state;

		/// <summary>
		/// What a clip asset would hold: the state lasts length seconds and its event at the end calls
		/// method on the object's scripts.
		/// </summary>
		public void SetClip (string stateName, float length, string method) {
			clips[stateName] = new KeyValuePair<float, string>(length, method);
		}
		public void Play (string stateName) { Play(stateName, -1); }
		public void Play (string stateName, int layer) {
			Console.WriteLine(gameObject.name + ": Animator.Play " + stateName);
			state = stateName;
			KeyValuePair<float, string> clip;
			if (!clips.TryGetValue(stateName, out clip)) return;
			Engine.After(this, clip.Key, () => {
				if (enabled && state == stateName) Engine.SendMessage(gameObject, clip.Value);
			});
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine(gameObject.name + ": PlayOneShot " + clip.name);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine("Debug.Log " + message); }
	}

	public static class Application {
		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void LoadLevel (string name) {
			Console.WriteLine("LoadLevel " + name);
			Engine.next = name;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		/// <summary>
		/// This is always one fixed frame, unlike Unity, where it is the real time since the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frame; } }
	}

	/// <summary>
	/// The engine's part, driven by the host: scene builders by name, a clock in fixed frames, taps.
	/// </summary>
	public static class Engine {
		public const float frame = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
		static double time;
		internal static string next;

		public static void Register (string name, Action build) { scenes[name] = build; }

		/// <summary>Destroys all that DontDestroyOnLoad did not keep, builds the scene and wakes it.</summary>
		public static void Load (string name) {
			next = null;
			foreach (GameObject g in objects.ToArray()) {
				if (!g.kept) Object.Destroy(g);
			}
			scenes[name]();
			foreach (GameObject g in objects.ToArray()) {
				if (g.activeSelf) Awake(g);
			}
		}
		public static GameObject Find (string name) {
			return objects.Find(g => g.name == name);
		}
		/// <summary>
		/// OnMouseDown on the active object of that name, after the scene's pending Starts, as input
		/// comes in a frame; false when there is none.
		/// </summary>
		public static bool Tap (string name) {
			Begin();
			GameObject g = objects.Find(o => o.name == name && o.activeSelf);
			// Any active object answers here, while Unity sends OnMouseDown only to objects with a
			// collider.
			if (g != null) SendMessage(g, "OnMouseDown");
			return g != null;
		}
		public static void Wait (float seconds) {
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--) Step();
		}

		static void Step () {
			Begin();
			time += frame;
			foreach (GameObject g in objects.ToArray()) {
				foreach (MonoBehaviour m in Scripts(g)) {
					// enabled is not checked, so a disabled script still gets Update, which Unity
					// skips.
					if (m.started && g.activeSelf && !g.destroyed) Send(m, "Update");
				}
			}
			foreach (KeyValuePair<double, Action> t in timers.ToArray()) {
				if (t.Key > time + 0.0001) continue;
				timers.Remove(t);
				t.Value();
			}
			if (next != null) Load(next);
		}

		/// <summary>Awake and Start for the scripts of active objects that have not had them.</summary>
		static void Begin () {
			foreach (GameObject g in objects.ToArray()) {
				if (!g.activeSelf) continue;
				Awake(g);
				foreach (MonoBehaviour m in Scripts(g)) {
					if (m.started || g.destroyed) continue;
					m.started = true;
					Send(m, "Start");
				}
			}
		}

		internal static void Awake (GameObject g) {
			foreach (MonoBehaviour m in Scripts(g)) {
				if (m.awoken || g.destroyed) continue;
				m.awoken = true;
				Send(m, "Awake");
			}
		}
		/// <summary>Runs act after delay seconds, unless owner's object is destroyed by then.</summary>
		internal static void After (Component owner, float delay, Action act) {
			timers.Add(new KeyValuePair<double, Action>(time + delay, () => {
				if (!owner.gameObject.destroyed) act();
			}));
		}
		internal static void SendMessage (GameObject g, string method) {
			foreach (MonoBehaviour m in Scripts(g)) Send(m, method);
		}
		/// <summary>Calls the script's method of that name and no parameters, private ones included.</summary>
		internal static object Send (MonoBehaviour m, string method) {
			for (Type t = m.GetType(); t != null; t = t.BaseType) {
				MethodInfo info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (info != null) return info.Invoke(m, null);
			}
			return null;
		}
		static List<MonoBehaviour> Scripts (GameObject g) {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in g.components) {
				if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			}
			return list;
		}
	}
}
