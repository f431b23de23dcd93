// Writes src/Resources/Tables/<name>.bytes (a FenbeNex table serialized with protobuf-net) from
// <name>.tsv in this folder and any <name>.<more>.tsv beside it, read in name order.
// A .tsv: a first line "# <table type> <row type>", then a header line of row property names, then
// one row per line, tab-separated. An int cell may name an enum member as Enum.MEMBER, read from
// src/Enum.cs; in a table read by position (a *SoundId, *SymbolId or *ProbabilityId) the member's
// number must be the row's position.
// Run from anywhere: dotnet run --project tools/tables
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

static class Program
{
	static string s_Src;

	static int Main()
	{
		string here = FindUp(AppContext.BaseDirectory, "tools/tables/Tables.csproj") ?? FindUp(Directory.GetCurrentDirectory(), "tools/tables/Tables.csproj");
		string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "../.."));
		s_Src = Path.Combine(root, "src");
		string dir = Path.GetDirectoryName(here);
		string outDir = Path.Combine(s_Src, "Resources", "Tables");
		Directory.CreateDirectory(outDir);
		foreach (string main in Directory.GetFiles(dir, "*.tsv").Where(f => Path.GetFileName(f).Count(c => c == '.') == 1).OrderBy(f => f, StringComparer.Ordinal))
		{
			string name = Path.GetFileNameWithoutExtension(main);
			string[] first = File.ReadAllLines(main);
			string[] types = first[0].TrimStart('#').Trim().Split(' ');
			Type tableType = typeof(FenbeNex.Localization).Assembly.GetType(types[0], true);
			Type rowType = typeof(FenbeNex.Localization).Assembly.GetType(types[1], true);
			object table = Activator.CreateInstance(tableType);
			IList rows = (IList)tableType.GetProperty("mSzDataList").GetValue(table);
			IEnumerable<string> parts = new[] { main }.Concat(Directory.GetFiles(dir, name + ".*.tsv").OrderBy(f => f, StringComparer.Ordinal));
			foreach (string file in parts)
			{
				string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0 && !l.StartsWith("#")).ToArray();
				if (lines.Length == 0)
				{
					continue;
				}
				string[] header = lines[0].Split('\t');
				for (int i = 1; i < lines.Length; i++)
				{
					string[] cells = lines[i].Split('\t');
					object row = Activator.CreateInstance(rowType);
					for (int c = 0; c < header.Length && c < cells.Length; c++)
					{
						PropertyInfo p = rowType.GetProperty(header[c]);
						object value = p.PropertyType == typeof(int) ? Number(cells[c], rows.Count, file)
							: p.PropertyType == typeof(float) ? float.Parse(cells[c].Length == 0 ? "0" : cells[c], System.Globalization.CultureInfo.InvariantCulture) // the reel odds
							: (object)cells[c].Replace("\\n", "\n");
						p.SetValue(row, value);
					}
					rows.Add(row);
				}
			}
			using (FileStream stream = File.Create(Path.Combine(outDir, name + ".bytes")))
			{
				ProtoBuf.Serializer.NonGeneric.Serialize(stream, table);
			}
			Console.WriteLine(name + ": " + rows.Count + " rows");
		}
		return 0;
	}

	static int Number(string cell, int position, string file)
	{
		if (cell.Length == 0)
		{
			return 0;
		}
		if (int.TryParse(cell, out int n))
		{
			return n;
		}
		string[] parts = cell.Split('.');
		string source = File.ReadAllText(Path.Combine(s_Src, parts[0] + ".cs"));
		Match m = Regex.Match(source, @"\b" + Regex.Escape(parts[1]) + @"\s*=\s*(-?\d+)");
		if (!m.Success)
		{
			throw new Exception(file + ": " + cell + " is not a member of " + parts[0]);
		}
		n = int.Parse(m.Groups[1].Value);
		if (Regex.IsMatch(parts[0], "(SoundId|SymbolId|ProbabilityId)$") && n != position)
		{
			throw new Exception(file + ": " + cell + " is " + n + " but stands in row " + position);
		}
		return n;
	}

	static string FindUp(string start, string relative)
	{
		for (string d = start; d != null; d = Path.GetDirectoryName(d))
		{
			if (File.Exists(Path.Combine(d, relative)))
			{
				return Path.Combine(d, relative);
			}
		}
		return null;
	}
}
