// Stand-in for the Unity engine, which cannot run outside its editor and players: only the
// members that the game's scripts call, doing the work that Unity does for them, and PlayerLoop,
// a small player loop that holds the scenes and runs their frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		public List<Component> components = new List<Component>();

		/// <summary>
		/// A new object belongs to the scene that is being built or is loaded.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return PlayerLoop.objects.Find(o => o.active && o.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// The first script of that type on an active object of the loaded scene.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject o in PlayerLoop.objects)
			{
				T found = o.GetComponent<T>();
				if (o.activeSelf && found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePosition = 14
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

		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// Turns forward (0, 0, 1) to the direction with y up: a pitch about x, then a yaw about y.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			double angle = Math.Acos(Math.Min(1, Math.Abs(dot)));
			double fromA = 1 - t, toB = t;
			if (angle > 1e-6)
			{
				fromA = Math.Sin((1 - t) * angle) / Math.Sin(angle);
				toB = Math.Sin(t * angle) / Math.Sin(angle);
			}
			// The shorter way round: -b is the same rotation as b.
			toB *= dot < 0 ? -1 : 1;
			return new Quaternion((float)(fromA * a.x + toB * b.x), (float)(fromA * a.y + toB * b.y), (float)(fromA * a.z + toB * b.z), (float)(fromA * a.w + toB * b.w));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 turn = Vector3.Cross(axis, v) * 2;
			return v + turn * q.w + Vector3.Cross(axis, turn);
		}
	}

	/// <summary>
	/// Kept in memory while the program runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static string loadedLevelName { get { return PlayerLoop.sceneNames[PlayerLoop.scene]; } }
		public static int loadedLevel { get { return PlayerLoop.scene; } }

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			LoadLevel(PlayerLoop.sceneNames.IndexOf(name));
		}

		public static void LoadLevel(int index)
		{
			PlayerLoop.pending = index;
		}

		public static void Quit()
		{
			if (quitting != null)
			{
				quitting();
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return PlayerLoop.keys.Contains(key);
		}
	}

	/// <summary>
	/// Writes to standard error, as Unity keeps its log apart from the screen.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// The scenes in build order, the loaded scene's objects, and the frame that Unity runs.
	/// </summary>
	public static class PlayerLoop
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<string> sceneNames = new List<string>();
		static List<Action> builders = new List<Action>();
		internal static int scene = -1;
		internal static int pending = -1;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static void AddScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders.Add(build);
		}

		/// <summary>
		/// The old scene's objects are destroyed and go, and the new scene's are built.
		/// </summary>
		public static void Load(int index)
		{
			Each("OnDestroy");
			scene = index;
			pending = -1;
			objects = new List<GameObject>();
			touching.Clear();
			builders[index]();
		}

		/// <summary>
		/// Start on the scripts that have not started, then the triggers of colliders that have
		/// come within one unit of each other, then Update; a scene load waits for the frame's end.
		/// Returns whether the frame loaded a scene.
		/// </summary>
		public static bool Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Each("Start");
			List<GameObject> bodies = objects.FindAll(o => o.activeSelf && o.GetComponent<Collider>() != null);
			for (int i = 0; i < bodies.Count; i++)
			{
				for (int j = i + 1; j < bodies.Count; j++)
				{
					Vector3 apart = bodies[i].transform.position - bodies[j].transform.position;
					if (apart.x * apart.x + apart.y * apart.y + apart.z * apart.z > 1)
					{
						touching.Remove((bodies[i], bodies[j]));
					}
					else if (touching.Add((bodies[i], bodies[j])))
					{
						Trigger(bodies[i], bodies[j]);
						Trigger(bodies[j], bodies[i]);
					}
				}
			}
			Each("Update");
			bool loads = pending >= 0;
			if (loads)
			{
				Load(pending);
			}
			return loads;
		}

		static void Each(string message)
		{
			foreach (GameObject o in objects.ToArray())
			{
				foreach (Component c in o.components.ToArray())
				{
					MonoBehaviour script = c as MonoBehaviour;
					// Start only on a script that has not started, everything else only after it.
					if (script != null && o.activeSelf && script.enabled && script.started == (message != "Start"))
					{
						script.started = true;
						Send(script, message);
					}
				}
			}
		}

		static void Trigger(GameObject o, GameObject other)
		{
			foreach (Component c in o.components.ToArray())
			{
				if (c is MonoBehaviour script)
				{
					Send(script, "OnTriggerEnter", other.GetComponent<Collider>());
				}
			}
		}

		/// <summary>
		/// Calls a script's method by name, as Unity does; an exception from it is printed and the
		/// game goes on.
		/// </summary>
		public static void Send(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
			{
				return;
			}
			try
			{
				found.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
