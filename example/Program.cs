// The start: plays the engine's part. It registers the scene builders, loads splash, and reads
// typed commands, one a line, until quit or the end of input:
//   wait S            runs steps for S seconds of game time
//   click NAME        clicks the first active, interactable button named NAME, then runs one step
//   send NAME METHOD  calls METHOD on the first active object named NAME, as SendMessage does
//   show              prints the scene and each active object
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	public static bool running;

	public static void Main()
	{
		start();
		string line;
		while (running && (line = Console.ReadLine()) != null)
		{
			command(line);
		}
	}

	public static void start()
	{
		Engine.scenes["splash"] = Scenes.splash;
		Engine.scenes["mainmenu"] = Scenes.mainmenu;
		for (int i = 1; i <= 4; i++)
		{
			Engine.scenes["gameplay" + i] = Scenes.gameplay;
		}
		running = true;
		Application.quitting -= stop;
		Application.quitting += stop;
		Engine.load("splash");
	}

	static void stop()
	{
		running = false;
	}

	public static void command(string line)
	{
		line = line.Trim();
		int space = line.IndexOf(' ');
		string word = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (word)
		{
		case "wait":
			int steps = (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / 0.02);
			for (int i = 0; i < steps && running; i++)
			{
				Engine.step();
			}
			break;
		case "click":
			Button button = Array.Find(UnityEngine.Object.FindObjectsOfType<Button>(), b => b.name == rest && b.interactable);
			if (button == null)
			{
				Console.WriteLine("no button " + rest);
				break;
			}
			button.onClick();
			Engine.step();
			break;
		case "send":
			int last = rest.LastIndexOf(' ');
			string name = last < 0 ? rest : rest.Substring(0, last);
			GameObject target = last < 0 ? null : GameObject.Find(name);
			if (target == null)
			{
				Console.WriteLine("no object " + name);
				break;
			}
			target.SendMessage(rest.Substring(last + 1));
			break;
		case "show":
			Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
			foreach (GameObject g in SceneManager.GetActiveScene().GetRootGameObjects())
			{
				show(g.transform, "");
			}
			break;
		case "quit":
			running = false;
			break;
		case "":
			break;
		default:
			Console.WriteLine("unknown command " + word);
			break;
		}
	}

	// A line for each active object, depth first: its path, its text, its image.
	static void show(Transform t, string path)
	{
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		path += t.name;
		string line = path;
		Text text = t.GetComponent<Text>();
		if (text != null)
		{
			line += " text=" + text.text;
		}
		Image image = t.GetComponent<Image>();
		if (image != null)
		{
			line += image.enabled ? " image=" + image.color + " fill=" + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture) : " image=off";
		}
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++)
		{
			show(t.GetChild(i), path + "/");
		}
	}
}
