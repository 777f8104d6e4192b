// Stand-in for the Unity engine, not Unity itself: the few members that the game's scripts and the
// player call, a frame loop in place of the host's, and one text line a frame of what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero => new Vector3();
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public override string ToString() => $"({x:0.##},{y:0.##},{z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Vector3 euler;

		// Rotates about z, then x, then y, and keeps the angles it was made from.
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360, cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
			// eulerAngles returns these angles exactly as given, while Unity derives them back
			// from the rotation and wraps them into 0 to 360.
			return new Quaternion { x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz), z = (float)(cy * cx * sz - sy * sx * cz), w = (float)(cy * cx * cz + sy * sx * sz), euler = new Vector3(x, y, z) };
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color(0, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => $"({x},{y},{width},{height})";
	}

	public class Object
	{
		public string name;
		public static implicit operator bool(Object o) => o != null && o.Alive();
		internal virtual bool Alive() => true;
		/// <summary>
		/// Removes the object at once, while Unity destroys at the end of the frame; a component
		/// passed here fails the cast, where Unity would remove only that component.
		/// </summary>
		public static void Destroy(Object o) => GameObject.all.Remove((GameObject)o);
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform;
		public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		internal override bool Alive() => all.Contains(this);
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public static GameObject Find(string name) => all.Find(o => o.active && o.name == name);
		internal static IEnumerable<T> Active<T>() => all.Where(o => o.active).SelectMany(o => o.components.OfType<T>());
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		public void SetActive(bool value) => active = value;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Alive() => gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal virtual string Show() => "";
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 eulerAngles { get => rotation.euler; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => new Vector3(2 * (rotation.x * rotation.z + rotation.w * rotation.y), 2 * (rotation.y * rotation.z - rotation.w * rotation.x), 1 - 2 * (rotation.x * rotation.x + rotation.y * rotation.y));
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal bool started;
		public static void print(object message) => Console.WriteLine(message);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { Coroutine c = new Coroutine { routine = routine }; coroutines.Add(c); c.Step(); return c; }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal bool done;
		internal int frame = -1;

		// Runs on to its next yield, at most once a frame, once what it waits for is over.
		internal void Step()
		{
			if (done || frame == Time.frameCount || Time.time < until || wait is Coroutine c && !c.done)
				return;
			frame = Time.frameCount;
			done = !routine.MoveNext();
			wait = routine.Current;
			until = wait is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public static Texture2D whiteTexture = new Texture2D { name = "white" };
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override string Show() => " tex=" + material.mainTexture?.name;
	}

	public class GUIText : Component
	{
		public string text;
		public Vector2 pixelOffset;
		internal override string Show() => $" text={text} offset={pixelOffset.y}";
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Color color;
		internal override string Show() => $" tex={texture?.name} alpha={color.a:0.##}";
	}

	public class Terrain : Component
	{
		public float detailObjectDensity;
		public static Terrain activeTerrain => GameObject.Active<Terrain>().FirstOrDefault();
		internal override string Show() => $" density={detailObjectDensity:0.##}";
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		internal float distance;
	}

	public static class Physics
	{
		// Colliders are spheres around their objects' positions; the nearest one met within distance is hit.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			foreach (Collider c in GameObject.Active<Collider>())
			{
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				// NaN where the ray's line passes the sphere by, so that both tests fail.
				float half = (float)Math.Sqrt(c.radius * c.radius - Vector3.Dot(to, to) + along * along);
				if (along + half >= 0 && along - half <= hit.distance)
				{
					hit.collider = c;
					hit.distance = Math.Max(0, along - half);
				}
			}
			return hit.collider != null;
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		public static string[] keys = { };
		public static Touch[] touches = { };
		public static bool simulateMouseWithTouches;
		public static int touchCount => touches.Length;
		/// <summary>
		/// True on every frame the word is in keys, while Unity's GetKeyDown is true only in the
		/// frame the key goes down.
		/// </summary>
		public static bool GetKeyDown(string name) => keys.Contains(name);
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Time
	{
		/// <summary>
		/// timeScale is never read: Engine.Frame sets deltaTime straight from its argument, while
		/// Unity scales deltaTime by timeScale.
		/// </summary>
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class QualitySettings
	{
		static int level;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = index;
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		public static Color color;
		internal static List<string> drawn = new List<string>();
		public static void DrawTexture(Rect position, Texture image) => drawn.Add($"gui {image.name} {position} alpha={color.a:0.##}");
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.pending = name;
	}

	// The host's part: the levels by name, the frame loop, and the screen as one line.
	public static class Engine
	{
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pending;

		public static void Load(string name)
		{
			GameObject.all.RemoveAll(o => !o.kept);
			Application.loadedLevelName = name;
			pending = null;
			levels[name]();
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			Time.frameCount++;
			GUI.drawn.Clear();
			// Only Start is called before Update here; Awake and OnEnable, which Unity calls when
			// a component is added or enabled, never run.
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine)
					b.StartCoroutine_Auto(routine);
			}
			// Each frame runs every Update and then one FixedUpdate per behaviour, while Unity
			// runs FixedUpdate on its own fixed step, any number of times per frame and before
			// Update.
			foreach (string step in new[] { "Update", "FixedUpdate" })
				foreach (MonoBehaviour b in Live())
					Call(b, step);
			// Newest first, so that one waiting on a coroutine that ends in this frame goes on in it too.
			foreach (MonoBehaviour b in Live())
				Enumerable.Reverse(b.coroutines.ToList()).ToList().ForEach(c => c.Step());
			foreach (MonoBehaviour b in Live())
			{
				GUI.color = Color.white;
				Call(b, "OnGUI");
			}
			// Like Unity, a level asked for during the frame loads at its end.
			if (pending != null)
				Load(pending);
		}

		public static string Line()
		{
			IEnumerable<string> objects = GameObject.all.Where(o => o.active).Select(o => o.name + string.Concat(o.components.Select(c => c.Show())) + $" yaw={o.transform.eulerAngles.y:0.#} {o.transform.position}");
			return string.Join(" | ", objects.Prepend($"t={Time.time:0.0} {Application.loadedLevelName}").Concat(GUI.drawn));
		}

		static List<MonoBehaviour> Live() => GameObject.Active<MonoBehaviour>().Where(b => b.enabled).ToList();
		static object Call(MonoBehaviour b, string name) => b.GetType().GetMethod(name, Type.EmptyTypes)?.Invoke(b, null);
	}
}
