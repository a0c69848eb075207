/*
 * Reads and writes WELRITEC_AppConfigInfo entities through NHibernate. Each public method borrows
 * an ISession from SessionPool, makes its calls on it, and hands the session back in a finally
 * block, so the session goes back to the pool even when NHibernate throws. No state is kept
 * between calls apart from the pooled sessions, and the methods can be called in any order.
 */
using System.Collections.Generic;
using System.Reflection;
using log4net;
using NHibernate;
using WELRITEC.Model;
using WELRITEC.IDAL;
using WELRITEC.Common;

namespace WELRITEC.DAL
{
    /// <summary>
    /// WELRITEC_AppConfigDao
    /// </summary>
    public class WELRITEC_AppConfigDao : IFFS_AppConfigDao
    {
        #region 变量
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Named parameter for FindByIdSql; it must match ":welriTec_AppConfigId".
        /// </summary>
        private const string AC_ID = "welriTec_AppConfigId";

        /// <summary>
        /// HQL, not SQL: it names the mapped class and its AC_ID property, and FindById fills the
        /// :welriTec_AppConfigId placeholder through the AC_ID constant.
        /// </summary>
        private const string FindByIdSql = "FROM WELRITEC_AppConfigInfo p WHERE p.AC_ID = :welriTec_AppConfigId";

        private const string FindAllSql = "FROM WELRITEC_AppConfigInfo p ";
        #endregion

        #region 方法
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="welriTec_AppConfig">WELRITEC_AppConfigInfo</param>
        public virtual void Add(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ISession session = SessionPool.Fetch();
            try
            {

                // Save hands the object to the borrowed session. No transaction is opened and no
                // flush is called here, so when the row is actually written depends on how
                // SessionPool handles its sessions.
                session.Save(welriTec_AppConfig);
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
        /// <param name="welriTec_AppConfig">WELRITEC_AppConfigInfo</param>
        public virtual void Update(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Update attaches a detached instance to the pooled session. NHibernate throws if
                // that session already holds a different instance with the same identifier.
                session.Update(welriTec_AppConfig);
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
        /// <param name="welriTec_AppConfig">WELRITEC_AppConfigInfo</param>
        public virtual void Delete(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                session.Delete(welriTec_AppConfig);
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
        /// <returns>IList<WELRITEC_AppConfigInfo></returns>
        public virtual IList<WELRITEC_AppConfigInfo> FindAll()
        {
            IList<WELRITEC_AppConfigInfo> welriTec_AppConfigInfos = new List<WELRITEC_AppConfigInfo>();
            ISession session = SessionPool.Fetch();
            try
            {
                // A criteria query with no restrictions loads every row of the mapped class. The
                // untyped list is copied into the typed list, and any element the as cast rejects
                // is skipped. The result is never null; with an empty table it is an empty list.
                System.Collections.IList list = session.CreateCriteria(typeof(WELRITEC_AppConfigInfo)).List();
                if (null != list)
                {
                    for (int i = 0;i < list.Count;i++)
                    {
                        WELRITEC_AppConfigInfo info = list[i] as WELRITEC_AppConfigInfo;
                        if (null != info)
                        {
                            welriTec_AppConfigInfos.Add(info);
                        }
                    }
                }
                return welriTec_AppConfigInfos;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// FindById
        /// </summary>
        /// <param name="welriTec_AppConfig">WELRITEC_AppConfigInfo</param>
        public virtual WELRITEC_AppConfigInfo FindById(WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateQuery(FindByIdSql);
                // Only AC_ID is read from the argument, bound as a string, so the argument just
                // has to carry the key. A null argument throws before any query runs.
                query.SetString(AC_ID, welriTec_AppConfig.AC_ID);
                // UniqueResult gives null when no row matches and throws when more than one does.
                // The as cast also yields null for a result of another type.
                WELRITEC_AppConfigInfo welriTec_AppConfigReturn = query.UniqueResult() as WELRITEC_AppConfigInfo;
                return welriTec_AppConfigReturn;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }
        #endregion
    }
}
