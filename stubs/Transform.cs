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
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get => pos; set => pos = value; }
		public Quaternion localRotation { get => rot; set => rot = value; }
		public Vector3 localScale { get => scale; set => scale = value; }
		internal Vector3 lossyScale => parentTransform == null ? scale : Mul(parentTransform.lossyScale, scale);

		public Vector3 position
		{
			get => parentTransform == null ? pos : parentTransform.position + parentTransform.rotation * Mul(parentTransform.lossyScale, pos);
			set { if (parentTransform == null) pos = value; else { var s = parentTransform.lossyScale; var v = Inverse(parentTransform.rotation) * (value - parentTransform.position); pos = new Vector3(SafeDivide(v.x, s.x), SafeDivide(v.y, s.y), SafeDivide(v.z, s.z)); } }
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? rot : parentTransform.rotation * rot;
			set => rot = parentTransform == null ? value : Inverse(parentTransform.rotation) * value;
		}

		// keeps the world position and rotation, as the engine does
		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Only world position and rotation are kept; localScale is left as it is. Under a
				// scaled parent the world scale therefore changes, where the engine adjusts the
				// local scale to keep it.
				var p = position; var r = rotation;
				Host.Activation(gameObject, () => { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); });
				position = p; rotation = r;
			}
		}
		internal void SetLocal(Transform from, Transform parent)
		{
			pos = from.pos; rot = from.rot; scale = from.scale; parentTransform = parent;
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
		static float SafeDivide(float a, float b) => b == 0 ? 0 : a / b;
		static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	}
}
