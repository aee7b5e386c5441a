/*
 * Runs the console's Main through the helper on a settings file, checking a full run over a folder
 * and the arguments it refuses.
 */
using System.IO;
using CsvTransformComponent;
using Xunit;

public class ConsoleTests
{
	[Fact]
	public void TransformsEveryCsvOfTheFolderAsTheSettingsSay()
	{
		string folder = Helpers.NewFolder();
		// The "#skip" record is dropped by the CTCR_OutOfResult filter, and note.txt is not a
		// .csv, so it must get no output file.
		File.WriteAllText(Path.Combine(folder, "one.csv"), "a,b\n#skip,me\n");
		File.WriteAllText(Path.Combine(folder, "two.csv"), "c,d\n");
		File.WriteAllText(Path.Combine(folder, "note.txt"), "not,a,csv\n");
		CTCR_OutOfResult comment = new CTCR_OutOfResult();
		comment.targetSelectType = "レコードの先頭文字列で選択";
		CTC_Manager manager = Helpers.Manager(comment, new CTCA_ToUpper());
		manager.loadingInfo.loadingFolderPath = folder;
		manager.loadingInfo.fieldCount = 2;
		// The prefix mode saves beside the input as "tr_" plus the file name, as the assertions
		// expect.
		manager.savingInfo.sameNameFileType = "ファイル名にプレフィックスをつけて保存";
		string settings = Path.Combine(folder, "settings.xml");
		XmlUtil.XmlWriter<CTC_Manager>.Write(manager, settings);

		string printed = Helpers.RunConsole(settings);

		Assert.Contains("終了☆", printed);
		Assert.Equal(new[] { "A,B" }, File.ReadAllLines(Path.Combine(folder, "tr_one.csv")));
		Assert.Equal(new[] { "C,D" }, File.ReadAllLines(Path.Combine(folder, "tr_two.csv")));
		Assert.False(File.Exists(Path.Combine(folder, "tr_note.csv")));
	}

	[Theory]
	[InlineData("none", "処理する情報ファイルを指定してください。")]
	[InlineData("missing", "[ERR] ファイルが見つかりません。")]
	[InlineData("invalid", "[ERR] ")]
	public void RefusesWhatItCannotRun(string argument, string expected)
	{
		string folder = Helpers.NewFolder();
		File.WriteAllText(Path.Combine(folder, "a.csv"), "a,b\n");
		string settings = Path.Combine(folder, "settings.xml");
		// Truncated XML, so reading the settings fails and an [ERR] line is printed.
		File.WriteAllText(settings, "<CTC_Manager><loadingInfo>");
		string[] args = argument == "none" ? new string[0]
			: new[] { argument == "missing" ? Path.Combine(folder, "nothing.xml") : settings };

		string printed = Helpers.RunConsole(args);

		Assert.Contains(expected, printed);
		Assert.DoesNotContain("終了☆", printed);
		// Only a.csv and settings.xml remain and a.csv is unchanged, so a refused run writes
		// nothing.
		Assert.Equal(2, Directory.GetFiles(folder).Length);
		Assert.Equal("a,b\n", File.ReadAllText(Path.Combine(folder, "a.csv")));
	}
}
