/*
 * Checks how records are split into fields and written back: quoting, cutting and filling to the
 * field count, multi-character separators, Shift_JIS, another output folder and empty fields.
 */
using System.IO;
using System.Linq;
using System.Text;
using CsvTransformComponent;
using LogInfo;
using Xunit;

public class LoadSaveTests
{
	[Fact]
	public void QuotedFieldsKeepTheirSeparatorsAndLineBreaks()
	{
		CTC_Manager manager = Helpers.Manager(new CTCF_ToUpper());
		manager.loadingInfo.fieldCount = 2;

		// The first field of the second record runs over a line break inside quotes; ToUpper on
		// field 0 must change the text yet keep the quotes, commas and the break.
		string[] saved = Helpers.Transform(manager, new StringLogger(), "\"a,b\",c", "\"x", "y\",z");

		Assert.Equal(new[] { "\"A,B\",c", "\"X", "Y\",z" }, saved);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void RecordsAreCutOrFilledToTheFieldCount(bool sandwichInWQ)
	{
		CTC_Manager manager = Helpers.Manager();
		manager.loadingInfo.sandwichInWQ = sandwichInWQ;
		manager.loadingInfo.belowString = "-";

		// Extra fields are cut ("1,2,3,4" keeps three), short records are filled with belowString
		// ("1" gets "-,-"), and fields present but empty stay empty ("1,,").
		string[] saved = Helpers.Transform(manager, new StringLogger(), "1,2,3,4", "1", "1,,");

		Assert.Equal(new[] { "1,2,3", "1,-,-", "1,," }, saved);
	}

	[Fact]
	public void TheUnquotedPathDropsEmptyLines()
	{
		CTC_Manager manager = Helpers.Manager();
		manager.loadingInfo.sandwichInWQ = false;
		manager.loadingInfo.fieldCount = 2;

		// The empty line between the two records is not saved.
		string[] saved = Helpers.Transform(manager, new StringLogger(), "\"a,b\"", "", "c,d");

		Assert.Equal(new[] { "\"a,b\"", "c,d" }, saved);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ASeparatorOfTwoCharactersGivesEmptyFieldsBetweenAndAtTheEnd(bool sandwichInWQ)
	{
		CTC_Manager manager = Helpers.Manager();
		manager.loadingInfo.sandwichInWQ = sandwichInWQ;
		manager.loadingInfo.separater = "::";
		manager.loadingInfo.belowString = "-";
		manager.savingInfo.changeSeparater = true;

		// Adjacent separators give an empty field ("a::::b" is a, empty, b), a trailing separator
		// gives an empty last field, and only a missing field is filled with "-"; the output uses
		// commas.
		string[] saved = Helpers.Transform(manager, new StringLogger(), "a::::b", "a::b::", "a::b");

		Assert.Equal(new[] { "a,,b", "a,b,", "a,b,-" }, saved);
	}

	[Fact]
	public void ShiftJisIsReadAndWritten()
	{
		CTC_Manager manager = Helpers.Manager(new CTCF_ToFull());
		manager.loadingInfo.stringCode = "shift_jis";
		manager.savingInfo.stringCode = "shift_jis";
		manager.loadingInfo.loadingFolderPath = Helpers.NewFolder();
		string path = Path.Combine(manager.loadingInfo.loadingFolderPath, "sjis.csv");
		Encoding shiftJis = Encoding.GetEncoding("shift_jis");
		// Field 0 turns full-width while the half-width katakana in field 2 is left alone and the
		// file stays Shift_JIS.
		File.WriteAllText(path, "a,いろは,ｶﾅ\n", shiftJis);

		Transformer.Transform(manager, new StringLogger());

		Assert.Equal("ａ,いろは,ｶﾅ\n", File.ReadAllText(path, shiftJis));
	}

	[Fact]
	public void SavesToTheSpecifiedFolderUnderThePrefixNameWithTheChangedSeparator()
	{
		CTC_Manager manager = Helpers.Manager();
		string output = Helpers.NewFolder();
		manager.savingInfo.savingFolderType = "指定フォルダに保存";
		manager.savingInfo.savingFolderPath = output;
		manager.savingInfo.sameNameFileType = "ファイル名にプレフィックスをつけて保存";
		manager.savingInfo.changeSeparater = true;
		manager.savingInfo.changeSeparaterString = ";";

		string[] input = Helpers.Transform(manager, new StringLogger(), "a,b,c");

		// The input stays as it was; the result goes to the other folder as tr_a.csv with ";"
		// between fields.
		Assert.Equal(new[] { "a,b,c" }, input);
		Assert.Equal(new[] { "tr_a.csv" }, Directory.GetFiles(output).Select(Path.GetFileName));
		Assert.Equal(new[] { "a;b;c" }, File.ReadAllLines(Path.Combine(output, "tr_a.csv")));
	}

	[Fact]
	public void EmptyLeadingFieldsKeepTheirPlace()
	{
		CTCF_OutOfResult second = new CTCF_OutOfResult();
		second.index = 1;

		string[] saved = Helpers.Transform(Helpers.Manager(second), new StringLogger(), ",b,c", ",,c", "a,b,");

		// Removing field 1 keeps empty leading and trailing fields: ",,c" becomes ",c" and "a,b,"
		// becomes "a,".
		Assert.Equal(new[] { ",c", ",c", "a," }, saved);
	}
}
