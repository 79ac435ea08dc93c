/*
 * Stand-in for the Unity engine: the host's side. It loads a scene that the host builds, runs the
 * life cycle (Awake, Start, FixedUpdate, Update, coroutines), and takes the host's input, assets and
 * level changes. Exceptions in the scripts are printed and the run goes on, as in the engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		/// <summary>The build's scene list, for the level index.</summary>
		public static string[] levels = new string[0];
		/// <summary>The scene loaded now, and the one Application.LoadLevel asked for.</summary>
		public static string level, nextLevel;
		public static bool quit;
		/// <summary>Every line printed, for the tests.</summary>
		public static List<string> log = new List<string>();
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<GameObject> kept = new List<GameObject>();
		internal static bool building;
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
		}

		public static IEnumerable<Component> Components (GameObject g) {
			return g.components;
		}

		public static void Print (string line) {
			log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Forgets every object, asset, preference and line, as a new run.</summary>
		public static void Reset () {
			roots.Clear();
			kept.Clear();
			routines.Clear();
			log.Clear();
			PlayerPrefs.values.Clear();
			Resources.assets.Clear();
			Time.timeScale = 1;
			quit = false;
		}

		/// <summary>Replaces the scene with the objects that build makes (those kept by DontDestroyOnLoad stay), then wakes them.</summary>
		public static void Load (string name, Action build) {
			roots.RemoveAll(g => !kept.Contains(g));
			level = name;
			nextLevel = null;
			building = true;
			build();
			building = false;
			foreach (GameObject g in roots.ToArray()) {
				Awaken(g);
			}
		}

		/// <summary>Registers an asset under a Resources path; a prefab leaves the scene.</summary>
		public static void Asset (string path, Object asset) {
			Resources.assets[path] = asset;
			if (asset is GameObject) {
				roots.Remove((GameObject)asset);
			}
		}

		public static void PressKey (KeyCode key) {
			Input.pressed = key;
			Frame(Time.fixedDeltaTime);
			Input.pressed = null;
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Routine[] waiting = routines.ToArray();
			MonoBehaviour[] scripts = Objects(false).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour script in scripts.Where(Runs)) {
				if (!script.started) {
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach (string step in new[] { "FixedUpdate", "Update" }) {
				foreach (MonoBehaviour script in scripts.Where(s => s.started && Runs(s))) {
					Call(script, step);
				}
			}
			foreach (Routine routine in waiting) {
				if (!routine.owner.gameObject.activeInHierarchy) {
					routines.Remove(routine);
				} else if (Time.time >= routine.wake) {
					Step(routine);
				}
			}
		}

		static bool Runs (MonoBehaviour script) {
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		/// <summary>The scene's objects, depth first, with or without the inactive ones.</summary>
		public static IEnumerable<GameObject> Objects (bool inactiveToo) {
			return roots.ToArray().SelectMany(g => Tree(g, inactiveToo));
		}

		static IEnumerable<GameObject> Tree (GameObject g, bool inactiveToo) {
			if (!inactiveToo && !g.active) {
				return new GameObject[0];
			}
			return new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject, inactiveToo)));
		}

		/// <summary>Calls a script's method by name, private ones included; false when it has none.</summary>
		public static bool Call (object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) {
				return false;
			}
			ParameterInfo[] parameters = m.GetParameters();
			try {
				m.Invoke(target, args.Select((a, i) => a is string ? Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray());
			} catch (TargetInvocationException e) {
				Print("exception in " + target.GetType().Name + "." + method + ": " + e.InnerException);
			}
			return true;
		}

		internal static void Awaken (GameObject g) {
			if (building || !g.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray()) {
				if (!script.awoken) {
					script.awoken = true;
					Call(script, "Awake");
				}
			}
			foreach (Transform child in g.transform.children.ToArray()) {
				Awaken(child.gameObject);
			}
		}

		internal static void Detach (Transform t) {
			if (t.parentT == null) {
				roots.Remove(t.gameObject);
			} else {
				t.parentT.children.Remove(t);
			}
			t.parentT = null;
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Step(new Routine { owner = owner, body = body });
		}

		static void Step (Routine routine) {
			routines.Remove(routine);
			try {
				if (!routine.body.MoveNext()) {
					return;
				}
			} catch (Exception e) {
				Print("exception in " + routine.owner.GetType().Name + " coroutine: " + e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wake = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		/// <summary>Clones the object and its children with their components' public fields, as a new scene root.</summary>
		internal static GameObject Clone (GameObject original, Vector3? position) {
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = Copy(original, map);
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component).ToArray()) {
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
				}
			}
			if (position.HasValue) {
				clone.transform.position = position.Value;
			}
			Awaken(clone);
			return clone;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> map) {
			bool wasBuilding = building;
			building = true;
			GameObject copy = new GameObject(original.name, original.components.Select(c => c.GetType()).ToArray());
			building = wasBuilding;
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			for (int i = 0; i < original.components.Count; i++) {
				map[original.components[i]] = copy.components[i];
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		static object Remap (object value, Dictionary<object, object> map) {
			if (value is IList) {
				IList list = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
				for (int i = 0; i < list.Count; i++) {
					list[i] = Remap(list[i], map);
				}
				return list;
			}
			return value != null && map.ContainsKey(value) ? map[value] : value;
		}
	}
}
