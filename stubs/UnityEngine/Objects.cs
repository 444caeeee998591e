// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): only the members the scripts and the example call. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original)
		{
			return Engine.copy(original);
		}
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.copy(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		// The object goes at the end of the step, as in the engine.
		public static void Destroy(GameObject obj)
		{
			Engine.doomed.Add(obj);
		}
		// Components of the objects active in the hierarchy, depth first.
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in Engine.active())
			{
				T c = g.GetComponent<T>();
				if (c != null)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		// A Transform type among the components (RectTransform) becomes the object's transform.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)add(Array.Find(components, t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform));
			foreach (Type t in components)
			{
				if (!typeof(Transform).IsAssignableFrom(t))
				{
					add(t);
				}
			}
			Engine.roots.Add(this);
		}
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public void SetActive(bool value)
		{
			active = value;
		}
		public T AddComponent<T>() where T : Component
		{
			return (T)add(typeof(T));
		}
		internal Component add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}
		/// <summary>
		/// A method that no component has is ignored silently here, whereas Unity by default logs
		/// an error that the message had no receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.call(c, methodName);
			}
		}
		public static GameObject Find(string name)
		{
			return Engine.active().Find(g => g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.active().Find(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}
		// This object's component first, then its children's, depth first.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Engine.walk(go, g => true, g => { T c = g.GetComponent<T>(); if (c != null) found.Add(c); });
			return found.ToArray();
		}
		internal Component clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Engine.time + time, rate = repeatRate });
		}
		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		}
	}
}
