// The host program: does Unity's part for the scripts. It loads scene 0 of a build, then reads
// one command a line from standard input and prints what changed (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Counts the Engine.Log entries already printed, so each print shows only the lines added
	/// since the last one; it only grows.
	/// </summary>
	static int logShown;

	/// <summary>
	/// Returns 2 for an unknown build and 0 otherwise. Scene 0 is started, given one frame and
	/// printed before any command is read.
	/// </summary>
	public static int Main(string[] args)
	{
		string buildName = args.Length > 0 ? args[0] : "";
		// Only "golf" and "runner" are accepted; any other argument, or none, gives null.
		List<Scene> build = buildName == "golf" ? Builds.Golf() : buildName == "runner" ? Builds.Runner() : null;
		if (build == null)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- golf|runner");
			return 2;
		}
		// The listeners are attached before Engine.Start, so raises during the first scene's start
		// are already logged.
		listen();
		Engine.Start(build, 0);
		Engine.Frame();
		print();
		string line;
		// The loop ends at end of input or once a command sets Engine.QuitRequested. Blank lines
		// and lines starting with "#" are skipped without being echoed. A failing command prints
		// "error: " and its message, and the state is still printed afterwards.
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try { run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
			print();
			if (Engine.QuitRequested)
			{
				Console.WriteLine("  quit");
				break;
			}
		}
		return 0;
	}

	/// <summary>Logs the raises of the events that no script here listens to, as a listener would receive them.</summary>
	static void listen()
	{
		WarpGameManager.onLandInWater += v => Engine.Log.Add("onLandInWater " + text(v));
		WarpGameManager.onHitFireTrap += () => Engine.Log.Add("onHitFireTrap");
		WarpGameManager.onHeal += v => Engine.Log.Add("onHeal " + text(v));
		MobileInputManager.onMove += d => Engine.Log.Add("onMove " + text(d));
		MobileInputManager.onJump += () => Engine.Log.Add("onJump");
		MobileInputManager.onWarp += () => Engine.Log.Add("onWarp");
		MobileInputManager.onPause += () => Engine.Log.Add("onPause");
	}

	static void run(string[] w)
	{
		// rest is every word after the command, joined by single spaces.
		string rest = string.Join(" ", w.Skip(1));
		object target;
		switch (w[0])
		{
			case "key":
				Engine.Frame(w.Skip(1).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray());
				break;
			case "axis":
				// The axis name is every word but the first and last. For "axis Mouse X 0.5", w
				// has four words, Take(2) gives "Mouse X" and the value is 0.5.
				Engine.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), number(w[w.Length - 1]));
				break;
			case "wait":
				Engine.Wait(number(w[1]));
				break;
			case "click":
				click(w, rest);
				break;
			case "load":
				// A whole-number argument loads by index, any other text loads by name; two frames
				// then run.
				if (int.TryParse(rest, out int index)) Application.LoadLevel(index);
				else Application.LoadLevel(rest);
				Engine.Frame();
				Engine.Frame();
				break;
			case "set":
				// Three words mean a static TYPE.MEMBER and a value: "set Constants.PRACTICE_MODE
				// true". Four or more mean an object, a member and a value made of the remaining
				// words: "set Crate health 5".
				MemberInfo changed = w.Length == 3 ? member(null, w[1], true, out target) : member(find(w[1]), w[2], true, out target);
				assign(target, changed, w.Length == 3 ? w[2] : string.Join(" ", w.Skip(3)));
				break;
			case "get":
				// Two words read a static member; three read a member of a named object.
				MemberInfo shown = w.Length == 2 ? member(null, w[1], false, out target) : member(find(w[1]), w[2], false, out target);
				Console.WriteLine("  " + rest + ": " + text(shown is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)shown).GetValue(target)));
				break;
			case "pref":
				// Text that parses as an integer is saved with SetInt and anything else with
				// SetFloat: "2" becomes an int and "1.5" a float.
				if (int.TryParse(w[2], out int i)) PlayerPrefs.SetInt(w[1], i);
				else PlayerPrefs.SetFloat(w[1], number(w[2]));
				break;
			case "touch":
				// Sends OnTriggerEnter to the first object, passing the second object's Collider;
				// either name missing throws from find.
				find(w[1]).SendMessage("OnTriggerEnter", find(w[2]).GetComponent<Collider>());
				Engine.Frame();
				break;
			case "send":
				// The optional argument is everything after the method name, typed by argument.
				find(w[1]).SendMessage(w[2], w.Length > 3 ? argument(string.Join(" ", w.Skip(3))) : null);
				Engine.Frame();
				break;
			case "call":
				call(w[1], w.Skip(2).ToArray());
				Engine.Frame();
				break;
			case "platform":
				// Parsed case-insensitively; no frame runs after it.
				Engine.Platform = Enum.Parse<RuntimePlatform>(w[1], true);
				break;
			default:
				throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>
	/// Uses the invariant culture, so a dot is the decimal separator whatever the machine's
	/// culture.
	/// </summary>
	static float number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>A scene object by name, the active one first.</summary>
	static GameObject find(string name)
	{
		// GameObject.Find is tried first; failing that, the first object in Engine.Scene() with
		// exactly this name is used. Throws when neither finds one.
		GameObject go = GameObject.Find(name) ?? Engine.Scene().FirstOrDefault(o => o.name == name);
		if (!go) throw new ArgumentException("no object " + name);
		return go;
	}

	static object argument(string s)
	{
		// Tries, in order, an object by that name, a float, a bool and finally the plain string.
		// "1" becomes the float 1 and "true" a bool, unless an object has that name.
		GameObject go = GameObject.Find(s);
		if (go) return go;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(s, out bool b)) return b;
		return s;
	}

	static void click(string[] w, string rest)
	{
		// Exactly two numeric words are screen fractions: "click 0.5 0.25" on an 800x600 screen
		// clicks (400, 150).
		if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			Engine.Click(x * Screen.width, y * Screen.height);
		}
		else
		{
			// Otherwise the first drawn item whose kind contains "Button" and whose text equals
			// rest is clicked at its centre: rect (100, 200, 50, 20) gives (125, 210). If there is
			// no such item, the named object is sent OnClick.
			Drawn button = Engine.Drawn.FirstOrDefault(d => d.kind.Contains("Button") && d.text == rest);
			if (button != null) Engine.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
			else find(rest).SendMessage("OnClick");
		}
		// A second frame, so that the screen printed shows what the click did.
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>A member as Unity's Inspector shows it, and the object that holds it: active, a transform
	/// value or a component's field of an object, or TYPE.MEMBER, a static one, when there is no object.</summary>
	static MemberInfo member(GameObject go, string name, bool writing, out object target)
	{
		// With no object, parts[0] is the type and parts[1] a public static member, inherited ones
		// included. With an object, "active" targets the GameObject itself, "Type.member" targets
		// that component, and a bare name tries the transform, then every component. The first
		// target with a matching field, or failing that a matching property, wins.
		string[] parts = name.Split('.');
		target = null;
		if (go == null)
		{
			MemberInfo m = type(parts[0]).GetMember(parts[1], BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).FirstOrDefault();
			if (m == null) throw new ArgumentException("no static member " + name);
			return m;
		}
		List<object> targets = new List<object>();
		if (name == "active") targets.Add(go);
		else if (parts.Length == 2) targets.Add(go.GetComponent(type(parts[0])));
		else { targets.Add(go.transform); targets.AddRange(componentsOf(go)); }
		foreach (object t in targets)
		{
			if (t == null) continue;
			// Only the last part names the member, so "Damagable.health" and "health" look for the
			// same field, on different targets.
			FieldInfo f = t.GetType().GetField(parts[parts.Length - 1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			PropertyInfo p = f == null ? t.GetType().GetProperty(parts[parts.Length - 1]) : null;
			// When writing, a read-only property is skipped and the search moves on to the next
			// target.
			if (f == null && (p == null || (writing && !p.CanWrite))) continue;
			target = t;
			return (MemberInfo)f ?? p;
		}
		throw new ArgumentException("no member " + name + " on " + go.name);
	}

	static void assign(object target, MemberInfo m, string value)
	{
		// The text is converted to the member's declared type before it is set.
		if (m is FieldInfo f) f.SetValue(target, convert(value, f.FieldType));
		else ((PropertyInfo)m).SetValue(target, convert(value, ((PropertyInfo)m).PropertyType));
	}

	/// <summary>A value as the printout shows it: a Unity object by its name, numbers and vectors as they print.</summary>
	static string text(object value)
	{
		// Unity's bool conversion is false for destroyed objects, so they print "none" like null.
		if (value == null || value is UnityEngine.Object o && !o) return "none";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static IEnumerable<Component> componentsOf(GameObject go)
	{
		// Calls GetComponent once for every Component type in the scripts' assembly except
		// Transform. Missing components are dropped, and Distinct removes a component returned for
		// more than one type.
		return typeof(GameScript).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Component)) && t != typeof(Transform))
			.Select(go.GetComponent).Where(c => c).Distinct();
	}

	static Type type(string name)
	{
		// Tries the name as given, then with "UnityEngine." in front, so "GameScript" and
		// "Collider" both resolve.
		Type t = typeof(GameScript).Assembly.GetType(name) ?? typeof(GameScript).Assembly.GetType("UnityEngine." + name);
		if (t == null) throw new ArgumentException("no type " + name);
		return t;
	}

	static object convert(string value, Type t)
	{
		if (t == typeof(Vector3))
		{
			// "0,1,2" gives (0, 1, 2); values after the third are ignored, and fewer than three
			// throw.
			float[] v = value.Split(',').Select(number).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		if (t.IsEnum) return Enum.Parse(t, value, true);
		// A Unity object type is resolved by finding an object with that name; any other type goes
		// through Convert.ChangeType with the invariant culture.
		if (typeof(UnityEngine.Object).IsAssignableFrom(t)) return find(value);
		return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
	}

	static void call(string target, string[] args)
	{
		// Splits at the last dot, so "Misc.setGold" names type Misc and method setGold. The first
		// public static method with that name and the same number of parameters is invoked.
		int dot = target.LastIndexOf('.');
		MethodInfo m = type(target.Substring(0, dot))
			.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
			.FirstOrDefault(x => x.Name == target.Substring(dot + 1) && x.GetParameters().Length == args.Length);
		if (m == null) throw new ArgumentException("no static method " + target + " with " + args.Length + " arguments");
		object[] values = m.GetParameters().Select((p, i) => convert(args[i], p.ParameterType)).ToArray();
		m.Invoke(null, values);
	}

	static void print()
	{
		// Consecutive identical log lines are merged: three "onJump" entries in a row print once,
		// followed by "(x3)".
		List<string> lines = Engine.Log.Skip(logShown).ToList();
		logShown = Engine.Log.Count;
		for (int i = 0; i < lines.Count; )
		{
			int n = 1;
			while (i + n < lines.Count && lines[i + n] == lines[i]) n++;
			Console.WriteLine("  log: " + lines[i] + (n > 1 ? " (x" + n + ")" : ""));
			i += n;
		}
		// The scene index and name come first, then the time, with the time scale added only when
		// it is not 1.
		Console.WriteLine("  scene: " + Application.loadedLevel + " " + Engine.Build[Application.loadedLevel].name
			+ "  time: " + Time.time.ToString("0.00") + (Time.timeScale != 1 ? " (timeScale " + Time.timeScale + ")" : ""));
		foreach (Drawn d in Engine.Drawn) Console.WriteLine("  gui: " + d);
		foreach (GUITexture g in (GUITexture[])UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			Console.WriteLine("  guitexture: " + g.name + " texture=" + text(g.texture) + " color=" + g.color + " inset=" + g.pixelInset);
		foreach (GUIText g in (GUIText[])UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			Console.WriteLine("  guitext: " + g.name + " \"" + g.text + "\" font=" + text(g.font));
		foreach (UIWidget w in (UIWidget[])UnityEngine.Object.FindObjectsOfType(typeof(UIWidget)))
			Console.WriteLine("  ngui: " + widget(w));
	}

	static string widget(UIWidget w)
	{
		string s = w.GetType().Name + " " + w.name;
		if (w is UILabel l) s += " \"" + l.text + "\"";
		if (w is UISprite sp) s += " sprite=" + sp.spriteName;
		if (w is UITexture t) s += " texture=" + text(t.mainTexture);
		// Colour, position and scale are printed only when they differ from white, zero and one.
		if (w.color.r != 1 || w.color.g != 1 || w.color.b != 1 || w.color.a != 1) s += " color=" + w.color;
		Vector3 p = w.transform.localPosition;
		if (p.x != 0 || p.y != 0 || p.z != 0) s += " at=" + p;
		Vector3 scale = w.transform.localScale;
		if (scale.x != 1 || scale.y != 1 || scale.z != 1) s += " scale=" + scale;
		return s;
	}
}
