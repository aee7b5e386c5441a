/*
 * Base class for components that act on one field chosen by a zero-based index. It guards the work
 * hook: operation compares the index with the file's resultFieldCount, and when no such field can
 * exist it logs a warning and returns without calling operationImpl. Copying runs the subclass's
 * copyImplCTCF and then carries over the index. checkPropertyValue and detail each produce a base
 * text that subclasses extend.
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
    /// 対象フィールドが1つであるコンポーネントを作成する際に継承するクラスです。
    /// インデックスで対象フィールドを指定して使用します。
    /// </summary>
    public abstract class CTC_FieldOneBase : CTC_Base
    {
        /// <summary>
        /// コンポーネントが実際に処理すべき内容です。この時点で、対象フィールドのインデックスが
        /// 範囲外ではないことを確認済みです。
        /// </summary>
        /// <param name="data">加工対象となるデータです。</param>
        public abstract void operationImpl(FileData data);
        /// <summary>
        /// コンポーネントタイプ以外のオブジェクトの内容をコピーする処理を記述します。
        /// </summary>
        /// <returns>設定内容がコピーされたオブジェクト</returns>
        protected abstract CTC_FieldOneBase copyImplCTCF();

        /// <summary>
        /// 対象フィールドのインデックスを取得、または設定します。
        /// </summary>
        [CategoryAttribute("フィールド選択")]
        [CPD_PropertyDisplayNameAttribute("フィールドインデックス")]
        [DescriptionAttribute("処理対象となるフィールドのインデックスを指定します。インデックスに該当するフィールドが存在しない場合、処理は行われません。")]
        public int index { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CTC_FieldOneBase()
            : base(EnComponentType.ctOneField)
        {
            // Defaults to the first field.
            index = 0;
        }

        /// <summary>
        /// 設定内容をコピーした、新規インスタンスを返します。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected sealed override CTC_Base copyImpl()
        {
            // The subclass copies its own settings; the index is set here so that no subclass has
            // to repeat it.
            CTC_FieldOneBase cb = this.copyImplCTCF();
            cb.index = this.index;

            return cb;
        }
        /// <summary>
        /// プロパティの値に対し、妥当性限度のチェックを行います。
        /// </summary>
        /// <returns>エラーメッセージ(問題がなければ空文字を返します。)</returns>
        public override string checkPropertyValue()
        {
            //0以上の値を入力しているか否か
            if (this.index < 0)
            {
                // The message ends with a newline, so when a subclass seeds a StringBuilder with
                // it and then calls ADD_WITH_NEW_LINE, a blank line separates the two messages.
                return "フィールドインデックスには0以上の値を設定してください" + Environment.NewLine;
            }
            return string.Empty;
        }

        /// <summary>
        /// チェック後、処理をおこないます。
        /// </summary>
        /// <param name="data">問題がなければ実際に処理します。</param>
        protected sealed override void operation(FileData data)
        {
            // With resultFieldCount 3 the valid indexes are 0 to 2; index 3 logs a warning and no
            // line is touched.
            if (data.resultFieldCount <= this.index)
            {
                logWarn(string.Format("インデックスに該当するフィールドが存在しません。index:{0}", index));
                return;
            }

            operationImpl(data);
        }

        /// <summary>
        /// コンポーネントの設定内容を返します。
        /// </summary>
        /// <returns>コンポーネントの設定内容を示す文字列</returns>
        public override string detail()
        {
            // The two newlines leave a blank line between the name and the settings that follow
            // it.
            StringBuilder sb = new StringBuilder();
            sb.Append(name());
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append("フィールドインデックス：");
            sb.Append(index);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }
    }
}
