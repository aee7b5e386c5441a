/*
 * Supplies the fixed choices for the output folder setting in a property grid. Each constant is
 * both a displayed label and the value that Saver and CTC_SavingInfo compare against, so renaming
 * a label changes what those comparisons match. Because GetStandardValuesExclusive returns true,
 * typed values outside the list are not offered.
 */
using System.ComponentModel;

namespace CsvTransformComponent
{
    /// <summary>
    /// プロパティのコンボボックスに表示される文字製を実装。
    /// </summary>
    class SelectStringSaveFolderPathConverter : StringConverter
    {
        /// <summary>
        /// プロパティが"出力フォルダ種類"の時のコンボボックスに表示される
        /// 文字列
        /// </summary>
        public const string SELECT_STRING_SAME_FOLDER = "同じフォルダに保存";
        /// <summary>
        /// プロパティが"出力フォルダ種類"の時のコンボボックスに表示される
        /// 文字列
        /// </summary>
        public const string SELECT_STRING_SPECIFIED_FOLDER = "指定フォルダに保存";

        /// <summary>
        /// GetStandardValuesメソッドをサポートしているか否かを返します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns>Trueを返します。</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// GetStandardValuesをサポートしている場合にコンボボックスに表示する値を取得します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns>文字列の配列を返します。</returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The same-folder choice comes first in the list.
            string[] list = { SELECT_STRING_SAME_FOLDER, SELECT_STRING_SPECIFIED_FOLDER };
            return new StandardValuesCollection(list);
        }
        /// <summary>
        /// GetStandardValuesCollection() で返された標準値リストが、新しい値を入力するためのコントロールを持つ必要があるかどうかを返します。
        /// </summary>
        /// <param name="context"></param>
        /// <returns>Trueを返します。</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Restricting input to the list keeps the value to one of the two strings that Saver
            // accepts without throwing.
            return true;
        }
    }
}
