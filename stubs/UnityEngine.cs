// A plain stand-in for the Unity engine, which does not run here. It holds only the members that
// src/, the example and the tests call, and Engine.Frame, which plays one frame of the scene the way
// the engine runs scripts. Transforms move without rotation or scale, Instantiate copies a prefab's
// name, tag and children but not its components (the example's prefabs are blank), and the Android
// bridge calls no Java: the ad SDK's calls are written through Debug.Log.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // only == follows Unity's null rule; Equals stays by reference
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original, rotation);
			copy.name += "(Clone)";
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}

		/// <summary>
		/// As in Unity, a component made with new instead of AddComponent has no object behind it and equals null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(Live(a), Live(b));
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		static Object Live(Object obj)
		{
			return obj is Component component && ReferenceEquals(component.gameObject, null) ? null : obj;
		}
	}
#pragma warning restore CS0660, CS0661

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf) Engine.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) foreach (Component component in components.ToList()) Engine.Awake(component);
		}

		/// <summary>
		/// Calls the method of that name on each component, private ones included. Returns whether any
		/// component has it.
		/// </summary>
		public bool SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToList()) received |= Engine.Call(component, methodName, value);
			return received;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(obj => obj.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		Transform mParent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position, as Unity does.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList()) child.parent = null;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Atan(float f) { return (float)System.Math.Atan(f); }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool hasQuit;
		internal static bool loading;

		/// <summary>
		/// The level is built at the end of the frame, as Unity does.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loading = true;
		}

		public static void Quit()
		{
			hasQuit = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { return values.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Screen
	{
		public static int height = 800;
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : System.Attribute
	{
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className) { this.className = className; }

		/// <summary>
		/// Only runOnUiThread is called: the runnable runs at once.
		/// </summary>
		public void Call(string methodName, params object[] args) { ((AndroidJavaRunnable)args[0])(); }

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	/// <summary>
	/// The engine's part that runs the scripts: the scene's objects and one frame step.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		/// <summary>Builds the objects of a level, once the old level's objects are gone.</summary>
		public static System.Action<int> buildScene;
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();

		/// <summary>
		/// Start before a behaviour's first Update, Update on each active behaviour, coroutines whose
		/// wait has passed, delayed Destroy, and last a level change that a script asked for.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> running = scene.Where(obj => obj.activeSelf).SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in running.Where(b => b.enabled && !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in running.Where(b => b.enabled && scene.Contains(b.gameObject))) Call(behaviour, "Update");
			foreach (var waiting in routines.Where(r => r.at <= Time.time).ToList())
			{
				routines.Remove(waiting);
				if (scene.Contains(waiting.owner.gameObject)) Resume(waiting.owner, waiting.routine);
			}
			foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
			{
				destroys.Remove(due);
				Remove(due.obj);
			}
			if (Application.loading)
			{
				Application.loading = false;
				scene.Clear();
				routines.Clear();
				destroys.Clear();
				buildScene(Application.loadedLevel);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
		}

		internal static void Awake(Component component)
		{
			if (component.awoken) return;
			component.awoken = true;
			Call(component, "Awake");
		}

		internal static bool Call(Component component, string methodName, object value = null)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}

		internal static GameObject Copy(GameObject original, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.rotation = rotation;
			foreach (Transform child in original.transform.children)
			{
				Transform childCopy = Copy(child.gameObject, rotation).transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
			}
			return copy;
		}

		static void Remove(GameObject obj)
		{
			foreach (Transform child in obj.transform.children) Remove(child.gameObject);
			scene.Remove(obj);
		}
	}
}
