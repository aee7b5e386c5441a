/*
 * Supplies a fixed list of five character-encoding names as the standard values of a string
 * property that uses this converter. Because the list is exclusive, only these names can be
 * picked.
 */
using System.ComponentModel;

namespace CsvTransformComponent
{
    /// <summary>
    /// 文字コードの選択に用いるUI関係クラス
    /// </summary>
    class SelectStringCodeNameConverter : StringConverter
    {
        /// <summary>
        /// These are static fields read on each GetStandardValues call, and the list offers them in
        /// declaration order.
        /// </summary>
        public static string STRING_CODE_SHIFT_JIS = "shift_jis";

        public static string STRING_CODE_UTF7 = "utf-7";

        public static string STRING_CODE_UTF8 = "utf-8";

        public static string STRING_CODE_UTF16 = "utf-16";

        public static string STRING_CODE_EUCJP = "euc-jp";

        /// <summary>
        /// 標準値ソース取得サポート有無
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// 標準値ソース取得
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(new string[] { STRING_CODE_SHIFT_JIS, STRING_CODE_UTF7, STRING_CODE_UTF8, STRING_CODE_UTF16, STRING_CODE_EUCJP });
        }

        /// <summary>
        /// 標準値ソースに基づく値の選択設定
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True makes the list exclusive, so values outside it are not accepted as free text.
            return true;
        }
    }
}
