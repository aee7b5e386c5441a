/*
 * Converts every field of the record passed to operationImpl to full-width characters through
 * StringUtil.TO_FULL. It has no settings, so copying creates a new instance and validation always
 * returns an empty string.
 */
namespace CsvTransformComponent
{
    #region 全角へ変換(レコード)

    /// <summary>
    /// 指定レコードの全フィールドを全角に変換する
    /// </summary>
    public class CTCR_ToFull : CTC_RecordBase
    {
        #region CTC_RecordBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_RecordBase copyImplCTCR()
        {
            return new CTCR_ToFull();
        }

        /// <summary>
        /// 全角への変換
        /// </summary>
        /// <param name="lineData"></param>
        public override void operationImpl(LineData lineData)
        {
            // Every field of the record is converted whatever its isOperationTarget or
            // isResultTarget flag, including fields appended by earlier components.
            foreach (FieldData field in lineData.fields)
            {
                field.data = StringUtil.TO_FULL(field.data);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定レコードの全フィールドを全角へ変換";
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

        #endregion
    }

    #endregion
}
