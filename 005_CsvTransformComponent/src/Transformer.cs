/*
 * Runs the load, operate and save steps on files using a manager's settings. The folder overload
 * applies the single-file overload to each file matching the search pattern. The index overload
 * loads and operates but returns the data without saving, passing the caller's index where the
 * other paths pass -1.
 */
using LogInfo;
using System.IO;

namespace CsvTransformComponent
{
    public class Transformer
    {
        //一括 指定のフォルダにあるファイルをすべて加工し、結果を保存
        public static void Transform(CTC_Manager manager, Logger logger)
        {
            //ファイルを拾い出す
            string[] files = Directory.GetFiles(manager.loadingInfo.loadingFolderPath, manager.loadingInfo.extents);

            // An exception on one file stops the remaining files from being processed.
            foreach (string file in files)
            {
                Transform(manager, file, logger);
            }
        }

        //指定したパスのファイルのみ加工し、結果を保存
        public static void Transform(CTC_Manager manager, string path, Logger logger)
        {
            //指定したファイルを読み込み
            FileData targetFile = Loader.Load(manager.loadingInfo, path);

            //指定したファイルに対し、定義された動作を行う。
            TheOperator.Operation(manager, targetFile, logger, -1);

            //保存
            Saver.Save(manager.loadingInfo, manager.savingInfo, targetFile);
        }

        public static FileData Transform(CTC_Manager manager, string path, Logger logger, int index)
        {
            //指定したファイルを読み込み
            FileData targetFile = Loader.Load(manager.loadingInfo, path);

            //指定したファイルに対し、定義された動作を行う。
            TheOperator.Operation(manager, targetFile, logger, index);

            return targetFile;
        }
    }
}
