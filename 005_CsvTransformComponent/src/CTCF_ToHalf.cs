/*
 * Converts one field, chosen by index, to half-width characters on each operation-target line,
 * using StringUtil.TO_HALF. CTC_FieldOneBase.operation checks the index first, and since the class
 * has no settings of its own, its copy is a new instance.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定フィールドをできる限り半角に変化するコンポーネントです。(フィールド1つ対象コンポーネントの実装例です。)
    /// </summary>
    public class CTCF_ToHalf : CTC_FieldOneBase
    {
        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            return new CTCF_ToHalf();
        }
        /// <summary>
        /// 自身のプロパティに従って、指定フィールドを半角へ変換します。
        /// 処理対象外のレコードは変換しません。
        /// </summary>
        /// <param name="data">処理対象となる各行のデータ</param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData line in data.lineData)
            {
                // Lines switched off earlier are skipped, but the field's own isOperationTarget
                // flag is not consulted.
                if (line.isOperationTarget)
                {
                    line.fields[index].data = StringUtil.TO_HALF(line.fields[index].data);
                }
            }
        }
        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "指定フィールドをできる限り半角に変換";
        }
    }
}
