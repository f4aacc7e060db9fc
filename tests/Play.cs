using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program as its start does: the example's scenes, "MainMenu" first, then commands of its input.
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play () {
		// All printing is captured so that Run can return it.
		Console.SetOut(output);
		// Time and platform are static, so each test resets them, and tests must not run in
		// parallel.
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Scenes.Register();
		Engine.LoadLevel("MainMenu");
	}

	// Runs the lines and returns all that was printed since the last call.
	protected string Run (params string[] lines) {
		foreach (string line in lines)
			Program.Run(line);
		string printed = output.ToString();
		// Cleared so that the next Run returns only what it printed itself.
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected string Game (bool twoPlayers) {
		return Run(twoPlayers ? "click 2player" : "click practice", "frames 60");
	}

	protected string Shoot () {
		return Run("click shoot", "button Fire1", "frames 1");
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}
}
