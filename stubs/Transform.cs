// Stand-in written for this project for the engine's Transform (hierarchy, local and world placement, Find).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Vector3 pos, scale = new Vector3(1, 1, 1);
		Quaternion rot = Quaternion.identity;
		Transform up;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => pos; set => pos = value; }
		public Quaternion localRotation { get => rot; set => rot = value; }
		public Vector3 localScale { get => scale; set => scale = value; }
		internal Vector3 lossyScale => up == null ? scale : Mul(up.lossyScale, scale);

		public Vector3 position
		{
			get => up == null ? pos : up.position + up.rotation * Mul(up.lossyScale, pos);
			set { if (up == null) pos = value; else { var s = up.lossyScale; var v = Inverse(up.rotation) * (value - up.position); pos = new Vector3(D(v.x, s.x), D(v.y, s.y), D(v.z, s.z)); } }
		}
		public Quaternion rotation
		{
			get => up == null ? rot : up.rotation * rot;
			set => rot = up == null ? value : Inverse(up.rotation) * value;
		}

		// keeps the world position and rotation, as the engine does
		public Transform parent
		{
			get => up;
			set
			{
				var p = position; var r = rotation;
				Host.Activation(gameObject, () => { up?.children.Remove(this); up = value; value?.children.Add(this); });
				position = p; rotation = r;
			}
		}
		internal void SetLocal(Transform from, Transform parent)
		{
			pos = from.pos; rot = from.rot; scale = from.scale; up = parent;
			parent?.children.Add(this);
		}

		public Transform Find(string name)
		{
			var t = this;
			foreach (var part in name.Split('/')) if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}
		public Transform FindChild(string name) => Find(name);
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(Vector3 eulerAngles) => rot = rot * Quaternion.Euler(eulerAngles);
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static float D(float a, float b) => b == 0 ? 0 : a / b;
		static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	}
}
