/*
 * Base class for components that act on whole lines. The user picks lines either by a zero-based
 * index or by a leading string, and operation applies operationImpl to the chosen line or to every
 * matching line, skipping lines already excluded from processing and logging a warning for each.
 * targetSelectType is compared with two literal strings, so any other value makes operation do
 * nothing and makes detail show no selection line. copyImpl carries over all three selection
 * settings after the subclass copies its own.
 */
using System;
using System.Linq;
using System.Text;


using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// 特定レコードを処理するコンポーネントを作成する際、継承する基底クラスです。
    /// </summary>
    public abstract class CTC_RecordBase : CTC_Base
    {
        /// <summary>
        /// コンポーネントが実際に処理すべき内容です。
        /// </summary>
        /// <param name="lineData">加工対象となるラインデータです。</param>
        public abstract void operationImpl(LineData lineData);
        /// <summary>
        /// コンポーネントタイプ以外のオブジェクトの内容をコピーする処理を記述します。
        /// </summary>
        /// <returns>設定内容がコピーされたオブジェクト</returns>
        protected abstract CTC_RecordBase copyImplCTCR();

        /// <summary>
        /// 処理対象の選択方法を取得、または設定します。
        /// </summary>
        [CategoryAttribute("レコード選択方法")]
        [CPD_PropertyDisplayNameAttribute("対象選択方法")]
        [DescriptionAttribute("処理対象となるレコードの選択方法を指定します。インデックスでの指定をした場合、そのインデックスに該当するレコードのみを処理します。先頭文字による選択を指定した場合、該当するレコードすべてに対して処理します。どちらを指定した場合でも、該当レコードが既に処理対象外であった場合、処理は行われません。")]
        [TypeConverter(typeof(SelectStringTargetRecordTypeConverter))]
        public string targetSelectType { get; set; }
        /// <summary>
        /// 対象レコードのインデックスを取得、または設定します。
        /// </summary>
        [DescriptionAttribute("処理対象となるレコードのインデックスを指定します。")]
        [CategoryAttribute("レコード選択方法")]
        [CPD_IsEnableDependentOnStringAttribute("targetSelectType", "レコードのインデックスで選択")]
        [CPD_PropertyDisplayNameAttribute("レコードインデックス")]
        public int index { get; set; }
        /// <summary>
        /// 対象レコードの先頭文字を取得、または設定します。
        /// </summary>
        [CPD_IsEnableDependentOnStringAttribute("targetSelectType", "レコードの先頭文字列で選択")]
        [CategoryAttribute("レコード選択方法")]
        [CPD_PropertyDisplayNameAttribute("先頭文字")]
        [DescriptionAttribute("処理対象となるレコードの先頭文字を指定します。")]
        public string topString { get; set; }

        /// <summary>
        /// 各プロパティの既定値を設定するコンストラクタです。
        /// </summary>
        public CTC_RecordBase()
            : base(EnComponentType.ctRecord)
        {
            // The defaults select the line at index 0, and the leading string "#" is ready in case
            // the user switches to leading-string selection.
            this.targetSelectType = "レコードのインデックスで選択";
            this.index = 0;
            this.topString = "#";
        }

        /// <summary>
        /// 設定内容をコピーした、新規インスタンスを返します。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected sealed override CTC_Base copyImpl()
        {
            // The subclass copies its own settings first; the three selection settings are set
            // here so that no subclass has to copy them.
            CTC_RecordBase cb = this.copyImplCTCR();
            cb.targetSelectType = this.targetSelectType;
            cb.index = this.index;
            cb.topString = this.topString;

            return cb;
        }
        /// <summary>
        /// 処理対象の選択方法に従って、対象レコードを見つけて処理を行います。対象レコードが
        /// 処理対象外であったり、インデックス番号が最大インデックス以上の場合、何も行いません。
        /// </summary>
        /// <param name="data">加工対象となるデータです。</param>
        protected sealed override void operation(FileData data)
        {
            //レコードのインデックスで検索
            if (this.targetSelectType == "レコードのインデックスで選択")
            {
                // A negative index or one past the last record names no record.
                if (this.index < 0 || data.lineData.Count <= this.index)
                {
                    logWarn(string.Format("インデックスに該当するレコードが存在しません。index:{0}", this.index));
                    return;
                }
                // A line excluded by an earlier component, such as CTCR_OutOfOperation, is not
                // processed again.
                if (!data.lineData[this.index].isOperationTarget)
                {
                    logWarn(string.Format("該当するレコードは処理対象外です。index:{0}", this.index));
                    return;
                }
                operationImpl(data.lineData[this.index]);
            }
            //レコードの先頭文字から検索
            else if (this.targetSelectType == "レコードの先頭文字列で選択")
            {
                int i = 0;
                foreach (LineData ld in data.lineData)
                {
                    // In this mode every excluded line logs its own warning, even one whose text
                    // would not match topString.
                    if (!ld.isOperationTarget)
                    {
                        logWarn(string.Format("該当するレコードは処理対象外です。index:{0}", i));
                        i++;
                        continue;
                    }
                    // The raw line text is tested, not the fields: with topString "#", "#header"
                    // matches and "a#b" does not, and an empty topString matches every line.
                    if (ld.line.StartsWith(this.topString))
                    {
                        operationImpl(ld);
                    }
                    // The counter goes up for every record, so a warning names the record's own
                    // index in data.lineData.
                    i++;
                }
            }
        }
        /// <summary>
        /// コンポーネントの設定内容を返します。
        /// </summary>
        /// <returns>コンポーネントの設定内容を示す文字列</returns>
        public override string detail()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(name());
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append("対象選択方法：");
            sb.Append(this.targetSelectType);
            sb.Append(Environment.NewLine);
            // Only the setting used by the chosen mode is listed; an unknown mode lists neither of
            // them.
            if (this.targetSelectType == "レコードのインデックスで選択")
            {
                sb.Append("レコードインデックス：");
                sb.Append(this.index);
                sb.Append(Environment.NewLine);
            }
            else if (this.targetSelectType == "レコードの先頭文字列で選択")
            {
                sb.Append("先頭文字：");
                sb.Append(this.topString);
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }
    }
}
