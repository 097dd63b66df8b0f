// Stand-in for the Unity engine, which cannot run here: only the members that the project calls,
// plus the engine's frame loop (Engine) that the host drives. Nothing is drawn or played; the
// Android side, scene loading, sounds and logs are printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Marks a private field that the scene fills in.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	/// <summary>
	/// The engine's loop: Awake on AddComponent; each frame Start once on each new behaviour, Update
	/// on each, then the coroutines whose wait is over resume.
	/// </summary>
	public static class Engine {
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static KeyCode[] keys = new KeyCode[0];
		static Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double>();
		static double now;

		public static void Step(float deltaTime, params KeyCode[] pressed) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			keys = pressed;
			foreach(MonoBehaviour b in behaviours.ToArray()) {
				if(!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach(MonoBehaviour b in behaviours.ToArray()) {
				Call(b, "Update");
			}
			foreach(IEnumerator r in new List<IEnumerator>(routines.Keys)) {
				if(now >= routines[r] - 1e-6) {
					Run(r);
				}
			}
			keys = new KeyCode[0];
		}

		/// <summary>
		/// Drops every object and coroutine, as loading the scene again does.
		/// </summary>
		public static void Clear() {
			behaviours.Clear();
			routines.Clear();
		}

		// Runs a coroutine up to its next yield: WaitForSeconds waits that long, anything else a frame.
		internal static void Run(IEnumerator routine) {
			routines.Remove(routine);
			if(routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines[routine] = now + (wait == null ? 0 : wait.seconds);
			}
		}

		internal static void Call(object target, string method) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null) {
				m.Invoke(target, null);
			}
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// A script; its private Awake, Start and Update are found by name.
	/// </summary>
	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(routine);
		}
	}

	/// <summary>
	/// An object of the scene: a name, a transform, components and an active flag.
	/// </summary>
	public class GameObject {
		public string name;
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(c is MonoBehaviour) {
				Engine.behaviours.Add(c as MonoBehaviour);
				Engine.Call(c, "Awake");
			}
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public void SendMessage(string methodName) {
			foreach(Component c in components.ToArray()) {
				Engine.Call(c, methodName);
			}
		}
	}

	/// <summary>
	/// Position and place in the hierarchy; enumerating it gives its direct children.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform p) {
			if(parent != null) {
				parent.children.Remove(this);
			}
			parent = p;
			p.children.Add(this);
		}

		public Transform FindChild(string n) {
			foreach(Transform c in children) {
				if(c.gameObject.name == n) {
					return c;
				}
			}
			return null;
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	/// <summary>
	/// A point or direction.
	/// </summary>
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Max(0f, Math.Min(1f, t));
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	/// <summary>
	/// Keys the project reads.
	/// </summary>
	public enum KeyCode {
		A,
		Escape,
	}

	/// <summary>
	/// Keys: true in the frame that the host presses them.
	/// </summary>
	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Array.IndexOf(Engine.keys, key) >= 0;
		}

		public static bool GetKeyUp(KeyCode key) {
			return Array.IndexOf(Engine.keys, key) >= 0;
		}
	}

	/// <summary>
	/// Yielded by a coroutine to wait that many seconds of game time.
	/// </summary>
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Frame time.
	/// </summary>
	public static class Time {
		public static float deltaTime;
	}

	/// <summary>
	/// A scene load; here always finished.
	/// </summary>
	public class AsyncOperation {
	}

	/// <summary>
	/// Scene loading: no scenes exist here, so it prints the scene asked for.
	/// </summary>
	public static class Application {
		public static AsyncOperation LoadLevelAsync(string name) {
			Console.WriteLine("LoadLevelAsync " + name);
			return new AsyncOperation();
		}
	}

	/// <summary>
	/// The Android side: prints the class and the static method called.
	/// </summary>
	public class AndroidJavaClass {
		string className;

		public AndroidJavaClass(string className) {
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args) {
			Console.WriteLine("Android " + className + "." + methodName);
		}
	}

	/// <summary>
	/// Log: prints.
	/// </summary>
	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// A sound, known by its name.
	/// </summary>
	public class AudioClip {
		public string name;
	}

	/// <summary>
	/// Plays sounds: prints the clip's name.
	/// </summary>
	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("Sound " + clip.name);
		}
	}
}
