// The host's part and the program's start: it boots the Start scene as the built game does, then
// plays a script of key presses, one command a line, and prints what happens.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Globalization;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The GUI output of the previous frame, joined the same way Frame joins it, and Frame prints
	/// only when it changes. Boot empties it, so a first frame that draws nothing prints nothing.
	/// </summary>
	static string lastDrawn = "";

	public static void Main(string[] args)
	{
		// Boot comes first because every command runs frames of the loaded scene. The script is
		// the file named by the first argument, or else standard input.
		Boot();
		Run(args.Length > 0 ? File.OpenText(args[0]) : Console.In);
	}

	public static void Boot()
	{
		// The order matters. Reset clears objects, input and time, so a second Boot starts fresh.
		// Boot("Start") looks up the builder that Register adds, and without it the dictionary
		// lookup throws KeyNotFoundException.
		Engine.Reset();
		Scenes.Register();
		Engine.Boot("Start");
		lastDrawn = "";
		Console.WriteLine(Status());
	}

	public static void Run(TextReader script)
	{
		string line;
		while ((line = script.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// KEYS FRAMES (keys joined by +), wait FRAMES, type TEXT, mouse X Y, click X Y,
	/// call OBJECT METHOD ARGS..., print OBJECT; '#' starts a comment.
	/// </summary>
	public static void Command(string line)
	{
		// Everything from the first '#' on is dropped, so a line holding only a comment gives no
		// words and prints no status.
		if (line.IndexOf('#') >= 0) line = line.Substring(0, line.IndexOf('#'));
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			// Holds no keys for the given count. A missing or non-numeric count throws out of
			// Command, and since Run catches nothing, the run ends.
			case "wait": Hold(new string[0], int.Parse(words[1])); break;
			case "type":
				// Takes the text after the word type, with its inner spaces kept. Each character
				// is held one frame and then released for one frame, so a repeated letter still
				// gives a new key-down: "type aa" runs four frames (a, release, a, release).
				foreach (char c in line.Trim().Substring(4).Trim())
				{
					Hold(new[] { c == ' ' ? "space" : c.ToString() }, 1);
					Hold(new string[0], 1);
				}
				break;
			case "mouse":
			case "click":
				// Coordinates parse in the invariant culture. Both commands run exactly one frame,
				// and click holds the button only for that frame, so the next frame sees the
				// release. The position stays set for later frames.
				Engine.mousePosition = new Vector2(Number(words[1]), Number(words[2]));
				Engine.mouseButton = words[0] == "click";
				Frame();
				Engine.mouseButton = false;
				break;
			case "call": Call(words[1], words[2], words.Skip(3).ToArray()); break;
			case "print": Print(words[1]); break;
			// Any other first word is a set of keys joined by +, held together for the count in
			// the second word. For example, "left+space 30" holds both keys for 30 frames.
			default: Hold(words[0].Split('+'), int.Parse(words[1])); break;
		}
		Console.WriteLine(Status());
	}

	/// <summary>
	/// Uses the invariant culture, so "1.5" parses the same way on any system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Hold(string[] keys, int frames)
	{
		// Replaces the held keys rather than adding to them, so nothing carries over from an
		// earlier command.
		Engine.keys.Clear();
		Engine.keys.UnionWith(keys);
		for (int i = 0; i < frames; i++) Frame();
		// Input reads the keys when a frame begins, so clearing here makes the next frame,
		// whichever command runs it, see these keys released. A count of zero runs no frame at
		// all.
		Engine.keys.Clear();
	}

	/// <summary>One frame; what starts playing is printed, and what the GUI draws when it changes.</summary>
	static void Frame()
	{
		Engine.Frame();
		// Engine.Frame empties the started list at its beginning, so this line lists only what
		// began in this frame.
		if (Engine.started.Count > 0) Console.WriteLine("frame " + Engine.frameCount + ": " + string.Join(", ", Engine.started));
		string drawn = string.Join("; ", Engine.drawn);
		if (drawn != lastDrawn) Console.WriteLine("gui: " + (drawn == "" ? "(nothing)" : drawn));
		lastDrawn = drawn;
	}

	public static string Status()
	{
		string status = string.Format(CultureInfo.InvariantCulture, "frame {0} time {1:F2} scene {2}", Engine.frameCount, Time.time, Application.loadedLevelName);
		GameObject lady = GameObject.Find("Lady");
		// Only level scenes build the Lady, so in Start and End the status shows just frame, time
		// and scene. The cast expects her to carry a SimpleMove.
		if (lady)
		{
			SimpleMove move = (SimpleMove)lady.GetComponent(typeof(SimpleMove));
			status += " Lady " + lady.transform.position + " move " + move.CharacterMoveStates + " end " + move.myEndLevelState;
		}
		return status;
	}

	/// <summary>Finds active objects first, then inactive ones.</summary>
	static GameObject Find(string name)
	{
		// Matches by exact name; among inactive objects, the first one made wins.
		return GameObject.Find(name) ?? Engine.objects.FirstOrDefault(g => g.name == name);
	}

	static void Call(string objectName, string method, string[] args)
	{
		GameObject target = Find(objectName);
		if (target == null) { Console.WriteLine("no object " + objectName); return; }
		// Checks every public method of every component. The first method with the right name and
		// argument count is invoked and the search stops there, even if that method throws. Any
		// later method with the same name and count is never reached.
		foreach (Component c in target.GetComponents(typeof(Component)))
			foreach (MethodInfo m in c.GetType().GetMethods())
			{
				ParameterInfo[] parameters = m.GetParameters();
				if (m.Name != method || parameters.Length != args.Length) continue;
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					Type type = parameters[i].ParameterType;
					// A GameObject parameter gets the object of that name through Find. Any other
					// type goes through Convert.ChangeType in the invariant culture, so "2.5"
					// becomes the float 2.5.
					values[i] = type == typeof(GameObject) ? (object)Find(args[i]) : Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
				}
				try
				{
					object result = m.Invoke(c, values);
					Console.WriteLine("called " + c.GetType().Name + "." + method + (m.ReturnType == typeof(void) ? "" : " -> " + Format(result)));
				}
				catch (TargetInvocationException e)
				{
					// Invoke wraps whatever the method throws, so the inner exception is the one
					// printed, as Engine.Call does for frame messages.
					Console.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return;
			}
		Console.WriteLine("no method " + method + " with " + args.Length + " arguments on " + objectName);
	}

	static void Print(string objectName)
	{
		GameObject g = Find(objectName);
		if (g == null) { Console.WriteLine("no object " + objectName); return; }
		Transform t = g.transform;
		Console.WriteLine(g.name + ": position " + t.position + " scale " + t.localScale + " rotation " + t.rotation.eulerAngles + " active " + g.active);
		foreach (Component c in g.GetComponents(typeof(Component)))
		{
			if (c is Transform) continue;
			// DeclaredOnly keeps only the component's own fields, not those of its base classes.
			// The backing fields of auto-properties are skipped.
			string fields = string.Join(", ", c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(f => !f.Name.Contains("k__BackingField")).Select(f => f.Name + "=" + Format(f.GetValue(c))));
			// Audio sources and renderers are summed up by clip, play state, volume, enabled flag
			// and material instead of by their fields.
			if (c is AudioSource) fields = Format(c) + ", volume=" + Format(((AudioSource)c).volume);
			if (c is Renderer) fields = "enabled=" + ((Renderer)c).enabled + ", material=" + Format(((Renderer)c).material);
			Console.WriteLine("  " + c.GetType().Name + ": " + fields);
		}
	}

	static string Format(object value)
	{
		// The order of tests matters. AudioSource and Material are Unity objects, so they must
		// come before the plain-name case. Strings and dictionaries are both enumerable, so they
		// come before the list case. A float prints with up to three decimals: 0.33333 prints as
		// 0.333, and 2 as 2.
		if (value == null) return "null";
		if (value is AudioSource a) return a.name + "(" + Format(a.clip) + (a.isPlaying ? ", playing" : ", stopped") + ")";
		if (value is Material m) return m.name + (m.color.a < 1 ? " " + m.color : "");
		if (value is UnityEngine.Object o) return o.name;
		if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
		if (value is string s) return "\"" + s + "\"";
		if (value is IDictionary d) return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => Format(k) + ": " + Format(d[k]))) + "}";
		if (value is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
