// The scenes, built in code as the engine would load them: only the objects that the scripts look
// up or are handed, named after the field that holds them, buttons wired to their handlers.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static GameObject make(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		g.SetActive(active);
		return g;
	}

	static Text text(string name, GameObject parent, string value = "")
	{
		Text t = make(name, parent).AddComponent<Text>();
		t.text = value;
		return t;
	}

	static GameObject button(string name, GameObject parent, Action<Button> handler, bool active = true)
	{
		Button b = make(name, parent, active).AddComponent<Button>();
		b.onClick = () => handler(b);
		return b.gameObject;
	}

	public static void splash()
	{
		make("splash", null).AddComponent<Splash>();
	}
}
