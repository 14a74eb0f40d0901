// Stand-in for the Unity engine, which is not rebuilt here: only the members the scripts call, run on a
// plain scene of objects, plus Host, the engine's side that loads scenes and runs frames for the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static string Scene;
		public static bool Quit;

		internal static KeyCode? key;
		internal static string click;
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<Component> started = new HashSet<Component>();

		public static void Press(KeyCode k)
		{
			key = k;
		}

		public static void Click(string text)
		{
			click = text;
		}

		public static void Frame()
		{
			if (Application.pending != null)
			{
				Scene = Application.pending;
				Application.pending = null;
				Objects.Clear();
				routines.Clear();
				started.Clear();
				Scenes[Scene]();
			}
			foreach (MonoBehaviour b in Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
			{
				if (b.gameObject.activeInHierarchy && started.Add(b))
				{
					Call(b, "Start", null);
				}
			}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.wake <= Time.time + 0.001f)
				{
					r.Step();
				}
			}
			Broadcast("OnGUI");
			Objects.RemoveAll(o => o.destroyAt <= Time.time + 0.001f);
			Time.time += Time.deltaTime;
			key = null;
			click = null;
		}

		internal static void Call(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}

		static GameObject[] Live()
		{
			return Objects.Where(o => o.activeInHierarchy).ToArray();
		}

		static void Broadcast(string message)
		{
			foreach (GameObject o in Live())
			{
				o.SendMessage(message);
			}
		}
	}

	class Routine
	{
		public IEnumerator body;
		public float wake;

		public void Step()
		{
			if (!body.MoveNext())
			{
				Host.routines.Remove(this);
				return;
			}
			WaitForSeconds w = body.Current as WaitForSeconds;
			wake = Time.time + (w == null ? Time.deltaTime : w.seconds);
		}
	}

	public class Object
	{
		/// <summary>
		/// Copies only this object's own components, field by field, and none of its children,
		/// whereas Unity clones the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject o = new GameObject(original.name + "(Clone)");
			o.tag = original.tag;
			o.activeSelf = original.activeSelf;
			o.components.Clear();
			foreach (Component c in original.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = o;
				o.components.Add(copy);
			}
			o.transform = o.GetComponent<Transform>();
			o.transform.parent = null;
			o.transform.position = position;
			o.transform.rotation = rotation;
			return o;
		}

		public static void Destroy(GameObject obj, float t)
		{
			obj.destroyAt = Time.time + t;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; }
		internal float destroyAt = float.MaxValue;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// A message that no behaviour handles is dropped silently here; Unity by default reports
		/// an error for a message with no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
			{
				Host.Call(b, methodName, value);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			Host.routines.Add(r);
			r.Step();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;
		public Quaternion rotation;

		/// <summary>
		/// Only adds up parents' local positions, ignoring their rotation and scale, which Unity
		/// applies.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Finds a direct child by name only; Unity's Find also takes a path such as "a/b".
		/// </summary>
		public Transform Find(string name)
		{
			GameObject child = Host.Objects.FirstOrDefault(o => o.transform.parent == this && o.name == name);
			return child == null ? null : child.transform;
		}

		public void Rotate(float x, float y, float z)
		{
			eulerAngles = eulerAngles + new Vector3(x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (max - min) * random.Next(0x1000001) / 0x1000000; }
	}

	public enum KeyCode { Escape }

	public enum ForceMode2D { Impulse }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.key == key; }
	}

	public static class GUI
	{
		/// <summary>
		/// True in the frame whose click text equals the caption, ignoring the rectangle, whereas
		/// Unity needs a real click inside it.
		/// </summary>
		public static bool Button(Rect position, string text) { return Host.click == text; }
	}

	public static class Screen
	{
		public const int width = 480;
		public const int height = 800;
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at 0.02 s, where Unity's value varies from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Application
	{
		internal static string pending;

		public static void LoadLevel(string name) { pending = name; }
		public static void Quit() { Host.Quit = true; }
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Handheld
	{
		public static int vibrations;

		/// <summary>
		/// Counts calls instead of vibrating the device.
		/// </summary>
		public static void Vibrate() { vibrations++; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool mute;

		/// <summary>
		/// Plays nothing, while Unity plays the clip at the point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Animator : Component
	{
		public string trigger;

		public void SetTrigger(string name) { trigger = name; }
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public void AddForce(Vector2 force, ForceMode2D mode) { velocity = new Vector2(velocity.x + force.x, velocity.y + force.y); }
	}

	public class Camera : Component { }

	public class Collider2D : Component { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AndroidJavaObject { }
}
