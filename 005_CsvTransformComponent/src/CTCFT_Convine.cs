/*
 * Joins the values of two fields on each operation-target record through a composite format
 * string. {0} takes the value of field index1 and {1} the value of field index2. The result is
 * either appended as a new last field or written over field index1, and increasedFieldCount
 * reports the matching change of 1 or 0. Before operationImpl runs, the base class checks both
 * indexes against the file's result field count.
 */
using System;
using PropertyUtilLibrary;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定フィールド同士の値を合成して新しい値を作る。
    /// </summary>
    public class CTCFT_Convine : CTC_FieldTwoBase
    {

        /// <summary>
        /// 形式文字列の定義
        /// </summary>
        [DescriptionAttribute("どのように合成するかを文字列で指定します。{0}、{1}のところに、それぞれフィールド1の値、フィールド2の値が入ります。例：形式文字列を\"{0}{1}\"とし、フィールド1の値が\"apple、フィールド2の値が\"オレンジ\"であった場合、結果は\"appleオレンジ\"となる")]
        [CategoryAttribute("合成条件")]
        [CPD_PropertyDisplayName("形式文字列")]
        public string formatString { get; set; }

        /// <summary>
        /// 結果を格納するフィールドを新しいフィールドとして追加するかを指定します。
        /// </summary>
        [CPD_PropertyDisplayName("結果を新しいフィールドに格納する")]
        [DescriptionAttribute("演算結果を新しいフィールドとして追加するかを指定します。falseを指定した場合、フィールド1の値を上書きします。")]
        [CategoryAttribute("結果")]
        public bool newField { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTCFT_Convine()
        {
            // By default the two values are joined with nothing between them, e.g. "ab" and "cd"
            // give "abcd". By default the result also goes to a new field.
            this.formatString = "{0}{1}";
            this.newField = true;
        }

        #region CTC_FieldTwoBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns></returns>
        public override CTC_FieldTwoBase copyImplCTCFT()
        {
            // Copies only this class's settings; the base class's copyImpl sets index1 and index2
            // on the returned object.
            CTCFT_Convine convine = new CTCFT_Convine();
            convine.formatString = formatString;
            convine.newField = newField;
            return convine;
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
                    // string.Format throws FormatException on a bad format string, such as a lone
                    // brace or an index above 1; checkPropertyValue refuses such a string.
                    string result = string.Format(this.formatString, lineData.fields[index1].data, lineData.fields[index2].data);
                    
                    // 結果を新しいフィールド、もしくはフィールド値に反映させる
                    if (newField)
                    {
                        // The result is appended after the existing fields, so on a record with 3
                        // fields it lands at index 3.
                        lineData.fields.Add(new FieldData(result));
                    }
                    else
                    {
                        // Overwriting field 1 leaves field 2 untouched, and a later component
                        // reading index1 sees the joined value.
                        lineData.fields[index1].data = result;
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
            // Must agree with operationImpl: 1 when each target record gains an appended field, 0
            // when field index1 is overwritten.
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

            // The test looks for the literal texts {0} and {1}. A placeholder written with an
            // alignment or format part, such as {0,5}, therefore counts as missing.
            if(formatString.IndexOf("{0}") == -1 || formatString.IndexOf("{1}") == -1)
            {
                StringUtil.ADD_WITH_NEW_LINE("形式文字列に{0}もしくは{1}がありません", ref builder);
            }
            else
            {
                // A lone brace or an index above 1 makes string.Format throw in operationImpl.
                try
                {
                    string.Format(formatString, string.Empty, string.Empty);
                }
                catch (FormatException)
                {
                    // This message can only appear when both placeholders were found, so at most
                    // one of the two format messages is added.
                    StringUtil.ADD_WITH_NEW_LINE("形式文字列の書式が正しくありません", ref builder);
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "値を合成";
        }

        /// <summary>
        /// UI用の説明取得
        /// </summary>
        /// <returns></returns>
        public override string detail()
        {
            // Starts from the base text with the name and both indexes, then adds the format
            // string and where the result goes.
            StringBuilder builder = new StringBuilder(base.detail());
            builder.Append("形式文字列：");
            builder.Append(this.formatString);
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
