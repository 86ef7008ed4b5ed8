// Stand-in written for this project for the engine's Input (keys, buttons, axes, touches set by the host;
// Down and Up last one frame). "-Horizontal" holds that axis to the negative side.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only these three keys exist here, while the engine's KeyCode has a value for every key and
	/// button.
	/// </summary>
	public enum KeyCode { Space, E, LeftControl }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static List<string> nextDown = new List<string>(), nextUp = new List<string>(), upAfter = new List<string>();
		internal static List<Touch> touches = new List<Touch>(), nextTouches = new List<Touch>();

		internal static void Clear()
		{
			foreach (var s in new ICollection<string>[] { held, down, up, nextDown, nextUp, upAfter }) s.Clear();
			touches.Clear(); nextTouches.Clear();
		}

		// the host's input for this frame
		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			foreach (var n in nextUp) { up.Add(n); held.Remove(n); }
			nextUp = upAfter; upAfter = new List<string>();
			foreach (var n in nextDown) { down.Add(n); held.Add(n); }
			nextDown.Clear();
			touches = nextTouches; nextTouches = new List<Touch>();
		}

		static bool Any(HashSet<string> set, string name) => set.Contains(name) || set.Contains("-" + name);
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString());
		public static bool GetButton(string buttonName) => Any(held, buttonName);
		public static bool GetButtonDown(string buttonName) => Any(down, buttonName);
		public static bool GetButtonUp(string buttonName) => Any(up, buttonName);
		/// <summary>
		/// The axis jumps straight to 1, -1 or 0 while the name is held. The engine's GetAxis ramps
		/// toward its target through its sensitivity and gravity smoothing.
		/// </summary>
		public static float GetAxis(string axisName) => held.Contains(axisName) ? 1 : held.Contains("-" + axisName) ? -1 : 0;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}
}
