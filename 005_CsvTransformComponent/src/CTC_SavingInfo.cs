/*
 * Holds the write settings for output CSV files: where to save, how to name the file, the encoding
 * and an optional replacement separator. Saver reads these values and compares the folder and name
 * choices with the constants in the two SelectString converters. checkPropertyValue checks only
 * the settings that the current choices make active, and it collects every problem into one
 * message.
 */
using System;
using System.Text;


using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.IO;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// CSV書き込みの際に使用する設定情報を保持するクラスです。
    /// </summary>
    [TypeConverter(typeof(CommonPropertyConverter))]
    public class CTC_SavingInfo
    {
        #region Member
        /// <summary>
        /// 保存する際、保存する場所を指定します。
        /// </summary>
        [Description("出力するフォルダの種類を選択します。")]
        [CPD_PropertyDisplayNameAttribute("出力フォルダ種類")]
        [Category("出力フォルダ情報")]
        [TypeConverter(typeof(SelectStringSaveFolderPathConverter))]
        public string savingFolderType { get; set; }
        /// <summary>
        /// 出力するフォルダのパスを取得、または設定します。
        /// </summary>
        [Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        [CPD_PropertyDisplayNameAttribute("指定フォルダパス")]
        [Description("出力するフォルダのパスを選択します。[出力フォルダ種類]に\"指定フォルダに保存\"が指定されている場合のみ有効です。")]
        [CPD_IsEnableDependentOnStringAttribute("savingFolderType", "指定フォルダに保存")]
        [Category("出力フォルダ情報")]
        public string savingFolderPath { get; set; }
        /// <summary>
        /// 保存する際、読み込んだファイル名と同じにするか指定した名前にするかを指定します。
        /// </summary>
        [TypeConverter(typeof(SelectStringSaveFileTypeConverter))]
        [CPD_PropertyDisplayNameAttribute("出力ファイル名種類")]
        [Description("出力するファイル名の種類を選択します。")]
        [Category("出力ファイル情報")]
        public string sameNameFileType{ get; set; }
        /// <summary>
        /// 出力するファイルのプレフィックスを取得、または設定します。
        /// </summary>
        [CPD_IsEnableDependentOnStringAttribute("sameNameFileType", "ファイル名にプレフィックスをつけて保存")]
        [Description("出力するファイルのプレフィックス文字列を指定します。{0}の部分に、元のファイル名が設定されます。例：testfile.csvという名のCSVをファイルプレフィックス\"tr_{0}.csv\"で出力した場合、『tr_testfile.csv』として出力されます。 ")]
        [CPD_PropertyDisplayNameAttribute("ファイルプレフィックス")]
        [Category("出力ファイル情報")]
        public string prefixFileName { get; set; }
        /// <summary>
        /// 書き込むファイルの文字コードを指定します。
        /// </summary>
        [Category("出力ファイル情報")]
        [CPD_PropertyDisplayNameAttribute("ファイルの文字コード")]
        [Description("書き込むCSVファイルの文字コードです。")]
        [TypeConverter(typeof(SelectStringCodeNameConverter))]
        public string stringCode { get; set; }
        #region CSV内訳文字列作成用
        /// <summary>
        /// 区切り文字を変更しなければならないときは、trueを設定します。
        /// </summary>
        [Description("区切り文字を変更する場合、Trueを指定します。")]
        [Category("出力ファイル情報")]
        [CPD_PropertyDisplayNameAttribute("区切り文字を変更する")]
        public bool changeSeparater { get; set; }
        /// <summary>
        /// 書き込みの際、区切りをどうするかを指定します。
        /// </summary>
        [Description("出力する区切り文字を指定します。")]
        [Category("出力ファイル情報")]
        [CPD_PropertyDisplayNameAttribute("出力区切り文字")]
        [CPD_IsReadOnlyDependentOnBoolAttribute("changeSeparater")]
        public string changeSeparaterString { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// 各プロパティの既定値を設定するコンストラクタです。
        /// </summary>
        public CTC_SavingInfo()
        {
            // The defaults write next to the input file under the same name, with the
            // STRING_CODE_SHIFT_JIS encoding and the input separator; the prefix pattern and the
            // output separator take effect only once their switches are changed.
            this.savingFolderType = SelectStringSaveFolderPathConverter.SELECT_STRING_SAME_FOLDER;
            this.savingFolderPath = String.Empty;
            this.sameNameFileType = SelectStringSaveFileTypeConverter.SELECT_STRING_SAME_NAME;
            // In Saver, {0} receives the input file name without its extension, so "tr_{0}.csv"
            // turns data.txt into tr_data.csv.
            this.prefixFileName = "tr_{0}.csv";
            this.stringCode = SelectStringCodeNameConverter.STRING_CODE_SHIFT_JIS;
            this.changeSeparater = false;
            this.changeSeparaterString = ",";
        }

        /// <summary>
        /// プロパティの値に妥当性があるか否かを確認します。文字列を返した場合は、
        /// 妥当性がないと判断します。
        /// </summary>
        /// <returns>妥当性に問題がある場合、文字列を返します。</returns>
        public string checkPropertyValue()
        {
            // Every check runs, and each message goes on its own line.
            StringBuilder sb = new StringBuilder();

            // The folder path is checked only in specified-folder mode; otherwise Saver uses the
            // input file's folder and ignores this value.
            if (this.savingFolderType == SelectStringSaveFolderPathConverter.SELECT_STRING_SPECIFIED_FOLDER)
            {
                if (String.IsNullOrEmpty(this.savingFolderPath) || !Directory.Exists(this.savingFolderPath))
                {
                    StringUtil.ADD_WITH_NEW_LINE("出力フォルダに存在しないパスが設定されています", ref sb);
                }
            }

            // The prefix pattern must not be empty when prefix naming is chosen; Saver passes it
            // to String.Format, so a brace that is not a valid placeholder makes that call throw.
            if (this.sameNameFileType == SelectStringSaveFileTypeConverter.SELECT_STRING_PREFIX_NAME)
            {
                if (String.IsNullOrEmpty(this.prefixFileName))
                {
                    StringUtil.ADD_WITH_NEW_LINE("ファイルプレフィックスに値が設定されていません", ref sb);
                }
            }
            
            // An empty output separator is rejected only when the switch is on; with the switch
            // off, Saver uses the loading separator.
            if (this.changeSeparater)
            {
                if (String.IsNullOrEmpty(this.changeSeparaterString))
                {
                    StringUtil.ADD_WITH_NEW_LINE("出力区切り文字に値が設定されていません", ref sb);
                }
            }

            return sb.ToString();
        }
    }
}
