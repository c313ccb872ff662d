// Stand-in for the Unity engine (UnityEngine.dll), not Unity's code: the player loop (scenes by
// build index, frames, messages, coroutines, timers, contacts) and the static services the game's
// scripts call. No physics or rendering: host/ says what the player touches and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Seconds of one frame at time scale 1.
		/// </summary>
		public const float step = 0.02f;

		/// <summary>
		/// Every object of the loaded scene, in the order it was made.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// What the engine and the stand-ins print (ads, addresses, exceptions), until read.
		/// </summary>
		public static readonly List<string> printed = new List<string>();

		public static bool quit;

		/// <summary>
		/// Counts scene loads, so the start can tell that one happened.
		/// </summary>
		public static int loads;

		internal static int loadedLevel = -1;

		internal static string sceneName;

		internal static int pending = -1;

		class Timer
		{
			public double due;
			public MonoBehaviour owner;
			public Action action;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<GameObject, GameObject>> contacts = new List<KeyValuePair<GameObject, GameObject>>();
		static bool building;
		static double time;
		static int frame;

		/// <summary>
		/// Registers what builds the scene with this build index and name.
		/// </summary>
		public static void AddScene(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int IndexOf(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> scene in scenes)
			{
				if (scene.Value.Key == name)
				{
					return scene.Key;
				}
			}
			return -1;
		}

		/// <summary>
		/// A fresh start: no scene, time scale and volume 1, PlayerPrefs read from prefsFile, else
		/// from the file named by PLAYERPREFS_FILE, else playerprefs.txt here.
		/// </summary>
		public static void Reset(string prefsFile)
		{
			Unload();
			loadedLevel = -1;
			quit = false;
			time = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			printed.Clear();
			PlayerPrefs.Load(prefsFile ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
		}

		static void Unload()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
			}
			objects.Clear();
			timers.Clear();
			routines.Clear();
			contacts.Clear();
			pending = -1;
		}

		/// <summary>
		/// Replaces the scene now: the old objects are gone, the new ones are built and woken.
		/// </summary>
		public static void Load(int index)
		{
			Unload();
			loadedLevel = index;
			sceneName = scenes[index].Key;
			loads++;
			building = true;
			scenes[index].Value();
			building = false;
			foreach (GameObject go in objects.ToArray())
			{
				Wake(go);
			}
		}

		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy)
			{
				return;
			}
			if (!go.awake)
			{
				go.awake = true;
				foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
				{
					Send(behaviour, "Awake");
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Wake(go.transform.GetChild(i).gameObject);
			}
		}

		/// <summary>
		/// One frame: Start where due, then (unless paused) FixedUpdate and trigger stays, Update,
		/// coroutines, Invoke and delayed Destroy, LateUpdate, and a scene load that was asked for.
		/// </summary>
		public static void Step()
		{
			Input.NextFrame();
			time += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour behaviour in Live())
			{
				if (!behaviour.started && Alive(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			if (Time.timeScale > 0f)
			{
				Each("FixedUpdate");
				foreach (KeyValuePair<GameObject, GameObject> contact in contacts.ToArray())
				{
					Contact(contact.Key, contact.Value, "OnTriggerStay");
				}
			}
			Each("Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(routine);
				}
				else if (routine.frame < frame && time >= routine.due)
				{
					Advance(routine);
				}
			}
			foreach (Timer timer in timers.ToArray())
			{
				if (time >= timer.due && timers.Remove(timer) && (timer.owner == null || timer.owner))
				{
					timer.action();
				}
			}
			Each("LateUpdate");
			if (pending >= 0)
			{
				Load(pending);
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				live.AddRange(go.GetComponents<MonoBehaviour>());
			}
			return live;
		}

		static bool Alive(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour behaviour in Live())
			{
				if (behaviour.started && Alive(behaviour))
				{
					Send(behaviour, message);
				}
			}
		}

		/// <summary>
		/// Calls the method of that name, public or private, if the script has one taking these
		/// arguments; an exception it throws is printed and the game goes on.
		/// </summary>
		public static void Send(Component target, string message, params object[] args)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method == null || method.GetParameters().Length != args.Length)
			{
				return;
			}
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(type.Name + "." + message, e.InnerException);
			}
		}

		static void Report(string where, Exception e)
		{
			Print("exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		public static void Print(string line)
		{
			printed.Add(line);
		}

		internal static void Schedule(float delay, MonoBehaviour owner, Action action)
		{
			timers.Add(new Timer { due = time + delay, owner = owner, action = action });
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			routine.frame = frame;
			try
			{
				if (!routine.body.MoveNext())
				{
					routines.Remove(routine);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(routine);
				Report(routine.owner.GetType().Name + " coroutine", e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait != null ? wait.seconds : 0f);
		}

		internal static void DestroyNow(Object obj)
		{
			Component component = obj as Component;
			if (component != null)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			Erase(go);
		}

		static void Erase(GameObject go)
		{
			go.destroyed = true;
			foreach (Component component in go.components)
			{
				component.destroyed = true;
			}
			objects.Remove(go);
			contacts.RemoveAll(c => c.Key == go || c.Value == go);
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Erase(go.transform.GetChild(i).gameObject);
			}
		}

		/// <summary>
		/// a begins touching b: both get OnTriggerEnter now and OnTriggerStay each step after.
		/// </summary>
		public static void Touch(GameObject a, GameObject b)
		{
			KeyValuePair<GameObject, GameObject> contact = new KeyValuePair<GameObject, GameObject>(a, b);
			if (!contacts.Contains(contact))
			{
				contacts.Add(contact);
				Contact(a, b, "OnTriggerEnter");
			}
		}

		public static void Leave(GameObject a, GameObject b)
		{
			if (contacts.Remove(new KeyValuePair<GameObject, GameObject>(a, b)))
			{
				Contact(a, b, "OnTriggerExit");
			}
		}

		public static void Hit(GameObject a, GameObject b)
		{
			Message(a, "OnCollisionEnter", new Collision { gameObject = b });
			Message(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		static void Contact(GameObject a, GameObject b, string message)
		{
			Message(a, message, b.GetComponent<Collider>());
			Message(b, message, a.GetComponent<Collider>());
		}

		static void Message(GameObject go, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
			{
				if (Alive(behaviour))
				{
					Send(behaviour, message, argument);
				}
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// The fixed frame step times the time scale, so 0 while paused.
		/// </summary>
		public static float deltaTime
		{
			get { return Engine.step * timeScale; }
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>
		/// True in the one frame after the key was pressed.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>
	/// Ints and floats by key; a missing key reads 0. Every Set writes the whole file at once.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.IndexOf('=');
					if (split > 0)
					{
						values[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
			}
		}

		static string Get(string key, string type)
		{
			string value;
			return values.TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(type.Length) : "0";
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key)
		{
			return int.Parse(Get(key, "int:"), CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "int:" + value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			return float.Parse(Get(key, "float:"), CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "float:" + value.ToString("R", CultureInfo.InvariantCulture));
		}
	}

	public static class Application
	{
		public static int loadedLevel
		{
			get { return Engine.loadedLevel; }
		}

		/// <summary>
		/// The scene is switched at the end of this frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open URL " + url);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			int index = Engine.IndexOf(sceneName);
			if (index < 0)
			{
				Engine.Print("scene '" + sceneName + "' couldn't be loaded");
				return;
			}
			Engine.pending = index;
		}

		/// <summary>
		/// Only one scene is ever loaded, so every index names it.
		/// </summary>
		public static Scene GetSceneAt(int index)
		{
			return new Scene { name = Engine.sceneName };
		}
	}
}
