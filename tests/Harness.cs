using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

// Runs the program as a user would: the server stand-in in this process, the example (the start)
// as its own process, fed typed lines. The server takes a free port, and the program reads a copy of
// its resources whose config names that port, so that several runs don't collide.
public static class Harness
{
	private static readonly object sync = new object();
	private static string resources;

	// Starts the server stand-in once and makes the program's resources point at it.
	public static void StartServer()
	{
		lock (sync)
		{
			if (resources == null)
			{
				GameServer.Server.Start(0);
				string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, "Resources");
				string from = Path.Combine(AppContext.BaseDirectory, "Resources");
				foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
				{
					string to = Path.Combine(dir, Path.GetRelativePath(from, file));
					Directory.CreateDirectory(Path.GetDirectoryName(to));
					File.Copy(file, to, true);
				}
				string config = Path.Combine(dir, "LocalConfig.json");
				File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(\"port\":|127\\.0\\.0\\.1:)\\d+", "${1}" + GameServer.Server.Port));
				resources = dir;
			}
		}
	}

	// Starts the program, types the lines and answers all it printed; `show` prints what is on screen.
	public static string Play(params string[] lines)
	{
		return PlayWith(string.Empty, lines);
	}

	// Play with the example's options (e.g. --five-dragons-old).
	public static string PlayWith(string options, params string[] lines)
	{
		return PlayWith(options, null, lines);
	}

	// Play with the example's options; at a line of the test's own but !stop and !start ("!NAME"), `at`
	// runs with it (reads or changes the server's state) once the program has done the lines before it.
	public static string PlayWith(string options, Action<string> at, params string[] lines)
	{
		StartServer();
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "Example.dll --resources \"" + resources + "\" " + options)
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
			Environment = { ["GAME_VERBOSE"] = "1" },
		};
		using (Process process = Process.Start(info))
		{
			StringBuilder output = new StringBuilder();
			StringBuilder errors = new StringBuilder();
			process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
			process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			int marks = 0;
			foreach (string line in lines)
			{
				if (!line.StartsWith("!"))
				{
					process.StandardInput.WriteLine(line);
					continue;
				}
				// A line of the test's own (!stop, !start the server): it waits until the program has
				// done the lines before it.
				string mark = "mark " + ++marks;
				process.StandardInput.WriteLine("echo " + mark);
				process.StandardInput.Flush();
				for (int waited = 0; !Printed(output, mark); waited += 20)
				{
					if (waited > 120000 || process.HasExited)
					{
						throw new TimeoutException("the program did not reach " + mark);
					}
					Thread.Sleep(20);
				}
				if (line == "!stop")
				{
					GameServer.Server.Stop();
				}
				else if (line == "!start")
				{
					GameServer.Server.Start(GameServer.Server.Port);
				}
				else
				{
					at?.Invoke(line);
				}
			}
			process.StandardInput.Close();
			if (!process.WaitForExit(180000))
			{
				process.Kill(true);
				throw new TimeoutException("the program did not finish its lines");
			}
			process.WaitForExit();
			lock (output)
			{
				LastErrors = errors.ToString();
				if (Environment.GetEnvironmentVariable("HARNESS_LOG") is string log)
				{
					File.AppendAllText(log, "=== " + string.Join(" | ", lines) + "\n" + output + "--- stderr\n" + errors);
				}
				return output.ToString();
			}
		}
	}

	// What the last run printed on its error stream: the errors and exceptions the scripts logged (GAME_VERBOSE).
	[ThreadStatic]
	public static string LastErrors;

	private static bool Printed(StringBuilder output, string text)
	{
		lock (output)
		{
			return output.ToString().Contains(text);
		}
	}

	// The text a `show` in the screen prints at the path (its first such line), or null.
	public static string Shown(string screen, string path)
	{
		Match m = Regex.Match(screen, "^" + Regex.Escape(path) + " \"(.*)\"$", RegexOptions.Multiline);
		return m.Success ? m.Groups[1].Value : null;
	}

	// A name no earlier run has used, for accounts made by a test.
	public static string NewName(string prefix)
	{
		return prefix + DateTime.UtcNow.Ticks % 100000000 + Interlocked.Increment(ref count);
	}

	private static int count;
}
