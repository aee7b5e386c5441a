/*
 * Converts every field of each selected line to half-width characters. CTC_RecordBase picks the
 * lines by index or by leading string and passes each one to operationImpl; this class adds no
 * settings.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定レコードのすべてのフィールドをできる限り半角に変化するコンポーネントです。(特定レコードが処理対象の場合に、
    /// CTC_BaseでなくCTC_RecordBaseを継承して実装する例です。)
    /// </summary>
    public class CTCR_ToHalf : CTC_RecordBase
    {
        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_RecordBase copyImplCTCR()
        {
            // The selection settings are copied by CTC_RecordBase.copyImpl, so a new instance is
            // all this class provides.
            return new CTCR_ToHalf();
        }
        /// <summary>
        /// レコード内のすべてのフィールドを半角へ変化します。
        /// </summary>
        /// <param name="lineData">処理対象となる1行のデータ</param>
        public override void operationImpl(LineData lineData)
        {
            // All fields are converted whatever their own isOperationTarget flag says; the line's
            // flag was already checked when the line was selected.
            foreach (FieldData fd in lineData.fields)
            {
                fd.data = StringUtil.TO_HALF(fd.data);
            }
        }
        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "指定レコードの全フィールドをできる限り半角へ変換";
        }
        /// <summary>
        /// プロパティの値に妥当性があるか否か、チェックを行います。
        /// </summary>
        /// <returns>エラーメッセージ(問題がなければ空文字を返します。)</returns>
        public override string checkPropertyValue()
        {
            return string.Empty;
        }

    }
}
