// Stand-in for the Unity engine (not the engine): objects, Destroy and Instantiate.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal static readonly List<Object> destroyed = new List<Object>();

		static readonly ConditionalWeakTable<Object, object> ids = new ConditionalWeakTable<Object, object>();
		static int lastId;

		/// <summary>A number of this object's own; objects made at run time get negative ones.</summary>
		public int GetInstanceID()
		{
			return (int) ids.GetValue(this, o => --lastId);
		}

		/// <summary>Carried out at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				destroyed.Add(obj);
		}

		/// <summary>
		/// Puts a copy of a GameObject into the scene: copies of its components with their field
		/// values, where a field that pointed at the original or one of its components points at
		/// the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.active = source.active;
			var map = new Dictionary<object, object> { [source] = copy };
			copy.components.Clear();
			foreach (Component c in source.components)
			{
				Component clone = (Component) c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour m)
					m.awoken = m.started = false;
				map[c] = clone;
				copy.components.Add(clone);
			}
			copy.transform = (Transform) map[source.transform];
			foreach (Component clone in copy.components)
				for (System.Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(clone);
						if (value != null && map.TryGetValue(value, out object to))
							f.SetValue(clone, to);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}
}
