// Plain stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// only the members that src/ calls, so that the scripts run here. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object o)
		{
			return o is Object other ? this == other : o == null && !this;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public override string ToString ()
		{
			// This stub returns only the name, unlike Unity, which adds the type in brackets after
			// it.
			return name;
		}

		// Copies the GameObject with its children and components; field values are copied as they are.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only GameObjects can be copied in this stub: a Component passed in gives a null cast
			// here and then fails, unlike Unity, whose Instantiate also accepts a component and
			// returns its copy.
			GameObject copy = Clone (original as GameObject, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return copy as T;
		}

		static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject copy = (GameObject)original.MemberwiseClone ();
			copy.components = new List<Component> ();
			copy.keep = false;
			Engine.Objects.Add (copy);
			foreach (Component c in original.components) {
				Component cc = (Component)c.MemberwiseClone ();
				cc.gameObject = copy;
				cc.woken = cc.started = false;
				copy.components.Add (cc);
				if (cc is Transform t) {
					copy.transform = t;
					t.children = new List<Transform> ();
					t.parentTransform = parent;
					if (parent != null) {
						parent.children.Add (t);
					}
				}
			}
			foreach (Transform child in original.transform.children) {
				Clone (child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void Destroy (Object o)
		{
			// This stub destroys at once by calling DestroyImmediate, unlike Unity, where Destroy
			// waits until the end of the current frame before the object is gone.
			DestroyImmediate (o);
		}

		public static void DestroyImmediate (Object o)
		{
			if (o is GameObject go && !go.destroyed) {
				foreach (Transform child in go.transform.children.ToArray ()) {
					DestroyImmediate (child.gameObject);
				}
				foreach (Component c in go.components) {
					if (c.woken) {
						Engine.Call (c, "OnDestroy");
					}
					c.destroyed = true;
				}
				go.transform.parent = null;
				Engine.Objects.Remove (go);
			}
			if ((object)o != null) {
				o.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? (o as Component).gameObject;
			go.transform.root.gameObject.keep = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; internal set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			if (value && !Engine.building) {
				Engine.Wake (this);
			}
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (!Engine.building && transform != null) {
				Engine.Wake (this);
			}
			return c;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found [0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that no object carries just gives an empty array here, unlike Unity, which
			// throws for a tag not defined in the project.
			return Engine.Objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		// Calls the method of that name, private ones too, on each component.
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				if (Engine.Method (c.GetType (), methodName, 1) != null) {
					received = true;
					Engine.Call (c, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal bool woken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, due = Time.now + time, repeat = repeatRate });
		}

		// Runs the IEnumerator method of that name up to its first yield, then on from frame to frame.
		public Coroutine StartCoroutine (string methodName)
		{
			var pending = new Engine.Pending { owner = this, routine = (IEnumerator)Engine.Call (this, methodName) };
			Engine.Step (pending);
			return new Coroutine ();
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		internal Transform parentTransform;
		/// <summary>
		/// Positions are plain stored values in this stub and do not follow the parent, unlike
		/// Unity, where moving a parent also moves its children.
		/// </summary>
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Transform root { get { return parent == null ? this : parent.root; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// Looks a path such as "a/b" up over the children, inactive ones included.
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.Find (c => c.gameObject.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}
	}
}
