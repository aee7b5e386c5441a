/*
 * Runs the configured components over one file's data in list order, logging any exception from a
 * component and moving on to the next one.
 */
using System;

namespace CsvTransformComponent
{
    /// <summary>
    /// 処理を行うクラスです。
    /// </summary>
    class TheOperator
    {
        /// <summary>
        /// 処理を行います。
        /// </summary>
        /// <param name="manager">コンポーネント情報</param>
        /// <param name="data">処理対象となるデータ情報</param>
        /// <param name="logger">ログ出力に使用するインスタンス</param>
        /// <param name="index">処理を行うコンポーネントのリストインデックス</param>
        public static void Operation(CTC_Manager manager, FileData data, LogInfo.Logger logger, int index)
        {
            int i = 0;
            // After each component, its increasedFieldCount is added to resultFieldCount, so the
            // next component's index check sees the new field count.
            foreach (CTC_Base ctc in manager.components)
            {
                try
                {
                    //処理を行う
                    ctc.Operation(data, i, logger);
                }
                catch (Exception e)
                {
                    //万一の例外発生
                    logger.Err(string.Format("例外発生：コマンドインデックス：{0} {1} {2}", i, ctc.ToString(), e.Message));
                }
                //コンポーネントが処理によって、フィールドの数を変化させるとき
                data.resultFieldCount += ctc.increasedFieldCount();
                //コンポーネント数
                i++;
                //このコンポーネントの処理結果を知りたいとき
                if (index != -1 && i > index)
                {
                    // With index 2, components 0, 1 and 2 run and the loop then stops; index -1
                    // runs the whole list.
                    break;
                }
            }
        }
    }
}
