using System;

// Starts the game at its first scene, then reads one command a line from standard input.
public static class Program
{
	public static void Main()
	{
		Console.Write(Host.Start());
		for (string line; (line = Console.ReadLine()) != null;)
			Console.Write(Host.Do(line));
	}
}
