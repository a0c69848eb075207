/*
 * Deletes expired synchronized files for one connection on a worker thread. DelOutTimeData unpacks
 * an object array of config, connection, list row, tray icon, two list views and a cutoff string,
 * then creates a LogHelper and an FtpHelper that Main relies on. Main connects, fetches the
 * connection's file records older than the cutoff, and removes each file from the server for
 * upload connections or from local disk for download connections. It then deletes those file
 * records and old log rows from the database. Afterwards the list row is updated on the UI thread
 * and the buffered log is flushed to file and database.
 */
using System;
using System.IO;
using System.Threading;
using WELRITEC.Model;
using System.Windows.Forms;
using System.Collections.Generic;

namespace WELRITEC.BLL
{
    /// <summary>
    /// 用于删除过时数据的类
    /// </summary>
    public class FtpDataClear
    {
        /// <summary>
        /// Filled by DelOutTimeData from its argument array and read by Main and the finally block,
        /// so Main must only run after lh and fh have been created.
        /// </summary>
        LogHelper lh;
        NotifyIcon notifyIcon;//托盘
        ListView connectList;//连接列表
        ListView jobList;//任务列表
        ListViewItem currentConnectItem;
        WELRITEC_AppConfigInfo aci;
        WELRITEC_ConnectInfoInfo cii;
        /// <summary>
        /// Cutoff passed unchanged to the file-record and log-record queries; an empty value stops
        /// the run before any helper is created.
        /// </summary>
        string dt;

        FtpHelper fh;

        /// <summary>
        /// 删除过时数据
        /// </summary>
        public void DelOutTimeData(object obj)
        {
            try
            {
                // As a background thread it does not keep the process alive when the application
                // exits.
                Thread.CurrentThread.IsBackground = true;
                // The argument must be an object array of at least seven items in the order read
                // below. A wrong type or a short array throws here, and the catch has no log to
                // write to if lh is still null.
                object[] parms = (object[])obj;
                if(parms != null)
                {
                    aci = (WELRITEC_AppConfigInfo)parms[0];
                    cii = (WELRITEC_ConnectInfoInfo)parms[1];
                    currentConnectItem = (ListViewItem)parms[2];
                    notifyIcon = (NotifyIcon)parms[3];
                    connectList = (ListView)parms[4];
                    jobList = (ListView)parms[5];
                    dt = (string)parms[6];
                    // If any argument is missing, nothing runs, and the finally block then has
                    // nothing to reset or log.
                    if (aci != null && cii != null && currentConnectItem != null && notifyIcon != null && connectList != null && jobList != null && !String.IsNullOrEmpty(dt))
                    {
                        //创建日志辅助类实例
                        lh = new LogHelper(aci, cii);

                        //创建上传辅助类实例
                        fh = new FtpHelper(cii, aci, notifyIcon, connectList, jobList, lh);

                        Main();
                    }
                }
                
            }
            catch (Exception ex)
            {
                // An exception thrown before lh is created has no log to go to.
                if (lh != null)
                    lh.WriteLog("DelOutTimeData()发生异常：" + ex.Message);
            }
            finally
            {
                // lh exists only once every argument has been read.
                if (lh != null)
                {
                    // Sub-items 5 and 6 of the connection row are reset and given the next cleanup
                    // time, whether or not the cleanup succeeded, on the main window's thread.
                    connectList.Invoke(new MethodInvoker(delegate
                    {
                        currentConnectItem.SubItems[5].Text = "0";
                        currentConnectItem.SubItems[6].Text = FtpShare.GetNextDataClearHappenTime(cii);
                    }));

                    // Oversized log files are emptied before this run's buffer is appended, so the
                    // file keeps the newest run's text.
                    lh.DealWithLogFileSize();

                    lh.WriteLog("写入缓存日志");
                    // The text buffer goes to the connection's log file first, then the collected
                    // structured entries go to the database.
                    lh.WriteLogToFile();
                    lh.WriteLogToDB();
                }
            }
        }


        //具体的主方法
        private void Main()
        {
            try
            {
                // If the connection fails, no file is deleted and no record is removed; only the
                // finally block's close runs.
                if (fh.ConnectToFtp())
                {
                    lh.WriteLog("\n首先，从数据库中检索出离现在超过指定时间的记录\n");
                    // Records belonging to this connection that are older than dt; a null result
                    // skips both the deletions and the record cleanup below.
                    IList<WELRITEC_FileInfoInfo> fis = WELRITEC_FileInfo.Instance.GetFtpFileInfoForTimeOut(cii.CI_ID, dt);
                    if (fis != null)
                    {
                        lh.WriteLog("总共需要删除" + fis.Count + "个文件" + "\n");
                        //上传操作
                        switch (cii.CI_TransferDirection)
                        {
                            #region 上传处理
                            // For an upload connection the expired copies are removed from the
                            // server, under CI_RemotePath as the download branch does under
                            // CI_LocalPath, and each file's failure is logged and skipped.
                            case TransferDirection.Upload://如果上传的情况下修改过时时间（服务器端的），相当于把这些被删除的文件重新进行了上传操作
                                //还从ftp删除
                                if (fh.ConnectToFtp())
                                {
                                    if (fh.login())
                                    {
                                        foreach (WELRITEC_FileInfoInfo fi in fis)
                                        {
                                            lh.WriteLog("删除远程文件 " + fi.FI_Name + " !\n");
                                            try
                                            {
                                                // The record's relative path is appended to the
                                                // remote root by plain concatenation before the file
                                                // name is combined, so FI_Path must carry its own
                                                // leading separator.
                                                fh.deleteRemoteFile(Path.Combine(cii.CI_RemotePath + fi.FI_Path, fi.FI_Name));
                                            }
                                            catch (Exception ex)
                                            {
                                                lh.WriteLog("出现异常：" + ex.Message);
                                            }
                                        }
                                    }
                                }
                                fh.close();
                                break;
                            #endregion

                            #region 下载处理
                            case TransferDirection.Download://如果下载的情况下修改过时时间，相当于把这些被删除的文件重新进行了下载操作
                                foreach (WELRITEC_FileInfoInfo fi in fis)
                                {
                                    lh.WriteLog("删除本地文件 " + fi.FI_Name + " !\n");
                                    try
                                    {
                                        // File.Delete raises no error for a file that no longer
                                        // exists, so a file already removed by hand is skipped
                                        // quietly.
                                        File.Delete(Path.Combine(cii.CI_LocalPath + fi.FI_Path, fi.FI_Name));
                                    }
                                    catch (Exception ex)
                                    {
                                        lh.WriteLog("出现异常：" + ex.Message);
                                    }
                                }
                                break;
                            #endregion
                        }


                        lh.WriteLog("最后，删除同步标志\n\n");
                        // This runs however many deletions failed above, and also for a direction
                        // that is neither Upload nor Download. Those files stop being tracked
                        // either way.
                        WELRITEC_FileInfo.Instance.DelFtpFileInfoForTimeOut(cii.CI_ID, dt);//把对应超时时间内的数据全部删除
                        lh.WriteLog("最后，清空日志信息\n\n");
                        // Log rows for this connection older than the same cutoff are cleared, so
                        // file records and logs share one retention point.
                        WELRITEC_LogInfo.Instance.DelLogInfoForTimeOut(cii.CI_ID, dt);
                    }

                }
            }
            catch (Exception ex)//别的异常
            {
                // The failure is kept both in the text buffer and as a Fail entry, and the entry
                // is stored only if the log mode accepts failures.
                lh.WriteLog(ex.Message);
                lh.WriteLog("连接中断", ex.Message, EventResult.Fail);
                // BeginInvoke queues the 2000 ms balloon on the UI thread without waiting, so this
                // worker thread goes on to the finally block at once.
                connectList.BeginInvoke(new MethodInvoker(delegate { notifyIcon.ShowBalloonTip(2000, cii.CI_Name, "FTP连接出现异常，数据清理被迫停止!", ToolTipIcon.Info); }));
            }
            finally
            {
                // Runs on success, failure and a refused connection alike, so the FTP session is
                // released whichever branch was taken.
                fh.close();
            }
        }
    }
}
