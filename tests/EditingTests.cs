/*
 * Covers what a settings editor does before a run: listing the catalogue of components by kind,
 * copying components, reordering them in the manager, checking settings for messages, previewing a
 * file without saving, and writing and reading the settings XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CsvTransformComponent;
using LogInfo;
using Xunit;

public class EditingTests
{
	[Fact]
	public void TheTableListsTheFourKindsInOrderWithTheirComponents()
	{
		ComponentTable table = new ComponentTable();

		// The four kinds come in this fixed order, and within each kind the components are listed
		// in the order the names below give.
		Assert.Equal(new[] { CTC_Base.EnComponentType.ctAll, CTC_Base.EnComponentType.ctRecord, CTC_Base.EnComponentType.ctOneField, CTC_Base.EnComponentType.ctTwoField }, table.keysOnOrder.ToArray());
		Assert.Equal(new[] { "CTCA_Replace", "CTCA_ToFull", "CTCA_ToHalf", "CTCA_ToLower", "CTCA_ToUpper" }, Names(table, CTC_Base.EnComponentType.ctAll));
		Assert.Equal(new[] { "CTCR_OutOfOperation", "CTCR_OutOfResult", "CTCR_ToFull", "CTCR_ToHalf", "CTCR_ToLower", "CTCR_ToUpper" }, Names(table, CTC_Base.EnComponentType.ctRecord));
		Assert.Equal(new[] { "CTCF_OutOfResult", "CTCF_Replace", "CTCF_SearchReplace", "CTCF_Separate", "CTCF_FAO", "CTCF_ToFull", "CTCF_ToHalf", "CTCF_ToLower", "CTCF_ToUpper" }, Names(table, CTC_Base.EnComponentType.ctOneField));
		Assert.Equal(new[] { "CTCFT_Convine", "CTCFT_FAO" }, Names(table, CTC_Base.EnComponentType.ctTwoField));
		// Every catalogue entry reports the kind it is filed under.
		Assert.All(table.keysOnOrder, key => Assert.All(table.treeHed[key], component => Assert.Equal(key, component.componentType)));
	}

	static IEnumerable<string> Names(ComponentTable table, CTC_Base.EnComponentType key)
	{
		return table.treeHed[key].Select(component => component.GetType().Name);
	}

	[Fact]
	public void ACopyKeepsTheSettingsAndIsIndependent()
	{
		CTCF_SearchReplace search = new CTCF_SearchReplace();
		search.index = 2;
		search.notExistOpe = true;
		search.keywords.Add(new CTCF_SearchReplace.KeywordAndReplace { keyword = "a", replaceString = "b" });
		CTCR_ToUpper record = new CTCR_ToUpper();
		record.targetSelectType = SelectStringTargetRecordTypeConverter.TR_TOP_STRING;
		record.topString = "x";

		// Copy keeps the concrete type and every setting that detail() prints.
		CTCF_SearchReplace searchCopy = (CTCF_SearchReplace)search.Copy();
		CTC_Base recordCopy = record.Copy();

		Assert.Equal(search.detail(), searchCopy.detail());
		Assert.Equal(record.detail(), recordCopy.detail());
		Assert.IsType<CTCR_ToUpper>(recordCopy);
		// Changing and extending the copy's keyword list leaves the original's single entry "a",
		// so neither the list nor its entries are shared.
		searchCopy.keywords[0].keyword = "changed";
		searchCopy.keywords.Add(new CTCF_SearchReplace.KeywordAndReplace());
		Assert.Equal("a", search.keywords.Single().keyword);
	}

	[Fact]
	public void ComponentsAreSwappedAndMovedWithinTheList()
	{
		CTC_Manager manager = new CTC_Manager();
		CTC_Base a = new CTCA_ToUpper(), b = new CTCA_ToLower(), c = new CTCA_ToFull(), missing = new CTCA_ToHalf();
		manager.components.AddRange(new[] { a, b, c });

		manager.swapComponent(a, c);
		Assert.Equal(new[] { c, b, a }, manager.components);
		// Swapping with a component not in the list leaves the order as it was.
		manager.swapComponent(a, missing);
		Assert.Equal(new[] { c, b, a }, manager.components);

		// toBeforeComponent by position moves the item one place up and returns its new index: a
		// at 2 goes to 1, giving c, a, b.
		Assert.Equal(1, manager.toBeforeComponent(2));
		Assert.Equal(new[] { c, a, b }, manager.components);
		// The first item cannot move up and keeps index 0; a component not in the list gives -1
		// and no change.
		Assert.Equal(0, manager.toBeforeComponent(c));
		Assert.Equal(-1, manager.toBeforeComponent(missing));
		Assert.Equal(1, manager.toAfterComponent(0));
		Assert.Equal(new[] { a, c, b }, manager.components);
		// The last item cannot move down, so b stays at index 2.
		Assert.Equal(2, manager.toAfterComponent(b));
		Assert.Equal(-1, manager.toAfterComponent(missing));
		Assert.Equal(new[] { a, c, b }, manager.components);
	}

	public static IEnumerable<object[]> Checks()
	{
		CTC_LoadingInfo loading = new CTC_LoadingInfo();
		loading.loadingFolderPath = "/no/such/folder";
		loading.fieldCount = 0;
		loading.separater = "";
		// Each check returns its messages in this order, one per line; a missing folder, a field
		// count below 1 and an empty separator each add one.
		yield return new object[] { (Func<string>)loading.checkPropertyValue, new[] { "ロードフォルダに存在しないパスが設定されています", "フィールド数には１以上の値を設定してください", "区切り文字には空文字以外の文字を設定してください" } };
		CTC_SavingInfo saving = new CTC_SavingInfo();
		saving.savingFolderType = "指定フォルダに保存";
		saving.sameNameFileType = "ファイル名にプレフィックスをつけて保存";
		saving.prefixFileName = "";
		saving.changeSeparater = true;
		saving.changeSeparaterString = "";
		// The saving folder path is left at its default, which the test expects not to exist.
		yield return new object[] { (Func<string>)saving.checkPropertyValue, new[] { "出力フォルダに存在しないパスが設定されています", "ファイルプレフィックスに値が設定されていません", "出力区切り文字に値が設定されていません" } };
		CTCA_Replace replaceAll = new CTCA_Replace();
		replaceAll.replaceBefore = "";
		yield return new object[] { (Func<string>)replaceAll.checkPropertyValue, new[] { "置換対象文字に空文字は設定できません。" } };
		CTCF_Replace replace = new CTCF_Replace();
		replace.index = -1;
		// The default replaceBefore is empty, so a negative index gives two messages.
		yield return new object[] { (Func<string>)replace.checkPropertyValue, new[] { "フィールドインデックスには0以上の値を設定してください", "置換対象文字に空文字は設定できません" } };
		CTCF_Separate separate = new CTCF_Separate();
		separate.separater = "";
		separate.maxField = 1;
		yield return new object[] { (Func<string>)separate.checkPropertyValue, new[] { "区切り文字には空文字は指定できません", "最大項目数には2以上の値を設定してください" } };
		CTCF_SearchReplace search = new CTCF_SearchReplace();
		yield return new object[] { (Func<string>)search.checkPropertyValue, new[] { "検索条件が一つも存在しません。" } };
		CTCF_SearchReplace emptyKeyword = new CTCF_SearchReplace();
		emptyKeyword.keywords.Add(new CTCF_SearchReplace.KeywordAndReplace { keyword = "" });
		yield return new object[] { (Func<string>)emptyKeyword.checkPropertyValue, new[] { "置換条件の検索文字列に空文字が指定されているものがあります。" } };
		CTCF_FAO divide = new CTCF_FAO();
		divide.faoType = "除算";
		divide.value = 0;
		yield return new object[] { (Func<string>)divide.checkPropertyValue, new[] { "除算の場合、値には0は指定できません" } };
		CTCFT_Convine convine = new CTCFT_Convine();
		convine.index1 = -1;
		convine.index2 = -1;
		convine.formatString = "{0}";
		yield return new object[] { (Func<string>)convine.checkPropertyValue, new[] { "フィールドインデックス1には0以上の値を設定してください。", "フィールドインデックス2には0以上の値を設定してください。", "形式文字列に{0}もしくは{1}がありません" } };
		CTCFT_FAO divideFields = new CTCFT_FAO();
		divideFields.faoType = "除算";
		divideFields.zeroValue = 0;
		yield return new object[] { (Func<string>)divideFields.checkPropertyValue, new[] { "除算でフィールド2の値が0だった場合の値には、0は設定できません" } };
		// A default CTCFT_FAO yields no message at all.
		yield return new object[] { (Func<string>)new CTCFT_FAO().checkPropertyValue, new string[0] };
	}

	[Theory]
	[MemberData(nameof(Checks))]
	public void ChecksNameEveryWrongSetting(Func<string> check, string[] expected)
	{
		// Splitting on NewLine with empty entries removed allows a trailing line break after the
		// last message and turns an empty result into no messages.
		Assert.Equal(expected, check().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void APreviewRunsTheComponentsUpToTheIndexAndSavesNothing()
	{
		// The third component, CTCA_ToFull, would turn the letters full-width; a preview up to
		// index 1 must stop before it.
		CTC_Manager manager = Helpers.Manager(new CTCA_ToUpper(), new CTCF_ToLower(), new CTCA_ToFull());
		((CTCF_ToLower)manager.components[1]).index = 5;
		manager.loadingInfo.loadingFolderPath = Helpers.NewFolder();
		string path = Path.Combine(manager.loadingInfo.loadingFolderPath, "a.csv");
		File.WriteAllText(path, "a,b,c\n");
		StringLogger logger = new StringLogger();

		// Runs components 0 and 1 only on the given file; index 5 is past the three fields, so
		// component 1 logs a warning with CommandIndex:1 and changes nothing.
		FileData preview = Transformer.Transform(manager, path, logger, 1);

		Assert.Equal(new[] { "A", "B", "C" }, preview.lineData.Single().fields.Select(field => field.data));
		Assert.Contains("[WARN] CommandIndex:1 指定フィールドを小文字に変換 インデックスに該当するフィールドが存在しません。index:5", logger.log);
		// The source file and its folder are untouched, since a preview saves nothing.
		Assert.Equal("a,b,c\n", File.ReadAllText(path));
		Assert.Single(Directory.GetFiles(manager.loadingInfo.loadingFolderPath));
	}

	[Fact]
	public void ASettingsFileWithEveryComponentReadsBackTheSame()
	{
		ComponentTable table = new ComponentTable();
		// Copies every catalogue entry in table order: 5 whole-file (0-4), 6 record (5-10), 9
		// one-field (11-19) and 2 two-field (20-21), so 13 is CTCF_SearchReplace, 9 is
		// CTCR_ToLower and 20 is CTCFT_Convine.
		CTC_Manager manager = Helpers.Manager(table.keysOnOrder.SelectMany(key => table.treeHed[key]).Select(component => component.Copy()).ToArray());
		((CTCF_SearchReplace)manager.components[13]).keywords.Add(new CTCF_SearchReplace.KeywordAndReplace { keyword = "k", replaceString = "r" });
		((CTCR_ToLower)manager.components[9]).topString = "$";
		((CTCFT_Convine)manager.components[20]).formatString = "{1}:{0}";
		manager.loadingInfo.separater = ";";
		manager.savingInfo.prefixFileName = "out_{0}.txt";
		string folder = Helpers.NewFolder();
		string first = Path.Combine(folder, "first.xml"), second = Path.Combine(folder, "second.xml");

		XmlUtil.XmlWriter<CTC_Manager>.Write(manager, first);
		CTC_Manager read = XmlUtil.XmlReader<CTC_Manager>.Read(first);
		XmlUtil.XmlWriter<CTC_Manager>.Write(read, second);

		Assert.Equal(manager.components.Select(component => component.GetType()), read.components.Select(component => component.GetType()));
		Assert.Equal(manager.components.Select(component => component.detail()), read.components.Select(component => component.detail()));
		// Writing the read-back manager gives the same text, so a load and save cycle is stable.
		Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
		// The braces in the prefix are written as literal text.
		Assert.Contains("<prefixFileName>out_{0}.txt</prefixFileName>", File.ReadAllText(second));
	}
}
