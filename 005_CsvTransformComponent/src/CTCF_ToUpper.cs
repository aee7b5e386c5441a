/*
 * Uppercases one field, chosen by index, on each operation-target line. CTC_FieldOneBase.operation
 * skips the whole pass when the index is not below resultFieldCount. Copying needs only a new
 * instance, because the base class copies the index.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定フィールドを大文字に変化するコンポーネントです。(フィールド1つ対象コンポーネントの実装例です。)
    /// </summary>
    public class CTCF_ToUpper : CTC_FieldOneBase
    {
        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            return new CTCF_ToUpper();
        }
        /// <summary>
        /// 指定フィールドを大文字に変換します。処理対象外のレコードは変換しません。
        /// </summary>
        /// <param name="data">処理対象となる各行のデータ</param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData line in data.lineData)
            {
                if (line.isOperationTarget)
                {
                    // TO_UPPER uses string.ToUpper, so "abc" becomes "ABC" under the current
                    // culture.
                    line.fields[index].data = StringUtil.TO_UPPER(line.fields[index].data);
                }
            }
        }
        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "指定フィールドを大文字に変換";
        }
    }
}
