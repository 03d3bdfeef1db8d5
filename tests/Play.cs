using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Runs typed commands through the start's scenes from a fresh install; returns what was printed.
public static class Play
{
	static StringWriter output;

	public static string Run (params string[] commands)
	{
		Engine.Reset ();
		InitializeAds.initializeOnce = true;
		LevelsNew.counterF = 0;
		Scenes.Register ();
		output = new StringWriter ();
		Console.SetOut (output);
		return More (commands);
	}

	public static string More (params string[] commands)
	{
		foreach (string command in commands) {
			Commands.Run (command);
		}
		return output.ToString ();
	}

	public static GameObject Obj (string name)
	{
		return Commands.Find (name);
	}

	public static T Get<T> (string name)
	{
		return Obj (name).GetComponent<T> ();
	}

	public static int Count (string text, string part)
	{
		return (text.Length - text.Replace (part, "").Length) / part.Length;
	}
}
