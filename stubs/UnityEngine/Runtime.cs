// Stand-in for the rest of the Unity engine that the scripts call: Color, Random, Debug,
// Application, PlayerPrefs (kept in playerprefs.txt), Physics with sphere colliders, and audio and
// animation components that keep state only (no sound, no animation).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// From min up to, not including, max.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
		// Draws in the engine's editor only.
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Application
	{
		static bool quit;
		public static event Action quitting;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
		// The program ends after the step.
		public static void Quit()
		{
			quit = true;
		}
		internal static void quitAfterStep()
		{
			if (quit)
			{
				quit = false;
				if (quitting != null) quitting();
			}
		}
	}

	// A key=value line each in playerprefs.txt in the working directory.
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> all()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, int>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						int i = line.IndexOf('=');
						prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1), CultureInfo.InvariantCulture);
					}
				}
			}
			return prefs;
		}
		static void save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in all())
			{
				lines.Add(p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}
		public static int GetInt(string key)
		{
			int value;
			all().TryGetValue(key, out value);
			return value;
		}
		public static void SetInt(string key, int value)
		{
			all()[key] = value;
			save();
		}
		public static void DeleteAll()
		{
			all().Clear();
			save();
		}
	}

	// A sphere of the given radius around its object.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest collider of an active object on the ray within the distance; a ray that starts
		// inside a collider does not hit it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 l = c.transform.position - origin;
				float along = Vector3.Dot(l, d);
				float off = c.radius * c.radius - (Vector3.Dot(l, l) - along * along);
				float t = along - (float)Math.Sqrt(Math.Max(off, 0));
				if (off >= 0 && t >= 0 && t <= nearest)
				{
					nearest = t;
					hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public void Play()
		{
		}
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		public void Play(int stateNameHash)
		{
		}
	}
}
