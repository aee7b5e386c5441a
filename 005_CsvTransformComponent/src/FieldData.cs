namespace CsvTransformComponent
{
    /// <summary>
    /// フィールド単位でのデータを格納するインスタンスです。各プロパティの具体的な実装は
    /// ユーザーに任されています。必要に応じて変更、追加を行ってください。
    /// </summary>
    public class FieldData
    {
        /// <summary>
        /// フィールド値を保持する文字列です。
        /// </summary>
        public string data { get; set; }
        /// <summary>
        /// データ加工の対象フィールドか否かを設定します。Falseの場合、各オペレータのフィールドに対する処理は行われません。
        /// </summary>
        public bool isOperationTarget { get; set; }
        /// <summary>
        /// ファイル書き出しの対象フィールドか否かを設定します。Falseの場合、このフィールドの情報は書き出されません。
        /// </summary>
        public bool isResultTarget { get; set; }

        /// <summary>
        /// 初期値を設定するコンストラクタです。
        /// </summary>
        public FieldData()
        {
            // New fields start as both editable and written out.
            this.isOperationTarget = true;
            this.isResultTarget = true;
        }
        /// <summary>
        /// フィールド値を初期化するコンストラクタです。
        /// </summary>
        /// <param name="data">各フィールド値を保持する文字列</param>
        public FieldData(string data)
        {
            this.data = data;
            this.isOperationTarget = true;
            this.isResultTarget = true;
        }
    }
}
