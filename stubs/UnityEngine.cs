// Stand-in for the Unity engine, which is not rebuilt: only the members that src/ calls, plus
// Engine, the smallest frame loop that runs scripts the way the engine does. What the engine would
// show is printed through Debug.Log, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Action[] levels;
		internal static List<(GameObject, IEnumerator)> coroutines = new List<(GameObject, IEnumerator)>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static int next = -1;

		/// <summary>
		/// Clears the scene and builds the level now; statics stay.
		/// </summary>
		public static void Load(int level)
		{
			scene.Clear();
			coroutines.Clear();
			next = -1;
			levels[level]();
		}

		/// <summary>
		/// One frame: Start where not yet called, every Update, then each coroutine started before
		/// this frame resumes once; Destroy and LoadLevel take effect at its end.
		/// </summary>
		public static void Frame(float frameTime)
		{
			Time.unscaledDeltaTime = frameTime;
			var resuming = coroutines.ToList();
			List<MonoBehaviour> all = scene.SelectMany(go => go.components).ToList();
			foreach (MonoBehaviour c in all)
				if (!c.started)
				{
					c.started = true;
					Call(c, "Start");
				}
			foreach (MonoBehaviour c in all)
				Call(c, "Update");
			foreach (var co in resuming)
				if (!co.Item2.MoveNext())
					coroutines.Remove(co);
			scene.RemoveAll(destroyed.Contains);
			coroutines.RemoveAll(co => destroyed.Contains(co.Item1));
			destroyed.Clear();
			if (next >= 0)
				Load(next);
		}

		internal static bool Call(MonoBehaviour c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, null);
			return m != null;
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform = new Transform();
		public List<MonoBehaviour> components = new List<MonoBehaviour>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(go => go.name == name);
		}

		public MonoBehaviour GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public MonoBehaviour GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public MonoBehaviour AddComponent(Type type)
		{
			MonoBehaviour c = (MonoBehaviour)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string method)
		{
			if (components.Count(c => Engine.Call(c, method)) == 0)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		internal bool started;

		public AudioSource audio
		{
			get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); }
		}

		/// <summary>
		/// Runs the routine to its first yield now; the frame loop resumes it once a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.coroutines.Add((gameObject, routine));
		}

		public static GameObject Instantiate(GameObject original)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = original.transform.position;
			clone.transform.localScale = original.transform.localScale;
			foreach (MonoBehaviour c in original.components)
			{
				MonoBehaviour copy = (MonoBehaviour)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return clone;
		}

		public static void Destroy(GameObject obj)
		{
			Engine.destroyed.Add(obj);
		}
	}

	/// <summary>
	/// No hierarchy here, so the local position is the position.
	/// </summary>
	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}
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

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Clamp01(float value)
		{
			return Math.Clamp(value, 0f, 1f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float unscaledDeltaTime;

		public static float deltaTime
		{
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	public static class Resources
	{
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static GameObject Load(string path)
		{
			return prefabs[path];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public class AudioClip
	{
		public string name;

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : MonoBehaviour
	{
		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (AudioListener.volume > 0)
				Debug.Log(gameObject.name + " sound " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel(int level)
		{
			Engine.next = level;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open " + url);
		}
	}

	/// <summary>
	/// An orthographic camera ten units high, centred on its position.
	/// </summary>
	public class Camera : MonoBehaviour
	{
		public static Camera main;

		public Camera()
		{
			main = this;
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = gameObject.transform.position;
			float unit = 10f / Screen.height;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}
}
