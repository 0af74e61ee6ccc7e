// Plays the host's part for the debug console, and no more: it opens the console with the hidden
// access button, then types each line of standard input into it, presses Return, runs a frame and
// prints the console text drawn that was not printed before.
using System;
using LanleVan.Framework.DebugConsole;
using UnityEngine;

public static class Program
{
	[CommandDescription("Adds two whole numbers.")]
	private static int Add(int a, int b)
	{
		return a + b;
	}

	public static void Main()
	{
		DebugAccessUI button = DebugAccessUI.Instance;
		UnityHost.Click(string.Empty);
		UnityHost.Frame(0.02f);
		DebugConsole.Instance.RegisterCommand("add", new Func<int, int, int>(Add));

		int printed = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			UnityHost.Type(line);
			UnityHost.Press(KeyCode.Return);
			UnityHost.Frame(0.02f);
			for (; printed < UnityHost.Drawn.Count; ++printed)
				Console.WriteLine(UnityHost.Drawn[printed].What);
		}
	}
}
