/*
 * Implements IFFS_AppConfigDao on a session the caller supplies. Each write method null-checks the
 * entity with ParameterChecker and then hands it to the session. Reads use a Criteria query for
 * all rows or an HQL query for a single id. Nothing is flushed or committed here, so changes reach
 * the database only when the caller's session flushes or its transaction commits.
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
	public class WELRITEC_AppConfigDao:IFFS_AppConfigDao
	{
		#region Logger
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
		
		#region Constants
		/// <summary>
		/// Holds the HQL parameter name, not a column; it must match the ":welriTec_AppConfigId"
		/// placeholder in FindByIdSql, while p.AC_ID there is the mapped property.
		/// </summary>
		private const string AC_ID = "welriTec_AppConfigId";
		private const string FindByIdSql = "FROM WELRITEC_AppConfigInfo p WHERE p.AC_ID = :welriTec_AppConfigId";
		private const string FindAllSql = "FROM WELRITEC_AppConfigInfo p ";
		#endregion
		
#region INSERT
		public virtual void Add(ISession session, WELRITEC_AppConfigInfo welriTec_AppConfig)
		{
			ParameterChecker.Check(welriTec_AppConfig);
    		// Save makes the new entity persistent in the session; the actual insert may wait
    		// until flush.
    		session.Save(welriTec_AppConfig);
		}
#endregion
		
#region UPDATE
		public virtual void Update(ISession session, WELRITEC_AppConfigInfo welriTec_AppConfig)
		{
			ParameterChecker.Check(welriTec_AppConfig);
			// Update attaches a detached instance; NHibernate throws if the session already holds
			// a different instance with the same id.
			session.Update(welriTec_AppConfig);
		}	
#endregion
		
#region DELETE
		public virtual void Delete(ISession session, WELRITEC_AppConfigInfo welriTec_AppConfig)
		{
			ParameterChecker.Check(welriTec_AppConfig);
			session.Delete(welriTec_AppConfig);
		}
#endregion
		
#region FIND
		/// <summary>
		/// An empty table gives an empty list, never null. Rows that do not cast to
		/// WELRITEC_AppConfigInfo are silently skipped.
		/// </summary>
		public virtual ICollection<WELRITEC_AppConfigInfo> FindAll(ISession session)
        {
			ICollection<WELRITEC_AppConfigInfo> list = new List<WELRITEC_AppConfigInfo>();
			
			IList ilist = session.CreateCriteria(typeof(WELRITEC_AppConfigInfo)).List();
			if (null != ilist)
			{
				for (int i=0; i < ilist.Count; i++)
				{
					WELRITEC_AppConfigInfo cast = ilist[i] as WELRITEC_AppConfigInfo;
					if (cast != null)
					{
						list.Add(cast);
					}
				}
			}
			return list;
        }
		
        public virtual WELRITEC_AppConfigInfo FindById(ISession session, WELRITEC_AppConfigInfo welriTec_AppConfig)
        {
			ParameterChecker.Check(welriTec_AppConfig);
			
			// The entity argument only carries the id; its other fields are ignored, and the id is
			// bound as a string.
			IQuery query = session.CreateQuery(FindByIdSql);
			query.SetString(AC_ID , welriTec_AppConfig.AC_ID);		
			
			// UniqueResult gives null when no row matches and throws when several do; the as cast
			// also turns a result of another type into null.
			WELRITEC_AppConfigInfo obj = query.UniqueResult() as WELRITEC_AppConfigInfo;
			return obj;
        }
#endregion
		
	}
}
