// Plays the game through the host, as a player does, and keeps what it printed.
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One Game per test. PlayerPrefs, Engine and the platform are shared, so tests must not run side
/// by side.
/// </summary>
sealed class Game
{
	readonly StringWriter output = new StringWriter();

	// A new phone (an empty save), or the save file of an earlier run.
	public Game(string prefsFile = null)
	{
		// A fresh temp file is an empty save. Passing an earlier run's file brings that save back.
		PrefsFile = prefsFile ?? Path.GetTempFileName();
		// The save file is named before Host.Setup and Host.Start run.
		Environment.SetEnvironmentVariable("PLAYERPREFS", PrefsFile);
		Host.Setup();
		Engine.Out = output;
		// Only a PlayGamesPlatform is replaced. Any other active platform is left as it is.
		if (Social.Active is PlayGamesPlatform) Social.Active = new PlayGamesPlatform(); // nobody signed in yet
		Host.Start();
	}

	public string PrefsFile { get; private set; }

	// Runs the host's commands and returns what they printed.
	public string Do(params string[] commands)
	{
		// Output is appended to one writer, so only the text after this offset belongs to these
		// commands.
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

	// The Stage of a game with these values saved (and the tutorial done) before it loads.
	public Game Play(params (string key, int value)[] save)
	{
		Save(save);
		return Stage();
	}

	// The same from a game saved and resumed: the Stage played and left once, then loaded again.
	public Game Resume(params (string key, int value)[] save)
	{
		// The values are written after leaving the Stage, so they overwrite what leaving saved.
		Stage().Do("click GM QuitGame", "wait 1");
		Save(save);
		Do("click GameStart GameLoad", "wait 1");
		return this;
	}

	static void Save((string key, int value)[] save)
	{
		// Without this flag the Stage opens on the tutorial with time paused.
		PlayerPrefs.SetInt("Tutorial", 1);
		foreach (var (key, value) in save) PlayerPrefs.SetInt(key, value);
	}

	public static T Get<T>(string name) where T : Component
	{
		// FindAny also finds inactive objects, as the tests check activeSelf false on its results.
		return Engine.FindAny(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		// This checks the sprite's enabled flag, not whether its object is active.
		return Get<UISprite>(name).enabled;
	}

	// The heroes and the monsters in play.
	public static PlayerMove[] Heroes()
	{
		return GameObject.FindGameObjectsWithTag("PlayerTag").Select(g => g.GetComponent<PlayerMove>()).ToArray();
	}

	public static MonsterMove[] Monsters()
	{
		return GameObject.FindGameObjectsWithTag("MonsterTag").Select(g => g.GetComponent<MonsterMove>()).ToArray();
	}
}
