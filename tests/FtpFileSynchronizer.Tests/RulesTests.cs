/*
 * Checks the rules behind the sync jobs with fixed inputs, plus a few that go through the
 * database. Schedule and date-string helpers are checked against hand-worked values. The FTP
 * listing parsers are private, so Parse reaches them by reflection on an FtpHelper built with null
 * for most of its collaborators. Database-backed tests clear the store first. The concurrency test
 * runs four threads of fifty clears each and keeps any exception. The start-entry test writes and
 * removes a value in the machine-wide Run key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using WELRITEC.BLL;
using WELRITEC.Common;
using WELRITEC.Model;
using Xunit;

namespace FtpFileSynchronizer.Tests
{
    /// <summary>
    /// The rules the sync jobs rest on: schedule times, date strings, FTP listings, the log-mode
    /// filter, data-clear deletes from several threads, failed saves and the Windows start entry.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void TimePointGivesTheNextOccurrenceFromItsFirstNonZeroField()
        {
            // From a fixed 10:40:00 the first non-zero field sets the step: "08:30:00" moves a day
            // on and sets 08:30, "00:15:00" an hour on to 11:40, then minute 15 gives 11:15, and
            // "00:00:20" a minute on with second 20 gives 10:41:20; all zero gives the next
            // midnight.
            DateTime now = new DateTime(2026, 12, 13, 10, 40, 0);
            Assert.Equal(new DateTime(2026, 12, 14, 8, 30, 0), FtpShare.GetIncreaseValueForTimePoint("08:30:00", now));
            Assert.Equal(new DateTime(2026, 12, 13, 11, 15, 0), FtpShare.GetIncreaseValueForTimePoint("00:15:00", now));
            Assert.Equal(new DateTime(2026, 12, 13, 10, 41, 20), FtpShare.GetIncreaseValueForTimePoint("00:00:20", now));
            Assert.Equal(new DateTime(2026, 12, 14), FtpShare.GetIncreaseValueForTimePoint("00:00:00", now));
            // The one-argument form returns the step as a span: one unit above the first non-zero
            // field plus the value, so "02:30:00" is a day plus 2:30 and "00:00:20" is one minute
            // twenty.
            Assert.Equal(new TimeSpan(1, 2, 30, 0), FtpShare.GetIncreaseValueForTimePoint("02:30:00"));
            Assert.Equal(new TimeSpan(1, 15, 5), FtpShare.GetIncreaseValueForTimePoint("00:15:05"));
            Assert.Equal(new TimeSpan(0, 1, 20), FtpShare.GetIncreaseValueForTimePoint("00:00:20"));
        }

        [Fact]
        public void NextRunAndNextDataClearFollowStartModeTimeModeAndEnable()
        {
            WELRITEC_ConnectInfoInfo cii = new WELRITEC_ConnectInfoInfo();
            cii.CI_StartMode = StartMode.HandStart;
            cii.CI_DataClearEnable = DataClearEnable.Disable;
            // Hand start and disabled clear both give "手动" instead of a time.
            Assert.Equal("手动", FtpShare.GetNextHappenTime(cii));
            Assert.Equal("手动", FtpShare.GetNextDataClearHappenTime(cii));

            cii.CI_StartMode = StartMode.AutoStart;
            cii.CI_DataClearEnable = DataClearEnable.Enable;
            // In interval mode the next run is one interval away and the next clear one
            // clear-interval away; the ranges allow a minute either side for the clock moving
            // during the test.
            cii.CI_TimeMode = TimeMode.TimeSpace;
            cii.CI_TimeSpace = "01:00:00";
            cii.CI_DataClearTime = "02:00:00";
            Assert.InRange(Convert.ToDateTime(FtpShare.GetNextHappenTime(cii)), DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(61));
            Assert.InRange(Convert.ToDateTime(FtpShare.GetNextDataClearHappenTime(cii)), DateTime.Now.AddMinutes(119), DateTime.Now.AddMinutes(121));

            cii.CI_TimeMode = TimeMode.TimePoint;
            cii.CI_TimePoint = "08:00:00";
            // In time-point mode "08:00:00" follows the day step above and gives tomorrow at
            // 08:00, whatever the current time.
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(8), Convert.ToDateTime(FtpShare.GetNextHappenTime(cii)));
        }

        [Fact]
        public void BuildDateTimePadsDatesWrittenWithDashOrSlash()
        {
            // Single-digit month, day, hour and minute are zero-padded and missing minutes or
            // seconds become zero. A date with no time gets 00:00:00 but keeps its date unpadded,
            // an empty string stays empty, and the current culture's format gives the same result
            // as the ISO form.
            Assert.Equal("2020-01-05 08:03:00", StringUtil.BuildDateTime("2020-1-5 8:3"));
            Assert.Equal("2026-12-13 09:05:03", StringUtil.BuildDateTime("2026/12/13 9:05:03"));
            Assert.Equal("2026-12-13 09:00:00", StringUtil.BuildDateTime("2026/12/13 9"));
            Assert.Equal("2020-1-5 00:00:00", StringUtil.BuildDateTime("2020-1-5"));
            Assert.Equal("", StringUtil.BuildDateTime(""));
            Assert.Equal(StringUtil.BuildDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), StringUtil.BuildDateTime(DateTime.Now.ToString()));
        }

        private static object Parse(FtpHelper fh, string method, params object[] args)
        {
            // Looks up a non-public instance method by name; Invoke wraps any exception it throws
            // in a TargetInvocationException.
            return typeof(FtpHelper).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fh, args);
        }

        [Fact]
        public void ListingParsersReadUnixAndWindowsRecords()
        {
            WELRITEC_ConnectInfoInfo cii = new WELRITEC_ConnectInfoInfo();
            WELRITEC_AppConfigInfo aci = new WELRITEC_AppConfigInfo();
            FtpHelper fh = new FtpHelper(cii, aci, null, null, null, new LogHelper(aci, cii));

            // A listing with a Unix permission line is Unix style, one in month-day-year form is
            // Windows style, and one holding only a total line is Unknown.
            Assert.Equal(FileListStyle.UnixStyle, Parse(fh, "GuessFileListStyle", (object)new[] { "total 8", "drwxr-xr-x    2 ftp ftp 4096 Jan 29  2024 sub" }));
            Assert.Equal(FileListStyle.WindowsStyle, Parse(fh, "GuessFileListStyle", (object)new[] { "09-15-08  09:57AM       <DIR>          Test" }));
            Assert.Equal(FileListStyle.Unknown, Parse(fh, "GuessFileListStyle", (object)new[] { "total 0" }));

            // A name with a space is kept whole, and a Unix time with no year takes the current
            // year.
            WELRITEC_FileInfoInfo f = (WELRITEC_FileInfoInfo)Parse(fh, "ParseFileStructFromUnixStyleRecord", "-rw-r--r--    1 ftp      ftp           531 Jan 29 03:26 read me.txt", "/pub");
            Assert.Equal("read me.txt", f.FI_Name);
            Assert.Equal(531, f.FI_Size);
            Assert.False(f.FI_IsDirectory);
            Assert.Equal("/pub", f.FI_Path);
            Assert.Equal(DateTime.Now.Year + "-01-29 03:26:00", f.FI_RemoteTime);
            // A Unix entry with a year and no time gets midnight, and a leading d marks a
            // directory.
            f = (WELRITEC_FileInfoInfo)Parse(fh, "ParseFileStructFromUnixStyleRecord", "drwxr-xr-x    2 ftp      ftp          4096 Jan 29  2024 sub", "/pub");
            Assert.True(f.FI_IsDirectory);
            Assert.Equal("sub", f.FI_Name);
            Assert.Equal("2024-01-29 00:00:00", f.FI_RemoteTime);

            // A two-digit year 08 reads as 2008, and 09:57PM becomes 21:57.
            f = (WELRITEC_FileInfoInfo)Parse(fh, "ParseFileStructFromWindowsStyleRecord", "09-15-08  09:57PM              1024 a b.txt", "/");
            Assert.Equal("a b.txt", f.FI_Name);
            Assert.Equal(1024, f.FI_Size);
            Assert.Equal("2008-09-15 21:57:00", f.FI_RemoteTime);
            // An entry with <DIR> in place of a size is a directory.
            f = (WELRITEC_FileInfoInfo)Parse(fh, "ParseFileStructFromWindowsStyleRecord", "09-15-08  09:57AM       <DIR>          Test", "/");
            Assert.True(f.FI_IsDirectory);
            Assert.Equal("Test", f.FI_Name);
        }

        [Fact]
        public void LogModeKeepsSuccessesFailuresOrBoth()
        {
            TestUtil.ClearDatabase();
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("modes", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            Dictionary<LogMode, EventResult[]> expected = new Dictionary<LogMode, EventResult[]>
            {
                { LogMode.OnlyLogRightInfo, new[] { EventResult.Succeed } },
                { LogMode.OnlyLogWrongInfo, new[] { EventResult.Fail } },
                { LogMode.LogRightAndWrongInfo, new[] { EventResult.Succeed, EventResult.Fail } },
            };
            foreach (KeyValuePair<LogMode, EventResult[]> mode in expected)
            {
                // Each mode starts from no logs for the connection, writes one success and one
                // failure, and stores them.
                WELRITEC_LogInfo.Instance.DeleteByConnectID(cii.CI_ID);
                WELRITEC_AppConfigInfo aci = new WELRITEC_AppConfigInfo();
                aci.AC_LogMode = mode.Key;
                LogHelper lh = new LogHelper(aci, cii);
                lh.WriteLog("事件", "成功", EventResult.Succeed);
                lh.WriteLog("事件", "失败", EventResult.Fail);
                lh.WriteLogToDB();
                // Sorting the stored results makes the check independent of row order.
                Assert.Equal(string.Join(",", mode.Value), string.Join(",", WELRITEC_LogInfo.Instance.FindByConnectID(cii.CI_ID).Select(l => l.LI_EventResult).OrderBy(r => r)));
            }
        }

        [Fact]
        public void DataClearsAtTheSameMomentDeleteTheirRecordsAndLogsWithoutClashing()
        {
            TestUtil.ClearDatabase();
            // The timer starts every due clear on its own thread; they share one DAL instance each.
            Exception failure = null;
            // Each thread's lambda captures its own i, so the four threads clear the ids c0 to c3;
            // any exception is kept in failure, and a later one overwrites an earlier one.
            Thread[] clears = Enumerable.Range(0, 4).Select(i => new Thread(() =>
            {
                try
                {
                    for (int n = 0; n < 50; n++)
                    {
                        WELRITEC_FileInfo.Instance.DelFtpFileInfoForTimeOut("c" + i, DateTime.Now.ToString());
                        WELRITEC_LogInfo.Instance.DelLogInfoForTimeOut("c" + i, DateTime.Now.ToString());
                    }
                }
                catch (Exception ex) { failure = ex; }
            })).ToArray();
            foreach (Thread t in clears) t.Start();
            foreach (Thread t in clears) t.Join();
            Assert.Null(failure);
        }

        [Fact]
        public void AFailedSaveThrowsAndItsSessionIsClosed()
        {
            TestUtil.ClearDatabase();
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("dup", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            WELRITEC_FileInfoInfo fi = new WELRITEC_FileInfoInfo();
            fi.FI_ID = Guid.NewGuid().ToString();
            fi.FI_Name = "a.txt";
            fi.WELRITEC_ConnectInfoInfo = cii;
            WELRITEC_FileInfo.Instance.Add(fi);
            // Adding the same file record a second time throws.
            Assert.ThrowsAny<Exception>(() => WELRITEC_FileInfo.Instance.Add(fi));

            // A new object with an existing connection's ID is saved in a pooled session; the
            // clash comes out in Return, and the session is closed even then.
            WELRITEC_ConnectInfoInfo copy = new WELRITEC_ConnectInfoInfo();
            copy.CI_ID = cii.CI_ID;
            NHibernate.ISession session = SessionPool.Fetch();
            session.Save(copy);
            Assert.ThrowsAny<Exception>(() => SessionPool.Return(session));
            Assert.False(session.IsOpen);
        }

        [Fact]
        public void SetAutoStartWritesAndRemovesTheRunValue()
        {
            WELRITEC_AppConfig.Instance.SetAutoStart(true);
            // The value is named after the executable file and holds its path; passing false
            // removes it.
            RegistryKey run = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            Assert.Equal(System.Windows.Forms.Application.ExecutablePath, run.GetValue("FtpFileSynchronizer.exe"));
            WELRITEC_AppConfig.Instance.SetAutoStart(false);
            // Reopened after the change so the read sees the key's current values.
            run = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            Assert.Null(run.GetValue("FtpFileSynchronizer.exe"));
        }
    }
}
