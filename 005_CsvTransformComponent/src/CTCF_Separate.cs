/*
 * Splits one chosen field by a separator string and appends exactly maxField new fields to the end
 * of each line. When the split gives too few parts, the rest are padded with belowString; when it
 * gives too many, the extra parts are dropped. Lines that are not operation targets get maxField
 * empty fields instead, so every line grows by the same count. increasedFieldCount reports that
 * count so the driver can raise resultFieldCount, which later field-index checks rely on.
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
    /// 指定フィールドを指定文字列で分割するコンポーネントです。(フィールド1つ対象コンポーネントの実装例です。)
    /// </summary>
    public class CTCF_Separate : CTC_FieldOneBase
    {
        #region Member
        [CPD_PropertyDisplayNameAttribute("区切り文字")]
        [Description("区切り文字を設定します。（空文字は設定できません）")]
        [Category("分割情報")]
        public string separater { get; set; }
        [CPD_PropertyDisplayNameAttribute("最大分割数")]
        [Description("分割した場合、この数以上は読み込まれず、また足りないときは補完文字により補完されます。（1以下は設定できません）")]
        [Category("分割情報")]
        public int maxField { get; set; }
        [Description("分割数が最大分割数未満のとき、この文字で補完されます。")]
        [CPD_PropertyDisplayNameAttribute("補完文字")]
        [Category("分割情報")]
        public string belowString { get; set; }
        #endregion

        #region Init
        /// <summary>
        /// The defaults split on "/" into three parts and pad any missing part with "0".
        /// </summary>
        public CTCF_Separate()
        {
            this.separater = "/";
            this.maxField = 3;
            this.belowString = "0";
        }
        #endregion

        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            // Copies the three split settings; the field index and the base fields are copied by
            // the base classes.
            CTCF_Separate inst = new CTCF_Separate();
            inst.separater = this.separater;
            inst.maxField = this.maxField;
            inst.belowString = this.belowString;
            return inst;
        }

        /// <summary>
        /// 指定フィールドを指定文字列で分割します。maxFieldプロパティの値を見て、
        /// より指定文字列で分割した内容が足りない場合は補完し、多ければ切り捨てます。
        /// 処理されたフィールドは、フィールドの一番後ろに追加されます。処理対象でない
        /// レコードは、ただ最大フィールド数に達するまでフィールドが追加されます。
        /// </summary>
        /// <param name="data">処理対象となる各行のデータ</param>
        public override void operationImpl(FileData data)
        {
            int i;
            string[] temp;

            foreach (LineData line in data.lineData)
            {
                if (!line.isOperationTarget)
                {
                    // Appending the same number of empty fields keeps the new columns aligned with
                    // the columns added to target lines.
                    for (i = 0; i < maxField; i++)
                    {
                        line.fields.Add(new FieldData(String.Empty));
                    }
                    continue;
                }
                // StringSplitOptions.None keeps empty pieces, so "a//b" split on "/" gives "a",
                // "", "b", and each piece keeps its position.
                temp = line.fields[this.index].data.Split(new string[] { separater }, StringSplitOptions.None);
                // With the defaults, "x/y" splits into two parts, so the line gains "x", "y", "0";
                // "a/b/c/d" gains "a", "b", "c", and "d" is dropped.
                for (i = 0; i < maxField; i++)
                {
                    if (temp.Length > i)
                    {
                        line.fields.Add(new FieldData(temp[i]));
                    }
                    else
                    {
                        line.fields.Add(new FieldData(this.belowString));
                    }
                }
            }
        }
        /// <summary>
        /// プロパティの値に妥当性があるか否か、チェックを行います。
        /// </summary>
        /// <returns>エラーメッセージ(問題がなければ空文字を返します。)</returns>
        public override string checkPropertyValue()
        {
            StringBuilder sb = new StringBuilder(base.checkPropertyValue());

            if (String.IsNullOrEmpty(this.separater))
            {
                StringUtil.ADD_WITH_NEW_LINE("区切り文字には空文字は指定できません", ref sb);
            }
            // A setting of 0 or 1 is rejected here, so it never passes validation.
            if (this.maxField < 2)
            {
                StringUtil.ADD_WITH_NEW_LINE("最大項目数には2以上の値を設定してください", ref sb);
            }

            return sb.ToString();
        }
        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "指定フィールドの値を指定文字列で分割し、フィールド情報の最後に追加（処理対象外レコードの場合、空文字のフィールドが追加される）";
        }
        /// <summary>
        /// コンポーネントの設定内容を返します。
        /// </summary>
        /// <returns>コンポーネントの設定内容を示す文字列</returns>
        public override string detail()
        {
            StringBuilder sb = new StringBuilder(base.detail());

            sb.Append("セパレーター：");
            sb.Append(this.separater);
            sb.Append(Environment.NewLine);
            sb.Append("最大分割数：");
            sb.Append(this.maxField);
            sb.Append(Environment.NewLine);
            sb.Append("補完文字：");
            sb.Append(this.belowString);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// このコンポーネントが処理を行った際のフィールド数増加数を返します。
        /// </summary>
        /// <returns>フィールド数の増減数</returns>
        public override int increasedFieldCount()
        {
            // This matches the number of fields that operationImpl appends to every line;
            // TheOperator adds it to resultFieldCount after the component runs.
            return this.maxField;
        }
    }
}
