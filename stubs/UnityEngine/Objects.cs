/*
 * Stand-in for the Unity engine: objects, components and transforms. It keeps the scene's tree and
 * the components' state; Instantiate clones an object with its children and public fields, and
 * points references inside the clone at the clone's own parts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Instantiate(Object) and Destroy cast to GameObject, so they throw for a component, unlike
	/// Unity, which clones a component's object and lets Destroy remove a single component.
	/// </summary>
	public class Object {
		public string name { get; set; }

		public static Object Instantiate (Object original) {
			return Host.Clone((GameObject)original, null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			// The rotation argument is ignored in this stub, while Unity applies it to the clone.
			return (T)(Object)Host.Clone(original as GameObject, position);
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Instantiate((Object)original);
		}

		public static void Destroy (Object obj) {
			Host.Detach(((GameObject)obj).transform);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Host.Objects(false).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public static void DontDestroyOnLoad (Object target) {
			Host.kept.Add((GameObject)target);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		// A Transform type among the components (RectTransform) takes the place of the plain one.
		public GameObject (string name, params Type[] components) {
			this.name = name;
			Type transformType = components.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t));
			transform = (Transform)Attach((Component)Activator.CreateInstance(transformType ?? typeof(Transform)));
			Host.roots.Add(this);
			foreach (Type type in components.Where(t => t != transformType)) {
				AddComponent(type);
			}
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parentT == null ? Host.roots.Contains(this) : transform.parentT.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			active = value;
			if (!Host.building) {
				Host.Print((value ? "shown " : "hidden ") + name);
			}
			Host.Awaken(this);
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T>();
			// Inactive children are searched too in this stub, unlike Unity, whose
			// GetComponentInChildren<T>() skips inactive objects by default.
			foreach (Transform child in transform.children) {
				if (found == null) {
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			Component component = Attach((Component)Activator.CreateInstance(type));
			// As the engine's serializer does, public arrays and lists start empty, not null.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => typeof(IList).IsAssignableFrom(f.FieldType) && f.GetValue(component) == null)) {
				field.SetValue(component, field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : Activator.CreateInstance(field.FieldType));
			}
			Host.Awaken(this);
			return component;
		}

		Component Attach (Component component) {
			component.go = this;
			components.Add(component);
			return component;
		}

		/// <summary>Calls the method on each of the object's scripts that has it, private ones included; false when none has it.</summary>
		public bool SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				received |= Host.Call(script, methodName, value == null ? new object[0] : new[] { value });
			}
			return received;
		}

		public static GameObject Find (string name) {
			return Host.Objects(false).FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return Host.Objects(false).FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag(tag);
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject {
			get { return go; }
		}

		public Transform transform {
			get { return go.transform; }
		}

		public string tag {
			get { return go.tag; }
		}

		public bool CompareTag (string tag) {
			return go.tag == tag;
		}

		public T GetComponent<T> () {
			return go.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here, so setting it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}
	}

	/// <summary>World positions add up the parents' positions; this stand-in has no rotation.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentT; }
		}

		public Vector3 position {
			// Parent scale is ignored here, unlike Unity, where a parent's localScale scales its
			// children's world positions.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public void SetParent (Transform parent) {
			Vector3 world = position;
			Host.Detach(this);
			parentT = parent;
			if (parent == null) {
				Host.roots.Add(gameObject);
			} else {
				parent.children.Add(this);
			}
			position = world;
		}

		public Transform FindChild (string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
