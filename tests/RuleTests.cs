/*
 * Checks how a run treats components that cannot apply: out-of-range indexes warn and are skipped,
 * exceptions are logged and the run goes on, and fields added by one component can be used by
 * later ones.
 */
using System.Collections.Generic;
using CsvTransformComponent;
using LogInfo;
using Xunit;

public class RuleTests
{
	public static IEnumerable<object[]> OutOfRange()
	{
		CTCF_ToUpper field = new CTCF_ToUpper();
		field.index = 3;
		// CommandIndex:1 is the component's place in the list, after CTCA_ToLower at 0; index 3 is
		// past the three fields.
		yield return new object[] { field, "[WARN] CommandIndex:1 指定フィールドを大文字に変換 インデックスに該当するフィールドが存在しません。index:3" };
		CTCFT_Convine first = new CTCFT_Convine();
		first.index1 = 3;
		yield return new object[] { first, "[WARN] CommandIndex:1 値を合成 インデックス1に該当するフィールドが存在しません。index1:3" };
		CTCFT_Convine second = new CTCFT_Convine();
		second.index2 = 3;
		yield return new object[] { second, "[WARN] CommandIndex:1 値を合成 インデックス2に該当するフィールドが存在しません。index2:3" };
		CTCR_ToUpper record = new CTCR_ToUpper();
		record.index = 1;
		// The input has one record, so record indexes 1 and -1 are both out of range.
		yield return new object[] { record, "[WARN] CommandIndex:1 指定レコードの全フィールドを大文字へ変換 インデックスに該当するレコードが存在しません。index:1" };
		CTCR_ToUpper negative = new CTCR_ToUpper();
		negative.index = -1;
		yield return new object[] { negative, "[WARN] CommandIndex:1 指定レコードの全フィールドを大文字へ変換 インデックスに該当するレコードが存在しません。index:-1" };
	}

	[Theory]
	[MemberData(nameof(OutOfRange))]
	public void AnIndexPastTheFieldsOrRecordsWarnsAndSkipsTheComponent(CTC_Base component, string warning)
	{
		StringLogger logger = new StringLogger();

		string[] saved = Helpers.Transform(Helpers.Manager(new CTCA_ToLower(), component), logger, "a,B,c");

		// ToLower still ran, and the skipped component changed nothing.
		Assert.Equal(new[] { "a,b,c" }, saved);
		Assert.Contains(warning, logger.log);
	}

	[Fact]
	public void FieldsAddedByOneComponentCanBeAddressedByTheNext()
	{
		CTCF_Separate separate = new CTCF_Separate();
		separate.maxField = 2;
		CTCFT_Convine convine = new CTCFT_Convine();
		convine.index1 = 3;
		convine.index2 = 4;
		CTCF_FAO add = new CTCF_FAO();
		add.index = 5;
		CTCFT_FAO twice = new CTCFT_FAO();
		twice.index1 = 6;
		twice.index2 = 6;
		CTCF_Replace replace = new CTCF_Replace();
		replace.index = 7;
		replace.replaceBefore = "2";
		replace.replaceAfter = "two";
		StringLogger logger = new StringLogger();

		// Separate adds a and b as fields 3 and 4, Convine appends "ab" as 5, the default add
		// turns non-numeric "ab" into 1 as field 6, the two-field add gives 1 + 1 = 2 as field 7,
		// and Replace makes it "two".
		string[] saved = Helpers.Transform(Helpers.Manager(separate, convine, add, twice, replace), logger, "a/b,x,y");

		Assert.Equal(new[] { "a/b,x,y,a,b,ab,1,two" }, saved);
		Assert.Equal("", logger.log);
	}

	[Fact]
	public void AnExceptionInOneComponentIsLoggedAndTheNextStillRuns()
	{
		CTCFT_Convine convine = new CTCFT_Convine();
		convine.formatString = "{0}{1}{2}";
		StringLogger logger = new StringLogger();

		// {2} has no matching field, so component 0 throws; the error is logged and ToUpper still
		// runs.
		string[] saved = Helpers.Transform(Helpers.Manager(convine, new CTCA_ToUpper()), logger, "a,b,c");

		Assert.Equal(new[] { "A,B,C" }, saved);
		Assert.Contains("[ERR] 例外発生：コマンドインデックス：0 値を合成", logger.log);
	}

	[Fact]
	public void ARecordWarningNamesTheRecordsOwnIndex()
	{
		CTCR_OutOfOperation second = new CTCR_OutOfOperation();
		second.index = 1;
		CTCR_ToUpper comments = new CTCR_ToUpper();
		comments.targetSelectType = SelectStringTargetRecordTypeConverter.TR_TOP_STRING;
		StringLogger logger = new StringLogger();

		Helpers.Transform(Helpers.Manager(new CTCR_OutOfOperation(), second, comments), logger, "#a", "#b", "#c");

		// All three records start with "#"; records 0 and 1 are already excluded, and the warning
		// names each by its own index.
		Assert.Contains("該当するレコードは処理対象外です。index:0", logger.log);
		Assert.Contains("該当するレコードは処理対象外です。index:1", logger.log);
	}

	[Fact]
	public void FieldOutOfResultAlsoRemovesTheFieldOfExcludedRecords()
	{
		CTCF_OutOfResult field = new CTCF_OutOfResult();
		field.index = 1;

		string[] saved = Helpers.Transform(Helpers.Manager(new CTCR_OutOfOperation(), field), new StringLogger(), "a,b,c", "d,e,f");

		// Record 0 is excluded from operation by the default CTCR_OutOfOperation, yet its field 1
		// is removed as well.
		Assert.Equal(new[] { "a,c", "d,f" }, saved);
	}

	[Fact]
	public void FieldOutOfResultRemovesAnAddedFieldThatExcludedRecordsLack()
	{
		CTCF_OutOfResult added = new CTCF_OutOfResult();
		added.index = 3;
		StringLogger logger = new StringLogger();

		string[] saved = Helpers.Transform(Helpers.Manager(new CTCR_OutOfOperation(), new CTCFT_Convine(), added), logger, "a,b,c", "d,e,f", "g,h,i");

		// Convine adds field 3 only to records 1 and 2; removing it passes over record 0, which
		// lacks it, without a warning.
		Assert.Equal(new[] { "a,b,c", "d,e,f", "g,h,i" }, saved);
		Assert.Equal("", logger.log);
	}
}
