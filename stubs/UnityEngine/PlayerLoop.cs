// Stand-in for the Unity engine (not the engine): the scene and the loop that runs its scripts
// frame by frame, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>The objects of the active scene.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Empties the scene before another is laid out.</summary>
		public static void Clear()
		{
			scene.Clear();
			touching.Clear();
			Object.destroyed.Clear();
		}

		/// <summary>
		/// One frame: Awake for the scripts not yet awoken, then Start, Update, the trigger
		/// messages, OnGUI and the frame's Destroys. Scripts of an inactive object get none.
		/// </summary>
		public static void Frame()
		{
			Each(m => !m.awoken, m => { m.awoken = true; Send(m, "Awake", null); });
			Each(m => m.awoken && !m.started, m => { m.started = true; Send(m, "Start", null); });
			Each(m => m.started, m => Send(m, "Update", null));
			Triggers();
			GUI.screen.Clear();
			Each(m => m.started, m => Send(m, "OnGUI", null));
			foreach (Object obj in Object.destroyed)
			{
				if (obj is Component c)
					c.gameObject.components.Remove(c);
				else
					scene.Remove((GameObject) obj);
			}
			Object.destroyed.Clear();
			Input.EndFrame();
		}

		static void Each(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> action)
		{
			foreach (GameObject go in scene.ToArray())
				foreach (Component c in go.components.ToArray())
					if (go.active && c is MonoBehaviour m && which(m))
						action(m);
		}

		static void Triggers()
		{
			var colliders = scene.Where(go => go.active).Select(go => go.GetComponent(typeof(Collider))).OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Overlaps(colliders[j]))
						now.Add((colliders[i], colliders[j]));
			foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
				if (colliders.Contains(a) && colliders.Contains(b))
					Both(a, b, "OnTriggerExit");
			foreach (var (a, b) in now)
			{
				if (!touching.Contains((a, b)))
					Both(a, b, "OnTriggerEnter");
				Both(a, b, "OnTriggerStay");
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Both(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}

		/// <summary>Calls a public or private method of that name, if the script has one.</summary>
		internal static void Send(MonoBehaviour m, string name, object value)
		{
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && m.gameObject.active)
				method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
