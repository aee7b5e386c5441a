/*
 * Lowercases the field at index on every operation-target record through StringUtil.TO_LOWER. With
 * no settings of its own, the component is copied by creating a new instance.
 */
namespace CsvTransformComponent
{
    #region 小文字に変換(フィールド)

    /// <summary>
    /// 指定フィールドを小文字へ変換する
    /// </summary>
    public class CTCF_ToLower : CTC_FieldOneBase
    {
        #region CTC_FieldOneBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            return new CTCF_ToLower();
        }

        /// <summary>
        /// 小文字への変換
        /// </summary>
        /// <param name="data"></param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData lineData in data.lineData)
            {
                if (lineData.isOperationTarget)
                {
                    // The converted text replaces the field value; the field's own
                    // isOperationTarget flag is not consulted.
                    lineData.fields[index].data = StringUtil.TO_LOWER(lineData.fields[index].data);
                }
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定フィールドを小文字に変換";
        }

        #endregion
    }

    #endregion
}
