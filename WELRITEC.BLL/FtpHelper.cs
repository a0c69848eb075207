/*
 * Drives one FTP connection over raw sockets, taking its host, port, credentials and paths from a
 * connection record, and reports progress in a tray balloon and a job list view. ConnectToFtp
 * resolves the host, reads the 220 greeting and calls login, which sends USER and PASS and then
 * changes to the configured remote directory. Every command goes through sendCommand, which writes
 * one line and reads exactly one reply into the shared reply and retValue fields; the caller
 * checks those fields next. Listing, download and upload first call Createnewsocket to switch to
 * binary mode and open a passive data socket. They then send their command, move the data and read
 * the closing reply so the control channel stays in step. Another thread can cancel a transfer
 * through the static currentStopConnectId string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Runtime.CompilerServices;
using WELRITEC.Model;
using WELRITEC.Common;
namespace WELRITEC.BLL
{
    public class FtpHelper
    {
        #region 变量定义

        private string remoteHost;

        private string remotePath;

        private string remoteUser;

        private string remotePass;

        /// <summary>
        /// Raw listing text gathered from the LIST data socket; getFileDetailList clears it before
        /// each read.
        /// </summary>
        private string mes;

        private int remotePort;

        /// <summary>
        /// Control connection. It is null before ConnectToFtp succeeds and after cleanup, and every
        /// command helper sends on it.
        /// </summary>
        private Socket clientSocket;

        /// <summary>
        /// Three-digit code of the last reply, parsed by readReply; each caller reads it right
        /// after sendCommand, before the next command overwrites it.
        /// </summary>
        private int retValue;

        /// <summary>
        /// Set only after the greeting and login both succeed, and cleared by cleanup; while it is
        /// true, ConnectToFtp and login return at once.
        /// </summary>
        private bool connected;

        /// <summary>
        /// Last reply line as readLine returned it, without its '\n' but with any '\r', which is
        /// why login and the PASV parsers split on '\r'.
        /// </summary>
        private string reply;

        // Replies read past the one readLine returned, on the same control socket.
        private string pendingReply = "";

        /// <summary>
        /// Receive buffer for directory listings, sized AC_BufferSize in the constructor; download
        /// and upload use buffers of their own.
        /// </summary>
        private byte[] buffer = null;


        private NotifyIcon notifyIcon;

        /// <summary>
        /// In the shown code this is used only as the control whose BeginInvoke moves balloon tips
        /// onto the main window's thread.
        /// </summary>
        private ListView connectList;

        /// <summary>
        /// Job rows keyed by connection name in the first column, with progress as "current/max" in
        /// the second.
        /// </summary>
        private ListView jobList;

        /// <summary>
        /// App settings; the buffer size for listings and transfers comes from here.
        /// </summary>
        WELRITEC_AppConfigInfo aci;

        /// <summary>
        /// Connection record supplying host, port, credentials, local and remote paths, the name
        /// that keys job rows and the ID matched by stop requests.
        /// </summary>
        WELRITEC_ConnectInfoInfo cii;

        /// <summary>
        /// Shared by all instances: connection IDs, each followed by '|'. DealWithUserStop reads it
        /// on each pass of a transfer loop, so it has to hold a string before a transfer starts.
        /// </summary>
        public static string currentStopConnectId;

        LogHelper lh;
        #endregion

        /// <summary>
        /// Only copies the settings and allocates the listing buffer; no network work happens until
        /// ConnectToFtp.
        /// </summary>
        public FtpHelper(WELRITEC_ConnectInfoInfo _cii, WELRITEC_AppConfigInfo _aci, NotifyIcon nfi, ListView cl, ListView jl, LogHelper _lh)
        {
            aci = _aci;
            cii = _cii;
            remoteHost = cii.CI_IP;
            remotePath = cii.CI_RemotePath;
            remoteUser = cii.CI_LoginName;
            remotePass = cii.CI_LoginPwd;
            remotePort = cii.CI_Port;
            connected = false;
            buffer = new byte[aci.AC_BufferSize];
            notifyIcon = nfi;
            connectList = cl;
            jobList = jl;
            lh = _lh;
        }

        /// <summary>
        /// close already sends QUIT and calls cleanup; the second cleanup finds no socket and only
        /// logs and clears connected.
        /// </summary>
        public void Dispose()
        {
            close();
            cleanup();
        }

        /// <summary>
        /// 连接到FTP服务器
        /// </summary>
        /// <returns></returns>
        public bool ConnectToFtp()
        {
            // A live, logged-in connection is reused without touching the network.
            if (connected)
            {
                return true;
            }
            ShowBalloontip("正在连接服务器...", true);

            //创建一个新的TCP/IP连接
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp); //创建Socket实例
            // Reply bytes left over from an earlier connection must not be taken as this server's
            // greeting.
            pendingReply = "";

            IPHostEntry IpHost;

            try
            {
                IpHost = Dns.Resolve(cii.CI_IP);
                ShowBalloontip("服务器地址解析成功", true);
            }
            catch //无法解析域名
            {
                // A resolution failure closes the still unconnected socket and nulls it, so the
                // next ConnectToFtp builds a new one.
                lh.WriteLog("解析地址", "无法解析服务器地址", EventResult.Fail);
                ShowBalloontip("无法解析服务器地址", false);
                clientSocket.Close();
                clientSocket = null;
                return false;
            }
            try
            {
                // Only the first resolved address is tried; any connect error is reported as a
                // refusal.
                IPAddress ipAdd = IpHost.AddressList[0];
                clientSocket.Connect(ipAdd, remotePort);//连接服务器地址
            }
            catch //无法连接服务器
            {
                lh.WriteLog("服务器连接", "服务器拒绝连接", EventResult.Fail);
                ShowBalloontip("服务器拒绝连接", false);
                clientSocket.Close();
                clientSocket = null;
                return false;
            }

            // Anything thrown here, such as a greeting that readReply cannot parse, is only logged
            // and returns false.
            try
            {
                //获取应答码
                readReply();

                //220表示服务就绪,其他状态码表示出错
                if (retValue != 220)
                {
                    lh.WriteLog("服务器连接", "连接失败", EventResult.Fail);
                    ShowBalloontip("服务器拒绝连接", false);
                    clientSocket.Close();
                    clientSocket = null;
                    return false;
                }
                lh.WriteLog("服务器连接", "服务器连接成功", EventResult.Succeed);
                ShowBalloontip("服务器连接成功", true);
                ShowBalloontip("正在登陆FTP...", true);
                // connected is still false here, so login does not take its early return.
                if (login())
                {
                    ShowBalloontip("成功登陆FTP服务器", true);
                    connected = true;
                    return true;
                }
                else
                {
                    lh.WriteLog("登陆", "登陆FTP服务器失败", EventResult.Fail);
                    ShowBalloontip("登陆FTP服务器失败", false);
                    clientSocket.Close();
                    clientSocket = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                lh.WriteLog("服务器连接", ex.Message, EventResult.Fail);
                return false;
            }
        }

        /// <summary>
        /// 登录到服务器
        /// </summary>
        /// <returns></returns>
        public bool login()
        {
            // A connection that is already logged in is not logged in again: a server may refuse
            // a second USER (vsftpd answers "530 Can't change from guest user").
            if (connected)
            {
                return true;
            }
            lh.WriteLog("login()");
            //发送用户名
            sendCommand("user " + remoteUser);
            // Either 331 (password needed) or 230 (already logged in) leads on to PASS; any other
            // reply to USER makes login return false.
            string[] reply_array = reply.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < reply_array.Length; i++)
            {
                if (reply_array[i].Substring(0, 3) == "331" || reply_array[i].Substring(0, 3) == "230")
                {
                    //发送用户密码
                    sendCommand("pass " + remotePass);
                    string[] reply_array2 = reply.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < reply_array2.Length; j++)
                    {
                        // 230 or 202 counts as logged in. The result of chdir does not change the
                        // outcome, and chdir sends nothing when the configured remote path is
                        // empty or ".".
                        if (reply_array2[j].Substring(0, 3) == "230" || reply_array2[j].Substring(0, 3) == "202")
                        {
                            chdir(cii.CI_RemotePath);
                            lh.WriteLog("登陆", "登陆成功", EventResult.Succeed);
                            return true;
                        }
                    }
                }
            }
            // When this returns false, ConnectToFtp closes the socket.
            return false;
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public void close()
        {
            lh.WriteLog("close()");
            // QUIT is sent only on an open socket, and sendCommand reads its reply before cleanup
            // shuts the socket down.
            if (clientSocket != null)
            {
                lh.WriteLog("关闭与FTP服务器的连接");
                sendCommand("QUIT");
            }
            cleanup();
        }

        /// <summary>
        /// 设置传输模式
        /// </summary>
        /// <param name="mode"></param>
        public void setBinaryMode(bool mode)
        {
            if (mode)
            {
                sendCommand("TYPE I");
            }
            else
            {
                sendCommand("TYPE A");
            }
            if (retValue != 200)
            {
                lh.WriteLog(reply);
            }
        }

        #region 获得文件列表

        /// <summary>
        /// 获得文件列表(种瓜得瓜，种豆得豆)
        /// </summary>
        /// <returns></returns>
        public IList<WELRITEC_FileInfoInfo> getFileDetailList(FileInfo[] files, DirectoryInfo[] dirs, string currentDir)
        {
            // Builds records from local file-system entries without touching the server: files
            // first, then directories, which get no size. Every record gets currentDir as its
            // path.
            List<WELRITEC_FileInfoInfo> list = new List<WELRITEC_FileInfoInfo>();
            foreach (FileInfo file in files)
            {
                WELRITEC_FileInfoInfo info = new WELRITEC_FileInfoInfo();
                info.FI_IsDirectory = false;
                info.FI_Name = file.Name;
                info.FI_Path = currentDir;
                info.FI_Size = file.Length;
                info.FI_LocalTime = StringUtil.BuildDateTime(file.LastWriteTime.ToString());
                list.Add(info);
            }
            foreach (DirectoryInfo dir in dirs)
            {
                WELRITEC_FileInfoInfo info = new WELRITEC_FileInfoInfo();
                info.FI_IsDirectory = true;
                info.FI_Name = dir.Name;
                info.FI_Path = currentDir;
                info.FI_LocalTime = StringUtil.BuildDateTime(dir.LastWriteTime.ToString());
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// 获得文件列表
        /// </summary>
        /// <returns></returns>
        public IList<WELRITEC_FileInfoInfo> getFileDetailList(string mask, string currentDir)
        {
            // The passive data socket has to be open before LIST is sent, because Createnewsocket
            // reads the PASV reply itself.
            Socket cSocket = Createnewsocket();

            //发送LIST命令开始接受deltail filelist
            sendCommand("LIST " + mask);

            // 125 and 150 mean the data connection is ready; any other code is logged and reading
            // still goes ahead.
            if (retValue != 150 && retValue != 125)
            {
                lh.WriteLog(reply);
            }

            mes = "";

            List<WELRITEC_FileInfoInfo> files = new List<WELRITEC_FileInfoInfo>();

            try
            {
                // The server closes the data connection at the end of the listing, so reading goes
                // on until a read returns nothing; a short read may be only one of several segments.
                while (true)
                {
                    int bytes = cSocket.Receive(buffer, buffer.Length, SocketFlags.None);
                    mes += Encoding.Default.GetString(buffer, 0, bytes);//不足对UNICODE支持
                    if (bytes == 0)
                    {
                        break;
                    }
                }

                // Lines keep their '\r'; each parser trims the record, which removes it.
                string[] cmd_array = mes.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                // The first line recognised as Unix or Windows decides the style for every line.
                FileListStyle listStyle = GuessFileListStyle(cmd_array);

                foreach (string rfile in cmd_array)
                {
                    // On Unknown style nothing is parsed and the list comes back empty. The ".."
                    // placeholder also keeps an unparsed record out of the results. A Unix
                    // listing's "total N" line is no record.
                    if (listStyle != FileListStyle.Unknown && rfile != "" && !rfile.StartsWith("total"))
                    {
                        WELRITEC_FileInfoInfo file = new WELRITEC_FileInfoInfo();
                        file.FI_Name = "..";
                        switch (listStyle)
                        {
                            case FileListStyle.UnixStyle:
                                file = ParseFileStructFromUnixStyleRecord(rfile, currentDir);
                                break;
                            case FileListStyle.WindowsStyle:
                                file = ParseFileStructFromWindowsStyleRecord(rfile, currentDir);
                                break;
                            default:
                                break;
                        }
                        // Current and parent directory entries are left out of the result.
                        if (file.FI_Name != "." && file.FI_Name != "..")
                        {
                            files.Add(file);
                        }
                    }
                }
            }
            finally
            {
                cSocket.Close();
                // The closing 226 has to be read after the data socket is closed, or it would be
                // taken as the reply to the next command; a record that fails to parse still
                // leaves the control channel in step.
                readReply();
                if (retValue != 226)
                {
                    lh.WriteLog(reply);
                }
            }
            // Callers receive an array through the IList interface.
            return files.ToArray();
        }

        #endregion
        /// <summary>
        /// 获取当前工作目录下指定文件的文件大小
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public long getFileSize(string fileName)
        {
            // With the reply "213 1048576", Substring(4) gives "1048576", and long.Parse accepts
            // the trailing '\r' as white space. Any other code returns 0, so 0 stands for both an
            // empty file and a failure.
            sendCommand("SIZE " + fileName);

            long size = 0;

            if (retValue == 213)
            {
                size = long.Parse(reply.Substring(4));
            }
            else
            {
                lh.WriteLog(reply);
                return 0;
            }

            return size;
        }

        #region 下载文件

        /// <summary>
        /// 下载远程文件到本地
        /// </summary>
        public void download(string remFileName)
        {
            // Saves under CI_LocalPath with the remote name, overwriting any existing file.
            download(remFileName, Path.Combine(cii.CI_LocalPath, remFileName), false);
        }

        public void download(string remFileName, bool resume)
        {
            download(remFileName, Path.Combine(cii.CI_LocalPath, remFileName), resume);
        }

        public void download(string remFileName, string locFileName)
        {
            download(remFileName, locFileName, false);
        }

        public void download(string remFileName, string locFileName, bool resume)
        {
            // The data socket is opened through PASV before RETR is sent.
            Socket cSocket = Createnewsocket();//创建传输的socket
            FileStream output = null;
            sendCommand("retr " + remFileName);
            // 125 and 150 start the transfer; 226 means the server has already reported it
            // complete, so no closing reply is read later.
            switch (retValue)
            {
                case 125:
                case 150:
                case 226:
                    try
                    {
                        long totaltranBytes=1;//存储已下载字节数.为确保中间不会出现0/0%的情况，初始值设为1

                        int barStepNumber = 0, receiveBytes = 0;

                        // The check runs before any directory or file is created; its exception is
                        // handled by the catch below like any other failure.
                        if (!IsInsideLocalPath(locFileName))
                        {
                            throw new IOException("本地路径无效: " + locFileName);
                        }

                        //如果本地路径不存在,则先创建该路径
                        if (!Directory.Exists(locFileName.Replace(remFileName, "")))
                        {
                            Directory.CreateDirectory(locFileName.Replace(remFileName, ""));
                        }
                        // FileMode.Create truncates an existing file, so the download always
                        // starts from byte zero.
                        output = new FileStream(locFileName, FileMode.Create);

                        ShowProgress(cii.CI_Name, remFileName, "下载文件",100,1);
                        // This local buffer hides the listing buffer field.
                        byte[] buffer = new byte[aci.AC_BufferSize];
                        receiveBytes = cSocket.Receive(buffer);
                        while (receiveBytes > 0)
                        {
                            totaltranBytes += receiveBytes;
                            output.Write(buffer, 0, receiveBytes);

                            // A zero-byte read means the server closed the data connection at the
                            // end of the file.
                            receiveBytes = cSocket.Receive(buffer);//继续接受

                            // Cancelling throws; the catch below removes the job row, closes the
                            // partial file and the data socket and logs a failure, leaving the
                            // partial file on disk.
                            DealWithUserStop();

                            //进度条递增
                            if ((totaltranBytes / (output.Length / 100 + 1)) > barStepNumber)
                            {
                                // output.Length is the number of bytes written so far, so the
                                // ratio nears 100 as the file grows: with 10,000 bytes written it
                                // is 10,001 / 101 = 99. The step rises by at most one per received
                                // chunk, and the call after the loop sets 100.
                                barStepNumber++;
                                ShowProgress(cii.CI_Name, remFileName, "下载文件", 100, barStepNumber);
                            }
                        }
                        ShowProgress(cii.CI_Name, remFileName, "下载文件", 100, 100);
                        output.Close();

                        cSocket.Close(); //关闭数据Socket
                        Thread.Sleep(500);

                        DeleteItemFromListView(cii.CI_Name);

                        // When RETR was answered with 125 or 150, the reply that closes the
                        // transfer is read here so the next command gets its own reply.
                        if (retValue != 226)
                        {
                            readReply();
                        }
                        lh.WriteLog("文件下载", remFileName, EventResult.Succeed);
                    }
                    catch
                    {
                        // Reached on a failed local path check, a receive or write error, or a
                        // user stop.
                        DeleteItemFromListView(cii.CI_Name);
                        if (output != null)
                        {
                            output.Close();
                        }
                        cSocket.Close(); //关闭数据Socket
                        // The closing reply is still read, so the next command's reply is not
                        // mistaken for it.
                        if (retValue != 226)
                        {
                            readReply();
                        }
                        lh.WriteLog("文件下载", remFileName, EventResult.Fail);
                    }
                    return;
                default:
                    // A refused RETR has no transfer to finish, so only the unused data socket is
                    // closed and no further reply is read.
                    cSocket.Close();
                    DeleteItemFromListView(cii.CI_Name);
                    lh.WriteLog("文件下载", remFileName, EventResult.Fail);
                    return;
            }
        }

        #endregion

        #region 上传文件

        /// <summary> 
        /// 上传文件
        /// 若目的文件已经存在,则被覆盖掉
        /// </summary>
        /// <param name="remFileName">结果文件名（带目录）</param>
        /// <param name="locFileName">源文件名(全路径)</param>
        public void upload(string remFileName,string locFileName)
        {
            upload(remFileName, locFileName, false);
        }

        public void upload(string remFileName, string locFileName, bool resume)
        {
            // As in download, the passive data socket is opened before STOR is sent.
            Socket cSocket = Createnewsocket();
            sendCommand("stor " + remFileName);
            // 250 is accepted here alongside 125, 150 and 226.
            switch (retValue)
            {
                case 125:
                case 150:
                case 226:
                case 250:
                    byte[] buffer = new byte[aci.AC_BufferSize];
                    int readBytes = 0;
                    FileStream input = null;
                    // The existence check uses locFileName as given, while the stream opens
                    // Path.Combine(CI_LocalPath, locFileName). Path.Combine returns a rooted
                    // locFileName unchanged, so for a full path both name the same file.
                    if (File.Exists(locFileName))
                    {
                        try
                        {
                            input = new FileStream(Path.Combine(cii.CI_LocalPath, locFileName), FileMode.Open);

                            long totaltranBytes = 1;//存储已上传字节数

                            int barStepNumber = 0;

                            ShowProgress(cii.CI_Name, remFileName, "上传文件",100,0);
                            input.Seek(0, SeekOrigin.Begin);
                            readBytes = input.Read(buffer, 0, buffer.Length);

                            while (readBytes > 0)
                            {
                                cSocket.Send(buffer, 0, readBytes, SocketFlags.None);
                                totaltranBytes += readBytes;
                                readBytes = input.Read(buffer, 0, readBytes);

                                DealWithUserStop();

                                //进度条递增
                                if ((totaltranBytes / (input.Length / 100 + 1)) > barStepNumber)
                                {
                                    // input.Length is the whole file, so the ratio tracks the
                                    // share sent: for a 1,000,000-byte file after 500,000 bytes it
                                    // is 500,001 / 10,001 = 49. The step rises by at most one per
                                    // chunk.
                                    barStepNumber++;
                                    ShowProgress(cii.CI_Name, remFileName, "上传文件", 100, barStepNumber);
                                }
                            }
                            ShowProgress(cii.CI_Name, remFileName, "上传文件", 100, 100);
                            input.Close();
                            // Closing the data connection marks the end of the file in stream
                            // mode, after which the server sends its closing reply.
                            cSocket.Shutdown(SocketShutdown.Both);
                            cSocket.Close();
                            Thread.Sleep(500);
                            DeleteItemFromListView(cii.CI_Name);
                            if (retValue != 226)
                            {
                                readReply();
                            }
                            lh.WriteLog("文件上传", remFileName, EventResult.Succeed);
                        }
                        catch
                        {
                            // Reached on an open, read or send error, or on a user stop.
                            DeleteItemFromListView(cii.CI_Name);
                            if (input != null)
                            {
                                input.Close();
                            }
                            cSocket.Shutdown(SocketShutdown.Both);
                            cSocket.Close();
                            if (retValue != 226)
                            {
                                readReply();
                            }
                            lh.WriteLog("文件上传", remFileName, EventResult.Fail);
                        }
                    }
                    else
                    {
                        // A missing local file ends the transfer with no bytes sent; only the
                        // reply is read, and nothing is logged.
                        cSocket.Shutdown(SocketShutdown.Both);
                        cSocket.Close();
                        if (retValue != 226)
                        {
                            readReply();
                        }
                    }
                    return;
                default:
                    // STOR was refused, so no closing reply follows and none is read.
                    cSocket.Shutdown(SocketShutdown.Both);
                    cSocket.Close();
                    lh.WriteLog("文件上传", remFileName, EventResult.Fail);
                    return;
            }
        }

        #endregion
        /// <summary>
        /// 删除服务器文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public void deleteRemoteFile(string fileName)
        {
            // A reply other than 250 is only logged, and the caller gets no sign of failure.
            sendCommand("DELE " + fileName);
            if (retValue != 250)
            {
                lh.WriteLog(reply);
            }
        }

        /// <summary>
        /// 重命名文件
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newFileName"></param>
        /// <returns></returns>
        public void renameRemoteFile(string oldFileName, string newFileName)
        {
            sendCommand("RNFR " + oldFileName);
            // A reply other than 350 is only logged; RNTO below is sent regardless.
            if (retValue != 350)
            {
                lh.WriteLog(reply);
            }
            //rnfr命令没问题,接着发送rnto命令
            sendCommand("RNTO " + newFileName);
            if (retValue != 250)
            {
                lh.WriteLog(reply);
            }
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="dirName"></param>
        /// <returns></returns>
        public void mkdir(string dirName)
        {
            if (dirName.Length == 0)
            {
                return;
            }
            // A leading '/' is dropped, so "/a/b" is sent as "MKD a/b", relative to the current
            // directory.
            sendCommand("MKD " + (dirName.StartsWith("/") ? dirName.Substring(1, dirName.Length - 1) : dirName));
            // Either 250 or 257 counts as created.
            if (retValue != 250 && retValue != 257)
            {
                lh.WriteLog(reply);
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="dirName"></param>
        /// <returns></returns>
        public void rmdir(string dirName)
        {
            sendCommand("RMD " + dirName);
            if (retValue != 250)
            {
                lh.WriteLog(reply);
            }
        }

        /// <summary>
        /// 改变当前目录
        /// </summary>
        /// <returns></returns>
        public bool chdir(string dirName)
        {
            // Null, empty and "." return false without sending anything, which is how login skips
            // an empty remote path.
            if (string.IsNullOrEmpty(dirName) || dirName.Equals("."))
            {
                return false;
            }
            sendCommand("CWD " + dirName);
            if (retValue != 250)
            {
                lh.WriteLog(reply);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 改变目录到上层目录
        /// </summary>
        /// <returns></returns>
        public bool updir()
        {
            sendCommand("cdup ");
            if (retValue != 250)
            {
                lh.WriteLog(reply);
                return false;
            }
            return true;
        }

        #region 应答处理、关闭连接

        /// <summary>
        /// 读取Socket的返回信息
        /// </summary>
        private void readReply()
        {
            // On a timeout readLine returns "", and Substring then throws, so the caller of any
            // command sees that exception; a non-numeric code throws a FormatException.
            reply = readLine();
            lh.WriteLog("[读取应答]->" + reply);
            retValue = Int32.Parse(reply.Substring(0, 3));
        }

        private void cleanup() //关闭连接
        {
            lh.WriteLog("关闭Socket连接");
            if (clientSocket != null)
            {
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close();
                clientSocket = null;
            }
            // connected is cleared even when there was no socket, so the next ConnectToFtp builds
            // a fresh connection.
            connected = false;
        }

        /// <summary>
        /// 读一行字符串
        /// </summary>
        /// <returns></returns>
        public string readLine()
        {
            // Starts from the bytes a previous call read past its reply, and clears them so they
            // are handed out only once.
            string strT = pendingReply;
            pendingReply = "";
            while (true)
            {
                // The reply ends at its first full line, or, when that line's code is followed by
                // '-' (e.g. "230-Welcome"), at the first line that starts with the same code and a
                // space. That line is returned without its "\n"; what was read after it, such as
                // the 226 that came in one read with a 150, is kept for the next call.
                string code = null;
                int start = 0;
                int end;
                // For "230-Welcome\r\n230 Login ok\r\n", the first line sets code to "230", the
                // second starts with "230 " and is returned as "230 Login ok\r". A line with no
                // '\n' yet waits for more bytes.
                while ((end = strT.IndexOf('\n', start)) >= 0)
                {
                    string line = strT.Substring(start, end - start);
                    if (code == null && line.Length > 3 && line[3] == '-')
                    {
                        code = line.Substring(0, 3);
                    }
                    else if (code == null || line.StartsWith(code + " "))
                    {
                        pendingReply = strT.Substring(end + 1);
                        return line;
                    }
                    start = end + 1;
                }
                // Each pass reads at most 512 bytes and decodes them on their own with
                // Encoding.Default before appending them.
                byte[] receive = new byte[512];
                clientSocket.ReceiveTimeout = 2 * 60 * 1000;//超时时间2分钟
                int iRx = 0;
                try
                {
                    iRx = clientSocket.Receive(receive, receive.Length, SocketFlags.None);
                }
                catch (Exception err)
                {
                    lh.WriteLog("服务器未响应", "超时退出！" + err.Message, EventResult.Fail);
                    // On a timeout or any other receive error, the text gathered so far is dropped
                    // and "" is returned, which readReply cannot parse.
                    return "";
                }
                // A closed connection returns the unfinished last line, "" if there is none.
                if (iRx == 0)
                {
                    return strT.Substring(start);
                }
                strT += Encoding.Default.GetString(receive, 0, iRx);
            }
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="command"></param>
        private void sendCommand(string command)
        {
            // Only the password is masked in the log; the command itself is sent as given.
            lh.WriteLog("[发送命令]->" + (command.StartsWith("pass ", StringComparison.OrdinalIgnoreCase) ? "pass ******" : command));
            // Each command ends with CRLF and is encoded with the system default code page.
            Byte[] cmdBytes = Encoding.Default.GetBytes(command + "\r\n");
            clientSocket.Send(cmdBytes);
            // Exactly one reply is read per command, which keeps later replies matched to their
            // commands.
            readReply();
        }
        #endregion

        #region 辅助函数

        /// <summary>
        /// 获取文件信息(BC-Windows格式)
        /// </summary>
        /// <param name="Record"></param>
        /// <returns></returns>
        private WELRITEC_FileInfoInfo ParseFileStructFromWindowsStyleRecord(string Record, string currentDir)
        {
            //假定从ftp服务器返回的文件信息格式为:
            //09-15-08  09:57AM       <DIR>          Test(非必须,只做格式参考)
            WELRITEC_FileInfoInfo f = new WELRITEC_FileInfoInfo();
            // The first 8 characters are taken as the date and the next 7 as the time. For a file,
            // a remainder such as "1234 report.txt" then gives size 1234 and name "report.txt".
            string processstr = Record.Trim();

            //日期
            string dateStr = processstr.Substring(0, 8);
            processstr = processstr.Substring(8, processstr.Length - 8).Trim();

            //时间
            string timeStr = processstr.Substring(0, 7);
            processstr = processstr.Substring(7, processstr.Length - 7).Trim();

            // The date and time are parsed with en-US rules, whatever the machine's culture.
            DateTimeFormatInfo usDtfi = new CultureInfo("en-US", false).DateTimeFormat;
            usDtfi.ShortTimePattern = "t";
            f.FI_RemoteTime = StringUtil.BuildDateTime(DateTime.Parse(dateStr + " " + timeStr, usDtfi).ToString());

            //文件可能是目录,也可能是文件
            if (processstr.Substring(0, 5) == "<DIR>")
            {
                f.FI_IsDirectory = true;
                f.FI_Path = currentDir;
                processstr = processstr.Substring(5, processstr.Length - 5).Trim();
            }
            else
            {
                //不是目录
                //下面应该是大小了
                f.FI_Size = long.Parse(_cutSubstringFromStringWithTrim(ref processstr, ' ', 0));
                f.FI_IsDirectory = false;
                f.FI_Path = currentDir;
            }

            //剩下的就是文件名称(可能带空格)
            f.FI_Name = processstr;
            return f;
        }

        /// <summary>
        /// 判断文件列表格式
        /// </summary>
        /// <param name="recordList"></param>
        /// <returns></returns>
        private FileListStyle GuessFileListStyle(string[] recordList)
        {
            foreach (string s in recordList)
            {
                // A full 10-character match on the permission field means Unix; a first character
                // other than '-' or 'd', such as 'l', does not match.
                if (s.Length > 10
                    && Regex.IsMatch(s.Substring(0, 10), "(-|d)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)(-|r)(-|w)(-|x)"))
                {
                    return FileListStyle.UnixStyle;
                }
                else if (s.Length > 8
                     && Regex.IsMatch(s.Substring(0, 8), "[0-9][0-9]-[0-9][0-9]-[0-9][0-9]"))
                {
                    // Eight characters of the form nn-nn-nn mean Windows. Lines matching neither,
                    // such as a Unix "total" line, are passed over in the search.
                    return FileListStyle.WindowsStyle;
                }
            }
            // With no recognisable line, getFileDetailList parses nothing and returns an empty
            // list.
            return FileListStyle.Unknown;
        }

        /// <summary>
        /// 获取文件信息(Unix格式)
        /// </summary>
        /// <param name="Record"></param>
        /// <returns></returns>
        private WELRITEC_FileInfoInfo ParseFileStructFromUnixStyleRecord(string Record, string currentDir)
        {
            //假定从ftp服务器返回的文件信息格式为:
            //-r-xr-xr-x 1 root other 531 Jan 29 03:26 README

            WELRITEC_FileInfoInfo f = new WELRITEC_FileInfoInfo();
            // For "-r-xr-xr-x 1 root other 531 Jan 29 03:26 README", the first 10 characters are
            // the mode; then the link count, owner and group are cut off and 531 becomes the size,
            // leaving "Jan 29 03:26 README".
            string processstr = Record.Trim();

            //文件属性
            string dirStr = processstr.Substring(0, 10);
            f.FI_IsDirectory = (dirStr[0] == 'd');
            f.FI_Path = currentDir;
            // Substring(11) skips the mode field and the single space after it.
            processstr = processstr.Substring(11).Trim();

            //不知道,忽略
            _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);
            //属主
            string owner = _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);

            //同属组的人属性
            string group = _cutSubstringFromStringWithTrim(ref processstr, ' ', 0);

            //文件大小
            f.FI_Size = long.Parse(_cutSubstringFromStringWithTrim(ref processstr, ' ', 0));

            //修改日期的第三部分(时间或年份)
            string time = processstr.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[2];

            // A time in the third date field means the current year is implied: "Jan 29 03:26
            // README" becomes "Jan 29 <year> README" and the time is kept for the parse below. A
            // year there leaves the string unchanged and the time empty.
            if (time.IndexOf(":") > -1)
            {
                //13:15这种格式,用当前年份替换
                processstr = processstr.Replace(time, DateTime.Now.Year.ToString());
            }
            else//包含年份
            {
                time = "";
            }

            // Cutting at the first space from index 8 takes "Jan 29 <year>", since the space after
            // the four-digit year is the first one past index 8, and leaves "README" as the name.
            // DateTime.Parse then reads "Jan 29 <year> 03:26" with the current culture.
            f.FI_RemoteTime = StringUtil.BuildDateTime(DateTime.Parse(_cutSubstringFromStringWithTrim(ref processstr, ' ', 8) + " " + time).ToString());

            //最后就是文件名
            f.FI_Name = processstr;
            return f;
        }

        private bool IsInsideLocalPath(string fileName)
        {
            // An empty CI_LocalPath means the current directory. GetFullPath resolves ".." first,
            // so "C:\data\..\x" falls outside "C:\data".
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(cii.CI_LocalPath) ? "." : cii.CI_LocalPath);
            // The trailing separator keeps "C:\data2\x" from passing as inside "C:\data"; the
            // comparison below ignores case.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(fileName);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 裁剪字符串辅助方法
        /// </summary>
        /// <param name="s"></param>
        /// <param name="c"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        private string _cutSubstringFromStringWithTrim(ref string s, char c, int startIndex)
        {
            // Returns the text before the first c at or after startIndex and leaves s as the
            // trimmed rest: "531 Jan 29" gives "531" and leaves "Jan 29". With no c, IndexOf gives
            // -1 and Substring throws.
            int pos1 = s.IndexOf(c, startIndex);
            string retString = s.Substring(0, pos1);
            s = (s.Substring(pos1)).Trim();
            return retString;
        }

        /// <summary>
        /// 创建传输用的Socket
        /// </summary>
        /// <returns>返回Socket</returns>
        public Socket Createnewsocket()
        {
            //建立数据传送的Socket，以二进制方式传输，文件原样不变
            setBinaryMode(true);

            // The 227 reply to PASV is left in reply and parsed below for the data socket's
            // address and port.
            sendCommand("pasv");

            Socket rSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Connect blocks until the data connection is made; the caller then sends LIST, RETR
            // or STOR on the control socket.
            rSocket.Connect(getserverip(reply), Serverport(reply));

            return rSocket;
        }

        public string getserverip(string pasv)
        {
            //定义变量
            string serverip = "";

            // reply holds one line, so the split on '\r' only drops the trailing carriage return;
            // if no line starts with 227, the result is "".
            string[] pasvmesg = pasv.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);

            for (int pos = 0; pos < pasvmesg.Length; pos++)
            {
                if (pasvmesg[pos].Substring(0, 3) == "227")
                {
                    //指定227进入pasv模式打开一个随机端口进行数据连接。
                    string processstr = pasvmesg[pos];

                    // For "227 Entering Passive Mode (h1,h2,h3,h4,p1,p2).", splitting on the
                    // parentheses leaves the six numbers as the second piece, and the first four
                    // are joined with dots.
                    string tmpip = processstr.Split(new string[] { "(", ")" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    serverip = tmpip.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0] + "." + tmpip.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[1] + "." + tmpip.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[2] + "." + tmpip.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[3];
                }
            }

            return serverip;
        }

        public int Serverport(string pasv)
        {
            //定义变量

            int high = 0;
            int low = 0;

            string[] pasvmesg = pasv.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);

            for (int pos = 0; pos < pasvmesg.Length; pos++)
            {
                if (pasvmesg[pos].Substring(0, 3) == "227")
                {
                    //指定227进入pasv模式打开一个随机端口进行数据连接。
                    string processstr = pasvmesg[pos];

                    string tmpip = processstr.Split(new string[] { "(", ")" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    // The last two numbers give the port as p1 * 256 + p2, so 19,136 gives 19 *
                    // 256 + 136 = 5000. Without a 227 line both stay 0.
                    high = Convert.ToInt32(tmpip.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[4]);
                    low = Convert.ToInt32(tmpip.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[5]);
                }
            }

            return high * 256 + low;
        }

        public string getmessagenumber(string meg)
        {

            string number = "";

            // Returns the first three characters, the reply code, or "" for an empty string.
            if (meg != "")
            {
                number = meg.Substring(0, 3);
            }
            return number;
        }

        private string RecvData(Socket s)
        {
            // Reads until a read returns fewer than 512 bytes, whatever AC_BufferSize is. A
            // 10-second timeout or any other receive error is swallowed and counts as zero bytes,
            // which also ends the loop.
            bool recvok = true;
            string getmesg = "";
            while (recvok)
            {
                byte[] buf = new byte[aci.AC_BufferSize];
                int bytes = 0;
                try
                {
                    s.ReceiveTimeout = 10000;
                    bytes = s.Receive(buf);
                }
                catch (Exception)
                {
                }

                if (bytes > 0)
                {
                    getmesg += Encoding.Default.GetString(buf, 0, bytes);
                }
                if (bytes < 512)
                {
                    recvok = false;
                }
            }
            return getmesg;
        }
        #endregion

        #region  私有方法

        /// <summary>
        /// 气球通知
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="SucceedOrFailed"></param>
        public void ShowBalloontip(string msg, bool SucceedOrFailed)
        {
            // Shown on the main window's thread: on Mono a balloon tip is a window of its own.
            if (SucceedOrFailed == false)
            {
                // BeginInvoke only queues the call, so the sync thread does not wait for the tip;
                // false shows the error icon and true the info icon.
                connectList.BeginInvoke(new MethodInvoker(delegate { notifyIcon.ShowBalloonTip(1000, cii.CI_Name, msg, ToolTipIcon.Error); }));
            }
            else
            {
                connectList.BeginInvoke(new MethodInvoker(delegate { notifyIcon.ShowBalloonTip(1000, cii.CI_Name, msg, ToolTipIcon.Info); }));
            }
        }

        /// <summary>
        /// 显示任务进度
        /// </summary>
        /// <param name="connName">连接名称</param>
        /// <param name="fileName">文件名</param>
        /// <param name="action">操作</param>
        /// <param name="max">总进度</param>
        /// <param name="min">当前进度</param>
        public void ShowProgress(string connName, string fileName, string action, long max, long min)
        {
            // The job list is changed on the main window's thread: on Mono a list is not safe from
            // the sync threads.
            if (jobList.InvokeRequired)
            {
                // Invoke waits, and the call runs again on the main thread, where InvokeRequired
                // is false.
                jobList.Invoke(new MethodInvoker(delegate { ShowProgress(connName, fileName, action, max, min); }));
                return;
            }
            bool _Exist = false;
            // Every row whose first column equals connName gets "min/max" in its second column,
            // such as "37/100"; the action and file name of an existing row are left as they were.
            foreach (ListViewItem item in jobList.Items)
            {
                if (item.SubItems[0].Text == connName)//存在
                {
                    _Exist = true;
                    item.SubItems[1].Text = min.ToString() + "/" + max.ToString();
                }
            }
            // When no row matches, a new one is added with the name, progress, action and file
            // name.
            if (!_Exist)
            {
                string[] items = new string[] { connName, min.ToString() + "/" + max.ToString(), action, fileName };
                jobList.Items.Add(new ListViewItem(items));
            }
        }

        /// <summary>
        /// 删除任务区域的某个条目
        /// </summary>
        /// <param name="id"></param>
        public void DeleteItemFromListView(string id)
        {
            if (jobList.InvokeRequired)
            {
                jobList.Invoke(new MethodInvoker(delegate { DeleteItemFromListView(id); }));
                return;
            }
            lh.WriteLog("删除任务区域某条任务");
            foreach (ListViewItem item in jobList.Items)
            {
                // Matching ignores case and surrounding spaces.
                if (item.SubItems[0].Text.Trim().ToLower() == id.Trim().ToLower())
                {
                    item.Remove();
                }
            }
        }

        public void DealWithUserStop()
        {
            // This connection's entries are removed before the throw, so a later transfer on it is
            // not stopped by the same request.
            if (currentStopConnectId.IndexOf(cii.CI_ID + "|") > -1)
            {
                currentStopConnectId = currentStopConnectId.Replace(cii.CI_ID + "|", "");
                // The catch blocks of the transfer loops handle this exception as a failed
                // transfer.
                throw new Exception("检测到用户终止请求!");
            }
        }
        #endregion
    }
}
