// Stand-in for the Unity engine: only the members that src/ calls, doing plainly what Unity does with
// them, and one member of its own, Engine.Step, the frame step through which the host's part is played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public struct Drawn { public string kind, name; public Rect rect; }

		// What GUI drew in the last frame, in order; the scene builder, called with the index of a loaded level.
		public static List<Drawn> drawn = new List<Drawn>();
		public static Action<int> buildScene;
		public static bool quit;

		internal class Pending { public MonoBehaviour target; public string method; public float time, repeat; }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> added = new List<MonoBehaviour>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static int levelToLoad = -1;
		internal static KeyCode keyUp;
		static float tapX, tapY;
		static bool tapTaken;
		static string pass;

		// One frame: the time step, a tap at (tapX, tapY) in GUI pixels (none when negative), a key released,
		// and the physics' trigger messages, sent after Start as in Unity's frame.
		public static void Step(float deltaTime, float tapX = -1, float tapY = -1, KeyCode keyUp = KeyCode.None, Action physics = null)
		{
			// Stored raw here; Unity smooths this value over recent frames.
			Time.smoothDeltaTime = deltaTime;
			Time.time += deltaTime * Time.timeScale;
			Time.frameCount++;
			Engine.tapX = tapX;
			Engine.tapY = tapY;
			tapTaken = tapX < 0 || tapY < 0;
			Engine.keyUp = keyUp;
			drawn.Clear();
			var starting = added.ToList();
			added.Clear();
			starting.ForEach(b => b.Call("Awake"));
			starting.ForEach(b => b.Call("Start"));
			physics?.Invoke();
			foreach (var due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
			{
				if (due.repeat > 0)
					due.time += due.repeat;
				else
					invokes.Remove(due);
				due.target.Call(due.method);
			}
			// As in Unity, OnGUI runs once for each GUI event of the frame: the layout, the tap and the repaint.
			foreach (var p in tapTaken ? new[] { "Layout", "Repaint" } : new[] { "Layout", "MouseUp", "Repaint" })
			{
				pass = p;
				foreach (var b in Live().OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
					b.Call("OnGUI");
			}
			if (levelToLoad >= 0)
			{
				objects.Clear();
				added.Clear();
				invokes.Clear();
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				buildScene?.Invoke(Application.loadedLevel);
			}
		}

		internal static IEnumerable<Component> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

		internal static bool Button(Rect r, string name)
		{
			Draw("button", name, r);
			if (pass != "MouseUp" || tapTaken || tapX < r.x || tapX >= r.x + r.width || tapY < r.y || tapY >= r.y + r.height)
				return false;
			return tapTaken = true;
		}

		internal static void Draw(string kind, string name, Rect r)
		{
			if (pass == "Repaint")
				drawn.Add(new Drawn { kind = kind, name = name, rect = r });
		}
	}

	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) => o != null;

		public static Object FindObjectOfType(Type type) => Engine.Live().FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>
		/// Only flips the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			// Awake waits for the next Step here, where Unity runs it inside AddComponent.
			if (c is MonoBehaviour b)
				Engine.added.Add(b);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, time = Time.time + time, repeat = repeatRate });

		internal void Call(string methodName, params object[] args)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object { }

	public class Texture : Object { }

	public class AudioSource : Behaviour { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class PlayerPrefs
	{
		// The stand-in's setting: the file of key=value lines that the prefs are read from and saved to.
		public static string path = "playerprefs.txt";
		static string readFrom;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (readFrom != path)
				{
					readFrom = path;
					values = new Dictionary<string, string>();
					foreach (var kv in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(kv => kv.Length == 2) : [])
						values[kv[0].Trim()] = kv[1].Trim();
				}
				return values;
			}
		}

		/// <summary>
		/// Parses whatever string is stored, so a value set with SetString reads back as an int;
		/// Unity keeps the types apart and returns the default for such a key.
		/// </summary>
		public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static void SetString(string key, string value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(path, Values.Select(kv => kv.Key + "=" + kv.Value));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Time
	{
		public static float time, timeScale = 1, smoothDeltaTime;
		public static int frameCount;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480; Unity reports the device's real screen.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => key != KeyCode.None && key == Engine.keyUp;
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			Engine.levelToLoad = index;
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Only sets the flag the host loop and tests read; Unity closes the player.
			Engine.quit = true;
		}

		/// <summary>
		/// Logs the address and opens nothing, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Debug.Log("Activity indicator style " + style);
		public static void StartActivityIndicator() => Debug.Log("Activity indicator started");
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => $"({x:0}, {y:0}, {width:0}, {height:0})";
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
		public GUIStyle button;
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image) => Engine.Draw("texture", image.name, position);
		public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw("label", text, position);
		/// <summary>
		/// Records the style's name and ignores the text, which Unity draws.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) => Engine.Button(position, style.name);
	}

	public static class GUILayout
	{
		// Laid out at the top-left corner; a blank placeholder texture takes no room.
		public static bool Button(Texture image) => Engine.Button(new Rect(0, 0, 0, 0), GUI.skin.button.name);
	}
}
