using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

using LogInfo;
using XmlUtil;
using CsvTransformComponent;

namespace SettingsExample
{
	/// <summary>
	/// 設定エディタの役割を短く示す例です。部品一覧からコンポーネントをコピーして設定し、
	/// 並べ替え、チェック、プレビューを行い、コンソールが読む設定ファイルを書き出します。
	/// </summary>
	internal class Program
	{
		// Paths are relative to the repository root, where the example is started.
		private const string INPUT_FOLDER = "002_CsvTransformerConsole/sample/input";
		private const string OUTPUT_FOLDER = "examples/SettingsExample";
		private const string SETTINGS_PATH = OUTPUT_FOLDER + "/settings.xml";

		private static void Main(string[] args)
		{
			CTC_Manager manager = new CTC_Manager();
			manager.loadingInfo.loadingFolderPath = INPUT_FOLDER;
			manager.loadingInfo.fieldCount = 4;
			manager.loadingInfo.stringCode = "utf-8";
			manager.savingInfo.savingFolderType = "指定フォルダに保存";
			manager.savingInfo.savingFolderPath = OUTPUT_FOLDER;
			manager.savingInfo.sameNameFileType = "ファイル名にプレフィックスをつけて保存";
			manager.savingInfo.stringCode = "utf-8";

			// The catalogue holds one instance of each component; an editor adds copies of them.
			ComponentTable table = new ComponentTable();
			foreach (CTC_Base.EnComponentType key in table.keysOnOrder)
			{
				Console.WriteLine("{0}: {1}", CTC_Base.ComponentTypeName(key), string.Join(", ", table.treeHed[key]));
			}
			CTCA_ToUpper upper = (CTCA_ToUpper)table.treeHed[CTC_Base.EnComponentType.ctAll].OfType<CTCA_ToUpper>().First().Copy();
			CTCF_Replace replace = (CTCF_Replace)table.treeHed[CTC_Base.EnComponentType.ctOneField].OfType<CTCF_Replace>().First().Copy();
			replace.index = 2;
			replace.replaceBefore = "";
			replace.replaceAfter = "-";
			CTCR_OutOfResult comment = (CTCR_OutOfResult)table.treeHed[CTC_Base.EnComponentType.ctRecord].OfType<CTCR_OutOfResult>().First().Copy();
			comment.targetSelectType = "レコードの先頭文字列で選択";
			manager.components.AddRange(new CTC_Base[] { upper, replace, comment });
			// The record filter goes first, then the field replace.
			manager.toBeforeComponent(comment);
			manager.toBeforeComponent(comment);
			manager.swapComponent(upper, replace);

			// replaceBefore was left empty on purpose, to show a message.
			Console.WriteLine();
			foreach (CTC_Base component in manager.components)
			{
				Console.WriteLine(component.detail());
				Console.WriteLine("check: " + component.checkPropertyValue());
				Console.WriteLine();
			}
			replace.replaceBefore = "/";

			// What a PropertyGrid shows for the saving info.
			PropertyDescriptorCollection properties = TypeDescriptor.GetConverter(manager.savingInfo).GetProperties(manager.savingInfo);
			foreach (PropertyDescriptor property in properties)
			{
				Console.WriteLine("{0} ({1}): {2}", property.DisplayName, property.Name, property.IsReadOnly ? "read-only" : "editable");
			}

			// Preview of the first two components on the first sample file; nothing is saved.
			StringLogger logger = new StringLogger();
			FileData preview = Transformer.Transform(manager, Directory.GetFiles(INPUT_FOLDER, "*.csv")[0], logger, 1);
			Console.WriteLine();
			foreach (LineData line in preview.lineData.Where(line => line.isResultTarget))
			{
				Console.WriteLine(string.Join(",", line.fields.Select(field => field.data)));
			}
			Console.Write(logger.log);

			XmlWriter<CTC_Manager>.Write(manager, SETTINGS_PATH);
			Console.WriteLine();
			Console.WriteLine("settings written: " + SETTINGS_PATH);
		}
	}
}
