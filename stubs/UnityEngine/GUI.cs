// Stand-in for the Unity engine (not rebuilt): the immediate-mode GUI. Each call records what
// it draws in this frame for the host; a button takes the host's click when it lies in its rect.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static bool enabled = true;

		static void draw(string kind, Rect r, string text)
		{
			Engine.Drawn.Add(new Drawn { kind = kind, rect = r, text = text, font = skin && skin.font ? skin.font.name : null });
		}

		static bool clicked(Rect r)
		{
			if (!enabled || Engine.click == null || !r.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static void Box(Rect position, string text) { draw("Box", position, text); }
		public static void Label(Rect position, string text) { draw("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { draw("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { draw("Texture", position, image ? image.name : ""); }
		public static bool Button(Rect position, string text)
		{
			draw(enabled ? "Button" : "Button (disabled)", position, text);
			return clicked(position);
		}
		public static bool RepeatButton(Rect position, string text)
		{
			draw("RepeatButton", position, text);
			return clicked(position);
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2? at = Engine.click;
			if (clicked(position)) value = leftValue + (at.Value.x - position.x) / position.width * (rightValue - leftValue);
			draw("Slider", position, value.ToString("0.##"));
			return value;
		}
	}
}
