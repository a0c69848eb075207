/*
 * Offers static string helpers. BuildDateTime normalises date or date-time text into a zero-padded
 * "date time" form, using BuildDateTime_Sub to pad each numeric part. ToString renders an object's
 * public non-indexed properties by reflection.
 */
using System;
using System.Reflection;

namespace WELRITEC.Common {
    public class StringUtil {

        /// <summary>
        /// 类StringUtil的私有构造函数
        /// </summary>
        private StringUtil() { }

        /// <summary>
        /// 根据不同日期格式生成时间串
        /// </summary>
        /// <param name="dt">不同格式日期值</param>
        /// <returns>时间串</returns>
        public static string BuildDateTime(string dt) {
            String reval = "";
            // Null or empty input returns an empty string.
            if (!String.IsNullOrEmpty(dt)) {
                // Only the first two space-separated parts are used. A double space makes the time
                // part empty, and that part becomes "00:00:00".
                String[] dateTimes = dt.Split(new char[] { ' ' });
                if (dateTimes.Length == 1) {// 只有日期
                    // A date without a time is neither padded nor re-separated; e.g. "2020/1/5"
                    // gives "2020/1/5 00:00:00".
                    reval = dateTimes[0] + " 00:00:00";
                } else {// 有日期及时间
                    String[] dates = dateTimes[0].Split(new char[] { '-', '/' });
                    for (int i = 0; i < dates.Length; i++) {
                        // Each part is padded to two digits and joined with '-', e.g. "2020-1-5 8:3"
                        // or "2020/1/5 8:3" becomes "2020-01-05 08:03:00"; four-digit years are
                        // unchanged.
                        reval = reval + BuildDateTime_Sub(dates[i]) + (i == dates.Length - 1 ? "" : "-");
                    }
                    reval += " ";
                    String[] times = dateTimes[1].Split(new char[] { ':' });
                    for (int i = 0; i < times.Length; i++) {
                        reval = reval + BuildDateTime_Sub(times[i]) + (i == times.Length - 1 ? "" : ":");
                    }
                    // e.g. "2020-1-5 8" gives "2020-01-05 08:00:00".
                    if (times.Length == 1) {// 只有小时
                        reval += ":00:00";
                    } else if (times.Length == 2) {// 有小时及分
                        reval += ":00";
                    }
                }
            }
            return reval;
        }

        /// <summary>
        /// 输出实体的所有公共属性及其值
        /// </summary>
        /// <param name="obj">实体</param>
        /// <returns>类名[属性=值, ...]</returns>
        public static string ToString(object obj) {
            if (obj == null) return "null";
            String reval = "";
            foreach (PropertyInfo pi in obj.GetType().GetProperties()) {
                // Indexers are skipped because GetValue with no index arguments cannot read them.
                if (pi.GetIndexParameters().Length > 0) continue;
                // A null property value adds nothing after "="; e.g. an object of type Point with
                // X=1 and Name null gives "Point[X=1, Name=]".
                reval += (reval.Length == 0 ? "" : ", ") + pi.Name + "=" + pi.GetValue(obj, null);
            }
            return obj.GetType().Name + "[" + reval + "]";
        }

        private static String BuildDateTime_Sub(String dt) {
            // Empty text becomes "00", a single character gets a leading zero, and longer text is
            // unchanged, so "123" stays "123".
            return dt.Length == 0 ? "00" : (dt.Length == 1 ? "0" + dt : dt);
        }
    }
}
