/*
 * Collects one connection's log output in memory and writes it out when asked. Plain text lines
 * reach a buffer only when the detail flag read from cfg\log.cfg.xml is true. Structured entries
 * reach a list only when the configured log mode accepts their result. WriteLogToFile appends the
 * buffer to log\<connection name>.txt and WriteLogToDB adds each entry to the database. Both
 * writers lock the shared SyncLock object so helpers running on other threads do not interleave.
 * DealWithLogFileSize empties any .txt file in the log folder that exceeds the configured size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using WELRITEC.Model;
using WELRITEC.Common;
using log4net;
using System.Xml;

namespace WELRITEC.BLL
{
    /// <summary>
    /// 操作日志辅助类
    /// </summary>
    public class LogHelper
    {
        private WELRITEC_AppConfigInfo aci;
        private WELRITEC_ConnectInfoInfo cii;
        /// <summary>
        /// Text buffer filled by the one-argument WriteLog; the list below holds entries from the
        /// three-argument overload. Neither is cleared after being written out.
        /// </summary>
        private StringBuilder textLogBuffer;
        List<WELRITEC_LogInfoInfo> lii_arry;

        /// <summary>
        /// Set once in the constructor from the XML config; when false, every one-argument WriteLog
        /// call is discarded.
        /// </summary>
        private bool LogDetailEnable;

        /// <summary>
        /// Both arguments are required, and LoadLogCfg rethrows on any config problem, so
        /// construction fails without a readable log config.
        /// </summary>
        public LogHelper(WELRITEC_AppConfigInfo _aci, WELRITEC_ConnectInfoInfo _cii)
        {
            if (_aci == null) { throw new Exception("传入的FFS_AppConfigInfo实例不能为NULL！"); }
            if (_cii == null) { throw new Exception("传入的FFS_ConnectInfoInfo实例不能为NULL！"); }
            aci = _aci;
            cii = _cii;
            textLogBuffer = new StringBuilder();
            lii_arry = new List<WELRITEC_LogInfoInfo>();
            LoadLogCfg();
            
        }

        /// <summary>
        /// 适时进行日志文件大小的处理
        /// </summary>
        public void DealWithLogFileSize()
        {
            try
            {
                DirectoryInfo logDir = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"));
                if (logDir != null)
                {
                    // A missing log folder makes GetFiles throw, and the catch below turns that
                    // into a buffered log line.
                    FileInfo[] fis = logDir.GetFiles("*.txt");
                    if (fis != null && fis.Length > 0)
                    {
                        foreach (FileInfo temp in fis)
                        {
                            if (temp != null)
                            {
                                // The limit is AC_LogSize times 1024 for KB, otherwise times
                                // 1048576. For example, 5 with KB gives 5120 bytes, so a 6000-byte
                                // file is emptied.
                                if (temp.Length > aci.AC_LogSize * (int)(aci.AC_LogUnit == LogUnit.KB ? Math.Pow(2, 10) : Math.Pow(2, 20)))
                                {
                                    lock (SyncLock.SyncLockObj)
                                    {
                                        // Opening with append set to false truncates the file, and
                                        // writing an empty string leaves it at zero bytes.
                                        StreamWriter sw = new StreamWriter(temp.FullName, false);
                                        sw.Write("");
                                        sw.Close();
                                    }
                                    //日志大小管理是放在页面的，所以日志文件一旦超过大小就会被清空且清空完就立即往文件中该条记录
                                    WriteLog("文件大小超过有效值，已清空日志文件!\n");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog("处理日志大小时出现异常：" + ex.Message + "\n");
            }
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="msg">日志内容</param>
        public void WriteLog(String msg)
        {
            // A line reads as [name][上传 or 下载](time)->msg followed by CRLF, with 上传 used only for
            // Upload connections.
            if (LogDetailEnable) textLogBuffer.Append("[" + cii.CI_Name + "][" + (cii.CI_TransferDirection == TransferDirection.Upload ? "上传" : "下载") + "](" + DateTime.Now.ToString() + ")->" + msg + "\r\n");//如果还要保存成html的话，可以将“\r\n”替换成“<BR>”
        }


        /// <summary>
        /// 写缓存中的文件日志到磁盘中
        /// </summary>
        public void WriteLogToFile()
        {
            lock (SyncLock.SyncLockObj)
            {
                //读写磁盘
                FileStream fs = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"log\" + cii.CI_Name + ".txt"), FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                // OpenOrCreate starts at offset zero, so seeking to the end makes the write append
                // instead of overwriting existing text.
                m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
                // WriteLine adds another line break after the buffer, which already ends in CRLF,
                // so runs are separated by a blank line.
                m_streamWriter.WriteLine(textLogBuffer.ToString());
                m_streamWriter.Flush();
                fs.Close();
            }
        }

        /// <summary>
        /// 记录操作日志
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="eventDes">事件描述</param>
        /// <param name="er">事件结果</param>
        public void WriteLog(String eventType, String eventDes, EventResult er)
        {
            // An entry is kept when the mode is LogRightAndWrongInfo, or when the mode matches the result
            // (OnlyLogRightInfo with Succeed, OnlyLogWrongInfo with Fail). Any other pairing is dropped.
            bool flag = false;
            if ((er == EventResult.Succeed) && (aci.AC_LogMode == LogMode.OnlyLogRightInfo))
            {
                flag = true;
            }
            else
            {
                if ((er == EventResult.Fail) && (aci.AC_LogMode == LogMode.OnlyLogWrongInfo))
                {
                    flag = true;
                }
                else
                {
                    if (aci.AC_LogMode == LogMode.LogRightAndWrongInfo)
                    {
                        flag = true;
                    }
                }
            }
            if (flag)
            {
                WELRITEC_LogInfoInfo lii = new WELRITEC_LogInfoInfo();
                // Each accepted entry gets a fresh GUID string as its id.
                lii.LI_ID = Guid.NewGuid().ToString();
                lii.LI_EventDes = eventDes;
                lii.LI_EventResult = er;
                lii.LI_EventType = eventType;
                lii.LI_Time = StringUtil.BuildDateTime(DateTime.Now.ToString());
                // A new connection object carrying only CI_ID links the entry to its connection
                // without holding the full connection record.
                lii.WELRITEC_ConnectInfoInfo = new WELRITEC_ConnectInfoInfo();
                lii.WELRITEC_ConnectInfoInfo.CI_ID = cii.CI_ID;
                lii_arry.Add(lii);
            }
        }

        /// <summary>
        /// 把日志信息写入到数据库中
        /// </summary>
        public void WriteLogToDB()
        {
            lock (SyncLock.SyncLockObj)
            {
                // Entries are added one at a time inside the shared lock, in the order they were
                // logged.
                foreach (WELRITEC_LogInfoInfo lii in lii_arry)
                {
                    WELRITEC_LogInfo.Instance.Add(lii);
                }
            }
        }


        /// <summary>
        /// 把更新日志写到硬盘中
        /// </summary>
        /// <param name="msg">日志内容</param>
        public static void WriteAppRunLog(string msg)
        {
            // Application-wide log shared by all connections, appended in the same lock-and-seek
            // way as WriteLogToFile.
            lock (SyncLock.SyncLockObj)
            {
                //读写磁盘
                FileStream fs = new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"log\AppRunLog.txt"), FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter m_streamWriter = new StreamWriter(fs);
                m_streamWriter.BaseStream.Seek(0, SeekOrigin.End);
                m_streamWriter.WriteLine("[" + DateTime.Now.ToString() + "]->" + msg + "\n");
                m_streamWriter.Flush();
                fs.Close();
            }
        }

        /// <summary>
        /// 加载指定的log配置文件，读取“是否需要记录详细日志”的信息
        /// </summary>
        private void LoadLogCfg()
        {
            try
            {
                XmlDocument cfgDoc = new System.Xml.XmlDocument();
                XmlNamespaceManager nsMgr = new XmlNamespaceManager(cfgDoc.NameTable);
                // The config's elements live in this namespace, so the XPath below must use the nc
                // prefix to match them.
                nsMgr.AddNamespace("nc", "urn:log-configuration-2.2");
                // A relative path is resolved against the current working directory, not the
                // application base directory used for the log folder.
                cfgDoc.Load("cfg\\log.cfg.xml");

                //<property> <essentialEnable>true</essentialEnable></property>
                XmlNode node = cfgDoc.SelectSingleNode(@"nc:log-configuration/nc:property", nsMgr);
                // Only the exact trimmed text true enables detail logging; True or an empty
                // element disables it. A missing node throws, and that is wrapped below.
                LogDetailEnable = node.InnerText.Trim() == "true";
            }
            catch (Exception ex)
            {
                throw new Exception("Load config failed. config file:log.cfg.xml", ex);
            }
        }
    }
}
