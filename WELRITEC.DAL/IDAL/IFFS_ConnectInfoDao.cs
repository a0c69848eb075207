using System.Collections.Generic;
using WELRITEC.Model;

namespace WELRITEC.IDAL
{
    /// <summary>
    /// Persistence contract for WELRITEC_ConnectInfoInfo; each call fetches and returns its own session.
    /// </summary>
    public interface IFFS_ConnectInfoDao
    {
        void Add(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo);
        void Update(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo);
        void Delete(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo);
        IList<WELRITEC_ConnectInfoInfo> FindAll();
        WELRITEC_ConnectInfoInfo FindById(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo);
    }
}
