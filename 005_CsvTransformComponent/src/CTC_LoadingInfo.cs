/*
 * Holds the read settings for input CSV files: the source folder, the file pattern, the field
 * count, the padding text, the separator, the quoting option and the encoding. The Description,
 * Category, Editor and TypeConverter attributes control how a property grid shows and edits each
 * value. checkPropertyValue collects every problem into one message, and an empty string means the
 * settings are usable.
 */
using System.Text;


using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// CSV読み込みの際に使用する設定情報を保持するクラスです。
    /// </summary>
    [TypeConverter(typeof(CommonPropertyConverter))]
    public class CTC_LoadingInfo
    {
        #region Members
        /// <summary>
        /// 入力CSVが存在するフォルダのパスを選択します。
        /// </summary>
        [Description("入力CSVが存在するフォルダのパスを選択します。")]
        [Category("入力フォルダ情報")]
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [CPD_PropertyDisplayNameAttribute("フォルダパス")]
        public string loadingFolderPath { get; set; }
        /// <summary>
        /// 読み込む対象となるファイルの拡張子を指定します。
        /// </summary>
        [CPD_PropertyDisplayNameAttribute("対象拡張子")]
        [Category("入力フォルダ情報")]
        [Description("対象ファイルの拡張子を指定します。")]
        public string extents { get; set; }
        /// <summary>
        /// 最大フィールド数を指定します。
        /// </summary>
        [CPD_PropertyDisplayNameAttribute("最大フィールド数")]
        [Category("CSV情報")]
        [Description("読み込むCSVの最大フィールド数を指定します。このフィールド数以上は読み込まれず、また足りないときは補完文字により補完されます。")]
        public int fieldCount { get; set; }
        /// <summary>
        /// フィールドが最大フィールド数に満たない時、補完する文字を指定します。
        /// </summary>
        [CPD_PropertyDisplayNameAttribute("補完文字")]
        [Category("CSV情報")]
        [Description("CSVのフィールド数が最大フィールド数未満のとき、この文字で補完されます。")]
        public string belowString { get; set; }
        /// <summary>
        /// CSVのフィールド区切り文字を指定します。
        /// </summary>
        [Category("CSV情報")]
        [Description("CSVのフィールド区切り文字です。")]
        [CPD_PropertyDisplayNameAttribute("区切り文字")]
        public string separater { get; set; }
        /// <summary>
        /// フィールドがダブルクォートで囲まれているか否かを指定します。
        /// </summary>
        [Description("フィールドがダブルクォートで囲まれている可能性があるか否かです。falseに設定すると解析のスピードは速くなりますが、その場合ダブルクォートで囲まれたフィールド内に改行があると、そこでレコードを終了とみなします。")]
        [CPD_PropertyDisplayNameAttribute("ダブルクォートで囲まれている可能性")]
        [Category("CSV情報")]
        public bool sandwichInWQ { get; set; }
        /// <summary>
        /// 読み込むCSVファイルの文字コードを設定します。
        /// </summary>
        [Description("読み込むCSVファイルの文字コードです。")]
        [TypeConverter(typeof(SelectStringCodeNameConverter))]
        [Category("CSV情報")]
        [CPD_PropertyDisplayNameAttribute("ファイルの文字コード")]
        public string stringCode { get; set; }

        #endregion

        /// <summary>
        /// 既定値を設定するコンストラクタです。
        /// </summary>
        public CTC_LoadingInfo()
        {
            // The defaults read up to 10 comma-separated fields, pad with empty strings, allow
            // double-quoted fields, use the encoding name in STRING_CODE_SHIFT_JIS and pick files
            // that match "*.csv".
            fieldCount = 10;
            belowString = "";
            separater = ",";
            sandwichInWQ = true;
            stringCode = SelectStringCodeNameConverter.STRING_CODE_SHIFT_JIS;
            extents = "*.csv";
        }

        /// <summary>
        /// プロパティの値に妥当性があるか否かを確認します。文字列を返した場合は、
        /// 妥当性がないと判断します。
        /// </summary>
        /// <returns>妥当性に問題がある場合、文字列を返します。</returns>
        public string checkPropertyValue()
        {
            // All checks run, so one call reports every problem, and ADD_WITH_NEW_LINE puts each
            // message on its own line.
            StringBuilder sb = new StringBuilder();

            // The null-or-empty test comes first, so Directory.Exists only sees text; a path that
            // does not exist at check time fails as well.
            if (string.IsNullOrEmpty(loadingFolderPath) || !System.IO.Directory.Exists(loadingFolderPath))
            {
                StringUtil.ADD_WITH_NEW_LINE("ロードフォルダに存在しないパスが設定されています", ref sb);
            }

            // At least one field must be read.
            if (fieldCount < 1)
            {
                StringUtil.ADD_WITH_NEW_LINE("フィールド数には１以上の値を設定してください", ref sb);
            }

            // Saver also uses this separator as the output separator unless the saving settings
            // override it, so it cannot be empty.
            if (string.IsNullOrEmpty(separater))
            {
                StringUtil.ADD_WITH_NEW_LINE("区切り文字には空文字以外の文字を設定してください", ref sb);
            }

            return sb.ToString();
        }
    }
}
