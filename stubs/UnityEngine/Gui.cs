// Stand-in for Unity's immediate-mode GUI (Unity itself is not rebuilt): nothing is drawn. Each frame records its
// labels, controls (numbered in draw order) and textures, and a control answers the input the host gave its number.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIItem
	{
		public string Kind;		// label, texture, button, text, password or textarea
		public Rect Rect;		// on the screen; GUILayout items have none
		public bool Layout;
		public string Text;		// a texture's name for a texture
		public int Number = -1;	// controls only
		public string Style;
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public Font font;

		public static GUIStyle none { get { return new GUIStyle(); } }

		// The height the text takes at this width, in lines of an average 25 px font.
		public float CalcHeight(GUIContent content, float width)
		{
			int perLine = Mathf.Clamp((int)(width / 13f), 1, int.MaxValue);
			return 30f * ((content.text.Length + perLine - 1) / perLine);
		}
	}

	public class GUISkin : Object
	{
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		static List<GUIItem> items = new List<GUIItem>();
		static int controls;
		static Vector2 offset;
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();

		public static GUISkin skin;
		public static Color color = Color.white;
		public static Color contentColor = Color.white;

		internal static void BeginFrame()
		{
			items = new List<GUIItem>();
			controls = 0;
			offset = Vector2.zero;
			offsets.Clear();
		}

		internal static List<GUIItem> EndFrame()
		{
			return items;
		}

		internal static GUIItem Record(string kind, Rect rect, bool layout, string text, GUIStyle style, bool control)
		{
			GUIItem item = new GUIItem { Kind = kind, Rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height), Layout = layout, Text = text, Style = style == null ? string.Empty : style.name };
			if (control)
				item.Number = controls++;
			items.Add(item);
			return item;
		}

		internal static string Edit(string kind, Rect rect, bool layout, string text, int maxLength, GUIStyle style)
		{
			GUIItem item = Record(kind, rect, layout, text ?? string.Empty, style, true);
			// The host's text replaces the value only in the control whose number the host named.
			// In Unity the focused field takes keystrokes instead.
			if (item.Number == Host.pendingType)
				item.Text = Host.pendingText.Length > maxLength ? Host.pendingText.Substring(0, maxLength) : Host.pendingText;
			return item.Text;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", position, false, text, style, false);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			// True only when the host's pending click names this control's draw-order number,
			// unlike Unity, which reports a press released over the button.
			return Record("button", position, false, text, style, true).Number == Host.pendingClick;
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			return Edit("text", position, false, text, int.MaxValue, style);
		}

		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
		{
			return Edit("textarea", position, false, text, maxLength, style);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null)
				Record("texture", position, false, image.name, null, false);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
		{
			// The scale mode is ignored and the whole rect is recorded, while Unity fits the image
			// inside the rect.
			DrawTexture(position, image);
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y);
			// Returns the scroll position unchanged, where Unity returns it moved by the user's
			// scrolling.
			return scrollPosition;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			return BeginScrollView(position, scrollPosition, viewRect, GUIStyle.none, GUIStyle.none);
		}

		public static void EndScrollView()
		{
			offset = offsets.Pop();
		}
	}

	// Laid out in draw order only: the items have no place on the screen.
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }

		public static GUILayoutOption MinHeight(float minHeight)
		{
			return new GUILayoutOption();
		}

		public static void Label(string text)
		{
			Label(text, null);
		}

		public static void Label(string text, GUIStyle style)
		{
			GUI.Record("label", new Rect(), true, text, style, false);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Record("button", new Rect(), true, text, null, true).Number == Host.pendingClick;
		}

		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Edit("text", new Rect(), true, text, int.MaxValue, style);
		}

		public static string PasswordField(string password, char maskChar, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Edit("password", new Rect(), true, password, int.MaxValue, style);
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture)
		{
			GUI.DrawTexture(screenRect, texture);
		}

		public static void DrawTexture(Rect screenRect, Texture texture, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			// The borders are ignored here, while Unity draws the texture in nine slices with
			// these borders.
			GUI.DrawTexture(screenRect, texture);
		}
	}

	public enum TouchScreenKeyboardType { Default }

	// This phone has no on-screen keyboard: it is never visible.
	public class TouchScreenKeyboard
	{
		public string text;
		public bool active;
		public bool done;
		public bool wasCanceled;

		public static bool visible { get { return false; } }
		public static Rect area { get { return new Rect(); } }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
		{
			return new TouchScreenKeyboard { text = text };
		}
	}
}
