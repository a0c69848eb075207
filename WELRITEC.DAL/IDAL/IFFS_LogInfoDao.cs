using System.Collections.Generic;
using WELRITEC.Model;

namespace WELRITEC.IDAL
{
    /// <summary>
    /// Persistence contract for WELRITEC_LogInfoInfo; each call fetches and returns its own session.
    /// </summary>
    public interface IFFS_LogInfoDao
    {
        void Add(WELRITEC_LogInfoInfo welriTec_LogInfo);
        void Update(WELRITEC_LogInfoInfo welriTec_LogInfo);
        void Delete(WELRITEC_LogInfoInfo welriTec_LogInfo);
        IList<WELRITEC_LogInfoInfo> FindAll();
        WELRITEC_LogInfoInfo FindById(WELRITEC_LogInfoInfo welriTec_LogInfo);
    }
}
