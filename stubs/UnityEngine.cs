// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, frames and
// coroutines, PlayerPrefs, Screen, Application, Resources and the small value types, with only the
// members the game calls. Nothing is rendered; the host drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// The rotation argument is ignored here, unlike Unity. Awake is called on every copied
		/// MonoBehaviour, even those on inactive objects, unlike Unity, which waits until the
		/// object is active; OnEnable is never called.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(copies);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			foreach (Object item in copies.Values)
			{
				Component component = item as Component;
				if (component == null) continue;
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = field.GetValue(component) as Object;
						if (value != null && copies.ContainsKey(value))
						{
							field.SetValue(component, copies[value]);
						}
					}
				}
			}
			foreach (Object item in copies.Values)
			{
				if (item is MonoBehaviour) Engine.Call((MonoBehaviour)item, "Awake");
			}
			return original is GameObject ? copy : copies[original];
		}

		/// <summary>
		/// Destroying a component here removes its whole GameObject, and does so at once, unlike
		/// Unity, which removes only that component and only at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
			gameObject.transform.parent = null;
			gameObject.Forget();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			// Every GameObject gets a RectTransform here, unlike Unity, which gives a plain
			// Transform to an object made this way.
			transform = new RectTransform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// No OnEnable or OnDisable is called, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		void Attach(Component component)
		{
			component.gameObjectOwner = this;
			components.Add(component);
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// A missing component is added: it stands in for what the scene would have attached.
		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component)) return component;
			}
			return AddComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T) return (T)component;
			}
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.activeSelf ? child.gameObject.GetComponentInChildren<T>() : null;
				if (found != null) return found;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal GameObject CopyTree(Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.tag = tag;
			copy.active = active;
			copy.transform.localScale = transform.localScale;
			copy.transform.localPosition = transform.localPosition;
			((RectTransform)copy.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
			foreach (Component component in components)
			{
				if (component is Transform) continue;
				Component clone = component.Clone();
				copy.Attach(clone);
				copies[component] = clone;
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.CopyTree(copies).transform.parent = copy.transform;
			}
			return copy;
		}

		internal void Forget()
		{
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Forget();
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectOwner;

		public GameObject gameObject
		{
			get { return gameObjectOwner; }
		}

		public Transform transform
		{
			get { return gameObjectOwner.transform; }
		}

		public override string name
		{
			get { return gameObjectOwner.name; }
			set { gameObjectOwner.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObjectOwner.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> routine = new Stack<IEnumerator>();
		internal double wakeAt;
		internal int startFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this };
			coroutine.routine.Push(routine);
			if (Engine.Step(coroutine)) Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			// Setting the parent keeps the local position and scale, unlike Unity's parent setter,
			// which keeps the world position and changes the local values.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	// The host's side of the engine: the frame loop, the live objects, and a reset for tests.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time;
		internal static int frame;

		public static void Call(MonoBehaviour script, string method)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null) info.Invoke(script, null);
		}

		// Runs one segment of a coroutine; false once it has ended.
		internal static bool Step(Coroutine coroutine)
		{
			while (coroutine.routine.Count > 0)
			{
				IEnumerator routine = coroutine.routine.Peek();
				if (!routine.MoveNext())
				{
					coroutine.routine.Pop();
					continue;
				}
				if (routine.Current is IEnumerator)
				{
					coroutine.routine.Push((IEnumerator)routine.Current);
					continue;
				}
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// Any yield other than WaitForSeconds, WaitForEndOfFrame included, resumes on the
				// next frame, unlike Unity, which resumes WaitForEndOfFrame at the end of the same
				// frame.
				coroutine.wakeAt = time + (wait == null ? 0 : wait.seconds) - 1e-6;
				coroutine.startFrame = frame;
				return true;
			}
			return false;
		}

		// One frame: Update on the scripts of active objects, then the coroutines whose wait is over.
		public static void Frame()
		{
			frame++;
			time += Time.deltaTime;
			// Neither Start nor LateUpdate is ever called here, unlike Unity.
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!gameObject.activeInHierarchy || !objects.Contains(gameObject)) continue;
				foreach (Component component in gameObject.components.ToArray())
				{
					MonoBehaviour script = component as MonoBehaviour;
					if (script != null && script.enabled) Call(script, "Update");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!coroutines.Contains(coroutine)) continue;
				GameObject owner = coroutine.owner.gameObject;
				if (!owner.activeInHierarchy || !objects.Contains(owner))
				{
					coroutines.Remove(coroutine);
				}
				else if (coroutine.startFrame < frame && time >= coroutine.wakeAt && !Step(coroutine))
				{
					coroutines.Remove(coroutine);
				}
			}
		}

		public static void Run(float seconds)
		{
			double end = time + seconds - 1e-6;
			while (time < end) Frame();
		}

		// A new start: the player's data stays in its folder and is read again.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			time = 0;
			frame = 0;
			PlayerPrefs.Forget();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Social.Reset();
			AdNetwork.Reset();
			StoreBilling.paid = false;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed, unlike Unity's, which is measured each frame.
		/// </summary>
		public static float deltaTime = 0.02f;

		public static int frameCount
		{
			get { return Engine.frame; }
		}
	}

	// Kept in a file of the data folder, read at the first use after a start and written at each set.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string file
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (!File.Exists(file)) return values;
			foreach (KeyValuePair<string, string> saved in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)))
			{
				string[] typed = saved.Value.Split(':', 2);
				values[saved.Key] = typed[0] == "int" ? int.Parse(typed[1], CultureInfo.InvariantCulture) : typed[0] == "float" ? float.Parse(typed[1], CultureInfo.InvariantCulture) : (object)typed[1];
			}
			return values;
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set(string key, object value)
		{
			Values()[key] = value;
			Dictionary<string, string> saved = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				saved[pair.Key] = (pair.Value is int ? "int:" : pair.Value is float ? "float:" : "string:") + Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
			}
			File.WriteAllText(file, JsonSerializer.Serialize(saved));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		internal static void Forget() { values = null; }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "crossword");

		// The player's data folder, kept from one start to the next; a test points it at a folder of its own.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it, as Unity does.
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Loads Resources/<path>.* beside the program, as a TextAsset; null when there is none.
		public static T Load<T>(string path) where T : Object
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0) return null;
			// Any type asked for other than TextAsset gives null here, unlike Unity, which loads
			// assets of every type.
			return new TextAsset { name = path, text = File.ReadAllText(files[0]) } as T;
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

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			// A struct with no components, unlike Unity's identity, which is (0, 0, 0, 1).
			get { return new Quaternion(); }
		}
	}

	public struct Rect
	{
		public float width, height;

		/// <summary>
		/// x and y are dropped, unlike Unity's Rect, which keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
			this.width = width;
			this.height = height;
		}

		public Vector2 size
		{
			get { return new Vector2(width, height); }
		}
	}

	public class Sprite : Object
	{
		public Rect rect;
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Neither method does anything here, unlike Unity, which starts and stops the particles.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	// Each sound is a blank clip: playing and stopping it print what was asked.
	public class AudioSource : Behaviour
	{
		public void Play()
		{
			Console.WriteLine("sound: " + name + " play");
		}

		public void Stop()
		{
			Console.WriteLine("sound: " + name + " stop");
		}
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	// Stand-in for the platform's leaderboard service: signs the local user in, keeps the reported
	// scores and prints them when the leaderboard is shown.
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine("leaderboard: local user signed in");
				callback(true);
			}
		}

		static Dictionary<string, long> scores = new Dictionary<string, long>();
		static LocalUser user = new LocalUser();

		public static ILocalUser localUser
		{
			get { return user; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			scores[board] = score;
			Console.WriteLine("leaderboard: " + board + " score " + score + " reported");
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("leaderboard: shown" + (scores.Count == 0 ? ", no scores" : ""));
			foreach (KeyValuePair<string, long> score in scores) Console.WriteLine("leaderboard: " + score.Key + " " + score.Value);
		}

		internal static void Reset()
		{
			scores.Clear();
			user = new LocalUser();
		}
	}
}
