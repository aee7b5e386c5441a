using System;
using System.IO;
using System.Reflection;
using CsvTransformComponent;
using LogInfo;

/// <summary>Temporary folders, the console's Main, and a transform of one small file.</summary>
static class Helpers
{
	public static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "ctc_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>Runs the console's Main as the program starts it and returns what it printed.</summary>
	public static string RunConsole(params string[] args)
	{
		MethodInfo main = Type.GetType("CsvTransformerConsole.Program, CsvTransformerConsole")
			.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
		TextWriter original = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			main.Invoke(null, new object[] { args });
		}
		finally
		{
			Console.SetOut(original);
		}
		return output.ToString();
	}

	/// <summary>A manager for UTF-8 files of three fields that saves over its input.</summary>
	public static CTC_Manager Manager(params CTC_Base[] components)
	{
		CTC_Manager manager = new CTC_Manager();
		manager.loadingInfo.fieldCount = 3;
		manager.loadingInfo.stringCode = "utf-8";
		manager.savingInfo.stringCode = "utf-8";
		manager.components.AddRange(components);
		return manager;
	}

	/// <summary>Writes the lines as the only CSV of a new folder, transforms the folder and returns the saved lines.</summary>
	public static string[] Transform(CTC_Manager manager, Logger logger, params string[] lines)
	{
		manager.loadingInfo.loadingFolderPath = NewFolder();
		string path = Path.Combine(manager.loadingInfo.loadingFolderPath, "a.csv");
		File.WriteAllText(path, string.Join(Environment.NewLine, lines) + Environment.NewLine);
		Transformer.Transform(manager, logger);
		return File.ReadAllLines(path);
	}
}
