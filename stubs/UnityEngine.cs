// Stand-in for the Unity engine: only the members the scripts call, and Engine, which plays Unity's
// part one frame at a time (Awake, Start, Update, coroutines, key presses, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Object: a destroyed one compares equal to null and tests false.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed, kept;		//kept: spared by scene loads (on the GameObject)
		internal GameObject owner;			//the GameObject itself, or the one a component is on

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static T FindObjectOfType<T> () where T : Object { return Engine.all.OfType<T>().LastOrDefault(o => !o.destroyed); }
		public static void DontDestroyOnLoad (Object o) { o.owner.kept = true; }
		/// <summary>
		/// Destroys every object on o's GameObject, even when o is a component; Unity's
		/// DestroyImmediate removes only the component given.
		/// </summary>
		public static void DestroyImmediate (Object o) { Engine.all.ForEach(x => x.destroyed |= ReferenceEquals(x.owner, o.owner)); }
	}

	public class GameObject : Object {
		List<Component> comps = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			owner = this;
			Engine.all.Add(this);
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { name = name, owner = this };
			comps.Add(c);
			Engine.all.Add(c);
			return c;
		}
		public T GetComponent<T> () { return comps.OfType<T>().FirstOrDefault(); }
		public void SetActive (bool value) { activeSelf = value; }
		public static GameObject Find (string name) { return Engine.all.OfType<GameObject>().FirstOrDefault(g => g && g.activeSelf && g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T> () { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	public class Transform : Component {
		Transform p;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent {
			get { return p; }
			set { p?.children.Remove(this); p = value; p?.children.Add(this); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name) { return children.Find(c => c.name == name); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
	}

	public class Texture : Object { }

	public class TextAsset : Object {
		public string text;
		public TextAsset (string text) { this.text = text; }
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds {
		public WaitForSeconds (float seconds) { }
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static KeyCode? down, next;
		public static bool GetKeyDown (KeyCode key) { return down == key; }
	}

	public static class Time {
		public static float deltaTime = 0.1f;	//fixed step
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();	//kept in memory for the run
		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static void OpenURL (string url) { Console.WriteLine("open URL: " + url); }
	}

	/// <summary>
	/// Engine: plays Unity's part. Frame runs one frame; Press presses a key for the next one.
	/// </summary>
	public static class Engine {
		internal static List<Object> all = new List<Object>();	//live objects, oldest first
		static List<(MonoBehaviour owner, IEnumerator steps)> routines = new List<(MonoBehaviour, IEnumerator)>();

		public static void Press (KeyCode key) { Input.next = key; }

		public static void Frame () {
			Input.down = Input.next;
			Input.next = null;
			// Each coroutine steps once a frame whatever it yielded, so a WaitForSeconds waits one
			// frame here, unlike Unity, which waits the given seconds.
			routines.RemoveAll(r => !r.owner || !r.steps.MoveNext());
			foreach(MonoBehaviour b in Live())
				if(!b.awoken) {
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach(MonoBehaviour b in Live())
				if(b.enabled && !b.started) {
					b.started = true;
					if(Call(b, "Start") is IEnumerator steps && steps.MoveNext())
						routines.Add((b, steps));
				}
			foreach(MonoBehaviour b in Live())
				if(b.enabled && b.started)
					Call(b, "Update");
			SceneManagement.SceneManager.EndOfFrame();
		}

		// The behaviours of this moment, each checked as it is reached: a call may destroy or hide the next.
		static IEnumerable<MonoBehaviour> Live () { return all.OfType<MonoBehaviour>().ToList().Where(b => b && b.gameObject.activeSelf); }

		static object Call (MonoBehaviour b, string method) {
			return b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;
		static string next;		//loaded at the end of the frame; a later call wins

		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene () { return active; }
		public static void LoadScene (string sceneName) { next = sceneName; }

		internal static void EndOfFrame () {
			if(next == null)
				return;
			Engine.all.ForEach(o => o.destroyed |= !o.owner.kept);
			Engine.all.RemoveAll(o => o.destroyed);
			active.name = next;
			next = null;
			sceneLoaded?.Invoke(active);
		}
	}
}
