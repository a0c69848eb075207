/*
 * Business-layer access to the connection table. Add, Update, Delete and FindById pass the entity
 * through ParameterChecker before calling the data-access base class, while FindAll delegates
 * directly. Callers share the static Instance.
 */
using System.Collections.Generic;

using WELRITEC.DAL;
using WELRITEC.IDAL;
using WELRITEC.Model;
using Microsoft.Win32;

namespace WELRITEC.BLL{
    /// <summary>
    /// 对应于表FFS_SyncInfo
    /// </summary>
    public class WELRITEC_ConnectInfo : WELRITEC_ConnectInfoDao,IFFS_ConnectInfoDao{

        public WELRITEC_ConnectInfo(){}

        /// <summary>
        /// One shared instance; FtpDataClear and the other business classes call through Instance
        /// rather than constructing their own.
        /// </summary>
        public static WELRITEC_ConnectInfo Instance = new WELRITEC_ConnectInfo();

        public override void Add(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ParameterChecker.Check(welriTec_ConnectInfo);
            base.Add(welriTec_ConnectInfo);
        }

        public override void Update(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ParameterChecker.Check(welriTec_ConnectInfo);
            base.Update(welriTec_ConnectInfo);
        }

        public override void Delete(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ParameterChecker.Check(welriTec_ConnectInfo);
            base.Delete(welriTec_ConnectInfo);
        }

        public override IList<WELRITEC_ConnectInfoInfo> FindAll()
        {
            return base.FindAll();
        }

        /// <summary>
        /// Looks a connection up by the key held in the passed entity, after the same argument
        /// check as the write methods.
        /// </summary>
        public override WELRITEC_ConnectInfoInfo FindById(WELRITEC_ConnectInfoInfo welriTec_ConnectInfo)
        {
            ParameterChecker.Check(welriTec_ConnectInfo);
            //目前仅根据PK来检索(这时 只能根据PK来检索)

            return base.FindById(welriTec_ConnectInfo);
        }
    }
}
