// Stand-in for the Unity engine (not Unity itself): the frame loop that the host drives, time,
// input, the screen, GUI, the log and scene loading.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the stand-in: it registers the code that builds each scene, sets the
	/// input of the next frame and runs one frame at a time.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Keys held in the next frame ("left", "space", "a", "1", ...).</summary>
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static Vector2 mousePosition;
		public static bool mouseButton;
		/// <summary>What the OnGUI passes drew in the last frame.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>The sounds, animation clips and films that started in the last frame.</summary>
		public static readonly List<string> started = new List<string>();
		public static int frameCount;
		/// <summary>Exceptions that scripts threw; each is logged as the engine does.</summary>
		public static int errors;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		static int fixedSteps;

		public static void Reset()
		{
			objects.Clear(); doomed.Clear(); keys.Clear(); drawn.Clear(); started.Clear();
			mousePosition = new Vector2(0, 0); mouseButton = false;
			frameCount = 0; fixedSteps = 0; errors = 0; pendingLevel = null;
			Time.time = 0; Time.deltaTime = 0;
			Input.Next(keys, false); Input.Next(keys, false);
			Screen.width = 1024; Screen.height = 576;
			Random.seed = 0;
		}

		/// <summary>Builds a scene as the first one the game loads.</summary>
		public static void Boot(string scene)
		{
			Application.loadedLevelName = scene;
			scenes[scene]();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = 1f / 60;
			Time.time = frameCount / 60f;
			Input.Next(keys, mouseButton);
			started.Clear();
			Event.current = new Event { type = EventType.Repaint, mousePosition = mousePosition };
			Each(null);
			int due = (int)(frameCount / 60.0 / 0.02 + 1e-9);
			while (fixedSteps < due) { fixedSteps++; Each("FixedUpdate"); }
			Each("Update");
			foreach (GameObject g in objects.ToArray())
				if (g.active && !g.destroyed)
					foreach (Component c in g.GetComponents(typeof(Animation))) ((Animation)c).Advance(Time.deltaTime);
			drawn.Clear();
			Each("OnGUI");
			foreach (GameObject g in doomed.ToArray()) Remove(g);
			doomed.Clear();
			if (pendingLevel != null)
			{
				foreach (GameObject g in objects.ToArray()) if (!g.transform.Root().gameObject.keep) Remove(g);
				Application.loadedLevelName = pendingLevel;
				pendingLevel = null;
				scenes[Application.loadedLevelName]();
			}
		}

		internal static void Load(string scene) { pendingLevel = scene; }

		internal static void Draw(string what) { drawn.Add(what); }

		internal static void Started(string what) { started.Add(what); }

		static void Remove(GameObject g)
		{
			if (g.destroyed) return;
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			g.transform.parent = null;
		}

		/// <summary>Calls a message on every active behaviour, in the order the objects and their
		/// components were made; each gets Start once before anything else. null runs the Starts.</summary>
		static void Each(string message)
		{
			foreach (GameObject g in objects.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (!g.active || g.destroyed) break;
					if (!c.started && (c is MonoBehaviour || c is Animation))
					{
						c.started = true;
						if (c is Animation) ((Animation)c).AutoPlay();
						else Call(c, Method(c.GetType(), "Start"));
					}
					if (message != null && c is MonoBehaviour && ((MonoBehaviour)c).enabled)
					{
						GUI.tooltip = "";
						GUI.color = Color.white;
						Call(c, Method(c.GetType(), message));
					}
				}
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m;
		}

		/// <summary>As the engine does, an exception in a script is logged and the frame goes on.</summary>
		internal static void Call(Component c, MethodInfo m)
		{
			if (m == null) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e)
			{
				errors++;
				Exception inner = e.InnerException;
				string trace = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
				Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message + " (" + c.name + ", " + trace + ")");
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>At the end of the frame every object not kept by DontDestroyOnLoad goes and the
		/// scene that the host registered under that name is built.</summary>
		public static void LoadLevel(string name) { Engine.Load(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 576;
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public enum KeyCode { Space, Return, F11, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input
	{
		static HashSet<string> now = new HashSet<string>(), before = new HashSet<string>();
		static bool mouseNow, mouseBefore;

		internal static void Next(IEnumerable<string> held, bool mouse)
		{
			before = now;
			now = new HashSet<string>(held);
			mouseBefore = mouseNow;
			mouseNow = mouse;
		}

		static string Name(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.LeftArrow: return "left";
				case KeyCode.RightArrow: return "right";
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				default: return key.ToString().ToLowerInvariant();
			}
		}

		public static bool GetKeyDown(string name) { return now.Contains(name) && !before.Contains(name); }
		public static bool GetKeyUp(string name) { return !now.Contains(name) && before.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }

		public static bool anyKeyDown
		{
			get
			{
				foreach (string k in now) if (!before.Contains(k)) return true;
				return mouseNow && !mouseBefore;
			}
		}

		static float Held(string name) { return now.Contains(name) ? 1f : 0f; }

		/// <summary>-1, 0 or 1: Horizontal is the left and right arrows, Vertical up and down, Jump space.</summary>
		public static float GetAxis(string axis)
		{
			switch (axis)
			{
				case "Horizontal": return Held("right") - Held("left");
				case "Vertical": return Held("up") - Held("down");
				case "Jump": return Held("space");
				default: throw new ArgumentException("Input Axis " + axis + " is not setup.");
			}
		}

		public static bool GetButton(string button) { return GetAxis(button) != 0; }
		public static bool GetButtonUp(string button) { return button == "Jump" && GetKeyUp("space"); }
		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
	}

	public enum EventType { Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
		public Vector2 mousePosition;
	}

	public class GUISkin : Object { }

	public class GUIContent
	{
		public Texture image;
		public string tooltip;
		public GUIContent(Texture image, string tooltip) { this.image = image; this.tooltip = tooltip; }
	}

	/// <summary>Draws nothing: it keeps what each pass drew for the host to print.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		/// <summary>The tooltip of the control under the pointer.</summary>
		public static string tooltip = "";

		public static void Label(Rect position, string text) { Engine.Draw("label \"" + text + "\""); }

		public static void Label(Rect position, GUIContent content)
		{
			if (position.Contains(Event.current.mousePosition)) tooltip = content.tooltip;
			DrawTexture(position, content.image);
		}

		/// <summary>A fully transparent texture leaves nothing to see, so it isn't kept.</summary>
		public static void DrawTexture(Rect position, Texture image)
		{
			if (color.a > 0.05f) Engine.Draw("texture " + image.name + (color.a < 0.95f ? string.Format(" a={0:F1}", color.a) : ""));
		}
	}
}
