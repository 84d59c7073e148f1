// Stand-in for the Unity engine's screen: GUIText, GUITexture, TextMesh and the immediate GUI write
// lines of the text transcript instead of drawing; GUI.Button is true (and GUI.Toggle flips) on the
// frame that the host clicks its text; GUI.HorizontalSlider follows a touch on it. Textures and
// skins are blank placeholders with a name.
using System.Globalization;

namespace UnityEngine
{
	internal interface IScreenElement { void Draw(); }

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(string _name) { name = _name; }
	}

	public class Material : Object { }


	public class GUISkin : Object { }

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement, IScreenElement
	{
		public string text = "";
		void IScreenElement.Draw() { Player.Show("text: " + text); }
		internal static string Alpha(float _a)
		{
			return _a >= 0.95f ? "" : " (alpha " + _a.ToString("F1", CultureInfo.InvariantCulture) + ")";
		}
	}

	public class GUITexture : GUIElement, IScreenElement
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		void IScreenElement.Draw()
		{
			if (color.a > 0.05f) Player.Show("image: " + (texture != null ? texture.name : name) + GUIText.Alpha(color.a));
		}
	}

	public class TextMesh : Component, IScreenElement
	{
		public string text = "";
		void IScreenElement.Draw() { Player.Show("3d text: " + text); }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		public static int depth;
		/// <summary>True once a control has changed its value (or a button was clicked) since the game last cleared it.</summary>
		public static bool changed;

		public static void Label(Rect _r, string _text) { Player.Show("label: " + _text); }
		public static void DrawTexture(Rect _r, Texture _t) { if (_t != null && color.a > 0.05f) Player.Show("image: " + _t.name + GUIText.Alpha(color.a)); }

		public static bool Button(Rect _r, string _text)
		{
			Player.Show("[" + _text + "]");
			bool clicked = Input.s_Clicks.Contains(_text);
			changed |= clicked;
			return clicked;
		}

		/// <summary>Clicking its text flips it.</summary>
		public static bool Toggle(Rect _r, bool _value, string _text)
		{
			Player.Show((_value ? "[x] " : "[ ] ") + _text);
			bool clicked = Input.s_Clicks.Contains(_text);
			changed |= clicked;
			return clicked ? !_value : _value;
		}

		/// <summary>A touch on the slider (touch y goes up from the bottom, GUI y down from the top) puts its thumb there.</summary>
		public static float HorizontalSlider(Rect _r, float _value, float _left, float _right)
		{
			if (Input.touchCount > 0)
			{
				Vector2 p = Input.GetTouch(0).position;
				p.y = Screen.height - p.y;
				float v = _left + (_right - _left) * Mathf.Clamp01((p.x - _r.x) / _r.width);
				if (_r.Contains(p) && v != _value) { _value = v; changed = true; }
			}
			Player.Show("slider: " + _value.ToString("F2", CultureInfo.InvariantCulture));
			return _value;
		}
	}
}
