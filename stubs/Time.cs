// Stand-in for the Unity engine, written for this project: Time (the host's clock: time, deltaTime,
// fixedDeltaTime, timeScale; 0 pauses FixedUpdate, deltaTime and the waits).
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static bool inFixed;
		static float delta;
		public static float time => (float)now;
		public static float deltaTime { get => inFixed ? fixedDeltaTime : delta; internal set => delta = value; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1;
	}
}
