// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object. A destroyed
// object tests as null and as false, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !gone(o); }
		public static bool operator ==(Object a, Object b) { return gone(a) ? gone(b) : !gone(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0f) { engine.destroy_later(obj, t); }

		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			return engine.copy(original, parent, parent.position, original.transform.rotation);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return engine.copy(original, null, position, rotation);
		}

		// Active objects only, in an array of the asked type, so the caller can cast it.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = engine.active_objects().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}
	}
}
