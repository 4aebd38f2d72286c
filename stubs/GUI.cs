// Stand-in for UnityEngine's immediate-mode GUI and its assets. Nothing is rendered: what is drawn
// is listed in GUI.shown for the host, and a button is pressed by a tap that begins inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static List<string> shown = new List<string>();

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(position, image.name); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(position, text.Length > 0 ? text : style.name); }

		// GUI space starts at the top left of the screen and is mapped through the matrix.
		static bool Pressed(Rect position, string shows)
		{
			shown.Add(shows);
			bool began = Input.touchCount > 0 ? Input.GetTouch(0).phase == TouchPhase.Began : Input.GetMouseButtonDown(0);
			Vector2 point = matrix.Unscale(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			return began && position.Contains(point);
		}

		public static void Box(Rect position, string text) { shown.Add("box" + text); }
		public static void DrawTexture(Rect position, Texture image) { shown.Add(image.name); }
		public static void Label(Rect position, string text) { shown.Add(text); }
	}
}
