// Stand-in written for this project for the UnityScript runtime (UnityScript.Lang.Array, UnityBuiltins).
using System;
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array {
		List<object> items;

		public Array(params object[] items){ this.items = new List<object>(items); }

		public int length { get { return items.Count; } }
		// Writing past the end grows the array, filling the gap with null.
		public object this[int i] {
			get { return items[i]; }
			set { while (items.Count <= i) items.Add(null); items[i] = value; }
		}
		public void Push(object value){ items.Add(value); }
		public object Shift(){ object o = items[0]; items.RemoveAt(0); return o; }
		public void Sort(Comparison<object> comparison){ items.Sort(comparison); }
		public System.Array ToBuiltin(Type type){
			System.Array a = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
			return a;
		}
	}

	public static class UnityBuiltins {
		public static int parseInt(string value){ return int.Parse(value); }
	}
}
