/*
 * Keeps per-connection file records, identified by CI_ID together with file name and path. Lookups
 * and the entity Add/Update/Delete go through NHibernate sessions from SessionPool. The bulk
 * deletes run raw ADO.NET commands on SQLiteConnection objects from SqliteConnectPool and name the
 * table WELRITEC_FileInfo instead of the mapped class. Each call borrows its session or connection
 * and returns it in finally. Caller date strings pass through StringUtil.BuildDateTime before
 * binding. The Is... checks return the matching FI_ID or null, joined to WELRITEC_ConnectInfo so a
 * record counts only if its connection row exists.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SQLite;
using log4net;
using NHibernate;
using WELRITEC.Model;
using WELRITEC.IDAL;
using WELRITEC.Common;

namespace WELRITEC.DAL
{
    /// <summary>
    /// WELRITEC_FileInfoDao
    /// </summary>
    public class WELRITEC_FileInfoDao : IFFS_FileInfoDao
    {
        #region 变量
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Named parameter for FindByIdSql; it must match ":welriTec_FileInfoId".
        /// </summary>
        private const string FI_ID = "welriTec_FileInfoId";

        /// <summary>
        /// HQL over the mapped class. FindById binds :welriTec_FileInfoId through the FI_ID
        /// constant.
        /// </summary>
        private const string FindByIdSql = "FROM WELRITEC_FileInfoInfo p WHERE p.FI_ID = :welriTec_FileInfoId";

        private const string FindAllSql = "FROM WELRITEC_FileInfoInfo p ";
        #endregion
        #region sqlite 操作

        /// <summary>
        /// 获取时间之前的记录
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public virtual IList<WELRITEC_FileInfoInfo> GetFtpFileInfoForTimeOut(String cid, String dt)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // datetime() is applied to both FI_StoreTime and the bound value, so SQLite
                // compares them in its normalized datetime form. The test is strict, so a record
                // stored exactly at dt is not returned.
                IQuery query = session.CreateQuery("from  WELRITEC_FileInfoInfo where CI_ID = :cid and  datetime(FI_StoreTime) < datetime(:dt)");
                query.SetString("cid", cid);
                // dt is not bound as given. The string returned by StringUtil.BuildDateTime is
                // what datetime(:dt) receives.
                query.SetString("dt", StringUtil.BuildDateTime(dt));
                return query.List<WELRITEC_FileInfoInfo>();
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// Deletes the same rows GetFtpFileInfoForTimeOut would return, as one SQLite command, so
        /// no entities are loaded. It returns true only if at least one row was removed, so no
        /// matches gives false. If the command fails, the exception propagates after the connection
        /// has been returned.
        /// </summary>
        public virtual Boolean DelFtpFileInfoForTimeOut(String cid, String dt)
        {
            int result = 0;
            SQLiteConnection conn = SqliteConnectPool.Fetch();
            try
            {
                // Raw SQL on a pooled SQLiteConnection, so the physical table name
                // WELRITEC_FileInfo is used and any NHibernate session holding these records is
                // not told about the delete.
                SQLiteCommand cmd = new SQLiteCommand("delete from  WELRITEC_FileInfo where CI_ID = @cid and datetime(FI_StoreTime) < datetime(@dt) ", conn);
                cmd.Parameters.AddWithValue("@cid", cid);
                cmd.Parameters.AddWithValue("@dt", StringUtil.BuildDateTime(dt));
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                SqliteConnectPool.Return(conn);
            }
            if (result > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 删除指定Cid的指定文件记录
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="name"></param>
        /// <param name="path"></param>
        public virtual void DeleteFileInfo(String cid, String name, String path)
        {
            SQLiteConnection conn = SqliteConnectPool.Fetch();
            try
            {
                // Removes every row with this exact CI_ID, FI_Name and FI_Path, including any
                // duplicates. Finding no row is not an error, and nothing is returned.
                SQLiteCommand cmd = new SQLiteCommand("delete from WELRITEC_FileInfo " +
                    " where CI_ID=@cid and FI_Name = @name" +
                    "  and FI_Path = @path", conn);
                cmd.Parameters.AddWithValue("@cid", cid);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@path", path);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                SqliteConnectPool.Return(conn);
            }
        }

        /// <summary>
        /// 删除指定Cid记录连接
        /// </summary>
        /// <param name="cid"></param>
        public virtual void DeleteFileInfo(String cid)
        {
            SQLiteConnection conn = SqliteConnectPool.Fetch();
            try
            {
                // A null or empty cid drops the WHERE clause entirely. For example,
                // DeleteFileInfo("") clears the file records of every connection. The @cid
                // parameter is added only when the clause is present, so the command and its
                // parameters stay in step.
                SQLiteCommand cmd = new SQLiteCommand("delete from WELRITEC_FileInfo " + (String.IsNullOrEmpty(cid) ? "" : "where CI_ID=@cid"), conn);
                if (!String.IsNullOrEmpty(cid))
                    cmd.Parameters.AddWithValue("@cid", cid);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                SqliteConnectPool.Return(conn);
            }
        }

        /// <summary>
        /// Returns the FI_ID of the record with this connection, name and path, or null if there is
        /// none. Because of the inner join, a record whose CI_ID has no row in WELRITEC_ConnectInfo
        /// is treated as absent.
        /// </summary>
        public virtual String IsFtpFileInfoExist(String cid, String name, String path)
        {
            String exist = "";
            ISession session = SessionPool.Fetch();
            try
            {
                // Native SQL, so table and column names appear here rather than mapped names.
                // UniqueResult throws if more than one row matches, so each cid, name and path
                // combination is expected to be stored only once.
                IQuery query = session.CreateSQLQuery("select a.FI_ID from WELRITEC_FileInfo as a " +
                " inner join WELRITEC_ConnectInfo as b " +
                " on a.CI_ID = b.CI_ID and a.FI_Name = :name and a.CI_ID = :cid " +
                "  and a.FI_Path = :path ");
                query.SetString("name", name);
                query.SetString("cid", cid);
                query.SetString("path", path);
                // The empty string set above is always overwritten. A miss returns null, not an
                // empty string.
                exist = ((String)query.UniqueResult());
                return exist;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// Returns the stored record's FI_ID only if the file looks changed. That means its
        /// FI_RemoteTime is earlier than time, or its FI_Size differs from size. For example, an
        /// earlier stored time with the same size gives the id, and an equal time with an equal
        /// size gives null.
        /// </summary>
        public virtual String IsFtpFileInfoNew(String cid, String name, String path, String time, String size)
        {
            String exist = "";
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateSQLQuery("select a.FI_ID from WELRITEC_FileInfo as a " +
                " inner join WELRITEC_ConnectInfo as b " +
                " on a.CI_ID = b.CI_ID and a.FI_Name = :name and a.CI_ID = :cid " +
                "  and a.FI_Path = :path " +
                " and ( a.FI_RemoteTime < :time or a.FI_Size <> :size)");
                query.SetString("name", name);
                query.SetString("cid", cid);
                query.SetString("path", path);
                // FI_RemoteTime is compared directly with the output of BuildDateTime, without
                // datetime() as the timeout queries use. The stored value and that output must
                // therefore share one text form for < to order them correctly.
                query.SetString("time", StringUtil.BuildDateTime(time));
                query.SetString("size", size);
                exist = ((String)query.UniqueResult());
                return exist;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// IsFtpFileInfoNew with the time test reversed. It matches when the stored FI_RemoteTime
        /// is later than time or the size differs, and returns FI_ID or null. The same uniqueness
        /// and join rules apply.
        /// </summary>
        public virtual String IsFtpFileInfoOld(String cid, String name, String path, String time, String size)
        {
            String exist = "";
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateSQLQuery("select a.FI_ID from WELRITEC_FileInfo as a " +
                " inner join WELRITEC_ConnectInfo as b " +
                " on a.CI_ID = b.CI_ID and a.FI_Name = :name and a.CI_ID = :cid " +
                "  and a.FI_Path = :path " +
                " and ( a.FI_RemoteTime > :time or a.FI_Size <> :size)");
                query.SetString("name", name);
                query.SetString("cid", cid);
                query.SetString("path", path);
                query.SetString("time", StringUtil.BuildDateTime(time));
                query.SetString("size", size);
                exist = ((String)query.UniqueResult());
                return exist;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        #endregion

        #region 方法
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="welriTec_FileInfo">WELRITEC_FileInfoInfo</param>
        public virtual void Add(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Save is called on the pooled session with no transaction or flush in this
                // method.
                session.Save(welriTec_FileInfo);
                return;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="welriTec_FileInfo">WELRITEC_FileInfoInfo</param>
        public virtual void Update(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Attaches the caller's detached instance. NHibernate throws if the session
                // already holds another instance with the same FI_ID.
                session.Update(welriTec_FileInfo);
                return;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="welriTec_FileInfo">WELRITEC_FileInfoInfo</param>
        public virtual void Delete(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The caller's instance goes straight to Delete, unlike
                // WELRITEC_ConnectInfoDao.Delete, which reloads by identifier first.
                session.Delete(welriTec_FileInfo);
                return;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// FindAll
        /// </summary>
        /// <returns>IList<WELRITEC_FileInfoInfo></returns>
        public virtual IList<WELRITEC_FileInfoInfo> FindAll()
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IList<WELRITEC_FileInfoInfo> welriTec_FileInfos = new List<WELRITEC_FileInfoInfo>();
                // Loads every file record. Elements that fail the as cast are skipped, and an
                // empty table yields an empty list.
                System.Collections.IList list = session.CreateCriteria(typeof(WELRITEC_FileInfoInfo)).List();
                if (null != list)
                {
                    for (int i = 0;i < list.Count;i++)
                    {
                        WELRITEC_FileInfoInfo info = list[i] as WELRITEC_FileInfoInfo;
                        if (null != info)
                        {
                            welriTec_FileInfos.Add(info);
                        }
                    }
                }
                return welriTec_FileInfos;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// FindById
        /// </summary>
        /// <param name="welriTec_FileInfo">WELRITEC_FileInfoInfo</param>
        public virtual WELRITEC_FileInfoInfo FindById(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateQuery(FindByIdSql);
                // Only FI_ID of the argument is used, bound as a string. UniqueResult below gives
                // null on no match and throws on several.
                query.SetString(FI_ID, welriTec_FileInfo.FI_ID);
                WELRITEC_FileInfoInfo welriTec_FileInfoReturn = query.UniqueResult() as WELRITEC_FileInfoInfo;
                return welriTec_FileInfoReturn;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }
        #endregion
    }
}
