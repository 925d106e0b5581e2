// Stand-in for the Unity engine: not Unity. Unity can't be had here, so this file holds only
// what src/ calls and what the example needs to do the engine's part (EngineHost: frames,
// coroutines, unloading a scene), done plainly. No rendering, physics, audio or input device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.StartRoutine(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			EngineHost.StopRoutine(routine);
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
			{
				EngineHost.behaviours.Add(component as MonoBehaviour);
			}
			Wake();
			return component;
		}

		// As in Unity, Awake runs once, when the behaviour is added to an active object or its object turns on.
		void Wake()
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.awoken)
				{
					behaviour.awoken = true;
					EngineHost.Call(behaviour, "Awake");
				}
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation;

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			float x = worldPosition.x - position.x, y = worldPosition.y - position.y, z = worldPosition.z - position.z;
			float yaw = (float)(Math.Atan2(x, z) * 180.0 / Math.PI);
			float pitch = (float)(-Math.Atan2(y, Math.Sqrt(x * x + z * z)) * 180.0 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0f);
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

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	// Holds the Euler angles in degrees, each in [0, 360), as Unity reports them.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion result;
			result.eulerAngles = new Vector3((x % 360f + 360f) % 360f, (y % 360f + 360f) % 360f, (z % 360f + 360f) % 360f);
			return result;
		}
	}

	public static class PlayerPrefs
	{
		// In memory only; the host may read it.
		public static readonly Dictionary<string, object> stored = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return stored.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			stored[key] = value;
		}

		public static void SetString(string key, string value)
		{
			stored[key] = value;
		}

		public static void DeleteAll()
		{
			stored.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL: " + url);
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("Handheld.Vibrate");
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			clip = oneShot;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;

		// No animation is played here.
		public void SetBool(string name, bool value)
		{
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// What the host (the example, the tests) calls to do the engine's part.
	public static class EngineHost
	{
		class Routine
		{
			public IEnumerator body;
			public float wait;
		}

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();

		// One frame of the given seconds: Update on each enabled behaviour whose object is on, then the coroutines move on.
		public static void Step(float seconds, KeyCode key = KeyCode.None)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Input.keyDown = key;
			Routine[] waiting = routines.ToArray();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, "Update");
				}
			}
			foreach (Routine routine in waiting)
			{
				routine.wait -= Time.deltaTime;
				// A little slack, so that frames of 0.1 s end a wait of 1 s on the tenth.
				if (routines.Contains(routine) && routine.wait <= 0.00001f)
				{
					MoveOn(routine);
				}
			}
			Input.keyDown = KeyCode.None;
		}

		// Drops the behaviours and coroutines of the scene that was loaded.
		public static void UnloadScene()
		{
			behaviours.Clear();
			routines.Clear();
		}

		internal static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null)
			{
				info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static void StartRoutine(IEnumerator body)
		{
			Routine routine = new Routine();
			routine.body = body;
			routines.Add(routine);
			MoveOn(routine);
		}

		internal static void StopRoutine(IEnumerator body)
		{
			routines.RemoveAll(routine => routine.body == body);
		}

		static void MoveOn(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wait = wait != null ? wait.seconds : 0f;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		// Set by the host: the scene that is loaded, and the one the code last asked for (-1 when none).
		public static int activeScene;
		public static int requestedScene = -1;

		public static Scene GetActiveScene()
		{
			Scene scene;
			scene.buildIndex = activeScene;
			return scene;
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			requestedScene = sceneBuildIndex;
		}
	}
}
