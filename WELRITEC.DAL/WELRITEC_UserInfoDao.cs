/*
 * Reads and writes WELRITEC_UserInfoInfo entities through NHibernate. Each method borrows an
 * ISession from SessionPool and returns it in a finally block, so the pool gets the session back
 * even after an exception. Lookup by key uses the UI_UserID property. No state is kept between
 * calls.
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
    /// WELRITEC_UserInfoDao
    /// </summary>
    public class WELRITEC_UserInfoDao : IFFS_UserInfoDao
    {
        #region 变量
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Named parameter for FindByIdSql; it must match ":welriTec_UserInfoId".
        /// </summary>
        private const string UI_UserID = "welriTec_UserInfoId";

        /// <summary>
        /// HQL keyed on the UI_UserID property. FindById fills :welriTec_UserInfoId through the
        /// UI_UserID constant, whose value is the parameter name and not the column.
        /// </summary>
        private const string FindByIdSql = "FROM WELRITEC_UserInfoInfo p WHERE p.UI_UserID = :welriTec_UserInfoId";

        private const string FindAllSql = "FROM WELRITEC_UserInfoInfo p ";
        #endregion

        #region 方法
        /// <summary>
        /// Add
        /// </summary>
        /// <param name="welriTec_UserInfo">WELRITEC_UserInfoInfo</param>
        public virtual void Add(WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The user object is handed to the pooled session with no transaction or flush in
                // this method.
                session.Save(welriTec_UserInfo);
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
        /// <param name="welriTec_UserInfo">WELRITEC_UserInfoInfo</param>
        public virtual void Update(WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // Attaches the detached instance. NHibernate throws if the session already tracks
                // a different instance with the same identifier.
                session.Update(welriTec_UserInfo);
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
        /// <param name="welriTec_UserInfo">WELRITEC_UserInfoInfo</param>
        public virtual void Delete(WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                // The caller's instance is passed to Delete as is, with no reload by identifier.
                session.Delete(welriTec_UserInfo);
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
        /// <returns>IList<WELRITEC_UserInfoInfo></returns>
        public virtual IList<WELRITEC_UserInfoInfo> FindAll()
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IList<WELRITEC_UserInfoInfo> welriTec_UserInfos = new List<WELRITEC_UserInfoInfo>();

                // Loads every user row through an unrestricted criteria query. Any element that
                // fails the as cast is skipped, and an empty table gives an empty list rather than
                // null.
                System.Collections.IList list = session.CreateCriteria(typeof(WELRITEC_UserInfoInfo)).List();
                if (null != list)
                {
                    for (int i = 0;i < list.Count;i++)
                    {
                        WELRITEC_UserInfoInfo info = list[i] as WELRITEC_UserInfoInfo;
                        if (null != info)
                        {
                            welriTec_UserInfos.Add(info);
                        }
                    }
                }

                return welriTec_UserInfos;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }

        /// <summary>
        /// FindById
        /// </summary>
        /// <param name="welriTec_UserInfo">WELRITEC_UserInfoInfo</param>
        public virtual WELRITEC_UserInfoInfo FindById(WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            ISession session = SessionPool.Fetch();
            try
            {
                IQuery query = session.CreateQuery(FindByIdSql);

                // Only UI_UserID is read from the argument and bound as a string. A null argument
                // throws before the query runs.
                query.SetString(UI_UserID, welriTec_UserInfo.UI_UserID);

                // Null when no user has this UI_UserID, and an exception when more than one does.
                // A result of another type also becomes null through the as cast.
                WELRITEC_UserInfoInfo welriTec_UserInfoReturn = query.UniqueResult() as WELRITEC_UserInfoInfo;

                return welriTec_UserInfoReturn;
            }
            finally
            {
                SessionPool.Return(session);
            }
        }
        #endregion
    }
}
