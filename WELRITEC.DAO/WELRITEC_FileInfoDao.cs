/*
 * Implements IFFS_FileInfoDao on top of a caller-supplied session. Each write first null-checks
 * its entity through ParameterChecker, then passes it to Save, Update or Delete. Lookups use a
 * Criteria query for the whole table and an HQL query for a single id. The caller controls
 * flushing and transactions, so nothing here commits on its own.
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
	public class WELRITEC_FileInfoDao:IFFS_FileInfoDao
	{
		#region Logger
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion
		
		#region Constants
		/// <summary>
		/// This is the HQL parameter name matched by ":welriTec_FileInfoId" in FindByIdSql, not the
		/// FI_ID property used in the query itself.
		/// </summary>
		private const string FI_ID = "welriTec_FileInfoId";
		private const string FindByIdSql = "FROM WELRITEC_FileInfoInfo p WHERE p.FI_ID = :welriTec_FileInfoId";
		private const string FindAllSql = "FROM WELRITEC_FileInfoInfo p ";
		#endregion
		
#region INSERT
		public virtual void Add(ISession session, WELRITEC_FileInfoInfo welriTec_FileInfo)
		{
			ParameterChecker.Check(welriTec_FileInfo);
    		// The entity becomes persistent in this session; the SQL insert can wait until flush.
    		session.Save(welriTec_FileInfo);
		}
#endregion
		
#region UPDATE
		public virtual void Update(ISession session, WELRITEC_FileInfoInfo welriTec_FileInfo)
		{
			ParameterChecker.Check(welriTec_FileInfo);
			// Reattaches a detached entity; NHibernate throws if a different instance with the
			// same id is already in the session.
			session.Update(welriTec_FileInfo);
		}	
#endregion
		
#region DELETE
		public virtual void Delete(ISession session, WELRITEC_FileInfoInfo welriTec_FileInfo)
		{
			ParameterChecker.Check(welriTec_FileInfo);
			session.Delete(welriTec_FileInfo);
		}
#endregion
		
#region FIND
		/// <summary>
		/// An empty table gives an empty list, never null. Rows that do not cast to
		/// WELRITEC_FileInfoInfo are silently skipped.
		/// </summary>
		public virtual ICollection<WELRITEC_FileInfoInfo> FindAll(ISession session)
        {
			ICollection<WELRITEC_FileInfoInfo> list = new List<WELRITEC_FileInfoInfo>();
			
			IList ilist = session.CreateCriteria(typeof(WELRITEC_FileInfoInfo)).List();
			if (null != ilist)
			{
				for (int i=0; i < ilist.Count; i++)
				{
					WELRITEC_FileInfoInfo cast = ilist[i] as WELRITEC_FileInfoInfo;
					if (cast != null)
					{
						list.Add(cast);
					}
				}
			}
			return list;
        }
		
        public virtual WELRITEC_FileInfoInfo FindById(ISession session, WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
			ParameterChecker.Check(welriTec_FileInfo);
			
			IQuery query = session.CreateQuery(FindByIdSql);
			// The passed entity is a holder for the id alone, bound to the query as a string.
			query.SetString(FI_ID , welriTec_FileInfo.FI_ID);		
			
			// Returns null for no match or for a result of another type; several matches make
			// UniqueResult throw.
			WELRITEC_FileInfoInfo obj = query.UniqueResult() as WELRITEC_FileInfoInfo;
			return obj;
        }
#endregion
		
	}
}
