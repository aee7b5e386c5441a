using System.ComponentModel;

namespace CsvTransformComponent
{
    /// <summary>
    /// 演算種類の選択に用いるUI関係クラス
    /// </summary>
    class SelectStringFAOConverter : StringConverter
    {
        /// <summary>
        /// 加算の定数
        /// </summary>
        public const string FAO_ADD = "加算";
        
        /// <summary>
        /// 減算の定数
        /// </summary>
        public const string FAO_SUBT = "減算";
        
        /// <summary>
        /// 乗算の定数
        /// </summary>
        public const string FAO_CROSS = "乗算";
        
        /// <summary>
        /// 除算の定数
        /// </summary>
        public const string FAO_DIV = "除算";

        /// <summary>
        /// 標準値ソース取得サポート有無
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Makes the property grid show a drop-down list for faoType.
            return true;
        }

        /// <summary>
        /// 標準値ソース取得
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The operation components compare faoType against these same constants, so changing
            // their text changes stored settings' meaning.
            return new TypeConverter.StandardValuesCollection(new string[]{FAO_ADD, FAO_SUBT, FAO_CROSS, FAO_DIV});
        }

        /// <summary>
        /// 標準値ソースに基づく値の選択設定
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive: free text is refused, so faoType normally holds one of the four
            // constants.
            return true;
        }

    }
}
