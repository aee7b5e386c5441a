/*
 * Writes one processed file back out as delimited text. It first resolves the output folder and
 * file name from the saving settings. It then takes the separator from the loading settings unless
 * the saving settings override it, and writes each line whose isResultTarget is set, joining only
 * that line's written fields. An unknown folder or name choice throws before any file is opened.
 */
using System;
using System.Text;

using System.IO;

namespace CsvTransformComponent
{
    class Saver
    {
        /// <summary>
        /// CSV出力処理を行います。
        /// </summary>
        /// <param name="linfo">入力情報</param>
        /// <param name="info">出力情報</param>
        /// <param name="fileData">出力対象の情報</param>
        public static void Save(CTC_LoadingInfo linfo, CTC_SavingInfo info, FileData fileData)
        {
            string folderPath = "";
            //保存先フォルダパス
            if (info.savingFolderType == SelectStringSaveFolderPathConverter.SELECT_STRING_SAME_FOLDER)
            {
                // Same-folder mode uses the directory part of the input path.
                folderPath = Path.GetDirectoryName(fileData.filePath);
            }
            else if (info.savingFolderType == SelectStringSaveFolderPathConverter.SELECT_STRING_SPECIFIED_FOLDER)
            {
                folderPath = info.savingFolderPath;
            }
            else
            {
                throw new Exception("フォルダが指定されていません");
            }
            //一番後ろに¥が無かった場合、つける
            if (!folderPath.EndsWith("" + Path.DirectorySeparatorChar))
            {
                folderPath += Path.DirectorySeparatorChar;
            }
            //保存すべきフルパスを初期化
            string fullPath = folderPath;
            //保存名
            if (info.sameNameFileType == SelectStringSaveFileTypeConverter.SELECT_STRING_SAME_NAME)
            {
                fullPath += Path.GetFileName(fileData.filePath);
            }
            else if (info.sameNameFileType == SelectStringSaveFileTypeConverter.SELECT_STRING_PREFIX_NAME)
            {
                // The pattern's {0} receives the input name without its extension, so in.csv with
                // "tr_{0}.csv" gives tr_in.csv.
                fullPath += String.Format(info.prefixFileName, Path.GetFileNameWithoutExtension(fileData.filePath));
            }
            else
            {
                throw new Exception("ファイルパスが指定されていません");
            }

            //出力区切り文字
            string separater = linfo.separater;
            //区切り文字を変更しなければならないとき
            if (info.changeSeparater)
            {
                separater = info.changeSeparaterString;
            }

            //実際の書き込み
            StreamWriter sw = new StreamWriter(fullPath, false, System.Text.Encoding.GetEncoding(info.stringCode));

            // The writer was opened with append set to false, so an existing file at fullPath is
            // overwritten, using the encoding named in the saving settings.
            String s;

            //ループ
            foreach (LineData lineData in fileData.lineData)
            {
                // Lines whose isResultTarget is false are left out entirely; field values are
                // written as they are, with no quoting added.
                if (lineData.isResultTarget)
                {
                    s = String.Empty;
                    bool isFirst = true;
                    foreach (FieldData fd in lineData.fields)
                    {
                        if (fd.isResultTarget)
                        {
                            // Every written field after the first one is preceded by the separator,
                            // so empty fields keep their place. For example, fields "", "b" give ",b".
                            if (!isFirst) { s += separater; }
                            isFirst = false;
                            s += fd.data;
                        }
                    }
                    // WriteLine ends each output line with the writer's newline.
                    sw.WriteLine(s);
                }
            }

            sw.Close();
        }
    }
}
