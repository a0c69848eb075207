/*
 * Business-layer access to log records, built directly on the log DAO. Each override forwards to
 * the base DAO method. Add, Update, Delete and FindById first pass their argument to
 * ParameterChecker.Check, so if that check throws, the DAO is never reached.
 */
using System;
using System.Collections.Generic;
using WELRITEC.DAL;
using WELRITEC.IDAL;
using WELRITEC.Model;
using WELRITEC.Common;

namespace WELRITEC.BLL
{
    //WELRITEC_LogInfo的业务视图对象
    public class WELRITEC_LogInfo : WELRITEC_LogInfoDao, IFFS_LogInfoDao
    {
        /// <summary>
        /// A single shared instance that callers use instead of constructing their own. The public
        /// static field can be reassigned.
        /// </summary>
        public static WELRITEC_LogInfo Instance = new WELRITEC_LogInfo();

        /// <summary>
        /// Takes the connection ID and the cutoff as strings and returns the base method's success
        /// flag unchanged, with no parameter check.
        /// </summary>
        public Boolean DelLogInfoForTimeOut(String cid, String dt)
        {
            return base.DelLogInfoForTimeOut(cid, dt);
        }

        /// <summary>
        /// Lookups and deletes by connection ID skip ParameterChecker, so the cid value reaches the
        /// DAO as given.
        /// </summary>
        public override IList<WELRITEC_LogInfoInfo> FindByConnectID(String cid)
        {
            return base.FindByConnectID(cid);
        }

        public override void DeleteByConnectID(String cid)
        {
            base.DeleteByConnectID(cid);
        }

        public override void Add(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ParameterChecker.Check(welriTec_LogInfo);
            base.Add(welriTec_LogInfo);
        }

        public override void Update(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ParameterChecker.Check(welriTec_LogInfo);
            base.Update(welriTec_LogInfo);
        }

        public override void Delete(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ParameterChecker.Check(welriTec_LogInfo);
            base.Delete(welriTec_LogInfo);
        }

        public override IList<WELRITEC_LogInfoInfo> FindAll()
        {
            return base.FindAll();
        }

        public override WELRITEC_LogInfoInfo FindById(WELRITEC_LogInfoInfo welriTec_LogInfo)
        {
            ParameterChecker.Check(welriTec_LogInfo);
            return base.FindById(welriTec_LogInfo);
        }
    }
}
