// Plays the game through the host, as a player does, and keeps what it printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class Game
{
	readonly StringWriter output = new StringWriter();

	// A new phone (an empty save), or the save file of an earlier run.
	public Game(string prefsFile = null)
	{
		PrefsFile = prefsFile ?? Path.GetTempFileName();
		Environment.SetEnvironmentVariable("PLAYERPREFS", PrefsFile);
		Host.Setup();
		Engine.Out = output;
		Host.Start();
	}

	public string PrefsFile { get; private set; }

	// Runs the host's commands and returns what they printed.
	public string Do(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) Host.Command(command);
		return output.ToString().Substring(start);
	}

	// Main opened, then the Stage loaded through the menu.
	public Game Stage()
	{
		Do("wait 1", "click GameStart GameLoad", "wait 1");
		return this;
	}

	public static T Get<T>(string name) where T : Component
	{
		return Engine.FindAny(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		return Get<UISprite>(name).enabled;
	}
}
