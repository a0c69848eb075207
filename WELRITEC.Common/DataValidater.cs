/*
 * Checks input strings: dotted-decimal IPv4 by regular expression and int parsability by TryParse,
 * shared through one static Instance.
 */
using System;
using System.Text.RegularExpressions;

namespace WELRITEC.Common {
    /// <summary>
    /// 输入数据验证
    /// </summary>
    public class DataValidater {
        public static DataValidater Instance = new DataValidater();

        /// <summary>
        /// 是否为点分十进制的IPv4地址，如 127.0.0.1
        /// </summary>
        public bool IsIP(string ip) {
            return Regex.IsMatch(ip, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");
        }

        /// <summary>
        /// 是否为int.Parse能转换的整数
        /// </summary>
        public bool IsInt(string str) {
            int value;
            return int.TryParse(str, out value);
        }
    }
}
