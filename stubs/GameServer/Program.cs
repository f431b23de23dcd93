// Stand-in for the game's server (not a rebuild): started by `dotnet run --project stubs/GameServer`.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		/// <summary>Listens at the port of the client's config (or the first argument) until stopped.</summary>
		public static int Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : Config.Port();
			Server.Start(port);
			Console.WriteLine("GameServer listening on 127.0.0.1:" + Server.Port);
			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			stop.WaitOne();
			Server.Stop();
			return 0;
		}
	}

	public static class Config
	{
		/// <summary>The port of the first ip_data entry of the client's LocalConfig.json.</summary>
		public static int Port()
		{
			JsonNode config = JsonNode.Parse(File.ReadAllText(Find("LocalConfig.json")));
			return (int)config["ip_data"][0]["port"];
		}

		/// <summary>The file beside the program, else found walking up from the current folder and the program's
		/// folder (the client's config under src/Resources/, the data file under stubs/GameServer/).</summary>
		public static string Find(string name)
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					foreach (string path in new[] { name, "Resources/" + name, "src/Resources/" + name, "stubs/GameServer/" + name })
					{
						if (File.Exists(Path.Combine(dir.FullName, path)))
						{
							return Path.Combine(dir.FullName, path);
						}
					}
				}
			}
			throw new FileNotFoundException(name);
		}
	}
}
