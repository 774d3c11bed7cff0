// Stand-in for the Unity engine (not rebuilt): the one class beyond Unity's API. It holds the
// host's build list of scenes, steps frames with the host's keys, axes and click, keeps what
// OnGUI drew in the last frame and the log. Only the example host and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Scene
	{
		public string name;
		public Action build;
		public Scene(string name, Action build) { this.name = name; this.build = build; }
	}

	public sealed class Drawn
	{
		public string kind, text, font;
		public Rect rect;
		public override string ToString() { return kind + " " + rect + " \"" + text + "\"" + (font != null ? " font=" + font : ""); }
	}

	public static class Engine
	{
		public const float FrameStep = 1f / 60f;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<Drawn> Drawn = new List<Drawn>();
		public static List<Scene> Build = new List<Scene>();
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		public static bool QuitRequested;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Vector2? click;
		static readonly Dictionary<string, float> nextAxes = new Dictionary<string, float>();
		static Vector2? nextClick;
		static bool building;
		static int pendingLevel = -1;
		internal static double time;
		internal static int loadedLevel;
		internal static int frameCount;

		/// <summary>Clears everything that a run leaves behind, sets the build list and loads one of its scenes.</summary>
		public static void Start(List<Scene> build, int level)
		{
			unload();
			Build = build;
			Log.Clear();
			Drawn.Clear();
			PlayerPrefs.DeleteAll();
			time = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 1280;
			Screen.height = 720;
			QuitRequested = false;
			GUI.enabled = true;
			GUI.skin = null;
			QualitySettings.SetQualityLevel(QualitySettings.names.Length - 1);
			RenderSettings.skybox = null;
			pendingLevel = -1;
			load(level);
		}

		/// <summary>A prefab: an object that the host makes for Instantiate, not itself in the running scene.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void SetAxis(string name, float value) { nextAxes[name] = value; }

		/// <summary>A click for the next frame, in screen pixels from the top left.</summary>
		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }

		public static void Wait(float seconds)
		{
			int n = (int)Math.Floor(seconds / FrameStep + 1e-4) + 1;
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Frame(params KeyCode[] pressed)
		{
			keys.Clear();
			keys.UnionWith(pressed);
			axes.Clear();
			foreach (var a in nextAxes) axes[a.Key] = a.Value;
			nextAxes.Clear();
			click = nextClick;
			nextClick = null;
			if (frameCount > 0) time += Time.deltaTime;
			frameCount++;

			foreach (MonoBehaviour mb in behaviours())
			{
				if (!mb.awoken || mb.started || !mb.enabled || !alive(mb)) continue;
				mb.started = true;
				if (send(mb, "Start", null) is IEnumerator routine) startCoroutine(mb, routine);
			}
			// A frame sends no FixedUpdate, physics or collision messages, which Unity sends on
			// its physics steps.
			foreach (MonoBehaviour mb in behaviours()) if (running(mb)) send(mb, "Update", null);
			foreach (var inv in invokes.ToArray())
			{
				if (inv.due > time + 1e-6) continue;
				invokes.Remove(inv);
				if (inv.owner) send(inv.owner, inv.method, null);
			}
			foreach (Coroutine co in coroutines.ToArray()) step(co);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in behaviours()) if (running(mb)) send(mb, "LateUpdate", null);
			Drawn.Clear();
			// OnGUI is sent once per frame, and Drawn keeps only that pass; Unity sends it several
			// times a frame, once per GUI event such as layout and repaint.
			foreach (MonoBehaviour mb in behaviours()) if (running(mb)) send(mb, "OnGUI", null);
			foreach (var d in destroys.ToArray())
			{
				if (d.due > time + 1e-6) continue;
				destroys.Remove(d);
				destroyNow(d.obj);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				load(level);
			}
			keys.Clear();
			click = null;
		}

		/// <summary>The running scene's objects; destroyed ones leave the list when they go.</summary>
		public static IEnumerable<GameObject> Scene() { return objects.ToArray(); }

		internal static void register(GameObject go) { objects.Add(go); }

		internal static void requestLoad(int level)
		{
			if (level < 0 || level >= Build.Count)
			{
				Debug.Log("Level " + level + " couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLevel = level;
		}

		static void load(int level)
		{
			unload();
			loadedLevel = level;
			building = true;
			try { Build[level].build(); }
			finally { building = false; }
			foreach (GameObject go in Scene()) if (go.activeInHierarchy) activate(go);
		}

		static void unload()
		{
			foreach (GameObject go in Scene()) if (go.transform.parent == null) destroyNow(go);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
		}

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Scene())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		static bool alive(MonoBehaviour mb) { return mb && mb.gameObject.activeInHierarchy; }
		static bool running(MonoBehaviour mb) { return mb.started && mb.enabled && alive(mb); }

		internal static void activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) enable(c);
		}

		/// <summary>Awake the first time a script's object is active, then OnEnable while it is enabled.</summary>
		internal static void enable(Component c)
		{
			if (building || !c.gameObject.inScene || !(c is MonoBehaviour mb) || !mb) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				send(mb, "Awake", null);
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) send(mb, "OnEnable", null);
		}

		internal static void deactivate(GameObject go)
		{
			if (!go.inScene) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb.awoken || !mb.enabled) continue;
				send(mb, "OnDisable", null);
				coroutines.ForEach(co => { if (co.owner == mb) co.done = true; });
			}
		}

		static MethodInfo find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a message on a script; an exception is logged, as Unity does, and the frame goes on.</summary>
		internal static object send(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = find(mb.GetType(), name);
			if (m == null) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && value is IConvertible && !ps[0].ParameterType.IsInstanceOfType(value))
					value = Convert.ChangeType(value, ps[0].ParameterType);
				return m.Invoke(mb, ps.Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				logException(e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Logs only the exception's type and message through Debug.Log; Unity logs the exception
		/// as an error with its stack trace.
		/// </summary>
		static void logException(Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }

		internal static void invoke(MonoBehaviour mb, string method, float delay) { invokes.Add((mb, method, time + delay)); }

		internal static Coroutine startCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			step(co);
			return co;
		}

		static void step(Coroutine co)
		{
			if (co.done) return;
			if (!alive(co.owner)) { co.done = true; return; }
			if (co.resumeAt > time + 1e-6 || (co.waitingFor != null && !co.waitingFor.done)) return;
			co.waitingFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { logException(e); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (current is WaitForSeconds wait) co.resumeAt = time + wait.seconds;
				else if (current is Coroutine other) co.waitingFor = other;
				return;
			}
			co.done = true;
		}

		internal static Object instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = cloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (Object copy in map.Values)
				if (copy is Component c && !(c is Transform)) remap(c, map);
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			foreach (GameObject go in clone.transform.selfAndDescendants())
				if (go.activeInHierarchy) activate(go);
			return map[original];
		}

		static GameObject cloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, true) { tag = source.tag, activeSelfValue = source.activeSelfValue };
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = c.cloneFor(go);
				if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) cloneTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>References inside the cloned hierarchy point at the clone's objects, as in Unity.</summary>
		static void remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
		}

		internal static void destroy(Object obj, float delay)
		{
			if (obj is not null) destroys.Add((obj, time + delay));
		}

		static void destroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject root)
			{
				List<GameObject> tree = new List<GameObject>(root.transform.selfAndDescendants());
				foreach (GameObject go in tree) if (go.activeInHierarchy) deactivate(go);
				foreach (GameObject go in tree)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken) send(mb, "OnDestroy", null);
				if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
				foreach (GameObject go in tree)
				{
					go.destroyed = true;
					go.components.ForEach(c => c.destroyed = true);
				}
				objects.RemoveAll(go => go.destroyed);
			}
			else if (obj is Component c && !(c is Transform))
			{
				// Destroying a single script sends it OnDisable but not OnDestroy, which Unity
				// also sends to a destroyed script.
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) send(mb, "OnDisable", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}
	}
}
