using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start with the same typed commands a player uses, from a clean save and no ads.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("ADS_RESULT", null);
	}

	// Starts the game at the splash and runs the commands; returns what they print.
	protected static string start(params string[] commands)
	{
		return run(Program.start, commands);
	}

	protected static string run(params string[] commands)
	{
		return run(() => { }, commands);
	}

	static string run(Action first, string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			first();
			foreach (string c in commands)
			{
				Program.command(c);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// Whether an object of that name is active in the hierarchy.
	protected static bool shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	// From the menu to a level of mode 1, unlocked up to it, then the commands.
	protected static string play(int level, params string[] commands)
	{
		PlayerPrefs.SetInt(PP.unlockedLevelsPreference, Math.Max(level, PlayerPrefs.GetInt(PP.unlockedLevelsPreference)));
		start("wait 2", "click play", "click 1", "click modeplay", "click " + level, "click levelplay");
		return run(commands);
	}

	// Headshots on the oldest zombies, a step apart.
	protected static string[] kills(int n)
	{
		List<string> commands = new List<string>();
		for (int i = 0; i < n; i++)
		{
			commands.Add("send Head headShotDetected");
			commands.Add("wait 0.02");
		}
		return commands.ToArray();
	}

	protected static LevelController level()
	{
		return GameObject.Find("GC").GetComponent<gamecontroller>().currentLevel.GetComponent<LevelController>();
	}
}
