/*
 * Treats one field of each operation-target record as a number and combines it with the fixed
 * value using the selected operation, with the field as the left operand. Text that Double.Parse
 * rejects is replaced by noNumericValue before the operation. The formatted result is appended as
 * a new field or written over field index, and increasedFieldCount reports 1 or 0 to match.
 * checkPropertyValue refuses a divisor of 0.
 */
using System;
using PropertyUtilLibrary;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定フィールドの値を数値とみなし、指定値で四則演算を行う。
    /// </summary>
    public class CTCF_FAO : CTC_FieldOneBase
    {
        /// <summary>
        /// 演算の種類の定義
        /// </summary>
        [DescriptionAttribute("演算の種類を指定します。")]
        [CPD_PropertyDisplayName("演算種類")]
        [TypeConverter(typeof(SelectStringFAOConverter))]
        [CategoryAttribute("演算条件")]
        public string faoType { get; set; }

        /// <summary>
        /// 演算する値
        /// </summary>
        [CategoryAttribute("演算条件")]
        [CPD_PropertyDisplayName("演算値")]
        [DescriptionAttribute("演算する値を設定します。")]
        public double value { get; set; }

        /// <summary>
        /// 指定フィールドの値が数値に変換不能だった場合の値
        /// </summary>
        [DescriptionAttribute("指定フィールドの値が数値に演算不能であった場合の代替値を指定します。")]
        [CategoryAttribute("演算条件")]
        [CPD_PropertyDisplayName("フィールド値が数値に変換不能だった場合の値")]
        public double noNumericValue { get; set; }

        /// <summary>
        /// 結果を格納するフィールドを新しいフィールドとして追加するかを指定します。
        /// </summary>
        [DescriptionAttribute("演算結果を新しいフィールドとして追加するかを指定します。falseを指定した場合、対象フィールドの値を上書きします。")]
        [CategoryAttribute("演算条件")]
        [CPD_PropertyDisplayName("結果を新しいフィールドに格納する")]
        public bool newField { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTCF_FAO()
        {
            // The defaults add 1, count a non-numeric value as 0 and append the result. So "4"
            // yields a new field "5", and "abc" yields a new field "1".
            this.faoType = SelectStringFAOConverter.FAO_ADD;
            this.value = 1;
            this.noNumericValue = 0;
            this.newField = true;
        }

        #region CTC_FieldOneBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            // Copies this class's four settings into a fresh instance.
            CTCF_FAO fao = new CTCF_FAO();
            fao.faoType = faoType;
            fao.value = value;
            fao.noNumericValue = noNumericValue;
            fao.newField = newField;
            return fao;
        }

        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="data"></param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData lineData in data.lineData)
            {
                if (lineData.isOperationTarget)
                {
                    // フィールドの変換を行い、問題あるようだったら代替値
                    double field = 0;
                    // Any parse exception, including one for a null value, selects noNumericValue.
                    // Parsing follows the current culture's number format.
                    try
                    {
                        field = Double.Parse(lineData.fields[index].data);
                    }
                    catch (Exception)
                    {
                        field = noNumericValue;
                    }

                    // A faoType equal to none of the four constants leaves result at 0.
                    double result = 0;
                    if (faoType == SelectStringFAOConverter.FAO_ADD)
                    {
                        result = field + value;
                    }
                    else if (faoType == SelectStringFAOConverter.FAO_SUBT)
                    {
                        result = field - value;
                    }
                    else if (faoType == SelectStringFAOConverter.FAO_CROSS)
                    {
                        result = field * value;
                    }
                    else if (faoType == SelectStringFAOConverter.FAO_DIV)
                    {
                        // There is no zero check here because value is fixed and
                        // checkPropertyValue rejects 0 for division; e.g. "9" / 2 gives 4.5.
                        result = field / value;
                    }

                    // 結果を新しいフィールド、もしくはフィールド値に反映させる
                    if (newField)
                    {
                        // Goes after the existing fields, so with 3 fields per record the result
                        // is at index 3.
                        lineData.fields.Add(new FieldData(result.ToString()));
                    }
                    else
                    {
                        // Replaces the parsed source text, so a non-numeric value is overwritten
                        // by the result computed from noNumericValue.
                        lineData.fields[index].data = result.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 操作で増減するフィールド数を取得
        /// プラスならnアップ、マイナスならnダウン
        /// </summary>
        /// <returns></returns>
        public override int increasedFieldCount()
        {
            // Matches operationImpl: 1 when every target record gains a field, 0 when the field is
            // overwritten.
            if (newField)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// プロパティの値に問題ないか確認する。
        /// エラーがあった場合、エラーメッセージを返す。問題なければ空文字を返す
        /// </summary>
        /// <returns></returns>
        public override string checkPropertyValue()
        {
            StringBuilder builder = new StringBuilder(base.checkPropertyValue());

            // Only division by a value of 0 is refused; adding, subtracting or multiplying by 0
            // stays allowed.
            if (this.faoType == SelectStringFAOConverter.FAO_DIV && this.value == 0d)
            {
                StringUtil.ADD_WITH_NEW_LINE("除算の場合、値には0は指定できません", ref builder);
            }

            return builder.ToString();
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定フィールドの値を数値とみなして四則演算";
        }

        /// <summary>
        /// UI用の説明取得
        /// </summary>
        /// <returns></returns>
        public override string detail()
        {
            // Adds the operation, the operand and the fallback to the base description, then where
            // the result is stored.
            StringBuilder builder = new StringBuilder(base.detail());
            builder.Append("演算種類：");
            builder.Append(this.faoType);
            builder.Append(Environment.NewLine);
            builder.Append("演算値：");
            builder.Append(this.value);
            builder.Append(Environment.NewLine);
            builder.Append("フィールド値が数値に変換不能だった場合の値：");
            builder.Append(this.noNumericValue);
            builder.Append(Environment.NewLine);
            if (newField)
            {
                builder.Append("結果を新しいフィールドに格納する");
            }
            else
            {
                builder.Append("結果でフィールド値を上書きする");
            }
            builder.Append(Environment.NewLine);

            return builder.ToString();
        }

        #endregion
    }
}
