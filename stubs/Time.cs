// Stand-in written for this project for the engine's Time (timeScale 0 pauses FixedUpdate, deltaTime and waits).
namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static bool inFixed;
		static float delta;
		public static float time => (float)now;
		public static float deltaTime { get => inFixed ? fixedDeltaTime : delta; internal set => delta = value; }
		public static float fixedDeltaTime => Host.Step;
		public static float timeScale { get; set; } = 1;
	}
}
