/*
 * Replaces every occurrence of a configured substring with another string inside each field
 * flagged as an operation target, on lines that are themselves flagged. The two strings are public
 * properties carrying display-name, category and description metadata. copyImpl clones both into a
 * new instance, checkPropertyValue rejects an empty search string, and detail lists name() and
 * both strings on separate lines.
 */
using System;
using System.Text;

using System.ComponentModel;
using PropertyUtilLibrary;
using CsvTransformComponent;

namespace CsvTransformComponent
{
    public class CTCA_Replace : CTC_AllBase
    {
        [CPD_PropertyDisplayNameAttribute("置換対象文字")]
        [Category("置換情報")]
        [Description("置換対象の文字を設定します。（空文字は設定できません）")]
        public string replaceBefore { get; set; }

        [CPD_PropertyDisplayNameAttribute("置換文字")]
        [Category("置換情報")]
        [Description("置換文字を設定します。")]
        public string replaceAfter { get; set; }

        //コンストラクター//
        public CTCA_Replace()
        {
            // Both defaults are non-empty prompt text, so checkPropertyValue passes for a new
            // instance until replaceBefore is cleared.
            this.replaceBefore = "置換前文字を指定してください。";
            this.replaceAfter = "置換後文字を指定してください。";
        }

        //コンポーネントコピー
        protected override CTC_Base copyImpl()
        {
            CTCA_Replace ret_val = new CTCA_Replace();
            ret_val.replaceBefore = this.replaceBefore;
            ret_val.replaceAfter = this.replaceAfter;

            return ret_val;
        }

        protected override void operation(FileData data)
        {
            foreach (LineData line in data.lineData)
            {
                if (line.isOperationTarget)
                {
                    foreach(FieldData field in line.fields)
                    {
                        if (field.isOperationTarget)
                        {
                            // string.Replace throws when its search value is empty or null, which
                            // checkPropertyValue guards against; a null replaceAfter removes the
                            // matches instead.
                            field.data = field.data.Replace(replaceBefore, replaceAfter);
                        }
                    }
                }
            }
        }

        protected override string name()
        {
            return "全体に対し、文字列置換";
        }

        public override string checkPropertyValue()
        {
            // A non-empty return is the error message, while string.Empty signals that the
            // settings are valid.
            if (string.IsNullOrEmpty(this.replaceBefore))
            {
                return "置換対象文字に空文字は設定できません。";
            }
            else
            {
                return string.Empty;
            }
        }

        public override string detail()
        {
            StringBuilder ret_val = new StringBuilder();
            ret_val.Append(this.name());
            ret_val.Append(Environment.NewLine);
            ret_val.Append(Environment.NewLine);
            ret_val.Append("置換対象文字：");
            ret_val.Append(this.replaceBefore);
            ret_val.Append(Environment.NewLine);
            ret_val.Append("置換文字：");
            ret_val.Append(this.replaceAfter);

            return ret_val.ToString();
        }
    }
}
