/*
 * Drives the sync engine end to end against a local FTP server, as Main does. Each test starts
 * with an emptied database and a shown Main. It gets a connection's row from listView1 and packs
 * it with the app config, notify icon and both list views into the object array that
 * FtpConnect.BeginConnectFtp and FtpDataClear.DelOutTimeData take. Results are checked on disk, in
 * the server's pub folder, in the stored file records and in the logs. Later tests drive FtpHelper
 * call by call, including against a scripted ListingServer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELRITEC.BLL;
using WELRITEC.Model;
using WELRITEC.WinForm;
using Xunit;

namespace FtpFileSynchronizer.Tests
{
    /// <summary>
    /// The sync engine run as Main runs it: a list row from Main.BindConnectInfo, the same object[]
    /// handed to FtpConnect / FtpDataClear, against a local vsftpd.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Local FTP server fixture; Remote maps a file name into its Pub folder on disk, so tests
        /// write and read the server's files directly.
        /// </summary>
        private readonly FtpServer ftp = new FtpServer();
        /// <summary>
        /// A real Main form; its private listView1, listView2 and notifyIcon1 are reached by
        /// reflection through TestUtil.Field.
        /// </summary>
        private readonly Main main = new Main();
        private readonly WELRITEC_AppConfigInfo aci;

        public EngineTests()
        {
            // xUnit builds a fresh instance for each test, so each test starts with no
            // connections, file records or logs.
            TestUtil.ClearDatabase();
            // Shown as the program shows it: the engine's balloon tips go through listView1's window.
            main.Show();
            // Never stored in the database; the engine sees it only through the argument array, so
            // tests can change its fields between runs.
            aci = new WELRITEC_AppConfigInfo();
            aci.AC_ID = Guid.NewGuid().ToString();
            aci.AC_BufferSize = 512;
            aci.AC_LogSize = 1024;
            aci.AC_LogMode = LogMode.LogRightAndWrongInfo;
            // Subfolders are skipped unless a test switches this mode.
            aci.AC_CopyMode = CopyMode.NotIncludeSubDirectory;
        }

        public void Dispose()
        {
            ftp.Dispose();
            main.Dispose();
        }

        private ListViewItem Row(WELRITEC_ConnectInfoInfo cii)
        {
            // Rebuilds listView1 from the database, so edits saved with Update before this call
            // show up in the row.
            main.BindConnectInfo();
            // Column 9 holds the connection id; Single fails the test if no row, or more than one
            // row, matches.
            return TestUtil.Field<ListView>(main, "listView1").Items.Cast<ListViewItem>().Single(i => i.SubItems[9].Text == cii.CI_ID);
        }

        private object[] Args(ListViewItem row)
        {
            // Positional: aci, connect model, row, notify icon, listView1, listView2. FtpShare
            // rebuilds the model from the row's columns rather than rereading the database. A data
            // clear expects one more element, the cutoff date.
            return new object[] { aci, FtpShare.BuildModelFromListViewItem(row), row, TestUtil.Field<NotifyIcon>(main, "notifyIcon1"),
                TestUtil.Field<ListView>(main, "listView1"), TestUtil.Field<ListView>(main, "listView2") };
        }

        private void Run(WELRITEC_ConnectInfoInfo cii)
        {
            ListViewItem row = Row(cii);
            // Column 2 is set to 1 before the run and must be 0 after it, which shows the engine
            // cleared it on finishing.
            row.SubItems[2].Text = "1";
            new FtpConnect().BeginConnectFtp(Args(row));
            Assert.Equal("0", row.SubItems[2].Text);
        }

        private List<WELRITEC_FileInfoInfo> Records(WELRITEC_ConnectInfoInfo cii)
        {
            // All connections share one file-record table, so records are filtered to this
            // connection.
            return WELRITEC_FileInfo.Instance.FindAll().Where(f => f.WELRITEC_ConnectInfoInfo.CI_ID == cii.CI_ID).ToList();
        }

        private string Remote(string name) { return Path.Combine(ftp.Pub, name); }

        private FtpHelper Helper(WELRITEC_ConnectInfoInfo cii)
        {
            // Built like the engine's helper but driven call by call, with its own LogHelper.
            return new FtpHelper(cii, aci, TestUtil.Field<NotifyIcon>(main, "notifyIcon1"), TestUtil.Field<ListView>(main, "listView1"),
                TestUtil.Field<ListView>(main, "listView2"), new LogHelper(aci, cii));
        }

        [Fact]
        public void DifferentialDownloadFetchesNewAndChangedFilesOnly()
        {
            string local = TestUtil.NewFolder();
            // A download of the remote pub folder lands under the local folder's pub subfolder.
            string copy = Path.Combine(local, "pub", "a.txt");
            // Line ends come over unchanged: the transfer is binary.
            File.WriteAllText(Remote("a.txt"), "o\r\nne\n");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("dl", local, TransferDirection.Download, TransferMode.Diffrent);
            Run(cii);
            Assert.Equal("o\r\nne\n", File.ReadAllText(copy));
            Assert.Single(Records(cii));
            // Only the local copy changes, so the second run must leave it alone; a change on the
            // server is what triggers a new fetch.
            File.WriteAllText(copy, "kept");
            Run(cii);
            Assert.Equal("kept", File.ReadAllText(copy));
            File.WriteAllText(Remote("a.txt"), "changed");
            Run(cii);
            Assert.Equal("changed", File.ReadAllText(copy));
            // The text changed is 7 bytes long, and the one record was updated in place rather
            // than a second one added.
            Assert.Equal(7, Records(cii).Single().FI_Size);
        }

        [Fact]
        public void CompleteDownloadFetchesEveryFileAndReplacesItsRecord()
        {
            string local = TestUtil.NewFolder();
            string copy = Path.Combine(local, "pub", "a.txt");
            File.WriteAllText(Remote("a.txt"), "one");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("full", local, TransferDirection.Download, TransferMode.Complete);
            Run(cii);
            string firstId = Records(cii).Single().FI_ID;
            File.WriteAllText(copy, "kept");
            // Complete mode fetches again even though nothing on the server changed, overwriting
            // kept.
            Run(cii);
            Assert.Equal("one", File.ReadAllText(copy));
            // Still one record, but with a new id: the old record was deleted and a new one added.
            Assert.NotEqual(firstId, Records(cii).Single().FI_ID);
        }

        [Fact]
        public void UploadSendsNewAndChangedFilesOrEveryFileWhenComplete()
        {
            string local = TestUtil.NewFolder();
            File.WriteAllText(Path.Combine(local, "b.txt"), "o\r\nne\n");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("up", local, TransferDirection.Upload, TransferMode.Diffrent);
            Run(cii);
            Assert.Equal("o\r\nne\n", File.ReadAllText(Remote("b.txt")));
            Assert.Single(Records(cii));
            File.WriteAllText(Remote("b.txt"), "remote");
            // The remote copy was edited and the local one was not, so a differential upload sends
            // nothing.
            Run(cii);
            Assert.Equal("remote", File.ReadAllText(Remote("b.txt")));
            File.WriteAllText(Path.Combine(local, "b.txt"), "changed");
            Run(cii);
            Assert.Equal("changed", File.ReadAllText(Remote("b.txt")));

            // A second connection in complete mode over the same folder; its records are counted
            // apart from the first connection's.
            WELRITEC_ConnectInfoInfo full = TestUtil.NewConnect("upfull", local, TransferDirection.Upload, TransferMode.Complete);
            File.WriteAllText(Remote("b.txt"), "remote");
            Run(full);
            // Complete mode uploads even though the local file is unchanged since the last upload.
            Assert.Equal("changed", File.ReadAllText(Remote("b.txt")));
            Assert.Single(Records(full));
        }

        [Fact]
        public void SubfoldersAreWalkedOnlyWithIncludeSubDirectory()
        {
            string local = TestUtil.NewFolder();
            Directory.CreateDirectory(Path.Combine(local, "sub"));
            File.WriteAllText(Path.Combine(local, "sub", "c.txt"), "up");
            Directory.CreateDirectory(Remote("rsub"));
            File.WriteAllText(Path.Combine(Remote("rsub"), "d.txt"), "down");
            WELRITEC_ConnectInfoInfo up = TestUtil.NewConnect("up", local, TransferDirection.Upload, TransferMode.Diffrent);
            WELRITEC_ConnectInfoInfo down = TestUtil.NewConnect("down", local, TransferDirection.Download, TransferMode.Diffrent);
            Run(up);
            Run(down);
            Assert.False(File.Exists(Remote("sub")) || Directory.Exists(Remote("sub")));
            Assert.False(Directory.Exists(Path.Combine(local, "pub", "rsub")));
            // The only local file is inside sub, so the upload made no record.
            Assert.Empty(Records(up));
            // Takes effect on the next runs because Args puts this same aci object into each
            // array.
            aci.AC_CopyMode = CopyMode.IncludeSubDirectory;
            Run(up);
            Run(down);
            Assert.Equal("up", File.ReadAllText(Path.Combine(Remote("sub"), "c.txt")));
            Assert.Equal("down", File.ReadAllText(Path.Combine(local, "pub", "rsub", "d.txt")));
        }

        [Fact]
        public void FileFilterIsTheMaskOfTheDownloadListing()
        {
            string local = TestUtil.NewFolder();
            File.WriteAllText(Remote("a.txt"), "txt");
            File.WriteAllText(Remote("b.log"), "log");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("mask", local, TransferDirection.Download, TransferMode.Diffrent);
            cii.CI_FileFilter = "*.txt";
            // Saved first because Row rebinds the list from the database and the model is built
            // from the row.
            WELRITEC_ConnectInfo.Instance.Update(cii);
            Run(cii);
            Assert.True(File.Exists(Path.Combine(local, "pub", "a.txt")));
            Assert.False(File.Exists(Path.Combine(local, "pub", "b.log")));
        }

        [Fact]
        public void StopRequestEndsTheRunAtItsNextCheck()
        {
            string local = TestUtil.NewFolder();
            File.WriteAllText(Remote("a.txt"), "one");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("stop", local, TransferDirection.Download, TransferMode.Diffrent);
            // The stop list holds ids, each followed by a bar; the engine removes only this
            // connection's entry, so other|id| becomes other|.
            FtpHelper.currentStopConnectId = "other|" + cii.CI_ID + "|";
            Run(cii);
            Assert.False(File.Exists(Path.Combine(local, "pub", "a.txt")));
            Assert.Equal("other|", FtpHelper.currentStopConnectId);
        }

        [Fact]
        public void RunSavesLastRunTimeSetsNextRunAndClearsTheJobList()
        {
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("after", TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
            cii.CI_StartMode = StartMode.AutoStart;
            cii.CI_TimeSpace = "01:00:00";
            WELRITEC_ConnectInfo.Instance.Update(cii);
            File.WriteAllText(Remote("a.txt"), "one");
            ListViewItem row = Row(cii);
            new FtpConnect().BeginConnectFtp(Args(row));
            // Column 3 must hold the next run, one hour (CI_TimeSpace 01:00:00) after now, and
            // column 4 the last run, within the past minute.
            DateTime next = Convert.ToDateTime(row.SubItems[3].Text);
            Assert.InRange(next, DateTime.Now.AddMinutes(59), DateTime.Now.AddMinutes(61));
            Assert.InRange(Convert.ToDateTime(row.SubItems[4].Text), DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.False(String.IsNullOrEmpty(WELRITEC_ConnectInfo.Instance.FindById(cii).CI_LastRunTime));
            // The run's job list in listView2 is empty once the run ends.
            Assert.Empty(TestUtil.Field<ListView>(main, "listView2").Items);
        }

        [Fact]
        public void DataClearRemovesOutdatedRecordsTheirFilesAndLogs()
        {
            string local = TestUtil.NewFolder();
            string upLocal = TestUtil.NewFolder();
            File.WriteAllText(Remote("a.txt"), "one");
            File.WriteAllText(Path.Combine(upLocal, "b.txt"), "two");
            Directory.CreateDirectory(Path.Combine(upLocal, "sub"));
            File.WriteAllText(Path.Combine(upLocal, "sub", "c.txt"), "three");
            aci.AC_CopyMode = CopyMode.IncludeSubDirectory;
            WELRITEC_ConnectInfoInfo down = TestUtil.NewConnect("down", local, TransferDirection.Download, TransferMode.Diffrent);
            WELRITEC_ConnectInfoInfo up = TestUtil.NewConnect("up", upLocal, TransferDirection.Upload, TransferMode.Diffrent);
            Run(down);
            Run(up);
            Assert.True(File.Exists(Path.Combine(local, "pub", "a.txt")));
            Assert.True(File.Exists(Remote("b.txt")) && File.Exists(Path.Combine(Remote("sub"), "c.txt")));
            // The cutoff is DateTime.Now text in whole seconds, so waiting over a second puts it
            // after every record's time.
            System.Threading.Thread.Sleep(1100);
            foreach (WELRITEC_ConnectInfoInfo cii in new[] { down, up })
            {
                ListViewItem row = Row(cii);
                // Column 5 is set to 1 before the clear and must be 0 after it; column 6 must then
                // read 手动 (manual).
                row.SubItems[5].Text = "1";
                List<object> args = Args(row).ToList();
                // Seventh element: the cutoff as a date string.
                args.Add(DateTime.Now.ToString());
                new FtpDataClear().DelOutTimeData(args.ToArray());
                Assert.Equal("0", row.SubItems[5].Text);
                Assert.Equal("手动", row.SubItems[6].Text);
                Assert.Empty(Records(cii));
            }
            Assert.False(File.Exists(Path.Combine(local, "pub", "a.txt")));
            // Clearing also deletes the transferred files themselves: locally for downloads, and
            // on the server for uploads, including the file in sub.
            Assert.False(File.Exists(Remote("b.txt")) || File.Exists(Path.Combine(Remote("sub"), "c.txt")));
            // Download log entries (文件下载) of the cleared connection are removed as well.
            Assert.DoesNotContain(WELRITEC_LogInfo.Instance.FindByConnectID(down.CI_ID), l => l.LI_EventType == "文件下载");
        }

        [Fact]
        public void LogsGoToTheTextFileAndToTheDatabaseByLogMode()
        {
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("logs", TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
            string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", "logs.txt");
            File.Delete(text);
            aci.AC_LogMode = LogMode.OnlyLogWrongInfo;
            Run(cii);
            Assert.Contains("[logs][下载]", File.ReadAllText(text));
            Assert.Empty(WELRITEC_LogInfo.Instance.FindByConnectID(cii.CI_ID));
            aci.AC_LogMode = LogMode.OnlyLogRightInfo;
            Run(cii);
            Assert.NotEmpty(WELRITEC_LogInfo.Instance.FindByConnectID(cii.CI_ID));
            // With only successes logged, every stored row is a success.
            Assert.All(WELRITEC_LogInfo.Instance.FindByConnectID(cii.CI_ID), l => Assert.Equal(EventResult.Succeed, l.LI_EventResult));

            aci.AC_LogSize = 1;
            aci.AC_LogUnit = LogUnit.KB;
            // 2048 characters against a 1 KB limit: DealWithLogFileSize must empty the text file.
            File.WriteAllText(text, new string('x', 2048));
            // log4net's own file, kept open by its appender, is past the limit too.
            Log4NetHelper.Instance.InitLog4Net();
            log4net.LogManager.GetLogger("test").Warn(new string('w', 2048));
            LogHelper lh = new LogHelper(aci, cii);
            lh.DealWithLogFileSize();
            Assert.Equal(0, new FileInfo(text).Length);
            // The size check must also get past log4net's open file without writing its failure
            // text (处理日志大小时出现异常, an error while handling log size) into the buffer.
            Assert.DoesNotContain("处理日志大小时出现异常", TestUtil.Field<StringBuilder>(lh, "textLogBuffer").ToString());

            // An application-level log written by a static call to log/AppRunLog.txt, with the
            // message after ]->.
            LogHelper.WriteAppRunLog("started");
            Assert.Contains("]->started", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", "AppRunLog.txt")));
        }

        [Fact]
        public void RunsStartedWithoutTheirArgumentsEndQuietly()
        {
            // Arrays of nulls: the six- and seven-element runs must return without throwing, as
            // must a clear whose cutoff string is empty.
            new FtpConnect().BeginConnectFtp(new object[6]);
            new FtpDataClear().DelOutTimeData(new object[7]);
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("nodate", TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
            List<object> args = Args(Row(cii)).ToList();
            args.Add("");
            new FtpDataClear().DelOutTimeData(args.ToArray());
        }

        [Fact]
        public void HelperDownloadsByNameAndACancelledTransferClosesItsFileAndReadsItsReply()
        {
            string local = TestUtil.NewFolder();
            File.WriteAllText(Remote("a.txt"), "one");
            File.WriteAllText(Path.Combine(local, "b.txt"), "two");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("helper", local, TransferDirection.Download, TransferMode.Diffrent);
            FtpHelper fh = Helper(cii);
            Assert.True(fh.ConnectToFtp());
            // A download given only a name writes into the connection's local folder.
            fh.download("a.txt");
            Assert.Equal("one", File.ReadAllText(Path.Combine(local, "a.txt")));

            // With a stop requested the download is cancelled; opening its target with
            // FileShare.None then shows the helper released the file.
            FtpHelper.currentStopConnectId = cii.CI_ID + "|";
            fh.download("a.txt", Path.Combine(local, "c", "a.txt"));
            new FileStream(Path.Combine(local, "c", "a.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            // Set again before the upload because a cancelled transfer removes its own entry.
            FtpHelper.currentStopConnectId = cii.CI_ID + "|";
            fh.upload("b.txt", Path.Combine(local, "b.txt"));
            // The same check for the local source of the cancelled upload.
            new FileStream(Path.Combine(local, "b.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            // The cancelled upload has read its transfer reply, so the next command reads its own.
            Assert.StartsWith("226", TestUtil.Field<string>(fh, "reply"));
            fh.close();
        }

        [Fact]
        public void ListingIsReadToItsEndPastTheTotalLineAndAFailedParseOrRepliesInOneReadLeaveTheRepliesInStep()
        {
            using (ListingServer server = new ListingServer())
            {
                // The first listing arrives in two sends; the total line is skipped, and a
                // 3000000000-byte size, beyond the int range, must survive as a long.
                server.Listings.Enqueue(new[] { "total 8\r\n-rw-r--r-- 1 ftp ftp 3000000000 Jan 29  2024 big.iso\r\n", "-rw-r--r-- 1 ftp ftp 5 Jan 29  2024 a.txt\r\n" });
                // The second listing's month Jbn cannot be parsed, so the call throws
                // FormatException.
                server.Listings.Enqueue(new[] { "-rw-r--r-- 1 ftp ftp 5 Jbn 29  2024 bad.txt\r\n" });
                WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("listing", TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
                cii.CI_Port = server.Port;
                FtpHelper fh = Helper(cii);
                Assert.True(fh.ConnectToFtp());
                IList<WELRITEC_FileInfoInfo> files = fh.getFileDetailList("", "/pub");
                Assert.Equal(new[] { "big.iso", "a.txt" }, files.Select(f => f.FI_Name));
                Assert.Equal(3000000000L, files[0].FI_Size);
                Assert.ThrowsAny<FormatException>(() => fh.getFileDetailList("", "/pub"));
                // Its 150 and 226 in one read: the 226 is kept for the listing's end, not waited for.
                server.RepliesInOneSend = true;
                server.Listings.Enqueue(new[] { "-rw-r--r-- 1 ftp ftp 5 Jan 29  2024 c.txt\r\n" });
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                Assert.Equal(new[] { "c.txt" }, fh.getFileDetailList("", "/pub").Select(f => f.FI_Name));
                // Finishing well under 30 seconds shows there was no wait for a reply that had
                // already arrived.
                Assert.InRange(watch.Elapsed.TotalSeconds, 0, 30);
                // A command after the listings must still get its own reply, which shows the reply
                // stream is in step.
                Assert.True(fh.chdir("sub"));
                fh.close();
            }
        }

        [Fact]
        public void RefusedPortOrRejectedLoginEndsTheRunWithAFailureLog()
        {
            WELRITEC_ConnectInfoInfo refused = TestUtil.NewConnect("refused", TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
            // Port 1 is refused, which gives the log text 服务器拒绝连接 (server refused connection).
            refused.CI_Port = 1;
            WELRITEC_ConnectInfo.Instance.Update(refused);
            WELRITEC_ConnectInfoInfo rejected = TestUtil.NewConnect("rejected", TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
            // An unknown login gives 登陆FTP服务器失败 (login to FTP server failed).
            rejected.CI_LoginName = "nobody";
            WELRITEC_ConnectInfo.Instance.Update(rejected);
            Run(refused);
            Assert.Contains(WELRITEC_LogInfo.Instance.FindByConnectID(refused.CI_ID), l => l.LI_EventResult == EventResult.Fail && l.LI_EventDes == "服务器拒绝连接");
            Run(rejected);
            Assert.Contains(WELRITEC_LogInfo.Instance.FindByConnectID(rejected.CI_ID), l => l.LI_EventResult == EventResult.Fail && l.LI_EventDes == "登陆FTP服务器失败");
        }
    }
}
