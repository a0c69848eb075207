/*
 * Provides shared test infrastructure: resetting the SQLite database, reaching private form
 * members by reflection, pumping the message loop while waiting, answering modal dialogs from a
 * timer, and two local FTP servers. Parallel runs are turned off for the whole assembly because
 * the tests share one database and static state such as FtpHelper.currentStopConnectId and
 * Application.OpenForms. FtpServer runs a real vsftpd process on a fixed port. ListingServer
 * scripts its replies on a system-chosen port, so tests control exactly when listing bytes and
 * status lines arrive.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELRITEC.BLL;
using WELRITEC.Common;
using WELRITEC.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FtpFileSynchronizer.Tests
{
    /// <summary>
    /// Shared helpers: database reset, reflection into the forms, waiting while the message loop
    /// runs, and answering modal dialogs.
    /// </summary>
    public static class TestUtil
    {
        public static void ClearDatabase()
        {
            // The first NHibernate call builds the session factory, whose hbm2ddl creates the tables.
            WELRITEC_ConnectInfo.Instance.FindAll();
            // Borrows a pooled connection and gives it back after the deletes. The order removes
            // file and log rows, which refer to a connection, before the connections themselves.
            SQLiteConnection conn = SqliteConnectPool.Fetch();
            foreach (string table in new[] { "WELRITEC_FileInfo", "WELRITEC_LogInfo", "WELRITEC_ConnectInfo", "WELRITEC_AppConfig" })
            {
                new SQLiteCommand("delete from " + table, conn).ExecuteNonQuery();
            }
            SqliteConnectPool.Return(conn);
            // Resets this static so a value left by an earlier test does not carry over into the
            // next one.
            FtpHelper.currentStopConnectId = "";
        }

        public static T Field<T>(object owner, string name)
        {
            // Searches the object's runtime type for a public or private instance field. A
            // misspelt name makes GetField return null and fails with a NullReferenceException,
            // and a wrong T throws InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            // The args must match the method's parameters in order. Exceptions the method throws
            // arrive wrapped in TargetInvocationException.
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        public static void Click(object owner, string name)
        {
            // Raises the item's Click event as if the menu entry had been chosen.
            Field<ToolStripItem>(owner, name).PerformClick();
        }

        /// <summary>Runs the message loop until the condition holds; fails after the time limit.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                // The condition is tested before each pump, so a condition that already holds
                // returns at once. DoEvents lets timers and control events on this thread run, and
                // the 50 ms sleep keeps the loop from spinning.
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static WELRITEC_ConnectInfoInfo NewConnect(string name, string localPath, TransferDirection direction, TransferMode mode)
        {
            WELRITEC_ConnectInfoInfo cii = new WELRITEC_ConnectInfoInfo();
            cii.CI_ID = Guid.NewGuid().ToString();
            cii.CI_Name = name;
            cii.CI_IP = "127.0.0.1";
            // Points at FtpServer's fixed port, so a transfer for this connection can only succeed
            // while an FtpServer is running.
            cii.CI_Port = FtpServer.Port;
            cii.CI_LoginName = "anonymous";
            cii.CI_LoginPwd = "test";
            cii.CI_LocalPath = localPath;
            cii.CI_RemotePath = "/pub";
            cii.CI_TransferDirection = direction;
            cii.CI_TransferMode = mode;
            cii.CI_StartMode = StartMode.HandStart;
            cii.CI_TimeMode = TimeMode.TimeSpace;
            cii.CI_TimePoint = "00:00:00";
            cii.CI_TimeSpace = "00:00:00";
            cii.CI_DataClearEnable = DataClearEnable.Disable;
            cii.CI_DataClearTime = "00:00:00";
            // Formatted the same way as the editor's store time, so the two can be compared.
            cii.CI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
            WELRITEC_ConnectInfo.Instance.Add(cii);
            return cii;
        }

        public static string NewFolder()
        {
            // A random name under the system temp folder keeps runs and tests from sharing a
            // directory.
            string dir = Path.Combine(Path.GetTempPath(), "ffs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Answers the message boxes and modal dialogs a handler opens, from a timer that ticks inside
    /// their modal loop, and keeps the message texts.
    /// </summary>
    public class Dialogs : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread. A modal box runs its own message loop, so
        /// ticks keep arriving while the code that opened it is blocked.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// Given to every message box. It defaults to Yes so confirmations go ahead.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// A one-shot handler for the next visible modal form that is not a message box.
        /// </summary>
        public Action<Form> OnDialog;

        public Dialogs()
        {
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            // Copied with ToList because answering a form can close it and change OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || !f.Modal) continue;
                // Recognised by type name, with the text read from a field of that name, so this
                // depends on that form class keeping both names.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Texts.Add(TestUtil.Field<string>(f, "msgbox_text"));
                    // Setting DialogResult on a modal form closes it. That ends its loop and lets
                    // the blocked caller continue.
                    f.DialogResult = Answer;
                }
                else if (OnDialog != null)
                {
                    Action<Form> handler = OnDialog;
                    // Cleared before the call so the handler runs at most once, even if the form
                    // is still open on the next tick.
                    OnDialog = null;
                    handler(f);
                }
            }
        }

        public void Dispose()
        {
            // Stops the timer, so boxes opened after this are no longer answered.
            timer.Dispose();
        }
    }

    /// <summary>
    /// A vsftpd on 127.0.0.1, anonymous with write access under /pub; stopped by its process id.
    /// It converts line ends in ASCII mode, so a transfer that is not binary changes the file.
    /// </summary>
    public class FtpServer : IDisposable
    {
        /// <summary>
        /// A fixed port, so only one instance can listen at a time. NewConnect points connections
        /// at it.
        /// </summary>
        public const int Port = 2122;
        public readonly string Root;
        public readonly string Pub;
        private readonly Process process;

        public FtpServer()
        {
            Root = TestUtil.NewFolder();
            Pub = Path.Combine(Root, "pub");
            Directory.CreateDirectory(Pub);
            // The anonymous root is made read-only because vsftpd refuses a writable chroot root,
            // and pub is made writable to take uploads.
            Process.Start("chmod", "555 " + Root).WaitForExit();
            Process.Start("chmod", "777 " + Pub).WaitForExit();
            // Created because the config names it as secure_chroot_dir.
            Directory.CreateDirectory("/var/run/vsftpd/empty");
            string conf = Path.Combine(Path.GetTempPath(), "vsftpd-" + Guid.NewGuid().ToString("N") + ".conf");
            // background=NO keeps vsftpd in the foreground, so the started process is the server
            // itself and Kill stops it.
            File.WriteAllText(conf, "listen=YES\nlisten_address=127.0.0.1\nlisten_port=" + Port + "\nbackground=NO\n" +
                "anonymous_enable=YES\nanon_root=" + Root + "\nno_anon_password=YES\nwrite_enable=YES\n" +
                "anon_upload_enable=YES\nanon_mkdir_write_enable=YES\nanon_other_write_enable=YES\nanon_umask=022\n" +
                "local_enable=NO\npasv_address=127.0.0.1\nsecure_chroot_dir=/var/run/vsftpd/empty\nseccomp_sandbox=NO\n" +
                "ascii_upload_enable=YES\nascii_download_enable=YES\n");
            process = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { UseShellExecute = false });
            // Returns once a TCP connect to the port succeeds, and fails after 20 seconds.
            TestUtil.WaitFor(() =>
            {
                try { new System.Net.Sockets.TcpClient("127.0.0.1", Port).Close(); return true; }
                catch (System.Net.Sockets.SocketException) { return false; }
            }, 20);
        }

        public void Dispose()
        {
            // Waits for the exit so the port is free before the next server starts.
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// A one-client FTP server on 127.0.0.1 that accepts any login and answers each LIST with the
    /// next listing of Listings, written part by part a moment apart, then 226; with
    /// RepliesInOneSend, the listing first, then its 150 and 226 in one send.
    /// </summary>
    public class ListingServer : IDisposable
    {
        /// <summary>
        /// Each LIST takes one queued listing. Its parts are sent separately 200 ms apart, so the
        /// client receives the data in pieces.
        /// </summary>
        public readonly Queue<string[]> Listings = new Queue<string[]>();
        public bool RepliesInOneSend;
        /// <summary>
        /// Port 0 lets the system choose a free port, which is read back through Port.
        /// </summary>
        private readonly TcpListener control = new TcpListener(IPAddress.Loopback, 0);

        public int Port { get { return ((IPEndPoint)control.LocalEndpoint).Port; } }

        public ListingServer()
        {
            control.Start();
            // A background thread, so an unfinished Serve does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                // Only one client is ever accepted. When it disconnects, ReadLine returns null and
                // the thread ends.
                using (Socket client = control.AcceptSocket())
                using (StreamReader reader = new StreamReader(new NetworkStream(client)))
                {
                    Action<string> reply = text => client.Send(Encoding.ASCII.GetBytes(text + "\r\n"));
                    TcpListener data = null;
                    reply("220 ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Matches on the first word regardless of case; any unlisted command gets
                        // 200.
                        string command = line.Split(' ')[0].ToUpper();
                        if (command == "USER") reply("331 password");
                        else if (command == "PASS") reply("230 logged in");
                        else if (command == "CWD") reply("250 ok");
                        else if (command == "PASV")
                        {
                            data = new TcpListener(IPAddress.Loopback, 0);
                            data.Start();
                            int port = ((IPEndPoint)data.LocalEndpoint).Port;
                            // The data port is split into high and low bytes. For example, 50000
                            // gives 195,80, since 195*256+80 = 50000.
                            reply("227 Entering Passive Mode (127,0,0,1," + port / 256 + "," + port % 256 + ")");
                        }
                        else if (command == "LIST")
                        {
                            // In one-send mode the 150 is held back until after the data, and then
                            // 150 and 226 go in a single send.
                            if (!RepliesInOneSend) reply("150 listing");
                            using (Socket transfer = data.AcceptSocket())
                            {
                                foreach (string part in Listings.Dequeue())
                                {
                                    transfer.Send(Encoding.ASCII.GetBytes(part));
                                    Thread.Sleep(200);
                                }
                            }
                            // The data listener is stopped after each LIST, so the next listing
                            // needs a fresh PASV.
                            data.Stop();
                            reply(RepliesInOneSend ? "150 listing\r\n226 done" : "226 done");
                        }
                        else reply("200 ok");
                    }
                }
            }
            catch (SocketException) { }
            catch (IOException) { }
        }

        public void Dispose()
        {
            // Only the control listener is stopped. A client already connected keeps being served
            // until it closes.
            control.Stop();
        }
    }
}
