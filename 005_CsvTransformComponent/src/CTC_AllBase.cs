using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using PropertyUtilLibrary;

namespace CsvTransformComponent
{
    /// <summary>
    /// ファイル全体に対して処理するコンポーネントを実装する際に使用する基底クラスです。
    /// </summary>
    public abstract class CTC_AllBase : CTC_Base
    {
        /// <summary>
        /// 処理方法をAllに設定したコンストラクタです。
        /// </summary>
        public CTC_AllBase()
            : base(CTC_Base.EnComponentType.ctAll)
        {
        }
    }
}
