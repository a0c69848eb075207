/*
 * Keeps a list of saved sync connections and starts their transfers and data clears on background
 * threads. BindConnectInfo loads listView1 from the database, putting every model field into
 * sub-items in the order FtpShare.BuildModelFromListViewItem reads them back. A one-second timer
 * compares each row's next-run text with the clock and starts FtpConnect.BeginConnectFtp or
 * FtpDataClear.DelOutTimeData, passing the config, the model, the row and both list views. A stop
 * request is the connection ID plus "|" appended to FtpHelper.currentStopConnectId. The class also
 * holds a raw-socket FTP client (Beginconnect, upload, download, Userload, Recvmessage) that reads
 * settings from conns.data, writes log.data and shows progress rows in listView2. Closing the
 * window only hides it to the tray icon.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Collections.Generic;
using WELRITEC.BLL;
using WELRITEC.Model;
namespace WELRITEC.WinForm
{
    /// <summary>
    /// Main window. Saved connections, sync records and logs are kept in the database through the
    /// BLL. A transfer runs on a worker thread, one per started connection.
    /// </summary>
    public class Main : System.Windows.Forms.Form
    {
        private int currentlisten = 0;
        private int maxlisten = 2;
        /// <summary>
        /// Name of the connection whose raw-socket transfer is to halt. stop() compares it with a
        /// connection name, trimmed and case-insensitively, and Beginconnect resets it to empty
        /// when that connection's run ends.
        /// </summary>
        private string stopconn = "";
        private string _localpath;
        private string log = "1";
        private delegate void delegatebegin(System.Net.Sockets.Socket s);
        private delegate void delepasv(string str);
        private delegate void delelist(string arg1,string arg2,Socket s);
        private delegate void delelisten(int s);
        private delegate void deleserevermana(string  arg1,string arg2,string arg3,Socket s);
        /// <summary>
        /// Set from the "port" value of the connection's section in conns.data just before the
        /// control connection opens. A non-numeric value makes Convert.ToInt32 throw, and that
        /// lands in the same catch as a refused connection.
        /// </summary>
        private int _Servercmdport ;//客户端命令接口端口
        /// <summary>
        /// Holds only the thread started most recently. Each sync or data clear start overwrites
        /// it, so it does not track earlier threads that are still running.
        /// </summary>
        private Thread _Tconnect;//检测线程
        private string _serverpath;//服务器访问路径
        /// <summary>
        /// The five settings below start with these defaults, and Systeminit and the options dialog
        /// replace them. _writelog "0" logs only successful transfers, "1" only failed ones and "2"
        /// both.
        /// </summary>
        private string _autostart = "0";
        private string _writelog= "2";
        /// <summary>
        /// "1" makes _kb a limit in megabytes for log.data and "0" a limit in kilobytes; writelog
        /// truncates the file once it reaches that size.
        /// </summary>
        private string _logsize = "0";
        private string _kb = "1";
        /// <summary>
        /// "1" makes upload and download recurse into subfolders; any other value handles only the
        /// top folder.
        /// </summary>
        private string _appchild = "1";
        /// <summary>
        /// High byte of the next port from Clientport. _Cipnumber2 holds the low byte.
        /// </summary>
        private string _Cipnumber1;
        private string _Cipnumber2;
        private Regex reg;
        /// <summary>
        /// 应用配置记录，交给每次同步和数据清理
        /// </summary>
        private WELRITEC_AppConfigInfo appConfig;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查看日志ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 窗口ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工具ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 后台运行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 前台运行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空日志RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 停止运行ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出QToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 显示窗口SToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 选项ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐藏窗口HToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 运行ToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem 软件帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 关于我们ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 站点ToolStripMenuItem;
        /// <summary>
        /// The designer-built controls and their event wiring all come from InitializeComponent;
        /// Main_Load then loads the settings and the rows.
        /// </summary>
        public Main()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 连接信息服务端
        /// </summary>
        /// <param name="s"></param>
        private void begin(Socket s)
        {
            // Sends a greeting made of a 220 code, a banner and the current time, then passes the
            // socket to server_command. Any exception from either call shuts down both directions
            // of the socket and closes it.
            Socket command = s; 
            //处理命令
            try
            {
                server_send(command, "220-WinSocket  1.0 FileCommand "+System.DateTime.Now);
                server_command(command);
            }
            catch
            {
                s.Shutdown(SocketShutdown.Both);
                s.Close();
            }
        }
        /// <summary>
        /// 连接FTP服务器并上传
        /// </summary>
        public  void Beginconnect()
        {
            // Runs one transfer for the focused listView1 row. It reads that row's settings from
            // conns.data, connects, logs in, then uploads or downloads according to the
            // "isupordown" setting. Every outcome is written to log.data and shown as a tray
            // balloon.
            string cserver = "";
            string cport = "";
            string cusername = "";
            string cpassword = "";
            string cpath = "";
            string ccontent = "";//用于读取所有内容
            string cconn = "";//连接
            string cupdate = "";//自动更新标识
            string cset = "";//自动更新设置
            string uptime = "";//上次更新时间
            string cuporown = "";//同步方向
            string cconvert = "";//文件相同是否跳过
            // Only the focused row is handled. Its last-run cell (4) is set to now, and its
            // next-run cell (3) is recomputed from that time and the schedule text in cell 5.
            foreach (ListViewItem myitem in this.listView1.Items)
            {
                if (myitem.Focused)
                {
                     myitem.SubItems[4].Text = DateTime.Now.ToString();
                    myitem.SubItems[3].Text = getupdate(myitem.SubItems[4].Text, myitem.SubItems[5].Text, myitem.SubItems[0].Text);
                    // The file is created empty when missing, so the reader below finds nothing
                    // rather than throwing.
                    FileInfo clientfile = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "/conns.data");//连接信息文件
                    if (!clientfile.Exists)
                    {
                        clientfile.Create().Close();
                    }
                    StreamReader myread = new StreamReader(clientfile.FullName);//读取连接信息
                    // conns.data is made of sections: a "[name]" header line followed by key=value
                    // lines up to the next header. Only the section whose header ends with the
                    // row's name is parsed.
                    while (!myread.EndOfStream)//连接数据库
                    {
                        Regex reg = new Regex(@"(\[" + myitem.SubItems[0].Text + @"\])$");//根据列表选中的连接名称，提取对应的连接数据
                        // When the inner loop stops on the next section's header, that line stays
                        // in ccontent. This test keeps it for the next pass instead of reading
                        // over it.
                        if (!reg.Match(ccontent).Success)
                        {
                            ccontent = myread.ReadLine();
                        }
                        if (reg.Match(ccontent).Success)
                        {
                            // The section name with its brackets removed. The loops below look up
                            // the row by this name.
                            cconn = ccontent.Replace("[", "").Replace("]", "");
                            if (myread.EndOfStream)
                            {
                                break;
                            }
                            ccontent = myread.ReadLine();
                            reg = new Regex(@"(\[.*\])$");
                            while (!reg.Match(ccontent).Success)
                            {
                                string[] temparray;
                                string ctemp = "";
                                // A line with more than one "=" builds its value from every piece
                                // after the key, each followed by "=". Lines without "=" are
                                // skipped.
                                temparray = ccontent.Split(("=").ToCharArray());
                                if (temparray.Length > 1)//如果有等于选项
                                {
                                    if (temparray.Length > 2)//如果后面带等于
                                    {
                                        for (int j = 1; j < temparray.Length; j++)//组合等于后的内容
                                        {
                                            ctemp += temparray[j] + "=";
                                        }
                                    }
                                    else
                                    {
                                        ctemp = temparray[1];
                                    }
                                    // Keys are compared after trimming and are case-sensitive.
                                    // Unknown keys are ignored, and a missing key leaves its
                                    // variable as an empty string.
                                    switch (temparray[0].Trim())
                                    {
                                        case "server": cserver = ctemp;
                                            break;
                                        case "port": cport = ctemp;
                                            break;
                                        case "username": cusername = ctemp;
                                            break;
                                        case "password": cpassword = ctemp;
                                            break;
                                        case "path": cpath = ctemp;
                                            break;
                                        case "update": cupdate = ctemp;
                                            break;
                                        case "set": cset = ctemp;
                                            break;
                                        case "addate": uptime = ctemp;
                                            break;
                                        case "isupordown": cuporown = ctemp;
                                            break;
                                        case "isconvert": cconvert = ctemp;
                                            break;
                                    }
                                }
                                if (!myread.EndOfStream)
                                {
                                    ccontent = myread.ReadLine();
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                    myread.Close();//关闭
                }
            }
            // A row already flagged "1" is running, so this call returns without connecting.
            // Otherwise the row is flagged "1" here, and the cleanup at the end sets it back to
            // "0".
            foreach (ListViewItem item in listView1.Items)//如果已连接，直接退出
            {
                if (item.SubItems[0].Text == cconn && item.SubItems[2].Text=="1")
                {
                    return;
                }
                if (item.SubItems[0].Text == cconn && item.SubItems[2].Text == "0")
                {
                    item.SubItems[2].Text = "1";
                }
            }
            notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "正在连接服务器...", ToolTipIcon.Info);
#region 开始连接
            Socket _CmdSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPHostEntry host;
            try
            {
                // A name that cannot be resolved is logged, shown as a balloon and returns the row
                // to "0". This return skips the cleanup at the end of the method.
                host = Dns.Resolve(cserver);
            }
            catch
            {
                writelog(System.DateTime.Now.ToString() + "|解析地址|无法解析服务器地址|失败", cconn);
                notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息", "无法解析服务器地址", ToolTipIcon.Error);
                foreach (ListViewItem item in listView1.Items)
                {
                    if (item.SubItems[0].Text == cconn)
                    {
                        item.SubItems[2].Text = "0";
                    }
                }

                return;
            }
            try
            {
                // Only the first resolved address is tried. A bad port number and a refused
                // connection both end in the catch below, which resets the row and returns.
                IPAddress ip = host.AddressList[0];
                _Servercmdport = Convert.ToInt32(cport);
                _CmdSocket.Connect(ip, _Servercmdport);//客户端连接
                writelog(System.DateTime.Now.ToString () + "|服务器连接|服务器连接成功|成功", cconn);
                notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "服务器连接成功", ToolTipIcon.Info);
            }
            catch 
            {
                writelog(System.DateTime.Now.ToString () + "|服务器连接|服务器拒绝连接|失败",cconn);
                notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息", "服务器拒绝连接", ToolTipIcon.Error);
                foreach (ListViewItem item in listView1.Items)
                {
                    if (item.SubItems[0].Text == cconn)
                    {
                        item.SubItems[2].Text = "0";
                    }
                }
                return;
            }
            string meg = "";
            try
            {
                // A server's first reply has to carry code 220. Any other code is logged as a
                // failed connection, and the cleanup still runs afterwards.
                meg = Recvmessage(_CmdSocket,cconn);
                if (getmessagenumber (meg)!="220")//检验首消息
                {
                    writelog(System.DateTime.Now.ToString() + "|服务器连接|连接失败|失败",cconn );
                    notifyIcon1.ShowBalloonTip(2000,  cconn + "错误信息","服务器拒绝连接", ToolTipIcon.Error);
                }
                else
                {
                    // The code is cut off, and the first word of the banner, in lower case, picks
                    // the listing format. For example "220 Serv-U FTP Server ready" gives
                    // "serv-u", and a banner starting "Microsoft" gives "microsoft".
                    string ftpserver = getftpserver(meg).Trim().ToLower();                   
                    string[] temparray=ftpserver .Split((" " ).ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                    if (temparray.Length > 0)
                    {
                        switch (temparray[0])
                        {
                            // Serv-U lists files in Unix ls -l columns, which download parses as
                            // nine fields.
                            case "serv-u":
                                {
                                //serv-u 的录入
                                    if (Userload(cusername, cpassword, _CmdSocket, cconn))//用户验证
                                    {
                                        // "isupordown" equal to "0" uploads the local folder; any
                                        // other value downloads into it.
                                        if ((cuporown == "0"))
                                        {
                                            upload(cpath, _CmdSocket, cconn, cconvert, "serv-u");//上传
                                            writelog(System.DateTime.Now.ToString() + "|文件上传|上传完成|成功", cconn);
                                            notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "上传同步完成", ToolTipIcon.Info);
                                        }
                                        else
                                        {
                                            download(cpath, _CmdSocket, cconn, cconvert, "serv-u");//下载
                                            writelog(System.DateTime.Now.ToString() + "|文件下载|下载完成|成功", cconn);
                                            notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "下载同步完成", ToolTipIcon.Info);
                                        }
                                    }
                                    else
                                    {
                                        writelog(System.DateTime.Now.ToString() + "|用户登录|用户或密码不正确|失败",cconn);
                                         notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息", "用户或密码不正确", ToolTipIcon.Error);
                                    }
                                }
                                //serv-u 结束
                                break;
                            // The Microsoft branch differs only in the format name it passes on,
                            // which makes download parse DOS-style "date time <DIR>|size name"
                            // listings.
                            case "microsoft":
                                {
                                    //iis ftp开始
                                    if (Userload(cusername, cpassword, _CmdSocket, cconn))//用户验证
                                    {
                                        if ((cuporown == "0"))
                                        {
                                            upload(cpath, _CmdSocket, cconn, cconvert, "microsoft");//上传
                                            writelog(System.DateTime.Now.ToString() + "|文件上传|上传完成|成功", cconn);
                                            notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "上传同步完成", ToolTipIcon.Info);
                                        }
                                        else
                                        {
                                            download(cpath, _CmdSocket, cconn, cconvert, "microsoft");//下载
                                            writelog(System.DateTime.Now.ToString() + "|文件上传|上传完成|成功", cconn);
                                            notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "上传同步完成", ToolTipIcon.Info);
                                        }
                                    }
                                    else
                                    {
                                        writelog(System.DateTime.Now.ToString() + "|用户登录|用户或密码不正确|失败", cconn);
                                        notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息", "用户或密码不正确", ToolTipIcon.Error);
                                    }
                                    //IIs ftp结束
                                }
                                break;
                            // Any other banner is treated like Serv-U. An exception inside this
                            // branch is logged as an unknown server and is not passed on to the
                            // outer catch.
                            default:
                                {
                                    //按serv-u处理
                                    try
                                    {
                                        if (Userload(cusername, cpassword, _CmdSocket, cconn))//用户验证
                                        {
                                            if ((cuporown == "0"))
                                            {
                                                upload(cpath, _CmdSocket, cconn, cconvert, "serv-u");//上传
                                                writelog(System.DateTime.Now.ToString() + "|文件上传|上传完成|成功", cconn);
                                                notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "上传同步完成", ToolTipIcon.Info);
                                            }
                                            else
                                            {
                                                download(cpath, _CmdSocket, cconn, cconvert, "serv-u");//下载
                                                writelog(System.DateTime.Now.ToString() + "|文件上传|上传完成|成功", cconn);
                                                notifyIcon1.ShowBalloonTip(2000, cconn + "信息", "上传同步完成", ToolTipIcon.Info);
                                            }
                                        }
                                        else
                                        {
                                            writelog(System.DateTime.Now.ToString() + "|用户登录|用户或密码不正确|失败", cconn);
                                            notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息", "用户或密码不正确", ToolTipIcon.Error);
                                        }
                                                
                                    }
                                    catch
                                    {
                                         writelog(System.DateTime.Now.ToString() + "|连接服务器|未知FTP服务器|失败", cconn);
                                         notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息",  "未知FTP服务器", ToolTipIcon.Error);
                                    }                                
                                }
                                break;
                        }
                    }
                    else
                    {
                        // A banner with no word after the code cannot pick a listing format, so
                        // nothing is transferred.
                        writelog(System.DateTime.Now.ToString() + "|连接服务器|未知FTP服务器|失败", cconn);
                        notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息",  "未知FTP服务器", ToolTipIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                writelog(System.DateTime.Now.ToString() + "|连接中断|" +ex.ToString ()+ "|失败", cconn);
                notifyIcon1.ShowBalloonTip(2000, cconn + "错误信息", "连接中断", ToolTipIcon.Error);

            }
#endregion
            // Cleanup always runs, on both success and failure. It clears the running flag, clears
            // this connection's own stop request so its next run is not cancelled at once, records
            // the run time in conns.data, and removes this connection's progress rows.
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.SubItems [0].Text==cconn)
                {
                    if (stop(cconn))
                    {
                        stopconn = "";
                    }
                    item.SubItems[2].Text = "0";
                    writeaddate(cconn, System.DateTime.Now.ToString());
                }
            }
            // Removes this connection's progress rows from listView2, including any left by a
            // transfer that was cut short.
            delproc(cconn);
            // The control socket is closed only while it is still connected.
            if (_CmdSocket.Connected)
            {
                _CmdSocket.Close();
            }
        }
        /// <summary>
        /// 服务器端检验用户合法
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool checkuser( string user,string pwd,ref string path)
        {
           // Checks a user name and password against user.data, two folders above the application
           // folder. On success, path receives the full path of the user's folder.
           bool  result = false;
           bool finduser = false;
           bool checkpwd = false;
            // A line with text in square brackets anywhere in it ends the user's section.
            Regex reg = new Regex(@"\[.*\]");
            Match dept = null;
           FileInfo userfile=new FileInfo (AppDomain.CurrentDomain.BaseDirectory +@"..\..\user.data" );//连接信息文件
           if (!userfile.Exists )
           {
               userfile.Create().Close();
           }
           StreamReader myread = new StreamReader(userfile.FullName );//读取连接信息
           string ccontent="";
           while (!myread.EndOfStream)
           {
               // Each line is trimmed and lower-cased before it is compared with "[" + user + "]",
               // so only a user name given in lower case can match.
               if (myread.ReadLine().Trim().ToLower ()=="["+user+"]")
               {
                   finduser = true;
                   ccontent = myread.ReadLine();
                   dept = reg.Match(ccontent);
                   while (!dept.Success)
                   {
                       string[] temparray=ccontent.Split("=".ToCharArray());
                       // The password is compared without regard to case. The "path" key counts
                       // only when it names a folder that exists; that folder's full path is then
                       // written to the ref parameter.
                       if (temparray[0].Trim().ToLower() == "pwd" && temparray[1].Trim().ToLower() == pwd.ToLower())
                           checkpwd = true;
                       if (temparray[0].Trim().ToLower() == "path")
                       {
                           DirectoryInfo tpath = new DirectoryInfo(temparray[1].Trim().ToLower());
                           if (tpath.Exists)
                           {
                               path = tpath.FullName;
                           }
                       }
                       if (!myread .EndOfStream )
                       {
                           ccontent = myread.ReadLine().Trim();
                           dept = reg.Match(ccontent);
                       }
                       else
                           break;
                       // The method returns true as soon as the user, a matching password and a
                       // non-empty path have all been found. If the section ends without all
                       // three, the scan goes on and the method returns false at the end.
                       if (finduser && checkpwd != false&&path !="")
                       {
                           result = true;
                           finduser = false;
                           checkpwd = false;
                           myread.Close();
                           return result;
                       }
                   }

               }
           }
           myread.Close();
           return result;
        }
        /// <summary>
        /// 重新规划客户端通讯端口
        /// </summary>
        /// <returns></returns>
        private string Clientport()
        {
            // The pair _Cipnumber1/_Cipnumber2 is a port's high and low byte and moves up by one
            // on each call. When both reach 255 it starts again at 4,0, and the increment below
            // then makes that 4,1, which is port 1025.
            if (Convert.ToInt32(_Cipnumber1) >= 255 && Convert.ToInt32(_Cipnumber2) >= 255)
            {
                _Cipnumber1 = "4";
                _Cipnumber2 = "0";
            }
            if (Convert.ToInt32(_Cipnumber2) >= 255)
            {
                _Cipnumber1 = (Convert.ToInt32(_Cipnumber1) + 1).ToString();
                _Cipnumber2 = "0";
            }
            else
            {
                _Cipnumber2 = (Convert.ToInt32(_Cipnumber2) + 1).ToString();
            }

            string ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();//获得本机远程ip
            string[] iparry = ip.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Every part of the address comes from splitting on ".", so the first address in the
            // host entry has to be an IPv4 address for four parts to exist.
            return iparry[0] + "," + iparry[1] + "," + iparry[2] + "," + iparry[3] + "," + _Cipnumber1 + "," + _Cipnumber2;
        }
    
        /// <summary>
        /// 调用新建站点窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void clientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ConnectManage is given this form before the dialog is built. The dialog is modal, so
            // this handler waits until it is closed.
            ConnectManage.SetOuterForm(this);
            ConnectManage Newconn = new ConnectManage();
            Newconn.ShowDialog();
        }
        /// <summary>
        /// 发送上目录命令
        /// </summary>
        /// <param name="parentpath">根目录</param>
        /// <param name="currentpath">当前目录</param>
        private void cmd_cdup(string parentpath, ref string currentpath)
        {
            // Moves currentpath one folder up unless it already equals parentpath (trimmed, any
            // case). A user at the root therefore stays at the root.
            if (parentpath.ToLower().Trim() != currentpath.Trim().ToLower())
            {
                DirectoryInfo tpath = new DirectoryInfo(currentpath);
                currentpath = tpath.Parent.FullName;
            }
        }
        /// <summary>
        /// 改变目录
        /// </summary>
        /// <param name="parentpath">要改变的目录</param>
        /// <param name="path">当前根目录</param>
        /// <param name="arg">相对方位</param>
        private int cmd_cwd(string parentpath, ref string path, string arg)
        {
            // A lone "/" or "\" resets path to the root and returns 0. Any other argument is taken
            // relative to the current path: an existing folder becomes the new path and returns 0,
            // and a missing one returns 1 and leaves path unchanged.
            if (arg.Replace("/", @"\") == @"\")//查看是否命令有/
            {
                path = parentpath;
                return 0;
            }
            else
            {
                DirectoryInfo tpath = new DirectoryInfo(path + @"\" + arg);
                if (tpath.Exists)
                {
                    path = tpath.FullName;
                    return 0;
                }
                else
                    return 1;
            }
        }
        /// <summary>
        /// 目录显示
        /// </summary>
        /// <param name="ipport">用户信息</param>
        /// <param name="path">当前位置</param>
        private void  cmd_list(string ipport,string path,Socket datasocket)
        {
            // Builds a text listing with one line per entry, ended by CRLF. Folders are shown as
            // "time <dir> name" and files as "time size name".
            string message = "";
            DirectoryInfo tpath = new DirectoryInfo(path);
            if (tpath.Exists)
            {
                DirectoryInfo[] dir = tpath.GetDirectories();
                for (int i = 0; i < dir.Length; i++)
                {
                 // Folders named recycled or recycler, and System Volume Information (spaces
                 // removed), are left out, in any case.
                 if (dir[i].Name.ToLower () !="recycled" && dir[i].Name.ToLower()!="recycler" && dir [i].Name.ToLower().Replace (" ","")!="systemvolumeinformation" )
	                {
			                 message += dir[i].LastWriteTime.ToString() + " <dir> " + dir[i].Name + "\r\n";	                    
		                    
	                }
                }
                FileInfo[] file = tpath.GetFiles();
                for (int j = 0; j < file.Length; j++)
                {
                    message += file[j].LastWriteTime.ToString() + " " + file[j].Length.ToString() + " " + file[j].Name + "\r\n";
                }
            }
         
            // The listing is sent in the system ANSI code page. The data socket is then shut down
            // and closed even when the path did not exist and the message is empty. Send errors
            // are ignored.
            Socket _CmdSocket = datasocket;
            try             { _CmdSocket.Send(Encoding.Default.GetBytes(message)); }
            catch { }
            _CmdSocket.Shutdown(SocketShutdown.Both);
            _CmdSocket.Close();
        }
        /// <summary>
        /// 建立文件夹
        /// </summary>
        /// <param name="path">当前位置</param>
        /// <param name="arg">参数</param>
        private int cmd_mkd(string path, string arg)
        {
            // Returns 0 when the subfolder was created, 1 when it already exists and 2 when the
            // current folder does not exist.
            string ttpath = path;
            int result = 0;
            DirectoryInfo tpath = new DirectoryInfo(ttpath);
            if (tpath.Exists)
            {
                DirectoryInfo ttpath1 = new DirectoryInfo(ttpath + @"\" + arg);
                if (!ttpath1.Exists)
                {
                    ttpath1.Create();
                    return result;
                }
                else
                    return 1;
            }
            else
                return 2;
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="ipport">用户信息</param>
        /// <param name="path">当前位置</param>
        /// <param name="file">文件参数</param>
        /// <param name="retr">用户端口</param>
        private void  cmd_retr(string ipport,string path,string file,Socket retr)
        {
            // Only a file that exists is streamed. It is read in 512-byte blocks and sent over
            // retr, and then both the file and the socket are closed.
            FileInfo tpath = new FileInfo(path +@"\"+ file);
            if (tpath.Exists)
            {
                byte[] datasend = new byte[512];
                int sendsize = 0;
                FileStream fs = new FileStream(path + @"\" + file, FileMode.Open);
                fs.Seek(0, SeekOrigin.Begin);
                sendsize = fs.Read(datasend, 0, datasend.Length);
                while (sendsize > 0)
                {
                    retr.Send(datasend);
                    sendsize = fs.Read(datasend, 0, datasend.Length);
                }
                fs.Close();
                retr.Shutdown(SocketShutdown.Both);
                retr.Close();
            }
        }
        /// <summary>
        /// 从数据库绑定连接列表，子项顺序与FtpShare.BuildModelFromListViewItem一致
        /// </summary>
        public void BindConnectInfo()
        {
            // A row whose sync (2) or data clear (5) is running is kept as it is, since its run
            // still writes to that row.
            Dictionary<string, ListViewItem> running = new Dictionary<string, ListViewItem>();
            // The dictionary key is the connection ID in sub-item 9, so running rows are matched
            // by ID and not by name.
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.SubItems[2].Text == "1" || item.SubItems[5].Text == "1")
                {
                    running[item.SubItems[9].Text] = item;
                }
            }
            // A row whose ID is no longer in the database is dropped even if it was running. A
            // running row that is still there is put back as the same object, so the worker thread
            // keeps updating a row that is on screen.
            listView1.Items.Clear();
            foreach (WELRITEC_ConnectInfoInfo cii in WELRITEC_ConnectInfo.Instance.FindAll())
            {
                if (running.ContainsKey(cii.CI_ID))
                {
                    listView1.Items.Add(running[cii.CI_ID]);
                    continue;
                }
                // 23 sub-items: 0 name, 1 IP, 2 run flag, 3 next sync, 4 last run, 5 clear flag, 6
                // next clear, 7 clear time, 8 clear enabled, 9 ID, then 10 filter, 11 local path,
                // 12 login, 13 password, 14 port, 15 remote path, 16 start mode, 17 store time, 18
                // time mode, 19 time point, 20 time space, 21 direction, 22 transfer mode. The
                // list shows only the first five columns.
                listView1.Items.Add(new ListViewItem(new string[] { cii.CI_Name, cii.CI_IP, "0", FtpShare.GetNextHappenTime(cii), cii.CI_LastRunTime,
                    "0", FtpShare.GetNextDataClearHappenTime(cii), cii.CI_DataClearTime, ((int)cii.CI_DataClearEnable).ToString(), cii.CI_ID,
                    cii.CI_FileFilter, cii.CI_LocalPath, cii.CI_LoginName, cii.CI_LoginPwd, cii.CI_Port.ToString(), cii.CI_RemotePath,
                    ((int)cii.CI_StartMode).ToString(), cii.CI_StoreTime, ((int)cii.CI_TimeMode).ToString(), cii.CI_TimePoint, cii.CI_TimeSpace,
                    ((int)cii.CI_TransferDirection).ToString(), ((int)cii.CI_TransferMode).ToString() }));
            }
        }
        /// <summary>
        /// 在后台线程中同步一个未运行的连接
        /// </summary>
        private void RunConnectInfo(ListViewItem item)
        {
            // This guard stops a second thread from starting for the same row. Without it, the
            // timer would start one on every tick for as long as the next-run time lies in the
            // past.
            if (item.SubItems[2].Text == "1")
            {
                return;
            }
            // The flag is set on the UI thread before the thread starts, so the next timer tick
            // already sees the row as running.
            item.SubItems[2].Text = "1";
            WELRITEC_ConnectInfoInfo cii = FtpShare.BuildModelFromListViewItem(item);
            // Removes this ID's earlier stop request ("ID|"). Otherwise a stop left over from the
            // previous run would cancel this one at once.
            FtpHelper.currentStopConnectId = FtpHelper.currentStopConnectId.Replace(cii.CI_ID + "|", "");
            _Tconnect = new Thread(new ParameterizedThreadStart(new FtpConnect().BeginConnectFtp));
            _Tconnect.IsBackground = true;
            // The object array is the thread argument, and its element order is the order
            // BeginConnectFtp receives. The options dialog can later replace the appConfig field,
            // but this thread keeps the object in the array.
            _Tconnect.Start(new object[] { appConfig, cii, item, notifyIcon1, listView1, listView2 });
        }
        /// <summary>
        /// 删除连接及其文件记录和日志
        /// </summary>
        private void DeleteConnectInfo(string cid)
        {
            // The model only needs its ID for the delete. The connection, its file records and its
            // logs are removed by the same ID, and then the list is reloaded.
            WELRITEC_ConnectInfoInfo cii = new WELRITEC_ConnectInfoInfo();
            cii.CI_ID = cid;
            WELRITEC_ConnectInfo.Instance.Delete(cii);
            WELRITEC_FileInfo.Instance.DeleteFileInfo(cid);
            WELRITEC_LogInfo.Instance.DeleteByConnectID(cid);
            BindConnectInfo();
        }
        /// <summary>
        /// 显示日志，cid为空时显示全部
        /// </summary>
        private void ShowLogInfo(string cid)
        {
            // The form is shown first and then filled. An empty cid lists all logs; any other cid
            // lists only that connection's logs, with the result column shown as 成功 or 失败.
            LogForm mylogform = new LogForm();
            mylogform.Show();
            foreach (WELRITEC_LogInfoInfo lii in (cid == "" ? WELRITEC_LogInfo.Instance.FindAll() : WELRITEC_LogInfo.Instance.FindByConnectID(cid)))
            {
                mylogform.listView2.Items.Add(new ListViewItem(new string[] { lii.WELRITEC_ConnectInfoInfo.CI_Name, lii.LI_Time, lii.LI_EventType, lii.LI_EventDes, lii.LI_EventResult == EventResult.Succeed ? "成功" : "失败" }));
            }
        }
        /// <summary>
        /// 绑定连接列表
        /// </summary>
        public void connbind()
        {
            // Reloads listView1 from conns.data in the six-column form name, server, run flag,
            // next update, last update, schedule. This is the file-based counterpart of
            // BindConnectInfo.
            string[] temarry1;
            FileInfo tpath;
            // The lock covers only the creation of the FileInfo; the file is read outside it.
            lock (this) { tpath = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "/conns.data"); }
            if (!tpath.Exists)
            {
                tpath.Create().Close();
            }
            Regex reg = new Regex(@"(\[.*\])$");
            System.Collections.ArrayList conlist = new ArrayList();//存放转换后的数值
            StreamReader myread = new StreamReader(tpath.FullName);//读取连接信息
            string cconn = "";//连接
            string cserver = "";
            string cnames = "";
            string cport = "";
            string cusername = "";
            string cpassword = "";
            string cpath = "";
            string caddate = "";
            string ctemp = "";//用于读取所有内容
            string cupdate = "";//自动更新标识
            string cset = "";//自动更新设置
            int length = 0;
            while (!myread.EndOfStream)
            {
                if (!reg.Match(cconn).Success)
                {
                    cconn = myread.ReadLine();
                }
                if (reg.Match(cconn).Success)//列表信息
                {
                    length++;//记录连接数
                    cnames = cconn.Replace("[", "").Replace("]", "");//列表数据
                    if (myread.EndOfStream)
                    {
                        break;
                    }
                    cconn = myread.ReadLine();
                    // Reads key lines until the next section header. That header stays in cconn,
                    // and the outer loop picks it up on its next pass.
                    while (!reg.Match(cconn).Success)//参数
                    {
                        ctemp = "";
                        temarry1 = cconn.Split("=".ToCharArray());
                        if (temarry1.Length > 1)//如果有等于选项
                        {
                            if (temarry1.Length > 2)//如果后面带等于
                            {
                                for (int j = 1; j < temarry1.Length; j++)//组合等于后的内容
                                {
                                    ctemp += temarry1[j] + "=";
                                }
                            }
                            else
                            {
                                ctemp = temarry1[1];
                            }
                            switch (temarry1[0].Trim())
                            {
                                case "server":
                                    cserver = ctemp;
                                    break;
                                case "port":
                                    cport = ctemp;
                                    break;
                                case "username":
                                    cusername = ctemp;
                                    break;
                                case "password":
                                    cpassword = ctemp;
                                    break;
                                case "path":
                                    cpath = ctemp;
                                    break;
                                case "addate":
                                    caddate = ctemp;
                                    break;
                                case "update":
                                    cupdate = ctemp;
                                    break;
                                case "set":
                                    cset = ctemp;
                                    break;

                            }
                        }
                        if (!myread.EndOfStream)
                        {
                            cconn = myread.ReadLine();
                        }
                        else
                        {
                            break;
                        }
                    }
                    // The schedule text given to getupdate is cset and cupdate joined with ":".
                    // getupdate needs exactly three ":"-separated parts; anything else makes the
                    // row manual ("手动").
                    string[] datarow ={ cnames, cserver, "0", getupdate(caddate ,cset+":"+cupdate,cnames),caddate,cset+":"+cupdate};
                    conlist.Add(datarow);
                }
            }
            myread.Close();
            // A row already marked as running keeps its "1" in the rebuilt list. Names are
            // compared trimmed and without regard to case.
            foreach (ListViewItem item1 in listView1.Items)
            {
                for (int j = 0; j < conlist.Count; j++)
                {
                    if (((string[])conlist[j])[0].Trim().ToLower() == item1.SubItems[0].Text.Trim().ToLower() && item1.SubItems[2].Text.Trim() == "1")
                    {
                        ((string[])conlist[j])[2]= "1";
                    }
                }
            }
            listView1.Items.Clear();
            for (int i = 0; i < conlist.Count; i++)//连接列表
            {
               ListViewItem item = new ListViewItem((string[])conlist[i]);          
                listView1.Items.Add(item);
            }
        }
        /// <summary>
        /// 建立一个新的连接
        /// </summary>
        /// <param name="ip">连接ip</param>
        /// <param name="port">连接端口</param>
        /// <returns></returns>
        private Socket Createnewsocket(string conn, string ip, int port)
        {
            // Opens a blocking IPv4 TCP connection; connection errors are thrown to the caller.
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.Connect(ip, port);
            return s;
        }
        /// <summary>
        /// 数据通道
        /// </summary>
        /// <param name="ipport"></param>
        private Socket datalisten(string ipport)
        {
            // Expects "a,b,c,d,hi,lo" and listens on port hi*256+lo on every local interface.
            // Example: "...,19,137" gives 19*256+137 = 5001. The call blocks until one client
            // connects, and that socket is returned.
            string[] tempip = ipport.Split(",".ToCharArray(), StringSplitOptions.None);//分解传来的参数,获得服务器ip
            int port = Convert.ToInt32(tempip[4]) * 256 + Convert.ToInt32(tempip[5]);
            TcpListener tl = new TcpListener(Convert.ToInt32(port));
            tl.Start();
            Socket s = tl.AcceptSocket();
            return s;
        }
        /// <summary>
        /// 删除一个连接
        /// </summary>
        /// <param name="Editconn">编号</param>
        private void deleconn(string editconn)
        {
            // Removes section [editconn] and all its key lines from conns.data, writes the file
            // back and reloads the list. The lock serializes this with the other methods that lock
            // this form while reading or writing the data files.
            lock (this)
            {
                FileInfo tpath = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "/conns.data");
                if (!tpath.Exists)
                {
                    tpath.Create().Close();
                }
                StreamReader myread = new StreamReader(tpath.FullName);
                myread.BaseStream .Seek (0,SeekOrigin.Begin );
                string datain = myread.ReadToEnd();
                myread.Close();
                Regex reg = new Regex(@"(\[" + editconn + @"\])$");
                // Splitting on CR and LF with empty entries removed also drops blank lines. When
                // the file is written back, every kept line ends with CRLF.
                string[] conarry = datain.Split(("\r\n").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                datain = "";
                for (int i = 0; i < conarry.Length; i++)
                {
                    string tempstr = conarry[i];
                    // On the matching header, the inner loop blanks that header and each following
                    // line until the next header. The loop index stays on that next header, which
                    // is then kept. Blanked lines add nothing to the output.
                    if (reg.Match(tempstr).Success)
                    {
                        conarry[i] = "";
                        for (int k = i; k < conarry.Length; k++)
                        {
                            i = k;
                            tempstr = conarry[i];
                            Regex header = new Regex(@"(\[.*\])$");
                            if (header.Match(tempstr).Success)
                            {
                                break;
                            }
                            else
                            {
                                conarry[i] = "";
                                datain += conarry[i];
                            }
                        }
                    }
                    datain += conarry[i] + "\r\n";
                }
                StreamWriter mywirte = new StreamWriter(tpath.FullName );
                mywirte.BaseStream.Seek(0, SeekOrigin.Begin);
                // The StreamWriter opens the file for overwrite, so only the rebuilt text remains.
                // Trim drops the CRLF left after the last kept line.
                mywirte.Write(datain.Trim());
                mywirte.Close();
                connbind();
            }
        }
        /// <summary>
        /// 删除日志
        /// </summary>
        /// <param name="conn"></param>
        private void dellog(string conn)
        {
            // With a name, drops every log line whose first "|" field matches it, trimmed and
            // without regard to case. With an empty name, clears the whole file. The file is read
            // in full and then rewritten.
            lock (this)
            {
                string logcontext = "";
                StreamReader myread = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "/log.data");
                myread.BaseStream.Seek(0, SeekOrigin.Begin);
                logcontext = myread.ReadToEnd();
                myread.Close();
                if (conn.Trim() != "")
                {
                    string[] logarry = logcontext.Split(("\r\n").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < logarry.Length; i++)
                    {
                        string[] temparry = logarry[i].Split(("|").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (temparry.Length > 0 && temparry[0].Trim().ToLower() == conn.Trim().ToLower())
                        {
                            logarry[i] = "";
                        }
                    }
                    logcontext = "";
                    for (int i = 0; i < logarry.Length; i++)
                    {
                        if (logarry[i] != "")
                            logcontext += logarry[i] + "\r\n";
                    }
                }
                else
                {
                    logcontext = "";
                }
                StreamWriter mywrite = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "/log.data");
                mywrite.BaseStream.Seek(0, SeekOrigin.Begin);
                mywrite.WriteLine(logcontext);
                mywrite.Close();
            }
        }
        /// <summary>
        /// 上传或下载时删除进程
        /// </summary>
        /// <param name="conn"></param>
        private void delproc(string conn)
        {
            // Each progress row whose first column matches the connection name is removed, trimmed
            // and compared without regard to case.
            foreach (ListViewItem item in listView2.Items)
            {
                if (item.SubItems[0].Text.Trim().ToLower()==conn.Trim().ToLower())
                {
                    item.Remove();
                }
            }

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="localpath">本地路径</param>
        /// <param name="_CmdSocket">控制口</param>
        /// <param name="conn">连接名称</param>
        private void  download(string localpath,Socket _CmdSocket,string conn,string isconvert,string ftpserver)
        {
            // Mirrors the remote current folder into localpath. It takes one listing, downloads
            // the plain files in it, then, when subfolders are enabled, enters each remote
            // subfolder and calls itself. The caller has to be logged in and in the remote folder
            // that matches localpath.
            string[] filesfolder;
            int j;
            string[] temparray2;
            FileInfo myfile = null;
            bool issize = false;
            // The listing is fetched in ASCII mode; downloadfile switches to binary (type i) for
            // each file.
            Excutecmd(_CmdSocket, "type a\r\n");//发送文件类型
            Recvmessage(_CmdSocket,conn);
            Excutecmd(_CmdSocket,"pasv\r\n");//进入被动模式
            string tempdata = Recvmessage(_CmdSocket,conn);//获得被动模式返回参数
            // The PASV reply gives the data address and port. The listing is read until the server
            // closes that connection.
            Socket s = Createnewsocket(conn, getserverip(tempdata), Serverport(tempdata));//目录读取socket
            Excutecmd(_CmdSocket, "list\r\n");//读取本目录信息
            string listdata = RecvData(s);
            s.Close(); s = null;
            // If the first reply after LIST is not 226, it is taken as the preliminary 150 or 125,
            // and the completion reply is read as well so the control channel stays in step.
            if(getmessagenumber (Recvmessage(_CmdSocket,conn))!="226")
            {
                Recvmessage(_CmdSocket,conn);
            }
            #region iis ftp 文件
            if (ftpserver=="microsoft")
            {
                // DOS-style lines: token 0 is the date, 1 the time, 2 either "<DIR>" or the size,
                // and the rest the name. Split on spaces with empty entries removed, name tokens
                // are joined again with single spaces.
                filesfolder=new string [4];//0日期,1时间,2大小或<dir>,3文件名
                temparray2 = listdata.Split(("\r\n").ToCharArray(),StringSplitOptions.RemoveEmptyEntries );
                for (int k = 0; k < temparray2.Length; k++)
                {
                    // A stop request ends this pass, and the method returns before the subfolder
                    // pass starts.
                    if (stop(conn))
                    {
                        return;
                    }
                    issize = false;
                    filesfolder[0] = "";
                    filesfolder[1] = "";
                    filesfolder[2] = "";
                    filesfolder[3] = "";
                    for (j = 0; j < temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries ).Length; j++)
                    {
                        if (j < 3)
                            filesfolder[j] = temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries )[j];
                        else
                            filesfolder[3] += temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries )[j]+" ";
                    }

                    // inlocalpath rejects names that would leave localpath or name a nested path,
                    // so a listed name cannot place a file outside the target folder.
                    if ((filesfolder[2]).ToLower() != "<dir>" && inlocalpath(localpath, filesfolder[3].Trim()))
                    {
                        // With "isconvert" at "0", a local file that already exists is compared by
                        // size. Example: "213 2048" for a local file of 2048 bytes skips the
                        // download. Any other reply, or a different size, downloads it again.
                        if (isconvert == "0")
                        {
                            myfile = new FileInfo(localpath + @"\" + filesfolder[3].Trim());
                            if (myfile.Exists)
                            {
                                // The SIZE argument is the remote current folder from PWD plus "/"
                                // and the name, so each such check costs two round trips.
                                Excutecmd(_CmdSocket, "size " + getservercurrentpath(_CmdSocket, conn) + "/" + filesfolder[3].Trim() + "\r\n");
                                string rs=Recvmessage(_CmdSocket, conn);
                                if (getmessagenumber(rs) == "213" && Convert.ToDouble(rs.Split((" ").ToCharArray(), StringSplitOptions.None)[1]) == myfile.Length)
                                    issize = true;
                            }
                        }
                        if (issize == false)
                            downloadfile(localpath, _CmdSocket, filesfolder[3].Trim(),conn);
                    }
                }
            }
            #endregion
            #region serv-u 文件
            if (ftpserver == "serv-u")
            {
                // Unix ls -l lines: token 0 holds the permissions, tokens 1 to 7 the links, owner,
                // group, size and date, and the rest the name. A permission string starting with
                // "d" marks a folder.
                filesfolder = new string[9];//0属性,8文件名
                temparray2 = listdata.Split(("\r\n").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int k = 0; k < temparray2.Length; k++)
                {
                    if (stop(conn))
                    {
                        return;
                    }
                    issize = false;
                    filesfolder[0] = "";
                    filesfolder[1] = "";
                    filesfolder[2] = "";
                    filesfolder[3] = "";
                    filesfolder[4] = "";
                    filesfolder[5] = "";
                    filesfolder[6] = "";
                    filesfolder[7] = "";
                    filesfolder[8] = "";
                    for (j = 0; j < temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries ).Length; j++)
                    {
                        if (j < 8)
                            filesfolder[j] = temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries )[j];
                        else
                            filesfolder[8] += temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries )[j]+" ";
                    }
                    if (filesfolder[0].ToLower().Trim().Substring(0,1) != "d" && inlocalpath(localpath, filesfolder[8].Trim()))
                    {
                        if (isconvert == "0")
                        {
                            myfile = new FileInfo(localpath + @"\" + filesfolder[8].Trim());
                            if (myfile.Exists)
                            {
                                Excutecmd(_CmdSocket, "size " + getservercurrentpath(_CmdSocket, conn) + "/" + filesfolder[8].Trim()+ "\r\n");
                                string rs = Recvmessage(_CmdSocket, conn);
                                if (getmessagenumber(rs) == "213"  && Convert.ToDouble(rs.Split((" ").ToCharArray(), StringSplitOptions.None)[1]) == myfile.Length)
                                    issize = true;
                            }
                        }
                        if (issize == false)
                            downloadfile(localpath, _CmdSocket, filesfolder[8].Trim(),conn);
                    }
                }
            }
            #endregion

            #region iis ftp 子目录
            // The listing in listdata is local to this call, so the recursive calls below, which
            // take their own listings, do not change the entries this loop walks.
            if (ftpserver=="microsoft"&&_appchild=="1")
            {
                filesfolder = new string[4];//0日期,1时间,2大小或<dir>,3目录名
                temparray2 = listdata.Split(("\r\n").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
               for (int k = 0; k < temparray2.Length; k++)
                {
                   if (stop(conn))
                   {
                       return;
                   }
                   filesfolder[0] = "";
                   filesfolder[1] = "";
                   filesfolder[2] = "";
                   filesfolder[3] = "";
                    for (j = 0; j < temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries ).Length; j++)
                    {
                        if (j < 3)
                            filesfolder[j] = temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries )[j];
                        else
                            filesfolder[3] += temparray2[k].Split((" ").ToCharArray(),StringSplitOptions.RemoveEmptyEntries )[j]+" ";
                    }
                    // "." and ".." need no separate check here, because inlocalpath rejects both.
                    if ((filesfolder[2]).Trim().ToLower() == "<dir>" && inlocalpath(localpath, filesfolder[3].Trim()))
                    {
                        // A missing local folder is created. The CWD uses this folder's Name,
                        // which is the trimmed remote name, so both sides stay in step.
                        DirectoryInfo clientpath = new DirectoryInfo(localpath + @"\" + filesfolder[3].Trim() + @"\");
                        if (!clientpath.Exists)
                        {
                            clientpath.Create();
                        }
                        Excutecmd(_CmdSocket, "cwd " + clientpath.Name + "\r\n");//改变目录
                        Recvmessage(_CmdSocket,conn);
                        download(clientpath.FullName, _CmdSocket,conn,isconvert,ftpserver);
                        // CDUP after the recursive call brings the remote side back to the folder
                        // this listing belongs to before the next entry is handled.
                        Excutecmd(_CmdSocket, "cdup\r\n");//改变目录
                        Recvmessage(_CmdSocket,conn);
                    }
                }

            }
            #endregion
        #region serv-u 子目录
                    if (ftpserver == "serv-u" && _appchild == "1")
                    {
                        filesfolder = new string[9];//0属性,8目录名
                        temparray2 = listdata.Split(("\r\n").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        for (int k = 0; k < temparray2.Length; k++)
                        {
                            // Here a stop request only breaks the loop; since this is the method's
                            // last block, the effect is the same as returning.
                            if (stop(conn))
                            {
                                break;
                            }
                            filesfolder[0] = "";
                            filesfolder[1] = "";
                            filesfolder[2] = "";
                            filesfolder[3] = "";
                            filesfolder[4] = "";
                            filesfolder[5] = "";
                            filesfolder[6] = "";
                            filesfolder[7] = "";
                            filesfolder[8] = "";
                            for (j = 0; j < temparray2[k].Split((" ").ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length; j++)
                            {
                                if (j < 8)
                                    filesfolder[j] = temparray2[k].Split((" ").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[j];
                                else
                                    filesfolder[8] += temparray2[k].Split((" ").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[j] + " ";
                            }
                            // Serv-U listings include "." and "..", so they are skipped by name as
                            // well as by inlocalpath.
                            if (filesfolder[0].Trim().ToLower().Substring(0,1) == "d" && filesfolder [8].Trim() !="." &&filesfolder [8].Trim() !=".." && inlocalpath(localpath, filesfolder[8].Trim()))
                            {
                                DirectoryInfo clientpath = new DirectoryInfo(localpath + @"\" + filesfolder[8].Trim() + @"\");
                                if (!clientpath.Exists)
                                {
                                    clientpath.Create();
                                }
                                Excutecmd(_CmdSocket, "cwd " + clientpath.Name + "\r\n");//改变目录
                                Recvmessage(_CmdSocket,conn);
                                download(clientpath.FullName, _CmdSocket, conn, isconvert,ftpserver);
                                Excutecmd(_CmdSocket, "cdup\r\n");//改变目录
                                Recvmessage(_CmdSocket,conn);
                            }
                        }

                    }
                    #endregion

        }
        /// <summary>
        /// 检验名称是否为本地目录下的直接子项
        /// </summary>
        /// <param name="localpath">本地路径</param>
        /// <param name="name">文件或目录名</param>
        /// <returns></returns>
        private bool inlocalpath(string localpath, string name)
        {
            // Compares full paths. Example: localpath C:\sync with "a.txt" gives base "C:\sync\"
            // and target "C:\sync\a.txt": longer, same start, no further backslash, so true. ".."
            // gives "C:\" and false; "sub\x" has a backslash after the base and gives false; ""
            // equals the base and gives false.
            try
            {
                string basepath = Path.GetFullPath(localpath + @"\");
                string target = Path.GetFullPath(localpath + @"\" + name);
                return target.Length > basepath.Length
                    && target.StartsWith(basepath, StringComparison.OrdinalIgnoreCase)
                    && target.IndexOf('\\', basepath.Length) < 0;
            }
            catch
            {
                // Characters that Path.GetFullPath refuses make it throw, and such a name counts
                // as outside.
                return false;
            }
        }
        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="files"></param>
        private void  downloadfile(string localpath ,Socket _CmdSocket,string files,string conn)
        {
            // Downloads one file from the remote current folder in binary mode over a new passive
            // data connection. The file is written to localpath under the same name, and an
            // existing file is overwritten.
            Excutecmd(_CmdSocket, "type i\r\n");//发送文件类型
            Recvmessage(_CmdSocket,conn);
            Excutecmd(_CmdSocket, "pasv\r\n");//进入被动模式
            string tempdata = Recvmessage(_CmdSocket,conn);//获得被动模式返回参数
            Socket s = Createnewsocket(conn,getserverip(tempdata), Serverport(tempdata));//目录读取socket
            Excutecmd(_CmdSocket, "retr " + files + "\r\n");
            string CODE = getmessagenumber(Recvmessage(_CmdSocket,conn));
            long dowlen;
            int tempper ;
            FileStream fsdowload = null;
            byte[] data;
            int len;
            // 125 and 150 mean the transfer is starting and 226 that it is already complete; any
            // other code is a failure and no local file is created.
            switch (CODE)
                {
                    case "125":
                    case "226":
                    case "150":
                        {
                            try
                            {
                                // dowlen starts at 1 and counts received bytes. The divisor uses
                                // the bytes written so far, for example 1025/(1024/100+1) = 93
                                // after the first two blocks, and tempper rises by only one per
                                // block while it is below that ratio.
                                dowlen = 1; tempper = 0;
                                fsdowload = new FileStream(localpath + @"\" + files, FileMode.Create);
                                listproc(conn, files, "下载文件", 100, 1);
                                data = new byte[512];
                                len = 0;
                                len = s.Receive(data);
                                while (len > 0)
                                {
                                    dowlen += len;
                                    fsdowload.Write(data, 0, len);
                                    len = s.Receive(data);
                                     // Checked after each receive. A stop leaves a partial local
                                     // file, and the code still goes on to the normal completion
                                     // steps.
                                     if (stop(conn))
                                    {
                                        break;
                                    }
                                    if (dowlen / (fsdowload.Length / 100 + 1) > tempper)
                                    {
                                        tempper++;
                                        listproc(conn, files, "下载文件", 100, tempper);
                                    }
                                }
                                listproc(conn, files, "下载文件", 100, 100);
                                fsdowload.Close();
                                s.Close();
                                // The 100/100 row stays visible for half a second before it is
                                // removed.
                                System.Threading.Thread.Sleep(500);
                                delproc(conn);
                                // After a 125 or 150 start, the server still has to send its
                                // completion reply, and it is read here so the next command gets
                                // its own reply.
                                if (CODE != "226")
                                {
                                    Recvmessage(_CmdSocket,conn);
                                }
                                if (_writelog == "0" || _writelog == "2")
                                {
                                    writelog(System.DateTime.Now.ToString() + "|文件下载|" + files + "|成功", conn);
                                }
                            }
                            catch
                            {
                                // The local stream can still be null if creating the file failed;
                                // the completion reply is read here too, so the control channel
                                // stays in step.
                                if (fsdowload != null)
                                {
                                    fsdowload.Close();
                                }
                                s.Close();
                                if (CODE != "226")
                                {
                                    Recvmessage(_CmdSocket,conn);
                                }
                                if (_writelog == "1" || _writelog == "2")
                                {
                                    writelog(System.DateTime.Now.ToString() + "|文件下载|" + files + "|失败", conn);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            // The data connection is dropped; a failed file is logged only when
                            // _writelog is "1" or "2".
                            s.Close();
                            if (_writelog == "1" || _writelog == "2")
                            {
                                writelog(System.DateTime.Now.ToString() + "|文件下载|" + files + "|失败", conn);
                            }
                            break;
                        }
                }
        }  

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="Cmd_Socket">命令socket</param>
        /// <param name="_Cmd">命令</param>
        private void Excutecmd(Socket Cmd_Socket, string _Cmd)
        {

            // Encoded with the system ANSI code page; callers append the CRLF that ends an FTP
            // command.
            byte[] cmd = Encoding.Default.GetBytes(_Cmd);
            Cmd_Socket.Send(cmd);
        }
        /// <summary>
        /// 查看文件权限
        /// </summary>
        /// <param name="ipport"></param>
        /// <param name="path"></param>
        /// <param name="files"></param>
        /// <returns></returns>
        private int fileright( string ipport,string path ,string files)
        {
            // Returns 0 when the file is missing, 1 when the first flag in the attribute text is
            // ReadOnly and 2 otherwise. Example: "ReadOnly, Archive" gives 1 and "Archive" gives
            // 2.
            int result=0;
            FileInfo tpath= new FileInfo(path +@"\"+ files);
            if (tpath.Exists)
            {
                string au = tpath.Attributes.ToString();
                string[] atemparray=au.Split(",".ToCharArray (),StringSplitOptions.RemoveEmptyEntries);
                if (atemparray[0].ToLower()=="readonly")
                {
                    result = 1;
                }
                else
                {
                    result = 2;
                }
                return result;
            }
            else
                return 0;
        }
        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close is cancelled and the window is hidden to the tray, so worker threads and
            // the timer keep running. 退出ToolStripMenuItem_Click is the way out.
            e.Cancel = true;
            ShowInTaskbar = false;
            this.Hide();
            notifyIcon1.Visible = true;
        }
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Load(object sender, EventArgs e)
        {
            // Systeminit runs first, so settings and appConfig exist before the rows are bound and
            // before the first timer tick can start a thread.
            Systeminit();
            // FtpConnect and FtpDataClear run on worker threads; they change listView1 and
            // listView2 and show their balloon tips through Invoke and BeginInvoke. This turns off
            // the cross-thread check that WinForms otherwise applies when a debugger is attached.
            Control.CheckForIllegalCrossThreadCalls = false;
            BindConnectInfo();//绑定连接
        }
        /// <summary>
        /// 窗体开始最小化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_MinimumSizeChanged(object sender, EventArgs e)
        {
            // Shows a three-second tray balloon.
            notifyIcon1.ShowBalloonTip(3000, "提示", "点击此气泡还原窗口", ToolTipIcon.Info);
        }
        /// <summary>
        /// 获得标识
        /// </summary>
        /// <param name="meg">获取的添加</param>
        /// <returns></returns>
        private string getftpserver(string meg)
        {
           // Drops the three-digit code and any CR or LF. Example: "220 Serv-U FTP Server\r\n"
           // gives " Serv-U FTP Server". A reply shorter than three characters makes Substring
           // throw.
           return  meg.Substring(3,meg.Length-3).Replace ("\r","").Replace ("\n","");
        }
        /// <summary>
        /// 获得消息编号
        /// </summary>
        /// <param name="meg"></param>
        /// <returns></returns>
        private string getmessagenumber(string meg)
        {
            // An empty reply, for example after a receive timeout, gives an empty code, which
            // matches none of the codes callers test for.
            string code = "";
            if (meg != "")
            {
                code = meg.Substring(0, 3);
            }
            return code;
        }
        /// <summary>
        /// 返回相应的命令头
        /// </summary>
        /// <param name="meg"></param>
        /// <returns></returns>
        private string getmessagepath(string meg)
        {
            // Everything after the three-digit code, with line endings kept.
            return meg.Substring(3, meg.Length - 3);
        }
        /// <summary>
        /// 获得服务器当前目录
        /// </summary>
        /// <param name="_CmdSocket"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        private string getservercurrentpath(Socket _CmdSocket,string conn)
        {
            // The PWD reply carries the path between double quotes. Example: 257 "/pub/data" is
            // current directory splits into "257 ", "/pub/data" and " is current directory.", and
            // element 1 is returned.
            Excutecmd(_CmdSocket, "pwd\r\n");
            string resmessage = Recvmessage(_CmdSocket,conn);
            return resmessage.Split(("\"").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1];
        }
        /// <summary>
        /// 获得服务器ip
        /// </summary>
        /// <param name="pasv"></param>
        /// <returns></returns>
        private string getserverip(string pasv)
        {
            string serverip="";
            string[] tempstr=pasv.Split ("\r\n".ToCharArray(),StringSplitOptions.RemoveEmptyEntries );
            for (int i = 0; i < tempstr.Length; i++)
            {
                if (tempstr[i].Substring(0, 3) == "227")
                {
                    serverip = tempstr[i].Split(("(").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1];
                    serverip = serverip.Split((")").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                    serverip = serverip.Split((",").ToCharArray(),StringSplitOptions .RemoveEmptyEntries )[0]+"."+serverip.Split((",").ToCharArray(),StringSplitOptions .RemoveEmptyEntries )[1]+"."+serverip.Split((",").ToCharArray(),StringSplitOptions .RemoveEmptyEntries )[2]+"."+serverip.Split((",").ToCharArray(),StringSplitOptions .RemoveEmptyEntries)[3];
                }
            }
            return serverip;
        }
        /// <summary>
        /// 获得更新日期
        /// </summary>
        /// <param name="addtime"></param>
        /// <param name="set"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        private string getupdate(string addtime,string set,string conn)
        {
            // The schedule text is "mode:amount:unit". Mode 1 adds a day, 2 a week and 3 thirty
            // days. Mode 4 adds the amount in minutes (unit 1), hours (2) or days (3). Example:
            // "4:30:1" with a last run ten minutes ago gives the last run plus 30 minutes.
            string resdate = "";
            string[] temparry = set.Split((":").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (temparry.Length == 3)
            {
                switch (temparry[0])
                {
                    case "0":
                        break;
                    case "1":
                        {
                            // A next time is computed only from a last run that is earlier than
                            // now. A future or equal last run leaves no result, and the row
                            // becomes manual.
                            if(Convert .ToDateTime(addtime)<System .DateTime .Now)
                            {
                                DateTime addtime1=Convert.ToDateTime(addtime );                               
                                addtime1=addtime1.AddDays(1);//每天
                                resdate= addtime1.ToString ();
                            }
                        }
                        break;
                    case "2":
                        {
                            if (Convert.ToDateTime(addtime) < System.DateTime.Now)
                            {
                                DateTime addtime1 = Convert.ToDateTime(addtime);
                                addtime1 = addtime1.AddDays(7);//每周
                                resdate = addtime1.ToString();
                            }
                        }
                        break;
                    case "3":
                        {
                            if (Convert.ToDateTime(addtime) < System.DateTime.Now)
                            {
                                DateTime addtime1 = Convert.ToDateTime(addtime);
                                addtime1 = addtime1.AddDays(30);//每月
                                resdate = addtime1.ToString();
                            }
                        }
                        break;
                    case "4":
                        {
                            //自定义间隔
                            switch (temparry[2])
                                {
                                    case "1":
                                        if (Convert.ToDateTime(addtime) < System.DateTime.Now)
                                        {
                                            DateTime addtime1 = Convert.ToDateTime(addtime);
                                            addtime1 = addtime1.AddMinutes (Convert .ToDouble (temparry[1]));
                                            resdate = addtime1.ToString();
                                        }
                                        break;
                                    case "2":
                                        if (Convert.ToDateTime(addtime) < System.DateTime.Now)
                                        {
                                            DateTime addtime1 = Convert.ToDateTime(addtime);
                                            addtime1 = addtime1.AddHours(Convert.ToDouble(temparry[1]));
                                            resdate = addtime1.ToString();
                                        }
                                        break;
                                    case "3":
                                        if (Convert.ToDateTime(addtime) < System.DateTime.Now)
                                        {
                                            DateTime addtime1 = Convert.ToDateTime(addtime);
                                            addtime1 = addtime1.AddDays(Convert.ToDouble(temparry[1]));
                                            resdate = addtime1.ToString();
                                        }
                                        break;
                                 }
                            } 
                        break;
                }
               
            }
            // "手动" marks a row with no next run. timer1_Tick skips rows whose next-run cell holds
            // this text.
            if (resdate == "")
            {
                resdate = "手动";
            }
            return resdate;
        }
        /// <summary>
        /// 获得用户主目录
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="ipport">ip,端口</param>
        /// <param name="cmdarg">命令参数</param>
        /// <returns></returns>
        private string getusercatalog(string username,string ipport,string cmdarg)
        {
            // Returns the lower-cased "serverpath" value from the user's section in server.data,
            // or an empty string when the user or the key is missing.
            bool finduser = false;
            string usercatalog = "";
             // This pattern matches any line that contains "]", so the section ends at the first
             // such line.
             Regex reg = new Regex(@"\[*\]");
            Match dept = null;
            FileInfo userfile = new FileInfo(AppDomain.CurrentDomain.BaseDirectory +@"..\..\server.data");//连接信息文件
            if (!userfile.Exists)
            {
                userfile.Create().Close();
            }
            StreamReader myread = new StreamReader(userfile.FullName);//读取连接信息
            string ccontent = "";
            while (!myread.EndOfStream)
            {
                // Lines are lower-cased before the compare, so the user name has to be given in
                // lower case.
                if (myread.ReadLine().Trim().ToLower() == "[" + username + "]")
                {
                    finduser = true;
                    ccontent = myread.ReadLine();
                    dept = reg.Match(ccontent);
                    while (!dept.Success)
                    {
                        string[] temparray = ccontent.Split("=".ToCharArray());
                        if (temparray[0].Trim().ToLower() == "serverpath")
                            usercatalog = temparray[1].Trim().ToLower();
                        if (!myread.EndOfStream)
                        {
                            ccontent = myread.ReadLine().Trim();
                            dept = reg.Match(ccontent);
                        }
                        else
                            break;
                        if (finduser && usercatalog!="")
                        {
                            break;
                        }
                    }

                }
            }
            myread.Close();
            return usercatalog;
        }
        /// <summary>
        /// 上传目录
        /// </summary>
        /// <param name="path">目录名</param>
        /// <param name="_CmdSocket">命令口</param>
        /// <param name="conn">连接名称</param>
        /// <param name="isconvert">相同文件是否跳过</param>
        private void  hasdirectiory(string path,Socket  _CmdSocket,string conn,string isconvert)
        {
            // Uploads the files in path, then recreates each subfolder on the server and recurses
            // into it. On the remote side the caller has to be in the folder that matches path.
            DirectoryInfo[] tpath = null;
            DirectoryInfo mytpath = new DirectoryInfo(path);
            if (mytpath.Exists)
            {
                uploading(path, _CmdSocket,conn,isconvert);//上传目录内的文件
                tpath = mytpath.GetDirectories();
                for (int i = 0; i < tpath.Length; i++)
                {
                    if (stop(conn))
                    {
                        break;
                    }
                    if (tpath[i].Name.ToLower() != "recycled" && tpath[i].Name.ToLower() != "recycler" && tpath[i].Name.ToLower().Replace(" ", "") != "systemvolumeinformation")//忽略回收站和还原
                    {
                        // The MKD reply is read whatever its code, so a remote folder that already
                        // exists does not stop the descent.
                        Excutecmd(_CmdSocket, "mkd " + tpath[i].Name + "\r\n");//建立目录
                        Recvmessage(_CmdSocket,conn);
                        // STOR in uploading uses bare file names, so this CWD is what makes them
                        // land in the remote subfolder. The CDUP after the recursion returns to
                        // this level before the next sibling is created.
                        Excutecmd(_CmdSocket, "cwd " + tpath[i].Name + "\r\n");//改变目录
                        Recvmessage(_CmdSocket,conn);
                        hasdirectiory(tpath[i].FullName,_CmdSocket,conn,isconvert);//循环函数
                        Excutecmd(_CmdSocket, "cdup\r\n");//改变目录
                         Recvmessage(_CmdSocket,conn);
                    }
                }
            }
        }
        /// <summary>
        /// Designer setup: menus, toolbar, the owner-drawn lists listView1 (five visible columns)
        /// and listView2 (progress), a timer that ticks every 1000 ms from start-up, and the tray
        /// icon. Index-based code elsewhere relies on this order: contextMenuStrip1 item 0 is run,
        /// 1 stop and 4 delete. Several menu items share one handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.站点ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.选项ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.窗口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.后台运行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.前台运行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.软件帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.关于我们ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.运行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.停止运行ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.查看日志ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空日志RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.显示窗口SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏窗口HToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.退出QToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(580, 54);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(849, 54);
            this.panel2.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.flowLayoutPanel2);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(843, 24);
            this.panel4.TabIndex = 11;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.menuStrip1);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(843, 24);
            this.flowLayoutPanel2.TabIndex = 9;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.站点ToolStripMenuItem,
            this.工具ToolStripMenuItem,
            this.窗口ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(308, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 站点ToolStripMenuItem
            // 
            this.站点ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.toolStripMenuItem10,
            this.toolStripMenuItem1,
            this.toolStripMenuItem12,
            this.toolStripMenuItem11,
            this.退出ToolStripMenuItem});
            this.站点ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.upload;
            this.站点ToolStripMenuItem.Name = "站点ToolStripMenuItem";
            this.站点ToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.站点ToolStripMenuItem.Text = "管理(&M)";
            // 
            // 新建ToolStripMenuItem
            // 
            this.新建ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Migwiz_001;
            this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
            this.新建ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.新建ToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.新建ToolStripMenuItem.Text = "站点...(&C)";
            this.新建ToolStripMenuItem.Click += new System.EventHandler(this.clientToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(174, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Image = global::WELRITEC.WinForm.Properties.Resources.Shell32_032;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItem1.Text = "清空日志(&S)";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Image = global::WELRITEC.WinForm.Properties.Resources.Magnify_001;
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.toolStripMenuItem12.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItem12.Text = "查看日志(&D)";
            this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(174, 6);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Shell32_028;
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.退出ToolStripMenuItem.Text = "退出(&E)";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // 工具ToolStripMenuItem
            // 
            this.工具ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripMenuItem13,
            this.toolStripMenuItem15,
            this.选项ToolStripMenuItem});
            this.工具ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.start;
            this.工具ToolStripMenuItem.Name = "工具ToolStripMenuItem";
            this.工具ToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.工具ToolStripMenuItem.Text = "工具(&T)";
            this.工具ToolStripMenuItem.DropDownOpening += new System.EventHandler(this.工具ToolStripMenuItem_DropDownOpening);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Image = global::WELRITEC.WinForm.Properties.Resources.start;
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem14.Text = "运行(&S)\u3000";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.运行ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Image = global::WELRITEC.WinForm.Properties.Resources.stop;
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem13.Text = "停止(&P)";
            this.toolStripMenuItem13.Click += new System.EventHandler(this.停止运行ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(168, 6);
            // 
            // 选项ToolStripMenuItem
            // 
            this.选项ToolStripMenuItem.Name = "选项ToolStripMenuItem";
            this.选项ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Space)));
            this.选项ToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.选项ToolStripMenuItem.Text = "选项(&O)...";
            this.选项ToolStripMenuItem.Click += new System.EventHandler(this.选项ToolStripMenuItem_Click);
            // 
            // 窗口ToolStripMenuItem
            // 
            this.窗口ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.后台运行ToolStripMenuItem,
            this.前台运行ToolStripMenuItem});
            this.窗口ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Magnify_001;
            this.窗口ToolStripMenuItem.Name = "窗口ToolStripMenuItem";
            this.窗口ToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.窗口ToolStripMenuItem.Text = "窗口(&W)";
            // 
            // 后台运行ToolStripMenuItem
            // 
            this.后台运行ToolStripMenuItem.CheckOnClick = true;
            this.后台运行ToolStripMenuItem.Name = "后台运行ToolStripMenuItem";
            this.后台运行ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.后台运行ToolStripMenuItem.Text = "后台运行";
            this.后台运行ToolStripMenuItem.Click += new System.EventHandler(this.后台运行ToolStripMenuItem_Click);
            // 
            // 前台运行ToolStripMenuItem
            // 
            this.前台运行ToolStripMenuItem.Checked = true;
            this.前台运行ToolStripMenuItem.CheckOnClick = true;
            this.前台运行ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.前台运行ToolStripMenuItem.Name = "前台运行ToolStripMenuItem";
            this.前台运行ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.前台运行ToolStripMenuItem.Text = "前台运行";
            this.前台运行ToolStripMenuItem.Click += new System.EventHandler(this.前台运行ToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.软件帮助ToolStripMenuItem,
            this.toolStripSeparator5,
            this.关于我们ToolStripMenuItem});
            this.帮助ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Compatui_001;
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
            this.帮助ToolStripMenuItem.Text = "帮助(&H)";
            this.帮助ToolStripMenuItem.Click += new System.EventHandler(this.帮助ToolStripMenuItem_Click);
            // 
            // 软件帮助ToolStripMenuItem
            // 
            this.软件帮助ToolStripMenuItem.Name = "软件帮助ToolStripMenuItem";
            this.软件帮助ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.软件帮助ToolStripMenuItem.Text = "软件帮助";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(115, 6);
            // 
            // 关于我们ToolStripMenuItem
            // 
            this.关于我们ToolStripMenuItem.Name = "关于我们ToolStripMenuItem";
            this.关于我们ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.关于我们ToolStripMenuItem.Text = "关于我们";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.toolStrip1);
            this.panel3.Location = new System.Drawing.Point(3, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(571, 41);
            this.panel3.TabIndex = 10;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripButton4,
            this.toolStripButton5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(145, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Font = new System.Drawing.Font("宋体", 9F);
            this.toolStripButton1.Image = global::WELRITEC.WinForm.Properties.Resources.start;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "运行";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::WELRITEC.WinForm.Properties.Resources.delete;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "删除";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::WELRITEC.WinForm.Properties.Resources.reload;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "刷新列表";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::WELRITEC.WinForm.Properties.Resources.Magnify_001;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "查看日志";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = global::WELRITEC.WinForm.Properties.Resources.Shell32_032;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "清空日志";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.Location = new System.Drawing.Point(0, 669);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(0, 0);
            this.panel5.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 324);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(580, 22);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 54);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 67.03704F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32.96296F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 270);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // listView1
            // 
            this.listView1.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.listView1.AllowDrop = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader2});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.LabelWrap = false;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(574, 175);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 8;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView1_DrawColumnHeader);
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView1_DrawItem);
            this.listView1.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView1_DrawSubItem);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 91;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "远端地址";
            this.columnHeader5.Width = 124;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "运行状态";
            this.columnHeader6.Width = 119;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "下次更新时间";
            this.columnHeader7.Width = 111;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "上次更新时间";
            this.columnHeader2.Width = 114;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.运行ToolStripMenuItem,
            this.停止运行ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.查看日志ToolStripMenuItem,
            this.清空日志RToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 148);
            // 
            // 运行ToolStripMenuItem
            // 
            this.运行ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.start;
            this.运行ToolStripMenuItem.Name = "运行ToolStripMenuItem";
            this.运行ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.运行ToolStripMenuItem.Text = "运行(&Start)";
            this.运行ToolStripMenuItem.Click += new System.EventHandler(this.运行ToolStripMenuItem_Click);
            // 
            // 停止运行ToolStripMenuItem
            // 
            this.停止运行ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.stop;
            this.停止运行ToolStripMenuItem.Name = "停止运行ToolStripMenuItem";
            this.停止运行ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.停止运行ToolStripMenuItem.Text = "停止运行(&P)";
            this.停止运行ToolStripMenuItem.Click += new System.EventHandler(this.停止运行ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(151, 6);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.修改ToolStripMenuItem.Text = "修改(&M)";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.delete;
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.删除ToolStripMenuItem.Text = "删除(&D)";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(151, 6);
            // 
            // 查看日志ToolStripMenuItem
            // 
            this.查看日志ToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Magnify_001;
            this.查看日志ToolStripMenuItem.Name = "查看日志ToolStripMenuItem";
            this.查看日志ToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.查看日志ToolStripMenuItem.Text = "查看日志...(&V)";
            this.查看日志ToolStripMenuItem.Click += new System.EventHandler(this.查看日志ToolStripMenuItem_Click);
            // 
            // 清空日志RToolStripMenuItem
            // 
            this.清空日志RToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Shell32_032;
            this.清空日志RToolStripMenuItem.Name = "清空日志RToolStripMenuItem";
            this.清空日志RToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.清空日志RToolStripMenuItem.Text = "清空日志(&R)";
            this.清空日志RToolStripMenuItem.Click += new System.EventHandler(this.清空日志RToolStripMenuItem_Click);
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader8,
            this.columnHeader9});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView2.Location = new System.Drawing.Point(3, 184);
            this.listView2.Name = "listView2";
            this.listView2.OwnerDraw = true;
            this.listView2.Size = new System.Drawing.Size(574, 83);
            this.listView2.TabIndex = 9;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView2_DrawColumnHeader);
            this.listView2.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView2_DrawSubItem);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "名称";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "状态";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "事件";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "文件";
            this.columnHeader9.Width = 377;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip2;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "FTP File Synchronizer 1.0";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripSeparator4,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem4,
            this.显示窗口SToolStripMenuItem,
            this.隐藏窗口HToolStripMenuItem,
            this.toolStripMenuItem6,
            this.toolStripMenuItem5,
            this.退出QToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(155, 176);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Image = global::WELRITEC.WinForm.Properties.Resources.Compatui_001;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItem7.Text = "帮助(&H)";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(151, 6);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = global::WELRITEC.WinForm.Properties.Resources.Magnify_001;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItem8.Text = "查看日志...(&V)";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.查看日志ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Image = global::WELRITEC.WinForm.Properties.Resources.Shell32_032;
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItem9.Text = "清空日志(&R)";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(151, 6);
            // 
            // 显示窗口SToolStripMenuItem
            // 
            this.显示窗口SToolStripMenuItem.Name = "显示窗口SToolStripMenuItem";
            this.显示窗口SToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.显示窗口SToolStripMenuItem.Text = "显示窗口(&S)";
            this.显示窗口SToolStripMenuItem.Click += new System.EventHandler(this.显示窗口SToolStripMenuItem_Click);
            // 
            // 隐藏窗口HToolStripMenuItem
            // 
            this.隐藏窗口HToolStripMenuItem.Name = "隐藏窗口HToolStripMenuItem";
            this.隐藏窗口HToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.隐藏窗口HToolStripMenuItem.Text = "隐藏窗口(&D)";
            this.隐藏窗口HToolStripMenuItem.Click += new System.EventHandler(this.隐藏窗口HToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(151, 6);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(154, 22);
            this.toolStripMenuItem5.Text = "选项(&O)...";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.选项ToolStripMenuItem_Click);
            // 
            // 退出QToolStripMenuItem
            // 
            this.退出QToolStripMenuItem.Image = global::WELRITEC.WinForm.Properties.Resources.Shell32_028;
            this.退出QToolStripMenuItem.Name = "退出QToolStripMenuItem";
            this.退出QToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.退出QToolStripMenuItem.Text = "退出(&Q)";
            this.退出QToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(580, 346);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FTP File Synchronizer V1.0";
            this.MinimumSizeChanged += new System.EventHandler(this.Main_MinimumSizeChanged);
            this.Load += new System.EventHandler(this.Main_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void label1_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 显示下载进度
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="files"></param>
        /// <param name="action"></param>
        /// <param name="max"></param>
        /// <param name="min"></param>
        private void listproc(string conn, string files, string action, long max, long min)
        {
            // Keeps one progress row per connection name. Sub-item 1 holds "done/total", for
            // example "37/100", and listView2_DrawSubItem draws a bar from the number before "/".
            // Errors are ignored so that progress display never breaks a transfer.
            try
            {
                bool isfind = false;
                foreach (ListViewItem item in listView2.Items)
                {
                    if (item.SubItems[0].Text.Trim().ToLower() == conn.Trim().ToLower())
                    {
                        isfind = true;
                        item.SubItems[1].Text = min + "/" + max;
                    }
                }
                if (!isfind)
                {
                    // A new row starts with min shown on both sides of the "/"; the next call
                    // replaces it with "min/max".
                    string[] p ={ conn, min + "/" + min, action, files };
                    ListViewItem pl = new ListViewItem(p);
                    listView2.Items.Add(pl);
                }
            }
            catch { }
        }
        /// <summary>
        /// 画标题头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Maps the header's alignment to a StringFormat (left unless Right or Center) and
            // draws the text in 9-point 宋体, 4 pixels below the top.
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                e.DrawBackground();
                using (Font f = new Font("宋体", 9, FontStyle.Regular))
                {
                    e.Graphics.DrawString(e.Header.Text, f, Brushes.Black, e.Bounds.X,
                        e.Bounds.Y + 4, sf);
                }
            }
        }
        /// <summary>
        /// 画date列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Only the focus rectangle is drawn here; each cell is painted in
            // listView1_DrawSubItem.
            e.DrawFocusRectangle();
        }
        /// <summary>
        /// 画列表中的子列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // BackColor is set only when it changes: under Mono every set repaints the list, and a
            // set on each paint would repaint it without end.
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                e.DrawBackground();
                if (e.Item.Selected)
                {
                    if (e.SubItem.BackColor != Color.DarkBlue) e.SubItem.BackColor = Color.DarkBlue;
                }
                else
                {
                    if (e.SubItem.BackColor != Color.White) e.SubItem.BackColor = Color.White;
                }
                // Column 0 draws an icon and then the name 20 pixels to the right. Column 2 draws
                // no text, only the start icon for flag "1" or the stop icon otherwise. The other
                // columns draw their text in red within the cell.
                if (e.ColumnIndex == 0)
                {
                    Image img = WELRITEC.WinForm.Properties.Resources.Migwiz_001;
                    Rectangle r2 = new Rectangle(e.Bounds.X + 5, e.Bounds.Y, e.Bounds.Height + 4, e.Bounds.Height);
                    e.Graphics.DrawImage(img, r2);
                    e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Red, e.Bounds.X + 20, e.Bounds.Y, sf);
                }
                if ((e.ColumnIndex != 2 && e.ColumnIndex != 0))
                {
                    e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Red, e.Bounds, sf);
                }
                if (e.ColumnIndex == 2)
                {
                         if (e.SubItem.Text.Trim()=="1")//绘制列表2
                        {
                            Image img = WELRITEC.WinForm.Properties.Resources.start;
                            Rectangle r2 = new Rectangle(e.SubItem.Bounds.X + 5, e.SubItem.Bounds.Y, e.SubItem.Bounds.Height, e.SubItem.Bounds.Height);
                            
                            e.Graphics.DrawImage(img, r2);

                        }
                        else
                        {
                            Image img = WELRITEC.WinForm.Properties.Resources.stop;
                            Rectangle r2 = new Rectangle(e.SubItem.Bounds.X + 5, e.SubItem.Bounds.Y, e.SubItem.Bounds.Height, e.SubItem.Bounds.Height);
                            e.Graphics.DrawImage(img, r2);
                        }

                    }
                // The focus rectangle starts 20 pixels into the first cell, after the icon, and is
                // drawn again on every cell paint.
                Rectangle r = new Rectangle(e.Item.SubItems[0].Bounds.X + 20, e.Item.SubItems[0].Bounds.Y, e.Item.Bounds.Width - 20, e.Item.Bounds.Height);
                e.DrawFocusRectangle(r);

            }
        }
        /// <summary>
        /// 用来弹出窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // On a right click, the menu items match the focused row: a running row enables only
            // stop, and an idle one enables run and delete. With no focused row the menu is
            // closed.
            bool isfocus = true;
            if (e.Button == MouseButtons.Right)
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    if (item.Focused)
                    {
                        isfocus = false;
                        if (item.SubItems[2].Text == "1")
                        {
                            contextMenuStrip1.Items[0].Enabled = false;
                            contextMenuStrip1.Items[4].Enabled = false;
                            contextMenuStrip1.Items[1].Enabled = true;
                        }
                        else
                        {
                            contextMenuStrip1.Items[0].Enabled = true;
                            contextMenuStrip1.Items[4].Enabled = true;
                            contextMenuStrip1.Items[1].Enabled = false;
                        }
                    }
                }
                if (isfocus)
                {
                    contextMenuStrip1.Close();
                }
            }
        }
        /// <summary>
        /// 画标题头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView2_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                e.DrawBackground();
                using (Font f = new Font("宋体", 9, FontStyle.Regular))
                {
                    e.Graphics.DrawString(e.Header.Text, f, Brushes.Black, e.Bounds.X,
                        e.Bounds.Y + 4, sf);
                }
            }
        }
        /// <summary>
        /// 画数据列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView2_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.Item.Selected)
            {
                if (e.SubItem.BackColor != Color.DarkBlue) e.SubItem.BackColor = Color.DarkBlue;
                e.DrawBackground();
            }
            else
            {
                if (e.SubItem.BackColor != Color.White) e.SubItem.BackColor = Color.White;
            }
            using (StringFormat sf = new StringFormat())
            {
                switch (e.Header.TextAlign)
                {
                    case HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                 // Column 1 draws a 100-pixel yellow frame and a red fill whose width in pixels is
                 // the number before "/". Example: "37/100" fills 37 pixels, so the bar is to
                 // scale only because listproc always passes 100 as the total.
                 if (e.ColumnIndex==1)
                {

                   Rectangle r2 = new Rectangle(e.SubItem.Bounds.X + 5, e.SubItem.Bounds.Y, 100, e.SubItem.Bounds.Height - 1);
                   e.Graphics.DrawRectangle(new Pen(Brushes.Yellow), r2);
                 e.Graphics.FillRectangle(Brushes.Red, e.SubItem.Bounds.X + 6, e.SubItem.Bounds.Y + 1, Convert.ToInt32(e.Item.SubItems[1].Text.Split(("/").ToCharArray(),StringSplitOptions .RemoveEmptyEntries)[0]), e.Item.Bounds.Height - 2);

                }
                else
                {
                    e.DrawBackground();
                    // The other columns draw black text with listView1's font.
                    e.Graphics.DrawString(e.SubItem.Text, listView1.Font, Brushes.Black, e.Bounds, sf);

                }
            }
        }
        /// <summary>
        /// 还原窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Brings the window back from the tray: it is shown, restored from minimized, put back
            // in the taskbar and activated.
            Show(); //显示当前窗口
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            ShowInTaskbar = true;
            Activate();                       //激活当前窗口
        }     
        /// <summary>
        /// 接收数据用的
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string RecvData(System.Net.Sockets.Socket s)
        {
        // Reads until a receive returns 0, when the peer closes or the 10000 ms timeout fires; a
        // short read may be only one of several segments.
        bool run = true;
        string meg="";
        while (run)
            {
                byte[] tempcmd = new byte[512];
                int len = 0;
                try
                {
                    // A timeout throws, leaves len at 0 and ends the loop, so the result is
                    // whatever arrived before the timeout.
                    s.ReceiveTimeout = 10000; 
                    len = s.Receive(tempcmd);
                }
                catch(System.Exception e)
                { }
                if (len > 0)
                {
                    meg += Encoding.Default.GetString(tempcmd, 0, len);
                }
                if (len == 0) 
                {
                    run = false;
                }
            } 
                return meg;
        }

        /// <summary>
        /// 处理命令相应
        /// </summary>
        /// <param name="_CmdSocket">命令socket</param>
        private string Recvmessage(Socket _CmdSocket,string conn)
        {
            // Reads one complete FTP reply and returns its last line. A read that fills fewer than
            // 512 bytes is taken as the end of the data. A receive error or the 120-second timeout
            // is logged and leaves that read empty.
            string _CmdMessage = "";
            while (true)
            {
                byte[] tempcmd = new byte[512];
                _CmdSocket.ReceiveTimeout = 120000;
                int len = 0;
                try
                {
                    len = _CmdSocket.Receive(tempcmd, tempcmd.Length, System.Net.Sockets.SocketFlags.None);
                }
                catch
                {
                    writelog(System.DateTime.Now.ToString() + "|服务器未响应|超时退出！|失败", conn);
                }
                _CmdMessage += Encoding.Default.GetString(tempcmd, 0, len);
                if (len < tempcmd.Length)
                {
                    try
                    {
                        char[] endtag = { '\n' };
                        // The reply ends with "\n", so the last piece is empty and the second-last
                        // is the last full line. Example: "150 Opening\r\n226 Done\r\n" gives "226
                        // Done\r".
                        string[] tempcmdl = _CmdMessage.Split(endtag);
                        if (_CmdMessage.Length > 2)
                        {
                            _CmdMessage = tempcmdl[tempcmdl.Length - 2];
                        }
                        else
                        {
                            _CmdMessage = tempcmdl[0];
                        }
                        // A hyphen in the fourth position, as in "230-Welcome", marks a reply with
                        // more lines to come; the method reads again and returns that later result
                        // instead. If the line is too short to test, the exception is ignored and
                        // the text is returned as it is.
                        if (!_CmdMessage.Substring(3, 1).Equals(" "))//多行响应继续读取
                        {
                            return Recvmessage(_CmdSocket, conn);
                        }
                    }
                    catch { }
                    return _CmdMessage;
                }
            }
        }
        /// <summary>
        /// 处理命令
        /// </summary>
        /// <param name="command"></param>
        private void server_command(System.Net.Sockets.Socket command)
        {
        }
        /// <summary>
        /// 向客户端发送信息
        /// </summary>
        /// <param name="sendsocket"></param>
        /// <param name="msg"></param>
        private void server_send(System.Net.Sockets.Socket sendsocket, string msg)
        {
            // Sends the text in the system ANSI code page without adding a line ending.
            sendsocket.Send(Encoding.Default.GetBytes(msg));  
        }
        /// <summary>
        /// 获得服务器端口
        /// </summary>
        /// <param name="pasv"></param>
        /// <returns></returns>
        private int Serverport(string pasv)
        {
            // Uses the same 227 line as getserverip; fields 4 and 5 inside the parentheses are the
            // port's high and low byte. Example: "(192,168,1,10,19,137)" gives 19*256+137 = 5001.
            // With no 227 line the port is 0.
            int port1 = 0, port2 = 0;
            string[] tempstr = pasv.Split("\r\n".ToCharArray(),StringSplitOptions.RemoveEmptyEntries );
            for (int i = 0; i < tempstr.Length; i++)
            {
                if (tempstr[i].Substring(0, 3) == "227")
                {
                    
                    string  serverip = tempstr[i].Split(("()").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1];
                    port1 = Convert.ToInt32(serverip.Split((",").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[4]);
                    port2 = Convert.ToInt32(serverip.Split((",").ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[5]);
                }
            }
            return port1 * 256 + port2;
        }
        /// <summary>
        /// 日志显示
        /// </summary>
        /// <param name="conn"></param>
        private void showlog(string conn)
        {
            // Opens a log window with log.data lines that have exactly five "|" fields. writelog
            // writes the name followed by "time|event|description|result", which is five fields. A
            // name filters on the first field without regard to case, and an empty name shows
            // every line.
            lock (this)
            {
                System.Collections.ArrayList loglist = new ArrayList();
                try
                {
                    StreamReader logfile = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "/log.data");
                    while (!logfile.EndOfStream)
                    {
                        string[] cconn = logfile.ReadLine().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (cconn.Length == 5)//避免出现不完整的列表
                        {
                            string[] datarow = new string[5];
                            if (conn.Trim() != "")
                            {
                                if (cconn[0].Trim().ToLower() == conn.Trim().ToLower())
                                {
                                    datarow[0] = cconn[0];
                                    datarow[1] = cconn[1];
                                    datarow[2] = cconn[2];
                                    datarow[3] = cconn[3];
                                    datarow[4] = cconn[4];
                                    loglist.Add(datarow);
                                }
                            }
                            else
                            {
                                datarow[0] = cconn[0];
                                datarow[1] = cconn[1];
                                datarow[2] = cconn[2];
                                datarow[3] = cconn[3];
                                datarow[4] = cconn[4];
                                loglist.Add(datarow);
                            }
                        }
                    }
                    logfile.Close();

                    LogForm mylogform = new LogForm();
                    mylogform.Show();
                    for (int i = 0; i < loglist.Count; i++)//连接列表
                    {
                        ListViewItem item = new ListViewItem((string[])loglist[i]);
                        mylogform.listView2.Items.Add(item);
                    }

                }
                catch 
                { }
            }

        }
        /// <summary>
        /// 关闭socket
        /// </summary>
        /// <param name="stopsocket">要关闭的socket</param>
        private void socketstop(System.Net.Sockets.Socket stopsocket)
        {
            // Shuts down both directions before closing.
            stopsocket.Shutdown(SocketShutdown.Both);
            stopsocket.Close();
        }
        /// <summary>
        /// 检验是否中止
        /// </summary>
        /// <param name="conn"></param>
        /// <returns></returns>
        private bool stop(string conn)
        {
            // Compares trimmed and without regard to case. An empty name also matches while
            // stopconn is empty.
            bool result = false;
            if (conn.Trim().ToLower() == stopconn.Trim().ToLower())
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// 初始化系统参数
        /// </summary>
        private void Systeminit()
        {
            // Loads the saved options into the fields and clears the stop list. appConfig has to
            // be loaded here, before the first timer tick passes it to a worker thread.
            this.listView2.Columns[1].Width = 105;
            options myoptions = new options();
            _autostart = myoptions.autostart;
            _writelog = myoptions.writelog;
            _logsize = myoptions.logsize;
            _kb = myoptions.LogSizeLimit;
            _appchild = myoptions.appchild;
            FtpHelper.currentStopConnectId = "";
            appConfig = WELRITEC_AppConfig.Instance.GetAppConfig();
            // Seeds the port pair that Clientport advances: high byte 4 to 254 and low byte 0 to
            // 254, since Random.Next excludes its upper bound.
            _Cipnumber1 = new Random().Next(4, 255).ToString();
            _Cipnumber2 = new Random().Next(0, 255).ToString();
        }
        /// <summary>
        /// 时间事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Both sides of the compare go through the label's text, so times are compared at the
            // label's one-second precision.
            toolStripStatusLabel1.Text = System.DateTime.Now.ToString();
            foreach (ListViewItem item in listView1.Items)
            {
                // A due sync is started for each row whose next-run time has passed.
                // RunConnectInfo ignores rows already flagged "1", so a due row does not start
                // again on every tick.
                if (item.SubItems[3].Text != "手动" && Convert.ToDateTime(item.SubItems[3].Text.Trim()) <=Convert.ToDateTime (toolStripStatusLabel1.Text.Trim()))
                {
                    RunConnectInfo(item);
                }
                // Sub-item 6 is the next data clear and 5 its running flag; records stored before
                // now are outdated.
                if (item.SubItems[6].Text != "手动" && item.SubItems[5].Text != "1" && Convert.ToDateTime(item.SubItems[6].Text.Trim()) <= Convert.ToDateTime(toolStripStatusLabel1.Text.Trim()))
                {
                    // The clear flag is set before the thread starts, so the next tick does not
                    // start a second clear. The last array element is the current time as text.
                    item.SubItems[5].Text = "1";
                    _Tconnect = new Thread(new ParameterizedThreadStart(new FtpDataClear().DelOutTimeData));
                    _Tconnect.IsBackground = true;
                    _Tconnect.Start(new object[] { appConfig, FtpShare.BuildModelFromListViewItem(item), item, notifyIcon1, listView1, listView2, DateTime.Now.ToString() });
                }
            }
        }
        /// <summary>
        /// 连接按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Starts a sync for the focused row only, through the same guarded path the timer
            // uses.
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.Focused)
                {
                    RunConnectInfo(item);
                }
            }
        }
        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // A running row cannot be deleted; the user gets a warning instead. An idle row is
            // deleted by its ID in sub-item 9 after confirmation.
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.Focused)
                {
                    if (item.SubItems[2].Text.Trim() == "1")
                    {
                        MessageBox.Show("连接正在通信", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if(MessageBox.Show ("确认要删除"+item.SubItems[0].Text+"?","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question )==DialogResult.Yes )
                    {
                        DeleteConnectInfo(item.SubItems[9].Text);
                    }
                }
            }
        }
        /// <summary>
        /// 刷新列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // Reloads listView1 from the database while keeping rows that are running.
            BindConnectInfo();
        }
        /// <summary>
        /// 查看日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
                // An empty ID opens the log window with every connection's logs.
                ShowLogInfo("");
        }
        /// <summary>
        /// 清空日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // The prompt asks about all records, and the call passes an empty connection ID.
            if (MessageBox.Show("是否删除全部日志记录", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                WELRITEC_LogInfo.Instance.DeleteByConnectID("");
            }
        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="localpath">本机文件路径</param>
        /// <param name="_CmdSocket">命令口</param>
        /// <param name="conn">连接名称</param>
        private void  upload(string localpath,Socket _CmdSocket ,string conn,string isconvert,string ftpserver)
        {
            // With subfolders enabled, hasdirectiory uploads this folder's files and then
            // descends; otherwise only the files directly in localpath are sent.
            if (_appchild=="1")
            {
                hasdirectiory(localpath, _CmdSocket, conn, isconvert);//含子目录
            }
            else
            {
            uploading(localpath, _CmdSocket, conn, isconvert);//仅当前目录
           }
        }
        /// <summary>
        /// 上传当前文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="_CmdSocket">命令socket</param>
        /// <param name="conn">连接名</param>
        private void  uploading(string path,Socket _CmdSocket,string conn,string isconvert)
        {
            // Uploads each file in path to the remote current folder over a new passive data
            // connection per file. Each file is checked for a stop request before it starts.
            FileInfo[] tpath = (new DirectoryInfo(path)).GetFiles();
            bool issize;
            string meg;
            for (int i = 0; i < tpath.Length; i++)
            {
                issize = false;
                if (stop(conn))
                {
                    return;
                }
                // With "isconvert" at "0", a file whose remote size from SIZE equals its local
                // length is skipped. A missing remote file gives a non-213 reply and is uploaded.
                if (isconvert == "0")
                {
                    Excutecmd(_CmdSocket, "size " + getservercurrentpath(_CmdSocket, conn) + "/" + tpath[i].Name + "\r\n");//查看文件大小
                    meg = Recvmessage(_CmdSocket, conn);
                    if (getmessagenumber(meg) == "213" && Convert .ToDouble ( meg.Split((" ").ToCharArray(),StringSplitOptions .None )[1])==tpath[i].Length)
                        issize = true;
                }
                if (!issize)
                {
                    Excutecmd(_CmdSocket, "type i\r\n");//发送文件类型
                    Recvmessage(_CmdSocket,conn);
                    Excutecmd(_CmdSocket, "pasv\r\n");//进入被动模式
                    meg = Recvmessage(_CmdSocket,conn);//获得被动模式返回参数
                    Socket s1 = Createnewsocket(conn,getserverip(meg), Serverport(meg));//文件上传socket
                    Excutecmd(_CmdSocket, "stor " + tpath[i].Name + "\r\n");
                    string CODE = getmessagenumber(Recvmessage(_CmdSocket,conn));
                    // 125 and 150 mean the upload may start, 226 and 250 that the server already
                    // finished. Any other code is a failure, and nothing is sent.
                    switch (CODE)
                    {
                        case "125":
                        case "150":
                        case "226":
                        case "250":
                            {
                                byte[] data = new byte[512];
                                int len = 0;
                                // The file is checked again, because it may have been removed
                                // since the folder was listed. A missing file closes the data
                                // connection without sending anything.
                                if (tpath[i].Exists)
                                {
                                    FileStream fs = null;
                                    try
                                    {
                                        fs = new FileStream(tpath[i].FullName, FileMode.Open);
                                        long uplen = 1;
                                        int tempper = 0;
                                        listproc(conn, tpath[i].FullName, "上传文件", 100, 0);
                                        fs.Seek(0, SeekOrigin.Begin);
                                        len = fs.Read(data, 0, data.Length);
                                        while (len > 0)
                                        {
                                            s1.Send(data, 0, len, SocketFlags.None);//发送文件
                                            uplen = uplen + len;
                                            len = fs.Read(data, 0, len);
                                            if (stop(conn))
                                            {
                                                break;
                                            }
                                            // Same percent step as in downloadfile, but against the file's
                                            // full length. A 10000-byte file gives a divisor of
                                            // 10000/100+1 = 101 bytes.
                                            if (uplen / (fs.Length / 100 + 1) > tempper)
                                            {
                                                tempper++;
                                                listproc(conn, tpath[i].FullName, "上传文件", 100, tempper);
                                            }
                                        }
                                        listproc(conn, tpath[i].FullName, "上传文件", 100, 100);
                                        fs.Close();
                                        s1.Shutdown(SocketShutdown.Both);
                                        s1.Close();
                                        // The 100/100 row stays visible for half a second before
                                        // it is removed.
                                        System.Threading.Thread.Sleep(500);
                                        delproc(conn);
                                        // As in downloadfile, a 226 reply already ended the exchange. Any
                                        // other start code has a completion reply still waiting,
                                        // and it has to be read now.
                                        if (CODE != "226")
                                        {
                                            Recvmessage(_CmdSocket,conn);
                                        }
                                        if (_writelog == "0" || _writelog == "2")
                                        {
                                            writelog(System.DateTime.Now.ToString() + "|文件上传|" + tpath[i].FullName + "|成功", conn);
                                        }
                                    }
                                    catch
                                    {
                                        if (fs != null)
                                        {
                                            fs.Close();
                                        }
                                        // The data connection is closed and the completion reply
                                        // read even on failure, so the next command's reply is not
                                        // misread.
                                        s1.Shutdown(SocketShutdown.Both);
                                        s1.Close();
                                        if (CODE != "226")
                                        {
                                            Recvmessage(_CmdSocket,conn);
                                        }
                                        if (_writelog == "1" || _writelog == "2")
                                        {
                                            writelog(System.DateTime.Now.ToString() + "|文件上传|" + tpath[i].FullName + "|失败", conn);
                                        }
                                    }
                                }
                                else
                                {
                                    s1.Shutdown(SocketShutdown.Both);
                                    s1.Close();
                                    if (CODE != "226")
                                    {
                                        Recvmessage(_CmdSocket,conn);
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                s1.Shutdown(SocketShutdown.Both);
                                s1.Close();
                                if (_writelog == "1" || _writelog == "2")
                                {
                                    writelog(System.DateTime.Now.ToString() + "|文件上传|" + tpath[i].FullName + "|失败", conn);
                                }
                                break;
                            }
                    }                
                }
            }
        }
        /// <summary>
        /// 客户端登陆验证
        /// </summary>
        /// <param name="_Uid">用户名</param>
        /// <param name="_Pwd">密码</param>
        /// <param name="_CmdSocket">命令接口</param>
        /// <returns></returns>
        private bool  Userload(string _Uid, string _Pwd, Socket _CmdSocket,string conn)
        {
            // Sends USER, then PASS when the reply is 331 (password required) or 230 (already
            // logged in). Login succeeds on 230 or 202. Recvmessage returns only the last line of
            // a reply, so each loop here sees one line.
            bool result=false;
            Excutecmd(_CmdSocket, "user " + _Uid + "\r\n");//用户验证
            string usertemp = Recvmessage(_CmdSocket,conn);
            string[] tempstr=usertemp.Split("\r\n".ToCharArray(),StringSplitOptions.RemoveEmptyEntries );
            for (int i = 0; i < tempstr.Length; i++)
            {
                if (tempstr[i].Substring(0, 3) == "331" || tempstr[i].Substring(0, 3) == "230")
                {                  
                    Excutecmd(_CmdSocket, "pass " + _Pwd + "\r\n");
                    string isload = Recvmessage(_CmdSocket,conn);
                    string[] tempstr1 = isload.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < tempstr1.Length; j++)
                    {
                        if (tempstr1[j].Substring(0, 3) == "230" || tempstr1[j].Substring(0, 3) == "202")
                        {
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 写增加时间
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="date"></param>
        private void writeaddate(string conn,string date)
        {
            // Replaces the "addate=" line in section [conn] of conns.data with the given time. A
            // section without an addate line is left unchanged. The lock serializes this with the
            // other file writers.
            lock (this)
            {
                int i;
                string alltext = "";
                StreamReader connf = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "/conns.data");
                connf.BaseStream.Seek(0, SeekOrigin.Begin);
                connf.DiscardBufferedData();
                alltext = connf.ReadToEnd();
                connf.Close();
                // Splitting on the two-character "\r\n" keeps blank lines, so the file keeps its
                // layout apart from the replaced line.
                string[] alltextlist = alltext.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                Regex reg = new Regex(@"(\[" + conn + @"\])$");//立刻匹配的开始符
                for (i = 0; i < alltextlist.Length; i++)
                {
                    if (reg.Match(alltextlist[i]).Success)
                    {
                        int j = i + 1;
                        Regex end = new Regex(@"(\[.*\])$");//立刻匹配的终止符
                        while (j < alltextlist.Length && !end.Match(alltextlist[j]).Success)//直到行的末尾
                        {
                            string[] temparray = alltextlist[j].Split(("=").ToCharArray(), StringSplitOptions.None);
                            if (temparray.Length > 1 && temparray[0].Trim() == "addate")//查询要替换的
                            {
                                alltextlist[j] = "addate=" + date;
                                break;
                            }
                            // The outer index moves along with j, so the key lines already scanned
                            // are not tested again as headers.
                            i = j++;
                        }
                    }
                }
                alltext = "";
                for (i = 0; i < alltextlist.Length; i++)
                {
                    alltext += alltextlist[i] + "\r\n";
                }
                StreamWriter connf1 = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "/conns.data"); connf1.BaseStream.Seek(0, SeekOrigin.Begin);
                // The writer opens the file for overwrite; Trim drops the CRLF added after the
                // last line.
                connf1.Write(alltext.Trim());
                connf1.Close();
            }
        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="meg"></param>
        /// <param name="conn"></param>
        private void writelog(string meg,string conn)
        {
            // Appends "conn|meg" to log.data. meg already holds "time|event|description|result",
            // which gives the five fields showlog expects. Errors are ignored, so a failed log
            // write never stops a transfer.
            lock (this)
            {
                try
                {
                    FileInfo myfile = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "/log.data");
                    if (!myfile.Exists)
                    {
                        myfile.Create().Close();
                    }
                    StreamWriter outf = myfile.AppendText();
                    // When the file has reached its limit (_kb megabytes with _logsize "1", _kb
                    // kilobytes with "0"), it is reopened for overwrite and the log starts again
                    // from this line. Example: _kb "1" with "0" gives a 1024-byte limit.
                    if (_logsize == "1" && myfile.Length >= Convert.ToDouble(_kb) * 1024 * 1024)
                    {
                        outf.Close();
                        outf = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "/log.data");
                        outf.BaseStream.Seek(0, SeekOrigin.Begin);
                    }
                    if (_logsize == "0" && myfile.Length >= Convert.ToDouble(_kb) * 1024)
                    {
                        outf.Close();
                        outf = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "/log.data");
                        outf.BaseStream.Seek(0, SeekOrigin.Begin);
                    }
                    outf.WriteLine(conn + "|" + meg);
                    outf.Close();
                }
                catch { }
            }
        }
        private void 帮助ToolStripMenuItem_Click(object sender, EventArgs e)
        { 
        }
        /// <summary>
        /// 查看日志菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 查看日志ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the log window for the focused row's connection ID (sub-item 9).
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Focused)
                {
                    ShowLogInfo(item.SubItems[9].Text);
                }
            }
        }
        /// <summary>
        /// 工具菜单触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 工具ToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Run and stop in the Tools menu are enabled from the focused row's flag, the same way
            // as in the list's context menu.
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Focused)
                {
                    if (item.SubItems[2].Text == "1")
                    {
                        toolStripMenuItem14.Enabled = false;
                        toolStripMenuItem13.Enabled = true;
                    }
                    else
                    {
                        toolStripMenuItem14.Enabled = true;
                        toolStripMenuItem13.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// 后台运行菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 后台运行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check states are set directly, because CheckOnClick has already toggled them
            // before Click runs. The window is then hidden to the tray.
            后台运行ToolStripMenuItem.CheckState = CheckState.Checked;
            前台运行ToolStripMenuItem.CheckState = CheckState.Unchecked;
            if (后台运行ToolStripMenuItem.Checked)
            {
                ShowInTaskbar = false;
                this.Hide();
                notifyIcon1.Visible = true;
            }
        }
        /// <summary>
        /// 前台运行菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 前台运行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the check marks change; the window is not shown again here.
            后台运行ToolStripMenuItem.CheckState = CheckState.Unchecked;
            前台运行ToolStripMenuItem.CheckState = CheckState.Checked;
        }
        /// <summary>
        /// 清空日志菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 清空日志RToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes the logs of the focused row's connection ID after confirmation.
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Focused)
                {
                    if (MessageBox.Show("是否删除" + item.SubItems[0].Text + "的日志记录", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        WELRITEC_LogInfo.Instance.DeleteByConnectID(item.SubItems[9].Text);
                    }
                }
            }
        }
        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same rule as the toolbar delete: a running row is refused, and an idle one is
            // deleted by ID after confirmation.
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Focused)
                {
                    if (item.SubItems[2].Text.Trim() == "1")
                    {
                        MessageBox.Show("连接正在通信", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else if (MessageBox.Show("确认要删除" + item.SubItems[0].Text + "?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DeleteConnectInfo(item.SubItems[9].Text);
                    }
                }
            }
        }
        /// <summary>
        /// 停止运行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 停止运行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Focused)
                {
                    // The run stops at its next check, and its row goes back to "0".
                    FtpHelper.currentStopConnectId += item.SubItems[9].Text + "|";
                }
            }
        }
        /// <summary>
        /// 退出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dispose runs before Close. Main_FormClosing cancels every close, so Close alone
            // would only hide the window.
            this.Dispose();
            this.Close();
        }
        /// <summary>
        /// 显示主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 显示窗口SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same steps as a double-click on the tray icon.
            Show(); //显示当前窗口
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            ShowInTaskbar = true;
            Activate();    
        }
        /// <summary>
        /// 镜像通道修改菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is built before ConnectManage is given this form. currentConnectID tells
            // it which connection is being edited, and the top-level tree node whose text equals
            // the row's name is expanded and checked. The dialog is not modal.
            ConnectManage myconnectmanage=new ConnectManage();
            ConnectManage.SetOuterForm(this);
            myconnectmanage.treeView1.ExpandAll();
            foreach (ListViewItem item in this.listView1.Items)
            {
                if (item.Focused)
                {
                    myconnectmanage.currentConnectID = item.SubItems[9].Text.Trim();//用于修改检验
                    foreach (TreeNode myitem in myconnectmanage.treeView1.Nodes)
                    {
                        if (myitem.Text == item.SubItems[0].Text)
                        {
                            myitem.Expand();
                            myitem.Checked = true;
                        }
                    }           
                }
            }
           myconnectmanage.Show();
        }
        /// <summary>
        /// 选项卡菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 选项ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is modal, so the fields are read back only after it closes. A thread
            // already running keeps the appConfig object it was given; the new one reaches only
            // runs started later.
            options myoptions = new options();
            myoptions.ShowDialog();
            _autostart = myoptions.autostart;
            _writelog = myoptions.writelog;
            _logsize = myoptions.logsize;
            _kb = myoptions.LogSizeLimit;
            _appchild = myoptions.appchild;
            appConfig = WELRITEC_AppConfig.Instance.GetAppConfig();
        }
        /// <summary>
        /// 隐藏主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 隐藏窗口HToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hides the window and leaves only the tray icon, from which it can be shown again.
            ShowInTaskbar = false;
            this.Hide();
            notifyIcon1.Visible = true;
        }
        /// <summary>
        /// 运行菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 运行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a sync for the focused row through RunConnectInfo, which ignores a row that
            // is already running.
            foreach (ListViewItem item in listView1.Items)
            {
                if (item.Focused)
                {
                    RunConnectInfo(item);
                }
            }
        }
    }
}
