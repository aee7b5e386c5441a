/*
 * Reads a whole delimited text file with the configured encoding and splits it into records and
 * then fields. It returns a FileData that keeps the raw text, every record's line and its fields.
 * When sandwichInWQ is set, both splits scan character by character and ignore line breaks and
 * separators between double quotes, which stay in the field text; otherwise plain String.Split is
 * used. Every record is cut or padded to exactly fieldCount fields, and that count becomes
 * resultFieldCount.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace CsvTransformComponent
{
    class Loader
    {
        /// <summary>
        /// 指定された情報からロードを行う。
        /// 作れる限りFileDataを作り、エラーがあったら止める。
        /// </summary>
        /// <param name="loadingInfo"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static FileData Load(CTC_LoadingInfo loadingInfo, string filePath)
        {
            //ファイル読み込み
            FileData fileData = new FileData();
            fileData.filePath = filePath;
            // Encoding.GetEncoding resolves stringCode by name and throws for a name it does not
            // know, before the file is read.
            StreamReader streamReader = new StreamReader(
                filePath,
                Encoding.GetEncoding(loadingInfo.stringCode));
            fileData.allLineData = streamReader.ReadToEnd();
            streamReader.Close();

            List<string> lines = null;
            if (loadingInfo.sandwichInWQ)
            {
                lines = new List<string>();
                // ダブルクォーテーションで挟んである区切り文字は、挟まれている箇所を区切りとはみなさず、間の文字もそのまま残す
                bool nowOnWQ = false;
                int previousIndex = 0;
                for (int i = 0; i < fileData.allLineData.Length; ++i)
                {
                    // ダブルクォーテーションかどうか
                    if (fileData.allLineData[i] == '"')
                    {
                        // Each quote flips the state, so a doubled quote inside a quoted value
                        // turns it off and back on. Quote characters are kept in the line text.
                        nowOnWQ = !nowOnWQ;
                        continue;
                    }

                    // 改行と一致するか         
                    string subStr = fileData.allLineData.Substring(i);
                    // Only the platform's Environment.NewLine sequence ends a line; a different
                    // line-ending style stays inside the text.
                    if (subStr.StartsWith(Environment.NewLine) && !nowOnWQ)
                    {
                        // この場所から改行のカウントが開始されていたなら、
                        lines.Add(fileData.allLineData.Substring(previousIndex, i - previousIndex));
                        previousIndex = i + Environment.NewLine.Length;
                    }
                }
                if (previousIndex < fileData.allLineData.Length)
                {
                    // 末尾に改行のない最終行
                    lines.Add(fileData.allLineData.Substring(previousIndex));
                }
            }
            else
            {
                // Unlike the quoted path, which keeps empty lines as records with empty text,
                // RemoveEmptyEntries drops them here.
                lines = fileData.allLineData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            fileData.lineData = new List<LineData>();
            foreach (string line in lines)
            {
                // 項目分け
                List<string> fields = null;
                if (loadingInfo.sandwichInWQ)
                {
                    fields = new List<string>();
                    // ダブルクォーテーションで挟んである区切り文字は、挟まれている箇所を区切りとはみなさず、間の文字もそのまま残す
                    int previousIndex = 0;
                    bool nowOnWQ = false;
                    for (int i = 0; i < line.Length; ++i)
                    {
                        // ダブルクォーテーションかどうか
                        if (line[i] == '"')
                        {
                            nowOnWQ = !nowOnWQ;
                            continue;
                        }

                        // セパレータの文字列と一致するか
                        string subStr = line.Substring(i);
                        // Quote characters are kept. With separator "," the line "a,b",c gives two
                        // fields, the first still wrapped in its quotes.
                        if (subStr.StartsWith(loadingInfo.separater) && !nowOnWQ)
                        {
                            // この場所から切り分けが開始されていたいたなら、
                            fields.Add(line.Substring(previousIndex, i - previousIndex));
                            previousIndex = i + loadingInfo.separater.Length; 
                            // The search goes on after the whole separator, and a separator
                            // ending the line adds an empty last field, e.g. "a," gives "a" and "".
                            i = previousIndex - 1;
                            if (previousIndex == line.Length)
                            {
                                fields.Add(string.Empty);
                            }
                        }  
                    }
                    if (previousIndex < line.Length)
                    {
                        // 最後のセパレータ以降に残った項目を追加
                        fields.Add(line.Substring(previousIndex));
                    }
                }
                else
                {
                    // StringSplitOptions.None keeps empty fields, so "a,,b" gives three fields
                    // with the middle one empty.
                    fields = line.Split(new string[] { loadingInfo.separater }, StringSplitOptions.None).ToList();
                }

                // 下記の設定での分別になるよう、データを追加していく
                LineData lineData = new LineData();
                lineData.fields = new List<FieldData>();
                lineData.line = line;

                // Example with fieldCount 3: fields a and b give a, b, belowString, while a, b, c,
                // d keeps a, b, c and drops d.
                for (int i = 0; i < loadingInfo.fieldCount; ++i)
                {
                    // 読み込んだ段階での項目数が足りなかった場合空項目追加
                    if (i < fields.Count)
                    {
                        lineData.fields.Add(new FieldData(fields[i]));
                    }
                    else
                    {
                        lineData.fields.Add(new FieldData(loadingInfo.belowString));
                    }
                }
                fileData.lineData.Add(lineData);
            }

            // Every record now has exactly fieldCount fields, which is what the two-field base
            // compares its indexes against.
            fileData.resultFieldCount = loadingInfo.fieldCount;

            return fileData;
        }
    }
}
