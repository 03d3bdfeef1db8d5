using System;
using UnityEngine;

// Reads one command a line until quit, the end of input or Application.Quit (see README).
Commands.Start ();
string line;
while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
	try {
		Commands.Run (line);
	} catch (Exception e) {
		Console.WriteLine ("Cannot run '" + line + "': " + e.Message);
	}
}
