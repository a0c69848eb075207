/*
 * Stores and reads log records tied to a connection. Entity operations and the HQL lookups use an
 * NHibernate session from SessionPool. The two bulk deletes run raw SQLite commands on a
 * connection from SqliteConnectPool against the table WELRITEC_LogInfo. Every method borrows its
 * session or connection for the one call and returns it in finally. The dates used for timeout
 * cleanup are first passed through StringUtil.BuildDateTime.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SQLite;
using log4net;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Model;
using WELRITEC.IDAL;
using WELRITEC.Common;

namespace WELRITEC.DAL
{
    /// <summary>
    /// WELRITEC_LogInfoDao
    /// </summary>
    public class WELRITEC_LogInfoDao : IFFS_LogInfoDao
    {
        #region 变量
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Named parameter used by the HQL queries below, not a column name; it must match the
        /// ":welriTec_LogInfoId" placeholder exactly.
        /// </summary>
        private const string LI_ID = "welriTec_LogInfoId";

        /// <summary>
        /// Despite its name, this holds the named parameter of FindByConnectIDSql, not a column.
        /// FindByConnectID binds cid through it.
        /// </summary>
        private const string CI_ID = "welriTec_ConnectInfoId";

        private const string FindByIdSql = "FROM WELRITEC_LogInfoInfo p WHERE p.LI_ID = :welriTec_LogInfoId";

        /// <summary>
        /// Filters on the WELRITEC_ConnectInfoInfo property of the log entity, and the connection
        /// id is bound to it as a string.
        /// </summary>
        private const string FindByConnectIDSql = "FROM WELRITEC_LogInfoInfo p WHERE p.WELRITEC_ConnectInfoInfo = :welriTec_ConnectInfoId";

        private const string FindAllSql = "FROM WELRITEC_LogInfoInfo p ";

        #endregion
        #region sqlite 操作

        private SQLiteDataReader dr;



        public virtual Boolean DelLogInfoForTimeOut(String cid, String dt)
        {
            int result = 0;
            SQLiteConnection conn = SqliteConnectPool.Fetch();
            try
            {
                // Deletes this connection's logs whose LI_Time is strictly earlier than dt, with
                // datetime() applied to both sides so SQLite compares normalized datetimes.
                SQLiteCommand cmd = new SQLiteCommand("delete from  WELRITEC_LogInfo where CI_ID = @cid and datetime(LI_Time) < datetime(@dt)", conn);
                cmd.Parameters.AddWithValue("@cid", cid);
                cmd.Parameters.AddWithValue("@dt", StringUtil.BuildDateTime(dt));
                result = cmd.ExecuteNonQuery();
            }
            finally
            {
                SqliteConnectPool.Return(conn);
            }
            // True only if at least one log row was removed. With no matching rows the result is
            // false, not an error.
            if (result > 0)
                return true;
            else
                return false;
        }
        #endregion
        #region 方法
        /// <summary>
        /// FindByConnectID
        /// </summary>
        /// <returns>IList<WELRITEC_LogInfoInfo></returns>
        public virtual IList<WELRITEC_LogInfoInfo> FindByConnectID(String cid)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateQuery(FindByConnectIDSql);
                query.SetString(CI_ID, cid);
                // List<T> returns an empty list, not null, when the connection has no logs.
                IList<WELRITEC_LogInfoInfo> welriTec_LogInfos = query.List<WELRITEC_LogInfoInfo>();
                return welriTec_LogInfos;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }
        /// <summary>
        /// 删除指定连接的日志信息
        /// </summary>
        /// <param name="cid"></param>
        public virtual void DeleteByConnectID(String cid)
        {
            SQLiteConnection conn = SqliteConnectPool.Fetch();
            try
            {
                // A null or empty cid leaves out the WHERE clause, so DeleteByConnectID(null)
                // removes the logs of every connection. @cid is added only when the clause is
                // present.
                SQLiteCommand cmd = new SQLiteCommand("delete FROM WELRITEC_LogInfo " + (String.IsNullOrEmpty(cid) ? "" : "  WHERE CI_ID = @cid"), conn);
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
        /// Add
        /// </summary>
        /// <param name="welriTec_LogInfo">WELRITEC_LogInfoInfo</param>
        public virtual void Add(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Save is called on the pooled session with no transaction or flush in this
                // method.
                session.Save(welriTec_LogInfo);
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
        /// <param name="welriTec_LogInfo">WELRITEC_LogInfoInfo</param>
        public virtual void Update(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Attaches the detached instance. NHibernate throws if the session already holds
                // another instance with the same LI_ID.
                session.Update(welriTec_LogInfo);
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
        /// <param name="welriTec_LogInfo">WELRITEC_LogInfoInfo</param>
        public virtual void Delete(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The caller's instance is deleted as given, with no reload by identifier.
                session.Delete(welriTec_LogInfo);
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
        /// <returns>IList<WELRITEC_LogInfoInfo></returns>
        public virtual IList<WELRITEC_LogInfoInfo> FindAll()
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Unlike the other FindAll methods, this uses a typed HQL list directly, so no
                // element filtering is done. The result is empty, not null, when there are no
                // logs.
                IQuery query = session.CreateQuery("from  WELRITEC_LogInfoInfo");
                return query.List<WELRITEC_LogInfoInfo>();
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// FindById
        /// </summary>
        /// <param name="welriTec_LogInfo">WELRITEC_LogInfoInfo</param>
        public virtual WELRITEC_LogInfoInfo FindById(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateQuery(FindByIdSql);
                // Only LI_ID of the argument is read and bound as a string. UniqueResult gives
                // null on no match and throws on several.
                query.SetString(LI_ID, welriTec_LogInfo.LI_ID);
                WELRITEC_LogInfoInfo welriTec_LogInfoReturn = query.UniqueResult() as WELRITEC_LogInfoInfo;
                return welriTec_LogInfoReturn;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }
        #endregion
    }
}
