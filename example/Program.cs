// The start: `dotnet run --project example`. Frames run at 30 a second while typed lines are read
// as the user's input; with its input redirected, frames run only on `wait N` and `until TEXT`.
using System;
using System.Collections.Concurrent;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		// --resources DIR: read the resources (and the config's server address) from DIR.
		int at = Array.IndexOf(args, "--resources");
		if (at >= 0 && at + 1 < args.Length)
		{
			UnityEngine.Engine.ResourcesPath = args[at + 1];
		}
		// --five-dragons-old: a build of the old five dragons (CyveraConst.NewVersionFourDragon off).
		if (Array.IndexOf(args, "--five-dragons-old") >= 0)
		{
			Type.GetType("CyveraConst, Game").GetField("NewVersionFourDragon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		}
		// --identifier ID: a build with the app identifier ID (Application.identifier), e.g. a skin's.
		at = Array.IndexOf(args, "--identifier");
		if (at >= 0 && at + 1 < args.Length)
		{
			UnityEngine.Engine.Identifier = args[at + 1];
		}
		// GAME_VERBOSE=1: what the scripts log as errors goes to the error stream too.
		UnityEngine.Engine.Verbose = Environment.GetEnvironmentVariable("GAME_VERBOSE") == "1";
		Player player = new Player();
		player.Start();
		if (Console.IsInputRedirected)
		{
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				Print(player.Execute(line));
			}
			return 0;
		}
		Console.WriteLine("commands: click PATH | hold PATH N | drag PATH DX DY | type PATH TEXT | show | wait N | rotate | restart | quit");
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			string typed;
			while ((typed = Console.ReadLine()) != null)
			{
				lines.Add(typed);
			}
			lines.CompleteAdding();
		});
		reader.IsBackground = true;
		reader.Start();
		while (!lines.IsCompleted)
		{
			while (lines.TryTake(out string typed))
			{
				if (typed.Trim() == "quit")
				{
					return 0;
				}
				Print(player.Execute(typed));
			}
			player.Wait(1);
		}
		return 0;
	}

	private static void Print(string text)
	{
		if (!string.IsNullOrEmpty(text))
		{
			Console.WriteLine(text.TrimEnd('\n'));
		}
	}
}
