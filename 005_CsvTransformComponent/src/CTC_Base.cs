/*
 * Defines the contract shared by every transform component: a componentType set once by each
 * intermediate base class, plus abstract hooks for the work, the name, the detail text, validation
 * and copying. The driver calls the public Operation, which stores the logger and the component's
 * list position before running the protected operation hook. The log helpers read those stored
 * values, so they belong inside that call. Copy builds a new instance through copyImpl and then
 * fills in the base fields, and increasedFieldCount tells the driver how many fields a run adds.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// このコンポーネントを拡張する際、継承すべき基底クラスです。
    /// </summary>
    [TypeConverter(typeof(CommonPropertyConverter))]
    public abstract class CTC_Base
    {
        #region EnComponentType インナークラス
        /// <summary>
        /// コンポーネントの処理方法の種類です。
        /// </summary>
        public enum EnComponentType
        {
            /// <summary>
            /// ファイル全体を処理します。
            /// </summary>
            ctAll = 10,
            /// <summary>
            /// 特定レコードを処理します。
            /// </summary>
            ctRecord = 20,
            /// <summary>
            /// 特定フィールドを処理します。
            /// </summary>
            ctOneField = 30,
            /// <summary>
            /// 特定フィールド間で処理します。
            /// </summary>
            ctTwoField = 40
        }
        #endregion

        #region Property
        /// <summary>
        /// このインスタンスの処理方法タイプを取得します。
        /// </summary>
        [Browsable(false)]
        public EnComponentType componentType { get; set; }
        /// <summary>
        /// [コンポーネントリスト]が一番先頭からのインデックスを取得、または設定します。
        /// </summary>
        [Browsable(false)]
        protected int commandIndex { get; set; }
        /// <summary>
        /// ログ出力に使用するインスタンスを取得、または設定します。
        /// </summary>
        [Browsable(false)]
        protected LogInfo.Logger logger { get; set; }
        #endregion

        #region Virtual Or Abstract
        /// <summary>
        /// コンポーネントが実際に処理すべき内容です。
        /// </summary>
        /// <param name="data">加工対象となるデータです。参照で渡されるので、
        /// この値を変更した場合は、元の変数にもその変更が反映されます。</param>
        protected abstract void operation(FileData data);
        /// <summary>
        /// 継承時、自身のコンポーネントの名前を設定します。ログ情報などに使用されます。
        /// </summary>
        /// <returns>自身のコンポーネントの名前</returns>
        protected abstract string name();
        /// <summary>
        /// コンポーネントの設定内容を保持する文字列を返す処理を記述します。
        /// </summary>
        /// <returns>コンポーネントの設定内容を示す文字列</returns>
        public abstract string detail();
        /// <summary>
        /// プロパティの値に妥当性があるか否か、チェックを行います。文字列を返した場合は
        /// 妥当性がないと判断します。
        /// </summary>
        /// <returns>エラーメッセージ(問題がなければ空文字を返します。)</returns>
        public abstract string checkPropertyValue();
        /// <summary>
        /// コンポーネントタイプ以外のオブジェクトの内容をコピーする処理を記述します。
        /// </summary>
        /// <returns>設定内容がコピーされたオブジェクト</returns>
        protected abstract CTC_Base copyImpl();
        /// <summary>
        /// コンポーネントの処理方法を表す文字列を返します。
        /// </summary>
        /// <param name="componentType">処理方法を表す列挙子</param>
        /// <returns>処理方法を表す文字列</returns>
        public static string ComponentTypeName(CTC_Base.EnComponentType componentType)
        {
            // Maps each processing type to its display label; a value outside the four members,
            // such as a cast integer, falls through to the default label.
            switch (componentType)
            {
                case EnComponentType.ctAll:
                    return "ファイル全体";
                case EnComponentType.ctRecord:
                    return "特定レコード";
                case EnComponentType.ctOneField:
                    return "指定フィールド";
                case EnComponentType.ctTwoField:
                    return "フィールド間";
                default:
                    return "その他";
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 派生クラスから呼び出され、このインスタンスの処理方法タイプを設定する
        /// コンストラクタです。
        /// </summary>
        /// <param name="componentType">このインスタンスの処理方法タイプ</param>
        public CTC_Base(EnComponentType componentType)
        {
            // Each intermediate base class (CTC_AllBase, CTC_RecordBase, CTC_FieldOneBase) passes
            // its own fixed type here.
            this.componentType = componentType;
        }
        #endregion

        #region public Methods
        /// <summary>
        /// コンポーネントを実際に処理させます。
        /// </summary>
        /// <param name="data">加工対象となるデータです。参照で渡されるので、
        /// この値を変更した場合は、元の変数にもその変更が反映されます。</param>
        /// <param name="commandIndex">[コンポーネントリスト]が一番先頭からのインデックス</param>
        /// <param name="logger">ログ出力に使用するインスタンス</param>
        public void Operation(FileData data, int commandIndex, LogInfo.Logger logger)
        {
            // The logger and the index are stored before the hook runs, because logDebug, logWarn
            // and the other helpers read these fields instead of taking them as arguments.
            this.logger = logger;
            this.commandIndex = commandIndex;
            operation(data);
        }
        /// <summary>
        /// 設定内容をコピーした、新規インスタンスを返します。このメソッドで得た
        /// インスタンスに対する操作は、元のインスタンスに対して影響を与えません。
        /// </summary>
        /// <returns>このインスタンスの設定内容がコピーされた新規インスタンス</returns>
        public CTC_Base Copy()
        {
            // copyImpl builds the subclass instance with its own settings; the base fields are set
            // afterwards so that no subclass has to copy them.
            CTC_Base cb = this.copyImpl();
            cb.componentType = this.componentType;
            cb.commandIndex = this.commandIndex;
            cb.logger = this.logger;

            return cb;
        }
        #endregion

        /// <summary>
        /// name()メソッドの戻り値を先頭につけて、ログ出力するためのメソッドです。
        /// 以下、同じ種類のメソッドがあります。
        /// </summary>
        /// <param name="val">出力する文字列</param>
        protected void logDebug(string val)
        {
            // Each message is prefixed with the list position and the component name, for example
            // "CommandIndex:2 <name> <text>".
            logger.Debug(string.Format("CommandIndex:{0} {1} {2}", commandIndex, name(), val));
        }
        /// <summary>
        /// name()メソッドの戻り値を先頭につけて、ログ出力するためのメソッドです。
        /// </summary>
        /// <param name="val">出力する文字列</param>
        protected void logLog(string val)
        {
            logger.Log(string.Format("CommandIndex:{0} {1} {2}", commandIndex, name(), val));
        }
        /// <summary>
        /// name()メソッドの戻り値を先頭につけて、ログ出力するためのメソッドです。
        /// </summary>
        /// <param name="val">出力する文字列</param>
        protected void logWarn(string val)
        {
            logger.Warn(string.Format("CommandIndex:{0} {1} {2}", commandIndex, name(), val));
        }
        /// <summary>
        /// name()メソッドの戻り値を先頭につけて、ログ出力するためのメソッドです。
        /// </summary>
        /// <param name="val">出力する文字列</param>
        protected void logErr(string val)
        {
            logger.Err(string.Format("CommandIndex:{0} {1} {2}", commandIndex, name(), val));
        }
        /// <summary>
        /// name()メソッドの戻り値を得るメソッドのオーバーライドです。
        /// </summary>
        /// <returns>自身のコンポーネント名</returns>
        public override string ToString()
        {
            // Returning name() lets component lists and the exception log in TheOperator show the
            // component's name.
            return name();
        }

        /// <summary>
        /// このコンポーネントが処理を行った際、フィールド数が増えるか否か、増える場合、
        /// どのくらいフィールド数が増えるかを通知するためのメソッドです。フィールド数が
        /// 増えない場合、0を返します。
        /// </summary>
        /// <returns>フィールド数の増減数</returns>
        public virtual int increasedFieldCount()
        {
            // The default is zero; CTCF_Separate overrides this to report the fields it appends.
            return 0;
        }
    }

}
