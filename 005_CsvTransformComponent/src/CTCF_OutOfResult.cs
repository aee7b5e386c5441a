namespace CsvTransformComponent
{
    /// <summary>
    /// インデックスで指定したフィールドを結果から除去する。
    /// </summary>
    public class CTCF_OutOfResult : CTC_FieldOneBase
    {
        #region CTC_FieldOneBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            // Stateless, so a fresh instance is a complete copy; the index is copied by the base
            // class.
            return new CTCF_OutOfResult();
        }

        /// <summary>
        /// 結果からの除去操作
        /// </summary>
        /// <param name="data"></param>
        public override void operationImpl(FileData data)
        {
            // Every record is affected, records excluded from operation too. An excluded record
            // lacks the fields that earlier components added to target records only.
            foreach (LineData lineData in data.lineData)
            {
                // Only the flag on this record's field is cleared; the field remains, so later
                // components still read and write it.
                if (index < lineData.fields.Count)
                {
                    lineData.fields[index].isResultTarget = false;
                }
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定フィールドを結果から除去(処理対象外レコードにも影響します)";
        }

        #endregion
    }
}
