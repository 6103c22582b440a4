using System;

/// <summary>
/// Starts the game: builds the scene, then takes typed commands, one per line, until quit or the
/// end of input. Options: --screen WIDTHxHEIGHT, --offline.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		int width = 720, height = 1280;
		bool offline = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--screen")
			{
				string[] size = args[++i].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
			else if (args[i] == "--offline")
			{
				offline = true;
			}
		}
		Scene.Build(width, height, offline);
		Scene.Report(Console.Out);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			try
			{
				if (!Scene.Command(line, Console.Out)) break;
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}
}
