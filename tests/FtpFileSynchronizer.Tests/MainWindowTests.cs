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
        private Main main;

        public MainWindowTests()
        {
            TestUtil.ClearDatabase();
        }

        public void Dispose()
        {
            if (main != null) main.Dispose();
        }

        private ListView List { get { return TestUtil.Field<ListView>(main, "listView1"); } }

        private void Show()
        {
            main = new Main();
            main.Show();
            Application.DoEvents();
        }

        [Fact]
        public void ProgramStartsAndShowsTheMainWindow()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Process p = Process.Start(new ProcessStartInfo("mono", "FtpFileSynchronizer.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Main's Load saves the first app config record through the options form.
                TestUtil.WaitFor(() => p.HasExited || WELRITEC_AppConfig.Instance.GetAppConfig() != null, 60);
                Thread.Sleep(2000);
                Assert.False(p.HasExited, p.HasExited ? p.StandardError.ReadToEnd() : "");
            }
            finally
            {
                if (!p.HasExited) p.Kill();
            }
        }

        [Fact]
        public void ShownWindowListsTheConnectionsFromTheDatabase()
        {
            Show();
            Assert.Equal(new[] { "名称", "远端地址", "运行状态", "下次更新时间", "上次更新时间" }, List.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Empty(List.Items);
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("site", "/tmp", TransferDirection.Download, TransferMode.Diffrent);
            TestUtil.Click(main, "toolStripButton3");
            ListViewItem row = List.Items.Cast<ListViewItem>().Single();
            Assert.Equal(23, row.SubItems.Count);
            Assert.Equal(new[] { "site", "127.0.0.1", "0", "手动" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));
            Assert.Equal(cii.CI_ID, row.SubItems[9].Text);
            Assert.Equal(cii.CI_Port, FtpShare.BuildModelFromListViewItem(row).CI_Port);
        }
    }
}
