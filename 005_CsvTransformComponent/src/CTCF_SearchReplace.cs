/*
 * Rewrites one field of each operation-target record by testing an ordered list of keyword and
 * replacement pairs. The first keyword contained in the field value replaces the whole value with
 * its replacement string. When no keyword matches and notExistOpe is set, the value becomes
 * notExistString; otherwise it is left as it is. checkPropertyValue requires at least one pair and
 * no empty keyword. Copying clones every pair, so the copy can be edited on its own.
 */
using System;
using PropertyUtilLibrary;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace CsvTransformComponent
{
    /// <summary>
    /// 指定フィールドに対し、検索と置換の双方を受け取りフィールド値を書き換える
    /// </summary>
    public class CTCF_SearchReplace : CTC_FieldOneBase
    {
        /// <summary>
        /// 置換条件を作成する際のキーとなるクラス
        /// </summary>
        [TypeConverter(typeof(PropertyUtilLibrary.CommonPropertyConverter))]
        public class KeywordAndReplace
        {
            /// <summary>
            /// keyword must be non-empty, which the outer class's checkPropertyValue enforces.
            /// </summary>
            [DescriptionAttribute("検索する文字を指定します。空文字は指定しないでください。")]
            [CategoryAttribute("置換条件")]
            [CPD_PropertyDisplayName("検索文字列")]
            public string keyword { get; set; }
            
            [DescriptionAttribute("置換する文字列を指定します。")]
            [CategoryAttribute("置換条件")]
            [CPD_PropertyDisplayName("置換文字列")]
            public string replaceString { get; set; }

            /// <summary>
            /// ディープコピー
            /// </summary>
            /// <returns></returns>
            public KeywordAndReplace Copy()
            {
                // Both properties are strings, so copying the references gives an independent
                // pair.
                KeywordAndReplace copied = new KeywordAndReplace();
                copied.keyword = keyword;
                copied.replaceString = replaceString;
                return copied;
            }

            public override string ToString()
            {
                // A fixed label is returned for every pair instead of its contents.
                return "キーワードと置換文字列";
            }
        }

        /// <summary>
        /// 想定するキーと置き換える文字列
        /// </summary>
        [CPD_PropertyDisplayName("置換条件")]
        [DescriptionAttribute("検索する文字列と、それに対応する置換文字列を指定します。")]
        [CategoryAttribute("置換条件")]
        public List<KeywordAndReplace> keywords { get; set; }

        /// <summary>
        /// 想定するキーが見つからなかった場合のオペレーションをするかどうか
        /// </summary>
        [DescriptionAttribute("検索する文字列がひとつも当てはまらない場合、特定の文字で置換するかを指定します。")]
        [CategoryAttribute("置換条件")]
        [CPD_PropertyDisplayName("条件に合う文字列がない場合、特定の文字で置換する")]
        public bool notExistOpe { get; set; }

        /// <summary>
        /// 想定するキーが見つからなかった場合のオペレーションに使う文字列
        /// </summary>
        [CPD_IsReadOnlyDependentOnBool("notExistOpe")]
        [CPD_PropertyDisplayName("検索文字が存在しない場合の置換文字")]
        [DescriptionAttribute("検索する文字列がひとつも当てはまらない場合の置換文字を指定します。")]
        [CategoryAttribute("置換条件")]
        public string notExistString { get; set; }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTCF_SearchReplace()
        {
            // Starts with no pairs, which checkPropertyValue reports as an error until one is
            // added. "-1" is used only when notExistOpe is turned on.
            keywords = new List<KeywordAndReplace>();
            notExistOpe = false;
            notExistString = "-1";
        }

        #region CTC_FieldOneBase 実装

        /// <summary>
        /// 自身と同じ設定のコンポーネントを複製する
        /// </summary>
        /// <returns>コピーした結果</returns>
        protected override CTC_FieldOneBase copyImplCTCF()
        {
            // Each pair is copied with Copy, so changing a pair on the copy leaves this instance's
            // list untouched.
            CTCF_SearchReplace replace = new CTCF_SearchReplace();
            foreach (KeywordAndReplace keyAndReplace in this.keywords)
            {
                replace.keywords.Add(keyAndReplace.Copy());
            }
            replace.notExistOpe = notExistOpe;
            replace.notExistString = notExistString;
            return replace;
        }

        /// <summary>
        /// 検索置換
        /// </summary>
        /// <param name="data"></param>
        public override void operationImpl(FileData data)
        {
            foreach (LineData lineData in data.lineData)
            {
                if (lineData.isOperationTarget)
                {
                    // キーワードが見つかったかどうか、後続処理の判断で使うフラグ
                    bool isFindKeyword = false;

                    // 想定するキーをひとつづつ当ててみる
                    foreach (KeywordAndReplace keyAndReplace in this.keywords)
                    {
                        // Matching is a substring test, and the whole field value is replaced, not
                        // just the keyword. With pairs ("東京", "A") then ("京", "B"), "東京都" becomes
                        // "A" and later pairs are not tried. Contains would throw on a null
                        // keyword and match every value on an empty one; checkPropertyValue
                        // refuses both.
                        if (lineData.fields[index].data.Contains(keyAndReplace.keyword))
                        {
                            lineData.fields[index].data = keyAndReplace.replaceString;
                            isFindKeyword = true;
                            break;
                        }
                    }

                    // 見つからなかった場合処理をするよう設定してあるならする
                    if (!isFindKeyword && notExistOpe)
                    {
                        // Reached only when no pair matched. With an empty keyword list and
                        // notExistOpe on, every target record ends up here.
                        lineData.fields[index].data = notExistString;
                    }
                }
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
            // An empty list is reported, since operationImpl would then change nothing unless
            // notExistOpe is set.
            if (keywords.Count < 1)
            {
                StringUtil.ADD_WITH_NEW_LINE("検索条件が一つも存在しません。", ref builder);
            }

            bool isExistEmpty = false;
            foreach (KeywordAndReplace key in this.keywords)
            {
                // Null counts as empty too. The loop stops at the first such pair, so this message
                // is added once however many pairs are empty.
                if(string.IsNullOrEmpty(key.keyword))
                {
                    isExistEmpty = true;
                    break;
                }
            }
            if (isExistEmpty)
            {
                StringUtil.ADD_WITH_NEW_LINE("置換条件の検索文字列に空文字が指定されているものがあります。", ref builder);
            }

            return builder.ToString();
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        protected override string name()
        {
            return "指定フィールドに対し、複数の検索文字と置換条件による、フィールド値の書き換え";
        }

        /// <summary>
        /// UI用の説明取得
        /// </summary>
        /// <returns></returns>
        public override string detail()
        {
            StringBuilder builder = new StringBuilder(base.detail());

            // Each pair is listed as keyword → replacement in list order, which is the order in
            // which operationImpl tries them.
            foreach (KeywordAndReplace keyAndReplace in this.keywords)
            {
                builder.Append(keyAndReplace.keyword);
                builder.Append(" → ");
                builder.Append(keyAndReplace.replaceString);
                builder.Append(Environment.NewLine);
            }
            builder.Append(Environment.NewLine);

            builder.Append("検索文字が存在しない場合：");
            builder.Append(this.notExistOpe ? string.Format("{0}で置換する", this.notExistString) : "何もしない");

            return builder.ToString();
        }

        #endregion
    }
}
