// Stand-in for the Unity engine, not Unity: only the members that src/ and example/ call, doing for
// these scripts what the engine does, on a simulated clock. Engine is the part that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {
	/// <summary>
	/// The frame loop, the scene registry and the click entry of the event system.
	/// </summary>
	public static class Engine {
		const double frameTime = 0.02;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static bool quit;
		public static KeyCode held;
		internal static AsyncOperation loading;
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;
		static double time;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public int frame;
			public double wake;
		}

		public static void Reset() {
			objects.Clear();
			routines.Clear();
			loading = null;
			quit = false;
			held = KeyCode.None;
			frame = 0;
			time = 0;
		}

		/// <summary>
		/// Runs frames until one starts and ends with no coroutine, scene load or first Start waiting,
		/// so that every Update has seen the result.
		/// </summary>
		public static void Run() {
			for (int n = 0; !quit && n < 100000; n++) {
				bool busy = Busy();
				Frame();
				if (!busy && !Busy()) break;
			}
		}

		static bool Busy() => routines.Count > 0 || loading != null || Behaviours().Any(m => !m.started && Live(m));

		public static void Frame() {
			var all = Behaviours().ToList();
			foreach (var m in all)
				if (!m.awoken && m.gameObject.activeInHierarchy) {
					m.awoken = true;
					Call(m, "Awake");
				}
			foreach (var m in all)
				if (m.awoken && !m.started && Live(m)) {
					m.started = true;
					if (Call(m, "Start") is IEnumerator start) m.StartCoroutine(start);
				}
			foreach (var m in all)
				if (m.started && Live(m)) Call(m, "Update");
			foreach (var r in routines.ToList())
				if (r.owner.gameObject.destroyed || r.frame <= frame && r.wake <= time + 1e-6 && !Step(r)) routines.Remove(r);
			if (loading != null && loading.allowSceneActivation) {
				var op = loading;
				loading = null;
				foreach (var o in objects) o.destroyed |= !Root(o).kept;
				objects.RemoveAll(o => o.destroyed);
				scene = op.scene;
				scenes[scene]();
				op.progress = 1f;
				op.isDone = true;
			}
			else if (loading != null) loading.progress = 0.9f;
			held = KeyCode.None;
			frame++;
			time = frame * frameTime;
		}

		/// <summary>
		/// As the event system: only an active, enabled, interactable button that no click-catching
		/// image drawn after it covers. Layout is not kept, so such an image counts as full screen.
		/// </summary>
		public static bool Clickable(GameObject go) {
			var button = go.GetComponent<Button>();
			return button != null && button.enabled && button.interactable && go.activeInHierarchy
				&& !objects.Skip(objects.IndexOf(go) + 1).Any(o => o.activeInHierarchy && !o.transform.IsChildOf(go.transform)
					&& o.GetComponent<Button>() == null && o.GetComponent<Image>() is Image i && i.enabled && i.raycastTarget);
		}

		public static bool Click(string name) {
			var go = GameObject.Find(name);
			if (go == null || !Clickable(go)) return false;
			Safe(go.GetComponent<Button>().onClick.Invoke);
			return true;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator it) {
			var r = new Routine { owner = owner, it = it };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r) {
			bool more = false;
			Safe(() => more = r.it.MoveNext());
			r.frame = frame + 1;
			// Any yielded value other than WaitForSeconds resumes on the next frame here; in
			// Unity, yielding an AsyncOperation waits until it is done.
			r.wake = time + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
			return more;
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();

		static bool Live(MonoBehaviour m) => !m.gameObject.destroyed && m.enabled && m.gameObject.activeInHierarchy;

		static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

		/// <summary>
		/// The engine finds these methods even when they are private.
		/// </summary>
		static object Call(MonoBehaviour m, string method) {
			object result = null;
			var info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (info != null) Safe(() => result = info.Invoke(m, null));
			return result;
		}

		/// <summary>
		/// As in the engine, an exception in a script is logged and the game goes on.
		/// </summary>
		static void Safe(Action action) {
			try {
				action();
			}
			catch (Exception e) {
				Console.Error.WriteLine("Exception: " + (e.InnerException ?? e));
			}
		}
	}

	public class Object {
		public string name;

		public static void DontDestroyOnLoad(Object target) {
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType(Type type) =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();

		/// <summary>
		/// Unity also accepts components and delays destruction to the end of the frame; this stub
		/// casts to GameObject and removes the object and all its children at once.
		/// </summary>
		public static void Destroy(Object obj) {
			var go = (GameObject)obj;
			foreach (var o in Engine.objects) o.destroyed |= o.transform.IsChildOf(go.transform);
			Engine.objects.RemoveAll(o => o.destroyed);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// An AudioSource plays its clip when its object is activated.
		/// </summary>
		public void SetActive(bool value) {
			bool activated = value && !activeSelf;
			activeSelf = value;
			if (activated && activeInHierarchy)
				foreach (var source in components.OfType<AudioSource>())
					if (source.clip != null) source.Play();
		}

		/// <summary>
		/// Unity calls Awake inside AddComponent when the object is active; here Awake waits for
		/// the next Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale;
		public Quaternion rotation;

		public bool IsChildOf(Transform other) => this == other || parent != null && parent.IsChildOf(other);
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		internal string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class Animator : Behaviour { }

	public class ParticleRenderer : Component {
		public Material material;
	}

	public class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	/// <summary>
	/// Sound is reported as text.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() => Console.WriteLine("sound: " + clip.name + (AudioListener.volume == 0 ? " (muted)" : ""));
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public static class Application {
		public static void OpenURL(string url) => Console.WriteLine("open: " + url);

		public static void Quit() => Engine.quit = true;
	}

	/// <summary>
	/// Kept in a small file in the folder the program runs from.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() => File.Delete(file);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKey(KeyCode key) => Engine.held == key;
	}

	/// <summary>
	/// The art is missing: every load returns a blank placeholder named after the file.
	/// </summary>
	public static class Resources {
		/// <summary>
		/// Unity returns null for a path with no asset of that type; here every path gives an
		/// object.
		/// </summary>
		public static T Load<T>(string path) where T : Object, new() => new T { name = path.Substring(path.LastIndexOf('/') + 1) };
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}
}
