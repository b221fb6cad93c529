// Stand-in for the Unity engine (UnityEngine), which can't run here and is not rebuilt: the members
// that src/ calls, plus the little the host's part needs (new GameObject, AddComponent, SendMessage,
// FindObjectsOfType and PlayerLoop, one frame of Unity's player loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// In this stub only a GameObject can be copied and its components are shallow member
		/// copies, unlike Unity's Instantiate, which takes any Object and copies child objects too.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in from.components) {
				Component part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				copy.components.Add(part);
			}
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at once here, and a destroyed component stays on its object
		/// and keeps running, unlike Unity, which removes either after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			GameObject.all.Remove(obj as GameObject);
		}

		public static T[] FindObjectsOfType<T>() {
			return GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		}

		// A destroyed object tests as null, as in Unity.
		public static implicit operator bool(Object obj) { return (object)obj != null && !obj.destroyed; }
		public static bool operator ==(Object a, Object b) { return (object)(a ? a : null) == (object)(b ? b : null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name) { return all.Find(o => o.name == name && o.activeInHierarchy); }

		public void SetActive(bool value) { active = value; }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		// Calls the method, public or private, on each component that has it.
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m != null) {
					m.Invoke(c, new object[] { value });
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) {
				PlayerLoop.routines.Add(Tuple.Create(this, routine));
			}
		}
	}

	/// <summary>
	/// The host's part: one frame of Unity's player loop, and the scenes that Application.LoadLevel
	/// builds by number.
	/// </summary>
	public static class PlayerLoop {
		const float step = 1 / 60f;
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static bool quit;
		internal static List<Tuple<MonoBehaviour, IEnumerator>> routines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal static int? nextLevel;

		// The key is down for GetKeyDown during the next frame.
		public static void Press(KeyCode key) { Input.down.Add(key); }

		// Runs one frame; true when a scene was loaded at its end.
		public static bool Frame() {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (!b.started && b.enabled) {
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				call(b, "Update");
			}
			foreach (Tuple<MonoBehaviour, IEnumerator> r in routines.ToArray()) {
				WaitForSeconds wait = r.Item2.Current as WaitForSeconds;
				if (r.Item1.gameObject && wait != null && (wait.left -= step * Time.timeScale) > 0) {
					continue;
				}
				if (!r.Item1.gameObject || !r.Item2.MoveNext()) {
					routines.Remove(r);
				}
			}
			// Bodies move only by their velocity here, with no gravity, forces or collisions as
			// Unity's physics would add.
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				if (!body.isKinematic) {
					body.transform.Translate(body.velocity.x * step * Time.timeScale, body.velocity.y * step * Time.timeScale, 0);
				}
			}
			Input.down.Clear();
			if (nextLevel == null) {
				return false;
			}
			foreach (GameObject o in GameObject.all) {
				o.destroyed = true;
			}
			GameObject.all.Clear();
			Application.loadedLevel = nextLevel.Value;
			nextLevel = null;
			scenes[Application.loadedLevel]();
			return true;
		}

		static void call(MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (m != null && b.enabled && b.gameObject && b.gameObject.activeInHierarchy) {
				m.Invoke(b, null);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public void Translate(float x, float y, float z) { position = new Vector3(position.x + x, position.y + y, position.z + z); }
	}

	public class RectTransform : Transform {
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Time {
		public static float timeScale = 1f;
	}

	public class WaitForSeconds {
		internal float left;
		public WaitForSeconds(float seconds) { left = seconds; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Keys live in memory, read at first use from a plain file in the working folder and written back by Save.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> keys;

		static Dictionary<string, string> all {
			get {
				if (keys == null) {
					keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return keys;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return all.ContainsKey(key) ? int.Parse(all[key]) : defaultValue; }
		public static void SetInt(string key, int value) { all[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue) { return all.ContainsKey(key) ? all[key] : defaultValue; }
		public static void SetString(string key, string value) { all[key] = value; }
		public static void Save() { File.WriteAllLines(file, all.Select(k => k.Key + "=" + k.Value)); }
		public static void DeleteAll() { all.Clear(); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { PlayerLoop.nextLevel = index; }
		/// <summary>
		/// Only prints the address in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { PlayerLoop.quit = true; }
	}

	public enum KeyCode {
		Escape
	}

	public enum TouchPhase {
		Began
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		/// <summary>
		/// Always empty in this stub, so no touch ever arrives.
		/// </summary>
		public static readonly Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Resources {
		// Prefabs and art are not here: a blank placeholder of that name, outside the scene.
		public static Object Load(string path) {
			GameObject placeholder = new GameObject(path);
			GameObject.all.Remove(placeholder);
			return placeholder;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Collider2D : Behaviour {
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
	}

	public struct JointMotor2D {
		public float maxMotorTorque;
		public float motorSpeed;
	}

	public class WheelJoint2D : Behaviour {
		public JointMotor2D motor;
	}

	public class HingeJoint2D : Behaviour {
	}

	public class ParticleSystem : Component {
		public float startSpeed;
		public float startSize;
		public int maxParticles;
	}

	public class AudioSource : Behaviour {
		public float pitch = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour {
		/// <summary>
		/// Plays nothing in this stub, unlike Unity.
		/// </summary>
		public void Play(string animation) { }
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color;
	}

	public class GUITexture : Behaviour {
		/// <summary>
		/// Always false here, where Unity tests the screen point against the texture.
		/// </summary>
		public bool HitTest(Vector2 screenPosition) { return false; }
	}
}
