// Stand-in for the Unity engine (namespace UnityEngine, old Unity 3/4 API): only the members the
// game's scripts call, written from their callers. No rendering, physics or sound is done: objects,
// components and values are kept so that the scripts run; Host (Host.cs) runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here. Unity's Instantiate also copies components and
			// assets, and this cast throws for them.
			GameObject copy = ((GameObject)original).Clone(null);
			Host.Awake(copy);
			return copy;
		}
		/// <summary>
		/// Only GameObjects are removed at the end of the frame here. A component passed in stays,
		/// unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object ob) { Host.destroying.Add(ob); }

		// as in Unity, a destroyed object equals null
		static bool Alive(Object ob) { return !ReferenceEquals(ob, null) && !ob.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object
	{
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			if (inScene) Host.scene.Add(this);
		}
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Add(new T());
			if (active && Host.scene.Contains(this)) Host.Send(c, "Awake");
			return c;
		}
		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
		}
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray()) Host.Send(c, method, value);
		}
		// Instantiate: the tree again, each component new with its public fields copied
		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
			copy.transform.parent = parent;
			foreach (Component c in components)
			{
				Component n = c is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(c.GetType()));
				foreach (var f in c.GetType().GetFields())
					if (!f.IsStatic) f.SetValue(n, f.GetValue(c) is Array a ? a.Clone() : f.GetValue(c));
			}
			foreach (Transform child in transform) child.gameObject.Clone(copy.transform);
			return copy;
		}
		internal void Kill()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Host.scene.Remove(this);
			transform.parent = null;
			foreach (Transform child in transform) child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		Transform parentTr;
		List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTr; }
			set
			{
				if (parentTr != null) parentTr.children.Remove(this);
				parentTr = value;
				if (value != null) value.children.Add(this);
			}
		}
		/// <summary>
		/// Adds parent offsets only and ignores parent rotation and scale, unlike Unity, which
		/// applies the parent's full transform.
		/// </summary>
		public Vector3 position { get { return parentTr == null ? localPosition : parentTr.position + localPosition; } }
		public void Rotate(float x, float y, float z) { localEulerAngles = localEulerAngles + new Vector3(x, y, z); }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/')) if (t != null) t = t.children.Find(c => c.name == n);
			return t;
		}
		public void DetachChildren()
		{
			foreach (Transform child in this)
			{
				child.localPosition = child.position;
				child.parent = null;
			}
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class TextMesh : Component { public string text; }
	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		/// <summary>
		/// The property name is ignored and the main color is always set, unlike Unity, which sets
		/// the named property.
		/// </summary>
		public void SetColor(string property, Color c) { color = c; }
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string property, Vector2 scale) { mainTextureScale = scale; }
	}
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	// a clip plays 1 s at speed 1
	public class AnimationState { public float speed = 1; }
	public class Animation : Component
	{
		AnimationState state = new AnimationState();
		float timePlay = float.MaxValue;
		/// <summary>
		/// Every clip name gives the same state, and each clip lasts 1 s. Unity uses the named clip
		/// and its own length.
		/// </summary>
		public AnimationState this[string clip] { get { return state; } }
		public void Play() { timePlay = Time.time; }
		public bool isPlaying { get { return (Time.time - timePlay) * state.speed < 1; } }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		// every clip it played, for a run to read
		public List<AudioClip> played { get; } = new List<AudioClip>();
		/// <summary>
		/// Here isPlaying stays true until Stop, even for a non-looping clip. In Unity it turns
		/// false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { played.Add(c); }
	}
	public class AudioListener { public static bool pause; }

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer }
	public class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate;
		public static bool runInBackground;
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/');
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Caprice");
	}
	public class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}
	public class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// The button number is ignored: any button reads as the single click that a run sets.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return Host.click; }
	}
	public class Time
	{
		public static float time;
		public static float deltaTime;
	}

	// Resources/ beside the program: the type comes from the file's extension; a .prefab is text,
	// its first line the root's components, each further line a path below the root and its
	// components; a component may carry public field values (O_Bonus1000 tip=1)
	public class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			if (!loaded.TryGetValue(path, out Object ob))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				ob = File.Exists(file + ".wav") ? new AudioClip() : File.Exists(file + ".png") ? new Texture2D()
					: File.Exists(file + ".mat") ? new Material() : File.Exists(file + ".prefab") ? Prefab(file + ".prefab") : null;
				if (ob != null) ob.name = Path.GetFileName(path);
				loaded[path] = ob;
			}
			return type.IsInstanceOfType(ob) ? ob : null;
		}
		static GameObject Prefab(string file)
		{
			string[] lines = File.ReadAllLines(file);
			GameObject root = new GameObject(null, false);
			AddComponents(root, lines.FirstOrDefault() ?? "");
			foreach (string line in lines.Skip(1))
			{
				Transform t = root.transform;
				string path = line.Split(' ')[0];
				foreach (string n in path.Split('/'))
				{
					Transform child = t.Find(n);
					if (child == null)
					{
						child = new GameObject(n, false).transform;
						child.parent = t;
					}
					t = child;
				}
				AddComponents(t.gameObject, line.Substring(path.Length));
			}
			return root;
		}
		static void AddComponents(GameObject ob, string words)
		{
			Component c = null;
			foreach (string word in words.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pair = word.Split('=');
				if (pair.Length == 2)
				{
					var f = c.GetType().GetField(pair[0]);
					f.SetValue(c, Convert.ChangeType(pair[1], f.FieldType));
				}
				else
				{
					Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(word) ?? a.GetType("UnityEngine." + word)).First(t => t != null);
					c = ob.Add((Component)Activator.CreateInstance(type));
				}
			}
		}
	}

	public class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
	public class Mathf
	{
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct RaycastHit { public BoxCollider collider; }
	public class Physics
	{
		// the nearest BoxCollider of an active object that the segment crosses (slab test)
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = 2;
			foreach (GameObject ob in Host.scene)
			{
				BoxCollider box = ob.active ? ob.GetComponent<BoxCollider>() : null;
				if (box == null) continue;
				Vector3 center = ob.transform.position + box.center;
				float t0 = 0, t1 = 1;
				for (int i = 0; i < 3; i++)
				{
					float d = end[i] - start[i];
					if (d == 0)
					{
						if (Math.Abs(start[i] - center[i]) > box.size[i] / 2) t0 = 2;
						continue;
					}
					float a = (center[i] - box.size[i] / 2 - start[i]) / d;
					float b = (center[i] + box.size[i] / 2 - start[i]) / d;
					t0 = Math.Max(t0, Math.Min(a, b));
					t1 = Math.Min(t1, Math.Max(a, b));
				}
				if (t0 <= t1 && t0 < best)
				{
					best = t0;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}
}
