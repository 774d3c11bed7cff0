using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of the example's builds and reads what the scripts produced.</summary>
static class Host
{
	public static void Start(List<Scene> build, int level)
	{
		GameUp.boolGameUp = true;
		Engine.Start(build, level);
		Engine.Frame();
	}

	public static void Start(List<Scene> build, string scene) { Start(build, build.FindIndex(s => s.name == scene)); }

	/// <summary>Loads a scene as a script would: at the end of one frame, started in the next.</summary>
	public static void Load(int level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
		Engine.Frame();
	}

	public static string SceneName { get { return Engine.Build[Application.loadedLevel].name; } }

	public static T Get<T>(string name) where T : Component
	{
		return Engine.Scene().First(go => go.name == name && go.GetComponent<T>() != null).GetComponent<T>();
	}

	public static GameObject Find(string name) { return Engine.Scene().First(go => go.name == name); }

	public static bool Drew(string text) { return Engine.Drawn.Any(d => d.text == text); }

	/// <summary>Clicks the button, then steps a frame more so that the screen shows what it did.</summary>
	public static void Click(string buttonText)
	{
		Drawn b = Engine.Drawn.First(d => d.kind == "Button" && d.text == buttonText);
		Engine.Click(b.rect.x + b.rect.width / 2, b.rect.y + b.rect.height / 2);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Keys(params KeyCode[] keys)
	{
		foreach (KeyCode k in keys) Engine.Frame(k);
	}
}
