// Stand-in for the Unity engine's value types, assets and physics body: only the members that the
// game's scripts call.
namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static Vector3 zero
		{
			get { return new Vector3(); }
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color blue
		{
			get { return new Color(0, 0, 1, 1); }
		}

		public static Color red
		{
			get { return new Color(1, 0, 0, 1); }
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum TextAnchor {
		MiddleLeft = 3
	}

	public enum KeyCode {
		Escape = 27
	}

	public class Texture2D : Object {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;

		// A script names a style of the current skin by a string; only "label" is named.
		public static implicit operator GUIStyle(string styleName)
		{
			return styleName == "label" ? GUI.skin.label : new GUIStyle();
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}
}
