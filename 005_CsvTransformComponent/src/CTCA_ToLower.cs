/*
 * Lowercases every operation-target field on every operation-target line, working on the whole
 * file as a CTC_AllBase component. Its only settings are the ones held by the base classes, so
 * copying creates a new empty instance, detail returns just the name and validation always returns
 * an empty string.
 */
using System.Linq;
using System.Text;


using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// 全体の文字列を小文字に変化するコンポーネントです。(ファイル全体が処理対象の場合に、
    /// CTC_BaseでなくCTC_AllBaseを継承して実装する例です。)
    /// </summary>
    public class CTCA_ToLower : CTC_AllBase
    {
        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_Base copyImpl()
        {
            // A new instance is enough, since CTC_Base.Copy sets the shared base fields
            // afterwards.
            return new CTCA_ToLower();
        }
        /// <summary>
        /// 各フィールドの文字列を小文字へ変換して、フィールドを再設定します。処理対象の
        /// レコードのうち、isOperationTarget = trueであるフィールドのみ、小文字に変換します。
        /// </summary>
        /// <param name="data">処理対象となる各行のデータ</param>
        protected override void operation(FileData data)
        {
            foreach (LineData ld in data.lineData)
            {
                // Both the line flag and the field flag must be true for a field to change; if
                // either is false, the value stays as it is.
                if (!ld.isOperationTarget)
                {
                    continue;
                }
                foreach (FieldData fd in ld.fields)
                {
                    if (!fd.isOperationTarget)
                    {
                        continue;
                    }
                    // StringUtil.TO_LOWER calls string.ToLower, which follows the current culture;
                    // for example "AbC" becomes "abc".
                    fd.data = StringUtil.TO_LOWER(fd.data);
                }
            }
        }

        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "全体の文字列を小文字へ変換";
        }
        /// <summary>
        /// プロパティの値に妥当性があるか否か、チェックを行います。
        /// </summary>
        /// <returns>エラーメッセージ(問題がなければ空文字を返します。)</returns>
        public override string checkPropertyValue()
        {
            return string.Empty;
        }


        /// <summary>
        /// コンポーネントの設定内容を返します。
        /// </summary>
        /// <returns>コンポーネントの設定内容を示す文字列</returns>
        public override string detail()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(name());

            return sb.ToString();
        }
    }
}
