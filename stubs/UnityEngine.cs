// Stand-in for the Unity engine: only the members called here; the scene is a list of objects.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 { public float x, y; }
	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }

	public class GameObject {
		// The running scene.
		public static List<GameObject> scene = new();
		List<Component> components = new();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject() { scene.Add(this); transform = AddComponent<Transform>(); }
		public GameObject gameObject { get { return this; } }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		// Calls the named method, private or not, as the engine does.
		public void SendMessage(string name) { GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null); }
	}

	public class MonoBehaviour : Component {}
	public class Transform : Component { public Vector3 position; }
	public class TextMesh : Component { public string text; }
	public class Collider : Component {}
	public class AudioClip {}

	public class AudioSource : Component {
		public float volume = 1f;
		public AudioClip played;
		/// <summary>
		/// Only remembers the last clip and plays nothing, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { played = clip; }
	}

	public class Camera {
		public static Camera main = new();
		public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = p }; }
	}

	public static class Physics {
		// Hits the Collider of an active object at the ray's origin.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			GameObject o = GameObject.scene.Find(g => g.activeSelf && g.transform.position.Equals(ray.origin));
			hit = new RaycastHit { collider = o?.GetComponent<Collider>() };
			return hit.collider != null;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButtonUp;
		public static bool GetMouseButtonUp(int button) { return mouseButtonUp; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs = new();
		public static string GetString(string key) { return prefs.GetValueOrDefault(key, ""); }
		/// <summary>
		/// Parses the stored string, so a value set with SetString reads back as an int here; Unity
		/// keeps ints and strings apart and would give 0. Missing or unparsable text gives 0.
		/// </summary>
		public static int GetInt(string key) { int.TryParse(GetString(key), out int i); return i; }
		public static float GetFloat(string key) { float.TryParse(GetString(key), out float f); return f; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName, openedURL;
		// Ends the running scene.
		public static void LoadLevel(string name) { GameObject.scene.Clear(); loadedLevelName = name; }
		public static void OpenURL(string url) { openedURL = url; }
	}
}
