// Stand-in written for this project for the engine's Application (platform, LoadLevel, Quit, OpenURL,
// targetFrameRate), RuntimePlatform and Screen.
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android, WP8Player }

	public static class Application
	{
		internal static RuntimePlatform Desktop => RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
			: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static RuntimePlatform platform { get; internal set; } = Desktop;
		public static int targetFrameRate;

		// at the end of the frame
		public static void LoadLevel(string name) => Host.pendingLevel = name;
		public static void Quit() { Host.Quit = true; PlayerPrefs.Save(); }
		public static void OpenURL(string url) => Host.OpenedUrls.Add(url);
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}
}
