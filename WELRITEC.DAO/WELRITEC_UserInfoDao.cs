/*
 * Implements IFFS_UserInfoDao over a session the caller owns. Add, Update and Delete each guard
 * against a null entity with ParameterChecker, then hand it to the session. FindAll reads the
 * table through a Criteria query, and FindById looks up one UI_UserID with HQL. This class never
 * flushes or commits, so the caller's transaction decides when changes are saved.
 */
using System.Collections;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Exception;
using WELRITEC.Entity;
using log4net;
using System.Reflection;

namespace WELRITEC.DAO
{
	public class WELRITEC_UserInfoDao:IFFS_UserInfoDao
	{
		#region Logger
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
		
		#region Constants
		/// <summary>
		/// Despite its name, this holds the HQL parameter name ":welriTec_UserInfoId" used in
		/// FindByIdSql; p.UI_UserID there is the mapped property.
		/// </summary>
		private const string UI_UserID = "welriTec_UserInfoId";
		private const string FindByIdSql = "FROM WELRITEC_UserInfoInfo p WHERE p.UI_UserID = :welriTec_UserInfoId";
		private const string FindAllSql = "FROM WELRITEC_UserInfoInfo p ";
		#endregion
		
#region INSERT
		public virtual void Add(ISession session, WELRITEC_UserInfoInfo welriTec_UserInfo)
		{
			ParameterChecker.Check(welriTec_UserInfo);
    		// The entity joins the session as new, and its insert may be delayed until flush.
    		session.Save(welriTec_UserInfo);
		}
#endregion
		
#region UPDATE
		public virtual void Update(ISession session, WELRITEC_UserInfoInfo welriTec_UserInfo)
		{
			ParameterChecker.Check(welriTec_UserInfo);
			// Attaches a detached user entity; NHibernate throws if the session holds a different
			// instance with the same id.
			session.Update(welriTec_UserInfo);
		}	
#endregion
		
#region DELETE
		public virtual void Delete(ISession session, WELRITEC_UserInfoInfo welriTec_UserInfo)
		{
			ParameterChecker.Check(welriTec_UserInfo);
			session.Delete(welriTec_UserInfo);
		}
#endregion
		
#region FIND
		/// <summary>
		/// An empty table gives an empty list, never null. Rows that do not cast to
		/// WELRITEC_UserInfoInfo are silently skipped.
		/// </summary>
		public virtual ICollection<WELRITEC_UserInfoInfo> FindAll(ISession session)
        {
			ICollection<WELRITEC_UserInfoInfo> list = new List<WELRITEC_UserInfoInfo>();
			
			IList ilist = session.CreateCriteria(typeof(WELRITEC_UserInfoInfo)).List();
			if (null != ilist)
			{
				for (int i=0; i < ilist.Count; i++)
				{
					WELRITEC_UserInfoInfo cast = ilist[i] as WELRITEC_UserInfoInfo;
					if (cast != null)
					{
						list.Add(cast);
					}
				}
			}
			return list;
        }
		
        public virtual WELRITEC_UserInfoInfo FindById(ISession session, WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
			ParameterChecker.Check(welriTec_UserInfo);
			
			IQuery query = session.CreateQuery(FindByIdSql);
			// Only UI_UserID is read from the argument and bound as a string, so the rest of the
			// entity may be empty.
			query.SetString(UI_UserID , welriTec_UserInfo.UI_UserID);		
			
			// UniqueResult yields null when no user matches and throws when several rows share the
			// id.
			WELRITEC_UserInfoInfo obj = query.UniqueResult() as WELRITEC_UserInfoInfo;
			return obj;
        }
#endregion
		
	}
}
