using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Unity's part: the typed commands that load scenes, run frames of 1/60 s and pass on input.
public static class Commands
{
	// Starts at build index 0.
	public static void Start ()
	{
		Scenes.Register ();
		Application.LoadLevel (0);
		// Application.LoadLevel only queues the scene; this frame loads it at its end, and Frame
		// then runs that scene's first frame.
		Frame ();
	}

	// One frame; when a scene has loaded at its end, that scene's first frame too.
	static void Frame (KeyCode? key = null)
	{
		// A true result means a scene loaded at the end of that frame, so the second call runs its
		// Start and first Update before the next command.
		if (Engine.Frame (key)) {
			Engine.Frame ();
		}
	}

	public static GameObject Find (string name)
	{
		// With duplicate names, the last match in Engine.Objects is returned.
		return Engine.Objects.LastOrDefault (go => go.name == name);
	}

	static Component Find (string type, out string member)
	{
		string[] parts = type.Split ('.');
		member = parts.Length > 1 ? parts [1] : null;
		// "Pause.click" gives the first Pause component in Engine.Objects and the member click;
		// with no dot, member is null.
		return Engine.Objects.SelectMany (go => go.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == parts [0]);
	}

	public static void Run (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string member;
		switch (word.Length == 0 ? "" : word [0]) {
		case "":
			return;
		case "wait":
			// "wait 0.5" runs 0.5 / (1/60) = 30 frames, while "wait 0.01" gives 0.6, which rounds
			// to 1.
			for (int i = (int)Math.Round (float.Parse (word [1], CultureInfo.InvariantCulture) / Engine.FrameTime); i > 0; i--) {
				Engine.Frame ();
			}
			return;
		case "show":
			Show ();
			return;
		case "quit":
			Engine.Quitting = true;
			return;
		case "key":
			Frame (Enum.Parse<KeyCode> (word [1], true));
			return;
		case "load":
			if (int.TryParse (word [1], out int index)) {
				Application.LoadLevel (index);
			} else {
				Application.LoadLevel (word [1]);
			}
			break;
		case "set":
			if (!word [1].Contains ('.')) {
				PlayerPrefs.SetInt (word [1], int.Parse (word [2]));
				return;
			}
			Component target = Find (word [1], out member);
			// GetField with no binding flags finds only public fields; a missing component leaves
			// field null, which is reported below.
			FieldInfo field = target?.GetType ().GetField (member);
			if (field == null) {
				Console.WriteLine ("No field " + word [1]);
				return;
			}
			field.SetValue (target, Convert.ChangeType (word [2], field.FieldType, CultureInfo.InvariantCulture));
			return;
		case "click":
			if (!word [1].Contains ('.')) {
				Button button = Find (word [1])?.GetComponent<Button> ();
				if (button == null) {
					Console.WriteLine ("No button " + word [1]);
					return;
				}
				Engine.Call (button.onClick, "Invoke");
				break;
			}
			Component c = Find (word [1], out member);
			// Every further word is parsed as an int, and the method is matched by name and
			// argument count only, as in "click AutoFire.ChangeGuns 2".
			object[] args = word.Skip (2).Select (a => (object)int.Parse (a)).ToArray ();
			if (c?.GetType ().GetMethods ().FirstOrDefault (m => m.Name == member && m.GetParameters ().Length == args.Length) == null) {
				Console.WriteLine ("No method " + word [1]);
				return;
			}
			Engine.Call (c, member, args);
			break;
		case "hit":
			GameObject rocket = Engine.Objects.LastOrDefault (go => go.tag == "Rocket");
			GameObject other = Find (word [1]);
			if (rocket == null || other == null) {
				Console.WriteLine (rocket == null ? "No rocket in flight" : "No object " + word [1]);
				return;
			}
			// The stub physics only moves rigidbodies and raises no collisions, so this command
			// sends OnCollisionEnter itself to the newest rocket.
			rocket.SendMessage ("OnCollisionEnter", new Collision (other), SendMessageOptions.DontRequireReceiver);
			break;
		default:
			Console.WriteLine ("Unknown command: " + line);
			return;
		}
		Frame ();
	}

	static void Show ()
	{
		Console.WriteLine ("Scene {0} ({1}), timeScale {2}, volume {3}, pause {4}", Application.loadedLevelName, Application.loadedLevel, Time.timeScale, AudioListener.volume, AudioListener.pause);
		foreach (GameObject go in Engine.Objects.Where (go => go.transform.parent == null).ToList ()) {
			Show (go.transform, "");
		}
		foreach (var drawn in Engine.Drawn) {
			Console.WriteLine ("GUI {0} {1}", drawn.Value, drawn.Key);
		}
		Console.WriteLine ("PlayerPrefs " + string.Join (", ", PlayerPrefs.All.Select (p => p.Key + "=" + p.Value)));
	}

	static void Show (Transform t, string indent)
	{
		Console.WriteLine ("{0}{1} {2} {3}", indent, t.gameObject.name, t.gameObject.activeSelf ? "on" : "off", t.position);
		foreach (Component c in t.gameObject.GetComponents<Component> ().Where (c => !(c is Transform))) {
			var values = c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where (f => f.FieldType == typeof (int) || f.FieldType == typeof (float) || f.FieldType == typeof (bool) || f.FieldType == typeof (string))
				.Select (f => f.Name + "=" + f.GetValue (c)).ToList ();
			if (c is Image image) {
				values.Add ("sprite=" + image.sprite + " color=" + image.color);
			}
			Console.WriteLine ("{0}  - {1} {2}", indent, c.GetType ().Name, string.Join (" ", values));
		}
		for (int i = 0; i < t.childCount; i++) {
			Show (t.GetChild (i), indent + "    ");
		}
	}
}
