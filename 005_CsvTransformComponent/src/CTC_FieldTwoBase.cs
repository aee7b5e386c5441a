/*
 * Base for components that work on two fields picked by index1 and index2. Its sealed operation
 * compares both indexes with the file's resultFieldCount. When either is out of range it logs a
 * warning and does nothing; otherwise it hands the file to the derived operationImpl. Its sealed
 * copyImpl lets the derived copyImplCTCFT copy the derived settings and then sets both indexes.
 * checkPropertyValue and detail give derived classes a starting text.
 */
using System;
using PropertyUtilLibrary;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CsvTransformComponent
{
    /// <summary>
    /// フィールドを二ついる操作の基底クラス
    /// </summary>
    public abstract class CTC_FieldTwoBase : CTC_Base
    {
        /// <summary>
        /// フィールドインデックス1の定義
        /// </summary>
        [DescriptionAttribute("処理対象となる一つ目のフィールドのインデックスを指定します。インデックスに該当するフィールドが存在しない場合、処理は行われません。")]
        [CategoryAttribute("フィールド選択")]
        [CPD_PropertyDisplayName("フィールドインデックス1")]
        public int index1 { get; set; }

        /// <summary>
        /// フィールドインデックス2の定義
        /// </summary>
        [DescriptionAttribute("処理対象となる二つ目のフィールドのインデックスを指定します。インデックスに該当するフィールドが存在しない場合、処理は行われません。")]
        [CategoryAttribute("フィールド選択")]
        [CPD_PropertyDisplayName("フィールドインデックス2")]
        public int index2 { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTC_FieldTwoBase()
            : base(EnComponentType.ctTwoField)
        {
            // By default the first two fields are picked.
            this.index1 = 0;
            this.index2 = 1;
        }

        /// <summary>
        /// Copyの実装
        /// </summary>
        /// <returns></returns>
        protected sealed override CTC_Base copyImpl()
        {
            // The derived class creates the instance and fills in its own settings. The indexes
            // are set here so that no derived class has to copy them.
            CTC_FieldTwoBase componenet = copyImplCTCFT();
            componenet.index1 = index1;
            componenet.index2 = index2;
            return componenet;
        }

        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="data"></param>
        protected sealed override void operation(FileData data)
        {
            // With resultFieldCount 3, an index1 of 2 passes and 3 is skipped. Negative indexes
            // are not tested here; checkPropertyValue reports them.
            if (data.resultFieldCount <= index1)
            {
                logWarn(string.Format("インデックス1に該当するフィールドが存在しません。index1:{0}", index1));
                return;
            }

            if (data.resultFieldCount <= index2)
            {
                logWarn(string.Format("インデックス2に該当するフィールドが存在しません。index2:{0}", index2));
                return;
            }

            // Reached only when both indexes are below resultFieldCount.
            operationImpl(data);
        }

        /// <summary>
        /// プロパティの値に問題ないか確認する。
        /// エラーがあった場合、エラーメッセージを返す。問題なければ空文字を返す
        /// </summary>
        /// <returns></returns>
        public override string checkPropertyValue()
        {
            // Errors for both indexes can be reported together, one per line; derived classes
            // build on this text.
            StringBuilder error = new StringBuilder();

            if (this.index1 < 0)
            {
                StringUtil.ADD_WITH_NEW_LINE("フィールドインデックス1には0以上の値を設定してください。", ref error);
            }

            if (this.index2 < 0)
            {
                StringUtil.ADD_WITH_NEW_LINE("フィールドインデックス2には0以上の値を設定してください。", ref error);
            }

            return error.ToString();
        }

        /// <summary>
        /// UI用の説明取得
        /// </summary>
        /// <returns></returns>
        public override string detail()
        {
            // Name, a blank line, then both indexes; derived detail methods append their own
            // settings after this.
            StringBuilder builder = new StringBuilder();

            builder.Append(name());
            builder.Append(Environment.NewLine);
            builder.Append(Environment.NewLine);
            builder.Append("フィールドインデックス1：");
            builder.Append(this.index1);
            builder.Append(Environment.NewLine);
            builder.Append("フィールドインデックス2：");
            builder.Append(this.index2);
            builder.Append(Environment.NewLine);

            return builder.ToString();
        }

        #region 継承先への要求

        /// <summary>
        /// 継承先の操作実装
        /// </summary>
        /// <param name="data"></param>
        public abstract void operationImpl(FileData data);

        /// <summary>
        /// 自身と同じ設定の、派生クラスのコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        public abstract CTC_FieldTwoBase copyImplCTCFT();

        #endregion
    }
}
