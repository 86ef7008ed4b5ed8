// Stand-in written for this project for the engine's UnityEngine.Object (name, Destroy, Instantiate,
// DontDestroyOnLoad, FindObjectOfType(s), the null test of a destroyed object).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal readonly int id = ++lastId;
		static int lastId;

		// a destroyed object compares equal to null and tests false, as in the engine
		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj, float t = 0) { if (obj) Host.destroyQueue.Add((obj, Time.now + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			if (target is Component c) target = c.gameObject;
			if (target is GameObject g) g.keep = true;
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		/// <summary>
		/// Only components are searched, so asking for typeof(GameObject) gives an empty array. In
		/// the engine, that call returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
			=> (Object[])Host.ArrayOf(type, Host.all.Where(g => g.live).SelectMany(g => g.components).Where(type.IsInstanceOfType));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			var t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}

		// a deep copy of the hierarchy: components' serialized fields copied, references inside it pointed at the copies
		public static Object Instantiate(Object original)
		{
			var src = original is Component oc ? oc.gameObject : original as GameObject;
			if (src == null) return (Object)original.MemberwiseClone();
			var map = new Dictionary<Object, Object>();
			var root = CopyTree(src, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map);
			root.name += "(Clone)";
			root.transform.localPosition = src.transform.position;
			root.transform.localRotation = src.transform.rotation;
			Host.Activation(root, () => { foreach (var o in map.Values) if (o is GameObject g) g.prefab = false; });
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(g.name, true) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.SetLocal(g.transform, parent);
			foreach (var comp in g.components)
				if (!(comp is Transform)) { var k = (Component)Activator.CreateInstance(comp.GetType(), true); k.gameObject = c; c.components.Add(k); map[comp] = k; }
			foreach (var child in g.transform.children) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (; type != null && type != typeof(Component) && type != typeof(object); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || type.Assembly == typeof(Object).Assembly) && Copyable(f.FieldType))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static bool Copyable(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray
			|| (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"));

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a) { var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length); for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i); return n; }
			if (v is IList l) { var n = (IList)Activator.CreateInstance(v.GetType()); foreach (var e in l) n.Add(CopyValue(e, map)); return n; }
			var s = RuntimeHelpers.GetUninitializedObject(v.GetType());
			CopyFields(v, s, v.GetType(), map);
			return s;
		}
	}
}
