// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members that the
// game's scripts in src/ and the player call, behaving as the engine does for them. Engine, at the
// bottom, is the host's side: the frame loop, the scene list and the prefab list.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return dead(a) || dead(b) ? dead(a) && dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>A prefab loaded from Resources builds a fresh copy on every call.</summary>
		public static Object Instantiate(Object original) { return ((Prefab)original).build(); }

		/// <summary>
		/// Only a GameObject is accepted here; Unity can also destroy a single component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add(((GameObject)obj, Engine.time + t)); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	/// <summary>What Resources.Load gives for a prefab: Instantiate runs its builder.</summary>
	public class Prefab : Object
	{
		public Func<GameObject> build;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			// Unity gives a new GameObject a plain Transform; here every object gets a
			// RectTransform as its first component, which is what transform reads.
			AddComponent<RectTransform>();
		}

		public RectTransform transform { get { return (RectTransform)components[0]; } }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Awaken();
		}

		void Awaken()
		{
			if (!activeInHierarchy)
				return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				behaviour.awoken = true;
				behaviour.call("Awake");
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Awaken();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name };
			component.gameObject = this;
			components.Add(component);
			Awaken();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy)
				return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public T GetComponentInParent<T>() where T : class
		{
			return GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal void destroy()
		{
			foreach (Transform child in transform.children.ToList())
				child.gameObject.destroy();
			transform.parent?.children.Remove(transform);
			foreach (Component component in components)
				component.destroyed = true;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public RectTransform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// worldPositionStays is ignored, since this stub keeps no positions.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal void call(string method, params object[] args)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
	}

	public class HideInInspector : Attribute { }

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.prefabs.TryGetValue(path, out Func<GameObject> build) ? new Prefab { name = path, build = build } : null;
		}

		/// <summary>The project ships no photos: a photo loads as a blank placeholder named after its path.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			return systemTypeInstance == typeof(Sprite) && path.StartsWith("Photos/") ? new Sprite { name = path } : Load(path);
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static bool isShowingSplashScreen = false;
		public static int targetFrameRate;
		/// <summary>
		/// Unity's internetReachability is a read-only property; here it is a writable field.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Unity gives a platform-specific folder; here the path is always the working directory.
		/// </summary>
		public static string persistentDataPath = ".";
	}

	public static class Time
	{
		/// <summary>
		/// Unity's deltaTime varies from frame to frame; here it is always the fixed 1/30 s step.
		/// </summary>
		public static float deltaTime { get { return Engine.frameTime; } }
		public static float realtimeSinceStartup { get { return Engine.time; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return "RGB(" + r + ", " + g + ", " + b + ")"; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : MonoBehaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.screen.Add("sound: " + clip.name); }
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	/// <summary>A bool parameter set to true moves the animator into the state of that name, where it stays.</summary>
	public class Animator : MonoBehaviour
	{
		public string state;

		public void SetBool(string name, bool value)
		{
			if (value)
				state = name;
		}

		/// <summary>
		/// Unity reports the real state's length; here the length is always 1 second, whatever the
		/// layer or state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = 1 }; }
	}

	/// <summary>The host's side of the engine: scenes, prefabs, the frame loop and what the screen is told.</summary>
	public static class Engine
	{
		public const float frameTime = 1f / 30;
		public static float time;
		public static string scene, nextScene;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Lines the stand-ins put on the screen (sounds, ads) since the host last read them.</summary>
		public static readonly List<string> screen = new List<string>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(GameObject gameObject, float due)> destroys = new List<(GameObject, float)>();

		static List<MonoBehaviour> behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Calls the method on every started behaviour of the active objects, as the engine sends its messages.</summary>
		public static void Send(string method, params object[] args)
		{
			foreach (MonoBehaviour behaviour in behaviours())
				if (behaviour.started && !behaviour.destroyed)
					behaviour.call(method, args);
		}

		public static void Frame()
		{
			time += frameTime;
			foreach (MonoBehaviour behaviour in behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				if (!behaviour.destroyed)
					behaviour.call("Start");
			}
			// Unity runs FixedUpdate on its own fixed timestep, possibly several times or not at
			// all in a frame; here it runs exactly once per frame, before Update.
			Send("FixedUpdate");
			Send("Update");
			foreach (var due in invokes.Where(i => i.due <= time).ToList())
			{
				invokes.Remove(due);
				if (!due.behaviour.destroyed)
					due.behaviour.call(due.method);
			}
			foreach (var due in destroys.Where(d => d.due <= time).ToList())
			{
				destroys.Remove(due);
				if (due.gameObject)
					due.gameObject.destroy();
			}
			if (nextScene != null)
			{
				scene = nextScene;
				nextScene = null;
				foreach (GameObject gameObject in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
					gameObject.destroy();
				scenes[scene]();
			}
		}

		public static void Run(float seconds)
		{
			for (float end = time + seconds - frameTime / 2; time < end;)
				Frame();
		}

		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToList())
				gameObject.destroy();
			invokes.Clear();
			destroys.Clear();
			screen.Clear();
			time = 0;
			scene = nextScene = null;
			Advertisements.Advertisement.Reset();
			admob.Admob.Reset();
		}
	}
}
