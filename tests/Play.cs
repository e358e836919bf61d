using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh at its main menu with no saved settings, and keeps what it prints.
/// </summary>
public abstract class Play {
	protected readonly StringWriter output = new StringWriter ();

	protected Play () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Host.Start ();
	}

	protected static void Do (params string[] lines) {
		foreach (string line in lines) {
			Host.Do (line);
		}
	}

	protected static GameObject Find (string name) {
		return Engine.objects.Find (o => o.name == name);
	}

	protected static string Scene {
		get { return Engine.scenes [Application.loadedLevel].name; }
	}
}
