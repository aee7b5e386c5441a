/*
 * Applies one of four arithmetic operations to two field values on each operation-target record,
 * with field index1 as the left operand and field index2 as the right. A value that Double.Parse
 * rejects is replaced by its configured fallback. Under division, a zero divisor is replaced by
 * zeroValue, which checkPropertyValue forbids from being 0. The result is formatted with ToString
 * and either appended as a new field or written over field index1, and increasedFieldCount reports
 * 1 or 0 to match. The base class skips the whole operation when either index is not below the
 * file's result field count.
 */
using System;
using PropertyUtilLibrary;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定フィールド同士の数値に対し四則演算を行い、結果を指定フィールドへ格納する。
    /// </summary>
    public class CTCFT_FAO : CTC_FieldTwoBase
    {
        /// <summary>
        /// 演算の種類の定義
        /// </summary>
        [TypeConverter(typeof(SelectStringFAOConverter))]
        [CPD_PropertyDisplayName("演算種類")]
        [DescriptionAttribute("演算の種類を指定します。")]
        [CategoryAttribute("演算条件")]
        public string faoType { get; set; }

        /// <summary>
        /// 指定フィールド1の値が数値に変換不能だった場合の値
        /// </summary>
        [DescriptionAttribute("指定フィールド1のの値が数値に演算不能であった場合の代替値を指定します。")]
        [CategoryAttribute("演算条件")]
        [CPD_PropertyDisplayName("フィールド1の値が数値に変換不能だった場合の値")]
        public double noNumericValue1 { get; set; }

        /// <summary>
        /// 指定フィールド2の値が数値に変換不能だった場合の値
        /// </summary>
        [CPD_PropertyDisplayName("フィールド2の値が数値に変換不能だった場合の値")]
        [CategoryAttribute("演算条件")]
        [DescriptionAttribute("指定フィールド2のの値が数値に演算不能であった場合の代替値を指定します。")]
        public double noNumericValue2 { get; set; }

        /// <summary>
        /// フィールド2が0だった場合の代替値。除算時のみ有効
        /// </summary>
        [CategoryAttribute("演算条件")]
        [DescriptionAttribute("演算種類が除算で、尚且つ指定フィールド2のの値が0であった場合の代替値を指定します。")]
        [CPD_IsEnableDependentOnString("faoType", SelectStringFAOConverter.FAO_DIV)]
        [CPD_PropertyDisplayName("除算でフィールド2の値が0だった場合の値")]
        public double zeroValue { get; set; }

        /// <summary>
        /// 結果を格納するフィールドを新しいフィールドとして追加するかを指定します。
        /// </summary>
        [CategoryAttribute("演算条件")]
        [CPD_PropertyDisplayName("結果を新しいフィールドに格納する")]
        [DescriptionAttribute("演算結果を新しいフィールドとして追加するかを指定します。falseを指定した場合、対象フィールドの値を上書きします。")]
        public bool newField { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTCFT_FAO()
        {
            // Defaults: addition, a non-numeric left value counts as 0, and a non-numeric right
            // value and a zero divisor both count as 1. The result goes to a new field. With these
            // settings, under division, 10 divided by an unparsable value gives 10.
            this.faoType = SelectStringFAOConverter.FAO_ADD;
            this.noNumericValue1 = 0;
            this.noNumericValue2 = 1;
            this.zeroValue = 1;
            this.newField = true;
        }

        #region CTC_FieldTwoBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns></returns>
        public override CTC_FieldTwoBase copyImplCTCFT()
        {
            // Only this class's settings are copied here; the base copyImpl sets index1 and
            // index2.
            CTCFT_FAO fao = new CTCFT_FAO();
            fao.faoType = faoType;
            fao.noNumericValue1 = noNumericValue1;
            fao.noNumericValue2 = noNumericValue2;
            fao.zeroValue = zeroValue;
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
                    // フィールド1の変換を行い、問題あるようだったら代替値
                    double field1 = 0;
                    // Parsing uses the current culture's number format. Any exception, including
                    // one for a null value, selects noNumericValue1.
                    try
                    {
                        field1 = Double.Parse(lineData.fields[index1].data);
                    }
                    catch (Exception)
                    {
                        field1 = noNumericValue1;
                    }

                    // フィールド2の変換を行い、問題あるようだったら代替値
                    double field2 = 0;
                    // Same rule for field 2, with noNumericValue2 as the fallback.
                    try
                    {
                        field2 = Double.Parse(lineData.fields[index2].data);
                    }
                    catch (Exception)
                    {
                        field2 = noNumericValue2;
                    }

                    // フィールド2が0の対策
                    if (faoType == SelectStringFAOConverter.FAO_DIV && field2 == 0d)
                    {
                        // Runs after the fallback, so a non-numeric divisor whose fallback is 0 is
                        // also replaced. With noNumericValue2 = 0 and zeroValue = 2, "8" / "x"
                        // gives 8 / 2 = 4. The other operations keep a zero operand.
                        field2 = zeroValue;
                    }

                    // A faoType matching none of the four constants leaves result at 0, which is
                    // then written like any other result.
                    double result = 0;
                    if (faoType == SelectStringFAOConverter.FAO_ADD)
                    {
                        result = field1 + field2;
                    }
                    else if (faoType == SelectStringFAOConverter.FAO_SUBT)
                    {
                        result = field1 - field2;
                    }
                    else if (faoType == SelectStringFAOConverter.FAO_CROSS)
                    {
                        result = field1 * field2;
                    }
                    else if (faoType == SelectStringFAOConverter.FAO_DIV)
                    {
                        result = field1 / field2;
                    }

                    // 結果を新しいフィールド、もしくはフィールド値に反映させる
                    if (newField)
                    {
                        // Appended after the existing fields; on a record with 4 fields it becomes
                        // index 4.
                        lineData.fields.Add(new FieldData(result.ToString()));
                    }
                    else
                    {
                        // Overwriting index1 replaces the left operand's text, while field index2
                        // keeps its original value.
                        lineData.fields[index1].data = result.ToString();
                    }
                }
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

            // Only division uses zeroValue, so the zero check applies only then. A zeroValue of 0
            // would make the substitution for a zero divisor produce division by zero again.
            if (this.faoType == SelectStringFAOConverter.FAO_DIV)
            {
                if (this.zeroValue == 0d)
                {
                    StringUtil.ADD_WITH_NEW_LINE("除算でフィールド2の値が0だった場合の値には、0は設定できません", ref builder);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// 操作で増減するフィールド数を取得
        /// プラスならnアップ、マイナスならnダウン
        /// </summary>
        /// <returns></returns>
        public override int increasedFieldCount()
        {
            // Must agree with operationImpl: 1 when a field is appended to each target record, 0
            // when index1 is overwritten.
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
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "フィールド間の四則演算";
        }

        /// <summary>
        /// UI用の説明取得
        /// </summary>
        /// <returns></returns>
        public override string detail()
        {
            StringBuilder builder = new StringBuilder(base.detail());
            builder.Append("演算種類：");
            builder.Append(this.faoType);
            builder.Append(Environment.NewLine);
            builder.Append("フィールド1の値が数値に変換不能だった場合の値：");
            builder.Append(this.noNumericValue1);
            builder.Append(Environment.NewLine);
            builder.Append("フィールド2の値が数値に変換不能だった場合の値：");
            builder.Append(this.noNumericValue2);
            builder.Append(Environment.NewLine);
            // The zero-divisor replacement is listed only for division, the one case where
            // operationImpl uses it.
            if (faoType == SelectStringFAOConverter.FAO_DIV)
            {
                builder.Append("フィールド2画0だった場合の代替値：");
                builder.Append(this.zeroValue);
                builder.Append(Environment.NewLine);
            }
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
