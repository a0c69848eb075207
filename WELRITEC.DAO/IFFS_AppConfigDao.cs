using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Exception;
using WELRITEC.Entity;

namespace WELRITEC.DAO
{
	/// <summary>
	/// Persistence contract for WELRITEC_AppConfigInfo; callers own the session and any transaction
	/// around these calls.
	/// </summary>
	public interface IFFS_AppConfigDao
	{
		void Add(ISession session, WELRITEC_AppConfigInfo	welriTec_AppConfig);
		void Update(ISession session, WELRITEC_AppConfigInfo	welriTec_AppConfig);
		void Delete(ISession session, WELRITEC_AppConfigInfo	welriTec_AppConfig);
		ICollection<WELRITEC_AppConfigInfo> FindAll(ISession session);
		/// <summary>
		/// Only the record's AC_ID is used for the lookup; null means no match.
		/// </summary>
		WELRITEC_AppConfigInfo FindById(ISession session, WELRITEC_AppConfigInfo welriTec_AppConfig)	;
	}
}
