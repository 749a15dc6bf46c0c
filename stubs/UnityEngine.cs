// Stands in for the Unity engine: only the members the project and the example call, plain values that the host sets and advances.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		public int layer;
		public bool active = true;
		public Transform transform;
		private List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public void SetActiveRecursively (bool state) {
			active = state;
			for (int i = 0; i < transform.childCount; ++i) {
				transform.GetChild(i).gameObject.SetActiveRecursively(state);
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public Component GetComponent (string type) {
			foreach (Component component in components) {
				if (component.GetType().Name == type) {
					return component;
				}
			}
			return null;
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (string type) {
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			System.Console.WriteLine(message);
		}
	}

	public class Camera : Behaviour {
	}

	public class Transform : Component {
		public Vector3 localPosition;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children[index];
		}

		// Follows a path of child names such as "a/b/c"; null when a step is absent.
		public Transform Find (string path) {
			Transform found = this;
			foreach (string step in path.Split('/')) {
				Transform next = null;
				foreach (Transform child in found.children) {
					if (child.gameObject.name == step) {
						next = child;
						break;
					}
				}
				if (next == null) {
					return null;
				}
				found = next;
			}
			return found;
		}

		public Transform FindChild (string path) {
			return Find(path);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
	}

	public class Material {
		public Texture2D mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioSource : Behaviour {
		// What the speaker last played, for the host to read back.
		public AudioClip lastPlayedClip;

		public void PlayOneShot (AudioClip clip) {
			lastPlayedClip = clip;
			MonoBehaviour.print("AudioSource.PlayOneShot(" + clip.name + ")");
		}
	}

	public static class Resources {
		// Loads the file at the path under the Resources folder beside the program: a .wav as a
		// sound, any other as a texture; null when there is none.
		public static Object Load (string path) {
			// Unity's Resources.Load loads assets built into the game. This version searches for
			// loose files on disk and uses only the first file that matches name.*.
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			if (!Directory.Exists(folder)) {
				return null;
			}
			string[] files = Directory.GetFiles(folder, name + ".*");
			if (files.Length == 0) {
				return null;
			}
			Object loaded = new Texture2D();
			if (Path.GetExtension(files[0]) == ".wav") {
				loaded = new AudioClip();
			}
			loaded.name = name;
			return loaded;
		}
	}

	public static class Time {
		/// <summary>
		/// These are plain writable fields that the host advances. In Unity, realtimeSinceStartup
		/// and deltaTime are read-only and the engine advances them.
		/// </summary>
		public static float realtimeSinceStartup;
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		// The keys the host holds down this frame.
		public static List<KeyCode> heldKeys = new List<KeyCode>();

		public static bool GetKey (KeyCode key) {
			return heldKeys.Contains(key);
		}
	}

	public enum DeviceType {
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo {
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class Application {
		public static bool isQuitting;

		public static void Quit () {
			// This only sets a flag and prints, whereas Unity's Application.Quit ends the player.
			isQuitting = true;
			MonoBehaviour.print("Application.Quit()");
		}
	}

	// The phone's activity: a stand-in that reports each call made on it.
	public class AndroidJavaObject {
		public static List<string> calls = new List<string>();

		public void Call (string methodName) {
			calls.Add(methodName);
			MonoBehaviour.print("AndroidJavaObject.Call(" + methodName + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) {
		}

		public FieldType GetStatic<FieldType> (string fieldName) {
			// The field name and the class name are both ignored and a new object is returned.
			// Unity's GetStatic reads the named static field of the given Java class.
			return (FieldType)(object)new AndroidJavaObject();
		}
	}
}
