/*
 * Computes the display text for a connection's next scheduled transfer and next data clear, and
 * maps connection settings to and from the columns of a ListViewItem. The schedule strings are
 * read as "h:m:s" and are either added to the current time or passed to
 * GetIncreaseValueForTimePoint to pick a clock time. UpdateConnectRunInfo writes the next run into
 * column 3 and the current time into column 4, which BuildModelFromListViewItem later reads back
 * as the last run time.
 */
using System;
using System.Windows.Forms;
using WELRITEC.Common;
using WELRITEC.Model;

namespace WELRITEC.BLL
{
    public class FtpShare
    {
        /// <summary>
        /// Returns an empty string when the start mode is neither AutoStart nor HandStart, or when
        /// the time mode is neither TimePoint nor TimeSpace.
        /// </summary>
        public static string GetNextHappenTime(WELRITEC_ConnectInfoInfo cii)
        {
            String nextHappenTime = "";
            if (cii.CI_StartMode == StartMode.AutoStart)
            {
                switch (cii.CI_TimeMode)
                {
                    case TimeMode.TimePoint:
                        {
                            DateTime dt = FtpShare.GetIncreaseValueForTimePoint(cii.CI_TimePoint, DateTime.Now);
                            nextHappenTime = dt.ToString();
                        }
                        break;
                    case TimeMode.TimeSpace:
                        {
                            // CI_TimeSpace needs at least three colon-separated integers:
                            // int.Parse throws on other text, and fewer parts throw an index
                            // error. For example, "01:30:00" at 14:20:00 gives 15:50:00 the same
                            // day.
                            string[] timeSpans = cii.CI_TimeSpace.Split(':');
                            DateTime dt = DateTime.Now;
                            dt = dt.Add(new TimeSpan(int.Parse(timeSpans[0]), int.Parse(timeSpans[1]), int.Parse(timeSpans[2])));
                            nextHappenTime = dt.ToString();
                        }
                        break;
                    default: break;
                }
            }
            else if (cii.CI_StartMode == StartMode.HandStart)
            {
                nextHappenTime = "手动";
            }

            return nextHappenTime;
        }

        public static string GetNextDataClearHappenTime(WELRITEC_ConnectInfoInfo cii)
        {
            String nextHappenTime = "";
            // Any value other than Enable shows "手动", even when the connection itself is AutoStart.
            if (cii.CI_DataClearEnable == DataClearEnable.Enable)
            {
                // The clear schedule reuses the connection's CI_TimeMode, so the same
                // CI_DataClearTime string is read either as a clock time or as an interval.
                switch (cii.CI_TimeMode)
                {
                    case TimeMode.TimePoint:
                        {
                            DateTime dt = FtpShare.GetIncreaseValueForTimePoint(cii.CI_DataClearTime, DateTime.Now);
                            nextHappenTime = dt.ToString();
                        }
                        break;
                    case TimeMode.TimeSpace:
                        {
                            string[] timeSpans = cii.CI_DataClearTime.Split(':');
                            DateTime dt = DateTime.Now;
                            dt = dt.Add(new TimeSpan(int.Parse(timeSpans[0]), int.Parse(timeSpans[1]), int.Parse(timeSpans[2])));
                            nextHappenTime = dt.ToString();
                        }
                        break;
                    default: break;
                }
            }
            else
            {
                nextHappenTime = "手动";
            }

            return nextHappenTime;
        }

        /// <summary>
        /// Picks the next run from the first nonzero field of "h:m:s". A nonzero hour gives that
        /// time on the day after dt; otherwise a nonzero minute gives mm:ss past dt's next hour;
        /// otherwise seconds give ss past the next minute; all zero gives the following midnight.
        /// TimeSpan carries overflow, so "00:15:00" gives 15:15 at 14:20 but next-day 00:15 at
        /// 23:40.
        /// </summary>
        public static DateTime GetIncreaseValueForTimePoint(String timePoint, DateTime dt)
        {
            string[] timesplit = timePoint.Split(':');
            if (int.Parse(timesplit[0]) > 0)
            {
                return dt.Date.Add(new TimeSpan(1, int.Parse(timesplit[0]), int.Parse(timesplit[1]), int.Parse(timesplit[2])));
            }
            else if (int.Parse(timesplit[1]) > 0)
            {
                return dt.Date.Add(new TimeSpan(dt.Hour + 1, int.Parse(timesplit[1]), int.Parse(timesplit[2])));
            }
            else if (int.Parse(timesplit[2]) > 0)
            {
                return dt.Date.Add(new TimeSpan(dt.Hour, dt.Minute + 1, int.Parse(timesplit[2])));
            }
            else
            {
                return dt.Date.Add(new TimeSpan(1, int.Parse(timesplit[0]), int.Parse(timesplit[1]), int.Parse(timesplit[2])));
            }
        }

        /// <summary>
        /// Returns an offset rather than a moment, using the same first-nonzero choice: "00:15:30"
        /// gives 1:15:30, "00:00:20" gives 0:01:20, and "00:00:00" gives one day.
        /// </summary>
        public static TimeSpan GetIncreaseValueForTimePoint(String timePoint)
        {
            string[] timesplit = timePoint.Split(':');
            if (int.Parse(timesplit[0]) > 0)
            {
                return new TimeSpan(1, int.Parse(timesplit[0]), int.Parse(timesplit[1]), int.Parse(timesplit[2]));
            }
            else if (int.Parse(timesplit[1]) > 0)
            {
                return new TimeSpan(1, int.Parse(timesplit[1]), int.Parse(timesplit[2]));
            }
            else if (int.Parse(timesplit[2]) > 0)
            {
                return new TimeSpan(0, 1, int.Parse(timesplit[2]));
            }
            else
            {
                return new TimeSpan(1, int.Parse(timesplit[0]), int.Parse(timesplit[1]), int.Parse(timesplit[2]));
            }
        }

        /// <summary>
        /// Columns are fixed by position. The item needs at least 23 subitems, and columns 2, 3, 5
        /// and 6 are not read. Each enum column must hold its integer value as text, or int.Parse
        /// throws.
        /// </summary>
        public static WELRITEC_ConnectInfoInfo BuildModelFromListViewItem(ListViewItem item)
        {
            WELRITEC_ConnectInfoInfo model = new WELRITEC_ConnectInfoInfo();
            model.CI_Name = item.SubItems[0].Text;
            model.CI_IP = item.SubItems[1].Text;
            model.CI_LastRunTime = item.SubItems[4].Text;
            model.CI_DataClearTime = item.SubItems[7].Text;
            model.CI_DataClearEnable = (DataClearEnable)int.Parse(item.SubItems[8].Text);
            model.CI_ID = item.SubItems[9].Text;
            model.CI_FileFilter = item.SubItems[10].Text;
            model.CI_LocalPath = item.SubItems[11].Text;
            model.CI_LoginName = item.SubItems[12].Text;
            model.CI_LoginPwd = item.SubItems[13].Text;
            model.CI_Port = int.Parse(item.SubItems[14].Text);
            model.CI_RemotePath = item.SubItems[15].Text;
            model.CI_StartMode = (StartMode)int.Parse(item.SubItems[16].Text);
            model.CI_StoreTime = item.SubItems[17].Text;
            model.CI_TimeMode = (TimeMode)int.Parse(item.SubItems[18].Text);
            model.CI_TimePoint = item.SubItems[19].Text;
            model.CI_TimeSpace = item.SubItems[20].Text;
            model.CI_TransferDirection = (TransferDirection)int.Parse(item.SubItems[21].Text);
            model.CI_TransferMode = (TransferMode)int.Parse(item.SubItems[22].Text);

            return model;
        }

        public static void UpdateConnectRunInfo(WELRITEC_ConnectInfoInfo cii, ListViewItem item)
        {
            // The next run is computed from cii as it is passed in, so the model must already hold
            // its current schedule.
            item.SubItems[3].Text = FtpShare.GetNextHappenTime(cii);
            item.SubItems[4].Text = DateTime.Now.ToString();
        }
    }
}
