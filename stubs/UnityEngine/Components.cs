// Stand-in for the Unity engine (not rebuilt): components and assets that only hold their
// values; nothing is drawn or played (a PlayOneShot is written to the log).
namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public int width, height;
	}
	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>
		/// Plays no sound, unlike Unity, which plays the clip; it only adds the clip's name and
		/// volume to Engine.Log.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Engine.Log.Add("(sound) " + (clip ? clip.name : "none") + " at volume " + volume.ToString("0.00")); }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIStyle
	{
		public Font font;
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
	}

	public static class Gizmos
	{
		public static Color color;
		/// <summary>
		/// Draws nothing, unlike Unity, which draws a solid sphere in the Scene view.
		/// </summary>
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	/// <summary>A fixed list of quality levels, starting at the highest.</summary>
	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int m_level = names.Length - 1;
		public static int GetQualityLevel() { return m_level; }
		public static void SetQualityLevel(int index) { m_level = index < 0 ? 0 : index >= names.Length ? names.Length - 1 : index; }
		public static void IncreaseLevel() { SetQualityLevel(m_level + 1); }
		public static void DecreaseLevel() { SetQualityLevel(m_level - 1); }
	}
}
