// Stand-in for the Unity 4 engine (UnityEngine). It is not the engine and draws nothing: it runs the
// game's scripts in frames that Host drives (Start, Update, OnGUI, OnEnable/OnDisable/OnDestroy),
// with coroutines, scenes, objects, animations that only count time, and PlayerPrefs.
// The scenes themselves are not in the sources. So that the scripts run without them, Find of a name
// the scene lacks, GetChild past the last child and GetComponent of a component that an object lacks
// create what the scene would have held.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if(original is GameObject) return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		public static void Destroy(Object obj, float t)
		{
			if(Alive(obj)) Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool keep;
		internal readonly bool inScene;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = (Transform)AddComponent(typeof(Transform));
			if(inScene) Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// Awake is never called anywhere in this stub, so a new script only gets OnEnable
			// here, while Unity calls its Awake first and then OnEnable.
			if(inScene && c is Behaviour) ((Behaviour)c).Call("OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach(Component c in components)
				if(type.IsInstanceOfType(c)) return c;
			return AddComponent(type);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find(string name)
		{
			foreach(GameObject go in Host.objects)
				if(go.name == name) return go;
			// A clone only exists once something made it; anything else is taken as the scene's own.
			return name.EndsWith("(Clone)") ? null : new GameObject(name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where(go => go.tag == tag).ToArray();
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, parent == null || parent.gameObject.inScene);
			copy.tag = tag;
			copy.transform.parentTransform = parent;
			if(parent != null) parent.children.Add(copy.transform);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach(Component c in components.Skip(1))
			{
				Component d = c.Clone();
				d.gameObject = copy;
				copy.components.Add(d);
			}
			foreach(Transform child in transform.children.ToArray())
				child.gameObject.Copy(copy.transform);
			foreach(Behaviour b in copy.components.OfType<Behaviour>())
				if(b.enabled) b.Call("OnEnable");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// World position is just the parent's position plus localPosition, ignoring the
			// parents' rotation and scale, which Unity's Transform.position applies; under a
			// rotated or scaled parent the values differ from the engine's.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform GetChild(int index)
		{
			while(children.Count <= index)
			{
				GameObject child = new GameObject(name + "_" + children.Count, gameObject.inScene);
				child.transform.parentTransform = this;
				children.Add(child.transform);
			}
			return children[index];
		}

		/// <summary>
		/// Moves along world axes, whereas Unity's three-float Translate moves in the object's own
		/// space by default, so on a rotated object it goes another way.
		/// </summary>
		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
	}

	public class Behaviour : Component
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		bool isEnabled = true;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if(value == isEnabled) return;
				isEnabled = value;
				if(gameObject.inScene && !destroyed) Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool Call(string method)
		{
			string key = GetType().FullName + "." + method;
			MethodInfo m;
			if(!methods.TryGetValue(key, out m))
			{
				m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if(m == null) return false;
			m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			return true;
		}

		internal override Component Clone()
		{
			Behaviour b = (Behaviour)base.Clone();
			b.started = false;
			return b;
		}

		internal virtual void Tick(float deltaTime) { }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			c.Step();
			if(!c.done) Host.coroutines.Add(c);
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		/// <summary>The named form: only it can be stopped by name.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
			Coroutine c = StartCoroutine(routine);
			c.method = methodName;
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach(Coroutine c in Host.coroutines)
				if(c.owner == this && c.method == methodName) c.done = true;
		}

		public void StopAllCoroutines()
		{
			foreach(Coroutine c in Host.coroutines)
				if(c.owner == this) c.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		float resumeAt;
		int frame;
		internal bool done;
		internal string method;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		// What a coroutine waits on is never over in the frame it was yielded.
		internal bool Ready()
		{
			if(Host.frameCount <= frame) return false;
			if(wait is WaitForSeconds) return Time.time >= resumeAt;
			if(wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			if(wait is WWW) return ((WWW)wait).isDone;
			if(wait is Coroutine) return ((Coroutine)wait).done;
			return true;
		}

		internal void Step()
		{
			if(!routine.MoveNext()) { done = true; return; }
			wait = routine.Current;
			frame = Host.frameCount;
			if(wait is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
		}
	}

	/// <summary>
	/// The engine's part that a host program plays: it supplies what a named scene holds, runs frames
	/// and passes on the user's keys and button messages. Scene changes, opened URLs, the quit and
	/// the plug-in stand-ins' requests are written to log.
	/// </summary>
	public static class Host
	{
		public static float frameTime = 1f / 30;
		public static Action<string> sceneLoader = delegate { };
		public static List<string> log = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static int frameCount;
		internal static float levelLoadTime;
		internal static float realTime;

		public static void Log(string line) { log.Add(line); }

		/// <summary>A prefab: an object outside the scene that Instantiate copies.</summary>
		public static GameObject Prefab(string name, string tag = "Untagged")
		{
			GameObject go = new GameObject(name, false);
			go.tag = tag;
			return go;
		}

		public static void SetParent(Transform child, Transform parent)
		{
			child.parentTransform = parent;
			parent.children.Add(child);
		}

		public static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.ToArray().SelectMany(go => go.components.OfType<T>()).Where(c => !c.destroyed);
		}

		/// <summary>Loads a scene at once: the others' objects go unless kept, and sceneLoader fills it.</summary>
		public static void LoadScene(string name, bool additive)
		{
			if(!additive)
			{
				foreach(GameObject go in objects.ToArray())
					if(go.transform.parentTransform == null && !go.keep) Remove(go);
				Application.loadedLevelName = name;
				levelLoadTime = Time.time;
			}
			Log((additive ? "scene added: " : "scene: ") + name);
			sceneLoader(name);
		}

		/// <summary>Sends a button's message to every script in the scene that has that method.</summary>
		public static int SendMessage(string method)
		{
			return Live<Behaviour>().Count(b => b.Call(method));
		}

		public static void PressKey(KeyCode key) { keys.Add(key); }

		public static void Run(float seconds)
		{
			for(float t = 0; t < seconds; t += frameTime) Frame();
		}

		/// <summary>
		/// It never calls FixedUpdate or LateUpdate, which Unity calls every frame. OnGUI runs once
		/// per frame here, while Unity calls it once per GUI event, usually several times a frame.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			realTime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Behaviour[] behaviours = Live<Behaviour>().ToArray();
			foreach(Behaviour b in behaviours)
			{
				if(!b.destroyed && b.enabled && !b.started) { b.started = true; b.Call("Start"); }
			}
			foreach(Behaviour b in behaviours)
			{
				if(!b.destroyed && b.enabled && b.started) b.Call("Update");
			}
			foreach(Coroutine c in coroutines.ToArray())
			{
				if(!c.done && c.Ready()) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach(Behaviour b in Live<Behaviour>()) b.Tick(Time.deltaTime);
			foreach(Behaviour b in Live<Behaviour>().ToArray())
			{
				if(b.enabled && b.started) b.Call("OnGUI");
			}
			keys.Clear();
			foreach(KeyValuePair<Object, float> d in destroyQueue.ToArray())
			{
				if(d.Value <= Time.time) { destroyQueue.Remove(d); Remove(d.Key); }
			}
			KeyValuePair<string, AsyncOperation>[] loads = pendingLoads.ToArray();
			pendingLoads.Clear();
			foreach(KeyValuePair<string, AsyncOperation> load in loads)
			{
				LoadScene(load.Key, load.Value != null && load.Value.GetType() == typeof(AdditiveLoad));
				if(load.Value != null) load.Value.isDone = true;
			}
		}

		internal sealed class AdditiveLoad : AsyncOperation { }

		internal static void Remove(Object obj)
		{
			if(!Object.Alive(obj)) return;
			GameObject go = obj as GameObject;
			if(go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				Forget(c);
				return;
			}
			foreach(Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			foreach(Component c in go.components) Forget(c);
			go.destroyed = true;
			objects.Remove(go);
			if(go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
		}

		static void Forget(Component c)
		{
			Behaviour b = c as Behaviour;
			if(b != null && c.gameObject.inScene)
			{
				if(b.enabled) b.Call("OnDisable");
				b.Call("OnDestroy");
				foreach(Coroutine co in coroutines)
					if(co.owner == b) co.done = true;
			}
			c.destroyed = true;
		}

		/// <summary>The PlayerPrefs, a line each.</summary>
		public static IEnumerable<string> Prefs()
		{
			return PlayerPrefs.Values.OrderBy(p => p.Key).Select(p => p.Key + " = " + p.Value);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Load(name, null); }

		public static AsyncOperation LoadLevelAsync(string name) { return Load(name, new AsyncOperation()); }

		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Load(name, new Host.AdditiveLoad()); }

		// A scene change takes effect at the end of the frame.
		static AsyncOperation Load(string name, AsyncOperation operation)
		{
			Host.pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, operation));
			return operation;
		}

		/// <summary>
		/// Only writes the URL to log and opens nothing, unlike Unity, which opens it in the
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Log("open url: " + url); }

		/// <summary>
		/// Only writes quit to log and frames go on, while a built Unity player closes.
		/// </summary>
		public static void Quit() { Host.Log("quit"); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - Host.levelLoadTime; } }
		public static float realtimeSinceStartup { get { return Host.realTime; } }
	}

	/// <summary>
	/// Kept in the file that the setting UNITY_PLAYERPREFS names, so that one launch follows another;
	/// in memory when it is unset.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		internal static Dictionary<string, object> Values
		{
			get
			{
				if(values == null)
				{
					values = new Dictionary<string, object>();
					string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
					if(!string.IsNullOrEmpty(file) && System.IO.File.Exists(file))
					{
						foreach(string line in System.IO.File.ReadAllLines(file))
						{
							string[] part = line.Split('\t');
							if(part[0] == "i") values[part[1]] = int.Parse(part[2]);
							else if(part[0] == "f") values[part[1]] = float.Parse(part[2], System.Globalization.CultureInfo.InvariantCulture);
							else values[part[1]] = part[2];
						}
					}
				}
				return values;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
			if(string.IsNullOrEmpty(file)) return;
			System.IO.File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t"
				+ Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	/// <summary>Random.Range: the int form leaves out its upper bound, the float form includes it.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		public static float Range(float min, float max) { return min + (max - min) * (generator.Next(16777217) / 16777216f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log("log: " + message); }
	}

	public static class Resources
	{
		/// <summary>
		/// Releases nothing and is done at once; in Unity the operation finishes only after unused
		/// assets have been unloaded.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values that the game may overwrite; in Unity these are read-only properties
		/// reporting the real screen.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public enum KeyCode { None, Escape, UpArrow }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }

		public static bool GetKeyDown(string name)
		{
			KeyCode key;
			return (Enum.TryParse(name + "Arrow", true, out key) || Enum.TryParse(name, true, out key)) && GetKeyDown(key);
		}
	}
}
