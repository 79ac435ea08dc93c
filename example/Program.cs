/*
 * The start: does the engine's part for the scripts in src/, on the stand-in for the Unity engine.
 * It builds the scene named by its argument (Splash when none is given), then reads input lines
 * until standard input ends, running one frame after each line. README.md lists the lines.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

static class Program {

	static GameObject held;	//the object the mouse was pressed on

	/// <summary>
	/// Scene names with spaces arrive as several arguments and are joined back with single spaces,
	/// so Menu Colorir can be given unquoted.
	/// </summary>
	static void Main (string[] args) {
		Scenes.Load (args.Length > 0 ? string.Join (" ", args) : "Splash");
		string line;
		// Stops at the end of input, or once Application.Quit has set Host.quit, even partway
		// through a script.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			// Splits on whitespace but keeps a double-quoted run as one word without its quotes,
			// so click "Main Camera" gives the two words click and Main Camera.
			string[] words = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
			try {
				if (words.Length > 0) {
					// The second argument is every word after the command, rejoined with single
					// spaces; most commands use it as an object name.
					Do (words, string.Join (" ", words.Skip (1)));
					// Each command, wait and key included, is followed by one more frame; a
					// command that throws goes to the catch and skips this frame.
					Scenes.Run (Scenes.Step);
				}
			} catch (Exception e) {
				Console.WriteLine ("? " + line + ": " + e.Message);
			}
		}
	}

	static void Do (string[] words, string rest) {
		switch (words[0]) {
		case "click":
			// Both messages reach the same object with no frame run between them.
			Find (rest).SendMessage ("OnMouseDown");
			Find (rest).SendMessage ("OnMouseUp");
			break;
		case "press":
			held = Find (rest);
			held.SendMessage ("OnMouseDown");
			break;
		case "drag":
			// The two numbers set the mouse position before the held object gets OnMouseDrag; any
			// further words are ignored.
			Input.mousePosition = new Vector3 (Number (words[1]), Number (words[2]), 0);
			Held ().SendMessage ("OnMouseDrag");
			break;
		case "over":
			Find (rest).SendMessage ("OnMouseOver");
			break;
		case "release":
			Held ().SendMessage ("OnMouseUp");
			held = null;
			break;
		case "touch":
		case "untouch":
			// Both objects get the message, each with the other's Collider2D, as a contact seen
			// from both sides.
			string message = words[0] == "touch" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
			GameObject a = Find (words[1]), b = Find (words[2]);
			a.SendMessage (message, b.GetComponent<Collider2D> ());
			b.SendMessage (message, a.GetComponent<Collider2D> ());
			break;
		case "call":
			// SetActive belongs to the GameObject rather than to a script, so it is called
			// directly; its value goes through bool.Parse, so true or False both work.
			if (words[2] == "SetActive") {
				Find (words[1]).SetActive (bool.Parse (words[3]));
			} else if (!Find (words[1]).SendMessage (words[2], words.Length > 3 ? string.Join (" ", words.Skip (3)) : null)) {
				throw new ArgumentException ("no method " + words[2] + " on " + words[1]);
			}
			break;
		case "key":
			if (words[1] != "escape") {
				throw new ArgumentException ("only escape");
			}
			// PressKey runs its own frame with the key down, so the frame that follows the command
			// sees no key.
			Host.PressKey (KeyCode.Escape);
			break;
		case "wait":
			// wait 1 runs 64 frames of Scenes.Step, and the frame after the command makes 65.
			Scenes.Run (Number (words[1]));
			break;
		case "show":
			Show (Find (rest));
			break;
		default:
			throw new ArgumentException ("unknown command");
		}
	}

	static GameObject Find (string name) {
		return Scenes.Find (name) ?? throw new ArgumentException ("no object " + name);
	}

	static GameObject Held () {
		return held ?? throw new ArgumentException ("nothing pressed");
	}

	static float Number (string text) {
		// Invariant culture, so 0.5 parses the same whatever the machine's locale.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>As an inspector shows it: active state, position, children, and each component's public fields.</summary>
	static void Show (GameObject g) {
		// Children are found by scanning every object, inactive ones too, for those whose parent
		// is this transform.
		Console.WriteLine (g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position + ", children: "
			+ string.Join (", ", Host.Objects (true).Where (c => c.transform.parent == g.transform).Select (c => c.name)));
		// Transform is skipped, since its position is already on the first line.
		foreach (Component c in Host.Components (g).Where (c => c.GetType () != typeof (Transform))) {
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)
				.Select (f => f.Name + " " + Text (f.GetValue (c)))));
		}
	}

	static string Text (object value) {
		// Lists and arrays are printed item by item, each through Text again.
		if (value is IList) {
			return "[" + string.Join (", ", ((IList)value).Cast<object> ().Select (Text)) + "]";
		}
		// A Component is tested first and shown by its object's name; then null gives None, other
		// engine objects their name, and anything else ToString.
		return value is Component ? ((Component)value).gameObject.name : value == null ? "None" : value is UnityEngine.Object ? ((UnityEngine.Object)value).name : value.ToString ();
	}
}
