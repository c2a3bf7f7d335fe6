// Stand-in for the Unity engine's immediate-mode GUI: GUI, GUIStyle and their enums; it records what is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// Where a touch began and where one ended this frame, in GUI pixels from the top-left. As IMGUI's hot
		// control, the first button that holds where a touch began takes it, and is clicked if it ends there too.
		static Vector2? press, release;
		static int control, hot = -1;
		public static readonly List<string> drawn = new List<string>();

		public static Color color { get; set; } = Color.white;

		internal static void Begin(Vector2? pressed, Vector2? released)
		{
			drawn.Clear();
			control = 0;
			press = pressed;
			release = released;
			if (pressed != null)
				hot = -1;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", position, text, style.normal.background);
			int id = control++;
			if (press != null && hot < 0 && position.Contains(press.Value))
				hot = id;
			if (release == null || hot != id || !position.Contains(release.Value))
				return false;
			hot = -1;
			return true;
		}

		public static void Box(Rect position, string text, GUIStyle style) => Draw("box", position, text, style.normal.background);

		public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, string.Empty, image);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);

		static void Draw(string kind, Rect r, string text, Texture background) =>
			drawn.Add(string.Format("{0} {1:0} {2:0} {3:0} {4:0} \"{5}\" {6}", kind, r.x, r.y, r.width, r.height, text, background == null ? "-" : background.name));
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();
		public Font font { get; set; }
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}

	public class Font : Object
	{
	}

	public enum TextAnchor { UpperCenter, MiddleCenter }

	public enum ScaleMode { StretchToFill }

	public enum TextureFormat { RGB24 }

	public enum ScreenOrientation { Unknown, Portrait, LandscapeLeft }

	public enum DeviceOrientation { }

	public enum TouchPhase { Began, Moved, Ended }
}
