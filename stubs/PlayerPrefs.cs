// Stand-in written for this project for the engine's PlayerPrefs: kept in memory, saved to the file that
// the host names (Host.PrefsFile).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);

		// the file holds each key with its type letter before the value: i or s
		public static void Save()
		{
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values.ToDictionary(p => p.Key,
				p => p.Value is int i ? "i" + i : "s" + p.Value)));
		}
		internal static void Load()
		{
			values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)))
			{
				string v = p.Value.Substring(1);
				values[p.Key] = p.Value[0] == 'i' ? int.Parse(v) : (object)v;
			}
		}
	}
}
