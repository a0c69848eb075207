/*
 * Implements IFFS_LogInfoDao on a session supplied by the caller. Writes null-check their entity
 * with ParameterChecker and then delegate to the matching session call. Reads use a Criteria query
 * for all rows and an HQL query for one id. Changes are written only when the caller's session
 * flushes or its transaction commits.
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
	public class WELRITEC_LogInfoDao:IFFS_LogInfoDao
	{
		#region Logger
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
		
		#region Constants
		/// <summary>
		/// The HQL parameter name, which must stay equal to the ":welriTec_LogInfoId" placeholder;
		/// p.LI_ID in the query is the entity property.
		/// </summary>
		private const string LI_ID = "welriTec_LogInfoId";
		private const string FindByIdSql = "FROM WELRITEC_LogInfoInfo p WHERE p.LI_ID = :welriTec_LogInfoId";
		private const string FindAllSql = "FROM WELRITEC_LogInfoInfo p ";
		#endregion
		
#region INSERT
		public virtual void Add(ISession session, WELRITEC_LogInfoInfo welriTec_LogInfo)
		{
			ParameterChecker.Check(welriTec_LogInfo);
    		// Save registers the new entity with the session, and the insert may be held back
    		// until flush.
    		session.Save(welriTec_LogInfo);
		}
#endregion
		
#region UPDATE
		public virtual void Update(ISession session, WELRITEC_LogInfoInfo welriTec_LogInfo)
		{
			ParameterChecker.Check(welriTec_LogInfo);
			// NHibernate throws here if the session already tracks another instance with this id.
			session.Update(welriTec_LogInfo);
		}	
#endregion
		
#region DELETE
		public virtual void Delete(ISession session, WELRITEC_LogInfoInfo welriTec_LogInfo)
		{
			ParameterChecker.Check(welriTec_LogInfo);
			// Removal is scheduled in the session and reaches the database on flush.
			session.Delete(welriTec_LogInfo);
		}
#endregion
		
#region FIND
		/// <summary>
		/// An empty table gives an empty list, never null. Rows that do not cast to WELRITEC_LogInfoInfo
		/// are silently skipped.
		/// </summary>
		public virtual ICollection<WELRITEC_LogInfoInfo> FindAll(ISession session)
        {
			ICollection<WELRITEC_LogInfoInfo> list = new List<WELRITEC_LogInfoInfo>();
			
			IList ilist = session.CreateCriteria(typeof(WELRITEC_LogInfoInfo)).List();
			if (null != ilist)
			{
				for (int i=0; i < ilist.Count; i++)
				{
					WELRITEC_LogInfoInfo cast = ilist[i] as WELRITEC_LogInfoInfo;
					if (cast != null)
					{
						list.Add(cast);
					}
				}
			}
			return list;
        }
		
        public virtual WELRITEC_LogInfoInfo FindById(ISession session, WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
			ParameterChecker.Check(welriTec_LogInfo);
			
			IQuery query = session.CreateQuery(FindByIdSql);
			// Only LI_ID is taken from the argument, bound as a string.
			query.SetString(LI_ID , welriTec_LogInfo.LI_ID);		
			
			// Null when nothing matches; UniqueResult throws if the id matches more than one row.
			WELRITEC_LogInfoInfo obj = query.UniqueResult() as WELRITEC_LogInfoInfo;
			return obj;
        }
#endregion
		
	}
}
