/*
 * Converts the field at index on every operation-target record to full-width characters through
 * StringUtil.TO_FULL. The component has no settings of its own, so copying builds a fresh
 * instance.
 */
namespace CsvTransformComponent
{
    #region 全角文字へ変換(フィールド)

    /// <summary>
    /// 指定フィールドを全角文字にする。
    /// </summary>
    public class CTCF_ToFull : CTC_FieldOneBase
    {
        #region CTC_FieldOneBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            return new CTCF_ToFull();
        }

        /// <summary>
        /// 全角変換
        /// </summary>
        /// <param name="data"></param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData lineData in data.lineData)
            {
                if (lineData.isOperationTarget)
                {
                    // Only the record's flag is checked here, not the field's own
                    // isOperationTarget, and the value is replaced in place.
                    lineData.fields[index].data = StringUtil.TO_FULL(lineData.fields[index].data);
                }
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定フィールドを全角に変換";
        }

        #endregion
    }

    #endregion
}
