// Plain stand-in for Unity's player loop, scene loading, time, input, PlayerPrefs and logging.
// The start (example/) hands it the build list and drives its frames. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;
			public int frame;
		}

		public const float FrameTime = 1f / 60;
		// The build list: each scene's name and the code that builds its objects.
		public static readonly List<KeyValuePair<string, Action>> BuildList = new List<KeyValuePair<string, Action>> ();
		// The live objects of the loaded scene, and those kept by DontDestroyOnLoad.
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		// The GUI textures drawn in the last frame.
		public static readonly List<KeyValuePair<Rect, Texture>> Drawn = new List<KeyValuePair<Rect, Texture>> ();
		public static bool Quitting;
		internal static readonly List<Pending> invokes = new List<Pending> ();
		internal static readonly List<Pending> routines = new List<Pending> ();
		internal static bool building;
		internal static int frameCount, loadedLevel = -1, pendingLevel = -1;
		internal static AsyncOperation pendingOperation;
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		// Ends the current scene and forgets every saved value, as a fresh install would start.
		public static void Reset ()
		{
			foreach (GameObject go in Objects.ToArray ()) {
				Object.DestroyImmediate (go);
			}
			invokes.Clear ();
			routines.Clear ();
			PlayerPrefs.values.Clear ();
			Time.now = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			Input.key = null;
			Quitting = false;
			Advertisements.Advertisement.isInitialized = false;
			loadedLevel = pendingLevel = -1;
		}

		// Keeps an object out of the scene until it is instantiated, as a prefab is.
		public static GameObject Prefab (GameObject go)
		{
			Objects.Remove (go);
			foreach (Transform child in go.transform.children) {
				Prefab (child.gameObject);
			}
			return go;
		}

		// One frame: Start, FixedUpdate, Update, due Invokes and coroutines, OnGUI, then a pending
		// scene load. Returns true when a scene was loaded at its end.
		public static bool Frame (KeyCode? key = null)
		{
			frameCount++;
			Input.key = key;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (Component c in Live ()) {
				if (!c.started) {
					c.started = true;
					Call (c, "Start");
				}
			}
			// FixedUpdate runs exactly once a frame here, unlike Unity, which runs it zero or more
			// times a frame on its fixed step.
			Run ("FixedUpdate");
			Run ("Update");
			foreach (Pending p in invokes.ToArray ()) {
				if (p.due <= Time.now + 1e-6 && Active (p.owner)) {
					if (p.repeat < 0) {
						invokes.Remove (p);
					} else {
						p.due += p.repeat;
					}
					Call (p.owner, p.method);
				}
			}
			foreach (Pending p in routines.ToArray ()) {
				if (p.frame <= frameCount && p.due <= Time.now + 1e-6 && Active (p.owner)) {
					routines.Remove (p);
					Step (p);
				}
			}
			Drawn.Clear ();
			Run ("OnGUI");
			Input.key = null;
			invokes.RemoveAll (p => !p.owner);
			routines.RemoveAll (p => !p.owner);
			if (pendingLevel < 0) {
				return false;
			}
			LoadNow ();
			return true;
		}

		static bool Active (Component c)
		{
			return c && c.gameObject.activeInHierarchy;
		}

		static List<Component> Live ()
		{
			return Objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components).Where (c => c.woken).ToList ();
		}

		static void Run (string message)
		{
			foreach (Component c in Live ()) {
				if (Active (c)) {
					Call (c, message);
				}
			}
		}

		internal static void Step (Pending p)
		{
			if (Guard (p.owner, () => p.routine.MoveNext ()) is bool more && more) {
				p.frame = frameCount + 1;
				// Any yield other than WaitForSeconds, such as an AsyncOperation, resumes the next
				// frame here; Unity waits for an AsyncOperation to finish.
				p.due = Time.now + (p.routine.Current is WaitForSeconds w ? w.seconds : 0);
				routines.Add (p);
			}
		}

		internal static MethodInfo Method (Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				m = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (mi => mi.Name == name && mi.GetParameters ().Length == parameters);
				methods [key] = m;
			}
			return m;
		}

		// Calls a method by name, as Unity calls its messages; an exception is logged and the frame
		// goes on, as in Unity.
		public static object Call (object target, string name, params object[] args)
		{
			MethodInfo m = Method (target.GetType (), name, args.Length);
			return m == null ? null : Guard (target, () => m.Invoke (target, args));
		}

		static object Guard (object target, Func<object> call)
		{
			try {
				return call ();
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Debug.LogError (inner.GetType ().Name + " in " + target.GetType ().Name + ": " + inner.Message);
				return null;
			}
		}

		internal static void Wake (GameObject go)
		{
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				if (!c.woken) {
					c.woken = true;
					Call (c, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				Wake (child.gameObject);
			}
		}

		internal static void Load (int index, AsyncOperation operation)
		{
			if (index < 0 || index >= BuildList.Count) {
				Debug.LogError ("Scene with build index " + index + " couldn't be loaded: it is not in the build list");
				return;
			}
			pendingLevel = index;
			pendingOperation = operation;
		}

		static void LoadNow ()
		{
			foreach (GameObject go in Objects.ToArray ()) {
				if (!go.keep && go.transform.parent == null) {
					Object.DestroyImmediate (go);
				}
			}
			loadedLevel = pendingLevel;
			pendingLevel = -1;
			Console.WriteLine ("Loaded scene " + loadedLevel + " " + BuildList [loadedLevel].Key);
			building = true;
			BuildList [loadedLevel].Value ();
			building = false;
			foreach (GameObject go in Objects.ToArray ()) {
				if (go.transform.parent == null) {
					Wake (go);
				}
			}
			if (pendingOperation != null) {
				pendingOperation.isDone = true;
			}
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.BuildList [Engine.loadedLevel].Key; } }

		public static void LoadLevel (int index)
		{
			Engine.Load (index, null);
		}

		// Scene names match case-insensitively, as Unity's do.
		public static void LoadLevel (string name)
		{
			int index = Engine.BuildList.FindIndex (s => string.Equals (s.Key, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			LoadLevel (index);
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			AsyncOperation operation = new AsyncOperation ();
			Engine.Load (index, operation);
			return operation;
		}

		/// <summary>
		/// This only prints, while Unity opens the URL.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("Application.OpenURL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Engine.Quitting = true;
		}
	}

	public static class Time
	{
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only four key codes exist in this stub, unlike Unity's full list, so other names fail to
	/// parse.
	/// </summary>
	public enum KeyCode { None, Escape, Space, Return }

	public static class Input
	{
		internal static KeyCode? key;
		public static bool anyKeyDown { get { return key != null; } }

		/// <summary>
		/// Only one key can be down per frame here.
		/// </summary>
		public static bool GetKeyDown (KeyCode k)
		{
			return key == k;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are held, and only in memory, while Unity saves PlayerPrefs across runs.
		/// </summary>
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		public static IEnumerable<KeyValuePair<string, int>> All { get { return values; } }

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out int v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
