// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI) and for the
// achievements service behind Social.ReportProgress. It holds only what the game's scripts use,
// plus what a host needs to play Unity's part: new GameObject(name), AddComponent, SendMessage,
// keys held down, and what Application was asked to do. No rendering, physics or sound output.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every scene object; as a bool it tells whether the object exists.
	/// </summary>
	public class Object
	{
		public string name;

		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}

		/// <summary>
		/// Copies a GameObject: its name, tag, active state, position and components.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeInHierarchy);
			copy.transform.position = source.transform.position;
			foreach(Component component in source.components)
			{
				copy.components.Add(component.CopyTo(copy));
			}
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
	}

	/// <summary>
	/// An object of the loaded scene: its components, transform, tag and active state.
	/// </summary>
	public class GameObject : Object
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public string tag = "Untagged";
		public Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method, private or public, on every component that has it, as the engine does
		/// for Awake, Start, Update and the physics messages. An inactive object gets no message.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if(!active)
				return;
			foreach(Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null)
					method.Invoke(component, value == null ? null : new object[] { value });
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(gameObject => gameObject.active && gameObject.tag == tag);
		}

		internal static void UnloadScene()
		{
			scene.Clear();
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		/// <summary>
		/// The object's AudioSource, as the engine's old shortcut gave it.
		/// </summary>
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>
	/// A component that can be switched off.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Base of the game's scripts.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>
	/// Plays a sound: a disabled source or an inactive object plays nothing.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = enabled && gameObject.activeInHierarchy;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// Marks an object that the physics can touch.
	/// </summary>
	public class Collider : Component
	{
	}

	/// <summary>
	/// What OnCollisionEnter receives: the object that hit.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	/// <summary>
	/// Where an object stands and how it is turned.
	/// </summary>
	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulers)
		{
			eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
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
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// The keyboard: the host holds a key down by adding it to heldKeys.
	/// </summary>
	public static class Input
	{
		public static readonly List<KeyCode> heldKeys = new List<KeyCode>();
		static readonly List<KeyCode> heldAtLastCheck = new List<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return heldKeys.Contains(key);
		}

		/// <summary>
		/// True only at the first check, one a frame, that finds the key held: once a press.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			bool down = GetKey(key) && !heldAtLastCheck.Contains(key);
			heldAtLastCheck.Remove(key);
			if(GetKey(key))
				heldAtLastCheck.Add(key);
			return down;
		}
	}

	/// <summary>
	/// Records what the game asked of the application; the host builds the level that LoadLevel named.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName, openedURL;
		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			GameObject.UnloadScene();
			loadedLevelName = name;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	/// <summary>
	/// Stored settings, kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>
		/// A key that was never set reads as defaultValue.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	/// <summary>
	/// The achievements service: each report is written to the console, nothing is sent.
	/// </summary>
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Achievements: progress " + progress + " on " + achievementID);
			callback(true);
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// A line of text on screen.
	/// </summary>
	public class Text : Behaviour
	{
		public string text;
	}
}
