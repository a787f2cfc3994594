using System;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host, as a player types its commands, and gives what it printed.
static class Play
{
	// All that the tests' commands have printed, in order.
	public static string Log = string.Empty;

	// A new start of the host; the player's data are dropped unless kept.
	public static void Boot(bool keepPrefs = false)
	{
		if (!keepPrefs)
			PlayerPrefs.DeleteAll();
		if (GameConfigs.mee != null)
			UnityEngine.Object.Destroy(GameConfigs.mee.gameObject);
		GoogleIAB.testPurchases.Clear();
		Time.timeScale = 1f;
		Host.Boot();
	}

	public static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Host.Do(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		Log += output;
		return output.ToString();
	}

	// Boots, lets the menu open, then opens the scene as the scripts do and runs the commands in it.
	public static string Open(string scene, params string[] commands)
	{
		Boot(true);
		Do("wait 0.6");
		Application.LoadLevel(scene);
		return Do(commands);
	}

	// A level running, its task or help dismissed.
	public static string Level(int level)
	{
		PlayerPrefs.DeleteAll();
		return level == 1 ? Open("Level1", "wait 2.1", "tap HelpOk") : Open("Level" + level, "wait 1.1", "tap TaskPatch");
	}

	public static GameObject Obj(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	public static float Y(string name)
	{
		return Obj(name).transform.position.y;
	}
}
