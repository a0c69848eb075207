/*
 * Pools open SQLite connections that share one connection string, which the static constructor
 * reads from cfg\sqlite.cfg.xml. Fetch reuses the oldest idle connection or creates and opens a
 * new one. Return keeps a connection open in the list while the list is below the pool size, and
 * otherwise closes it. Every list access and every connection creation runs under
 * SyncLock.SyncLockObj, the same lock SessionPool uses, so the two pools block each other.
 */
using WELRITEC;
using System;
using System.Data.SQLite;
using System.Xml;

namespace WELRITEC.Common {
    /// <summary>
    /// SQLite连接池
    /// </summary>
    public class SqliteConnectPool {
        /// <summary>
        /// SQLite连接缓存集合
        /// </summary>
        private static System.Collections.Generic.List<SQLiteConnection> _SqliteConnectList;
        /// <summary>
        /// SQLite连接池尺寸，应用SQLite连接资源数限制，默认为0
        /// </summary>
        private static int _SqliteConnectPoolSize;
        /// <summary>
        /// SQLite连接串
        /// </summary>
        private static string _SqliteConnectString;

        /// <summary>
        /// 类SqliteConnectPool的静态构造函数
        /// </summary>
        static SqliteConnectPool() {
            SqliteConnectPool._SqliteConnectList = new System.Collections.Generic.List<SQLiteConnection>();
            // While the size stays 0, Return closes every connection handed back, so the list
            // stays empty and Fetch opens a new connection each time.
            SqliteConnectPool._SqliteConnectPoolSize = 0;
            SqliteConnectPool.LoadSqliteCfg();
        }

        /// <summary>
        /// 创建SQLite连接
        /// </summary>
        /// <returns>SQLite连接</returns>
        private static SQLiteConnection CreateSqliteConnection() {
            SQLiteConnection sc = null;
            // Fetch already holds this lock when it calls here; Monitor locks are reentrant, so
            // this nested lock does not deadlock.
            lock (SyncLock.SyncLockObj) {
                if (_SqliteConnectString == null) SqliteConnectPool.LoadSqliteCfg();
                sc = new SQLiteConnection();
                sc.ConnectionString = SqliteConnectPool._SqliteConnectString;
                // The connection is opened inside the lock, so callers receive it ready to use,
                // and other pool users wait while it opens.
                sc.Open();
                return sc;
            }
        }

        /// <summary>
        /// 读取SQLite配置文件信息
        /// </summary>
        private static void LoadSqliteCfg() {
            try {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("nc", "urn:sqlite-configuration-2.2");
                doc.Load("cfg\\sqlite.cfg.xml");
                // Only the first property element is read, and its trimmed text is the whole
                // connection string. If the element is absent, node is null and the resulting
                // exception is wrapped below.
                XmlNode node = doc.SelectSingleNode(@"nc:sqlite-configuration/nc:property", ns);
                SqliteConnectPool._SqliteConnectString = node.InnerText.Trim();
            } catch (Exception ex) {
                throw new Exception("Load config failed. config file:sqlite.cfg.xml", ex);
            }
        }

        /// <summary>
        /// 获取一个SQLite连接
        /// </summary>
        /// <returns>SQLite连接</returns>
        public static SQLiteConnection Fetch() {
            SQLiteConnection sc;
            lock (SyncLock.SyncLockObj) {
                if (SqliteConnectPool._SqliteConnectList.Count > 0) {
                    sc = SqliteConnectPool._SqliteConnectList[0];
                    SqliteConnectPool._SqliteConnectList.Remove(sc);
                } else {
                    sc = SqliteConnectPool.CreateSqliteConnection();
                }
            }
            return sc;
        }

        /// <summary>
        /// 返回一个SQLite连接
        /// </summary>
        /// <param name="_sc">待返回的SQLite连接</param>
        /// <returns>连接池尺寸</returns>
        public static int Return(SQLiteConnection _sc) {
            if (_sc != null) {
                lock (SyncLock.SyncLockObj) {
                    // A connection is pooled as it is, still open and with no reset; it is closed
                    // only when the idle list is already full.
                    if (SqliteConnectPool._SqliteConnectList.Count >= SqliteConnectPool._SqliteConnectPoolSize) {
                        _sc.Close();
                        _sc = null;
                    } else {
                        SqliteConnectPool._SqliteConnectList.Add(_sc);
                        _sc = null;
                    }
                }
            }
            return SqliteConnectPool._SqliteConnectList.Count;
        }
    }
}
