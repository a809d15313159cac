// Starts the game in "intro" and plays typed commands until Application.Quit or the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Host.Start ("intro");
		Console.WriteLine (Host.Report ());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0) continue;
			string error = Host.Execute (line);
			Console.WriteLine (error ?? (Application.hasQuit ? "The game quit." : Host.Report ()));
		}
	}
}
