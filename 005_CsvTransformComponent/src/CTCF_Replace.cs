/*
 * Replaces every occurrence of one string with another inside a single field, chosen by index, on
 * each operation-target line. CTC_FieldOneBase.operation first checks the index against
 * resultFieldCount and only then calls operationImpl. checkPropertyValue adds its own message to
 * the base message when the search string is empty, and copying carries both strings over through
 * copyImplCTCF.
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
    /// 指定フィールドに対して、文字列置換を行うコンポーネントです。(フィールド1つ対象コンポーネントの実装例です。)
    /// </summary>
    public class CTCF_Replace : CTC_FieldOneBase
    {
        #region Member
        [CPD_PropertyDisplayNameAttribute("置換対象文字")]
        [Description("置換対象の文字を設定します。（空文字は設定できません）")]
        [Category("置換情報")]
        public string replaceBefore { get; set; }
        [CPD_PropertyDisplayNameAttribute("置換文字")]
        [Description("置換文字を設定します。")]
        [Category("置換情報")]
        public string replaceAfter { get; set; }
        #endregion

        /// <summary>
        /// 設定内容をCOPYします。
        /// </summary>
        /// <returns>設定内容がコピーされた新規インスタンス</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            // Only the two replacement strings are copied here; CTC_FieldOneBase.copyImpl copies
            // the index and CTC_Base.Copy copies the remaining base fields.
            CTCF_Replace inst = new CTCF_Replace();
            inst.replaceBefore = this.replaceBefore;
            inst.replaceAfter = this.replaceAfter;
            return inst;
        }
        /// <summary>
        /// 指定フィールドに対し、文字列置換を行います。
        /// 対象外のレコードに対しては、文字列置換を行いません。
        /// </summary>
        /// <param name="data">処理対象となる各行のデータ</param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData line in data.lineData)
            {
                // Only the line flag is checked here; the field's own isOperationTarget flag plays
                // no part in this component.
                if (line.isOperationTarget)
                {
                    // string.Replace swaps every match, not only the first one: replacing "/" with
                    // "-" turns "a/b/c" into "a-b-c".
                    line.fields[index].data = line.fields[index].data.Replace(replaceBefore, replaceAfter);
                }
            }
        }

        /// <summary>
        /// コンポーネント名を返します。
        /// </summary>
        /// <returns>コンポーネントの名前</returns>
        protected override string name()
        {
            return "指定フィールドに対し、文字列置換";
        }
        /// <summary>
        /// プロパティの値に妥当性があるか否か、チェックを行います。
        /// </summary>
        /// <returns>エラーメッセージ(問題がなければ空文字を返します。)</returns>
        public override string checkPropertyValue()
        {
            StringBuilder sb = new StringBuilder(base.checkPropertyValue());

            // An empty search string has to be caught at validation, because string.Replace throws
            // an exception when the old value is empty.
            if (String.IsNullOrEmpty(this.replaceBefore))
            {
                StringUtil.ADD_WITH_NEW_LINE("置換対象文字に空文字は設定できません", ref sb);
            }

            return sb.ToString();
        }
        /// <summary>
        /// コンポーネントの設定内容を返します。
        /// </summary>
        /// <returns>コンポーネントの設定内容を示す文字列</returns>
        public override string detail()
        {
            // The base text already ends with the index line, so the two settings follow it, each
            // on its own line.
            StringBuilder sb = new StringBuilder(base.detail());

            sb.Append("置換対象文字：");
            sb.Append(this.replaceBefore);
            sb.Append(Environment.NewLine);
            sb.Append("置換文字：");
            sb.Append(this.replaceAfter);
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

    }
}
