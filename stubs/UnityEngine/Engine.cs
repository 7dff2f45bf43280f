// A stand-in for the Unity engine, which cannot run here: its frame loop, time, input, screen,
// log, GUI and sound volume, with only the members that the scripts, the example and the tests
// call. The renderer is not rebuilt: GUI calls draw nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side of the engine, which Unity itself would run: the scene, and one call that
	/// runs one frame of its loop.
	/// </summary>
	public static class Host {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IReadOnlyList<GameObject> objects { get { return scene; } }

		/// <summary>
		/// Empties the scene, for a new one to be built.
		/// </summary>
		public static void Clear() {
			scene.Clear();
		}

		/// <summary>
		/// Takes a prefab out of the scene: an asset gets no messages and tag searches don't see it.
		/// </summary>
		public static GameObject Asset(GameObject prefab) {
			scene.Remove(prefab);
			return prefab;
		}

		/// <summary>
		/// One frame: Awake for every active object not yet awake, before any Start; Start once
		/// before an object's first Update; then Update and OnGUI. Objects made during the frame
		/// join from the next one.
		/// </summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			var objects = scene.ToArray();
			foreach (var o in objects) {
				if (o.activeSelf) Wake(o);
			}
			foreach (var message in new[] { "Start", "Update", "OnGUI" }) {
				foreach (var o in objects) {
					foreach (var component in o.components.ToArray()) {
						if (!o.activeSelf || !(component is MonoBehaviour behaviour)) continue;
						if (message == "Start") {
							if (behaviour.stage != 1) continue;
							behaviour.stage = 2;
						}
						Call(behaviour, message, null);
					}
				}
			}
			Input.NextFrame();
		}

		internal static void Wake(GameObject o) {
			foreach (var component in o.components.ToArray()) {
				if (component is MonoBehaviour behaviour && behaviour.stage == 0) {
					behaviour.stage = 1;
					Call(behaviour, "Awake", null);
				}
			}
		}

		internal static void Call(Component component, string name, object value) {
			var key = (component.GetType(), name);
			if (!methods.TryGetValue(key, out var method)) {
				method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method != null) {
				var args = method.GetParameters().Length == 0 ? null : new[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>
	/// The host sets the mouse and the touches; a button's Down and Up hold for the frame in
	/// which it changed.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		static readonly bool[] held = new bool[3];
		static readonly bool[] heldBefore = new bool[3];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButton(int button) {
			return held[button];
		}

		public static bool GetMouseButtonDown(int button) {
			return held[button] && !heldBefore[button];
		}

		public static bool GetMouseButtonUp(int button) {
			return !held[button] && heldBefore[button];
		}

		/// <summary>
		/// Host side: the mouse at a screen point (origin bottom left), the button held or not.
		/// </summary>
		public static void SetMouse(Vector3 position, int button, bool pressed) {
			mousePosition = position;
			held[button] = pressed;
		}

		internal static void NextFrame() {
			held.CopyTo(heldBefore, 0);
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public static class Debug {
		/// <summary>
		/// Host side: false drops the plain Log lines; warnings and errors still go out.
		/// </summary>
		public static bool logEnabled = true;

		public static void Log(object message) {
			if (logEnabled) Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message, Object context) {
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds(float seconds) {
		}
	}

	public class GUIContent {
		public static readonly GUIContent none = new GUIContent();
	}

	public static class GUI {
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text) {
		}

		public static void Box(Rect position, GUIContent content) {
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}
}
