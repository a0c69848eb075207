/*
 * Business layer for user records. Each write and each lookup by id passes its argument to
 * ParameterChecker.Check before handing it to the data-access base class, while FindAll passes
 * straight through. Callers reach it through the shared static Instance.
 */
using System.Collections.Generic;
using System.Collections;
using WELRITEC.Model;

namespace WELRITEC.BLL
{
    /// <summary>
    /// WELRITEC_UserInfo的业务类，负责对数据记录进行增、删、改、查
    /// </summary>
    public class WELRITEC_UserInfo : DAL.WELRITEC_UserInfoDao, IDAL.IFFS_UserInfoDao
    {
        /// <summary>
        /// WELRITEC_UserInfo的业务实现类对象
        /// </summary>
        public static WELRITEC_UserInfo Instance = new WELRITEC_UserInfo();
        
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="welriTec_UserInfo">不能为空，并且fFS_UserInfo数据模型中的属性字段不能违反相关数据约束，比如数据库中相关字段不允许为空</param>
        public override void Add(Model.WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            // The check comes first, so the base insert runs only after Check returns.
            ParameterChecker.Check(welriTec_UserInfo);
            base.Add(welriTec_UserInfo);
        }        

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="welriTec_UserInfo">不能为空，并且fFS_UserInfo数据模型中的属性字段不能违反相关数据约束，比如数据必须存在</param>        
        public override void Update(Model.WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            ParameterChecker.Check(welriTec_UserInfo);
            base.Update(welriTec_UserInfo);
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="welriTec_UserInfo">不能为空，并且fFS_UserInfo数据模型中的属性字段不能违反相关数据约束，比如是主键</param>
        public override void Delete(Model.WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            ParameterChecker.Check(welriTec_UserInfo);
            base.Delete(welriTec_UserInfo);

        }

        /// <summary>
        /// 查找所有数据
        /// </summary>
        /// <returns></returns>
        public override IList<WELRITEC_UserInfoInfo> FindAll()
        {
            // Takes no argument, so there is nothing to check; the base query result is returned
            // unchanged.
            return base.FindAll();
        }

        /// <summary>
        /// 通过ID查找用户
        /// </summary>
        /// <param name="welriTec_UserInfo">要查找的主键，不能为空，并且不能为字段为空</param>
        /// <returns></returns>
        public override Model.WELRITEC_UserInfoInfo FindById(Model.WELRITEC_UserInfoInfo welriTec_UserInfo)
        {
            // The argument carries the key to look up and is checked the same way as in the write
            // methods.
            ParameterChecker.Check(welriTec_UserInfo);
            return base.FindById(welriTec_UserInfo);
        }
        
    }
}
