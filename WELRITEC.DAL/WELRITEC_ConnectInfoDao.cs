/*
 * Reads and writes WELRITEC_ConnectInfoInfo entities through NHibernate, using one session per
 * call that is borrowed from SessionPool and returned in a finally block. Add, Update, FindAll and
 * FindById act on the object or key they are given. Delete instead reloads the entity by its CI_ID
 * inside the borrowed session before removing it. No state is kept between calls.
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
    /// WELRITEC_ConnectInfoDao
    /// </summary>
    public class WELRITEC_ConnectInfoDao : IFFS_ConnectInfoDao
    {
        #region 变量
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Named parameter for FindByIdSql; it must match ":welriTec_ConnectInfoId".
        /// </summary>
        private const string CI_ID = "welriTec_ConnectInfoId";

        /// <summary>
        /// HQL over the mapped class and its CI_ID property. The placeholder name must equal the
        /// CI_ID constant, which FindById passes to SetString.
        /// </summary>
        private const string FindByIdSql = "FROM WELRITEC_ConnectInfoInfo p WHERE p.CI_ID = :welriTec_ConnectInfoId";

        private const string FindAllSql = "FROM WELRITEC_ConnectInfoInfo p ";
        #endregion

        #region 方法
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="welriTec_ConnectInfo">WELRITEC_ConnectInfoInfo</param>
        public virtual void Add(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The object is handed to the pooled session with no explicit transaction or flush
                // in this method.
                session.Save(welriTec_ConnectInfo);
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
        /// <param name="welriTec_ConnectInfo">WELRITEC_ConnectInfoInfo</param>
        public virtual void Update(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The caller's detached instance is attached to the pooled session. NHibernate
                // throws if that session already tracks another instance with the same CI_ID.
                session.Update(welriTec_ConnectInfo);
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
        /// <param name="welriTec_ConnectInfo">WELRITEC_ConnectInfoInfo</param>
        public virtual void Delete(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The parameter is replaced by the instance Load returns for this CI_ID, so Delete
                // works on an object the current session owns rather than on the caller's copy.
                // Only CI_ID of the argument is used, and any other field values it carries play
                // no part.
                welriTec_ConnectInfo = session.Load<WELRITEC_ConnectInfoInfo>(welriTec_ConnectInfo.CI_ID);
                session.Delete(welriTec_ConnectInfo);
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
        /// <returns>IList<WELRITEC_ConnectInfoInfo></returns>
        public virtual IList<WELRITEC_ConnectInfoInfo> FindAll()
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IList<WELRITEC_ConnectInfoInfo> welriTec_ConnectInfos = new List<WELRITEC_ConnectInfoInfo>();

                // Loads every WELRITEC_ConnectInfoInfo row. Elements that fail the as cast are
                // dropped, and an empty table gives an empty list rather than null.
                System.Collections.IList list = session.CreateCriteria(typeof(WELRITEC_ConnectInfoInfo)).List();

                if (null != list)
                {
                    for (int i = 0;i < list.Count;i++)
                    {
                        WELRITEC_ConnectInfoInfo info = list[i] as WELRITEC_ConnectInfoInfo;
                        if (null != info)
                        {
                            welriTec_ConnectInfos.Add(info);
                        }
                    }
                }
                return welriTec_ConnectInfos;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// FindById
        /// </summary>
        /// <param name="welriTec_ConnectInfo">WELRITEC_ConnectInfoInfo</param>
        public virtual WELRITEC_ConnectInfoInfo FindById(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateQuery(FindByIdSql);

                // CI_ID is bound as a string under the named parameter. A null argument throws
                // here, before the session runs any query.
                query.SetString(CI_ID, welriTec_ConnectInfo.CI_ID);

                // Null when no connection has this CI_ID, and an exception when several do. A
                // result of any other type also becomes null through the as cast.
                WELRITEC_ConnectInfoInfo welriTec_ConnectInfoReturn = query.UniqueResult() as WELRITEC_ConnectInfoInfo;

                return welriTec_ConnectInfoReturn;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }
        #endregion
    }
}
