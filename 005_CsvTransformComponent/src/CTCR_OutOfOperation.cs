/*
 * Marks the selected lines as no longer operation targets, so components later in the list skip
 * them. CTC_RecordBase.operation selects the lines, either by index or by leading string, before
 * operationImpl is reached, and this class adds no settings of its own.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定レコードを処理対象から外すコンポーネントです。(特定レコードが処理対象の場合に、
    /// CTC_BaseでなくCTC_RecordBaseを継承して実装する例です。)
    /// </summary>
    public class CTCR_OutOfOperation : CTC_RecordBase
    {
        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_RecordBase copyImplCTCR()
        {
            return new CTCR_OutOfOperation();
        }

        /// <summary>
        /// 指定レコードを処理対象外にします。
        /// </summary>
        /// <param name="lineData">処理対象となる1行のデータ</param>
        public override void operationImpl(LineData lineData)
        {
            // Only the operation flag is cleared; isResultTarget stays true, so Saver still writes
            // the line without the changes that later components would have made.
            lineData.isOperationTarget = false;
        }

        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "指定レコードを処理対象から除去";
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
