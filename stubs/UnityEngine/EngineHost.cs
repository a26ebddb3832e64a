// Stand-in for the Unity engine's player loop: scenes, lifecycle messages, Invoke, coroutines, the fixed step and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float resumeAt;
		internal int lastStepFrame;
		internal bool done;
	}

	/// <summary>The host's side of the engine: it registers scene builders and runs frames.</summary>
	public static class EngineHost
	{
		/// <summary>
		/// Each frame advances time by this fixed step, scaled by timeScale; in Unity the frame
		/// time varies with the real frame rate.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<string, int> buildIndex = new Dictionary<string, int> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		static string pendingLoad;
		internal static bool building;
		static float fixedAccumulator;
		internal static int frame;
		internal static int backKeyFrame = -1;
		internal static string loadedLevelName = "";

		class InvokeEntry { public MonoBehaviour owner; public string method; public float next, rate; }

		public static void RegisterScene (int index, string name, Action builder) { builders [name] = builder; buildIndex [name] = index; }
		public static int LevelIndex (string name) { return buildIndex [name]; }
		public static string LevelName (int index) { return buildIndex.First (p => p.Value == index).Key; }

		/// <summary>Clears every object, timer and setting, as a fresh start of the player does.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in SceneObjects ().Where (g => g.transform.parent == null).ToList ()) Destroy (g);
			objects.Clear (); coroutines.Clear (); invokes.Clear (); contacts.Clear ();
			pendingLoad = null; loadedLevelName = ""; fixedAccumulator = 0; frame = 0; backKeyFrame = -1;
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
			Random.seed = 0;
			PlayerPrefs.DeleteAll ();
			RenderSettings.fog = false;
			Application.openedUrls.Clear ();
		}

		/// <summary>Marks a built object and its children as an asset (a prefab): kept out of the scene, cloned by Instantiate.</summary>
		public static GameObject Asset (GameObject g)
		{
			foreach (Transform t in g.transform.Hierarchy ()) t.gameObject.asset = true;
			return g;
		}

		internal static void Register (GameObject g) { objects.Add (g); }
		internal static IEnumerable<GameObject> SceneObjects () { return objects.Where (g => !g.asset && !g.destroyed).ToList (); }

		internal static GameObject Find (string name)
		{
			foreach (GameObject g in SceneObjects ()) {
				if (!g.activeInHierarchy) continue;
				if (name.Contains ("/")) {
					// A path is looked up from an active object named by its first part, down through its children.
					string[] parts = name.Trim ('/').Split (new[] { '/' }, 2);
					Transform t = parts.Length == 1 ? g.transform : g.transform.Find (parts [1]);
					if (g.name == parts [0] && t != null && t.gameObject.activeInHierarchy && (!name.StartsWith ("/") || g.transform.parent == null)) return t.gameObject;
				} else if (g.name == name) return g;
			}
			return null;
		}

		// ---- messages

		static MethodInfo Method (Type type, string name, int argc)
		{
			string key = type.FullName + "." + name + "/" + argc;
			MethodInfo m;
			if (methods.TryGetValue (key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == argc);
			return methods [key] = m;
		}

		/// <summary>Calls a message on one script; an exception is printed, as the console would, and play goes on.</summary>
		public static bool Send (MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Method (target.GetType (), name, args.Length);
			if (m == null && args.Length > 0) { m = Method (target.GetType (), name, 0); args = new object[0]; }
			if (m == null) return false;
			try {
				object result = m.Invoke (target, args);
				// Any message whose result is an IEnumerator is run as a coroutine here, including
				// Awake; in Unity, Awake cannot act as a coroutine.
				if (result is IEnumerator) StartCoroutine (target, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			} catch (Exception e) {
				Report (e);
			}
			return true;
		}

		internal static void Report (Exception e)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			Console.WriteLine (e.StackTrace == null ? "" : e.StackTrace.Split ('\n').FirstOrDefault ()?.Trim ());
		}

		static List<MonoBehaviour> Scripts (bool started)
		{
			return SceneObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ())
				.Where (b => b.enabledValue && b.awoken && (!started || b.started)).ToList ();
		}

		public static void Broadcast (string name, params object[] args)
		{
			foreach (MonoBehaviour b in Scripts (false))
				if (!b.destroyed && b.gameObject.activeInHierarchy) Send (b, name, args);
		}

		internal static void Awaken (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken || b.destroyed || building) return;
			b.awoken = true;
			Send (b, "Awake");
			if (b.enabledValue && !b.destroyed && b.gameObject.activeInHierarchy && !b.enableSent) {
				b.enableSent = true;
				Send (b, "OnEnable");
			}
		}

		/// <summary>Wakes a script, or sends OnEnable to an awake one that is enabled and active and has not had it.</summary>
		static void Enable (MonoBehaviour b)
		{
			if (!b.awoken) Awaken (b);
			else if (b.enabledValue && !b.enableSent && b.gameObject.activeInHierarchy) { b.enableSent = true; Send (b, "OnEnable"); }
		}

		static void AwakenHierarchy (GameObject g)
		{
			if (building) return;
			foreach (Transform t in g.transform.Hierarchy ())
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components.ToList ()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b != null && !b.destroyed) Enable (b);
					}
		}

		static void Disable (GameObject g, bool all)
		{
			foreach (Component c in g.components.ToList ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				StopCoroutines (b);
				if (b.enableSent) { b.enableSent = false; Send (b, "OnDisable"); }
			}
			foreach (Transform child in g.transform.children.ToList ())
				if (all || child.gameObject.activeSelfValue) Disable (child.gameObject, all);
		}

		internal static void ActivationChanged (GameObject g, bool active)
		{
			if (active) AwakenHierarchy (g);
			else Disable (g, false);
		}

		internal static void EnabledChanged (Behaviour c, bool enabled)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || building) return;
			if (enabled) Enable (b);
			else if (b.enableSent) {
				b.enableSent = false;
				Send (b, "OnDisable");
			}
		}

		internal static void Destroy (Object obj)
		{
			if (!obj) return;
			GameObject g = obj as GameObject;
			if (g == null) {
				Component c = (Component)obj;
				// A destroyed script is removed before this call returns and gets neither
				// OnDisable nor OnDestroy here; Unity sends both and removes the component at the
				// end of the frame.
				if (c is MonoBehaviour) { StopCoroutines ((MonoBehaviour)c); invokes.RemoveAll (i => i.owner == c); }
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (g.activeInHierarchy) Disable (g, true);
			foreach (Transform t in g.transform.Hierarchy ().ToList ())
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour> ().Where (b => b.awoken).ToList ()) Send (b, "OnDestroy");
			foreach (Transform t in g.transform.Hierarchy ().ToList ()) {
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
			}
			invokes.RemoveAll (i => i.owner.destroyed);
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
		}

		// ---- Instantiate

		internal static GameObject Clone (GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = CloneTree (source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (object o in map.Values.ToList ())
				if (o is Component && !(o is Transform)) Remap (o, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) AwakenHierarchy (copy);
			return copy;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject (source.name);
			g.activeSelfValue = source.activeSelfValue;
			g.tag = source.tag;
			map [source] = g;
			map [source.transform] = g.transform;
			if (parent != null) { g.transform.parent = parent; }
			g.transform.localPosition = source.transform.localPosition;
			g.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, and no
				// constructor or field initialiser runs; Unity builds a new instance and copies
				// only the serialized fields into it.
				Component k = (Component)ShallowCopy (c);
				k.gameObject = g;
				k.destroyed = false;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null) { b.awoken = false; b.started = false; b.enableSent = false; }
				g.components.Add (k);
				map [c] = k;
			}
			foreach (Transform child in source.transform.children) CloneTree (child.gameObject, g.transform, map);
			return g;
		}

		static readonly MethodInfo memberwiseClone = typeof (object).GetMethod ("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object ShallowCopy (object o) { return memberwiseClone.Invoke (o, null); }

		// Serialized values are copied: references inside the cloned tree point at the clones, arrays, lists and
		// serializable classes are copied, everything else stays shared.
		static object CopyValue (object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue (v, out mapped) ? mapped : v;
			if (v is Array) {
				Array a = (Array)((Array)v).Clone ();
				for (int i = 0; i < a.Length; i++) a.SetValue (CopyValue (a.GetValue (i), map), i);
				return a;
			}
			Type t = v.GetType ();
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) {
				IList list = (IList)Activator.CreateInstance (t);
				foreach (object e in (IList)v) list.Add (CopyValue (e, map));
				return list;
			}
			if (t.IsClass && t != typeof (string) && t.IsDefined (typeof (SerializableAttribute), false) && !(v is Delegate)) {
				object k = ShallowCopy (v);
				Remap (k, map);
				return k;
			}
			return v;
		}

		static void Remap (object o, Dictionary<object, object> map)
		{
			for (Type t = o.GetType (); t != null && t != typeof (Component) && t != typeof (object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.FieldType.IsValueType || f.FieldType.IsArray) f.SetValue (o, CopyValue (f.GetValue (o), map));
		}

		// ---- coroutines and Invoke

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (!owner || !owner.gameObject.activeInHierarchy) {
				Console.WriteLine ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			co.lastStepFrame = frame;
			try {
				if (!co.routine.MoveNext ()) { co.done = true; return; }
			} catch (Exception e) {
				Report (e);
				co.done = true;
				return;
			}
			co.waitFor = co.routine.Current;
			if (co.waitFor is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)co.waitFor).seconds;
		}

		static bool Ready (Coroutine co)
		{
			if (co.lastStepFrame >= frame) return false;
			object w = co.waitFor;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt - 1e-5f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			// Any other yielded value resumes on the next frame, after Update; in Unity,
			// WaitForFixedUpdate and WaitForEndOfFrame resume at other points of the frame.
			return true;
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.Where (c => c.owner == owner)) co.done = true;
		}

		internal static void AddInvoke (MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add (new InvokeEntry { owner = owner, method = method, next = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => i.owner == owner && i.method == method);
		}

		// ---- frames

		/// <summary>One frame of 1/60 s: due starts, fixed steps, Update, Invoke, coroutines, LateUpdate, then a pending load.</summary>
		public static void Frame ()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts ();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f) {
				fixedAccumulator -= Time.fixedDeltaTime;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Scripts (true)) if (!b.destroyed && b.isActiveAndEnabled) Send (b, "FixedUpdate");
				Physics.Step (Time.fixedDeltaTime);
				Contacts ();
				Time.deltaTime = dt;
			}
			foreach (MonoBehaviour b in Scripts (true)) if (!b.destroyed && b.isActiveAndEnabled) Send (b, "Update");
			foreach (InvokeEntry i in invokes.ToList ()) {
				while (invokes.Contains (i) && !i.owner.destroyed && Time.time >= i.next - 1e-5f) {
					if (i.rate < 0) invokes.Remove (i); else i.next += Math.Max (i.rate, 1e-4f);
					Send (i.owner, i.method);
				}
			}
			invokes.RemoveAll (i => i.owner.destroyed);
			foreach (Coroutine co in coroutines.ToList ())
				if (!co.done && Ready (co)) Step (co);
			coroutines.RemoveAll (c => c.done);
			foreach (MonoBehaviour b in Scripts (true)) if (!b.destroyed && b.isActiveAndEnabled) Send (b, "LateUpdate");
			if (pendingLoad != null) LoadNow ();
		}

		public static void RunSeconds (float seconds)
		{
			int n = (int)Math.Round (seconds / FrameTime);
			for (int i = 0; i < n; i++) Frame ();
		}

		static void RunStarts ()
		{
			foreach (MonoBehaviour b in Scripts (false))
				if (!b.started && !b.destroyed && b.isActiveAndEnabled) { b.started = true; Send (b, "Start"); }
		}

		/// <summary>The enabled colliders of active objects, each with the body that moves it (null for none).</summary>
		internal static Dictionary<Collider, Rigidbody> ColliderBodies ()
		{
			return SceneObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.enabled).ToDictionary (c => c, c => c.GetComponentInParent<Rigidbody> ());
		}

		static void Contacts ()
		{
			Dictionary<Collider, Rigidbody> body = ColliderBodies ();
			List<Collider> all = body.Keys.ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if ((body [a] == null && body [b] == null) || body [a] == body [b]) continue;
					// Every overlapping pair with at least one moving body gets OnTrigger messages
					// here, whether or not either collider is a trigger, and no OnCollision
					// message is ever sent; in Unity a pair with no trigger collider collides
					// instead.
					if (a.Overlaps (b)) now.Add (a.id < b.id ? (a, b) : (b, a));
				}
			foreach (var p in now) Tell (contacts.Contains (p) ? "OnTriggerStay" : "OnTriggerEnter", p.Item1, p.Item2);
			foreach (var p in contacts)
				if (!now.Contains (p) && p.Item1 && p.Item2 && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)
					Tell ("OnTriggerExit", p.Item1, p.Item2);
			contacts = now;
		}

		static void Tell (string message, Collider a, Collider b)
		{
			TellOne (message, a, b);
			TellOne (message, b, a);
		}

		static void TellOne (string message, Collider self, Collider other)
		{
			if (!self || !other) return;
			List<GameObject> targets = new List<GameObject> { self.gameObject };
			Rigidbody rb = self.GetComponentInParent<Rigidbody> ();
			if (rb != null && rb.gameObject != self.gameObject) targets.Add (rb.gameObject);
			foreach (GameObject g in targets)
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ())
					if (!m.destroyed && m.gameObject.activeInHierarchy) Send (m, message, other);
		}

		// ---- scenes

		internal static void RequestLoad (string name)
		{
			// A scene that was not registered throws here; Unity prints this error and play goes
			// on.
			if (!builders.ContainsKey (name)) throw new ArgumentException ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			pendingLoad = name;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene from its builder.</summary>
		public static void LoadNow ()
		{
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject g in SceneObjects ().Where (g => g.transform.parent == null && !g.kept).ToList ()) Destroy (g);
			objects.RemoveAll (g => g.destroyed);
			coroutines.RemoveAll (c => c.owner.destroyed);
			contacts.Clear ();
			loadedLevelName = name;
			int first = objects.Count;
			building = true;
			try { builders [name] (); } finally { building = false; }
			foreach (GameObject g in objects.Skip (first).Where (g => !g.asset && g.transform.parent == null).ToList ())
				if (g.activeInHierarchy) AwakenHierarchy (g);
			Broadcast ("OnLevelWasLoaded", buildIndex [name]);
		}

		public static void BackKey () { backKeyFrame = frame + 1; }

		/// <summary>Every active Text as `path: text` and every active Image as `path: sprite`.</summary>
		public static List<string> Readout ()
		{
			List<string> lines = new List<string> ();
			foreach (GameObject g in SceneObjects ().Where (g => g.activeInHierarchy))
				foreach (Component c in g.components) {
					if (c is UI.Text) lines.Add (g.transform.Path () + ": " + ((UI.Text)c).text);
					if (c is UI.Image) lines.Add (g.transform.Path () + ": " + (((UI.Image)c).sprite == null ? "" : ((UI.Image)c).sprite.name));
				}
			return lines;
		}
	}
}
