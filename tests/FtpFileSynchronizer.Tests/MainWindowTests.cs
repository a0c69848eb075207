/*
 * Drives the Main window in-process the way a user would. xUnit builds a new instance for every
 * test, so the constructor clears the database before each one. A test shows a fresh Main, creates
 * connection records through TestUtil, and rebinds the list. It then focuses a row by its ID
 * column and clicks menu or toolbar items by field name. Sync runs go against a local FtpServer
 * whose Pub folder holds the files, and a run counts as over once the row's status sub-item (index
 * 2) is back to "0". Modal dialogs are caught by a Dialogs scope, which records message texts and
 * can act on the form it receives.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELRITEC.BLL;
using WELRITEC.Model;
using WELRITEC.WinForm;
using Xunit;

namespace FtpFileSynchronizer.Tests
{
    /// <summary>
    /// The main window as the program wires it: created, shown, rows focused, menu items clicked.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Set by Show and left null in tests that never show the window, which is why Dispose
        /// checks it.
        /// </summary>
        private Main main;

        public MainWindowTests()
        {
            // Every test starts from an empty database, so lookups with Single and counts such as
            // 2 rows see only what that test created.
            TestUtil.ClearDatabase();
        }

        public void Dispose()
        {
            if (main != null) main.Dispose();
        }

        /// <summary>
        /// Read through TestUtil.Field on each access, so it always returns the list of the window
        /// currently held in main.
        /// </summary>
        private ListView List { get { return TestUtil.Field<ListView>(main, "listView1"); } }

        private void Show()
        {
            main = new Main();
            main.Show();
            // Pumps pending window messages once, so the shown window has handled them before the
            // test reads its state.
            Application.DoEvents();
        }

        private ListViewItem Focus(WELRITEC_ConnectInfoInfo cii)
        {
            // Sub-item 9 holds the connection ID, so Single finds that connection's row and throws
            // if a rebind left none or two; menu commands act on the focused row, hence Focused is
            // set before each click.
            ListViewItem row = List.Items.Cast<ListViewItem>().Single(i => i.SubItems[9].Text == cii.CI_ID);
            row.Focused = true;
            return row;
        }

        private WELRITEC_ConnectInfoInfo Site(string name, FtpServer ftp, string file)
        {
            // Gives the server a file named by file, holding the site name, and gives the
            // connection a new local folder, so later file checks see only what the sync wrote
            // there.
            File.WriteAllText(Path.Combine(ftp.Pub, file), name);
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect(name, TestUtil.NewFolder(), TransferDirection.Download, TransferMode.Diffrent);
            // Rebinding puts the new connection on screen so Focus can find its row.
            main.BindConnectInfo();
            return cii;
        }

        private void AddLog(WELRITEC_ConnectInfoInfo cii, string des)
        {
            // A fresh config in the mode that keeps both results, so the Fail entry is kept;
            // WriteLogToDB follows WriteLog so the entry is in the database where the log views
            // and deletes look.
            WELRITEC_AppConfigInfo aci = new WELRITEC_AppConfigInfo();
            aci.AC_LogMode = LogMode.LogRightAndWrongInfo;
            LogHelper lh = new LogHelper(aci, cii);
            lh.WriteLog("事件", des, EventResult.Fail);
            lh.WriteLogToDB();
        }

        [Fact]
        public void LoadReadsOptionsClearsStopRequestsAndKeepsTheAppConfig()
        {
            // Cleared to null first, so the empty string checked after Show can only have been set
            // while the window loaded.
            FtpHelper.currentStopConnectId = null;
            Show();
            Assert.Equal("", FtpHelper.currentStopConnectId);
            WELRITEC_AppConfigInfo aci = TestUtil.Field<WELRITEC_AppConfigInfo>(main, "appConfig");
            // On a cleared database the window's config reports a buffer size of 512, is the same
            // record GetAppConfig returns, and _writelog reads "2"; the options test sees these
            // move to 1024 and "1".
            Assert.Equal(512, aci.AC_BufferSize);
            Assert.Equal(aci.AC_ID, WELRITEC_AppConfig.Instance.GetAppConfig().AC_ID);
            Assert.Equal("2", TestUtil.Field<string>(main, "_writelog"));
        }

        [Fact]
        public void RunFromMenuAndToolbarSyncsTheFocusedRowAndRebindKeepsARunningRow()
        {
            using (FtpServer ftp = new FtpServer())
            {
                Show();
                WELRITEC_ConnectInfoInfo cii = Site("run", ftp, "a.txt");
                ListViewItem row = Focus(cii);
                // Marking the row as running ("1") before a rebind checks that BindConnectInfo
                // keeps the same ListViewItem object for a running row instead of building a new
                // one.
                row.SubItems[2].Text = "1";
                main.BindConnectInfo();
                Assert.Same(row, Focus(cii));
                // Back to "0" so the click starts from an idle row.
                row.SubItems[2].Text = "0";
                TestUtil.Click(main, "运行ToolStripMenuItem");
                // The status reads "1" as soon as the click returns, while the transfer ends
                // later, so the end is found by polling for "0".
                Assert.Equal("1", row.SubItems[2].Text);
                TestUtil.WaitFor(() => row.SubItems[2].Text == "0");
                // The remote pub folder is mirrored as a pub subfolder under the local path.
                Assert.True(File.Exists(Path.Combine(cii.CI_LocalPath, "pub", "a.txt")));
                // Removing the local copy and the connection's stored file records puts the second
                // run, from the toolbar button, in the same state as the first.
                File.Delete(Path.Combine(cii.CI_LocalPath, "pub", "a.txt"));
                WELRITEC_FileInfo.Instance.DeleteFileInfo(cii.CI_ID);
                TestUtil.Click(main, "toolStripButton1");
                TestUtil.WaitFor(() => row.SubItems[2].Text == "0");
                Assert.True(File.Exists(Path.Combine(cii.CI_LocalPath, "pub", "a.txt")));
            }
        }

        [Fact]
        public void StopEndsTheRunningSync()
        {
            using (FtpServer ftp = new FtpServer())
            {
                Show();
                // Five extra files plus a.txt make six to fetch, leaving room for the stop to land
                // before all are downloaded.
                for (int i = 0; i < 5; i++) File.WriteAllText(Path.Combine(ftp.Pub, "f" + i + ".txt"), "x");
                WELRITEC_ConnectInfoInfo cii = Site("stop", ftp, "a.txt");
                ListViewItem row = Focus(cii);
                TestUtil.Click(main, "运行ToolStripMenuItem");
                // Clicked right after the run starts, while its transfer is still under way.
                TestUtil.Click(main, "停止运行ToolStripMenuItem");
                TestUtil.WaitFor(() => row.SubItems[2].Text == "0");
                // Fewer than six local files shows the run ended before fetching them all, and
                // afterwards the stop request field is back to the empty string.
                Assert.True(Directory.GetFiles(cii.CI_LocalPath, "*", SearchOption.AllDirectories).Length < 6);
                Assert.Equal("", FtpHelper.currentStopConnectId);
            }
        }

        [Fact]
        public void TimerRunsDueSyncsAndDataClears()
        {
            using (FtpServer ftp = new FtpServer())
            {
                Show();
                WELRITEC_ConnectInfoInfo cii = Site("timer", ftp, "a.txt");
                // Enabling data clear with a one-hour interval gives the row a next-clear time in
                // sub-item 6; saving and rebinding puts it on screen.
                cii.CI_DataClearEnable = DataClearEnable.Enable;
                cii.CI_DataClearTime = "01:00:00";
                WELRITEC_ConnectInfo.Instance.Update(cii);
                main.BindConnectInfo();
                ListViewItem row = Focus(cii);
                Assert.Equal("手动", row.SubItems[3].Text);
                // Sub-item 3 holds the next run time; a time one second in the past makes the
                // window's timer treat the sync as due, and after the run the column reads "手动"
                // again.
                row.SubItems[3].Text = DateTime.Now.AddSeconds(-1).ToString();
                TestUtil.WaitFor(() => File.Exists(Path.Combine(cii.CI_LocalPath, "pub", "a.txt")) && row.SubItems[2].Text == "0");
                Assert.Equal("手动", row.SubItems[3].Text);
                Assert.Single(WELRITEC_FileInfo.Instance.FindAll());

                // Waits just over one second so the clear happens at a later second than the sync
                // that stored the file record.
                Thread.Sleep(1100);
                row.SubItems[6].Text = DateTime.Now.AddSeconds(-1).ToString();
                // A clear is over when sub-item 6 has moved to a future time and sub-item 5 reads
                // "0"; by then the file record and the downloaded file are both gone.
                TestUtil.WaitFor(() => Convert.ToDateTime(row.SubItems[6].Text) > DateTime.Now && row.SubItems[5].Text == "0");
                Assert.Empty(WELRITEC_FileInfo.Instance.FindAll());
                Assert.False(File.Exists(Path.Combine(cii.CI_LocalPath, "pub", "a.txt")));
            }
        }

        [Fact]
        public void SyncAndDataClearStartedTogetherFinishAndShowTheirTipsOnTheWindowsThread()
        {
            using (FtpServer ftp = new FtpServer())
            {
                Show();
                WELRITEC_ConnectInfoInfo sync = Site("sync", ftp, "a.txt");
                // Two sites on the same server, each with its own file, so the sync and the clear
                // have separate rows.
                WELRITEC_ConnectInfoInfo clear = Site("clear", ftp, "b.txt");
                clear.CI_DataClearEnable = DataClearEnable.Enable;
                clear.CI_DataClearTime = "01:00:00";
                WELRITEC_ConnectInfo.Instance.Update(clear);
                main.BindConnectInfo();
                ListViewItem cleared = Focus(clear);
                ListViewItem synced = Focus(sync);
                // The clear is made due just before the sync is started by hand, so both run at
                // the same moment.
                cleared.SubItems[6].Text = DateTime.Now.AddSeconds(-1).ToString();
                TestUtil.Click(main, "运行ToolStripMenuItem");
                TestUtil.WaitFor(() => synced.SubItems[2].Text == "0" && Convert.ToDateTime(cleared.SubItems[6].Text) > DateTime.Now && cleared.SubItems[5].Text == "0");
                // On Mono a balloon tip is a form; one made on a worker thread hangs the X11 driver.
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "BalloonWindow");
                // No open form needs Invoke, so every form, tips included, was created on the
                // test's own thread.
                Assert.All(Application.OpenForms.Cast<Form>(), f => Assert.False(f.InvokeRequired));
            }
        }

        [Fact]
        public void DeleteRemovesTheConnectionItsRecordsAndLogsButNotWhileRunning()
        {
            Show();
            // A local path of /tmp is enough here because no transfer runs.
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("gone", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            WELRITEC_ConnectInfoInfo other = TestUtil.NewConnect("kept", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            AddLog(cii, "log");
            main.BindConnectInfo();
            using (Dialogs dialogs = new Dialogs())
            {
                // While the row reads "1" the delete is refused with the single message "连接正在通信"
                // and both rows stay listed.
                Focus(cii).SubItems[2].Text = "1";
                TestUtil.Click(main, "删除ToolStripMenuItem");
                Assert.Equal(new[] { "连接正在通信" }, dialogs.Texts);
                Assert.Equal(2, List.Items.Count);
                Focus(cii).SubItems[2].Text = "0";
                TestUtil.Click(main, "toolStripButton2");
                // Once idle, the toolbar button asks for confirmation naming the connection; the
                // checks after the scope show the delete went through.
                Assert.Equal("确认要删除gone?", dialogs.Texts.Last());
            }
            Assert.Equal("kept", List.Items.Cast<ListViewItem>().Single().Text);
            // The connection record and its log entries go along with the row.
            Assert.Null(WELRITEC_ConnectInfo.Instance.FindById(cii));
            Assert.Empty(WELRITEC_LogInfo.Instance.FindByConnectID(cii.CI_ID));
        }

        [Fact]
        public void NewSiteAndModifyOpenTheSiteEditor()
        {
            Show();
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("edit", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            main.BindConnectInfo();
            Form opened = null;
            using (Dialogs dialogs = new Dialogs())
            {
                // The handler gets the form shown modally and closes it, so the click returns.
                dialogs.OnDialog = f => { opened = f; f.Close(); };
                TestUtil.Click(main, "新建ToolStripMenuItem");
            }
            Assert.IsType<ConnectManage>(opened);
            Focus(cii);
            // The modify command opens the editor modelessly: it is among the open forms after the
            // click returns, carrying the focused row's ID and name.
            TestUtil.Click(main, "修改ToolStripMenuItem");
            ConnectManage editor = Application.OpenForms.OfType<ConnectManage>().Single();
            Assert.Equal(cii.CI_ID, editor.currentConnectID);
            Assert.Equal("edit", TestUtil.Field<TextBox>(editor, "textBox_Name").Text);
            editor.Close();
        }

        /// <summary>
        /// Two connections with one log entry each, the first focused, so the view and clear
        /// commands can be told apart as acting on one connection or on all.
        /// </summary>
        private WELRITEC_ConnectInfoInfo TwoLoggedSitesFirstFocused()
        {
            Show();
            WELRITEC_ConnectInfoInfo one = TestUtil.NewConnect("one", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            AddLog(one, "first");
            AddLog(TestUtil.NewConnect("two", "/tmp", TransferDirection.Download, TransferMode.Diffrent), "second");
            main.BindConnectInfo();
            Focus(one);
            return one;
        }

        [Fact]
        public void ViewLogShowsTheFocusedConnectionsOrAllLogs()
        {
            WELRITEC_ConnectInfoInfo one = TwoLoggedSitesFirstFocused();
            // The menu item lists only the focused connection's single entry: its name, event,
            // text and result text "失败".
            TestUtil.Click(main, "查看日志ToolStripMenuItem");
            LogForm log = Application.OpenForms.OfType<LogForm>().Single();
            ListViewItem item = log.listView2.Items.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "one", "事件", "first", "失败" }, new[] { item.SubItems[0].Text, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text });
            log.Close();
            // The toolbar button lists the entries of both connections.
            TestUtil.Click(main, "toolStripButton4");
            log = Application.OpenForms.OfType<LogForm>().Single();
            Assert.Equal(2, log.listView2.Items.Count);
            log.Close();
        }

        [Fact]
        public void ClearLogDeletesTheFocusedConnectionsOrAllLogs()
        {
            WELRITEC_ConnectInfoInfo one = TwoLoggedSitesFirstFocused();
            using (Dialogs dialogs = new Dialogs())
            {
                // The menu item deletes only the focused connection's logs, and toolStripMenuItem9
                // then deletes the rest.
                TestUtil.Click(main, "清空日志RToolStripMenuItem");
                Assert.Empty(WELRITEC_LogInfo.Instance.FindByConnectID(one.CI_ID));
                Assert.Single(WELRITEC_LogInfo.Instance.FindAll());
                TestUtil.Click(main, "toolStripMenuItem9");
                Assert.Empty(WELRITEC_LogInfo.Instance.FindAll());
            }
        }

        [Fact]
        public void OptionsSaveTheAppConfigAndMainUsesIt()
        {
            Show();
            using (Dialogs dialogs = new Dialogs())
            {
                // The handler fills the options form as a user would and presses OK.
                dialogs.OnDialog = f =>
                {
                    TestUtil.Field<RadioButton>(f, "radioButton_OnlyWrong").Checked = true;
                    TestUtil.Field<CheckBox>(f, "checkBox_AutoStart").Checked = false;
                    TestUtil.Field<NumericUpDown>(f, "numericUpDown_BufferSize").Value = 1024;
                    TestUtil.Field<ComboBox>(f, "comboBox_LogUnit").SelectedIndex = 1;
                    TestUtil.Field<Button>(f, "button_OK").PerformClick();
                };
                TestUtil.Click(main, "选项ToolStripMenuItem");
            }
            // The saved record, Main's in-memory config and its _writelog and _logsize fields all
            // reflect the choices made in the form.
            WELRITEC_AppConfigInfo saved = WELRITEC_AppConfig.Instance.GetAppConfig();
            Assert.Equal(LogMode.OnlyLogWrongInfo, saved.AC_LogMode);
            Assert.Equal(StartMode.HandStart, saved.AC_StartMode);
            Assert.Equal(LogUnit.MB, saved.AC_LogUnit);
            Assert.Equal(1024, TestUtil.Field<WELRITEC_AppConfigInfo>(main, "appConfig").AC_BufferSize);
            Assert.Equal("1", TestUtil.Field<string>(main, "_writelog"));
            Assert.Equal("1", TestUtil.Field<string>(main, "_logsize"));
        }

        /// <summary>Whether Mono's X11 window of the main window is mapped (on screen).</summary>
        private bool Mapped()
        {
            // Lets a pending hide or show reach the window system before the flag is read.
            Application.DoEvents();
            // Hwnd is an internal type of Mono's WinForms, reached by reflection: ObjectFromHandle
            // maps the window handle to its Hwnd, whose Mapped property is read.
            Type hwnd = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
            return (bool)hwnd.GetProperty("Mapped").GetValue(hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { main.Handle }));
        }

        [Fact]
        public void WindowAndTrayCommandsHideShowAndExit()
        {
            Show();
            TestUtil.Click(main, "后台运行ToolStripMenuItem");
            // Both Visible and the X11 mapping are checked, so a window hidden in name but still
            // on screen fails.
            Assert.False(main.Visible || Mapped());
            TestUtil.Click(main, "显示窗口SToolStripMenuItem");
            Assert.True(main.Visible && Mapped());
            TestUtil.Click(main, "隐藏窗口HToolStripMenuItem");
            Assert.False(main.Visible || Mapped());
            // Calls the tray icon's double-click handler directly with null arguments.
            TestUtil.Call(main, "notifyIcon1_MouseDoubleClick", null, null);
            Assert.True(main.Visible && main.ShowInTaskbar);
            // Closing hides the window but keeps it alive; only the exit item disposes it.
            main.Close();
            Assert.False(main.Visible || Mapped());
            Assert.False(main.IsDisposed);
            TestUtil.Click(main, "退出QToolStripMenuItem");
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void ProgramStartsAndShowsTheMainWindow()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Runs the built program under mono from the test output folder, with stderr captured
            // so a crash's message becomes the failure text.
            Process p = Process.Start(new ProcessStartInfo("mono", "FtpFileSynchronizer.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Main's Load saves the first app config record through the options form.
                TestUtil.WaitFor(() => p.HasExited || WELRITEC_AppConfig.Instance.GetAppConfig() != null, 60);
                // Two more seconds after the config appears check that the program is still
                // running past start-up.
                Thread.Sleep(2000);
                Assert.False(p.HasExited, p.HasExited ? p.StandardError.ReadToEnd() : "");
            }
            finally
            {
                // Kills the program if it is still running, so it does not outlive the test.
                if (!p.HasExited) p.Kill();
            }
        }

        [Fact]
        public void ShownWindowListsTheConnectionsFromTheDatabase()
        {
            Show();
            // Five visible columns, and no rows until connections exist.
            Assert.Equal(new[] { "名称", "远端地址", "运行状态", "下次更新时间", "上次更新时间" }, List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Empty(List.Items);
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("site", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            TestUtil.Click(main, "toolStripButton3");
            ListViewItem row = List.Items.Cast<ListViewItem>().Single();
            // A row carries 23 sub-items, more than the five columns shown, so the model's other
            // fields ride along in the row.
            Assert.Equal(23, row.SubItems.Count);
            Assert.Equal(new[] { "site", "127.0.0.1", "0", "手动" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
            Assert.Equal(cii.CI_ID, row.SubItems[9].Text);
            // BuildModelFromListViewItem reads the row back into a model, and the port survives
            // the trip.
            Assert.Equal(cii.CI_Port, FtpShare.BuildModelFromListViewItem(row).CI_Port);
        }
    }
}
