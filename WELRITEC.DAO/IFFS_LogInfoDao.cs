using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Exception;
using WELRITEC.Entity;

namespace WELRITEC.DAO
{
	/// <summary>
	/// Persistence contract for WELRITEC_LogInfoInfo; callers own the session and any transaction around
	/// these calls.
	/// </summary>
	public interface IFFS_LogInfoDao
	{
		void Add(ISession session, WELRITEC_LogInfoInfo	welriTec_LogInfo);
		void Update(ISession session, WELRITEC_LogInfoInfo	welriTec_LogInfo);
		void Delete(ISession session, WELRITEC_LogInfoInfo	welriTec_LogInfo);
		ICollection<WELRITEC_LogInfoInfo> FindAll(ISession session);
		/// <summary>
		/// Only the record's LI_ID is used for the lookup; null means no match.
		/// </summary>
		WELRITEC_LogInfoInfo FindById(ISession session, WELRITEC_LogInfoInfo welriTec_LogInfo)	;
	}
}
