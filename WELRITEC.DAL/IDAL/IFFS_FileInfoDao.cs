using System.Collections.Generic;
using WELRITEC.Model;

namespace WELRITEC.IDAL
{
    /// <summary>
    /// Persistence contract for WELRITEC_FileInfoInfo; each call fetches and returns its own session.
    /// </summary>
    public interface IFFS_FileInfoDao
    {
        void Add(WELRITEC_FileInfoInfo welriTec_FileInfo);
        void Update(WELRITEC_FileInfoInfo welriTec_FileInfo);
        void Delete(WELRITEC_FileInfoInfo welriTec_FileInfo);
        IList<WELRITEC_FileInfoInfo> FindAll();
        WELRITEC_FileInfoInfo FindById(WELRITEC_FileInfoInfo welriTec_FileInfo);
    }
}
