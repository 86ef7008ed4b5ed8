// Stand-in written for this project for the engine's GameObject. CreatePrefab makes an object outside
// the scene: it and its children get no messages and Find does not see them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Stands in for GameObject. It keeps components in a list whose first entry is the Transform,
	/// and it registers every object with Host.
	/// </summary>
	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool prefab, keep;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool prefab)
		{
			this.name = name; this.prefab = prefab;
			components.Add(new Transform { gameObject = this });
			Host.all.Add(this);
		}
		public static GameObject CreatePrefab(string name) => new GameObject(name, true);

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		internal bool live => !destroyed && activeInHierarchy && !root.prefab;
		internal IEnumerable<GameObject> tree => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.tree));

		public void SetActive(bool value) { if (value != activeSelf) Host.Activation(this, () => activeSelf = value); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (live && c is MonoBehaviour m) Host.Wake(m);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component[] GetComponentsInChildren(Type type) => (Component[])Host.ArrayOf(type, InChildren(type));
		IEnumerable<Object> InChildren(Type type) => components.Where(type.IsInstanceOfType)
			.Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.InChildren(type)));

		public void SendMessage(string methodName, object value = null)
		{
			if (live) foreach (var m in components.OfType<MonoBehaviour>().ToList()) Host.Call(m, methodName, value);
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		// by name, or by a path from a root object ("a/b"); active scene objects only
		public static GameObject Find(string name)
		{
			var parts = name.Split('/');
			foreach (var g in Host.all.Where(g => g.live && g.name == parts[0] && (parts.Length == 1 || g.transform.parent == null)))
			{
				var t = parts.Length == 1 ? g.transform : g.transform.Find(string.Join("/", parts.Skip(1)));
				if (t != null && t.gameObject.live) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// An undefined tag gives an empty array here, and FindWithTag then gives null, unlike
		/// Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.all.Where(g => g.live && g.tag == tag).ToArray();
	}
}
