using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, runs its first frame, then reads one command a line from standard
/// input and prints the game's state after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameScene.Build();
		Engine.Step();
		Console.WriteLine(Host.Usage);
		Console.WriteLine(Host.Describe());
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (!Host.Run(line.Trim()) || Engine.HasQuit) break;
			Console.WriteLine(Host.Describe());
		}
	}
}
