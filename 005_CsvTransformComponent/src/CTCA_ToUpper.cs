/*
 * Converts the text of each operation-target field on each operation-target line to upper case
 * through StringUtil.TO_UPPER, writing the result back in place. It has no settings, so copyImpl
 * returns a fresh instance, checkPropertyValue reports no error, and detail is just name().
 */
using System.Text;
using PropertyUtilLibrary;
using CsvTransformComponent;

namespace CsvTransformComponent
{
    public class CTCA_ToUpper : CTC_AllBase
    {
        protected override CTC_Base copyImpl()
        {
            return new CTCA_ToUpper();
        }

        protected override void operation(FileData data)
        {
            foreach (LineData line in data.lineData)
            {
                if (line.isOperationTarget)
                {
                    foreach (FieldData field in line.fields)
                    {
                        if (field.isOperationTarget)
                        {
                            // Fields or lines not flagged as targets keep their original text.
                            field.data = StringUtil.TO_UPPER(field.data);
                        }
                    }
                }
            }
        }

        protected override string name()
        {
            return "全体の文字列を大文字へ変換";
        }

        public override string checkPropertyValue()
        {
            return string.Empty;
        }

        public override string detail()
        {
            StringBuilder ret_val = new StringBuilder();
            ret_val.Append(this.name());

            return ret_val.ToString();
        }
    }
}
