// Stand-in for the Unity engine: not the engine, only the members that src/ calls and the engine
// behaviour they rely on (objects, components, the player loop, coroutines, scene loads), plus the
// Engine class through which a host registers scenes and plays frames. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name { get; set; }

		internal bool destroyed;

		internal float destroyAt = float.MaxValue;

		/// <summary>
		/// False for null and for an object that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// A repeated call never puts the time back.
		/// </summary>
		public static void Destroy(Object obj, float t) { obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component>();

		internal bool kept;

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method, private ones too, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray()) {
				received |= Engine.Call(component, methodName, value);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Finds only active objects that have not been destroyed.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Objects.Find(o => o.activeSelf && o.name == name); }
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		/// <summary>
		/// Runs the named IEnumerator method at once, up to its first yield.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			Engine.Step(this, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
		}
	}

	public class Transform : Component {

		public Vector3 position;

		/// <summary>
		/// Turns the position by angle degrees about the axis through point.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			double a = angle * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
			double l = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			double kx = axis.x / l, ky = axis.y / l, kz = axis.z / l;
			double vx = position.x - point.x, vy = position.y - point.y, vz = position.z - point.z;
			double dot = (kx * vx + ky * vy + kz * vz) * (1 - c);
			position = new Vector3 ((float)(point.x + vx * c + (ky * vz - kz * vy) * s + kx * dot),
				(float)(point.y + vy * c + (kz * vx - kx * vz) * s + ky * dot),
				(float)(point.z + vz * c + (kx * vy - ky * vx) * s + kz * dot));
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public override string ToString() { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 1, 0); } }

		public override string ToString() { return string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public class Material : Object {

		public Color color = new Color (1, 1, 1);

		/// <summary>
		/// A blank placeholder has no shader, so it has no property to set.
		/// </summary>
		public void SetFloat(string propertyName, float value) { }
	}

	public class Light : Behaviour {

		public float intensity = 1;
	}

	public class Camera : Behaviour {
	}

	public class Rigidbody : Component {

		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class Animator : Behaviour {

		/// <summary>
		/// The state last played.
		/// </summary>
		public string state;

		public void Play(string stateName) { state = stateName; }
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {

		/// <summary>
		/// The frame's real step times timeScale.
		/// </summary>
		public static float deltaTime;

		public static float timeScale = 1;

		/// <summary>
		/// Scaled time since the start.
		/// </summary>
		internal static float time;
	}

	public static class Mathf {

		public static float Floor(float f) { return (float)Math.Floor (f); }
	}

	public static class Debug {

		public static void Log(object message) { Console.WriteLine (message); }
	}

	/// <summary>
	/// Kept in memory for the run; a missing key reads 0.
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.GetValueOrDefault (key); }

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear (); }
	}

	public static class RenderSettings {

		public static Material skybox;
	}

	/// <summary>
	/// Editor drawing; a build draws nothing.
	/// </summary>
	public static class Gizmos {

		public static Color color;

		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class Application {

		public static int loadedLevel { get; internal set; }

		internal static int next = -1;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) { next = index; }

		public static void LoadLevelAsync(string levelName) { next = Engine.Scenes.FindIndex (s => s.name == levelName); }

		public static void OpenURL(string url) { Console.WriteLine ("OpenURL " + url); }
	}

	/// <summary>
	/// The host's side of the stand-in: the scenes in build order, the live objects and the player
	/// loop. Script exceptions are logged and the frame goes on, as in the engine.
	/// </summary>
	public static class Engine {

		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();

		public static readonly List<GameObject> Objects = new List<GameObject>();

		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>
		/// Destroys every object not kept with DontDestroyOnLoad, then builds the scene.
		/// </summary>
		public static void Load(int index)
		{
			foreach (GameObject o in Objects.ToArray()) {
				if (!o.kept) {
					Remove (o);
				}
			}
			Application.loadedLevel = index;
			Scenes[index].build ();
			Begin ();
		}

		/// <summary>
		/// Starts the scripts that have not started yet. It runs when a scene is built too, since
		/// in the engine no tap reaches a script before its Start.
		/// </summary>
		static void Begin()
		{
			foreach (MonoBehaviour b in Live()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			}
		}

		/// <summary>
		/// Plays one frame of step seconds of real time.
		/// </summary>
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Begin ();
			foreach (MonoBehaviour b in Live()) {
				if (b.started) {
					Call (b, "Update");
				}
			}
			foreach (var r in routines.ToArray()) {
				if (r.at <= Time.time && routines.Remove (r)) {
					Step (r.owner, r.routine);
				}
			}
			foreach (MonoBehaviour b in Live()) {
				if (b.started) {
					Call (b, "LateUpdate");
				}
			}
			foreach (GameObject o in Objects.ToArray()) {
				if (o.destroyAt <= Time.time) {
					Remove (o);
				}
			}
			if (Application.next >= 0) {
				int index = Application.next;
				Application.next = -1;
				Load (index);
			}
		}

		/// <summary>
		/// Enabled scripts of active objects, each checked when its turn comes.
		/// </summary>
		static IEnumerable<MonoBehaviour> Live()
		{
			return Objects.ToArray().SelectMany (o => o.components.ToArray()).OfType<MonoBehaviour>()
				.Where (b => b && b.enabled && b.gameObject.activeSelf);
		}

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			Objects.Remove (o);
			routines.RemoveAll (r => r.owner.gameObject == o);
		}

		internal static MethodInfo Method(object target, string methodName)
		{
			return target.GetType().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}

		/// <summary>
		/// Calls the method if the target has it, and tells whether it had.
		/// </summary>
		internal static bool Call(object target, string methodName, object value = null)
		{
			MethodInfo m = Method (target, methodName);
			if (m == null) {
				return false;
			}
			try {
				m.Invoke (target, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (target.GetType().Name + "." + methodName + ": " + e.InnerException.Message);
			}
			return true;
		}

		/// <summary>
		/// Runs a coroutine up to its next yield and waits out its WaitForSeconds in scaled time.
		/// </summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try {
				if (!routine.MoveNext()) {
					return;
				}
			} catch (Exception e) {
				Debug.Log (owner.GetType().Name + " coroutine: " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add ((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {

		public string text;
	}
}
