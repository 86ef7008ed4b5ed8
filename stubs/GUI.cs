// Stand-in written for this project for the engine's immediate-mode GUI (GUI, GUIStyle, GUISkin): each
// control is recorded with its rectangle on the screen; a button answers true to a host click inside it.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIDraw {
		public string Kind, Text, Style, Name;
		public Texture Image;
		public Rect Rect;
	}

	public class GUIStyle {
		public string name;
		public GUIStyle(string name){ this.name = name; }
		public static GUIStyle none = new GUIStyle("none");
		// A style given by name is looked up in the current skin, as the engine does.
		public static implicit operator GUIStyle(string name){ return GUI.skin.GetStyle(name); }
	}

	// A skin made in code knows no styles up front: a name asked for becomes a style of that name.
	public class GUISkin : Object {
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
		public GUIStyle GetStyle(string name){
			GUIStyle s;
			if (!styles.TryGetValue(name, out s)) styles[name] = s = new GUIStyle(name);
			return s;
		}
	}

	public static class GUI {
		static GUISkin current, defaultSkin = new GUISkin();
		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static string nextName;

		public static void Label(Rect r, string text, GUIStyle style){ Draw("Label", r, text, null, style.name); }
		public static void Label(Rect r, Texture image){ Draw("Label", r, "", image, "label"); }
		public static void Box(Rect r, string text){ Draw("Box", r, text, null, "box"); }
		public static void Box(Rect r, string text, GUIStyle style){ Draw("Box", r, text, null, style.name); }
		public static bool Button(Rect r, string text, GUIStyle style){ return Draw("Button", r, text, null, style.name); }
		public static bool Button(Rect r, Texture image, GUIStyle style){ return Draw("Button", r, "", image, style.name); }

		public static void BeginGroup(Rect r){
			Rect parent = GUIState.groups.Count > 0 ? GUIState.groups[GUIState.groups.Count - 1] : new Rect();
			GUIState.groups.Add(new Rect(parent.x + r.x, parent.y + r.y, r.width, r.height));
		}
		public static void EndGroup(){ GUIState.groups.RemoveAt(GUIState.groups.Count - 1); }
		public static void SetNextControlName(string name){ nextName = name; }
		// Keyboard focus is not kept: nothing here reads it.
		public static void FocusControl(string name){}

		// Records the control; for a button, true when the pass's click lies inside it and inside every open group.
		static bool Draw(string kind, Rect r, string text, Texture image, string style){
			Rect screen = OnScreen(r, GUIState.groups.Count > 0 ? GUIState.groups[GUIState.groups.Count - 1] : new Rect());
			GUIState.Drawn.Add(new GUIDraw { Kind = kind, Text = text, Image = image, Style = style, Name = nextName, Rect = screen });
			nextName = null;
			if (kind != "Button" || GUIState.Click == null || !screen.Contains(GUIState.Click.Value)) return false;
			foreach (Rect g in GUIState.groups)
				if (!OnScreen(g, new Rect()).Contains(GUIState.Click.Value)) return false;
			GUIState.Click = null;
			return true;
		}
		static Rect OnScreen(Rect r, Rect origin){
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(origin.x + r.x, origin.y + r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(origin.x + r.x + r.width, origin.y + r.y + r.height, 0));
			return new Rect(System.Math.Min(a.x, b.x), System.Math.Min(a.y, b.y), System.Math.Abs(b.x - a.x), System.Math.Abs(b.y - a.y));
		}

		internal static void ResetState(){ current = null; color = Color.white; matrix = Matrix4x4.identity; nextName = null; }
	}

	// The host's side of the GUI: BeginPass before the frame's OnGUI calls, EndPass after them.
	// Click is the point (GUI coordinates, y from the top) delivered in the next pass; Drawn is what the
	// last pass drew.
	internal static class GUIState {
		public static List<GUIDraw> Drawn = new List<GUIDraw>();
		public static Vector2? Click;
		internal static List<Rect> groups = new List<Rect>();
		public static void BeginPass(){ Drawn = new List<GUIDraw>(); groups.Clear(); GUI.ResetState(); }
		public static void EndPass(){ Click = null; groups.Clear(); }
	}
}
