/*
 * Offers two choices for how records are selected, by index or by leading text, as the exclusive
 * standard values of a string property.
 */
using System.ComponentModel;

namespace CsvTransformComponent
{
    /// <summary>
    /// 選択するレコードの種類のTypeConverter
    /// </summary>
    public class SelectStringTargetRecordTypeConverter : StringConverter
    {
        #region 定数

        /// <summary>
        /// indexを条件にする場合の定数
        /// </summary>
        public const string TR_INDEX = "レコードのインデックスで選択";
        
        /// <summary>
        /// 先頭文字列を条件にする場合の定数
        /// </summary>
        public const string TR_TOP_STRING = "レコードの先頭文字列で選択";

        #endregion

        #region StringConverter 実装

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Listed in this order; a property set through this list holds exactly one of the two
            // constant texts.
            return new TypeConverter.StandardValuesCollection(new string[] { TR_INDEX, TR_TOP_STRING });
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        #endregion
    }
}
