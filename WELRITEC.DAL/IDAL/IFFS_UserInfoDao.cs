using System.Collections.Generic;
using WELRITEC.Model;

namespace WELRITEC.IDAL
{
    /// <summary>
    /// Persistence contract for WELRITEC_UserInfoInfo; each call fetches and returns its own session.
    /// </summary>
    public interface IFFS_UserInfoDao
    {
        void Add(WELRITEC_UserInfoInfo welriTec_UserInfo);
        void Update(WELRITEC_UserInfoInfo welriTec_UserInfo);
        void Delete(WELRITEC_UserInfoInfo welriTec_UserInfo);
        IList<WELRITEC_UserInfoInfo> FindAll();
        WELRITEC_UserInfoInfo FindById(WELRITEC_UserInfoInfo welriTec_UserInfo);
    }
}
