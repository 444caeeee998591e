// Stand-in for the Unity engine's UnityEngine.UI: Image, Text and Button keep their state; a
// button's onClick is the handler its scene wired.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}
}
