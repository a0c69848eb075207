using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using WELRITEC.Exception;
using WELRITEC.Entity;

namespace WELRITEC.DAO
{
	/// <summary>
	/// Persistence contract for WELRITEC_FileInfoInfo; callers own the session and any transaction
	/// around these calls.
	/// </summary>
	public interface IFFS_FileInfoDao
	{
		void Add(ISession session, WELRITEC_FileInfoInfo	welriTec_FileInfo);
		void Update(ISession session, WELRITEC_FileInfoInfo	welriTec_FileInfo);
		void Delete(ISession session, WELRITEC_FileInfoInfo	welriTec_FileInfo);
		ICollection<WELRITEC_FileInfoInfo> FindAll(ISession session);
		/// <summary>
		/// Only the record's FI_ID is used for the lookup; null means no match.
		/// </summary>
		WELRITEC_FileInfoInfo FindById(ISession session, WELRITEC_FileInfoInfo welriTec_FileInfo)	;
	}
}
