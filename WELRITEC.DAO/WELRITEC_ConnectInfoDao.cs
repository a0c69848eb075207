/*
 * Implements IFFS_ConnectInfoDao over a session owned by the caller. Add, Update and Delete reject
 * a null entity through ParameterChecker and then delegate to the session. FindAll loads every row
 * through a Criteria query, and FindById runs an HQL query on one id. No flush or commit happens
 * here, so the caller's transaction decides when changes are written.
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
	public class WELRITEC_ConnectInfoDao:IFFS_ConnectInfoDao
	{
		#region Logger
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
		
		#region Constants
		/// <summary>
		/// This is the name of the bound HQL parameter and must equal the ":welriTec_ConnectInfoId"
		/// placeholder; p.CI_ID in the query is the mapped property, a separate name.
		/// </summary>
		private const string CI_ID = "welriTec_ConnectInfoId";
		private const string FindByIdSql = "FROM WELRITEC_ConnectInfoInfo p WHERE p.CI_ID = :welriTec_ConnectInfoId";
		private const string FindAllSql = "FROM WELRITEC_ConnectInfoInfo p ";
		#endregion
		
#region INSERT
		public virtual void Add(ISession session, WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
		{
			ParameterChecker.Check(welriTec_ConnectInfo);
    		// The insert may be deferred until the session flushes.
    		session.Save(welriTec_ConnectInfo);
		}
#endregion
		
#region UPDATE
		public virtual void Update(ISession session, WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
		{
			ParameterChecker.Check(welriTec_ConnectInfo);
			// Throws from NHibernate if another instance with this id is already attached to the
			// session.
			session.Update(welriTec_ConnectInfo);
		}	
#endregion
		
#region DELETE
		public virtual void Delete(ISession session, WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
		{
			ParameterChecker.Check(welriTec_ConnectInfo);
			// Delete schedules removal of the row; the entity needs its identifier set for
			// NHibernate to find the row.
			session.Delete(welriTec_ConnectInfo);
		}
#endregion
		
#region FIND
		/// <summary>
		/// An empty table gives an empty list, never null. Rows that do not cast to
		/// WELRITEC_ConnectInfoInfo are silently skipped.
		/// </summary>
		public virtual ICollection<WELRITEC_ConnectInfoInfo> FindAll(ISession session)
        {
			ICollection<WELRITEC_ConnectInfoInfo> list = new List<WELRITEC_ConnectInfoInfo>();
			
			IList ilist = session.CreateCriteria(typeof(WELRITEC_ConnectInfoInfo)).List();
			if (null != ilist)
			{
				for (int i=0; i < ilist.Count; i++)
				{
					WELRITEC_ConnectInfoInfo cast = ilist[i] as WELRITEC_ConnectInfoInfo;
					if (cast != null)
					{
						list.Add(cast);
					}
				}
			}
			return list;
        }
		
        public virtual WELRITEC_ConnectInfoInfo FindById(ISession session, WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
			ParameterChecker.Check(welriTec_ConnectInfo);
			
			IQuery query = session.CreateQuery(FindByIdSql);
			// Only the id is read from the passed entity, and it is bound as a string.
			query.SetString(CI_ID , welriTec_ConnectInfo.CI_ID);		
			
			// No match yields null; more than one match makes UniqueResult throw.
			WELRITEC_ConnectInfoInfo obj = query.UniqueResult() as WELRITEC_ConnectInfoInfo;
			return obj;
        }
#endregion
		
	}
}
