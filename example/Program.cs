// The start: dotnet run --project example [-- SERVER_URL]. Reads commands from stdin and prints the screen after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string Help = "commands: click N | type N text | drag x1 y1 x2 y2 | wait SECONDS | quit";

	public static void Main(string[] args)
	{
		// Builds the scene with the server URL from the first argument, or the local default, and
		// then prints the first screen once half a second of frames has run.
		GameScene.Build(args.Length > 0 ? args[0] : "http://127.0.0.1:8000/");
		Host.Load();
		Host.Run(0.5f);
		Console.Write(GameScene.Print());
		Console.WriteLine(Help);

		string command;
		// A null from ReadLine means the input has ended, and that stops the loop just as quit
		// does.
		while ((command = Console.ReadLine()) != null)
		{
			string[] words = command.Trim().Split(' ');
			try
			{
				switch (words[0])
				{
					case "click":
						Host.Click(int.Parse(words[1]));
						break;
					case "type":
						// This keeps the rest of the line after the command word, the number and
						// the two spaces that follow them. For "type 3 hello world" it starts at 4
						// + 1 + 2 = 7 and gives "hello world". A bare "type 3" throws here and
						// gets the help line.
						Host.Enter(int.Parse(words[1]), command.Trim().Substring(words[0].Length + words[1].Length + 2));
						break;
					case "drag":
						GameScene.Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]));
						break;
					case "wait":
						Host.Run(Number(words[1]));
						break;
					case "quit":
						return;
					default:
						Console.WriteLine(Help);
						// An unknown command prints the help and skips the frames and the screen
						// below.
						continue;
				}
			}
			catch (Exception)
			{
				// A missing word or a number that won't parse ends up here, with no frames run and
				// no screen printed.
				Console.WriteLine(Help);
				continue;
			}
			Host.Run(0.5f);
			Console.Write(GameScene.Print());
		}
	}

	static float Number(string word)
	{
		// The invariant culture makes "1.5" parse the same whatever the system's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
