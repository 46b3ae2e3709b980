using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RenroNo.Util
{
    static class RegexUtil
    {
        /// <summary>
        /// 判断是否为常量
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsConstant(this string str)
        {
            // A null string makes Regex.IsMatch throw ArgumentNullException.
            return IsNum(str) || IsHexNum(str);
        }

        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            // Only 1 to 9 digits, so the value is at most 999,999,999 and fits an Int32. No sign,
            // and leading zeros are accepted.
            return Regex.IsMatch(str, @"^[0-9]{1,9}$");
        }

        /// <summary>
        /// 判断变量名是否合法
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsVarName(string str)
        {
            // Must start with a letter and be at most 40 characters. Underscores are rejected.
            return Regex.IsMatch(str, @"^[a-zA-Z]{1,20}[a-zA-Z0-9]{0,20}$");
        }
        /// <summary>
        /// 获得字符串
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetStrVar(string str)
        {
            // Drops the first and last characters, e.g. "\"ab\"" becomes "ab". Needs at least two
            // characters.
            return str.Remove(0, 1).Remove(str.Length - 2, 1);
        }
        /// <summary>
        /// 判断是否为字符串
        /// </summary>
        /// <returns></returns>
        public static bool IsStrConstant(string str)
        {
            // An empty string throws, and a single '"' counts as a string constant.
            return str[0]=='"'&&str[str.Length-1]=='"';
        }
        /// <summary>
        /// 判断是否为16进制数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsHexNum(string str)
        {
            // Needs 0x or 0X followed by one or more hex digits and nothing else.
            return Regex.IsMatch(str, @"^0[xX][a-fA-F0-9]+$");
        }
    }
}
