// Plain stand-in for Unity's audio, screen, GUI, camera, physics, UI and navigation modules: only
// the members that src/ calls, with just enough behaviour for the scripts to run. It is not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Console.WriteLine ("PlayClipAtPoint " + (clip ? clip.name : "null"));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static int sleepTimeout;
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go ? go.GetComponent<Camera> () : null;
			}
		}

		// One world unit a pixel.
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return position;
		}
	}

	public class Renderer : Component
	{
		public bool isVisible { get { return gameObject.activeInHierarchy; } }
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture (Rect position, Texture image)
		{
			Engine.Drawn.Add (new KeyValuePair<Rect, Texture> (position, image));
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue)
		{
			return value;
		}

		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue)
		{
			return value;
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		void FixedUpdate ()
		{
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collider collider { get; private set; }

		public Collision (GameObject other)
		{
			gameObject = other;
			collider = other.GetComponent<Collider> ();
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Hits the nearest active object with a Collider whose position lies within 1 unit of the
		// ray ahead of the origin, leaving out any within 1 unit of the origin itself.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			direction = direction.normalized;
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.Objects) {
				Collider c = go.GetComponent<Collider> ();
				Vector3 to = go.transform.position - origin;
				float along = Vector3.Dot (to, direction);
				if (c && go.activeInHierarchy && along > 0 && to.magnitude > 1 && (to - direction * along).magnitude <= 1 && along < nearest) {
					nearest = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action> ();

			public void AddListener (Action call)
			{
				listeners.Add (call);
			}

			public void Invoke ()
			{
				foreach (Action call in listeners.ToArray ()) {
					call ();
				}
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public Image image { get { return GetComponent<Image> (); } }
	}
}

namespace UnityEngine.AI
{
	// Moves its object straight toward the destination at 3.5 units a second while not stopped.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool stopped = true;

		public void Stop (bool stopUpdates)
		{
			stopped = true;
		}

		public void Resume ()
		{
			stopped = false;
		}

		void Update ()
		{
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (!stopped) {
				transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// src/ names this namespace in a using directive and uses nothing from it.
	static class NamespacePlaceholder
	{
	}
}
