// A stand-in for the Unity engine, which cannot run here: the scene's objects and components,
// with only the members that the scripts, the example and the tests call.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies the original and its components into the scene at the given place, named as
		/// Unity names a copy; its behaviours wake at once when it is active.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in original.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is MonoBehaviour behaviour) {
					behaviour.stage = 0;
				}
			}
			if (copy.activeSelf) {
				Host.Wake(copy);
			}
			return copy;
		}

		/// <summary>
		/// A destroyed component leaves its object; a destroyed object leaves the scene.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
			}
			if (obj is GameObject gameObject) {
				Host.scene.Remove(gameObject);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// A new object is put in the scene, as in Unity; Host.Asset takes a prefab out of it.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.scene.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach (var component in components) {
				if (component is T found) return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, private ones too, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var component in components.ToArray()) {
				Host.Call(component, methodName, value);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.scene.Find(o => o.activeSelf && o.tag == tag);
		}

		public static GameObject FindWithTag(string tag) {
			return FindGameObjectWithTag(tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class MonoBehaviour : Component {
		// 0 before Awake, 1 awake, 2 started.
		internal int stage;
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
	}

	public class Animator : Component {
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) {
			integers[name] = value;
		}

		public int GetInteger(string name) {
			return integers.GetValueOrDefault(name);
		}
	}
}
