/*
 * Describes one file or directory entry that belongs to a connection: name, path, size, remote and
 * local times, a directory flag and a store time. The owning WELRITEC_ConnectInfoInfo holds these
 * entries in its WELRITEC_FileInfoInfo set, and each entry points back to it through its own
 * WELRITEC_ConnectInfoInfo property. Every member is a virtual pass-through with no checks, so
 * NHibernate proxies can override them.
 */
using System;
using System.Xml.Serialization;

namespace WELRITEC.Model
{
	/// <summary>
	/// 文件信息表实体类
    /// </summary>
	[Serializable]
	public class WELRITEC_FileInfoInfo
	{
		#region Member

        private string m_fI_ID = "";
        private string m_fI_Name = "";
        private string m_fI_Path = "";
        /// <summary>
        /// A long holds sizes above int.MaxValue (2147483647); the default is 0.
        /// </summary>
        private long m_fI_Size = 0;
        /// <summary>
        /// The three time strings have no initializer and start null, while the ID, name and path
        /// start as empty strings.
        /// </summary>
        private string m_fI_RemoteTime ;
        private string m_fI_LocalTime ;
        /// <summary>
        /// Defaults to false, so an entry counts as a file until a caller marks it as a directory.
        /// </summary>
        private bool m_fI_IsDirectory ;
        private string m_fI_StoreTime ;
        /// <summary>
        /// Owning connection; the many side of WELRITEC_ConnectInfoInfo.WELRITEC_FileInfoInfo. Because it
        /// refers back to that connection, serializing both sides loops.
        /// </summary>
        private WELRITEC_ConnectInfoInfo m_welriTec_ConnectInfoInfo;

        /// <summary>
        /// 文件编号
        /// </summary>
        [XmlElement(ElementName = "FI_ID")]
        public virtual string FI_ID
        {
            get { return m_fI_ID; }
            set { m_fI_ID = value; }
        }
        /// <summary>
        /// 文件名
        /// </summary>
        [XmlElement(ElementName = "FI_Name")]
        public virtual string FI_Name
        {
            get { return m_fI_Name; }
            set { m_fI_Name = value; }
        }
        /// <summary>
        /// 文件路径
        /// </summary>
        [XmlElement(ElementName = "FI_Path")]
        public virtual string FI_Path
        {
            get { return m_fI_Path; }
            set { m_fI_Path = value; }
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        [XmlElement(ElementName = "FI_Size")]
        public virtual long FI_Size
        {
            get { return m_fI_Size; }
            set { m_fI_Size = value; }
        }
        /// <summary>
        /// 远程系统时间
        /// </summary>
        [XmlElement(ElementName = "FI_RemoteTime")]
        public virtual string FI_RemoteTime
        {
            get { return m_fI_RemoteTime; }
            set { m_fI_RemoteTime = value; }
        }
        /// <summary>
        /// 本地系统时间
        /// </summary>
        [XmlElement(ElementName = "FI_LocalTime")]
        public virtual string FI_LocalTime
        {
            get { return m_fI_LocalTime; }
            set { m_fI_LocalTime = value; }
        }
        /// <summary>
        /// 是否是目录
        /// </summary>
        [XmlElement(ElementName = "FI_IsDirectory")]
        public virtual bool FI_IsDirectory
        {
            get { return m_fI_IsDirectory; }
            set { m_fI_IsDirectory = value; }
        }
        /// <summary>
        /// 入库时间
        /// </summary>
        [XmlElement(ElementName = "FI_StoreTime")]
        public virtual string FI_StoreTime
        {
            get { return m_fI_StoreTime; }
            set { m_fI_StoreTime = value; }
        }
        /// <summary>
        /// 连接配置编号
        /// </summary>
        [XmlElement(ElementName = "WELRITEC_ConnectInfoInfo")]
        public virtual WELRITEC_ConnectInfoInfo WELRITEC_ConnectInfoInfo
        {
            get { return m_welriTec_ConnectInfoInfo; }
            set { m_welriTec_ConnectInfoInfo = value; }
        }
		#endregion
	}
}
