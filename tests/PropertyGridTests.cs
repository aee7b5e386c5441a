/*
 * Checks what a property grid sees through the type converters: display names, read-only states
 * that follow other properties, and the fixed choices of the selector properties.
 */
using System.ComponentModel;
using System.Linq;
using CsvTransformComponent;
using Xunit;

public class PropertyGridTests
{
	static PropertyDescriptor Property(object target, string name)
	{
		return TypeDescriptor.GetConverter(target).GetProperties(target)[name];
	}

	[Fact]
	public void PropertiesShowTheirDisplayNamesAndTurnReadOnlyWithTheOtherProperty()
	{
		CTC_SavingInfo saving = new CTC_SavingInfo();
		PropertyDescriptor separater = Property(saving, "changeSeparaterString");
		PropertyDescriptor folder = Property(saving, "savingFolderPath");

		Assert.Equal("出力区切り文字", separater.DisplayName);
		Assert.Equal("指定フォルダパス", folder.DisplayName);
		// Both start read-only and become editable once changeSeparater is set and the
		// specified-folder saving type is chosen.
		Assert.True(separater.IsReadOnly);
		Assert.True(folder.IsReadOnly);
		saving.changeSeparater = true;
		saving.savingFolderType = "指定フォルダに保存";
		Assert.False(separater.IsReadOnly);
		Assert.False(folder.IsReadOnly);
		Assert.False(Property(new CTCR_ToLower(), "index").IsReadOnly);
		// topString stays read-only while the record is selected by index, the default.
		Assert.True(Property(new CTCR_ToLower(), "topString").IsReadOnly);
	}

	[Theory]
	[InlineData("stringCode", "shift_jis|utf-7|utf-8|utf-16|euc-jp")]
	[InlineData("savingFolderType", "同じフォルダに保存|指定フォルダに保存")]
	[InlineData("sameNameFileType", "同じファイル名で保存|ファイル名にプレフィックスをつけて保存")]
	[InlineData("targetSelectType", "レコードのインデックスで選択|レコードの先頭文字列で選択")]
	[InlineData("faoType", "加算|減算|乗算|除算")]
	public void SelectorsOfferOnlyTheirValues(string name, string values)
	{
		object target = name == "targetSelectType" ? new CTCR_ToLower() : name == "faoType" ? new CTCF_FAO() : (object)new CTC_SavingInfo();
		TypeConverter converter = Property(target, name).Converter;

		// Exclusive standard values mean the grid offers only this list, in this order.
		Assert.True(converter.GetStandardValuesSupported());
		Assert.True(converter.GetStandardValuesExclusive());
		Assert.Equal(values.Split('|'), converter.GetStandardValues().Cast<string>());
	}
}
