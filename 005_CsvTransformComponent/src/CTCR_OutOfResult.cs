namespace CsvTransformComponent
{
    /// <summary>
    /// 指定レコードを結果から除去
    /// </summary>
    public class CTCR_OutOfResult : CTC_RecordBase
    {
        #region CTC_RecordBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_RecordBase copyImplCTCR()
        {
            // No settings of its own, so a new instance is the whole copy.
            return new CTCR_OutOfResult();
        }

        /// <summary>
        /// 結果からの除去操作
        /// </summary>
        /// <param name="lineData"></param>
        public override void operationImpl(LineData lineData)
        {
            // Only flags the record; it stays in the list, so later components still see it and
            // operations still apply unless isOperationTarget is cleared too.
            lineData.isResultTarget = false;
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定レコードを結果から除去";
        }
        
        /// <summary>
        /// プロパティの値に問題ないか確認する。
        /// エラーがあった場合、エラーメッセージを返す。問題なければ空文字を返す
        /// </summary>
        /// <returns></returns>
        public override string checkPropertyValue()
        {
            // Nothing to configure, so there is never an error message.
            return string.Empty;
        }

        #endregion
    }
}
