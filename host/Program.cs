// The start: a console program that plays the engine's part. It reads the commands of
// shared/DESIGN.md from standard input, one a line, and ends when the game quits or input ends.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		GameHost.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (line.Trim() == "quit") break;
			string output = GameHost.Run(line);
			if (output != null) Console.Write(output);
			if (EngineHost.QuitRequested)
			{
				Console.WriteLine("Application quit");
				break;
			}
		}
	}
}
