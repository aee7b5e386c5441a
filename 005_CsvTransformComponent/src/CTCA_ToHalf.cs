/*
 * Converts the value of every operation-target field on every operation-target record to
 * half-width characters through StringUtil.TO_HALF, replacing each value in place. The component
 * has no settings, so copying builds a fresh instance and checkPropertyValue always reports no
 * error.
 */
using System.Linq;
using System.Text;

namespace CsvTransformComponent
{
    /// <summary>
    /// 文字列をできる限り半角へ変換
    /// </summary>
    public class CTCA_ToHalf : CTC_AllBase
    {
        #region CTC_Base 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_Base copyImpl()
        {
            // Nothing to carry over, since the class has no properties of its own.
            return new CTCA_ToHalf();
        }

        /// <summary>
        /// 文字列をできる限り半角文字にする。
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override void operation(FileData data)
        {
            // Records and fields each carry their own isOperationTarget flag. A field is converted
            // only when both its record and the field itself are flagged.
            foreach (LineData lineData in data.lineData)
            {
                if (lineData.isOperationTarget)
                {
                    foreach (FieldData fieldData in lineData.fields)
                    {
                        if (fieldData.isOperationTarget)
                        {
                            fieldData.data = StringUtil.TO_HALF(fieldData.data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "全体の文字列をできる限り半角へ変換";
        }

        /// <summary>
        /// プロパティの値に問題ないか確認する。
        /// エラーがあった場合、エラーメッセージを返す。問題なければ空文字を返す
        /// </summary>
        /// <returns></returns>
        public override string checkPropertyValue()
        {
            return string.Empty;
        }
        
        /// <summary>
        /// UI用の説明取得
        /// </summary>
        /// <returns></returns>
        public override string detail()
        {
            StringBuilder builder = new StringBuilder();

            // The UI description is only the component name.
            builder.Append(name());

            return builder.ToString();
        }

        #endregion
    }
}
