// Stand-in for the Unity engine (not rebuilt): time, input, the application, the screen,
// PlayerPrefs (in memory), the log and WWW (a real HTTP GET through HttpClient).
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return, KeypadEnter, Escape, Q, W, A, S, D,
		UpArrow, DownArrow, LeftArrow, RightArrow, JoystickButton0
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Time
	{
		/// <summary>Scaled time since the start, at the beginning of this frame.</summary>
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool anyKey { get { return Engine.keys.Count > 0; } }
		public static bool anyKeyDown { get { return Engine.keys.Count > 0; } }
		public static string inputString
		{
			// Only Return and KeypadEnter give text here, as a newline; Unity's inputString also
			// carries the other characters typed in the frame.
			get { return Engine.keys.Contains(KeyCode.Return) || Engine.keys.Contains(KeyCode.KeypadEnter) ? "\n" : ""; }
		}
		public static float GetAxis(string axisName)
		{
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static int levelCount { get { return Engine.Build.Count; } }
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static void LoadLevel(int index) { Engine.requestLoad(index); }
		public static void LoadLevel(string name) { Engine.requestLoad(Engine.Build.FindIndex(s => s.name == name)); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, settable fields here, while Unity's Screen.width and Screen.height are
		/// read-only and follow the real display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>A GET request, finished before the constructor returns so that runs repeat.</summary>
	public sealed class WWW
	{
		readonly byte[] m_bytes = new byte[0];
		public readonly string url;
		public string error;
		public bool isDone = true;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					else m_bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				}
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }

		/// <summary>The downloaded PNG as a texture of its size; null when the data is no PNG.</summary>
		public Texture2D texture
		{
			get
			{
				byte[] b = m_bytes;
				// Only a PNG header is read, for the width and height, and the texture holds no
				// pixels; data that Unity would decode as JPEG gives null here.
				if (b.Length < 24 || b[0] != 0x89 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G') return null;
				return new Texture2D { name = url, width = be32(b, 16), height = be32(b, 20) };
			}
		}

		static int be32(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}
}
