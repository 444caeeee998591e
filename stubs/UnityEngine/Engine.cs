// Stand-in for the Unity engine's player loop, Time and UnityEngine.SceneManagement: scenes are
// built by builders that the example registers; a step runs Start, FixedUpdate, Update, the invokes
// whose scaled time has come, then destroys and a pending scene load.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Unlike Unity, where deltaTime is the length of the last frame, each step here lasts a
		/// fixed 0.02 s times timeScale; Engine.time advances by it, so invokes follow scaled time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Engine
	{
		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static double time;
		internal static string sceneName, pendingScene;

		// Builds the scene and starts its objects at once, so it is ready when the step ends.
		public static void load(string name)
		{
			roots.Clear();
			invokes.Clear();
			doomed.Clear();
			sceneName = name;
			Console.WriteLine("scene " + name);
			Action build;
			if (scenes.TryGetValue(name, out build))
			{
				build();
			}
			else
			{
				Console.WriteLine("scene " + name + " has no builder");
			}
			startAll();
		}

		public static void step()
		{
			startAll();
			// Unity may run FixedUpdate zero or several times per frame, but here it runs exactly
			// once per step, right before Update.
			foreach (MonoBehaviour b in behaviours())
			{
				call(b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in behaviours())
			{
				call(b, "Update");
			}
			time += Time.deltaTime;
			runInvokes();
			foreach (GameObject g in doomed)
			{
				invokes.RemoveAll(c => within(c.target.transform, g.transform));
				if (g.transform.parent == null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
			}
			doomed.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				load(name);
			}
			Application.quitAfterStep();
		}

		static void runInvokes()
		{
			foreach (Call c in invokes.FindAll(c => c.due <= time + 1e-6).ToArray())
			{
				// A call cancelled by an earlier one in this step does not run.
				if (!invokes.Contains(c))
				{
					continue;
				}
				if (c.rate > 0) c.due += c.rate; else invokes.Remove(c);
				call(c.target, c.method);
			}
		}

		static bool within(Transform t, Transform root)
		{
			return t != null && (t == root || within(t.parent, root));
		}

		// Start once on each component of an active object, also on those that a Start made.
		static void startAll()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in behaviours())
				{
					if (!b.started)
					{
						b.started = true;
						call(b, "Start");
						again = true;
					}
				}
			}
		}

		static List<MonoBehaviour> behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in active())
			{
				foreach (Component c in g.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled)
					{
						found.Add(b);
					}
				}
			}
			return found;
		}

		// The objects active in the hierarchy: themselves and every parent active.
		internal static List<GameObject> active()
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in roots.ToArray())
			{
				walk(g, o => o.active, found.Add);
			}
			return found;
		}

		internal static void walk(GameObject g, Predicate<GameObject> enter, Action<GameObject> visit)
		{
			if (!enter(g))
			{
				return;
			}
			visit(g);
			foreach (Transform child in g.transform.children.ToArray())
			{
				walk(child.gameObject, enter, visit);
			}
		}

		internal static void call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
			{
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		// A copy with its children and components; references inside the original point at the copy.
		internal static GameObject copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copied = copy(original, map);
			copied.name += "(Clone)";
			foreach (Object o in map.Values)
			{
				if (o is MonoBehaviour)
				{
					repoint((Component)o, map);
				}
			}
			return copied;
		}

		static GameObject copy(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copied = new GameObject(original.name, original.transform.GetType());
			copied.tag = original.tag;
			copied.layer = original.layer;
			copied.active = original.active;
			map[original] = copied;
			map[original.transform] = copied.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component k = c.clone();
				k.go = copied;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null)
				{
					b.started = false;
				}
				copied.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform.children)
			{
				Transform t = copy(child.gameObject, map).transform;
				t.parent = copied.transform;
				t.localPosition = child.localPosition;
				t.localRotation = child.localRotation;
			}
			copied.transform.localPosition = original.transform.localPosition;
			copied.transform.localRotation = original.transform.localRotation;
			return copied;
		}

		static void repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					Object o;
					Object[] items = v as Object[];
					if (v is Object && map.TryGetValue((Object)v, out o))
					{
						f.SetValue(c, o);
					}
					else if (items != null && Array.Exists(items, i => i != null && map.ContainsKey(i)))
					{
						items = (Object[])items.Clone();
						for (int i = 0; i < items.Length; i++)
						{
							if (items[i] != null && map.TryGetValue(items[i], out o))
							{
								items[i] = o;
							}
						}
						f.SetValue(c, items);
					}
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get { return Engine.sceneName; } }
		public GameObject[] GetRootGameObjects()
		{
			return Engine.roots.ToArray();
		}
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.pendingScene = sceneName;
		}
		public static Scene GetActiveScene()
		{
			return new Scene();
		}
	}
}
