// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): Unity is not rebuilt here. It holds the
// members the game's scripts call, doing their plain work, and Engine, the hook through which the host
// (example/) builds scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// This stub's truth test checks only for null, unlike Unity, which also counts a destroyed
		/// object as false.
		/// </summary>
		public static implicit operator bool (Object obj) { return obj != null; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		/// <summary>
		/// This stub returns nothing, unlike Unity, which returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.StartRoutine (this, routine); }
		public void StopAllCoroutines () { Engine.StopRoutines (this); }
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This stub only stores the flag, unlike Unity, which also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public static GameObject Find (string name) { return all.Find (g => g.activeInHierarchy && g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return all.Find (g => g.activeInHierarchy && g.tag == tag); }
	}

	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// This stub keeps each position separate from its parent, so a child doesn't move with its
		/// parent, unlike Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.Find (c => c.name == name); }
		public Vector3 forward { get { return Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z) * Vector3.forward; } }
		/// <summary>
		/// This stub adds the angles to eulerAngles, unlike Unity, which rotates in local space by
		/// default.
		/// </summary>
		public void Rotate (Vector3 euler) { eulerAngles = Wrap (eulerAngles + euler); }
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			eulerAngles = Wrap (new Vector3 (-Mathf.Atan2 (d.y, (float)Math.Sqrt (d.x * d.x + d.z * d.z)), Mathf.Atan2 (d.x, d.z), 0));
		}
		static Vector3 Wrap (Vector3 v) { return new Vector3 (Mathf.Repeat (v.x, 360), Mathf.Repeat (v.y, 360), Mathf.Repeat (v.z, 360)); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			float s = (float)Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (degrees * Math.PI / 360));
		}
		// Unity's order: z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) { return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1); }
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}

	public static class Mathf {
		public static float Clamp01 (float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float Repeat (float t, float length) { return t - (float)Math.Floor (t / length) * length; }
		public static float LerpAngle (float a, float b, float t) {
			float d = Repeat (b - a, 360);
			return a + (d > 180 ? d - 360 : d) * Clamp01 (t);
		}
		public static float Atan2 (float y, float x) { return (float)(Math.Atan2 (y, x) * 180 / Math.PI); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static double time { get; internal set; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Random {
		static System.Random generator = new System.Random ();
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Input {
		public static Vector3 acceleration;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// This stub only logs the URL, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("open " + url); }
		public static void Quit () { Engine.quit = true; }
	}

	/// <summary>Kept as key=value lines in file, in the working folder, so they last between runs.</summary>
	public static class PlayerPrefs {
		/// <summary>
		/// This stub keeps the values in this text file and rewrites it on each SetInt, unlike
		/// Unity, which uses per-platform storage.
		/// </summary>
		public static string file = "PlayerPrefs.txt";
		static string loadedFile;
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values () {
			if (loadedFile != file) {
				loadedFile = file;
				values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
			}
			return values;
		}
		public static bool HasKey (string key) { return Values ().ContainsKey (key); }
		public static int GetInt (string key) { int v; return Values ().TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) {
			Values () [key] = value;
			File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>Colliders are boxes of their localScale around their position; one the ray starts inside is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			Vector3 d = direction * (1 / direction.magnitude);
			foreach (GameObject g in GameObject.all) {
				Collider c = g.GetComponent<Collider> ();
				if (c == null || !g.activeInHierarchy)
					continue;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					// This stub builds each box from position and localScale and ignores rotation,
					// unlike Unity's colliders, which rotate with their transform.
					float lo = g.transform.position [i] - g.transform.localScale [i] / 2, hi = lo + g.transform.localScale [i];
					if (d [i] == 0) {
						if (origin [i] < lo || origin [i] > hi) far = -1;
						continue;
					}
					float a = (lo - origin [i]) / d [i], b = (hi - origin [i]) / d [i];
					near = Math.Max (near, Math.Min (a, b));
					far = Math.Min (far, Math.Max (a, b));
				}
				if (near <= far && near >= 0 && near <= maxDistance) {
					maxDistance = near;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// This stub logs the clip's name instead of playing sound.
		/// </summary>
		public void Play () { Debug.Log ("play " + clip.name); }
		public void Stop () { Debug.Log ("stop " + clip.name); }
		public void PlayOneShot (AudioClip one) { Debug.Log ("play " + one.name); }
	}

	public class Animation : Component {
		public float length = 1;
		double end = -1;
		public bool isPlaying { get { return Time.time < end; } }
		/// <summary>
		/// In this stub, "playing" only means that length seconds of game time haven't passed yet,
		/// with 1 second by default; no clip is animated.
		/// </summary>
		public void Play () { end = Time.time + length; }
	}

	public class NavMeshAgent : Component {
		/// <summary>
		/// This stub agent has only speed and never moves, unlike Unity, whose agent steers along
		/// the navigation mesh.
		/// </summary>
		public float speed;
	}

	public class Sprite : Object { }

	/// <summary>The host's side: scene loading, frames and coroutines.</summary>
	public static class Engine {
		public static float frameTime = 0.02f;
		public static Action<int> buildScene;
		public static bool quit;
		internal static int pendingLevel = -1;
		static int frame;
		static List<Routine> routines = new List<Routine> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
			public bool done;
		}

		public static void Load (int level) {
			GameObject.all.Clear ();
			routines.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = level;
			buildScene (level);
		}

		/// <summary>Start once before the first Update, Update, then the coroutines whose wait is over; a LoadLevel takes effect last.</summary>
		public static void Frame () {
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Routine r in routines.ToArray ())
				if (!r.done && r.frame < frame && Time.time >= r.resumeAt)
					Step (r);
			if (pendingLevel >= 0)
				Load (pendingLevel);
		}

		static List<MonoBehaviour> Behaviours () {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if (m != null) m.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		public static void Report (Exception e) { Console.WriteLine ("error: " + e.GetType ().Name + ": " + e.Message + e.StackTrace.Split ('\n') [0]); }

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
		}

		internal static void StopRoutines (MonoBehaviour owner) {
			foreach (Routine r in routines.Where (r => r.owner == owner))
				r.done = true;
			routines.RemoveAll (r => r.owner == owner);
		}

		static void Step (Routine r) {
			try {
				if (r.body.MoveNext ()) {
					WaitForSeconds wait = r.body.Current as WaitForSeconds;
					r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
					r.frame = frame;
					return;
				}
			} catch (Exception e) {
				Report (e);
			}
			r.done = true;
			routines.Remove (r);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		public float value;
	}

	public class Image : Component {
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}
}
