/*
 * Collects the string helpers the components share: width conversion through the Visual Basic
 * StrConv function, case conversion, and joining validation messages line by line.
 */
using System;
using System.Linq;
using System.Text;

using Microsoft.VisualBasic;

namespace CsvTransformComponent
{
    /// <summary>
    /// 文字列を操作する基本的なメソッドを格納したクラスです。
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// 文字列"val"を、半角へ変換します（NARROW:半角変換フラグです）。
        /// </summary>
        /// <param name="val">半角へ変換したい文字列</param>
        /// <returns>半角へ変換された文字列</returns>
        public static string TO_HALF(string val)
        {
            // Narrow turns full-width characters into half-width ones where a half-width form
            // exists, so full-width "ＡＢ１" becomes "AB1".
            return Strings.StrConv(val, VbStrConv.Narrow, 0);
        }
        /// <summary>
        /// 文字列"val"を、全角へ変換します（WIDE:全角変換フラグです）。
        /// </summary>
        /// <param name="val">全角へ変換したい文字列</param>
        /// <returns>全角へ変換された文字列</returns>
        public static string TO_FULL(string val)
        {
            // Wide does the reverse, so "AB1" becomes "ＡＢ１".
            return Strings.StrConv(val, VbStrConv.Wide, 0);
        }
        /// <summary>
        /// 文字列"val"を、大文字へ変換します。
        /// </summary>
        /// <param name="val">大文字へ変換したい文字列</param>
        /// <returns>大文字へ変換された文字列</returns>
        public static string TO_UPPER(string val)
        {
            // ToUpper is called on the value directly, so a null value throws here.
            return val.ToUpper();
        }
        /// <summary>
        /// 文字列"val"を、小文字へ変換します。
        /// </summary>
        /// <param name="val">小文字へ変換したい文字列</param>
        /// <returns>小文字へ変換された文字列</returns>
        public static string TO_LOWER(string val)
        {
            return val.ToLower();
        }
        /// <summary>
        /// StringBuilderに対して、改行を入れながら文字列を追加する処理を行います。
        /// 改行のタイミングは、必要と思われるタイミング時のみ、行われます。
        /// </summary>
        /// <param name="value">追加文字列</param>
        /// <param name="sb">追加先となるStringBuilderのインスタンス</param>
        public static void ADD_WITH_NEW_LINE(String value, ref StringBuilder sb)
        {
            // Empty messages are dropped, so callers can pass any check result without testing it
            // first.
            if (String.IsNullOrEmpty(value))
            {
                return;
            }

            // A newline goes in only between messages: adding "a" and then "b" to an empty builder
            // gives "a", a newline and "b", with no leading or trailing newline.
            if (sb.Length > 0)
            {
                sb.Append(Environment.NewLine);
            }
            sb.Append(value);
        }
    }
}
