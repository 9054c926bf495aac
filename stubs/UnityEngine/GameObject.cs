// Stand-in for the Unity engine (not the engine): scene objects and their components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public bool active = true;
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object goes into the scene; a prefab is one that the host takes out of it.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.scene.Add(this);
		}

		public Camera camera
		{
			get { return (Camera) GetComponent(typeof(Camera)); }
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method of that name on each script of this object, as the engine does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m)
					PlayerLoop.Send(m, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.scene.Find(go => go.active && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return PlayerLoop.scene.Find(go => go.active && go.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2f < size.x + other.size.x
				&& Math.Abs(a.y - b.y) * 2f < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2f < size.z + other.size.z;
		}
	}

	/// <summary>A plain perspective camera that looks along +z from its position.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = position.z * (float) Math.Tan(fieldOfView * Math.PI / 360.0);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return transform.position + new Vector3(
				(position.x / Screen.width * 2f - 1f) * halfWidth,
				(position.y / Screen.height * 2f - 1f) * halfHeight,
				position.z);
		}
	}

	public class Texture : Object
	{
	}

	public class GUISkin : Object
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute
	{
	}
}
