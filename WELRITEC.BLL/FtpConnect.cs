/*
 * Runs one FTP synchronisation job on a worker thread and records its outcome. BeginConnectFtp
 * unpacks the job's settings and UI objects into fields, builds the log and FTP helpers, then
 * hands off to Main, which connects and walks either the remote tree (download) or the local tree
 * (upload) recursively. For each file, the walk checks the stored file records to decide whether
 * to transfer, then adds or updates a record; in full mode it transfers and replaces the record
 * unconditionally. The fields hold the state of one run and must be set by BeginConnectFtp before
 * Main or any walk method runs. Main's finally closes the connection, and the outer finally then
 * writes back the list row, the last run time and the logs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using WELRITEC.Model;
using System.Windows.Forms;
using System.IO;
using WELRITEC.Common;

namespace WELRITEC.BLL
{
    public class FtpConnect
    {
        /// <summary>
        /// Created only after all six parameters are present; its being null is how the catch and
        /// finally blocks tell that setup never finished.
        /// </summary>
        private LogHelper lh;
        private NotifyIcon notifyIcon;
        private ListView connectList;
        private ListView jobList;
        /// <summary>
        /// The connection list row for this job; its column at index 2 shows the live transfer
        /// speed and is reset to "0" when the run ends.
        /// </summary>
        private ListViewItem currentConnectItem;        
        private WELRITEC_AppConfigInfo aci;//全局应用配置类
        private WELRITEC_ConnectInfoInfo cii;//FTP连接配置信息  
        /// <summary>
        /// Holds the FTP session and the UI updates for this run. Every walk method goes through
        /// it, so it must be built before Main is called.
        /// </summary>
        private FtpHelper fh;

        /// <summary>
        /// 开始连接FTP
        /// </summary>
        /// <param name="obj"></param>
        public void BeginConnectFtp(object obj)
        {
            try
            {
                // A background thread does not keep the process alive, so closing the application
                // ends a running sync instead of waiting for it.
                Thread.CurrentThread.IsBackground = true;

                // The argument must be an object[] of six entries in fixed order: app config,
                // connection settings, list row, tray icon, connection list, job list. A different
                // type or a shorter array throws here and ends in the catch with nothing logged.
                object[] objs = (object[])obj;

                if (objs != null)
                {
                    //应用配置参数类
                    aci = (WELRITEC_AppConfigInfo)objs[0];
                    //运行参数类
                    cii = (WELRITEC_ConnectInfoInfo)objs[1];
                    //要操作的listviewitem                 
                    currentConnectItem = (ListViewItem)objs[2];
                    //系统托盘图标
                    notifyIcon = (NotifyIcon)objs[3];
                    //操作的连接列表
                    connectList = (ListView)objs[4];
                    jobList = (ListView)objs[5];

                    // If any parameter is missing, the method returns before lh is created, and
                    // the finally block then has nothing to reset or log.
                    if (aci == null || cii == null || currentConnectItem == null || notifyIcon == null || connectList == null || jobList == null)
                    {                        
                        return;
                    }

                    lh = new LogHelper(aci, cii);
                    

                    //进行主流程
                    fh = new FtpHelper(cii, aci, notifyIcon, connectList,jobList, lh);

                    // Main catches its own transfer exceptions, so the catch below mostly sees
                    // failures from the casts, from building the helpers or from Main's cleanup.
                    Main(currentConnectItem);
                }
            }
            catch (Exception e)
            {
                // An exception thrown before lh is created has no log to go to.
                if (lh != null)
                    lh.WriteLog("BeginConnectFtp()发生异常：" + e.Message);
            }
            finally
            {
                // lh exists only once every parameter has been read.
                if (lh != null)
                {
                    //将速度归0，修改表格为上一次运行情况: on the main window's thread (on Mono a list is
                    // not safe from this one) and in one step, so the timer never finds the row
                    // stopped and still due
                    connectList.Invoke(new MethodInvoker(delegate
                    {
                        currentConnectItem.SubItems[2].Text = "0";
                        FtpShare.UpdateConnectRunInfo(cii, currentConnectItem);
                    }));
                    //位置最后一次运行时间
                    cii.CI_LastRunTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                    //更新到数据库
                    WELRITEC_ConnectInfo.Instance.Update(cii);

                    //处理日志   
                    lh.DealWithLogFileSize();
                    // Logged last so that it is part of the cache the next two calls write out,
                    // first to the file and then to the database.
                    lh.WriteLog("写入缓存日志");
                    lh.WriteLogToFile();
                    lh.WriteLogToDB();
                }
            }
        }

        /// <summary>
        /// 程序主流程
        /// </summary>
        public void Main(ListViewItem item)
        {
            try
            {
                // When this returns false, no transfer or success message happens here, but the
                // finally still closes the helper and removes the job row.
                if (fh.ConnectToFtp())
                {
                    lh.WriteLog("按设定的传输方向进行传输" + cii.CI_TransferDirection);
                    
                    //根据设定的类型进行传输       
                    switch (cii.CI_TransferDirection)
                    {
                        //只上传
                        case TransferDirection.Upload:                            
                            // Upload starts its walk at the local root. A direction matching
                            // neither case transfers nothing but still reaches the finally.
                            ReadFtpFileAndCompareToUpLoad(cii.CI_LocalPath);
                            lh.WriteLog("文件上传", "上传完成", EventResult.Succeed);
                            fh.ShowBalloontip("恭喜您,本次FTP上传同步顺利完成!",true);
                            break;
                        //只下载
                        case TransferDirection.Download:                            
                            // Download starts its walk at the remote root, and each level below it
                            // is reached through chdir.
                            ReadFtpFileAndCompareToDownLoad(cii.CI_RemotePath);
                            lh.WriteLog("文件下载", "下载完成", EventResult.Succeed);
                            fh.ShowBalloontip("恭喜您,本次FTP下载同步顺利完成!",true);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception thrown while connecting or walking ends the whole run here. Files
                // already transferred keep their records, and later files are not attempted.
                lh.WriteLog(e.Message);
                lh.WriteLog("连接中断", e.Message, EventResult.Fail);
                fh.ShowBalloontip("FTP连接出现异常，同步被迫停止", false);
            }
            finally
            {
                //关闭连接
                fh.close();       
                //最后从任务队列中除去item
                fh.DeleteItemFromListView(cii.CI_Name);
            }         
        }

        /// <summary>
        /// 读取FTP列表,和本地记录对比，获得并下载要同步的文件
        /// </summary>
        /// <param name="currentDir"></param>
        private void ReadFtpFileAndCompareToDownLoad(string currentDir)
        {
            lh.WriteLog("切换到目录： " + currentDir);
            //读取FTP上文件信息
            lh.WriteLog("读取FTP目录下最新文件信息!");
            // Lists the entries of currentDir that match CI_FileFilter. A null result means
            // nothing at this level is processed.
            IList<WELRITEC_FileInfoInfo> fileList = fh.getFileDetailList(cii.CI_FileFilter, currentDir);

            //进行比较下载处理            
            lh.WriteLog("对比，如果不存在则同步并将信息入库!");
            if (fileList != null)
            {
                lh.WriteLog("本次总共分析文件" + fileList.Count + "个!\n");

                foreach (WELRITEC_FileInfoInfo fs in fileList)
                {
                    // Called before each entry is examined, so whatever it does about a user stop
                    // happens between entries, never within one.
                    fh.DealWithUserStop();

                    // Each name is later joined into a local path and passed to chdir, so names
                    // with separators or invalid characters, and "." or "..", are dropped first.
                    if (!IsPlainFileName(fs.FI_Name))
                    {
                        lh.WriteLog("跳过名称无效的项： " + fs.FI_Name + " !\n");
                        continue;
                    }

                    // In other copy modes a directory entry is skipped; only files are compared.
                    if (fs.FI_IsDirectory && aci.AC_CopyMode == CopyMode.IncludeSubDirectory)
                    {
                        //切换到该目录
                        if (fh.chdir(fs.FI_Name))
                        {
                            // updir runs only after a successful chdir, so each descent is paired
                            // with exactly one step back up. The calls beneath pass only bare
                            // names and depend on the folder chdir entered.
                            lh.WriteLog("递归处理该目录下文件： " + fs.FI_Name + " !\n");
                            //读取该目录下文件，递归遍历
                            ReadFtpFileAndCompareToDownLoad(Path.Combine(fs.FI_Path, fs.FI_Name));

                            lh.WriteLog("反向切换回目录： " + currentDir + " !\n");
                            //切换回去
                            fh.updir();
                        }
                    }
                    else if (!fs.FI_IsDirectory)
                    {
                        CompareToDoForDownLoad(fs, currentDir);
                    }
                }
            }
        }

        /// <summary>
        /// 判断名称是否为单个文件或目录名（不含路径分隔符及上级目录）
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool IsPlainFileName(string name)
        {
            // Example: "report.txt" passes, while "a/b", "..", "." and "" fail. '/' is always in
            // GetInvalidFileNameChars, so a name cannot point into another folder.
            return !string.IsNullOrEmpty(name)
                && name != "."
                && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// 读取本地列表,和本地记录对比，获得并上传要同步的文件
        /// </summary>
        /// <param name="currentDir"></param>
        private void ReadFtpFileAndCompareToUpLoad(string currentDir)
        {
            lh.WriteLog("切换到本地目录： " + currentDir);
            // GetFiles and GetDirectories throw if currentDir is missing or unreadable, which
            // aborts the run through Main's catch.
            DirectoryInfo dir = new DirectoryInfo(currentDir);
            //所有文件
            FileInfo[] files = dir.GetFiles();
            //所有文件夹
            DirectoryInfo[] dirs = dir.GetDirectories();

            //读取本地文件信息
            lh.WriteLog("读取本地目录下最新文件信息!");
            // The third argument is the path relative to the local root. With CI_LocalPath
            // "D:\sync" and currentDir "D:\sync\docs" it is "\docs", and at the root it is "".
            IList<WELRITEC_FileInfoInfo> fileList = fh.getFileDetailList(files, dirs, currentDir.Replace(cii.CI_LocalPath, ""));

            //进行比较上传处理
            if (fileList != null)
            {
                lh.WriteLog("本次总共分析文件" + fileList.Count + "个!\n");

                foreach (WELRITEC_FileInfoInfo fs in fileList)
                {
                    fh.DealWithUserStop();

                    // Folders named recycled, recycler or system volume information are never
                    // uploaded. The name is lowercased, and for the last one its spaces are
                    // removed, so "System Volume Information" matches.
                    if (fs.FI_IsDirectory && aci.AC_CopyMode == CopyMode.IncludeSubDirectory && fs.FI_Name.ToLower() != "recycled" && fs.FI_Name.ToLower() != "recycler" && fs.FI_Name.ToLower().Replace(" ", "") != "systemvolumeinformation")
                    {
                        //在FTP上创建文件夹
                        fh.mkdir(fs.FI_Name);
                        //切换到该目录
                        if (fh.chdir(fs.FI_Name))
                        {
                            lh.WriteLog("递归处理该目录下文件： " + fs.FI_Name + " !\n");
                            //读取该目录下文件，递归遍历
                            ReadFtpFileAndCompareToUpLoad(Path.Combine(currentDir, fs.FI_Name));

                            lh.WriteLog("反向切换回目录： " + currentDir + " !\n");
                            //切换回去
                            fh.updir();
                        }
                    }
                    else if (!fs.FI_IsDirectory)
                    {
                        CompareToDoForUpLoad(fs, currentDir);
                    }
                }
            }
        }

        /// <summary>
        /// 比较并进行相关处理
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="currentDir"></param>
        private void CompareToDoForDownLoad(WELRITEC_FileInfoInfo fs, string currentDir)
        {
            lh.WriteLog("CompareToDoForDownLoad()");

            string fileId = "";

            //如果是差异化同步
            if (cii.CI_TransferMode == TransferMode.Diffrent)
            {
                lh.WriteLog("差异同步");
                //如果数据库中该文件不存在信息
                fileId = WELRITEC_FileInfo.Instance.IsFtpFileInfoExist(cii.CI_ID, fs.FI_Name, fs.FI_Path);

                if (string.IsNullOrEmpty(fileId))
                {
                    //同步，并记录
                    lh.WriteLog("没有该文件同步记录,同步，并记录");
                    lh.WriteLog("文件 " + fs.FI_Name + " 在数据库中没有同步记录!\n");
                    lh.WriteLog("同步文件 " + fs.FI_Name + "\n");
                    // The local target is CI_LocalPath, a backslash, the remote currentDir, then
                    // the file name.
                    fh.download(fs.FI_Name, Path.Combine(cii.CI_LocalPath + "\\" + currentDir, fs.FI_Name));

                    lh.WriteLog("入库文件记录 " + fs.FI_Name + "\n");
                    fs.WELRITEC_ConnectInfoInfo = new WELRITEC_ConnectInfoInfo();
                    fs.WELRITEC_ConnectInfoInfo.CI_ID = cii.CI_ID;
                    // A fresh GUID keys the new record, which is tied to this connection only
                    // through CI_ID on a new connection object.
                    fs.FI_ID = Guid.NewGuid().ToString();
                    //最近同步时间
                    fs.FI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                    //同步到本机运行时间
                    fs.FI_LocalTime = fs.FI_StoreTime;
                    WELRITEC_FileInfo.Instance.Add(fs);
                }
                else
                {
                    //已经存在同步记录
                    fileId = WELRITEC_FileInfo.Instance.IsFtpFileInfoNew(cii.CI_ID, fs.FI_Name, fs.FI_Path, fs.FI_RemoteTime, fs.FI_Size.ToString());

                    //存在并且信息已经过时
                    if (!string.IsNullOrEmpty(fileId))
                    {
                        //同步，并记录
                        lh.WriteLog("有该文件同步记录 ，但是已经过期");
                        lh.WriteLog("文件 " + fs.FI_Name + " 在数据库中有同步记录，并且目前有最新文件!\n");
                        lh.WriteLog("同步文件 " + fs.FI_Name + "\n");
                        fh.download(fs.FI_Name, Path.Combine(cii.CI_LocalPath + "\\" + currentDir, fs.FI_Name));

                        lh.WriteLog("更新文件记录 " + fs.FI_Name + "\n");

                        //找到相关记录进行更新
                        fs.FI_ID = fileId;
                        // FI_ID was just set to the id returned by the check, so the lookup
                        // targets the existing record rather than creating one.
                        WELRITEC_FileInfoInfo record = WELRITEC_FileInfo.Instance.FindById(fs);

                        // If no record comes back, the file has still been downloaded but nothing
                        // is updated.
                        if (record != null)
                        {
                            record.FI_LocalTime = DateTime.Now.ToString();
                            record.FI_RemoteTime = fs.FI_RemoteTime;
                            record.FI_Size = fs.FI_Size;
                            //同步时间
                            record.FI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                            record.FI_LocalTime = record.FI_StoreTime;
                            WELRITEC_FileInfo.Instance.Update(record);
                        }
                    }
                }
            }
            else
            {
                lh.WriteLog("完全同步");
                //完全同步
                //直接同步
                //首先删除本地文件
                lh.WriteLog("首先删除本地文件" + fs.FI_Name + "\n");
                // Full mode ignores stored records: it removes the local copy, downloads again,
                // then replaces the record with a new one under a new id.
                if (File.Exists(Path.Combine(cii.CI_LocalPath + "\\" + currentDir, fs.FI_Name)))
                {
                    File.Delete(Path.Combine(cii.CI_LocalPath+"\\"+currentDir, fs.FI_Name));
                }

                lh.WriteLog("同步文件 " + fs.FI_Name + "\n");
                fh.download(fs.FI_Name, Path.Combine(cii.CI_LocalPath + "\\" + currentDir, fs.FI_Name));

                //做记录

                //删除记录
                WELRITEC_FileInfo.Instance.DeleteFileInfo(cii.CI_ID, fs.FI_Name, fs.FI_Path);
                //进行新信息记录
                fs.WELRITEC_ConnectInfoInfo = new WELRITEC_ConnectInfoInfo();
                fs.WELRITEC_ConnectInfoInfo.CI_ID = cii.CI_ID;
                fs.FI_ID = Guid.NewGuid().ToString();
                fs.FI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());//同步时间
                fs.FI_LocalTime = fs.FI_StoreTime;//同步到本机时间
                WELRITEC_FileInfo.Instance.Add(fs);
            }            
        }

        /// <summary>
        /// 比较并进行相关处理
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="currentDir"></param>
        private void CompareToDoForUpLoad(WELRITEC_FileInfoInfo fs, string currentDir)
        {
            lh.WriteLog("CompareToDoForUpLoad()");

            string fileId = "";
            //currentDir为包含CI_LocalPath的地址

            //如果是差异化同步
            if (cii.CI_TransferMode == TransferMode.Diffrent)
            {
                lh.WriteLog("差异同步");
                //如果数据库中该文件不存在信息
                fileId = WELRITEC_FileInfo.Instance.IsFtpFileInfoExist(cii.CI_ID, fs.FI_Name, fs.FI_Path);

                // The same three-way choice as for downloads, with uploads in place of downloads.
                if (string.IsNullOrEmpty(fileId))
                {
                    //同步，并记录
                    lh.WriteLog("没有该文件同步记录, 同步，记录");
                    lh.WriteLog("文件 " + fs.FI_Name + " 在数据库中没有同步记录!\n");
                    lh.WriteLog("同步文件 " + fs.FI_Name + "\n");
                    // Path.Combine returns its second argument when that argument is rooted, so an
                    // absolute currentDir yields currentDir plus the file name.
                    fh.upload(fs.FI_Name, Path.Combine(Path.Combine(cii.CI_LocalPath, currentDir), fs.FI_Name));

                    lh.WriteLog("入库文件记录 " + fs.FI_Name + "\n");
                    fs.WELRITEC_ConnectInfoInfo = new WELRITEC_ConnectInfoInfo();
                    fs.WELRITEC_ConnectInfoInfo.CI_ID = cii.CI_ID;
                    fs.FI_ID = Guid.NewGuid().ToString();
                    //最近同步是时间
                    fs.FI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                    //远程同步完成时间
                    fs.FI_RemoteTime = fs.FI_StoreTime;
                    // For uploads, the stored remote time is the sync time taken here rather than
                    // a time reported by the server.
                    WELRITEC_FileInfo.Instance.Add(fs);
                }
                else
                {
                    //已经存在同步记录
                    fileId = WELRITEC_FileInfo.Instance.IsFtpFileInfoNew(cii.CI_ID, fs.FI_Name, fs.FI_Path, fs.FI_RemoteTime, fs.FI_Size.ToString());

                    //存在并且信息已经过时
                    if (!string.IsNullOrEmpty(fileId))
                    {
                        //同步，并记录
                        lh.WriteLog("有该文件同步记录 ，但是已经过期");
                        lh.WriteLog("文件 " + fs.FI_Name + " 在数据库中有同步记录，并且目前有最新文件!\n");
                        lh.WriteLog("同步文件 " + fs.FI_Name + "\n");
                        fh.upload(fs.FI_Name, Path.Combine(Path.Combine(cii.CI_LocalPath, currentDir), fs.FI_Name));

                        lh.WriteLog("更新文件记录 " + fs.FI_Name + "\n");

                        //找到相关记录进行更新
                        fs.FI_ID = fileId;
                        WELRITEC_FileInfoInfo record = WELRITEC_FileInfo.Instance.FindById(fs);

                        if (record != null)
                        {
                            record.FI_LocalTime = DateTime.Now.ToString();
                            record.FI_RemoteTime = fs.FI_RemoteTime;
                            record.FI_Size = fs.FI_Size;
                            //同步完成时间
                            record.FI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                            //远程同步完成时间
                            record.FI_RemoteTime = record.FI_StoreTime;
                            
                            // Before saving, both the remote time and the store time are set to
                            // the sync time, replacing the value copied from fs.
                            WELRITEC_FileInfo.Instance.Update(record);
                        }
                    }                    
                }
            }
            else
            {
                lh.WriteLog("完全同步");
                //完全同步
                //直接同步
                //首先删除远程文件
                lh.WriteLog("首先删除远程文件" + fs.FI_Name + "\n");
                // The remote copy is deleted before the upload and the stored record is replaced
                // afterwards, whether or not the file changed.
                fh.deleteRemoteFile(fs.FI_Name);
                lh.WriteLog("同步文件 " + fs.FI_Name + "\n");
                fh.upload(fs.FI_Name, Path.Combine(Path.Combine(cii.CI_LocalPath, currentDir), fs.FI_Name));

                //做记录

                //删除记录
                WELRITEC_FileInfo.Instance.DeleteFileInfo(cii.CI_ID, fs.FI_Name, fs.FI_Path);
                //进行新信息记录
                fs.WELRITEC_ConnectInfoInfo = new WELRITEC_ConnectInfoInfo();
                fs.WELRITEC_ConnectInfoInfo.CI_ID = cii.CI_ID;
                fs.FI_ID = Guid.NewGuid().ToString();
                //最近同步时间
                fs.FI_StoreTime = StringUtil.BuildDateTime(DateTime.Now.ToString());
                //远程同步完成时间
                fs.FI_RemoteTime = fs.FI_StoreTime;
                WELRITEC_FileInfo.Instance.Add(fs);
            }
        }

    }
}
