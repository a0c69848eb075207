using System.Collections.Generic;
using WELRITEC.Model;

namespace WELRITEC.IDAL
{
    /// <summary>
    /// Persistence contract for WELRITEC_AppConfigInfo; each call fetches and returns its own session.
    /// </summary>
    public interface IFFS_AppConfigDao
    {
        void Add(WELRITEC_AppConfigInfo welriTec_AppConfig);
        void Update(WELRITEC_AppConfigInfo welriTec_AppConfig);
        void Delete(WELRITEC_AppConfigInfo welriTec_AppConfig);
        IList<WELRITEC_AppConfigInfo> FindAll();
        WELRITEC_AppConfigInfo FindById(WELRITEC_AppConfigInfo welriTec_AppConfig);
    }
}
