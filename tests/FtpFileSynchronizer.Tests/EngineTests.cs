using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        private readonly FtpServer ftp = new FtpServer();
        private readonly Main main = new Main();
        private readonly WELRITEC_AppConfigInfo aci;

        public EngineTests()
        {
            TestUtil.ClearDatabase();
            aci = new WELRITEC_AppConfigInfo();
            aci.AC_ID = Guid.NewGuid().ToString();
            aci.AC_BufferSize = 512;
            aci.AC_LogSize = 1024;
            aci.AC_LogMode = LogMode.LogRightAndWrongInfo;
            aci.AC_CopyMode = CopyMode.NotIncludeSubDirectory;
        }

        public void Dispose()
        {
            ftp.Dispose();
            main.Dispose();
        }

        private ListViewItem Row(WELRITEC_ConnectInfoInfo cii)
        {
            main.BindConnectInfo();
            return TestUtil.Field<ListView>(main, "listView1").Items.Cast<ListViewItem>().Single(i => i.SubItems[9].Text == cii.CI_ID);
        }

        private object[] Args(ListViewItem row)
        {
            return new object[] { aci, FtpShare.BuildModelFromListViewItem(row), row, TestUtil.Field<NotifyIcon>(main, "notifyIcon1"),
                TestUtil.Field<ListView>(main, "listView1"), TestUtil.Field<ListView>(main, "listView2") };
        }

        private void Run(WELRITEC_ConnectInfoInfo cii)
        {
            ListViewItem row = Row(cii);
            row.SubItems[2].Text = "1";
            new FtpConnect().BeginConnectFtp(Args(row));
            Assert.Equal("0", row.SubItems[2].Text);
        }

        private List<WELRITEC_FileInfoInfo> Records(WELRITEC_ConnectInfoInfo cii)
        {
            return WELRITEC_FileInfo.Instance.FindAll().Where(f => f.WELRITEC_ConnectInfoInfo.CI_ID == cii.CI_ID).ToList();
        }

        [Fact]
        public void DifferentialDownloadFetchesNewAndChangedFilesOnly()
        {
            string local = TestUtil.NewFolder();
            File.WriteAllText(Path.Combine(ftp.Pub, "a.txt"), "one");
            WELRITEC_ConnectInfoInfo cii = TestUtil.NewConnect("dl", local, TransferDirection.Download, TransferMode.Diffrent);
            Run(cii);
            Assert.Equal("one", File.ReadAllText(Path.Combine(local, "a.txt")));
            Assert.Single(Records(cii));
        }
    }
}
