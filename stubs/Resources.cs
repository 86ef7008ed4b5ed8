// Stand-in written for this project for the engine's Resources and TextAsset: assets the host registers
// by path; a TextAsset is read from Resources/<path>.xml beside the assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out var a)) return a;
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
		}
		public static Object Load(string path, Type systemTypeInstance) { var a = Load(path); return systemTypeInstance.IsInstanceOfType(a) ? a : null; }
		public static Object[] LoadAll(string path) => assets.Where(p => p.Key.StartsWith(path + "/")).Select(p => p.Value).ToArray();
		public static void UnloadUnusedAssets() { }
	}
}
