// Stand-in written for this project for the engine's host: the frame loop, the messages, the destroys
// and the levels, and the small API that example/ and tests/ drive it with. Frame order: FixedUpdate
// and physics, Update, coroutines, LateUpdate, OnGUI, the due destroys, a pending LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;
		public static bool Quit;
		public static List<string> OpenedUrls = new List<string>();
		public static List<AndroidCall> AndroidCalls = new List<AndroidCall>();
		public static bool BillingPaid;
		public static List<Exception> Errors = new List<Exception>();		// what the scripts threw, as the engine logs it

		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
		internal static int frame;
		internal static string pendingLevel;
		static double fixedNow;
		static Vector2? click;
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// a new world
		public static void Reset()
		{
			foreach (var g in all) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			all.Clear(); coroutines.Clear(); destroyQueue.Clear(); levels.Clear(); Resources.assets.Clear(); Physics.contacts.Clear();
			Input.Clear(); click = null; StandIns.Reset();
			frame = 0; fixedNow = Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Application.platform = Application.Desktop;
			PlayerPrefs.values.Clear(); PlayerPrefs.file = null;
			Quit = false; BillingPaid = false; OpenedUrls.Clear(); AndroidCalls.Clear(); Errors.Clear(); pendingLevel = null;
		}

		public static void RegisterLevel(string name, Action build) => levels[name] = build;
		public static void LoadLevel(string name)
		{
			foreach (var g in all.Where(g => g.transform.parent == null && !g.prefab && !g.keep).ToList()) DestroyNow(g);
			levels[name]();
		}
		public static void RegisterAsset(string path, Object asset)
		{
			Resources.assets[path] = asset;
			if (asset is GameObject g) Activation(g, () => g.prefab = true);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void Seconds(float s) => Frames((int)Math.Round(s / Step));
		public static void Frame()
		{
			frame++;
			Input.BeginFrame();
			// Every frame lasts exactly Step scaled by timeScale, so the game runs at a fixed 50
			// frames a second. In the engine, deltaTime is the measured length of the last frame.
			Time.deltaTime = Step * Time.timeScale;
			Time.now += Time.deltaTime;
			Starts();
			Time.inFixed = true;
			for (; fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6; fixedNow += Time.fixedDeltaTime) { Each("FixedUpdate"); Physics.Step(); }
			Time.inFixed = false;
			Starts();
			Each("Update");
			foreach (var c in coroutines.ToList())
			{
				if (!c.done && !(c.owner && c.owner.gameObject.live)) c.done = true;
				if (!c.done && c.ready) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			GUIState.Click = click; click = null;
			GUIState.BeginPass();
			// OnGUI is sent once per frame here. The engine sends it several times per frame, once
			// for each GUI event such as layout, repaint and input.
			Each("OnGUI");
			GUIState.EndPass();
			var due = destroyQueue.Where(d => d.due <= Time.now + 1e-6).ToList();
			destroyQueue.RemoveAll(d => d.due <= Time.now + 1e-6);
			foreach (var d in due) DestroyNow(d.obj);
			if (pendingLevel != null) { var n = pendingLevel; pendingLevel = null; LoadLevel(n); }
		}

		public static void Press(string name) { Input.nextDown.Add(name); Input.upAfter.Add(name); }
		public static void Hold(string name) => Input.nextDown.Add(name);
		public static void Release(string name) => Input.nextUp.Add(name);
		public static void Touch(Vector2 pos, TouchPhase phase) => Input.nextTouches.Add(new Touch { position = pos, phase = phase });

		public static void Click(float x, float y) => click = new Vector2(x, y);
		public static bool ClickControl(string textOrName)
		{
			var d = Drawn.LastOrDefault(g => g.Text == textOrName || g.Name == textOrName);
			if (d != null) click = new Vector2(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
			return d != null;
		}
		public static List<GUIDraw> Drawn => GUIState.Drawn;
		public static bool Drew(string textOrName) => Drawn.Any(g => g.Text == textOrName || g.Name == textOrName);

		public static RuntimePlatform Platform { get => Application.platform; set => Application.platform = value; }
		public static Dictionary<string, long> GameCenterScores => Social.scores;
		public static string PrefsFile { get => PlayerPrefs.file; set { PlayerPrefs.file = value; PlayerPrefs.Load(); } }

		// ---- the engine's side ----

		static IEnumerable<MonoBehaviour> Scripts(GameObject g) => g.components.OfType<MonoBehaviour>().ToList();

		// the most derived declaration of a message, any access level
		internal static void Call(MonoBehaviour m, string message, object arg = null)
		{
			var key = (m.GetType(), message);
			if (!methods.TryGetValue(key, out var mi))
			{
				for (var t = key.Item1; mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
				methods[key] = mi;
			}
			if (mi == null) return;
			try { if (mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e) m.StartCoroutine(e); }
			catch (TargetInvocationException e) { Errors.Add(e.InnerException); Console.Error.WriteLine($"{m.GetType().Name}.{message}: {e.InnerException}"); }
		}

		static void Each(string message)
		{
			foreach (var g in all.ToList())
				if (g.live) foreach (var m in Scripts(g))
					if (m.enabled && !m.destroyed && g.live)
					{
						if (!m.started) { m.started = true; Call(m, "Start"); }
						Call(m, message);
					}
		}
		static void Starts()
		{
			foreach (var g in all.ToList())
				if (g.live) foreach (var m in Scripts(g))
					if (m.enabled && !m.started && !m.destroyed && g.live) { m.started = true; Call(m, "Start"); }
		}

		internal static void Wake(MonoBehaviour m)
		{
			m.awoken = true;
			Call(m, "Awake");
			if (m.enabled && !m.destroyed && m.gameObject.live) Call(m, "OnEnable");
		}

		// runs a change of active state, parent or scene membership and sends Awake/OnEnable/OnDisable for what it changed
		internal static void Activation(GameObject g, Action change)
		{
			var tree = g.tree.ToList();
			var before = tree.Select(x => x.live).ToList();
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				var x = tree[i];
				if (x.live == before[i]) continue;
				if (!x.live) foreach (var c in coroutines) if (c.owner.gameObject == x) c.done = true;
				foreach (var m in Scripts(x))
					if (x.live) { if (!m.awoken) Wake(m); else if (m.enabled) Call(m, "OnEnable"); }
					else if (m.awoken && m.enabled) Call(m, "OnDisable");
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (!o || o is Transform) return;
			if (o is Component c)
			{
				if (c is MonoBehaviour m && m.awoken)
				{
					if (m.enabled && c.gameObject.live) Call(m, "OnDisable");
					Call(m, "OnDestroy");
					foreach (var k in coroutines) if (k.owner == m) k.done = true;
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			if (o is GameObject g)
			{
				var tree = g.tree.ToList();
				foreach (var x in tree.Where(x => x.live)) foreach (var m in Scripts(x)) if (m.awoken && m.enabled) Call(m, "OnDisable");
				foreach (var x in tree) foreach (var m in Scripts(x)) if (m.awoken) Call(m, "OnDestroy");
				foreach (var k in coroutines) if (tree.Contains(k.owner.gameObject)) k.done = true;
				foreach (var x in tree) { x.destroyed = true; foreach (var k in x.components) k.destroyed = true; all.Remove(x); }
				g.transform.parent?.children.Remove(g.transform);
			}
			o.destroyed = true;
		}

		internal static Array ArrayOf(Type type, IEnumerable<Object> items)
		{
			var list = items.ToList();
			var arr = Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
			return arr;
		}
	}
}
