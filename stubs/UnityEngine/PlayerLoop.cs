// Stand-in for the Unity player's loop, which the engine does not expose: it holds the loaded scene,
// runs Start, Update, due Invoke calls and OnGUI a frame on enabled behaviours of active objects, and
// replaces the scene on a pending Application.LoadLevel. The host hands in the loader of each scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due;
		}

		// One GUI call of the last frame.
		public class Drawn
		{
			public string kind, name, text;
			public Rect rect;

			public override string ToString()
			{
				return kind + " " + rect + " " + name + (text == "" ? "" : " \"" + text + "\"");
			}
		}

		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Drawn> drawn = new List<Drawn>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();

		// Builds scene n in the emptied scene and returns its name.
		public static Func<int, string> loader;
		public static bool quit;

		public static void Load(int level)
		{
			objects.Clear();
			invokes.Clear();
			Application.pendingLevel = -1;
			Application.loadedLevel = level;
			Application.loadedLevelName = loader(level);
			Console.WriteLine("load level " + level + " (" + Application.loadedLevelName + ")");
		}

		// One frame; tap is a point in GUI coordinates (origin top left).
		public static void Frame(Vector2? tap, bool escape)
		{
			Input.tap = tap;
			Input.escape = escape;
			drawn.Clear();
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Call(behaviour, "Update");
			}
			foreach (Invocation invocation in invokes.FindAll(i => i.due <= Time.time))
			{
				invokes.Remove(invocation);
				Call(invocation.behaviour, invocation.method);
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Call(behaviour, "OnGUI");
			}
			Input.tap = null;
			Input.escape = false;
			if (Application.pendingLevel >= 0)
			{
				Load(Application.pendingLevel);
			}
		}

		// The enabled behaviours on active objects of the scene.
		public static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in objects.FindAll(o => o.activeSelf))
			{
				foreach (Component component in obj.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.enabled)
					{
						behaviours.Add(behaviour);
					}
				}
			}
			return behaviours;
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
			{
				found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static void Draw(string kind, Rect rect, string name, string text)
		{
			drawn.Add(new Drawn { kind = kind, rect = rect, name = name, text = text });
		}
	}
}
