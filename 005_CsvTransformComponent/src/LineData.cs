/*
 * Holds one input line: its raw text, which leading-string record selection tests, and its parsed
 * fields. Two flags decide whether components change the line and whether Saver writes it.
 */
using System.Collections.Generic;

namespace CsvTransformComponent
{
    /// <summary>
    /// １行分のデータを格納したデータ構造です。
    /// </summary>
    public class LineData
    {
        /// <summary>
        /// 1行分の文字列を保持します。
        /// </summary>
        public string line { get; set; }
        /// <summary>
        /// 各フィールドデータを保持します。
        /// </summary>
        public List<FieldData> fields { get; set; }
        /// <summary>
        /// データ加工の対象行か否かを設定します。Falseの場合、各オペレータの処理は行われません。
        /// </summary>
        public bool isOperationTarget { get; set; }
        /// <summary>
        /// ファイル書き出しの対象行か否かを設定します。Falseの場合、この行の情報は書き出されません。
        /// </summary>
        public bool isResultTarget { get; set; }

        /// <summary>
        /// New lines start both processed and written; components can clear these flags later, as
        /// CTCR_OutOfOperation does for the operation flag.
        /// </summary>
        public LineData()
        {
            isOperationTarget = true;
            isResultTarget = true;
        }
    }
}
