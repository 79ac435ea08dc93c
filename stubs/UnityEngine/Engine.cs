/*
 * Stand-in for the Unity engine: the services and components that the scripts call. There is no
 * physics, rendering or sound: what the engine would show or play is one console line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel {
			get { return Array.IndexOf(Host.levels, Host.level); }
		}

		public static void LoadLevel (string name) {
			Host.Print("load level " + name);
			Host.nextLevel = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel(Host.levels[index]);
		}

		/// <summary>
		/// Here it only sets Host.quit, which Program's loop and Scenes.Run stop on; Unity closes
		/// the running player instead.
		/// </summary>
		public static void Quit () {
			Host.Print("quit");
			Host.quit = true;
		}

		/// <summary>
		/// Only prints the line, unlike Unity, which opens the URL in the system's browser.
		/// </summary>
		public static void OpenURL (string url) {
			Host.Print("open URL " + url);
		}
	}

	public static class Input {
		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition;
		internal static KeyCode? pressed;

		public static bool GetKeyDown (KeyCode key) {
			return pressed == key;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key, string defaultValue = "") {
			return values.TryGetValue(key, out object value) ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}
	}

	/// <summary>Holds the assets that the host registers with Host.Asset, by path.</summary>
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load (string path, Type systemTypeInstance) {
			assets.TryGetValue(path, out Object asset);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T> (string path) where T : Object {
			return (T)Load(path, typeof(T));
		}

		public static Object[] LoadAll (string path) {
			return assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value).ToArray();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Host.Print("log " + message);
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		/// <summary>Screen points are world points here.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return position;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Host.Print("play " + clip.name + " on " + gameObject.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1) {
			// Position and volume are ignored and only a line is printed, where Unity plays the
			// clip at that point in the world.
			Host.Print("play " + clip.name);
		}
	}

	public class Animator : Behaviour {
		public void SetTrigger (string name) {
			Host.Print("animator " + gameObject.name + " " + name);
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1, 1, 1);
		public Sprite sprite;
	}

	public class LineRenderer : Component {
		public Vector3[] positions = new Vector3[2];

		public void SetPosition (int index, Vector3 position) {
			positions[index] = position;
		}
	}

	public class Collider2D : Behaviour {
	}

	public class Canvas : Behaviour {
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Color color = new Color(1, 1, 1);
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class ScrollRect : Behaviour {
	}
}

namespace UnityEngine.Analytics {

	public static class Analytics {
		public static void CustomEvent (string customEventName, IDictionary<string, object> eventData) {
			UnityEngine.Host.Print("analytics " + customEventName + ": " + string.Join(", ", eventData.Select(e => e.Key + "=" + e.Value)));
		}
	}
}
