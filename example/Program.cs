// The game run from standard input: it starts at the Logo scene, then each line is a command (see Host).
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Setup();
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Engine.Out.WriteLine("> " + line);
			if (!Host.Command(line)) return;
		}
		Engine.Quit();
	}
}
