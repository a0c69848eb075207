using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Exception;
using WELRITEC.Entity;

namespace WELRITEC.DAO
{
	/// <summary>
	/// Persistence contract for WELRITEC_ConnectInfoInfo; callers own the session and any transaction
	/// around these calls.
	/// </summary>
	public interface IFFS_ConnectInfoDao
	{
		void Add(ISession session, WELRITEC_ConnectInfoInfo	welriTec_ConnectInfo);
		void Update(ISession session, WELRITEC_ConnectInfoInfo	welriTec_ConnectInfo);
		void Delete(ISession session, WELRITEC_ConnectInfoInfo	welriTec_ConnectInfo);
		ICollection<WELRITEC_ConnectInfoInfo> FindAll(ISession session);
		/// <summary>
		/// Only the record's CI_ID is used for the lookup; null comes back when nothing matches.
		/// </summary>
		WELRITEC_ConnectInfoInfo FindById(ISession session, WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)	;
	}
}
