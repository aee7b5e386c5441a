using System.Collections.Generic;

namespace CsvTransformComponent
{
    /// <summary>
    /// ファイル全体のデータを格納したデータ構造です。
    /// </summary>
    public class FileData
    {
        /// <summary>
        /// 読み込んだファイルのフルパスを文字列型で保持します。
        /// </summary>
        public string filePath { get; set; }
        /// <summary>
        /// 読み込んだデータを保持します。
        /// </summary>
        public string allLineData { get; set; }
        /// <summary>
        /// 各行毎にLineDataクラスを作成し、それをリスト型で保持します。
        /// </summary>
        public List<LineData> lineData { get; set; }
        /// <summary>
        /// 各行内のフィールドが最大でどのくらいの値であるかを取得、または設定します。
        /// </summary>
        public int resultFieldCount { get; set; }
    }
}
