/*
 * Checks each component kind through the shared helpers: every case writes its lines to a fresh
 * CSV, runs a manager holding the given components and compares the saved lines. At, Top and Field
 * set a selector on a new component and return the same instance, so cases can be built inside
 * array initialisers.
 */
using System.Collections.Generic;
using CsvTransformComponent;
using LogInfo;
using Xunit;

public class ComponentTests
{
	static T At<T>(T component, int index) where T : CTC_RecordBase
	{
		component.index = index;
		return component;
	}

	/// <summary>
	/// Switches the record to selection by leading text; with the default leading text this takes
	/// the records that start with "#", as the Records cases show.
	/// </summary>
	static T Top<T>(T component) where T : CTC_RecordBase
	{
		component.targetSelectType = SelectStringTargetRecordTypeConverter.TR_TOP_STRING;
		return component;
	}

	static T Field<T>(T component, int index) where T : CTC_FieldOneBase
	{
		component.index = index;
		return component;
	}

	static string[] Run(CTC_Base[] components, params string[] lines)
	{
		return Helpers.Transform(Helpers.Manager(components), new StringLogger(), lines);
	}

	public static IEnumerable<object[]> WholeFile()
	{
		CTCA_Replace replace = new CTCA_Replace();
		replace.replaceBefore = "B";
		replace.replaceAfter = "Z";
		yield return new object[] { replace, "aZ,ｃＤ,x" };
		yield return new object[] { new CTCA_ToFull(), "ａＢ,ｃＤ,ｘ" };
		yield return new object[] { new CTCA_ToHalf(), "aB,cD,x" };
		yield return new object[] { new CTCA_ToLower(), "ab,ｃｄ,x" };
		yield return new object[] { new CTCA_ToUpper(), "AB,ＣＤ,X" };
	}

	[Theory]
	[MemberData(nameof(WholeFile))]
	public void WholeFileComponentsLeaveExcludedRecordsAlone(CTC_AllBase component, string expected)
	{
		// The default CTCR_OutOfOperation excludes record 0, so the first copy must come back
		// unchanged and only the second shows the effect, for example ToLower turning "aB,ｃＤ" into
		// "ab,ｃｄ".
		string[] saved = Run(new CTC_Base[] { new CTCR_OutOfOperation(), component }, "aB,ｃＤ,x", "aB,ｃＤ,x");

		Assert.Equal(new[] { "aB,ｃＤ,x", expected }, saved);
	}

	public static IEnumerable<object[]> Records()
	{
		// Record 1 ("c,Ｄ") and the two "#" records are excluded from operation, so ToUpper changes
		// only "g" to "G"; the full-width Ｈ is already upper case.
		yield return new object[] { new CTC_Base[] { At(new CTCR_OutOfOperation(), 1), Top(new CTCR_OutOfOperation()), new CTCA_ToUpper() }, new[] { "#a,Ｂ", "c,Ｄ", "#e,Ｆ", "G,Ｈ" } };
		// Out-of-result records are dropped from the saved file rather than kept unchanged,
		// leaving just "g,Ｈ".
		yield return new object[] { new CTC_Base[] { At(new CTCR_OutOfResult(), 1), Top(new CTCR_OutOfResult()) }, new[] { "g,Ｈ" } };
		yield return new object[] { new CTC_Base[] { At(new CTCR_ToFull(), 1), Top(new CTCR_ToFull()) }, new[] { "＃ａ,Ｂ", "ｃ,Ｄ", "＃ｅ,Ｆ", "g,Ｈ" } };
		yield return new object[] { new CTC_Base[] { At(new CTCR_ToHalf(), 1), Top(new CTCR_ToHalf()) }, new[] { "#a,B", "c,D", "#e,F", "g,Ｈ" } };
		yield return new object[] { new CTC_Base[] { At(new CTCR_ToLower(), 1), Top(new CTCR_ToLower()) }, new[] { "#a,ｂ", "c,ｄ", "#e,ｆ", "g,Ｈ" } };
		yield return new object[] { new CTC_Base[] { At(new CTCR_ToUpper(), 1), Top(new CTCR_ToUpper()) }, new[] { "#A,Ｂ", "C,Ｄ", "#E,Ｆ", "g,Ｈ" } };
	}

	/// <summary>The first component takes record 1 by index, the second the records that start with "#".</summary>
	[Theory]
	[MemberData(nameof(Records))]
	public void RecordComponentsWorkOnTheRecordsSelectedByIndexAndByLeadingText(CTC_Base[] components, string[] expected)
	{
		CTC_Manager manager = Helpers.Manager(components);
		manager.loadingInfo.fieldCount = 2;

		string[] saved = Helpers.Transform(manager, new StringLogger(), "#a,Ｂ", "c,Ｄ", "#e,Ｆ", "g,Ｈ");

		Assert.Equal(expected, saved);
	}

	public static IEnumerable<object[]> OneField()
	{
		yield return new object[] { new CTC_Base[] { Field(new CTCF_OutOfResult(), 1) }, new[] { "a,b,c" }, new[] { "a,c" } };
		CTCF_Replace replace = Field(new CTCF_Replace(), 1);
		replace.replaceBefore = "b";
		replace.replaceAfter = "x";
		yield return new object[] { new CTC_Base[] { replace }, new[] { "b,bb,b" }, new[] { "b,xx,b" } };
		CTCF_SearchReplace search = new CTCF_SearchReplace();
		search.keywords.Add(new CTCF_SearchReplace.KeywordAndReplace { keyword = "pp", replaceString = "fruit" });
		search.keywords.Add(new CTCF_SearchReplace.KeywordAndReplace { keyword = "a", replaceString = "a-word" });
		search.notExistOpe = true;
		search.notExistString = "?";
		// Keywords are tried in list order and the first one contained replaces the whole field:
		// "apple" matches "pp" before "a", "cat" matches "a", and "dog" matches none, so
		// notExistString is written.
		yield return new object[] { new CTC_Base[] { search }, new[] { "apple,b,c", "cat,b,c", "dog,b,c" }, new[] { "fruit,b,c", "a-word,b,c", "?,b,c" } };
		CTCF_Separate separate = new CTCF_Separate();
		separate.maxField = 2;
		// Parts split at "/" are appended up to maxField: "1/2/3" adds 1 and 2 and drops 3, while
		// "4" adds 4 and a 0 for the missing part.
		yield return new object[] { new CTC_Base[] { separate }, new[] { "1/2/3,b,c", "4,b,c" }, new[] { "1/2/3,b,c,1,2", "4,b,c,4,0" } };
		CTCF_FAO add = new CTCF_FAO();
		CTCF_FAO cross = Field(new CTCF_FAO(), 1);
		cross.faoType = "乗算";
		cross.value = 2;
		cross.noNumericValue = 5;
		cross.newField = false;
		// The default CTCF_FAO appends its result (2 for "1", 1 for "x"); cross multiplies field 1
		// in place, and a non-numeric "y" is first taken as noNumericValue, so 5 × 2 = 10.
		yield return new object[] { new CTC_Base[] { add, cross }, new[] { "1,2,c", "x,y,c" }, new[] { "1,4,c,2", "x,10,c,1" } };
		yield return new object[] { new CTC_Base[] { Field(new CTCF_ToFull(), 1) }, new[] { "a,b,c" }, new[] { "a,ｂ,c" } };
		yield return new object[] { new CTC_Base[] { Field(new CTCF_ToHalf(), 1) }, new[] { "ａ,ｂ,ｃ" }, new[] { "ａ,b,ｃ" } };
		yield return new object[] { new CTC_Base[] { Field(new CTCF_ToLower(), 1) }, new[] { "A,B,C" }, new[] { "A,b,C" } };
		yield return new object[] { new CTC_Base[] { Field(new CTCF_ToUpper(), 1) }, new[] { "a,b,c" }, new[] { "a,B,c" } };
	}

	[Theory]
	[MemberData(nameof(OneField))]
	public void OneFieldComponentsWorkOnTheirField(CTC_Base[] components, string[] lines, string[] expected)
	{
		Assert.Equal(expected, Run(components, lines));
	}

	public static IEnumerable<object[]> TwoFields()
	{
		CTCFT_Convine convine = new CTCFT_Convine();
		convine.index2 = 2;
		convine.formatString = "{1}-{0}";
		// {0} is the field at index1 (default 0) and {1} the field at index2, so "{1}-{0}" on
		// "a,b,c" appends "c-a".
		yield return new object[] { convine, new[] { "a,b,c" }, new[] { "a,b,c,c-a" } };
		CTCFT_FAO divide = new CTCFT_FAO();
		divide.faoType = "除算";
		divide.zeroValue = 4;
		divide.newField = false;
		// A zero divisor is replaced by zeroValue: 8 / 2 = 4, and 8 / 0 becomes 8 / 4 = 2, written
		// back into field 0.
		yield return new object[] { divide, new[] { "8,2,c", "8,0,c" }, new[] { "4,2,c", "2,0,c" } };
	}

	[Theory]
	[MemberData(nameof(TwoFields))]
	public void TwoFieldComponentsCombineTheirFields(CTC_FieldTwoBase component, string[] lines, string[] expected)
	{
		Assert.Equal(expected, Run(new CTC_Base[] { component }, lines));
	}
}
