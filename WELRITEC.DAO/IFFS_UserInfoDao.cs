using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Exception;
using WELRITEC.Entity;

namespace WELRITEC.DAO
{
	/// <summary>
	/// Persistence contract for WELRITEC_UserInfoInfo; callers own the session and any transaction
	/// around these calls.
	/// </summary>
	public interface IFFS_UserInfoDao
	{
		void Add(ISession session, WELRITEC_UserInfoInfo	welriTec_UserInfo);
		void Update(ISession session, WELRITEC_UserInfoInfo	welriTec_UserInfo);
		void Delete(ISession session, WELRITEC_UserInfoInfo	welriTec_UserInfo);
		ICollection<WELRITEC_UserInfoInfo> FindAll(ISession session);
		/// <summary>
		/// Only the record's UI_UserID is used for the lookup; null means no match.
		/// </summary>
		WELRITEC_UserInfoInfo FindById(ISession session, WELRITEC_UserInfoInfo welriTec_UserInfo)	;
	}
}
