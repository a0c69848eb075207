/*
 * Business-layer access to the file records that track what each connection has synchronized. The
 * queries keyed by connection id, name, path or cutoff pass their strings unchanged to the
 * data-access base class and return its result. The entity-based Add, Update, Delete and FindById
 * first validate their argument with ParameterChecker. FtpDataClear calls GetFtpFileInfoForTimeOut
 * and then DelFtpFileInfoForTimeOut with the same connection id and cutoff.
 */
using System.Collections.Generic;

using WELRITEC.DAL;
using WELRITEC.IDAL;
using WELRITEC.Model;

namespace WELRITEC.BLL
{
    /// <summary>
    /// 对应于表FFS_FileInfo
    /// </summary>
    public class WELRITEC_FileInfo : WELRITEC_FileInfoDao, IFFS_FileInfoDao
    {
        public WELRITEC_FileInfo() { }

        /// <summary>
        /// Shared instance through which FtpDataClear reaches these methods.
        /// </summary>
        public static WELRITEC_FileInfo Instance = new WELRITEC_FileInfo();


        /// <summary>
        /// 检索出正预备等待删除的文件记录集
        /// </summary>
        /// <param name="cid">连接Id</param>
        /// <param name="dt">当前连接ID的过时时间</param>
        /// <returns>正预备等待删除的文件记录集</returns>
        public IList<WELRITEC_FileInfoInfo> GetFtpFileInfoForTimeOut(string cid, string dt)
        {
            // The cutoff string is not parsed here; its format must suit the data-access query it
            // is passed to.
            return base.GetFtpFileInfoForTimeOut(cid, dt);
        }

        /// <summary>
        /// 删除所有的相应连接中已经超时的数据
        /// </summary>
        /// <param name="cid">连接Id</param>
        /// <param name="dt">当前连接ID的过时时间</param>
        /// <returns>成功返回true</returns>
        public bool DelFtpFileInfoForTimeOut(string cid, string dt)
        {
            // FtpDataClear ignores this return value and goes on to clear the log rows either way.
            return base.DelFtpFileInfoForTimeOut(cid, dt);
        }

        /// <summary>
        /// 删除指定连接中的具体某条记录，也叫同步标记(手动同步工具--删除功能
        /// </summary>
        /// <param name="cid">连接Id</param>
        /// <param name="name">同步标记文件名</param>
        /// <param name="path">所属的FTP上的路径</param>
        public override void DeleteFileInfo(string cid, string name, string path){
            // Narrows the deletion by connection id, file name and path together.
            base.DeleteFileInfo(cid,name,path);
        }

        /// <summary>
        /// 删除指定连接中的所有记录，也叫同步标记
        /// </summary>
        /// <param name="cid">连接Id</param>
        public override void DeleteFileInfo(string cid){
            // Passes only the connection id, with no name or path to narrow which records go.
            base.DeleteFileInfo(cid);
        }

        /// <summary>
        /// 判断指定文件是否已经存在
        /// </summary>
        /// <param name="cid">连接ID</param>
        /// <param name="name">文件名</param>
        /// <param name="path">所属的FTP上的根路径</param>
        /// <returns>大于0表示已经存在(这个是主键)</returns>
        public override string IsFtpFileInfoExist(string cid, string name, string path){
            // The base class's string result is returned unchanged for the caller to interpret.
            return base.IsFtpFileInfoExist(cid,name,path);
        }

        /// <summary>
        /// 确定当前检索出的文件是否是新文件
        /// </summary>
        /// <param name="cid">连接ID</param>
        /// <param name="name">文件名</param>
        /// <param name="path">所属的FTP上的路径</param>
        /// <param name="time">文件在FTP中的最后修改时间</param>
        /// <param name="size">文件的大小</param>
        /// <returns>大于0表示是新的(一定是根据更新日期来的)</returns>
        public override string IsFtpFileInfoNew(string cid, string name, string path, string time, string size){
            // Time and size arrive as strings and are compared by the data-access layer, not
            // converted here.
            return base.IsFtpFileInfoNew(cid,name,path,time,size);
        }

        /// <summary>
        /// 确定当前检索出的文件是否是旧文件
        /// </summary>
        /// <param name="cid">连接ID</param>
        /// <param name="name">文件名</param>
        /// <param name="path">所属的FTP上的路径</param>
        /// <param name="time">文件在FTP中的最后修改时间</param>
        /// <param name="size">文件的大小</param>
        /// <returns>大于0表示是旧的(一定是根据更新日期和文件大小来的)</returns>
        public override string IsFtpFileInfoOld(string cid, string name, string path, string time, string size){
            // Takes the same arguments as IsFtpFileInfoNew and likewise passes them through
            // untouched.
            return base.IsFtpFileInfoOld(cid,name,path,time,size);
        }

        /// <summary>
        /// Add, Update and Delete all run ParameterChecker on the entity before the base
        /// data-access call.
        /// </summary>
        public override void Add(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ParameterChecker.Check(welriTec_FileInfo);
            base.Add(welriTec_FileInfo);
        }

        public override void Update(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ParameterChecker.Check(welriTec_FileInfo);
            base.Update(welriTec_FileInfo);
        }

        public override void Delete(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ParameterChecker.Check(welriTec_FileInfo);
            base.Delete(welriTec_FileInfo);
        }

        public override IList<WELRITEC_FileInfoInfo> FindAll()
        {
            return base.FindAll();
        }

        public override WELRITEC_FileInfoInfo FindById(WELRITEC_FileInfoInfo welriTec_FileInfo)
        {
            ParameterChecker.Check(welriTec_FileInfo);
            //目前仅根据PK来检索(这时 只能根据PK来检索)

            return base.FindById(welriTec_FileInfo);
        }
    }
}
