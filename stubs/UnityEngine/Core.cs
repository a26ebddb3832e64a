// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		string nameValue;
		internal bool destroyed;
		public string name {
			get { return this is Component ? ((Component)this).gameObject.nameValue : nameValue; }
			set { if (this is Component) ((Component)this).gameObject.nameValue = value; else nameValue = value; }
		}

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed, bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		/// <summary>
		/// Gives the name alone; Unity adds the type in parentheses, as in a name followed by
		/// (UnityEngine.GameObject).
		/// </summary>
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = EngineHost.Clone (source, position, rotation);
			return original is Component ? (Object)copy.GetComponent (original.GetType ()) : copy;
		}

		/// <summary>
		/// Here destruction happens before this call returns, with OnDisable and OnDestroy sent at
		/// once; Unity delays the actual destruction until the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) { EngineHost.Destroy (obj); }
		/// <summary>
		/// Here the root of the object's tree is kept, even when a child is passed; Unity keeps
		/// only root objects, or components on them, and prints a warning for a child.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			g.kept = true;
		}
		/// <summary>
		/// Only the components of active objects are searched, so asking for GameObject gives an
		/// empty array here, unlike Unity, which returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			return EngineHost.SceneObjects ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (c => type.IsInstanceOfType (c)).Cast<Object> ().ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelfValue = true;
		internal bool kept;
		internal bool asset;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			EngineHost.Register (this);
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		[Obsolete ("use activeSelf")] public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			if (activeSelfValue == value) return;
			bool before = activeInHierarchy;
			activeSelfValue = value;
			if (before != activeInHierarchy && !asset) EngineHost.ActivationChanged (this, activeInHierarchy);
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (Type t) { return components.FirstOrDefault (c => t.IsInstanceOfType (c)); }
		public T[] GetComponentsInChildren<T> () where T : class { return transform.Hierarchy ().Where (t => t.gameObject.activeInHierarchy || asset).SelectMany (t => t.gameObject.components.OfType<T> ()).ToArray (); }

		public T GetComponentInChildren<T> () where T : class { return GetComponentsInChildren<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new() { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type t)
		{
			Component c = (Component)Activator.CreateInstance (t);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy && !asset) EngineHost.Awaken (c);
			return c;
		}

		public static GameObject Find (string name) { return EngineHost.Find (name); }
		/// <summary>
		/// A tag that is not defined just finds nothing and gives null in this stub, unlike Unity,
		/// which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return EngineHost.SceneObjects ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () where T : class { return gameObject.GetComponentsInChildren<T> (); }
		public T GetComponentInParent<T> () where T : class
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T> ();
				if (c != null) return c;
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value) return;
				enabledValue = value;
				if (gameObject != null && gameObject.activeInHierarchy && !gameObject.asset) EngineHost.EnabledChanged (this, value);
			}
		}
		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableSent;

		public Coroutine StartCoroutine (IEnumerator routine) { return EngineHost.StartCoroutine (this, routine); }
		public void Invoke (string methodName, float time) { EngineHost.AddInvoke (this, methodName, time, -1); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { EngineHost.AddInvoke (this, methodName, time, repeatRate); }
		public void CancelInvoke (string methodName) { EngineHost.CancelInvoke (this, methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentValue;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentValue; }
			set {
				Vector3 world = position;
				if (parentValue != null) parentValue.children.Remove (this);
				parentValue = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}

		// Children keep their place relative to the parent; the parent's rotation is not applied to them.
		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		/// <summary>A child by name, or a descendant by a path of names; inactive ones too.</summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string childName in path.Split ('/'))
				if ((t = t.children.FirstOrDefault (c => c.gameObject.name == childName)) == null) break;
			return t;
		}

		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - position); }

		internal IEnumerable<Transform> Hierarchy ()
		{
			yield return this;
			foreach (Transform c in children.ToList ())
				foreach (Transform t in c.Hierarchy ()) yield return t;
		}
		internal string Path () { return parentValue == null ? gameObject.name : parentValue.Path () + "/" + gameObject.name; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
